using System;
using UnityEngine;

// 建筑与通用界面用到的类型与常量（物品类型、工作类型、死亡状态等）。
namespace HotFix_XXGame
{
    /// <summary>
    /// 物品类型（ItemVO.type）
    /// </summary>
    public enum ItemType
    {
        /// <summary>弟子（时装）</summary>
        TYPE_ROLE = 900,
        /// <summary>功法残页，合成功法</summary>
        TYPE_GONGFA = 1200,
        /// <summary>功体残页，合成功体</summary>
        TYPE_TUPO = 1300,
        /// <summary>技能书，合成</summary>
        TYPE_JINENG = 1101,
        /// <summary>材料堆，可分解到产线</summary>
        TYPE_CAILIAODUI = 1500,
        /// <summary>宝箱，可打开</summary>
        TYPE_BAOXIANG = 1600,
    }

    /// <summary>
    /// 物品子类型（ItemVO.childType）
    /// </summary>
    public enum ItemChildType
    {
        TYPE_FASHION = 5,
    }

    /// <summary>
    /// 功体功法物品类型（ItemVO.type）
    /// </summary>
    public enum ItemGtGfType
    {
        Gt = 1000,
        TemporaryGt = 1001,
        Gf = 1100,
        TemporaryGf = 1102,
    }

    /// <summary>
    /// 弟子工作类型（RoleVO.workType）
    /// </summary>
    public enum RoleWorkType
    {
        /// <summary>庚金谷采矿</summary>
        CAIKUANG = 1,
        /// <summary>药园采药</summary>
        CAIYAO = 2,
        /// <summary>炼丹</summary>
        DANYAO = 3,
        /// <summary>炼器</summary>
        QIJU = 4,
        /// <summary>卧底</summary>
        GONGBO = 100,
        MEIHUI = 200,
        /// <summary>云游</summary>
        YUNYOU = 300,
        /// <summary>扣押</summary>
        KONGXIU = 400,
        /// <summary>委派历练</summary>
        LILIAN = 600,
        /// <summary>炼丹 (同 DANYAO)</summary>
        Alchemy = 3,
        /// <summary>炼器 (同 QIJU)</summary>
        Casting = 4,
        /// <summary>大佬考验</summary>
        DKY = 200,
        /// <summary>归入他派大殿</summary>
        ZMDZ = 500,
        MJGTZ = 700,
        FYBZ = 800,
    }

    /// <summary>
    /// 定时斋派遣的工作类型
    /// </summary>
    public enum RWPaiQianType
    {
        free = 0,
        ExperienceType = 600,
    }

    /// <summary>
    /// 弟子死亡状态（RoleVO.isDeath，-1 为存活）
    /// </summary>
    public enum RoleDeadType
    {
        /// <summary>复活中</summary>
        fuhuo = 0,
        /// <summary>死亡（倒计时永久死亡）</summary>
        siwang = 1,
        /// <summary>永久死亡</summary>
        yongjiu = 2,
    }

    /// <summary>
    /// 历练任务状态
    /// </summary>
    public enum ExperienceStatus
    {
        /// <summary>未解锁</summary>
        Suo = -1,
        /// <summary>进行中</summary>
        Start = 0,
        /// <summary>失败</summary>
        ShiBai = 1,
        /// <summary>成功</summary>
        Success = 2,
        /// <summary>已收取</summary>
        ShouQu = 3,
    }

    /// <summary>
    /// 铸宝阁的工作子类型
    /// </summary>
    public enum GlobalChildWorkIndex
    {
        /// <summary>铸锻装备</summary>
        CASTINGZD = 1,
        /// <summary>法宝</summary>
        CASTINGFABAO = 2,
    }

    /// <summary>
    /// 弹出层级
    /// </summary>
    public enum LAYERSDEEPCONFIG
    {
        PLAYER_EQUPIT = 80,
        PUBLICGET_DADIANINFO = 500,
        LAYERS_NUMBER_DESTROY_MAXINUM = 1000,
    }

    /// <summary>
    /// 界面层级
    /// </summary>
    public class UIType
    {
        public enum DEPTH
        {
            _30_MIDDLE = 30,
            _31_TIP = 31,
        }
    }

    /// <summary>
    /// UI画布的排序层级
    /// </summary>
    public enum UICanvasSortDepth
    {
        UI = 0,
        TOP = 2000,
    }

