/*
 * Casts a float to int, cutting toward zero: 2.9 gives 2 and -2.9 gives -2.
 */
namespace HotFix_XXGame
{
    /// <summary>
    /// 浮点转整数（舍去小数）：exp.ToInt32() 这样调用（战斗结算的经验显示）
    /// </summary>
    public static class FloatExtensions
    {
        public static int ToInt32(this float value)
        {
            return (int)value;
        }
    }
}
