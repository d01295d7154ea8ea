/*
 * Widens an int to float implicitly; values beyond 2^24 can lose precision.
 */
namespace HotFix_XXGame
{
    /// <summary>
    /// 整数转浮点：hp.ToFloat() 这样调用（出战角色血条、掉落概率、经验、属性比例）
    /// </summary>
    public static class IntExtensions
    {
        public static float ToFloat(this int value)
        {
            return value;
        }
    }
}
