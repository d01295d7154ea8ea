/*
 * Splits a second count into hours, minutes and seconds; negative input is shown as zero.
 */
namespace HotFix_XXGame.unitls
{
    /// <summary>
    /// 秒数转时间字符串：isChinese 为 true 时“1小时2分3秒”，否则“01:02:03”
    /// </summary>
    public static partial class TimeNumToStr
    {
        public static string getTimeStr(int time, bool isChinese = true)
        {
            if (time < 0)
            {
                time = 0;
            }
            int h = time / 3600;
            int m = time % 3600 / 60;
            int s = time % 60;
            if (isChinese)
            {
                string str = "";
                if (h > 0)
                {
                    str += h + "小时";
                }
                // Minutes appear whenever hours do, even when they are 0. So 3605 gives 1小时0分5秒,
                // 65 gives 1分5秒, and 5 gives 5秒.
                if (h > 0 || m > 0)
                {
                    str += m + "分";
                }
                return str + s + "秒";
            }
            // Hours are not capped at 24. D2 pads to two digits but keeps any extra digits, so
            // 360000 gives 100:00:00.
            return string.Format("{0:D2}:{1:D2}:{2:D2}", h, m, s);
        }
    }
}
