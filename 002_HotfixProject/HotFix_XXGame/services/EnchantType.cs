namespace HotFix_XXGame.services
{
    /// <summary>
    /// 附魔类型
    /// </summary>
    public enum EnchantType
    {
        /// <summary>
        /// 普通附魔
        /// </summary>
        Common = 1,
        /// <summary>
        /// 特殊附魔
        /// </summary>
        Special
    }
}