    /// <summary>
    /// 队伍类型
    /// </summary>
    public enum TeamType
    {
        Group = 0,
    }

    /// <summary>
    /// 成就采集的统计项（CJ_INFO_SEND）
    /// </summary>
    public enum CaiJiIndex
    {
        /// <summary>聚灵阵升级（成就 20002）</summary>
        JLZULEVEL = 20002,
    }

    /// <summary>
    /// 选择弟子界面的工作类型
    /// </summary>
    public static partial class WorkType
    {
        public const int Model_None = 0;
    }

    /// <summary>
    /// 选择弟子界面的工作子类型
    /// </summary>
    public enum WorkChildType
    {
        None = 0,
    }

    /// <summary>
    /// 门派资源类型（DDMPResData._type：1 功体 2 功法）
    /// </summary>
    public static partial class DDMPResStatus
    {
        public const int GT = 1;
    }

    /// <summary>
    /// 任务id（TaskService.IsTaskReceive/IsTaskOk）
    /// </summary>
    public static partial class TaskID
    {
        public const int guidestory_main_line_jxsl_100000 = 100000;
        public const int guidestory_main_chapter_1_stop_order_100023 = 100023;
        public const int guidestory_main_sign_in_100029 = 100029;
    }

    /// <summary>
    /// 剧情地图事件节点（MAP_EVENT_NODE_ID）
    /// </summary>
    public enum MapEventType
    {
        guidestory_main_line_jxsl = 100000,
        guidestory_main_chapter_1_stop_order = 100023,
        guidestory_main_sign_in = 100029,
    }

    /// <summary>
    /// 回调：界面生成后调用 action
    /// </summary>
    public class BackFunHandler
    {
        public Action<GameObject> action;
    }
}

namespace HotFix_XXGame.views
{
    /// <summary>
    /// 产线扩容（CHANXIAN_KUORONG）：fangshi 0 灵石 1 仙玉 2 其它
    /// </summary>
    public class SendLineUpData
    {
        public int chanxianId;
        public int fangshi;
        public LineBuild lineBuild;
    }
}

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 新手引导步骤（XSYDDataVO.id），主界面按钮对应的引导起点
    /// </summary>
    public enum XSYDType
    {
        /// <summary>招募弟子</summary>
        XS_DIZI = 0,
        /// <summary>大殿</summary>
        XS_DADIAN = 9,
        /// <summary>庚金谷</summary>
        XS_GJG = 14,
        /// <summary>升级大殿</summary>
        XS_DADIAN_JINJIE5 = 20,
        /// <summary>药园</summary>
        XS_YY = 24,
        /// <summary>炼丹炉</summary>
        XS_DL = 30,
        /// <summary>老爷爷</summary>
        OLD_TASK = 40,
        /// <summary>传送门</summary>
        XS_SETOUT = 41,
        /// <summary>铸宝阁</summary>
        XSYHG = 391,
        /// <summary>功体功法</summary>
        XS_DADIAN_LIANDAN_BTN = 29001,
    }

    /// <summary>
    /// 新手引导步骤（炼丹）
    /// </summary>
    public static partial class XSYDEvent
    {
        public const int XSYD_THIRTY_FIVE = 35;
        public const int XYSD_THIRTY_SEVEN = 37;
    }

    /// <summary>
    /// 新手引导步骤（炼丹选择丹方）
    /// </summary>
    public static partial class XSYDbuilding
    {
        public const int XSYD_THIRTY_SIX = 36;
    }
}

namespace HotFix_XXGame.models.enums
{
    /// <summary>
    /// 战斗飘字类型（RoleTop.type，与 PiaoziUIView 的分支一致）
    /// </summary>
    public enum FightHurtType
    {
        /// <summary>受到伤害</summary>
        SH_HP = 0,
        /// <summary>受到其他效果（减益）</summary>
        GZ_DEBUF = 1,
        /// <summary>治疗</summary>
        HF_HP = 2,
        /// <summary>闪避</summary>
        WZ_SHANBI = 5,
    }

    /// <summary>
    /// 攻击事件类型（gjType）
    /// </summary>
    public enum FIGHT_EVENTTYPE
    {
        /// <summary>普通攻击</summary>
        NORMAL = 0,
    }
}
