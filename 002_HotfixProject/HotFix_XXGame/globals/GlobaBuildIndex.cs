namespace HotFix_XXGame.globals
{
    /// <summary>
    /// 可以从状态进入的窗口（状态和窗口一一对应的）
    /// </summary>
    public enum GlobaBuildIndex
    {
        NULL,

        /// <summary>
        /// 宗门大殿
        /// </summary>
        ZDMAIN,

        /// <summary>
        /// 功夫馆
        /// </summary>
        GJG,

        /// <summary>
        /// 药苑
        /// </summary>
        YAOYUAN,

        /// <summary>
        /// 炼金房 之炼丹
        /// </summary>
        ALCHEMY,

        /// <summary>
        /// 炼金房 之铸造
        /// </summary>
        CASTING,

        /// <summary>
        /// 招募
        /// </summary>
        GETROLE,

        /// <summary>
        /// 进灵阁
        /// </summary>
        JLZ,

        /// <summary>
        /// 混沌裂缝副本
        /// </summary>
        HSDZ,

        /// <summary>
        /// 漫漫东游副本
        /// </summary>
        MPDD,

        /// <summary>
        /// 背包
        /// </summary>
        BACKPACK,

        /// <summary>
        /// 设置队伍
        /// </summary>
        SETTEAM,

    }
}
