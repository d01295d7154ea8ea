namespace HotFix_XXGame.unitls.TimerTask
{
    public enum PeTimerUnit
    {
        /// <summary>
        /// 毫秒
        /// </summary>
        Millisecond = 0,
        /// <summary>
        /// 秒
        /// </summary>
        Second = 1,
        /// <summary>
        /// 分钟
        /// </summary>
        Minute = 2,
        /// <summary>
        /// 小时
        /// </summary>
        Hour = 3,
        /// <summary>
        /// 天
        /// </summary>
        Day = 4,
    }
}
