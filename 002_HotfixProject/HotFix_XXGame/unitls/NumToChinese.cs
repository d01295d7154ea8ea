/*
 * Spells integers as Chinese numerals by recursion. Values from ten thousand up are split into a 万
 * part and a remainder, and smaller values are built digit by digit with a unit for each position.
 */
namespace HotFix_XXGame.unitls
{
    /// <summary>
    /// 阿拉伯数字转中文数字（等级、阶、重的显示：1→一，10→十，12→十二，25→二十五）
    /// </summary>
    public static partial class NumToChinese
    {
        static readonly string[] Digits = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };
        static readonly string[] Units = { "", "十", "百", "千" };

        public static string GetChineseNum(int num)
        {
            if (num < 0)
            {
                // A negative number is spelled as its absolute value with 负 in front.
                return "负" + GetChineseNum(-num);
            }
            if (num < 10)
            {
                return Digits[num];
            }
            if (num >= 10000)
            {
                int low = num % 10000;
                // A remainder below 1000 needs a 零 in between: 10005 gives 一万零五, while 12345 gives
                // 一万二千三百四十五.
                return GetChineseNum(num / 10000) + "万" + (low == 0 ? "" : (low < 1000 ? "零" : "") + GetChineseNum(low));
            }
            string s = num.ToString();
            string result = "";
            bool zero = false;
            for (int i = 0; i < s.Length; i++)
            {
                int d = s[i] - '0';
                int unit = s.Length - 1 - i;
                if (d == 0)
                {
                    // A run of zeros folds into one 零, written only when a nonzero digit follows,
                    // so 105 gives 一百零五 and 100 gives 一百.
                    zero = true;
                    continue;
                }
                if (zero)
                {
                    result += Digits[0];
                    zero = false;
                }
                result += Digits[d] + Units[unit];
            }
            // 十几 读作“十几”而不是“一十几”
            if (num >= 10 && num < 20)
            {
                result = result.Substring(1);
            }
            return result;
        }
    }
}
