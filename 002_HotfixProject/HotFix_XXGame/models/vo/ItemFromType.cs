namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 物品来源类型(当前)
    /// </summary>
    public enum ItemFromType
    {
        Csm = 1,//成神梦
        MainTask,//主线任务
        DailyTask,//日常任务
        Achievement,//成就
        YunYou,//云游
        Wodi,//斡地
        Gjg,//管界关
        Yy,//药园
        LianDan,//炼丹
        Cast,//铸造
        DrawCard,//抽卡
        LiLian,//历练
        HuSong,//护送
        SevenLogin,//七日登录
        RmbShop,//RMB商店
        FajueShop,//法诀商店
        MoneyShop,//灵石商店
        GtPointsShop,//元神商店
        Pvp,
        PvpRace
    }
}
