/*
 * Adds an int extension that widens to long and reuses the long formatter, so ints and longs
 * format the same way.
 */
namespace HotFix_XXGame.unitls
{
    public static partial class IntNumToStringNum
    {
        /// <summary>
        /// price.GetStringNum() 这样调用
        /// </summary>
        public static string GetStringNum(this int num)
        {
            return GetStringNum((long)num);
        }
    }
}
