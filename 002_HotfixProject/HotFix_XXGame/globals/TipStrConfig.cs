namespace HotFix_XXGame.globals
{
    /// <summary>
    /// 界面配置与提示文字（提示文字见同名的分部类文件）
    /// </summary>
    public static partial class TipStrConfig
    {
        /// <summary>
        /// 切换界面（createGOCloseOthers）时不关闭的常驻界面：启动时建在 uiCanvas 下的全局界面
        /// </summary>
        public static readonly string[] NO_CLOSE_GO =
        {
            "fps(Clone)",
            "dianjiPanel(Clone)",
            "MapEventMainUI(Clone)",
            "ToastMessageUI(Clone)",
            "UnlockPopupMainUI(Clone)",
            "DestroyUI(Clone)",
            "WaitLoadingMainUI(Clone)",
            "xsydUI(Clone)",
            "LEDHint(Clone)",
            "MoveMessageUI(Clone)"
        };

        /// <summary>
        /// 打开时保留主界面的界面（关闭时把 MainUIView.doNotMove 还原的界面）
        /// </summary>
        public static readonly string[] NO_CLOSE_MAINUI =
        {
            "DrawCardUI",
            "Task",
            "ChengJiuUI",
            "ActivityUI"
        };
    }
}
