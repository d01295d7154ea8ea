namespace HotFix_XXGame
{
    /// <summary>
    /// 弟子的工作状态 (RoleVO.workType)
    /// </summary>
    public enum RoleWorkType
    {
        CAIKUANG = 1,   //庚金谷采矿
        CAIYAO = 2,     //药园采药
        DANYAO = 3,     //炼丹
        Alchemy = 3,
        QIJU = 4,       //炼器
        Casting = 4,
        MEIHUI = 5,     //闭关
        GONGBO = 100,   //卧底
        LILIAN = 200,   //历练
        YUNYOU = 300,   //云游
        KONGXIU = 400,  //扣押
        ZMDZ = 500,     //在他派(归入大殿/叛变)
        DKY = 600,      //委派
        MJGTZ = 700,
        FYBZ = 800,
    }

    /// <summary>
    /// 武器种类 (ItemVO.kind)
    /// </summary>
    public enum WeaponSubType
    {
        Sword = 1,
        LONG = 2,
        Axe = 3,
        Spear = 4,
    }

    /// <summary>
    /// 气运转盘的加成类别 (LotDrawVo.type)
    /// </summary>
    public enum SpecialAwardEnum
    {
        LIST_NAG_SKILL_HURT_ADD_HP = 5,   //战斗属性加成 (effecttype 60000~60004)
    }

    /// <summary>
    /// 气运转盘选中的建筑 (LotDrawModel.BulidingType), 药园为 1
    /// </summary>
    public static class BulidingTypeId
    {
        public const int GJG = 0;
    }
}
