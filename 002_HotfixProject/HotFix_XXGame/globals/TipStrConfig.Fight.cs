namespace HotFix_XXGame.globals
{
    public static partial class TipStrConfig
    {
        /// <summary>
        /// 出战界面（FightReadyUI）的说明按钮弹出的文字
        /// </summary>
        public static string FightReadyTip = "选择上阵弟子后点击开始战斗。\n切磋与比试可以离开，离开视为逃跑。";
    }
}
