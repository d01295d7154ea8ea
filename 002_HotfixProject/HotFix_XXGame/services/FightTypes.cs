/*
 * Shared numeric codes for battle preparation and resolution. FightType holds fight kinds as int
 * constants, and enums cover reward categories, equipment slots, reward pools and items, hurt
 * display, flying carriers, skill, book and rune kinds, and the hit triggers in FightingHitType.
 */
namespace HotFix_XXGame.services
{
    // 战斗准备（FightReadyService）与旧战斗（FightingRunTypeService）用到的类型常量：
    // FightType 地图怪物战斗 0，切磋/比试 1/3，0、1、3 类型的战斗拿战利品；
    // RewardType 1 杂货 2 妖丹 3 装备 4 功体书 5 法诀书 6 道具；RewardEquipType 1 装备栏 2 法器栏 3 法宝栏 4 法诀栏；
    // HurtType 飘字 0 受到伤害 1 受到其他效果；Carrier 飞行技能的 hurtType。
    public static class FightType
    {
        public const int NormalBoss = 0;
        public const int Normal = 1;
        public const int Adventure = 2;
        public const int Guardian = 3;
    }

    public enum RewardType
    {
        Advqd = 1,
        Advdy = 2,
        Advzb = 3,
        Advgt = 4,
        Advgf = 5,
        Advdj = 6,
    }

    public enum RewardEquipType
    {
        Weapon = 1,
        Ornaments = 2,
        Artifact = 3,
        Skill = 4,
    }

    public enum RewardPoolType
    {
        CastingWeapon = 1,
        /// <summary>
        /// Members after the first count on from 1, so CastingOrnaments is 2, CastingArtifact 3 and
        /// CastingSkill 4.
        /// </summary>
        CastingOrnaments,
        CastingArtifact,
        CastingSkill,
    }

    public enum RewardItemType
    {
        FlyTalisman = 1,
        ExpTalisman,
    }

    public enum HurtType
    {
        Normal = 0,
        Other = 1,
    }

    public enum Carrier
    {
        feiJian = 1,
        feiExplo = 2,
        /// <summary>
        /// Values are explicit and skip 3 to 5, so those codes have no name here.
        /// </summary>
        shousheng = 6,
    }

    public enum SkillType
    {
        XS = 1,
        SJ,
    }

    public enum BookType
    {
        XS = 1,
        GF,
        JL,
        BL,
    }

    public enum RuneType
    {
        CD = 1,
        FB,
    }

    public enum SJ
    {
        JJLH = 1,
    }

    public enum FightingHitType
    {
        Time = 1,
        /// <summary>
        /// Values follow on from Time = 1 (Hurt 2, Crit 3 and so on), so inserting or reordering a
        /// member renumbers every member after it.
        /// </summary>
        Hurt, Crit, JJ, DYBJ, Target, FJ, Accept, FriendOwn, ZLDY, SFDT, DTPG, SFQT, ZCSY, TQGF, JLWC, SSSM, SJ,
        Wound, Debuff, DySwDie, ELBZS, DRSMMJD, LeaveDebuf, QSCG, LeaveBuf, SMZGY, DebDie, HFSM, SFDebuf, Lizhi,
        JSHP, JiangSheng, SufferCrit,
    }
}
