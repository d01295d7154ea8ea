/*
 * Extension helpers for display strings and LitJson data. On null or missing input they fall back
 * to the input unchanged, to 0, or to "".
 */
using LitJson;

namespace HotFix_XXGame.unitls
{
    /// <summary>
    /// 字符串工具: 截取显示、取 Json 字段、NGUI BBCode
    /// </summary>
    public static class MyString
    {
        /// <summary>
        /// 截取 start 起 len 个字, 超出时接上 more (如 "...")
        /// </summary>
        public static string subString(this string str, int start, int len, string more = "")
        {
            // When the text from start fits within len, str is returned untouched. For example,
            // "abcdef" with start 0 and len 6 stays whole, while len 4 gives "abcd" followed by
            // more.
            if (string.IsNullOrEmpty(str) || str.Length - start <= len)
            {
                return str;
            }
            return str.Substring(start, len) + more;
        }

        /// <summary>
        /// Json 中的整数字段, 没有时为 0
        /// </summary>
        public static int GetValueInt(this JsonData jd, string key)
        {
            if (jd == null || !jd.Keys.Contains(key) || jd[key] == null)
            {
                return 0;
            }
            JsonData v = jd[key];
            // A number stored as a string is parsed, and an unparsable one gives 0; any other kind
            // of value is cast to int directly.
            if (v.IsString)
            {
                int n;
                return int.TryParse((string)v, out n) ? n : 0;
            }
            return (int)v;
        }

        /// <summary>
        /// Json 中的字符串字段, 没有时为 ""
        /// </summary>
        public static string GetValueString(this JsonData jd, string key)
        {
            if (jd == null || !jd.Keys.Contains(key) || jd[key] == null)
            {
                return "";
            }
            // Non-string values are also returned through ToString, so a number comes back as its
            // text.
            return jd[key].ToString();
        }

        /// <summary>
        /// 逐字显示的文本转为可显示的 BBCode: 去掉末尾尚未写完的 [..] 标记
        /// </summary>
        public static string ToBB(this string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return str;
            }
            int open = str.LastIndexOf('[');
            // A '[' with no ']' after it is a tag still being typed out, so the text is cut just
            // before it: "hi [ff" shows as "hi ". A closed tag such as "[ff0000]hi" is left alone.
            if (open >= 0 && str.IndexOf(']', open) < 0)
            {
                return str.Substring(0, open);
            }
            return str;
        }
    }
}
