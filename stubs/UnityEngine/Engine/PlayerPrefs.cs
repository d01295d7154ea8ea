// Stands for UnityEngine.PlayerPrefs: key/value settings in memory; saved to PersistentData/PlayerPrefs.txt when persistence is on.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public partial class PlayerPrefs
    {
        /// <summary>
        /// Holds prefs in a dictionary built on first access under s_lock; when s_persist is on,
        /// that dictionary is read from tab-separated lines. Each line holds an escaped key, a type
        /// letter (i, f, or anything else for a string) and an escaped value, and Save rewrites the
        /// whole file.
        /// </summary>
        static Dictionary<string, object> s_values;
        static readonly object s_lock = new object();
        /// <summary>When true (the player turns it on), prefs are read from and saved to a file in persistentDataPath.</summary>
        internal static bool s_persist;
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, object> Values
        {
            get
            {
                if (s_values != null) return s_values;
                s_values = new Dictionary<string, object>();
                if (s_persist && File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath, Encoding.UTF8))
                    {
                        var p = line.Split(new[] { '\t' }, 3);
                        if (p.Length < 3) continue;
                        var key = Uri.UnescapeDataString(p[0]);
                        var val = Uri.UnescapeDataString(p[2]);
                        if (p[1] == "i") s_values[key] = int.Parse(val, CultureInfo.InvariantCulture);
                        else if (p[1] == "f") s_values[key] = float.Parse(val, CultureInfo.InvariantCulture);
                        else s_values[key] = val;
                    }
                return s_values;
            }
        }
        internal static void Reset() { lock (s_lock) s_values = null; }

        static void Set(string key, object v) { lock (s_lock) Values[key] = v; }
        static object Get(string key) { lock (s_lock) { object v; return Values.TryGetValue(key, out v) ? v : null; } }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Get(key) is int i ? i : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return Get(key) is float f ? f : defaultValue; }
        public static string GetString(string key, string defaultValue) { return Get(key) is string s ? s : defaultValue; }
        public static bool HasKey(string key) { lock (s_lock) return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { lock (s_lock) Values.Remove(key); }
        public static void DeleteAll() { lock (s_lock) Values.Clear(); }
        public static void Save()
        {
            // With s_persist off, Save writes nothing and prefs last only as long as the process,
            // whereas Unity keeps them between runs.
            if (!s_persist) return;
            var sb = new StringBuilder();
            lock (s_lock)
                foreach (var kv in Values)
                {
                    string t = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                    string v = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
                    sb.Append(Uri.EscapeDataString(kv.Key)).Append('\t').Append(t).Append('\t').Append(Uri.EscapeDataString(v)).Append('\n');
                }
            File.WriteAllText(FilePath, sb.ToString(), Encoding.UTF8);
        }
    }
}
