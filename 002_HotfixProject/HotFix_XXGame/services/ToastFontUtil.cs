/*
 * Holds a toast message, its font size and an optional parent Transform, all set through the
 * constructor.
 */
using UnityEngine;

namespace HotFix_XXGame.services
{
    public class ToastFontUtil
    {
        public ToastFontUtil(string msg, int fontSize,Transform parent = null)
        {
            Msg = msg;
            FontSize = fontSize;
            Parent = parent;
        }

        public string Msg { get; set; }

        public int FontSize { get; set; } = 40;

        public Transform Parent { get; set; }
    }
}
