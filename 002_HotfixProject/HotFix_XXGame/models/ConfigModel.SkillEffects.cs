/*
 * Fills ConfigModel's skillEffectDic with a fixed table of skill-effect records, each built by an
 * object initializer that sets Key, name, lv and msg. The literal keys run from 1 to 272, and the
 * tenth entry uses djNum instead. Each entry's Key is written as the same value as its dictionary
 * key, so a record fetched by id reports that id. Most names fill four consecutive keys at lv 4,
 * 3, 2, 1 in that order, and the last sixteen keys each hold one entry at lv 0. The msg strings
 * are display text only: nothing here parses or applies the percentages or formulas inside them.
 */
using HotFix_XXGame.models.vo;

using ILRuntimeMVCS;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.models
{
    /// <summary>
    /// 配置数据
    /// </summary>
    public partial class ConfigModel : MVCSModel
    {
        /// <summary>
        /// Entries go in through Add rather than an indexer, so an existing key is never
        /// overwritten; on a Dictionary&lt;,&gt; a repeated key makes Add throw ArgumentException.
        /// The method therefore relies on skillEffectDic holding none of these keys when it starts.
        /// A second call on the same instance would fail at key 1, and every entry after a clash
        /// would be left out. The order of the Add calls sets the order of the groups but no entry
        /// depends on another.
        /// </summary>
        public void InitData_skillEffect()
        {
            // Every group of four follows key = 4·g + (5 − lv), with g the zero-based group index.
            // 通脉 is g = 0, so lv 4 gives key 1 and lv 1 gives key 4. The text reads attack +20%,
            // falling to 15, 12 and 10 for the lower levels.
            this.skillEffectDic.Add(1, new skillEffect()
            {
                Key=1,
                name = "通脉",
                lv = 4,
                msg = "攻击提升20%"
            });
            // The lv 3 row sits one key above lv 4, so within a group a lower level always has the
            // larger key: 4·0 + (5 − 3) = 2.
            this.skillEffectDic.Add(2, new skillEffect()
            {
                Key = 2,
                name = "通脉",
                lv = 3,
                msg = "攻击提升15%"
            });
            this.skillEffectDic.Add(3, new skillEffect()
            {
                Key = 3,
                name = "通脉",
                lv = 2,
                msg = "攻击提升12%"
            });
            // The lowest level closes the group, 4·0 + (5 − 1) = 4. The next name starts at key 5.
            this.skillEffectDic.Add(4, new skillEffect()
            {
                Key = 4,
                name = "通脉",
                lv = 1,
                msg = "攻击提升10%"
            });

            // 护身 is g = 1. Its lv 4 row is 4·1 + 1 = 5 and its lv 1 row is 8. The text raises
            // physical and magic defence by 20, 15, 12 and 10 percent. These are the same four
            // steps as 通脉's attack rows.
            this.skillEffectDic.Add(5, new skillEffect()
            {
                Key = 5,
                name = "护身",
                lv = 4,
                msg = "物防和法防提升20%"
            });
            this.skillEffectDic.Add(6, new skillEffect()
            {
                Key = 6,
                name = "护身",
                lv = 3,
                msg = "物防和法防提升15%"
            });
            this.skillEffectDic.Add(7, new skillEffect()
            {
                Key = 7,
                name = "护身",
                lv = 2,
                msg = "物防和法防提升12%"
            });
            this.skillEffectDic.Add(8, new skillEffect()
            {
                Key = 8,
                name = "护身",
                lv = 1,
                msg = "物防和法防提升10%"
            });

            // 回春 is g = 2, covering keys 9 through 12. Its text restores 3, 2, 1.5 and 1 percent
            // of maximum health each second. For a 10000 maximum that text works out to 300, 200,
            // 150 and 100 per second, but no code here does that calculation.
            this.skillEffectDic.Add(9, new skillEffect()
            {
                Key = 9,
                name = "回春",
                lv = 4,
                msg = "每秒回复最大生命值的3%"
            });
            // Both the dictionary key and Key read djNum, so the two stay equal to each other. The
            // pattern would put 回春 lv 3 at key 10. If djNum equals any key that is already
            // present, or one added later such as 11, Add rejects it and the load stops there.
            this.skillEffectDic.Add(djNum, new skillEffect()
            {
                Key = djNum,
                name = "回春",
                lv = 3,
                msg = "每秒回复最大生命值的2%"
            });
            // Key 11 is 4·2 + (5 − 2), so 回春 lv 2 follows the usual pattern even though the row
            // before it does not use a literal.
            this.skillEffectDic.Add(11, new skillEffect()
            {
                Key = 11,
                name = "回春",
                lv = 2,
                msg = "每秒回复最大生命值的1.5%"
            });
            this.skillEffectDic.Add(12, new skillEffect()
            {
                Key = 12,
                name = "回春",
                lv = 1,
                msg = "每秒回复最大生命值的1%"
            });

            // 嘲讽 is g = 3, keys 13 to 16. All four rows share one msg, which raises the caster's
            // threat to the maximum. Only lv and Key tell the levels apart, so display code cannot
            // rely on msg to show a difference between them.
            this.skillEffectDic.Add(13, new skillEffect()
            {
                Key = 13,
                name = "嘲讽",
                lv = 4,
                msg = "将自身仇恨值提升到最大"
            });
            this.skillEffectDic.Add(14, new skillEffect()
            {
                Key = 14,
                name = "嘲讽",
                lv = 3,
                msg = "将自身仇恨值提升到最大"
            });
            this.skillEffectDic.Add(15, new skillEffect()
            {
                Key = 15,
                name = "嘲讽",
                lv = 2,
                msg = "将自身仇恨值提升到最大"
            });
            this.skillEffectDic.Add(16, new skillEffect()
            {
                Key = 16,
                name = "嘲讽",
                lv = 1,
                msg = "将自身仇恨值提升到最大"
            });

            // 御风 is g = 4, keys 17 to 20, and raises speed by 20, 15, 12 and 10 percent. 冰冻 at
            // keys 77 to 80 lowers speed by the same four values.
            this.skillEffectDic.Add(17, new skillEffect()
            {
                Key = 17,
                name = "御风",
                lv = 4,
                msg = "速度提升20%"
            });
            this.skillEffectDic.Add(18, new skillEffect()
            {
                Key = 18,
                name = "御风",
                lv = 3,
                msg = "速度提升15%"
            });
            this.skillEffectDic.Add(19, new skillEffect()
            {
                Key = 19,
                name = "御风",
                lv = 2,
                msg = "速度提升12%"
            });
            this.skillEffectDic.Add(20, new skillEffect()
            {
                Key = 20,
                name = "御风",
                lv = 1,
                msg = "速度提升10%"
            });

            // 匿影 is g = 5, keys 21 to 24, and raises dodge by 20, 15, 12 and 10 percent. This is
            // the same step scale used by most stat groups in the table.
            this.skillEffectDic.Add(21, new skillEffect()
            {
                Key = 21,
                name = "匿影",
                lv = 4,
                msg = "闪避提升20%"
            });
            this.skillEffectDic.Add(22, new skillEffect()
            {
                Key = 22,
                name = "匿影",
                lv = 3,
                msg = "闪避提升15%"
            });
            this.skillEffectDic.Add(23, new skillEffect()
            {
                Key = 23,
                name = "匿影",
                lv = 2,
                msg = "闪避提升12%"
            });
            this.skillEffectDic.Add(24, new skillEffect()
            {
                Key = 24,
                name = "匿影",
                lv = 1,
                msg = "闪避提升10%"
            });

            // 宁心 is g = 6, keys 25 to 28. Its hit bonus uses a different scale, 30, 25, 20 and 15
            // percent. The matching hit-lowering group 障目 stays on the 20/15/12/10 scale.
            this.skillEffectDic.Add(25, new skillEffect()
            {
                Key = 25,
                name = "宁心",
                lv = 4,
                msg = "命中提升30%"
            });
            this.skillEffectDic.Add(26, new skillEffect()
            {
                Key = 26,
                name = "宁心",
                lv = 3,
                msg = "命中提升25%"
            });
            this.skillEffectDic.Add(27, new skillEffect()
            {
                Key = 27,
                name = "宁心",
                lv = 2,
                msg = "命中提升20%"
            });
            this.skillEffectDic.Add(28, new skillEffect()
            {
                Key = 28,
                name = "宁心",
                lv = 1,
                msg = "命中提升15%"
            });

            // 汲魄 is g = 7, keys 29 to 32. The text heals by 20, 15, 12 and 10 percent of the
            // damage dealt. For a 5000-damage hit at lv 4 that text gives 1000 health.
            this.skillEffectDic.Add(29, new skillEffect()
            {
                Key = 29,
                name = "汲魄",
                lv = 4,
                msg = "回复造成伤害20%的生命值"
            });
            this.skillEffectDic.Add(30, new skillEffect()
            {
                Key = 30,
                name = "汲魄",
                lv = 3,
                msg = "回复造成伤害15%的生命值"
            });
            this.skillEffectDic.Add(31, new skillEffect()
            {
                Key = 31,
                name = "汲魄",
                lv = 2,
                msg = "回复造成伤害12%的生命值"
            });
            this.skillEffectDic.Add(32, new skillEffect()
            {
                Key = 32,
                name = "汲魄",
                lv = 1,
                msg = "回复造成伤害10%的生命值"
            });

            // 真感 is g = 8, keys 33 to 36, and raises critical chance by 20, 15, 12 and 10 percent.
            // 闭感 at keys 113 to 116 lowers it by the same amounts.
            this.skillEffectDic.Add(33, new skillEffect()
            {
                Key = 33,
                name = "真感",
                lv = 4,
                msg = "暴击提升20%"
            });
            this.skillEffectDic.Add(34, new skillEffect()
            {
                Key = 34,
                name = "真感",
                lv = 3,
                msg = "暴击提升15%"
            });
            this.skillEffectDic.Add(35, new skillEffect()
            {
                Key = 35,
                name = "真感",
                lv = 2,
                msg = "暴击提升12%"
            });
            this.skillEffectDic.Add(36, new skillEffect()
            {
                Key = 36,
                name = "真感",
                lv = 1,
                msg = "暴击提升10%"
            });

            // 荆棘 is g = 9, keys 37 to 40. The text raises damage reflection by 15, 12, 10 and 8
            // percent, one step lower at every level than the common 20/15/12/10 scale.
            this.skillEffectDic.Add(37, new skillEffect()
            {
                Key = 37,
                name = "荆棘",
                lv = 4,
                msg = "反伤提升15%"
            });
            this.skillEffectDic.Add(38, new skillEffect()
            {
                Key = 38,
                name = "荆棘",
                lv = 3,
                msg = "反伤提升12%"
            });
            this.skillEffectDic.Add(39, new skillEffect()
            {
                Key = 39,
                name = "荆棘",
                lv = 2,
                msg = "反伤提升10%"
            });
            this.skillEffectDic.Add(40, new skillEffect()
            {
                Key = 40,
                name = "荆棘",
                lv = 1,
                msg = "反伤提升8%"
            });

            // 明神 is g = 10, keys 41 to 44, and raises combo chance by 20, 15, 12 and 10 percent.
            this.skillEffectDic.Add(41, new skillEffect()
            {
                Key = 41,
                name = "明神",
                lv = 4,
                msg = "连击提升20%"
            });
            this.skillEffectDic.Add(42, new skillEffect()
            {
                Key = 42,
                name = "明神",
                lv = 3,
                msg = "连击提升15%"
            });
            this.skillEffectDic.Add(43, new skillEffect()
            {
                Key = 43,
                name = "明神",
                lv = 2,
                msg = "连击提升12%"
            });
            this.skillEffectDic.Add(44, new skillEffect()
            {
                Key = 44,
                name = "明神",
                lv = 1,
                msg = "连击提升10%"
            });

            // 移星 is g = 11, keys 45 to 48. When struck, the text gives a 20, 15, 12 or 10 percent
            // chance to answer with the same 法诀 the enemy used.
            this.skillEffectDic.Add(45, new skillEffect()
            {
                Key = 45,
                name = "移星",
                lv = 4,
                msg = "受到攻击有20%的概率用敌人相同法诀反击"
            });
            this.skillEffectDic.Add(46, new skillEffect()
            {
                Key = 46,
                name = "移星",
                lv = 3,
                msg = "受到攻击有15%的概率用敌人相同法诀反击"
            });
            this.skillEffectDic.Add(47, new skillEffect()
            {
                Key = 47,
                name = "移星",
                lv = 2,
                msg = "受到攻击有12%的概率用敌人相同法诀反击"
            });
            this.skillEffectDic.Add(48, new skillEffect()
            {
                Key = 48,
                name = "移星",
                lv = 1,
                msg = "受到攻击有10%的概率用敌人相同法诀反击"
            });

            // 虚幻 is g = 12, keys 49 to 52. Every level carries the same text: the holder takes no
            // damage at all. lv and Key are the only fields that differ between the rows.
            this.skillEffectDic.Add(49, new skillEffect()
            {
                Key = 49,
                name = "虚幻",
                lv = 4,
                msg = "不受任何伤害"
            });
            this.skillEffectDic.Add(50, new skillEffect()
            {
                Key = 50,
                name = "虚幻",
                lv = 3,
                msg = "不受任何伤害"
            });
            this.skillEffectDic.Add(51, new skillEffect()
            {
                Key = 51,
                name = "虚幻",
                lv = 2,
                msg = "不受任何伤害"
            });
            this.skillEffectDic.Add(52, new skillEffect()
            {
                Key = 52,
                name = "虚幻",
                lv = 1,
                msg = "不受任何伤害"
            });

            // 坚韧 is g = 13, keys 53 to 56, and raises toughness by 20, 15, 12 and 10 percent. 涣神
            // at keys 133 to 136 mirrors it downward.
            this.skillEffectDic.Add(53, new skillEffect()
            {
                Key = 53,
                name = "坚韧",
                lv = 4,
                msg = "韧性提升20%"
            });
            this.skillEffectDic.Add(54, new skillEffect()
            {
                Key = 54,
                name = "坚韧",
                lv = 3,
                msg = "韧性提升15%"
            });
            this.skillEffectDic.Add(55, new skillEffect()
            {
                Key = 55,
                name = "坚韧",
                lv = 2,
                msg = "韧性提升12%"
            });
            this.skillEffectDic.Add(56, new skillEffect()
            {
                Key = 56,
                name = "坚韧",
                lv = 1,
                msg = "韧性提升10%"
            });

            // 霸体 is g = 14, keys 57 to 60, with one shared text at every level: immunity to all
            // negative effects.
            this.skillEffectDic.Add(57, new skillEffect()
            {
                Key = 57,
                name = "霸体",
                lv = 4,
                msg = "免疫所有负面效果"
            });
            this.skillEffectDic.Add(58, new skillEffect()
            {
                Key = 58,
                name = "霸体",
                lv = 3,
                msg = "免疫所有负面效果"
            });
            this.skillEffectDic.Add(59, new skillEffect()
            {
                Key = 59,
                name = "霸体",
                lv = 2,
                msg = "免疫所有负面效果"
            });
            this.skillEffectDic.Add(60, new skillEffect()
            {
                Key = 60,
                name = "霸体",
                lv = 1,
                msg = "免疫所有负面效果"
            });

            // 治疗护盾 is g = 15, keys 61 to 64. The text makes a shield worth 35, 30, 25 or 20
            // percent of the heal that triggered it. A 2000-point heal at lv 4 would give a
            // 700-point shield by that text.
            this.skillEffectDic.Add(61, new skillEffect()
            {
                Key = 61,
                name = "治疗护盾",
                lv = 4,
                msg = "创造1个相当于本次治疗值35%的护盾"
            });
            this.skillEffectDic.Add(62, new skillEffect()
            {
                Key = 62,
                name = "治疗护盾",
                lv = 3,
                msg = "创造1个相当于本次治疗值30%的护盾"
            });
            this.skillEffectDic.Add(63, new skillEffect()
            {
                Key = 63,
                name = "治疗护盾",
                lv = 2,
                msg = "创造1个相当于本次治疗值25%的护盾"
            });
            this.skillEffectDic.Add(64, new skillEffect()
            {
                Key = 64,
                name = "治疗护盾",
                lv = 1,
                msg = "创造1个相当于本次治疗值20%的护盾"
            });

            // 生命护盾 is g = 16, keys 65 to 68. All four levels give the same text, a shield of 10
            // percent of the target's maximum health, so for a 10000 maximum it reads as 1000 at
            // any level.
            this.skillEffectDic.Add(65, new skillEffect()
            {
                Key = 65,
                name = "生命护盾",
                lv = 4,
                msg = "创造1个受术者最大生命值10%的护盾"
            });
            this.skillEffectDic.Add(66, new skillEffect()
            {
                Key = 66,
                name = "生命护盾",
                lv = 3,
                msg = "创造1个受术者最大生命值10%的护盾"
            });
            this.skillEffectDic.Add(67, new skillEffect()
            {
                Key = 67,
                name = "生命护盾",
                lv = 2,
                msg = "创造1个受术者最大生命值10%的护盾"
            });
            this.skillEffectDic.Add(68, new skillEffect()
            {
                Key = 68,
                name = "生命护盾",
                lv = 1,
                msg = "创造1个受术者最大生命值10%的护盾"
            });

            // 中毒 is g = 17, keys 69 to 72, and every level has the same text. After each completed
            // 聚灵, maximum health drops by (1.5 × stacks) percent for three 聚灵 cycles. At 2 stacks
            // that text gives 3 percent, which is 300 of a 10000 maximum.
            this.skillEffectDic.Add(69, new skillEffect()
            {
                Key = 69,
                name = "中毒",
                lv = 4,
                msg = "每次聚灵完成降低最大生命值的（1.5*中毒层数）%，持续3次聚灵时间"
            });
            this.skillEffectDic.Add(70, new skillEffect()
            {
                Key = 70,
                name = "中毒",
                lv = 3,
                msg = "每次聚灵完成降低最大生命值的（1.5*中毒层数）%，持续3次聚灵时间"
            });
            this.skillEffectDic.Add(71, new skillEffect()
            {
                Key = 71,
                name = "中毒",
                lv = 2,
                msg = "每次聚灵完成降低最大生命值的（1.5*中毒层数）%，持续3次聚灵时间"
            });
            this.skillEffectDic.Add(72, new skillEffect()
            {
                Key = 72,
                name = "中毒",
                lv = 1,
                msg = "每次聚灵完成降低最大生命值的（1.5*中毒层数）%，持续3次聚灵时间"
            });

            // 焚炽 is g = 18, keys 73 to 76. The text burns a share of current health plus a flat
            // amount each second. At 20000 current health, lv 4 reads as 1000 + 6000 = 7000 and lv
            // 1 reads as 240 + 50 = 290, so the flat part makes most of the gap between levels.
            this.skillEffectDic.Add(73, new skillEffect()
            {
                Key = 73,
                name = "焚炽",
                lv = 4,
                msg = "每秒降低当前生命值的5%+6000的生命"
            });
            this.skillEffectDic.Add(74, new skillEffect()
            {
                Key = 74,
                name = "焚炽",
                lv = 3,
                msg = "每秒降低当前生命值的2%+1000的生命"
            });
            this.skillEffectDic.Add(75, new skillEffect()
            {
                Key = 75,
                name = "焚炽",
                lv = 2,
                msg = "每秒降低当前生命值的1.6%+500的生命"
            });
            this.skillEffectDic.Add(76, new skillEffect()
            {
                Key = 76,
                name = "焚炽",
                lv = 1,
                msg = "每秒降低当前生命值的1.2%+50的生命"
            });

            // 冰冻 is g = 19, keys 77 to 80, and lowers speed by 20, 15, 12 and 10 percent. This is
            // the downward twin of 御风.
            this.skillEffectDic.Add(77, new skillEffect()
            {
                Key = 77,
                name = "冰冻",
                lv = 4,
                msg = "速度降低20%"
            });
            this.skillEffectDic.Add(78, new skillEffect()
            {
                Key = 78,
                name = "冰冻",
                lv = 3,
                msg = "速度降低15%"
            });
            this.skillEffectDic.Add(79, new skillEffect()
            {
                Key = 79,
                name = "冰冻",
                lv = 2,
                msg = "速度降低12%"
            });
            this.skillEffectDic.Add(80, new skillEffect()
            {
                Key = 80,
                name = "冰冻",
                lv = 1,
                msg = "速度降低10%"
            });

            // 蚀骨 is g = 20, keys 81 to 84, and lowers physical and magic defence. It is the
            // opposite of 护身 at keys 5 to 8.
            this.skillEffectDic.Add(81, new skillEffect()
            {
                Key = 81,
                name = "蚀骨",
                lv = 4,
                msg = "物防和法防降低20%"
            });
            this.skillEffectDic.Add(82, new skillEffect()
            {
                Key = 82,
                name = "蚀骨",
                lv = 3,
                msg = "物防和法防降低15%"
            });
            this.skillEffectDic.Add(83, new skillEffect()
            {
                Key = 83,
                name = "蚀骨",
                lv = 2,
                msg = "物防和法防降低15%"
            });
            this.skillEffectDic.Add(84, new skillEffect()
            {
                Key = 84,
                name = "蚀骨",
                lv = 1,
                msg = "物防和法防降低10%"
            });

            // 障目 is g = 21, keys 85 to 88, and lowers hit by 20, 15, 12 and 10 percent.
            this.skillEffectDic.Add(85, new skillEffect()
            {
                Key = 85,
                name = "障目",
                lv = 4,
                msg = "命中降低20%"
            });
            this.skillEffectDic.Add(86, new skillEffect()
            {
                Key = 86,
                name = "障目",
                lv = 3,
                msg = "命中降低15%"
            });
            this.skillEffectDic.Add(87, new skillEffect()
            {
                Key = 87,
                name = "障目",
                lv = 2,
                msg = "命中降低12%"
            });
            this.skillEffectDic.Add(88, new skillEffect()
            {
                Key = 88,
                name = "障目",
                lv = 1,
                msg = "命中降低10%"
            });

            // 截脉 is g = 22, keys 89 to 92, and lowers attack by 20, 15, 12 and 10 percent. These
            // are the same values 通脉 raises it by at keys 1 to 4.
            this.skillEffectDic.Add(89, new skillEffect()
            {
                Key = 89,
                name = "截脉",
                lv = 4,
                msg = "攻击降低20%"
            });
            this.skillEffectDic.Add(90, new skillEffect()
            {
                Key = 90,
                name = "截脉",
                lv = 3,
                msg = "攻击降低15%"
            });
            this.skillEffectDic.Add(91, new skillEffect()
            {
                Key = 91,
                name = "截脉",
                lv = 2,
                msg = "攻击降低12%"
            });
            this.skillEffectDic.Add(92, new skillEffect()
            {
                Key = 92,
                name = "截脉",
                lv = 1,
                msg = "攻击降低10%"
            });

            // 反噬 is g = 23, keys 93 to 96. When the holder's attack lands, the text costs them 3,
            // 1.6, 1.4 or 1.2 percent of their own current health. At 10000 current health lv 4
            // reads as 300 and lv 1 as 120.
            this.skillEffectDic.Add(93, new skillEffect()
            {
                Key = 93,
                name = "反噬",
                lv = 4,
                msg = "攻击命中敌人扣除自身当前生命值的3%"
            });
            this.skillEffectDic.Add(94, new skillEffect()
            {
                Key = 94,
                name = "反噬",
                lv = 3,
                msg = "攻击命中敌人扣除自身当前生命值的1.6%"
            });
            this.skillEffectDic.Add(95, new skillEffect()
            {
                Key = 95,
                name = "反噬",
                lv = 2,
                msg = "攻击命中敌人扣除自身当前生命值的1.4%"
            });
            this.skillEffectDic.Add(96, new skillEffect()
            {
                Key = 96,
                name = "反噬",
                lv = 1,
                msg = "攻击命中敌人扣除自身当前生命值的1.2%"
            });

            // 神游 is g = 24, keys 97 to 100. All levels carry one text: the holder cannot take any
            // action.
            this.skillEffectDic.Add(97, new skillEffect()
            {
                Key = 97,
                name = "神游",
                lv = 4,
                msg = "无法进行任何行动"
            });
            this.skillEffectDic.Add(98, new skillEffect()
            {
                Key = 98,
                name = "神游",
                lv = 3,
                msg = "无法进行任何行动"
            });
            this.skillEffectDic.Add(99, new skillEffect()
            {
                Key = 99,
                name = "神游",
                lv = 2,
                msg = "无法进行任何行动"
            });
            this.skillEffectDic.Add(100, new skillEffect()
            {
                Key = 100,
                name = "神游",
                lv = 1,
                msg = "无法进行任何行动"
            });

            // 沉默 is g = 25, keys 101 to 104. All levels share the text that limits the holder to
            // normal attacks only.
            this.skillEffectDic.Add(101, new skillEffect()
            {
                Key = 101,
                name = "沉默",
                lv = 4,
                msg = "只能使用普通攻击"
            });
            this.skillEffectDic.Add(102, new skillEffect()
            {
                Key = 102,
                name = "沉默",
                lv = 3,
                msg = "只能使用普通攻击"
            });
            this.skillEffectDic.Add(103, new skillEffect()
            {
                Key = 103,
                name = "沉默",
                lv = 2,
                msg = "只能使用普通攻击"
            });
            this.skillEffectDic.Add(104, new skillEffect()
            {
                Key = 104,
                name = "沉默",
                lv = 1,
                msg = "只能使用普通攻击"
            });

            // 重伤 is g = 26, keys 105 to 108. The text cuts healing received by 50, 40, 30 and 25
            // percent, so by that text a 1000-point heal becomes 500 at lv 4 and 750 at lv 1.
            this.skillEffectDic.Add(105, new skillEffect()
            {
                Key = 105,
                name = "重伤",
                lv = 4,
                msg = "治疗效果降低50%"
            });
            this.skillEffectDic.Add(106, new skillEffect()
            {
                Key = 106,
                name = "重伤",
                lv = 3,
                msg = "治疗效果降低40%"
            });
            this.skillEffectDic.Add(107, new skillEffect()
            {
                Key = 107,
                name = "重伤",
                lv = 2,
                msg = "治疗效果降低30%"
            });
            this.skillEffectDic.Add(108, new skillEffect()
            {
                Key = 108,
                name = "重伤",
                lv = 1,
                msg = "治疗效果降低25%"
            });

            // 缚形 is g = 27, keys 109 to 112. The text lowers dodge by 30, 20, 15 and 10 percent, a
            // wider spread than the dodge bonus of 匿影.
            this.skillEffectDic.Add(109, new skillEffect()
            {
                Key = 109,
                name = "缚形",
                lv = 4,
                msg = "闪避降低30%"
            });
            this.skillEffectDic.Add(110, new skillEffect()
            {
                Key = 110,
                name = "缚形",
                lv = 3,
                msg = "闪避降低20%"
            });
            this.skillEffectDic.Add(111, new skillEffect()
            {
                Key = 111,
                name = "缚形",
                lv = 2,
                msg = "闪避降低15%"
            });
            this.skillEffectDic.Add(112, new skillEffect()
            {
                Key = 112,
                name = "缚形",
                lv = 1,
                msg = "闪避降低10%"
            });

            // 闭感 is g = 28, keys 113 to 116, and lowers critical chance by 20, 15, 12 and 10
            // percent.
            this.skillEffectDic.Add(113, new skillEffect()
            {
                Key = 113,
                name = "闭感",
                lv = 4,
                msg = "暴击降低20%"
            });
            this.skillEffectDic.Add(114, new skillEffect()
            {
                Key = 114,
                name = "闭感",
                lv = 3,
                msg = "暴击降低15%"
            });
            this.skillEffectDic.Add(115, new skillEffect()
            {
                Key = 115,
                name = "闭感",
                lv = 2,
                msg = "暴击降低12%"
            });
            this.skillEffectDic.Add(116, new skillEffect()
            {
                Key = 116,
                name = "闭感",
                lv = 1,
                msg = "暴击降低10%"
            });

            // 尸化 is g = 29, keys 117 to 120. Every level says the holder is immune to poison,
            // cannot regain health, and takes 10 percent damage from heals. Only the lv 4 text
            // adds spreading to one teammate every 5 seconds.
            this.skillEffectDic.Add(117, new skillEffect()
            {
                Key = 117,
                name = "尸化",
                lv = 4,
                msg = "免疫中毒，任何生命回复无效化，治疗对自身造成10%的伤害，每5秒传染1个队友"
            });
            this.skillEffectDic.Add(118, new skillEffect()
            {
                Key = 118,
                name = "尸化",
                lv = 3,
                msg = "免疫中毒，任何生命回复无效化，治疗对自身造成10%的伤害"
            });
            this.skillEffectDic.Add(119, new skillEffect()
            {
                Key = 119,
                name = "尸化",
                lv = 2,
                msg = "免疫中毒，任何生命回复无效化，治疗对自身造成10%的伤害"
            });
            this.skillEffectDic.Add(120, new skillEffect()
            {
                Key = 120,
                name = "尸化",
                lv = 1,
                msg = "免疫中毒，任何生命回复无效化，治疗对自身造成10%的伤害"
            });

            // 封窍 is g = 30, keys 121 to 124. It has one text at every level, sealing the target's
            // 功体 so it cannot run.
            this.skillEffectDic.Add(121, new skillEffect()
            {
                Key = 121,
                name = "封窍",
                lv = 4,
                msg = "封印对方功体运转"
            });
            this.skillEffectDic.Add(122, new skillEffect()
            {
                Key = 122,
                name = "封窍",
                lv = 3,
                msg = "封印对方功体运转"
            });
            this.skillEffectDic.Add(123, new skillEffect()
            {
                Key = 123,
                name = "封窍",
                lv = 2,
                msg = "封印对方功体运转"
            });
            this.skillEffectDic.Add(124, new skillEffect()
            {
                Key = 124,
                name = "封窍",
                lv = 1,
                msg = "封印对方功体运转"
            });

            // 放逐 is g = 31, keys 125 to 128, with one shared text: the target briefly leaves this
            // realm.
            this.skillEffectDic.Add(125, new skillEffect()
            {
                Key = 125,
                name = "放逐",
                lv = 4,
                msg = "使目标短暂离开此界"
            });
            this.skillEffectDic.Add(126, new skillEffect()
            {
                Key = 126,
                name = "放逐",
                lv = 3,
                msg = "使目标短暂离开此界"
            });
            this.skillEffectDic.Add(127, new skillEffect()
            {
                Key = 127,
                name = "放逐",
                lv = 2,
                msg = "使目标短暂离开此界"
            });
            this.skillEffectDic.Add(128, new skillEffect()
            {
                Key = 128,
                name = "放逐",
                lv = 1,
                msg = "使目标短暂离开此界"
            });

            // 魅惑 is g = 32, keys 129 to 132. All levels say the holder attacks only its own
            // allies.
            this.skillEffectDic.Add(129, new skillEffect()
            {
                Key = 129,
                name = "魅惑",
                lv = 4,
                msg = "只攻击友方单位"
            });
            this.skillEffectDic.Add(130, new skillEffect()
            {
                Key = 130,
                name = "魅惑",
                lv = 3,
                msg = "只攻击友方单位"
            });
            this.skillEffectDic.Add(131, new skillEffect()
            {
                Key = 131,
                name = "魅惑",
                lv = 2,
                msg = "只攻击友方单位"
            });
            this.skillEffectDic.Add(132, new skillEffect()
            {
                Key = 132,
                name = "魅惑",
                lv = 1,
                msg = "只攻击友方单位"
            });

            // 涣神 is g = 33, keys 133 to 136, and lowers toughness by 20, 15, 12 and 10 percent.
            this.skillEffectDic.Add(133, new skillEffect()
            {
                Key = 133,
                name = "涣神",
                lv = 4,
                msg = "韧性降低20%"
            });
            this.skillEffectDic.Add(134, new skillEffect()
            {
                Key = 134,
                name = "涣神",
                lv = 3,
                msg = "韧性降低15%"
            });
            this.skillEffectDic.Add(135, new skillEffect()
            {
                Key = 135,
                name = "涣神",
                lv = 2,
                msg = "韧性降低12%"
            });
            this.skillEffectDic.Add(136, new skillEffect()
            {
                Key = 136,
                name = "涣神",
                lv = 1,
                msg = "韧性降低10%"
            });

            // 疯魔 is g = 34, keys 137 to 140. The text raises output by 60, 50, 40 and 30 percent,
            // and at every level the holder strikes friend or foe at random.
            this.skillEffectDic.Add(137, new skillEffect()
            {
                Key = 137,
                name = "疯魔",
                lv = 4,
                msg = "输出提升60%，随机攻击敌我"
            });
            this.skillEffectDic.Add(138, new skillEffect()
            {
                Key = 138,
                name = "疯魔",
                lv = 3,
                msg = "输出提升50%，随机攻击敌我"
            });
            this.skillEffectDic.Add(139, new skillEffect()
            {
                Key = 139,
                name = "疯魔",
                lv = 2,
                msg = "输出提升40%，随机攻击敌我"
            });
            this.skillEffectDic.Add(140, new skillEffect()
            {
                Key = 140,
                name = "疯魔",
                lv = 1,
                msg = "输出提升30%，随机攻击敌我"
            });

            // 否诀 is g = 35, keys 141 to 144, with one shared text: one piece of equipment is
            // disabled at random.
            this.skillEffectDic.Add(141, new skillEffect()
            {
                Key = 141,
                name = "否诀",
                lv = 4,
                msg = "随机禁用1个装备"
            });
            this.skillEffectDic.Add(142, new skillEffect()
            {
                Key = 142,
                name = "否诀",
                lv = 3,
                msg = "随机禁用1个装备"
            });
            this.skillEffectDic.Add(143, new skillEffect()
            {
                Key = 143,
                name = "否诀",
                lv = 2,
                msg = "随机禁用1个装备"
            });
            this.skillEffectDic.Add(144, new skillEffect()
            {
                Key = 144,
                name = "否诀",
                lv = 1,
                msg = "随机禁用1个装备"
            });

            // 困灵 is g = 36, keys 145 to 148. At all levels the text says the holder cannot dodge
            // and is always critically hit.
            this.skillEffectDic.Add(145, new skillEffect()
            {
                Key = 145,
                name = "困灵",
                lv = 4,
                msg = "无法闪避且必被暴击"
            });
            this.skillEffectDic.Add(146, new skillEffect()
            {
                Key = 146,
                name = "困灵",
                lv = 3,
                msg = "无法闪避且必被暴击"
            });
            this.skillEffectDic.Add(147, new skillEffect()
            {
                Key = 147,
                name = "困灵",
                lv = 2,
                msg = "无法闪避且必被暴击"
            });
            this.skillEffectDic.Add(148, new skillEffect()
            {
                Key = 148,
                name = "困灵",
                lv = 1,
                msg = "无法闪避且必被暴击"
            });

            // 单体治疗1 is g = 37, keys 149 to 152. The text heals 10, 7, 5 or 3 percent of the
            // caster's own maximum health, which is 1000, 700, 500 or 300 for a 10000 maximum.
            this.skillEffectDic.Add(149, new skillEffect()
            {
                Key = 149,
                name = "单体治疗1",
                lv = 4,
                msg = "回复自身最大生命值的10%"
            });
            this.skillEffectDic.Add(150, new skillEffect()
            {
                Key = 150,
                name = "单体治疗1",
                lv = 3,
                msg = "回复自身最大生命值的7%"
            });
            this.skillEffectDic.Add(151, new skillEffect()
            {
                Key = 151,
                name = "单体治疗1",
                lv = 2,
                msg = "回复自身最大生命值的5%"
            });
            this.skillEffectDic.Add(152, new skillEffect()
            {
                Key = 152,
                name = "单体治疗1",
                lv = 1,
                msg = "回复自身最大生命值的3%"
            });

            // 单体治疗2 is g = 38, keys 153 to 156, and mixes a percentage with a flat amount. For a
            // 10000 maximum, lv 4 reads as 500 + 1100 = 1600 and lv 1 as 200 + 100 = 300.
            this.skillEffectDic.Add(153, new skillEffect()
            {
                Key = 153,
                name = "单体治疗2",
                lv = 4,
                msg = "回复自身最大生命值的5%+1100点生命值"
            });
            this.skillEffectDic.Add(154, new skillEffect()
            {
                Key = 154,
                name = "单体治疗2",
                lv = 3,
                msg = "回复自身最大生命值的4%+450点生命值"
            });
            this.skillEffectDic.Add(155, new skillEffect()
            {
                Key = 155,
                name = "单体治疗2",
                lv = 2,
                msg = "回复自身最大生命值的3%+200点生命值"
            });
            this.skillEffectDic.Add(156, new skillEffect()
            {
                Key = 156,
                name = "单体治疗2",
                lv = 1,
                msg = "回复自身最大生命值的2%+100点生命值"
            });

            // 单体治疗3 is g = 39, keys 157 to 160. It gives flat heals of 2500, 1200, 600 and 300, so
            // each level roughly halves the one above it.
            this.skillEffectDic.Add(157, new skillEffect()
            {
                Key = 157,
                name = "单体治疗3",
                lv = 4,
                msg = "回复自身2500点生命值"
            });
            this.skillEffectDic.Add(158, new skillEffect()
            {
                Key = 158,
                name = "单体治疗3",
                lv = 3,
                msg = "回复自身1200点生命值"
            });
            this.skillEffectDic.Add(159, new skillEffect()
            {
                Key = 159,
                name = "单体治疗3",
                lv = 2,
                msg = "回复自身600点生命值"
            });
            this.skillEffectDic.Add(160, new skillEffect()
            {
                Key = 160,
                name = "单体治疗3",
                lv = 1,
                msg = "回复自身300点生命值"
            });

            // 单体聚灵 is g = 40, keys 161 to 164. The text raises the maximum 聚灵 value by 25, 20, 15
            // and 10 percent.
            this.skillEffectDic.Add(161, new skillEffect()
            {
                Key = 161,
                name = "单体聚灵",
                lv = 4,
                msg = "最大聚灵值增加25%"
            });
            this.skillEffectDic.Add(162, new skillEffect()
            {
                Key = 162,
                name = "单体聚灵",
                lv = 3,
                msg = "最大聚灵值增加20%"
            });
            this.skillEffectDic.Add(163, new skillEffect()
            {
                Key = 163,
                name = "单体聚灵",
                lv = 2,
                msg = "最大聚灵值增加15%"
            });
            this.skillEffectDic.Add(164, new skillEffect()
            {
                Key = 164,
                name = "单体聚灵",
                lv = 1,
                msg = "最大聚灵值增加10%"
            });

            // 单体降灵 is g = 41, keys 165 to 168, and lowers the maximum 聚灵 value by the same
            // 25/20/15/10 steps that 单体聚灵 adds.
            this.skillEffectDic.Add(165, new skillEffect()
            {
                Key = 165,
                name = "单体降灵",
                lv = 4,
                msg = "最大聚灵值降低25%"
            });
            this.skillEffectDic.Add(166, new skillEffect()
            {
                Key = 166,
                name = "单体降灵",
                lv = 3,
                msg = "最大聚灵值降低20%"
            });
            this.skillEffectDic.Add(167, new skillEffect()
            {
                Key = 167,
                name = "单体降灵",
                lv = 2,
                msg = "最大聚灵值降低15%"
            });
            this.skillEffectDic.Add(168, new skillEffect()
            {
                Key = 168,
                name = "单体降灵",
                lv = 1,
                msg = "最大聚灵值降低10%"
            });

            // 群体聚灵 is g = 42, keys 169 to 172. Its text raises maximum 聚灵 by 10, 8, 6 and 4
            // percent, a smaller scale than the single-target version.
            this.skillEffectDic.Add(169, new skillEffect()
            {
                Key = 169,
                name = "群体聚灵",
                lv = 4,
                msg = "最大聚灵值增加10%"
            });
            this.skillEffectDic.Add(170, new skillEffect()
            {
                Key = 170,
                name = "群体聚灵",
                lv = 3,
                msg = "最大聚灵值增加8%"
            });
            this.skillEffectDic.Add(171, new skillEffect()
            {
                Key = 171,
                name = "群体聚灵",
                lv = 2,
                msg = "最大聚灵值增加6%"
            });
            this.skillEffectDic.Add(172, new skillEffect()
            {
                Key = 172,
                name = "群体聚灵",
                lv = 1,
                msg = "最大聚灵值增加4%"
            });

            // 群体降灵 is g = 43, keys 173 to 176, and lowers maximum 聚灵 by 10, 8, 6 and 4 percent.
            this.skillEffectDic.Add(173, new skillEffect()
            {
                Key = 173,
                name = "群体降灵",
                lv = 4,
                msg = "最大聚灵值降低10%"
            });
            this.skillEffectDic.Add(174, new skillEffect()
            {
                Key = 174,
                name = "群体降灵",
                lv = 3,
                msg = "最大聚灵值降低8%"
            });
            this.skillEffectDic.Add(175, new skillEffect()
            {
                Key = 175,
                name = "群体降灵",
                lv = 2,
                msg = "最大聚灵值降低6%"
            });
            this.skillEffectDic.Add(176, new skillEffect()
            {
                Key = 176,
                name = "群体降灵",
                lv = 1,
                msg = "最大聚灵值降低4%"
            });

            // 单体驱散自身 is g = 44, keys 177 to 180. At lv 4 the text removes all of the caster's
            // negative effects, while lv 3, 2 and 1 remove 3, 2 and 1 of them.
            this.skillEffectDic.Add(177, new skillEffect()
            {
                Key = 177,
                name = "单体驱散自身",
                lv = 4,
                msg = "驱散自身所有负面效果"
            });
            this.skillEffectDic.Add(178, new skillEffect()
            {
                Key = 178,
                name = "单体驱散自身",
                lv = 3,
                msg = "驱散自身3个负面效果"
            });
            this.skillEffectDic.Add(179, new skillEffect()
            {
                Key = 179,
                name = "单体驱散自身",
                lv = 2,
                msg = "驱散自身2个负面效果"
            });
            this.skillEffectDic.Add(180, new skillEffect()
            {
                Key = 180,
                name = "单体驱散自身",
                lv = 1,
                msg = "驱散自身1个负面效果"
            });

            // 单体驱散己方 is g = 45, keys 181 to 184. It follows the same all/3/2/1 steps as 单体驱散自身,
            // but the text aims them at one ally.
            this.skillEffectDic.Add(181, new skillEffect()
            {
                Key = 181,
                name = "单体驱散己方",
                lv = 4,
                msg = "驱散己方1名成员所有负面效果"
            });
            this.skillEffectDic.Add(182, new skillEffect()
            {
                Key = 182,
                name = "单体驱散己方",
                lv = 3,
                msg = "驱散己方1名成员3个负面效果"
            });
            this.skillEffectDic.Add(183, new skillEffect()
            {
                Key = 183,
                name = "单体驱散己方",
                lv = 2,
                msg = "驱散己方1名成员2个负面效果"
            });
            this.skillEffectDic.Add(184, new skillEffect()
            {
                Key = 184,
                name = "单体驱散己方",
                lv = 1,
                msg = "驱散己方1名成员1个负面效果"
            });

            // 群体驱散己方 is g = 46, keys 185 to 188. Each ally has a 50 percent chance to lose 4, 3, 2
            // or 1 negative effects, so lv 4 caps at 4 per ally rather than all of them.
            this.skillEffectDic.Add(185, new skillEffect()
            {
                Key = 185,
                name = "群体驱散己方",
                lv = 4,
                msg = "有50%概率驱散己方每名成员4个负面效果"
            });
            this.skillEffectDic.Add(186, new skillEffect()
            {
                Key = 186,
                name = "群体驱散己方",
                lv = 3,
                msg = "有50%概率驱散己方每名成员3个负面效果"
            });
            this.skillEffectDic.Add(187, new skillEffect()
            {
                Key = 187,
                name = "群体驱散己方",
                lv = 2,
                msg = "有50%概率驱散己方每名成员2个负面效果"
            });
            this.skillEffectDic.Add(188, new skillEffect()
            {
                Key = 188,
                name = "群体驱散己方",
                lv = 1,
                msg = "有50%概率驱散己方每名成员1个负面效果"
            });

            // 单体驱散敌人 is g = 47, keys 189 to 192. At lv 4 the text strips all of an enemy's 增益
            // states, and lv 3, 2 and 1 strip 3, 2 and 1.
            this.skillEffectDic.Add(189, new skillEffect()
            {
                Key = 189,
                name = "单体驱散敌人",
                lv = 4,
                msg = "驱散敌人所有增益状态"
            });
            this.skillEffectDic.Add(190, new skillEffect()
            {
                Key = 190,
                name = "单体驱散敌人",
                lv = 3,
                msg = "驱散敌人3个增益状态"
            });
            this.skillEffectDic.Add(191, new skillEffect()
            {
                Key = 191,
                name = "单体驱散敌人",
                lv = 2,
                msg = "驱散敌人2个增益状态"
            });
            this.skillEffectDic.Add(192, new skillEffect()
            {
                Key = 192,
                name = "单体驱散敌人",
                lv = 1,
                msg = "驱散敌人1个增益状态"
            });

            // 群体驱散敌人 is g = 48, keys 193 to 196. Each enemy has a 50 percent chance to lose 4, 3,
            // 2 or 1 增益 states.
            this.skillEffectDic.Add(193, new skillEffect()
            {
                Key = 193,
                name = "群体驱散敌人",
                lv = 4,
                msg = "有50%概率驱散每名敌人4个增益状态"
            });
            this.skillEffectDic.Add(194, new skillEffect()
            {
                Key = 194,
                name = "群体驱散敌人",
                lv = 3,
                msg = "有50%概率驱散每名敌人3个增益状态"
            });
            this.skillEffectDic.Add(195, new skillEffect()
            {
                Key = 195,
                name = "群体驱散敌人",
                lv = 2,
                msg = "有50%概率驱散每名敌人2个增益状态"
            });
            this.skillEffectDic.Add(196, new skillEffect()
            {
                Key = 196,
                name = "群体驱散敌人",
                lv = 1,
                msg = "有50%概率驱散每名敌人1个增益状态"
            });

            // 本次溅射提升 is g = 49, keys 197 to 200. All four levels read the same: this 法诀's splash
            // rises by 30 percent.
            this.skillEffectDic.Add(197, new skillEffect()
            {
                Key = 197,
                name = "本次溅射提升",
                lv = 4,
                msg = "此法诀溅射提升30%"
            });
            this.skillEffectDic.Add(198, new skillEffect()
            {
                Key = 198,
                name = "本次溅射提升",
                lv = 3,
                msg = "此法诀溅射提升30%"
            });
            this.skillEffectDic.Add(199, new skillEffect()
            {
                Key = 199,
                name = "本次溅射提升",
                lv = 2,
                msg = "此法诀溅射提升30%"
            });
            this.skillEffectDic.Add(200, new skillEffect()
            {
                Key = 200,
                name = "本次溅射提升",
                lv = 1,
                msg = "此法诀溅射提升30%"
            });

            // 本次连击提升 is g = 50, keys 201 to 204, with an identical 20 percent combo bonus at every
            // level.
            this.skillEffectDic.Add(201, new skillEffect()
            {
                Key = 201,
                name = "本次连击提升",
                lv = 4,
                msg = "此法诀连击提升20%"
            });
            this.skillEffectDic.Add(202, new skillEffect()
            {
                Key = 202,
                name = "本次连击提升",
                lv = 3,
                msg = "此法诀连击提升20%"
            });
            this.skillEffectDic.Add(203, new skillEffect()
            {
                Key = 203,
                name = "本次连击提升",
                lv = 2,
                msg = "此法诀连击提升20%"
            });
            this.skillEffectDic.Add(204, new skillEffect()
            {
                Key = 204,
                name = "本次连击提升",
                lv = 1,
                msg = "此法诀连击提升20%"
            });

            // 本次暴击提升 is g = 51, keys 205 to 208. Every level raises this 法诀's base critical rate
            // by the same 33 percent.
            this.skillEffectDic.Add(205, new skillEffect()
            {
                Key = 205,
                name = "本次暴击提升",
                lv = 4,
                msg = "此法诀基础暴击率提升33%"
            });
            this.skillEffectDic.Add(206, new skillEffect()
            {
                Key = 206,
                name = "本次暴击提升",
                lv = 3,
                msg = "此法诀基础暴击率提升33%"
            });
            this.skillEffectDic.Add(207, new skillEffect()
            {
                Key = 207,
                name = "本次暴击提升",
                lv = 2,
                msg = "此法诀基础暴击率提升33%"
            });
            this.skillEffectDic.Add(208, new skillEffect()
            {
                Key = 208,
                name = "本次暴击提升",
                lv = 1,
                msg = "此法诀基础暴击率提升33%"
            });

            // 本次暴伤提升 is g = 52, keys 209 to 212. Every level raises this 法诀's base critical damage
            // by the same 90 percent.
            this.skillEffectDic.Add(209, new skillEffect()
            {
                Key = 209,
                name = "本次暴伤提升",
                lv = 4,
                msg = "此法诀基础暴伤提升90%"
            });
            this.skillEffectDic.Add(210, new skillEffect()
            {
                Key = 210,
                name = "本次暴伤提升",
                lv = 3,
                msg = "此法诀基础暴伤提升90%"
            });
            this.skillEffectDic.Add(211, new skillEffect()
            {
                Key = 211,
                name = "本次暴伤提升",
                lv = 2,
                msg = "此法诀基础暴伤提升90%"
            });
            this.skillEffectDic.Add(212, new skillEffect()
            {
                Key = 212,
                name = "本次暴伤提升",
                lv = 1,
                msg = "此法诀基础暴伤提升90%"
            });

            // 本次命中提升 is g = 53, keys 213 to 216. Its lv 4 text makes this 法诀 always hit, while lv
            // 3, 2 and 1 give hit bonuses of 40, 20 and 15 percent.
            this.skillEffectDic.Add(213, new skillEffect()
            {
                Key = 213,
                name = "本次命中提升",
                lv = 4,
                msg = "此法诀必中"
            });
            this.skillEffectDic.Add(214, new skillEffect()
            {
                Key = 214,
                name = "本次命中提升",
                lv = 3,
                msg = "此法诀命中提升40%"
            });
            this.skillEffectDic.Add(215, new skillEffect()
            {
                Key = 215,
                name = "本次命中提升",
                lv = 2,
                msg = "此法诀命中提升20%"
            });
            this.skillEffectDic.Add(216, new skillEffect()
            {
                Key = 216,
                name = "本次命中提升",
                lv = 1,
                msg = "此法诀命中提升15%"
            });

            // 本次吸血提升 is g = 54, keys 217 to 220. The text heals 30, 22, 16 or 12 percent of the
            // damage dealt. Each value is above 汲魄's matching level, so a 5000 hit at lv 4 would
            // return 1500 here against 1000 there.
            this.skillEffectDic.Add(217, new skillEffect()
            {
                Key = 217,
                name = "本次吸血提升",
                lv = 4,
                msg = "回复造成伤害30%的生命值"
            });
            this.skillEffectDic.Add(218, new skillEffect()
            {
                Key = 218,
                name = "本次吸血提升",
                lv = 3,
                msg = "回复造成伤害22%的生命值"
            });
            this.skillEffectDic.Add(219, new skillEffect()
            {
                Key = 219,
                name = "本次吸血提升",
                lv = 2,
                msg = "回复造成伤害16%的生命值"
            });
            this.skillEffectDic.Add(220, new skillEffect()
            {
                Key = 220,
                name = "本次吸血提升",
                lv = 1,
                msg = "回复造成伤害12%的生命值"
            });

            // 本次伤害提升 is g = 55, keys 221 to 224, and raises attack damage by 18, 12, 8 and 5
            // percent. By that text a 1000 hit becomes 1180 at lv 4.
            this.skillEffectDic.Add(221, new skillEffect()
            {
                Key = 221,
                name = "本次伤害提升",
                lv = 4,
                msg = "攻击伤害提升18%"
            });
            this.skillEffectDic.Add(222, new skillEffect()
            {
                Key = 222,
                name = "本次伤害提升",
                lv = 3,
                msg = "攻击伤害提升12%"
            });
            this.skillEffectDic.Add(223, new skillEffect()
            {
                Key = 223,
                name = "本次伤害提升",
                lv = 2,
                msg = "攻击伤害提升8%"
            });
            this.skillEffectDic.Add(224, new skillEffect()
            {
                Key = 224,
                name = "本次伤害提升",
                lv = 1,
                msg = "攻击伤害提升5%"
            });

            // 额外1次普攻 is g = 56, keys 225 to 228. At lv 4 the text always adds one normal attack,
            // and lv 3, 2 and 1 add it with an 80, 60 or 40 percent chance.
            this.skillEffectDic.Add(225, new skillEffect()
            {
                Key = 225,
                name = "额外1次普攻",
                lv = 4,
                msg = "本次攻击附加1次普通攻击"
            });
            this.skillEffectDic.Add(226, new skillEffect()
            {
                Key = 226,
                name = "额外1次普攻",
                lv = 3,
                msg = "本次攻击有80%概率附加1次普通攻击"
            });
            this.skillEffectDic.Add(227, new skillEffect()
            {
                Key = 227,
                name = "额外1次普攻",
                lv = 2,
                msg = "本次攻击有60%概率附加1次普通攻击"
            });
            this.skillEffectDic.Add(228, new skillEffect()
            {
                Key = 228,
                name = "额外1次普攻",
                lv = 1,
                msg = "本次攻击有40%概率附加1次普通攻击"
            });

            // 吮灵 is g = 57, keys 229 to 232. The text drains 40, 30, 20 or 10 percent of the
            // enemy's current 聚灵 into the caster's own. For an enemy holding 500, lv 4 reads as
            // 200.
            this.skillEffectDic.Add(229, new skillEffect()
            {
                Key = 229,
                name = "吮灵",
                lv = 4,
                msg = "吸收敌人当前聚灵值的40%转化为自身聚灵值"
            });
            this.skillEffectDic.Add(230, new skillEffect()
            {
                Key = 230,
                name = "吮灵",
                lv = 3,
                msg = "吸收敌人当前聚灵值的30%转化为自身聚灵值"
            });
            this.skillEffectDic.Add(231, new skillEffect()
            {
                Key = 231,
                name = "吮灵",
                lv = 2,
                msg = "吸收敌人当前聚灵值的20%转化为自身聚灵值"
            });
            this.skillEffectDic.Add(232, new skillEffect()
            {
                Key = 232,
                name = "吮灵",
                lv = 1,
                msg = "吸收敌人当前聚灵值的10%转化为自身聚灵值"
            });

            // 散魂1 is g = 58, keys 233 to 236. The text deals true damage of 4, 3, 2 or 1 percent
            // of the enemy's maximum health, which is 400 down to 100 against a 10000 maximum.
            this.skillEffectDic.Add(233, new skillEffect()
            {
                Key = 233,
                name = "散魂1",
                lv = 4,
                msg = "造成敌人最大生命值4%的真实伤害"
            });
            this.skillEffectDic.Add(234, new skillEffect()
            {
                Key = 234,
                name = "散魂1",
                lv = 3,
                msg = "造成敌人最大生命值3%的真实伤害"
            });
            this.skillEffectDic.Add(235, new skillEffect()
            {
                Key = 235,
                name = "散魂1",
                lv = 2,
                msg = "造成敌人最大生命值2%的真实伤害"
            });
            this.skillEffectDic.Add(236, new skillEffect()
            {
                Key = 236,
                name = "散魂1",
                lv = 1,
                msg = "造成敌人最大生命值1%的真实伤害"
            });

            // 散魂2 is g = 59, keys 237 to 240. Its true damage is based on current health rather
            // than maximum: 12, 10, 9 or 8 percent, so 1200 at lv 4 against 10000 current health.
            this.skillEffectDic.Add(237, new skillEffect()
            {
                Key = 237,
                name = "散魂2",
                lv = 4,
                msg = "造成敌人当前生命值12%的真实伤害"
            });
            this.skillEffectDic.Add(238, new skillEffect()
            {
                Key = 238,
                name = "散魂2",
                lv = 3,
                msg = "造成敌人当前生命值10%的真实伤害"
            });
            this.skillEffectDic.Add(239, new skillEffect()
            {
                Key = 239,
                name = "散魂2",
                lv = 2,
                msg = "造成敌人当前生命值9%的真实伤害"
            });
            this.skillEffectDic.Add(240, new skillEffect()
            {
                Key = 240,
                name = "散魂2",
                lv = 1,
                msg = "造成敌人当前生命值8%的真实伤害"
            });

            // 立即完成下次聚灵 is g = 60, keys 241 to 244. All levels give the same 30 percent chance to
            // finish the next 聚灵 at once.
            this.skillEffectDic.Add(241, new skillEffect()
            {
                Key = 241,
                name = "立即完成下次聚灵",
                lv = 4,
                msg = "有30%概率立即完成下次聚灵"
            });
            this.skillEffectDic.Add(242, new skillEffect()
            {
                Key = 242,
                name = "立即完成下次聚灵",
                lv = 3,
                msg = "有30%概率立即完成下次聚灵"
            });
            this.skillEffectDic.Add(243, new skillEffect()
            {
                Key = 243,
                name = "立即完成下次聚灵",
                lv = 2,
                msg = "有30%概率立即完成下次聚灵"
            });
            this.skillEffectDic.Add(244, new skillEffect()
            {
                Key = 244,
                name = "立即完成下次聚灵",
                lv = 1,
                msg = "有30%概率立即完成下次聚灵"
            });

            // 本次回复增益 is g = 61, keys 245 to 248. The text raises this 法诀's healing bonus by 50,
            // 40, 30 and 20 percent.
            this.skillEffectDic.Add(245, new skillEffect()
            {
                Key = 245,
                name = "本次回复增益",
                lv = 4,
                msg = "本法诀回复增益提升50%"
            });
            this.skillEffectDic.Add(246, new skillEffect()
            {
                Key = 246,
                name = "本次回复增益",
                lv = 3,
                msg = "本法诀回复增益提升40%"
            });
            this.skillEffectDic.Add(247, new skillEffect()
            {
                Key = 247,
                name = "本次回复增益",
                lv = 2,
                msg = "本法诀回复增益提升30%"
            });
            this.skillEffectDic.Add(248, new skillEffect()
            {
                Key = 248,
                name = "本次回复增益",
                lv = 1,
                msg = "本法诀回复增益提升20%"
            });

            // 2段攻击 is g = 62, keys 249 to 252. Every level splits the attack into two hits with
            // the same total damage and halves combo chance.
            this.skillEffectDic.Add(249, new skillEffect()
            {
                Key = 249,
                name = "2段攻击",
                lv = 4,
                msg = "进行2段攻击，本次攻击总伤害不变，连击下降50%"
            });
            this.skillEffectDic.Add(250, new skillEffect()
            {
                Key = 250,
                name = "2段攻击",
                lv = 3,
                msg = "进行2段攻击，本次攻击总伤害不变，连击下降50%"
            });
            this.skillEffectDic.Add(251, new skillEffect()
            {
                Key = 251,
                name = "2段攻击",
                lv = 2,
                msg = "进行2段攻击，本次攻击总伤害不变，连击下降50%"
            });
            this.skillEffectDic.Add(252, new skillEffect()
            {
                Key = 252,
                name = "2段攻击",
                lv = 1,
                msg = "进行2段攻击，本次攻击总伤害不变，连击下降50%"
            });

            // 真实伤害 is the last four-level group, g = 63. Its lv 4 row is 4·63 + 1 = 253 and its lv
            // 1 row is 256. All levels deal true damage that ignores defence.
            this.skillEffectDic.Add(253, new skillEffect()
            {
                Key = 253,
                name = "真实伤害",
                lv = 4,
                msg = "造成真实伤害，无视防御"
            });
            this.skillEffectDic.Add(254, new skillEffect()
            {
                Key = 254,
                name = "真实伤害",
                lv = 3,
                msg = "造成真实伤害，无视防御"
            });
            this.skillEffectDic.Add(255, new skillEffect()
            {
                Key = 255,
                name = "真实伤害",
                lv = 2,
                msg = "造成真实伤害，无视防御"
            });
            this.skillEffectDic.Add(256, new skillEffect()
            {
                Key = 256,
                name = "真实伤害",
                lv = 1,
                msg = "造成真实伤害，无视防御"
            });

            // From here on each name appears once at lv 0, so the four-level pattern no longer
            // applies. 特殊n sits at key 256 + n, which puts 特殊1 at 257 and 特殊16 at 272. 特殊1's text
            // heals an extra 15 percent of the target's lost health, which is 900 for a target
            // missing 6000.
            this.skillEffectDic.Add(257, new skillEffect()
            {
                Key = 257,
                name = "特殊1",
                lv = 0,
                msg = "额外回复受术者已损失生命值的15%"
            });
            // 特殊2's text heals an extra amount equal to half of the target's attack, so 400 for an
            // attack of 800.
            this.skillEffectDic.Add(258, new skillEffect()
            {
                Key = 258,
                name = "特殊2",
                lv = 0,
                msg = "额外回复相当于受术者攻击值*0.5的生命值"
            });
            // 特殊3's text heals an extra amount equal to the target's full physical defence value.
            this.skillEffectDic.Add(259, new skillEffect()
            {
                Key = 259,
                name = "特殊3",
                lv = 0,
                msg = "额外回复相当于受术者物防值的生命值"
            });
            // 特殊4's text also heals one more teammate, for 10 percent of the caster's current
            // health, which is 800 when the caster has 8000.
            this.skillEffectDic.Add(260, new skillEffect()
            {
                Key = 260,
                name = "特殊4",
                lv = 0,
                msg = "额外治疗1个队友,回复施术者当前生命值的10%"
            });
            // 特殊5's text doubles the target's 根骨 value.
            this.skillEffectDic.Add(261, new skillEffect()
            {
                Key = 261,
                name = "特殊5",
                lv = 0,
                msg = "目标根骨值*2"
            });
            // 特殊6's text bounces the heal to two teammates, with 25 percent less healing on each
            // bounce.
            this.skillEffectDic.Add(262, new skillEffect()
            {
                Key = 262,
                name = "特殊6",
                lv = 0,
                msg = "治疗会弹跳至2个队友，每次弹跳治疗量降低25%"
            });
            // 特殊7's text gives a 50 percent chance of a three-hit attack with unchanged total
            // damage and no combo. 特殊14 at key 270 carries exactly the same msg under a different
            // name and key.
            this.skillEffectDic.Add(263, new skillEffect()
            {
                Key = 263,
                name = "特殊7",
                lv = 0,
                msg = "有50%的概率进行3段攻击，本次攻击总伤害不变，无法连击"
            });
            // 特殊8's text deals damage equal to three times the caster's attack, so 3000 for an
            // attack of 1000.
            this.skillEffectDic.Add(264, new skillEffect()
            {
                Key = 264,
                name = "特殊8",
                lv = 0,
                msg = "造成自身攻击*3的伤害"
            });
            // 特殊9's text adds 1 percent 法诀 damage for every 1 percent of health the enemy has
            // lost. An enemy at 40 percent health has lost 60, so by that text damage rises by 60
            // percent.
            this.skillEffectDic.Add(265, new skillEffect()
            {
                Key = 265,
                name = "特殊9",
                lv = 0,
                msg = "敌人每损失1%的血量，法诀伤害提高1%"
            });
            // 特殊10's text detonates all of the character's negative effects for count × (300 + 3 ×
            // character level) damage. With 3 effects at level 50 that reads as 3 × 450 = 1350.
            this.skillEffectDic.Add(266, new skillEffect()
            {
                Key = 266,
                name = "特殊10",
                lv = 0,
                msg = "引爆角色所有负面效果，造成基于负面效果数量的伤害{负面效果数量*(300+3*角色等级)}"
            });
            // 特殊11's text summons 3 sword qi that strike random enemies. When they strike the same
            // enemy, each further hit does 50 percent less damage.
            this.skillEffectDic.Add(267, new skillEffect()
            {
                Key = 267,
                name = "特殊11",
                lv = 0,
                msg = "召唤3道剑气随机攻击敌人，如攻击同1个敌人，每击中1道伤害下降50%"
            });
            // 特殊12's text grants a shield based on the critical value for 5 seconds, but only when
            // the attack is a critical hit.
            this.skillEffectDic.Add(268, new skillEffect()
            {
                Key = 268,
                name = "特殊12",
                lv = 0,
                msg = "如进行暴击，则产生基于暴击值的护盾，持续5秒"
            });
            // 特殊13's text gives each attack a 20 percent chance to return the caster to the health
            // they had 3 seconds earlier. The braces in the text say other states are not
            // restored.
            this.skillEffectDic.Add(269, new skillEffect()
            {
                Key = 269,
                name = "特殊13",
                lv = 0,
                msg = "每次攻击有20%的几率回到自身3秒之前的生命值{不包含其他状态}"
            });
            // The msg here is identical to 特殊7's at key 263. The two stay separate entries because
            // their names and keys differ.
            this.skillEffectDic.Add(270, new skillEffect()
            {
                Key = 270,
                name = "特殊14",
                lv = 0,
                msg = "有50%的概率进行3段攻击，本次攻击总伤害不变，无法连击"
            });
            // 特殊15's text always splits the attack into three hits with unchanged total damage and
            // no combo. It is the unconditional form of the 50 percent text at keys 263 and 270.
            this.skillEffectDic.Add(271, new skillEffect()
            {
                Key = 271,
                name = "特殊15",
                lv = 0,
                msg = "进行3段攻击，本次攻击总伤害不变，无法连击"
            });
            // 特殊16's text creates a clone with 30 percent of the caster's health that deals 50
            // percent of their damage and healing, lasting at most 3 聚灵.
            this.skillEffectDic.Add(272, new skillEffect()
            {
                Key = 272,
                name = "特殊16",
                lv = 0,
                msg = "在场上创造1个分身，血量为本体的30%，伤害和治疗为本体的50%，最多持续3次聚灵"
            });
            // This line runs only after every Add above has returned. If any Add throws, execution
            // leaves the method before this log message is printed.
            DebugTest.Print("加载配置skillEffect");
        }
    }
}
