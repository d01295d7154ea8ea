namespace HotFix_XXGame
{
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
