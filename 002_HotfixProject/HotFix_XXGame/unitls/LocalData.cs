/*
 * Thin static wrapper over Unity PlayerPrefs; the getters return their default when the key is
 * absent.
 */
using UnityEngine;

namespace HotFix_XXGame.unitls
{
    /// <summary>
    /// 本地存储（PlayerPrefs），布尔值存为 1/0
    /// </summary>
    public static class LocalData
    {
        public static void SetInt(string key, int value)
        {
            // PlayerPrefs keeps values in memory and writes them to disk when Unity saves, for
            // example on a clean quit or on PlayerPrefs.Save.
            PlayerPrefs.SetInt(key, value);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return PlayerPrefs.GetInt(key, defaultValue);
        }

        public static void SetFloat(string key, float value)
        {
            PlayerPrefs.SetFloat(key, value);
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return PlayerPrefs.GetFloat(key, defaultValue);
        }

        public static void SetString(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return PlayerPrefs.GetString(key, defaultValue);
        }

        public static void SetBool(string key, bool value)
        {
            PlayerPrefs.SetInt(key, value ? 1 : 0);
        }

        public static bool GetBool(string key)
        {
            // Only a stored 1 reads as true. A missing key, or any other int such as 2 written
            // through SetInt, reads as false.
            return PlayerPrefs.GetInt(key, 0) == 1;
        }

        public static void DeleteKey(string key)
        {
            PlayerPrefs.DeleteKey(key);
        }

        public static void DeleteAll()
        {
            // Clears every PlayerPrefs key of the app, not only the keys written through this
            // class.
            PlayerPrefs.DeleteAll();
        }
    }
}
