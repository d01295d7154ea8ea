namespace HotFix_XXGame.models
{
    /// <summary>
    /// 限时7日奖励领取状态
    /// </summary>
    public enum XSDayGetState
    {
        /// <summary>
        /// 可以领取
        /// </summary>
        canGet,

        /// <summary>
        /// 已领取
        /// </summary>
        had,

        /// <summary>
        /// 天数未达到
        /// </summary>
        locked
    }
}
