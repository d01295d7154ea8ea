// 大殿与弟子界面用到的类型与常量。
namespace HotFix_XXGame
{
    /// <summary>
    /// 界面层级（MVCSView.depth 的返回值）
    /// </summary>
    public static class UIDepth
    {
        public const int INDEX_50 = 50;
        public const int INDEX_53 = 53;
    }

    /// <summary>
    /// HOUR_TO_SECONDS converts hours to seconds; for example, 2 hours give 7200.
    /// </summary>
    public static class SystemConst
    {
        /// <summary>一小时的秒数</summary>
        public const int HOUR_TO_SECONDS = 3600;
    }

    /// <summary>
    /// 弟子的境界提升类型（RoleVO.lvupType）：1 突破，2 闭关
    /// </summary>
    public enum LevelupType
    {
        to_break = 1,
        to_miracle = 2,
    }

    /// <summary>
    /// 弟子的工作（RoleVO.workType，见 RoleWorkType）
    /// </summary>
    public enum RoleWork
    {
        /// <summary>
        /// The numbers here match WorkType, but RoleWork has no member for 5 and adds 200.
        /// </summary>
        kuangchang = 1, //庚金谷采矿
        yaoyuan = 2,    //药园采药
        duanlu = 3,     //值守丹炉
        lianqi = 4,     //渊火阁炼器
        undercover = 100, //卧底
        like = 200,     //历练
        travel = 300,   //云游
        arrest = 400,   //被扣押
    }

    /// <summary>
    /// 弟子的工作（RoleVO.workType 的值，switch 用的常量）
    /// </summary>
    public static partial class WorkType
    {
        /// <summary>
        /// Caikuang through KouYa share their numbers with RoleWork and RoleWorkType, so an int
        /// workType compares with any of them. Model_None, in the other part of this partial class,
        /// is also 0.
        /// </summary>
        public const int None = 0;
        public const int Caikuang = 1;
        public const int Caiyao = 2;
        public const int Liandan = 3;
        public const int Lianqi = 4;
        public const int BiGuan = 5;
        public const int WoDi = 100;
        public const int YunYou = 300;
        public const int KouYa = 400;
    }

    /// <summary>
    /// 弟子的工作（同 WorkType，人命阁界面用的名字）
    /// </summary>
    public static class EnumWorkType
    {
        /// <summary>
        /// Each constant copies its WorkType value at compile time, so renumbering a WorkType
        /// constant changes these as well.
        /// </summary>
        public const int 空闲 = WorkType.None;
        public const int 采矿 = WorkType.Caikuang;
        public const int 采药 = WorkType.Caiyao;
        public const int 炼丹 = WorkType.Liandan;
        public const int 炼器 = WorkType.Lianqi;
        public const int 闭关 = WorkType.BiGuan;
        public const int 狱卒 = WorkType.WoDi;
        public const int 运送 = WorkType.YunYou;
        public const int 扣押 = WorkType.KouYa;
    }
}
