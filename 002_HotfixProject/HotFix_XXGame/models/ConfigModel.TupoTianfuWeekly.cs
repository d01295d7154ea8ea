/*
 * Fills five keyed lookup tables of ConfigModel with hard-coded rows: TupoVODic, TianfuDic,
 * TianfuCollectVODic, WeekTaskAwardDic and WeekActivityAwardDic. Each InitData_ method works on
 * its own table. It adds rows under literal keys that repeat the row's own Key field, then calls
 * DebugTest.Print once its last Add has returned. None of the methods clears its table first, so a
 * second call tries to add every key again. The tables and djNum are declared outside this file,
 * and djNum serves both as a key and as a count.
 */
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.models
{
    public partial class ConfigModel : ILRuntimeMVCS.MVCSModel
    {
        /// <summary>
        /// Adds nine TupoVO rows under keys 0 to 8. Each row pairs a rising time value with a
        /// falling pair of numbers in baseGLArr, and all rows share the same five-entry tpRangeArr
        /// and yaoTsArr.
        /// </summary>
        public void InitData_TupoVO()
        {
            // Key 0 is the only row with yaoPJ 0. It shares realGLUp 100 with key 1 and has the
            // highest baseGLArr pair, 80 and 95.
            TupoVODic.Add(0, new TupoVO
            {
                Key = 0,
                time = 1,
                realGLUp = 100,
                baseGLArr = XmlHelp.XmlToIntArr1("80_95", '_'),
                yaoPJ = 0,
                tpRangeArr = XmlHelp.XmlToIntArr1("50_70_80_90_95", '_'),
                yaoTsArr = XmlHelp.XmlToIntArr1("5_4_3_2_1", '_'),
            });
            // From key 1 on, yaoPJ follows 305000 plus the key. Key 1 gives 305001 and key 8 gives
            // 305008.
            TupoVODic.Add(1, new TupoVO
            {
                Key = 1,
                time = 5,
                realGLUp = 100,
                baseGLArr = XmlHelp.XmlToIntArr1("70_80", '_'),
                yaoPJ = 305001,
                tpRangeArr = XmlHelp.XmlToIntArr1("50_70_80_90_95", '_'),
                yaoTsArr = XmlHelp.XmlToIntArr1("5_4_3_2_1", '_'),
            });
            // From key 2 onward realGLUp is 95 instead of 100, and it stays at 95 through key 8.
            TupoVODic.Add(2, new TupoVO
            {
                Key = 2,
                time = 10,
                realGLUp = 95,
                baseGLArr = XmlHelp.XmlToIntArr1("60_75", '_'),
                yaoPJ = 305002,
                tpRangeArr = XmlHelp.XmlToIntArr1("50_70_80_90_95", '_'),
                yaoTsArr = XmlHelp.XmlToIntArr1("5_4_3_2_1", '_'),
            });
            // Along the rows, time grows 1, 5, 10, 30, 60, 120, 180, 240, 360. Both ends of
            // baseGLArr fall, from 80/95 at key 0 to 10/20 at key 8. In every row the first number
            // is the smaller.
            TupoVODic.Add(3, new TupoVO
            {
                Key = 3,
                time = 30,
                realGLUp = 95,
                baseGLArr = XmlHelp.XmlToIntArr1("45_55", '_'),
                yaoPJ = 305003,
                tpRangeArr = XmlHelp.XmlToIntArr1("50_70_80_90_95", '_'),
                yaoTsArr = XmlHelp.XmlToIntArr1("5_4_3_2_1", '_'),
            });
            TupoVODic.Add(4, new TupoVO
            {
                Key = 4,
                time = 60,
                realGLUp = 95,
                baseGLArr = XmlHelp.XmlToIntArr1("40_50", '_'),
                yaoPJ = 305004,
                tpRangeArr = XmlHelp.XmlToIntArr1("50_70_80_90_95", '_'),
                yaoTsArr = XmlHelp.XmlToIntArr1("5_4_3_2_1", '_'),
            });
            TupoVODic.Add(5, new TupoVO
            {
                Key = 5,
                time = 120,
                realGLUp = 95,
                baseGLArr = XmlHelp.XmlToIntArr1("30_40", '_'),
                yaoPJ = 305005,
                tpRangeArr = XmlHelp.XmlToIntArr1("50_70_80_90_95", '_'),
                yaoTsArr = XmlHelp.XmlToIntArr1("5_4_3_2_1", '_'),
            });
            TupoVODic.Add(6, new TupoVO
            {
                Key = 6,
                time = 180,
                realGLUp = 95,
                baseGLArr = XmlHelp.XmlToIntArr1("20_30", '_'),
                yaoPJ = 305006,
                tpRangeArr = XmlHelp.XmlToIntArr1("50_70_80_90_95", '_'),
                yaoTsArr = XmlHelp.XmlToIntArr1("5_4_3_2_1", '_'),
            });
            TupoVODic.Add(7, new TupoVO
            {
                Key = 7,
                time = 240,
                realGLUp = 95,
                baseGLArr = XmlHelp.XmlToIntArr1("15_25", '_'),
                yaoPJ = 305007,
                tpRangeArr = XmlHelp.XmlToIntArr1("50_70_80_90_95", '_'),
                yaoTsArr = XmlHelp.XmlToIntArr1("5_4_3_2_1", '_'),
            });
            // Key 8 is the last row, so any lookup of key 9 or above in TupoVODic finds nothing
            // from this method.
            TupoVODic.Add(8, new TupoVO
            {
                Key = 8,
                time = 360,
                realGLUp = 95,
                baseGLArr = XmlHelp.XmlToIntArr1("10_20", '_'),
                yaoPJ = 305008,
                tpRangeArr = XmlHelp.XmlToIntArr1("50_70_80_90_95", '_'),
                yaoTsArr = XmlHelp.XmlToIntArr1("5_4_3_2_1", '_'),
            });
            // Runs only after all nine Adds succeed. If an Add throws, the message is not printed.
            DebugTest.Print("加载配置TupoVO");
        }

        /// <summary>
        /// Adds talent entries that hold only a display name and a description string. The
        /// percentages and counts in msg are plain text: nothing here parses them or applies an
        /// effect.
        /// </summary>
        public void InitData_Tianfu()
        {
            // Keys 1 through 27 run without gaps, and the Key field in each row equals the
            // dictionary key it is added under.
            TianfuDic.Add(1, new Tianfu
            {
                Key = 1,
                name = "仙魔同体",
                msg = "同时运使仙魔功体功法时，会有额外10%的伤害和治疗加成",
            });
            TianfuDic.Add(2, new Tianfu
            {
                Key = 2,
                name = "天孕剑胎",
                msg = "可与剑类武器产生共鸣，提升所装备剑类武器全属性10%",
            });
            TianfuDic.Add(3, new Tianfu
            {
                Key = 3,
                name = "量天适体",
                msg = "可与任何服装完美贴合，提升所装备服装全属性10%",
            });
            TianfuDic.Add(4, new Tianfu
            {
                Key = 4,
                name = "踏龙而行",
                msg = "可完美驾驭鞋类物品，提升所装备鞋类全属性10%",
            });
            TianfuDic.Add(5, new Tianfu
            {
                Key = 5,
                name = "飞星拱月",
                msg = "气息与各类配饰天然呼应，提升所装备配饰全属性10%",
            });
            TianfuDic.Add(6, new Tianfu
            {
                Key = 6,
                name = "天煞孤辰",
                msg = "战斗中每1名队友处于濒死状态，输出增加18%",
            });
            TianfuDic.Add(7, new Tianfu
            {
                Key = 7,
                name = "百折不挠",
                msg = "基础韧性增加12%",
            });
            TianfuDic.Add(8, new Tianfu
            {
                Key = 8,
                name = "弑杀之人",
                msg = "战斗中每死亡1名敌人，暴击伤害增加30%",
            });
            TianfuDic.Add(9, new Tianfu
            {
                Key = 9,
                name = "菩提净心",
                msg = "不受魅惑和疯魔两种负面状态的影响",
            });
            TianfuDic.Add(10, new Tianfu
            {
                Key = 10,
                name = "盅仙圣体",
                msg = "免疫中毒，每次攻击命中使敌人中毒层数加1",
            });
            TianfuDic.Add(11, new Tianfu
            {
                Key = 11,
                name = "不屈斗魂",
                msg = "血量每降低10%，输出增加5%，最多增加40%",
            });
            TianfuDic.Add(12, new Tianfu
            {
                Key = 12,
                name = "荆棘护身",
                msg = "反弹所受伤害的20%",
            });
            TianfuDic.Add(13, new Tianfu
            {
                Key = 13,
                name = "巧舌如簧",
                msg = "购买物品价格降低10%，售卖物品价格提高10%（仅限灵石）",
            });
            TianfuDic.Add(14, new Tianfu
            {
                Key = 14,
                name = "小运傍身",
                msg = "世界探索资源产出数量增加20%",
            });
            TianfuDic.Add(15, new Tianfu
            {
                Key = 15,
                name = "睚眦必报",
                msg = "被暴击后，自身下次攻击必定暴击",
            });
            TianfuDic.Add(16, new Tianfu
            {
                Key = 16,
                name = "天纵之才",
                msg = "修炼速度增加10%，突破基础概率增加5%",
            });
            TianfuDic.Add(17, new Tianfu
            {
                Key = 17,
                name = "气运之子",
                msg = "机缘值额外加成15%",
            });
            TianfuDic.Add(18, new Tianfu
            {
                Key = 18,
                name = "五福加身",
                msg = "战斗或逃跑失败不会死亡",
            });
            TianfuDic.Add(19, new Tianfu
            {
                Key = 19,
                name = "妙手仁心",
                msg = "基础回复效果增益增加15%",
            });
            TianfuDic.Add(20, new Tianfu
            {
                Key = 20,
                name = "以戾制暴",
                msg = "反击给予角色负面效果之人",
            });

            // Keys 21 and 22 are the talent ids that InitData_TianfuCollectVO references through
            // tfid. Renumbering them here would break that link.
            TianfuDic.Add(21, new Tianfu { Key = 21, name = "一体双魂", msg = "角色战斗中濒死，第二魂会自动苏醒并继续战斗，立即回复最大生命值的30%", });
            TianfuDic.Add(22, new Tianfu { Key = 22, name = "神魂剔透", msg = "角色获得治疗时，可获得基于治疗生命值百分比的聚灵值", });

            // Keys 23 to 26 each describe the same 10% damage and healing text for a single kind
            // of technique. Key 1 describes it for using two kinds at once.
            TianfuDic.Add(23, new Tianfu { Key = 23, name = "祖魔元胎", msg = "运行魔门功法时会有额外10%的伤害和治疗加成", });
            TianfuDic.Add(24, new Tianfu { Key = 24, name = "金仙转世", msg = "运行仙门功法时会有额外10%的伤害和治疗加成", });
            TianfuDic.Add(25, new Tianfu { Key = 25, name = "渡冥孤魂", msg = "运行冥界功法时会有额外10%的伤害和治疗加成", });
            TianfuDic.Add(26, new Tianfu { Key = 26, name = "古神后裔", msg = "修习神之功法时会有额外10%的伤害和治疗加成", });
            // Key 27's msg is the longest description. Its 5-second interval and 30% bonus exist
            // only as text in this string.
            TianfuDic.Add(27, new Tianfu { Key = 27, name = "圣人之教", msg = "每隔5秒会发出指令（攻击、治疗、辅助）指导队友战斗，如在发出指令之后，队友的下次行动与指令一致，则队友行动效果加成30%", });

            // Keys 20003 and 20004 are outside the 1–27 run. Their names read as talent pool 3 and
            // 4, and their msg is the string "0".
            TianfuDic.Add(20003, new Tianfu { Key = 20003, name = "天赋库3", msg = "0", });
            TianfuDic.Add(20004, new Tianfu { Key = 20004, name = "天赋库4", msg = "0", });

            // Printed only after every talent row has been added.
            DebugTest.Print("加载配置Tianfu");
        }

        /// <summary>
        /// Adds ten TianfuCollectVO rows under keys 1 to 9 and djNum. Each row holds either a money
        /// cost with an item, or a talent id in tfid.
        /// </summary>
        public void InitData_TianfuCollectVO()
        {
            // Key 1 takes its moneyCount from djNum rather than a literal. Changing djNum changes
            // both this cost and the key of the last row.
            TianfuCollectVODic.Add(1, new TianfuCollectVO { Key = 1, tfid = 0, moneyType = 1, moneyCount = djNum, item = 0, itemCount = 0, });
            // With moneyType 1, the literal money counts rise 20, 50, 80, 150, 200, 300, 500 over
            // keys 2–5 and 7–9. Each of those rows also gives one item, and the item ids are not
            // in key order.
            TianfuCollectVODic.Add(2, new TianfuCollectVO { Key = 2, tfid = 0, moneyType = 1, moneyCount = 20, item = 801001, itemCount = 1, });
            TianfuCollectVODic.Add(3, new TianfuCollectVO { Key = 3, tfid = 0, moneyType = 1, moneyCount = 50, item = 801005, itemCount = 1, });
            TianfuCollectVODic.Add(4, new TianfuCollectVO { Key = 4, tfid = 0, moneyType = 1, moneyCount = 80, item = 801002, itemCount = 1, });
            TianfuCollectVODic.Add(5, new TianfuCollectVO { Key = 5, tfid = 0, moneyType = 1, moneyCount = 150, item = 801006, itemCount = 1, });
            // Key 6 sets tfid to 21 with moneyType 0, moneyCount 0 and no item. It is the only row
            // before the last one that names a talent.
            TianfuCollectVODic.Add(6, new TianfuCollectVO { Key = 6, tfid = 21, moneyType = 0, moneyCount = 0, item = 0, itemCount = 0, });
            TianfuCollectVODic.Add(7, new TianfuCollectVO { Key = 7, tfid = 0, moneyType = 1, moneyCount = 200, item = 801003, itemCount = 1, });
            TianfuCollectVODic.Add(8, new TianfuCollectVO { Key = 8, tfid = 0, moneyType = 1, moneyCount = 300, item = 801007, itemCount = 1, });
            TianfuCollectVODic.Add(9, new TianfuCollectVO { Key = 9, tfid = 0, moneyType = 1, moneyCount = 500, item = 801004, itemCount = 1, });
            // The last row is keyed by djNum and sets tfid 22 with item 801008. If djNum equals
            // any of keys 1 to 9, this Add repeats a key already in the table.
            TianfuCollectVODic.Add(djNum, new TianfuCollectVO { Key = djNum, tfid = 22, moneyType = 0, moneyCount = 0, item = 801008, itemCount = 1, });

            // Printed only once all ten rows are in.
            DebugTest.Print("加载配置TianfuCollectVO");
        }

        #region 周积分活动

        /// <summary>
        /// Adds fifty WeekTaskAward rows whose only value besides Key is xyCount. The values step
        /// up in blocks.
        /// </summary>
        public void InitData_WeekTaskAward()
        {
            // Keys 1–10 give 15 each, 11–20 give 30, and 21–30 give 45. Keys 31–40 give 60, 41–45
            // give 105, and 46–50 give 150. Summed over all fifty rows that is
            // 150+300+450+600+525+750 = 2775.
            WeekTaskAwardDic.Add(1, new WeekTaskAward { Key = 1, xyCount = 15, });
            WeekTaskAwardDic.Add(2, new WeekTaskAward { Key = 2, xyCount = 15, });
            WeekTaskAwardDic.Add(3, new WeekTaskAward { Key = 3, xyCount = 15, });
            WeekTaskAwardDic.Add(4, new WeekTaskAward { Key = 4, xyCount = 15, });
            WeekTaskAwardDic.Add(5, new WeekTaskAward { Key = 5, xyCount = 15, });
            WeekTaskAwardDic.Add(6, new WeekTaskAward { Key = 6, xyCount = 15, });
            WeekTaskAwardDic.Add(7, new WeekTaskAward { Key = 7, xyCount = 15, });
            WeekTaskAwardDic.Add(8, new WeekTaskAward { Key = 8, xyCount = 15, });
            WeekTaskAwardDic.Add(9, new WeekTaskAward { Key = 9, xyCount = 15, });
            // The tenth row is keyed by djNum instead of the literal 10. If djNum differs from 10,
            // key 10 is absent, and any lookup that walks keys 1 to 50 would miss it.
            WeekTaskAwardDic.Add(djNum, new WeekTaskAward { Key = djNum, xyCount = 15, });
            WeekTaskAwardDic.Add(11, new WeekTaskAward { Key = 11, xyCount = 30, });
            WeekTaskAwardDic.Add(12, new WeekTaskAward { Key = 12, xyCount = 30, });
            WeekTaskAwardDic.Add(13, new WeekTaskAward { Key = 13, xyCount = 30, });
            WeekTaskAwardDic.Add(14, new WeekTaskAward { Key = 14, xyCount = 30, });
            WeekTaskAwardDic.Add(15, new WeekTaskAward { Key = 15, xyCount = 30, });
            WeekTaskAwardDic.Add(16, new WeekTaskAward { Key = 16, xyCount = 30, });
            WeekTaskAwardDic.Add(17, new WeekTaskAward { Key = 17, xyCount = 30, });
            WeekTaskAwardDic.Add(18, new WeekTaskAward { Key = 18, xyCount = 30, });
            WeekTaskAwardDic.Add(19, new WeekTaskAward { Key = 19, xyCount = 30, });
            WeekTaskAwardDic.Add(20, new WeekTaskAward { Key = 20, xyCount = 30, });
            WeekTaskAwardDic.Add(21, new WeekTaskAward { Key = 21, xyCount = 45, });
            WeekTaskAwardDic.Add(22, new WeekTaskAward { Key = 22, xyCount = 45, });
            WeekTaskAwardDic.Add(23, new WeekTaskAward { Key = 23, xyCount = 45, });
            WeekTaskAwardDic.Add(24, new WeekTaskAward { Key = 24, xyCount = 45, });
            WeekTaskAwardDic.Add(25, new WeekTaskAward { Key = 25, xyCount = 45, });
            WeekTaskAwardDic.Add(26, new WeekTaskAward { Key = 26, xyCount = 45, });
            WeekTaskAwardDic.Add(27, new WeekTaskAward { Key = 27, xyCount = 45, });
            WeekTaskAwardDic.Add(28, new WeekTaskAward { Key = 28, xyCount = 45, });
            WeekTaskAwardDic.Add(29, new WeekTaskAward { Key = 29, xyCount = 45, });
            WeekTaskAwardDic.Add(30, new WeekTaskAward { Key = 30, xyCount = 45, });
            WeekTaskAwardDic.Add(31, new WeekTaskAward { Key = 31, xyCount = 60, });
            WeekTaskAwardDic.Add(32, new WeekTaskAward { Key = 32, xyCount = 60, });
            WeekTaskAwardDic.Add(33, new WeekTaskAward { Key = 33, xyCount = 60, });
            WeekTaskAwardDic.Add(34, new WeekTaskAward { Key = 34, xyCount = 60, });
            WeekTaskAwardDic.Add(35, new WeekTaskAward { Key = 35, xyCount = 60, });
            WeekTaskAwardDic.Add(36, new WeekTaskAward { Key = 36, xyCount = 60, });
            WeekTaskAwardDic.Add(37, new WeekTaskAward { Key = 37, xyCount = 60, });
            WeekTaskAwardDic.Add(38, new WeekTaskAward { Key = 38, xyCount = 60, });
            WeekTaskAwardDic.Add(39, new WeekTaskAward { Key = 39, xyCount = 60, });
            WeekTaskAwardDic.Add(40, new WeekTaskAward { Key = 40, xyCount = 60, });
            // The block size drops from ten rows to five here. Keys 41–45 give 105 and keys 46–50
            // give 150, instead of one block of ten.
            WeekTaskAwardDic.Add(41, new WeekTaskAward { Key = 41, xyCount = 105, });
            WeekTaskAwardDic.Add(42, new WeekTaskAward { Key = 42, xyCount = 105, });
            WeekTaskAwardDic.Add(43, new WeekTaskAward { Key = 43, xyCount = 105, });
            WeekTaskAwardDic.Add(44, new WeekTaskAward { Key = 44, xyCount = 105, });
            WeekTaskAwardDic.Add(45, new WeekTaskAward { Key = 45, xyCount = 105, });
            WeekTaskAwardDic.Add(46, new WeekTaskAward { Key = 46, xyCount = 150, });
            WeekTaskAwardDic.Add(47, new WeekTaskAward { Key = 47, xyCount = 150, });
            WeekTaskAwardDic.Add(48, new WeekTaskAward { Key = 48, xyCount = 150, });
            WeekTaskAwardDic.Add(49, new WeekTaskAward { Key = 49, xyCount = 150, });
            WeekTaskAwardDic.Add(50, new WeekTaskAward { Key = 50, xyCount = 150, });
            // Printed only after the fiftieth row is added.
            DebugTest.Print("加载配置WeekTaskAward");
        }

#endregion

#region  周任务活动

        /// <summary>
        /// Adds fifty WeekActivityAward rows. Each has a threshold lsCount, a reward xyCount and an
        /// id xygzd.
        /// </summary>
        public void InitData_WeekActivityAward()
        {
#region 周任务进度配置

            // lsCount is always the row's position times 50000. Key 1 gives 50000, key 20 gives
            // 1000000 and key 50 gives 2500000, so thresholds rise by a fixed 50000 step.
            WeekActivityAwardDic.Add(1, new WeekActivityAward { Key = 1, lsCount = 50000, xyCount = 25, xygzd = 303011, });
            // xygzd changes once per block of ten keys: 303011 for 1–10, 303012 for 11–20, 303013
            // for 21–30, 303014 for 31–40 and 303015 for 41–50.
            WeekActivityAwardDic.Add(2, new WeekActivityAward { Key = 2, lsCount = 100000, xyCount = 25, xygzd = 303011, });
            WeekActivityAwardDic.Add(3, new WeekActivityAward { Key = 3, lsCount = 150000, xyCount = 25, xygzd = 303011, });
            WeekActivityAwardDic.Add(4, new WeekActivityAward { Key = 4, lsCount = 200000, xyCount = 25, xygzd = 303011, });
            WeekActivityAwardDic.Add(5, new WeekActivityAward { Key = 5, lsCount = 250000, xyCount = 25, xygzd = 303011, });
            WeekActivityAwardDic.Add(6, new WeekActivityAward { Key = 6, lsCount = 300000, xyCount = 25, xygzd = 303011, });
            WeekActivityAwardDic.Add(7, new WeekActivityAward { Key = 7, lsCount = 350000, xyCount = 25, xygzd = 303011, });
            WeekActivityAwardDic.Add(8, new WeekActivityAward { Key = 8, lsCount = 400000, xyCount = 25, xygzd = 303011, });
            WeekActivityAwardDic.Add(9, new WeekActivityAward { Key = 9, lsCount = 450000, xyCount = 25, xygzd = 303011, });
            // The tenth row is keyed by djNum, but its lsCount 500000 is the value position 10
            // would give. Its xyCount and xygzd match keys 1–9.
            WeekActivityAwardDic.Add(djNum, new WeekActivityAward { Key = djNum, lsCount = 500000, xyCount = 25, xygzd = 303011, });
            // xyCount per block is 25, 40, 80 and 120 for the first four blocks of ten. The total
            // over all fifty rows is 250+400+800+1200+900+1250 = 4800.
            WeekActivityAwardDic.Add(11, new WeekActivityAward { Key = 11, lsCount = 550000, xyCount = 40, xygzd = 303012, });
            WeekActivityAwardDic.Add(12, new WeekActivityAward { Key = 12, lsCount = 600000, xyCount = 40, xygzd = 303012, });
            WeekActivityAwardDic.Add(13, new WeekActivityAward { Key = 13, lsCount = 650000, xyCount = 40, xygzd = 303012, });
            WeekActivityAwardDic.Add(14, new WeekActivityAward { Key = 14, lsCount = 700000, xyCount = 40, xygzd = 303012, });
            WeekActivityAwardDic.Add(15, new WeekActivityAward { Key = 15, lsCount = 750000, xyCount = 40, xygzd = 303012, });
            WeekActivityAwardDic.Add(16, new WeekActivityAward { Key = 16, lsCount = 800000, xyCount = 40, xygzd = 303012, });
            WeekActivityAwardDic.Add(17, new WeekActivityAward { Key = 17, lsCount = 850000, xyCount = 40, xygzd = 303012, });
            WeekActivityAwardDic.Add(18, new WeekActivityAward { Key = 18, lsCount = 900000, xyCount = 40, xygzd = 303012, });
            WeekActivityAwardDic.Add(19, new WeekActivityAward { Key = 19, lsCount = 950000, xyCount = 40, xygzd = 303012, });
            WeekActivityAwardDic.Add(20, new WeekActivityAward { Key = 20, lsCount = 1000000, xyCount = 40, xygzd = 303012, });
            WeekActivityAwardDic.Add(21, new WeekActivityAward { Key = 21, lsCount = 1050000, xyCount = 80, xygzd = 303013, });
            WeekActivityAwardDic.Add(22, new WeekActivityAward { Key = 22, lsCount = 1100000, xyCount = 80, xygzd = 303013, });
            WeekActivityAwardDic.Add(23, new WeekActivityAward { Key = 23, lsCount = 1150000, xyCount = 80, xygzd = 303013, });
            WeekActivityAwardDic.Add(24, new WeekActivityAward { Key = 24, lsCount = 1200000, xyCount = 80, xygzd = 303013, });
            WeekActivityAwardDic.Add(25, new WeekActivityAward { Key = 25, lsCount = 1250000, xyCount = 80, xygzd = 303013, });
            WeekActivityAwardDic.Add(26, new WeekActivityAward { Key = 26, lsCount = 1300000, xyCount = 80, xygzd = 303013, });
            WeekActivityAwardDic.Add(27, new WeekActivityAward { Key = 27, lsCount = 1350000, xyCount = 80, xygzd = 303013, });
            WeekActivityAwardDic.Add(28, new WeekActivityAward { Key = 28, lsCount = 1400000, xyCount = 80, xygzd = 303013, });
            WeekActivityAwardDic.Add(29, new WeekActivityAward { Key = 29, lsCount = 1450000, xyCount = 80, xygzd = 303013, });
            WeekActivityAwardDic.Add(30, new WeekActivityAward { Key = 30, lsCount = 1500000, xyCount = 80, xygzd = 303013, });
            WeekActivityAwardDic.Add(31, new WeekActivityAward { Key = 31, lsCount = 1550000, xyCount = 120, xygzd = 303014, });
            WeekActivityAwardDic.Add(32, new WeekActivityAward { Key = 32, lsCount = 1600000, xyCount = 120, xygzd = 303014, });
            WeekActivityAwardDic.Add(33, new WeekActivityAward { Key = 33, lsCount = 1650000, xyCount = 120, xygzd = 303014, });
            WeekActivityAwardDic.Add(34, new WeekActivityAward { Key = 34, lsCount = 1700000, xyCount = 120, xygzd = 303014, });
            WeekActivityAwardDic.Add(35, new WeekActivityAward { Key = 35, lsCount = 1750000, xyCount = 120, xygzd = 303014, });
            WeekActivityAwardDic.Add(36, new WeekActivityAward { Key = 36, lsCount = 1800000, xyCount = 120, xygzd = 303014, });
            WeekActivityAwardDic.Add(37, new WeekActivityAward { Key = 37, lsCount = 1850000, xyCount = 120, xygzd = 303014, });
            WeekActivityAwardDic.Add(38, new WeekActivityAward { Key = 38, lsCount = 1900000, xyCount = 120, xygzd = 303014, });
            WeekActivityAwardDic.Add(39, new WeekActivityAward { Key = 39, lsCount = 1950000, xyCount = 120, xygzd = 303014, });
            WeekActivityAwardDic.Add(40, new WeekActivityAward { Key = 40, lsCount = 2000000, xyCount = 120, xygzd = 303014, });
            // Keys 41–50 share xygzd 303015, yet xyCount splits inside that block: 180 for 41–45
            // and 250 for 46–50.
            WeekActivityAwardDic.Add(41, new WeekActivityAward { Key = 41, lsCount = 2050000, xyCount = 180, xygzd = 303015, });
            WeekActivityAwardDic.Add(42, new WeekActivityAward { Key = 42, lsCount = 2100000, xyCount = 180, xygzd = 303015, });
            WeekActivityAwardDic.Add(43, new WeekActivityAward { Key = 43, lsCount = 2150000, xyCount = 180, xygzd = 303015, });
            WeekActivityAwardDic.Add(44, new WeekActivityAward { Key = 44, lsCount = 2200000, xyCount = 180, xygzd = 303015, });
            WeekActivityAwardDic.Add(45, new WeekActivityAward { Key = 45, lsCount = 2250000, xyCount = 180, xygzd = 303015, });
            WeekActivityAwardDic.Add(46, new WeekActivityAward { Key = 46, lsCount = 2300000, xyCount = 250, xygzd = 303015, });
            WeekActivityAwardDic.Add(47, new WeekActivityAward { Key = 47, lsCount = 2350000, xyCount = 250, xygzd = 303015, });
            WeekActivityAwardDic.Add(48, new WeekActivityAward { Key = 48, lsCount = 2400000, xyCount = 250, xygzd = 303015, });
            WeekActivityAwardDic.Add(49, new WeekActivityAward { Key = 49, lsCount = 2450000, xyCount = 250, xygzd = 303015, });
            WeekActivityAwardDic.Add(50, new WeekActivityAward { Key = 50, lsCount = 2500000, xyCount = 250, xygzd = 303015, });
            // Printed only once all fifty rows have been added.
            DebugTest.Print("加载配置WeekActivityAward");
#endregion
        }

#endregion
    }
}
