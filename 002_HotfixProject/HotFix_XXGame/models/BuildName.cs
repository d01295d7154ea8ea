/*
 * Names buildings and features by implicit ordinal, YY as 0 through Piandian as 15, and declares
 * InitData, a parameterless delegate type for deferred initialisation.
 */
namespace HotFix_XXGame.models
{
    public enum BuildName
    {
        YY,
        GJG,
        Slot,
        DL,
        Friend,
        SetOut,
        YHG,
        Chat,
        Tower,
        LeagueTables,
        PVP,
        HSDZ,
        Guild,
        Jlz,
        /// <summary>
        /// 辅殿
        /// </summary>
        Fudian,
        /// <summary>
        /// 偏殿
        /// </summary>
        Piandian,
    }
    /// <summary>
    /// 延迟初始化,解决build引用转换问题
    /// </summary>
    delegate void InitData();
}
