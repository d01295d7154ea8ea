namespace HotFix_XXGame.globals
{
    /// <summary>
    /// 建筑与通用界面的帮助提示文字
    /// </summary>
    public static partial class TipStrConfig
    {
        /// <summary>
        /// 云游帮助
        /// </summary>
        public static readonly string DDYunYou = "派遣弟子外出云游，云游期间弟子不能参与其他工作，云游结束后可获得奖励。";

        /// <summary>
        /// 抽卡帮助
        /// </summary>
        public static readonly string ChouKaTip = "消耗抽卡道具或仙玉抽取奖池中的物品，奖池内容可在预览中查看。";
    }
}
