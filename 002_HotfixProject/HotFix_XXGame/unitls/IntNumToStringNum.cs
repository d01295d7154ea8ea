/*
 * Formats counts in Chinese short form, keeping one decimal that is truncated, not rounded.
 */
namespace HotFix_XXGame.unitls
{
    /// <summary>
    /// 大数字的简写显示：一万以下原样，一万起“x.x万”，一亿起“x.x亿”
    /// </summary>
    public static partial class IntNumToStringNum
    {
        public static string GetStringNum(long num)
        {
            long abs = num < 0 ? -num : num;
            if (abs < 10000)
            {
                return num.ToString();
            }
            if (abs < 100000000)
            {
                return Trim(num / 10000f) + "万";
            }
            return Trim(num / 100000000f) + "亿";
        }

        static string Trim(float value)
        {
            // Truncates to one decimal. 12345 becomes 1.2345, then 12/10 = 1.2, giving "1.2万".
            // 20000 becomes 2, and "0.#" prints "2万" with no trailing zero.
            return ((int)(value * 10) / 10f).ToString("0.#");
        }
    }
}
