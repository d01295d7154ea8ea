namespace HotFix_XXGame.unitls
{
    /// <summary>
    /// 字符串显示工具
    /// </summary>
    public static partial class MyString
    {
        /// <summary>
        /// 截取 start 起 length 个字，超出时接上 tail
        /// </summary>
        public static string subString(string str, int start, int length, string tail = "")
        {
            if (string.IsNullOrEmpty(str) || start >= str.Length)
            {
                return "";
            }
            if (str.Length - start <= length)
            {
                return str.Substring(start);
            }
            return str.Substring(start, length) + tail;
        }

        /// <summary>
        /// 逐字显示中的文字转为NGUI的BBCode：末尾未写完的 [..] 标记先不显示
        /// </summary>
        public static string ToBB(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return "";
            }
            int open = str.LastIndexOf('[');
            if (open >= 0 && str.IndexOf(']', open) < 0)
            {
                return str.Substring(0, open);
            }
            return str;
        }
    }
}
