namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 附魔孔的状态（GetFumoCount 的返回值）：还可附魔 / 已达上限
    /// </summary>
    public enum FumoFlagType
    {
        FUMO_FLAG_ENABLE = 0,
        FUMO_FLAG_FULL = 1,
    }

    /// <summary>
    /// 日常任务类型（DAILY_TASK_INFO_SEND 的数据，ConfigModel.DailyTaskDic 的 Key）
    /// </summary>
    public enum DailyRankType
    {
        /// <summary>进行3次购买</summary>
        Type_50012 = 50012,
    }
}
