namespace HotFix_XXGame.globals
{
    /// <summary>
    /// 大殿弟子界面的帮助提示文字
    /// </summary>
    public static partial class TipStrConfig
    {
        /// <summary>
        /// 功体功法替换帮助
        /// </summary>
        public static readonly string DDGtGfReplaceTip = "选择弟子已学的功体或功法，替换为背包中的另一本；替换下的功体功法回到背包。";

        /// <summary>
        /// 传功帮助
        /// </summary>
        public static readonly string DDChuanGong = "选择一名弟子接受传功，传功的弟子将修为传给对方，传功后离开宗门。";
    }
}
