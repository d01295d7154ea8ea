/*
 * Writes a message to the Unity console as a log or an error and, when a DebugMessage instance
 * exists, also passes its string form to that instance.
 */
using UnityEngine;
namespace HotFix_XXGame.unitls
{
    public static class DebugTest
    {
        public static void Print(object o)
        {
            Debug.Log(o);
            if (DebugMessage.Instance != null)
            {
                DebugMessage.Instance.Print(o.ToString());
            }
        }

        public static void Error(object o)
        {
            Debug.LogError(o);
            if (DebugMessage.Instance != null)
            {
                DebugMessage.Instance.Error(o.ToString());
            }
        }
    }
}
