// Stands for small UnityEngine services the code calls: SystemInfo, ColorUtility.
using System;
using System.Globalization;

namespace UnityEngine
{
    public sealed partial class SystemInfo
    {
        /// <summary>A stable id of this machine ($XXGAME_DEVICE_ID, else one made from the machine name).</summary>
        public static string deviceUniqueIdentifier
        {
            // Unity takes this id from the platform; here it comes only from the variable or,
            // failing that, a SHA-1 of the machine and user names, so it differs between user
            // accounts on one machine.
            get
            {
                var env = Environment.GetEnvironmentVariable("XXGAME_DEVICE_ID");
                if (!string.IsNullOrEmpty(env)) return env;
                using (var sha = System.Security.Cryptography.SHA1.Create())
                    return BitConverter.ToString(sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName))).Replace("-", "").ToLowerInvariant();
            }
        }
    }

    public static partial class ColorUtility
    {
        static readonly (string, Color)[] s_names =
        {
            ("red", Color.red), ("cyan", Color.cyan), ("blue", Color.blue), ("darkblue", new Color(0, 0, 160 / 255f)),
            ("lightblue", new Color(173 / 255f, 216 / 255f, 230 / 255f)), ("purple", new Color(128 / 255f, 0, 128 / 255f)),
            ("yellow", new Color(1, 1, 0)), ("lime", new Color(0, 1, 0)), ("fuchsia", Color.magenta), ("magenta", Color.magenta),
            ("white", Color.white), ("silver", new Color(192 / 255f, 192 / 255f, 192 / 255f)), ("grey", new Color(128 / 255f, 128 / 255f, 128 / 255f)),
            ("gray", new Color(128 / 255f, 128 / 255f, 128 / 255f)), ("black", Color.black), ("orange", new Color(1, 165 / 255f, 0)),
            ("brown", new Color(165 / 255f, 42 / 255f, 42 / 255f)), ("maroon", new Color(128 / 255f, 0, 0)), ("green", new Color(0, 128 / 255f, 0)),
            ("olive", new Color(128 / 255f, 128 / 255f, 0)), ("navy", new Color(0, 0, 128 / 255f)), ("teal", new Color(0, 128 / 255f, 128 / 255f)),
            ("aqua", Color.cyan)
        };
        /// <summary>Parses "#RGB", "#RGBA", "#RRGGBB", "#RRGGBBAA" or a color name.</summary>
        public static bool TryParseHtmlString(string htmlString, out Color color)
        {
            color = new Color(0, 0, 0, 1);
            if (string.IsNullOrEmpty(htmlString)) return false;
            string s = htmlString.Trim();
            if (!s.StartsWith("#"))
            {
                foreach (var (n, c) in s_names) if (string.Equals(n, s, StringComparison.OrdinalIgnoreCase)) { color = c; return true; }
                return false;
            }
            s = s.Substring(1);
            foreach (var ch in s) if (!Uri.IsHexDigit(ch)) return false;
            if (s.Length == 3 || s.Length == 4) { var e = ""; foreach (var ch in s) e += new string(ch, 2); s = e; }
            if (s.Length != 6 && s.Length != 8) return false;
            byte B(int i) { return byte.Parse(s.Substring(i, 2), NumberStyles.HexNumber); }
            color = new Color32(B(0), B(2), B(4), s.Length == 8 ? B(6) : (byte)255);
            return true;
        }
    }
}
