/*
 * ToFloat narrows a double by cast. ToInt32 uses Convert, which rounds half to even, so 2.5 gives
 * 2 and 3.5 gives 4.
 */
namespace HotFix_XXGame
{
    /// <summary>
    /// 浮点数转换：x.ToFloat()、x.ToInt32() 这样调用（迷雾位置、卧底概率）
    /// </summary>
    public static class NumberExtensions
    {
        public static float ToFloat(this double value)
        {
            return (float)value;
        }

        public static int ToInt32(this double value)
        {
            return System.Convert.ToInt32(value);
        }
    }
}
