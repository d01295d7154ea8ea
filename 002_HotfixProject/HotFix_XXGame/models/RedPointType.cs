namespace HotFix_XXGame.models
{
    public enum RedPointType
    {
        Shop = 1,
        GJG,
        YY,
        ChengJiu,
        WXGFree,
        DLOver,
        Friend_yj,
        Friend_3,

        /// <summary>
        /// 老虎机界面
        /// </summary>
        Slot,


        /// <summary>
        /// 论剑
        /// </summary>
        RM,

        /// <summary>
        /// 炼器
        /// </summary>
        LianQi,

        /// <summary>
        /// 户山 试炼副本红点
        /// </summary>
        Adventure,
        FD,
    }
}
