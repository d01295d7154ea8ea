/*
 * Adds a long overload that casts to int and reuses the int formatter for remaining-second values.
 */
namespace HotFix_XXGame.unitls
{
    public static partial class TimeNumToStr
    {
        /// <summary>
        /// 以 long 表示的剩余秒数（服务器时间之差）
        /// </summary>
        public static string getTimeStr(long time, bool isChinese = true)
        {
            return getTimeStr((int)time, isChinese);
        }
    }
}
