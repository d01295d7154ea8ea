/*
 * Fills AffairTaskVoDic with the affair task chain. Each entry is built with an object
 * initializer, passed through AnalyzeData, cast back to AffairTaskVo and added under its Key
 * string. NextId links the entries into one sequence covering every hundred from 100 to 12700, and
 * the empty NextId of 12700 ends it; Chapter1 holds the chapter and Chapter2 the step within it.
 * Insertion order differs from chain order, because keys such as 900, 4100 and 11100 are added
 * late, so only lookups by key follow the chain. The method must finish before any NextId is
 * resolved, and the debug line is printed only after the last Add.
 */
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;

namespace HotFix_XXGame.models
{
    public partial class ConfigModel : MVCSModel
    {
        /// <summary>
        /// Precondition: AffairTaskVoDic must not already hold these keys, because the method adds
        /// each one without checking. Each object initializer sets every field before AnalyzeData
        /// runs on the finished object. The as cast stores null rather than throwing if AnalyzeData
        /// returns some other type. Description is the empty string in every entry. TargetStr
        /// always has three underscore-separated parts, and some of them have an empty middle part,
        /// as in 99__0.
        /// </summary>
        public void InitData_AffairTaskVo()
        {
            // First task of both the chain and chapter 1 (Chapter1 = 1, Chapter2 = 1). No entry
            // names 100 as its NextId, so a caller must choose the starting key itself. In every
            // entry the Key property repeats the dictionary key string.
            AffairTaskVoDic.Add("100", new AffairTaskVo()
            {
                Key = "100",
                Chapter1 = 1,
                Chapter2 = 1,
                Description = "",
                TargetDescription = "将两个弟子提升到【炼气•三阶】 ",
                TargetStr = "2_3_2",
                ToBuilding = 1,
                Award = "2_1000",
                NextId = "200",
            }.AnalyzeData() as AffairTaskVo);

            // Step 2 of chapter 1. Like the text, which targets level 4, TargetStr 1_1_4 ends in
            // 4. Throughout chapter 1, except at the djNum step, Chapter2 equals Key / 100; for
            // example 200 / 100 = 2.
            AffairTaskVoDic.Add("200", new AffairTaskVo()
            {
                Key = "200",
                Chapter1 = 1,
                Chapter2 = 2,
                Description = "",
                TargetDescription = "将【门派大殿】升至4级",
                TargetStr = "1_1_4",
                ToBuilding = 1,
                Award = "2_1000",
                NextId = "300",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 99__0 has an empty middle part. The same string recurs in many later
            // entries with different texts, so it alone does not tell those tasks apart.
            // ToBuilding here is 12.
            AffairTaskVoDic.Add("300", new AffairTaskVo()
            {
                Key = "300",
                Chapter1 = 1,
                Chapter2 = 3,
                Description = "",
                TargetDescription = "去【牛家村】打探情况 ",
                TargetStr = "99__0",
                ToBuilding = 12,
                Award = "2_1000",
                NextId = "400",
            }.AnalyzeData() as AffairTaskVo);

            // Step 4. NextId 500 is the next entry added, so chain order and insertion order still
            // agree at this point.
            AffairTaskVoDic.Add("400", new AffairTaskVo()
            {
                Key = "400",
                Chapter1 = 1,
                Chapter2 = 4,
                Description = "",
                TargetDescription = "将【庚金谷】升至3级",
                TargetStr = "1_2_3",
                ToBuilding = 2,
                Award = "2_1000",
                NextId = "500",
            }.AnalyzeData() as AffairTaskVo);

            // Second 【门派大殿】 upgrade. Like 200 it uses ToBuilding 1 and a TargetStr beginning 1_1_,
            // and its last part is raised from 4 to 5.
            AffairTaskVoDic.Add("500", new AffairTaskVo()
            {
                Key = "500",
                Chapter1 = 1,
                Chapter2 = 5,
                Description = "",
                TargetDescription = "将【门派大殿】升至5级",
                TargetStr = "1_1_5",
                ToBuilding = 1,
                Award = "2_1000",
                NextId = "600",
            }.AnalyzeData() as AffairTaskVo);

            // Last entry whose Award is 2_1000. From 700 on, the Award string changes to 2_2000.
            AffairTaskVoDic.Add("600", new AffairTaskVo()
            {
                Key = "600",
                Chapter1 = 1,
                Chapter2 = 6,
                Description = "",
                TargetDescription = "生产铁矿，进行【铁精】的精炼",
                TargetStr = "3_103006_1",
                ToBuilding = 2,
                Award = "2_1000",
                NextId = "700",
            }.AnalyzeData() as AffairTaskVo);

            // Award becomes 2_2000 here and keeps that value through 1300. TargetStr 5_10_1 is the
            // first of the 5_ series, which 6000 continues with 5_20_1 and 10400 with 5_30_1.
            AffairTaskVoDic.Add("700", new AffairTaskVo()
            {
                Key = "700",
                Chapter1 = 1,
                Chapter2 = 7,
                Description = "",
                TargetDescription = "炼制一把【凡阶】武器",
                TargetStr = "5_10_1",
                ToBuilding = 5,
                Award = "2_2000",
                NextId = "800",
            }.AnalyzeData() as AffairTaskVo);

            // NextId 900 is not yet in the dictionary when this Add runs, because 900 is inserted
            // only after 8900. The chain is therefore complete only once the whole method returns.
            AffairTaskVoDic.Add("800", new AffairTaskVo()
            {
                Key = "800",
                Chapter1 = 1,
                Chapter2 = 8,
                Description = "",
                TargetDescription = "将【药园】升至2级",
                TargetStr = "1_3_2",
                ToBuilding = 3,
                Award = "2_2000",
                NextId = "900",
            }.AnalyzeData() as AffairTaskVo);

            // Chapter2 reads djNum instead of a literal, at the step where the numbering would
            // give 10. Chapters 1 to 6 each do the same in 1000, 3000, 4800, 7500, 9800 and 12000.
            // djNum is read at the moment each initializer runs.
            AffairTaskVoDic.Add("1000", new AffairTaskVo()
            {
                Key = "1000",
                Chapter1 = 1,
                Chapter2 = djNum,
                Description = "",
                TargetDescription = "炼制两颗【续生丹•一品】",
                TargetStr = "4_300001_2",
                ToBuilding = 4,
                Award = "2_2000",
                NextId = "1100",
            }.AnalyzeData() as AffairTaskVo);

            // Literal numbering resumes at 11 after the djNum step. TargetStr 99__1 is the only
            // 99-prefixed string whose last part is not 0.
            AffairTaskVoDic.Add("1100", new AffairTaskVo()
            {
                Key = "1100",
                Chapter1 = 1,
                Chapter2 = 11,
                Description = "",
                TargetDescription = "去【凛云谷】（XX,XX），清剿尸傀",
                TargetStr = "99__1",
                ToBuilding = 12,
                Award = "2_2000",
                NextId = "1200",
            }.AnalyzeData() as AffairTaskVo);

            // First of the 7_2_ series. Entries 2400, 5000, 7600, 9700 and 12200 reuse this prefix
            // with last parts 15, 25, 35, 45 and 55, the levels written in their texts.
            AffairTaskVoDic.Add("1200", new AffairTaskVo()
            {
                Key = "1200",
                Chapter1 = 1,
                Chapter2 = 12,
                Description = "",
                TargetDescription = "将一种法决升到5级",
                TargetStr = "7_2_5",
                ToBuilding = 1,
                Award = "2_2000",
                NextId = "1300",
            }.AnalyzeData() as AffairTaskVo);

            // Opens the 8_97_ series. Entries 2500, 5100, 7700 and 9800 continue it with last
            // parts 2 to 5, one for each stage their texts name.
            AffairTaskVoDic.Add("1300", new AffairTaskVo()
            {
                Key = "1300",
                Chapter1 = 1,
                Chapter2 = 13,
                Description = "",
                TargetDescription = "学习[冷月断秋经]",
                TargetStr = "8_97_1",
                ToBuilding = 1,
                Award = "2_2000",
                NextId = "1400",
            }.AnalyzeData() as AffairTaskVo);

            // Award rises to 2_3000 here and keeps that value through 2000, the last step of
            // chapter 1. This is the first 【渊火阁】 upgrade, with ToBuilding 5.
            AffairTaskVoDic.Add("1400", new AffairTaskVo()
            {
                Key = "1400",
                Chapter1 = 1,
                Chapter2 = 14,
                Description = "",
                TargetDescription = "将【渊火阁】升至2级",
                TargetStr = "1_5_2",
                ToBuilding = 5,
                Award = "2_3000",
                NextId = "1500",
            }.AnalyzeData() as AffairTaskVo);

            // 【药园】 upgrade. Every 【药园】 task in this table (800, 1500, 3000, 6900 and 11100) uses
            // ToBuilding 3 and a TargetStr beginning 1_3_.
            AffairTaskVoDic.Add("1500", new AffairTaskVo()
            {
                Key = "1500",
                Chapter1 = 1,
                Chapter2 = 15,
                Description = "",
                TargetDescription = "将【药园】升至3级",
                TargetStr = "1_3_3",
                ToBuilding = 3,
                Award = "2_3000",
                NextId = "1600",
            }.AnalyzeData() as AffairTaskVo);

            // First 【丹炉】 upgrade. It uses ToBuilding 4, the value that the 【丹炉】 tasks 3100, 6100
            // and 9100 also carry.
            AffairTaskVoDic.Add("1600", new AffairTaskVo()
            {
                Key = "1600",
                Chapter1 = 1,
                Chapter2 = 16,
                Description = "",
                TargetDescription = "将【丹炉】升至2级",
                TargetStr = "1_4_2",
                ToBuilding = 4,
                Award = "2_3000",
                NextId = "1700",
            }.AnalyzeData() as AffairTaskVo);

            // Shares the 3_106035_ prefix with 4400, which asks for two instead of three. In each
            // case the last part of TargetStr follows the count in the text: 3 here and 2 there.
            AffairTaskVoDic.Add("1700", new AffairTaskVo()
            {
                Key = "1700",
                Chapter1 = 1,
                Chapter2 = 17,
                Description = "",
                TargetDescription = "采集紫苏叶，精炼三份【紫苏泪•一品】",
                TargetStr = "3_106035_3",
                ToBuilding = 3,
                Award = "2_3000",
                NextId = "1800",
            }.AnalyzeData() as AffairTaskVo);

            // Alchemy task with prefix 4_ and ToBuilding 4. The other 4_ tasks (1000, 3300, 4500,
            // 6300, 7200, 9300 and 11400) also use ToBuilding 4.
            AffairTaskVoDic.Add("1800", new AffairTaskVo()
            {
                Key = "1800",
                Chapter1 = 1,
                Chapter2 = 18,
                Description = "",
                TargetDescription = "炼制三颗【聚魄还神丹•一品】",
                TargetStr = "4_300006_3",
                ToBuilding = 4,
                Award = "2_3000",
                NextId = "1900",
            }.AnalyzeData() as AffairTaskVo);

            // First 【闻贤楼】 upgrade, with ToBuilding 6. Entries 5400 and 12700 use the same value
            // and the same 1_6_ prefix.
            AffairTaskVoDic.Add("1900", new AffairTaskVo()
            {
                Key = "1900",
                Chapter1 = 1,
                Chapter2 = 19,
                Description = "",
                TargetDescription = "将【闻贤楼】升至3级",
                TargetStr = "1_6_3",
                ToBuilding = 6,
                Award = "2_3000",
                NextId = "2000",
            }.AnalyzeData() as AffairTaskVo);

            // Last step of chapter 1, with Chapter2 = 20. NextId 2100 moves Chapter1 to 2 and
            // restarts Chapter2 at 1. Award here is still 2_3000.
            AffairTaskVoDic.Add("2000", new AffairTaskVo()
            {
                Key = "2000",
                Chapter1 = 1,
                Chapter2 = 20,
                Description = "",
                TargetDescription = "探索至【始梦州】",
                TargetStr = "13_200_1",
                ToBuilding = 12,
                Award = "2_3000",
                NextId = "2100",
            }.AnalyzeData() as AffairTaskVo);

            // Opens chapter 2. Award rises to 2_5000 and keeps that value through 2800. TargetStr
            // 2_10_2 ends in 2, matching the two disciples the text asks for.
            AffairTaskVoDic.Add("2100", new AffairTaskVo()
            {
                Key = "2100",
                Chapter1 = 2,
                Chapter2 = 1,
                Description = "",
                TargetDescription = "将两个弟子提升到【炼气•圆满】",
                TargetStr = "2_10_2",
                ToBuilding = 1,
                Award = "2_5000",
                NextId = "2200",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 2_11_2 continues the 2_ series of 100 and 2100. Its last part gives the
            // number of disciples, here two, as in the text.
            AffairTaskVoDic.Add("2200", new AffairTaskVo()
            {
                Key = "2200",
                Chapter1 = 2,
                Chapter2 = 2,
                Description = "",
                TargetDescription = "将两名弟子提升到【筑基】境界",
                TargetStr = "2_11_2",
                ToBuilding = 1,
                Award = "2_5000",
                NextId = "2300",
            }.AnalyzeData() as AffairTaskVo);

            // ToBuilding 12, as in the map and exploration entries 300, 1100, 2000 and 3500. The
            // 16_ prefix recurs in 5500 and 8500.
            AffairTaskVoDic.Add("2300", new AffairTaskVo()
            {
                Key = "2300",
                Chapter1 = 2,
                Chapter2 = 3,
                Description = "",
                TargetDescription = "学习神识探查任务",
                TargetStr = "16_100000_1",
                ToBuilding = 12,
                Award = "2_5000",
                NextId = "2400",
            }.AnalyzeData() as AffairTaskVo);

            // Second step of the 7_2_ series: the last part is 15 here, after 5 in 1200.
            AffairTaskVoDic.Add("2400", new AffairTaskVo()
            {
                Key = "2400",
                Chapter1 = 2,
                Chapter2 = 4,
                Description = "",
                TargetDescription = "将一种法决升到15级",
                TargetStr = "7_2_15",
                ToBuilding = 1,
                Award = "2_5000",
                NextId = "2500",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 8_97_2 follows 8_97_1 from 1300, so this is the second stage of that
            // series.
            AffairTaskVoDic.Add("2500", new AffairTaskVo()
            {
                Key = "2500",
                Chapter1 = 2,
                Chapter2 = 5,
                Description = "",
                TargetDescription = "将[冷月断秋经]提升到二重天 ",
                TargetStr = "8_97_2",
                ToBuilding = 1,
                Award = "2_5000",
                NextId = "2600",
            }.AnalyzeData() as AffairTaskVo);

            // First 【聚灵阵】 upgrade, with ToBuilding 7. Entries 6600, 10800 and 12600 use the same
            // value with the 1_7_ prefix.
            AffairTaskVoDic.Add("2600", new AffairTaskVo()
            {
                Key = "2600",
                Chapter1 = 2,
                Chapter2 = 6,
                Description = "",
                TargetDescription = "将【聚灵阵】升至3级 ",
                TargetStr = "1_7_3",
                ToBuilding = 7,
                Award = "2_5000",
                NextId = "2700",
            }.AnalyzeData() as AffairTaskVo);

            // Both the text and TargetStr end at level 7. The trailing space in TargetDescription
            // is stored as written.
            AffairTaskVoDic.Add("2700", new AffairTaskVo()
            {
                Key = "2700",
                Chapter1 = 2,
                Chapter2 = 7,
                Description = "",
                TargetDescription = "将【门派大殿】升至7级 ",
                TargetStr = "1_1_7",
                ToBuilding = 1,
                Award = "2_5000",
                NextId = "2800",
            }.AnalyzeData() as AffairTaskVo);

            // Last entry with Award 2_5000. It is followed directly by 2900 in both chain order
            // and insertion order.
            AffairTaskVoDic.Add("2800", new AffairTaskVo()
            {
                Key = "2800",
                Chapter1 = 2,
                Chapter2 = 8,
                Description = "",
                TargetDescription = "将【门派大殿】升至8级 ",
                TargetStr = "1_1_8",
                ToBuilding = 1,
                Award = "2_5000",
                NextId = "2900",
            }.AnalyzeData() as AffairTaskVo);

            // Award rises to 2_6000 and keeps that value through 3400. ToBuilding 0 appears here
            // for the first time, on a 99__0 target.
            AffairTaskVoDic.Add("2900", new AffairTaskVo()
            {
                Key = "2900",
                Chapter1 = 2,
                Chapter2 = 9,
                Description = "",
                TargetDescription = "发起一次好友申请",
                TargetStr = "99__0",
                ToBuilding = 0,
                Award = "2_6000",
                NextId = "3000",
            }.AnalyzeData() as AffairTaskVo);

            // djNum step of chapter 2. It sits between the literal 9 in 2900 and the literal 11 in
            // 3100.
            AffairTaskVoDic.Add("3000", new AffairTaskVo()
            {
                Key = "3000",
                Chapter1 = 2,
                Chapter2 = djNum,
                Description = "",
                TargetDescription = "将【药园】升至5级 ",
                TargetStr = "1_3_5",
                ToBuilding = 3,
                Award = "2_6000",
                NextId = "3100",
            }.AnalyzeData() as AffairTaskVo);

            // 【丹炉】 to level 4 with ToBuilding 4. It is numbered 11 in chapter 2, right after the
            // djNum step.
            AffairTaskVoDic.Add("3100", new AffairTaskVo()
            {
                Key = "3100",
                Chapter1 = 2,
                Chapter2 = 11,
                Description = "",
                TargetDescription = "将【丹炉】升至4级 ",
                TargetStr = "1_4_4",
                ToBuilding = 4,
                Award = "2_6000",
                NextId = "3200",
            }.AnalyzeData() as AffairTaskVo);

            // Uses ToBuilding 3, like the other 3_1060 refinements 1700, 4400, 6200, 7100, 9200
            // and 11300. The 3_1030 refinements 600, 5900 and 10300 use 2.
            AffairTaskVoDic.Add("3200", new AffairTaskVo()
            {
                Key = "3200",
                Chapter1 = 2,
                Chapter2 = 12,
                Description = "",
                TargetDescription = "采集麒麟果，精炼两份【麒麟露•一品】",
                TargetStr = "3_106030_2",
                ToBuilding = 3,
                Award = "2_6000",
                NextId = "3300",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 4_300016_2 goes with the 一品 pill named here. Entry 9300 asks for the 二品
            // grade with 4_300017_2.
            AffairTaskVoDic.Add("3300", new AffairTaskVo()
            {
                Key = "3300",
                Chapter1 = 2,
                Chapter2 = 13,
                Description = "",
                TargetDescription = "炼制两颗【寒玉洗心丹•一品】",
                TargetStr = "4_300016_2",
                ToBuilding = 4,
                Award = "2_6000",
                NextId = "3400",
            }.AnalyzeData() as AffairTaskVo);

            // A 99__0 target with ToBuilding 1. This is the last entry carrying Award 2_6000.
            AffairTaskVoDic.Add("3400", new AffairTaskVo()
            {
                Key = "3400",
                Chapter1 = 2,
                Chapter2 = 14,
                Description = "",
                TargetDescription = "给一名弟子服用【寒玉洗心丹•一品】",
                TargetStr = "99__0",
                ToBuilding = 1,
                Award = "2_6000",
                NextId = "3500",
            }.AnalyzeData() as AffairTaskVo);

            // Award rises to 2_7000, used only by 3500, 3600 and 3700. The 13_ prefix matches the
            // exploration tasks 2000 and 3800.
            AffairTaskVoDic.Add("3500", new AffairTaskVo()
            {
                Key = "3500",
                Chapter1 = 2,
                Chapter2 = 15,
                Description = "",
                TargetDescription = "拜访位于始梦州的【太初门】 ",
                TargetStr = "13_203_1",
                ToBuilding = 12,
                Award = "2_7000",
                NextId = "3600",
            }.AnalyzeData() as AffairTaskVo);

            // Another 99__0 target. ToBuilding is 12 here, whereas 2900 uses 0 with the same
            // TargetStr.
            AffairTaskVoDic.Add("3600", new AffairTaskVo()
            {
                Key = "3600",
                Chapter1 = 2,
                Chapter2 = 16,
                Description = "",
                TargetDescription = "完成两个【太初门】的支线任务",
                TargetStr = "99__0",
                ToBuilding = 12,
                Award = "2_7000",
                NextId = "3700",
            }.AnalyzeData() as AffairTaskVo);

            // The only TargetStr with the 14_ prefix. This is also the last entry in the chain
            // whose Award is not empty.
            AffairTaskVoDic.Add("3700", new AffairTaskVo()
            {
                Key = "3700",
                Chapter1 = 2,
                Chapter2 = 17,
                Description = "",
                TargetDescription = "在【太初门】派驻一名卧底",
                TargetStr = "14_2_1",
                ToBuilding = 1,
                Award = "2_7000",
                NextId = "3800",
            }.AnalyzeData() as AffairTaskVo);

            // From here to the end of the chain, every Award is the empty string. This entry
            // closes chapter 2 at Chapter2 = 18.
            AffairTaskVoDic.Add("3800", new AffairTaskVo()
            {
                Key = "3800",
                Chapter1 = 2,
                Chapter2 = 18,
                Description = "",
                TargetDescription = "探索至【悬雾山】",
                TargetStr = "13_300_1",
                ToBuilding = 12,
                Award = "",
                NextId = "3900",
            }.AnalyzeData() as AffairTaskVo);

            // Opens chapter 3 with Chapter2 = 1, a 99__0 target, ToBuilding 0 and an empty Award.
            AffairTaskVoDic.Add("3900", new AffairTaskVo()
            {
                Key = "3900",
                Chapter1 = 3,
                Chapter2 = 1,
                Description = "",
                TargetDescription = "气运转盘解锁任务",
                TargetStr = "99__0",
                ToBuilding = 0,
                Award = "",
                NextId = "4000",
            }.AnalyzeData() as AffairTaskVo);

            // NextId 4100 is added much later, after 9700, so looking up 4100 before this method
            // returns would find nothing.
            AffairTaskVoDic.Add("4000", new AffairTaskVo()
            {
                Key = "4000",
                Chapter1 = 3,
                Chapter2 = 2,
                Description = "",
                TargetDescription = "转动一次气运转盘",
                TargetStr = "99__0",
                ToBuilding = 0,
                Award = "",
                NextId = "4100",
            }.AnalyzeData() as AffairTaskVo);

            // Its Chapter2 of 4 directly follows the 2 of 4000 in insertion order. Step 3 belongs
            // to 4100, which is inserted later.
            AffairTaskVoDic.Add("4200", new AffairTaskVo()
            {
                Key = "4200",
                Chapter1 = 3,
                Chapter2 = 4,
                Description = "",
                TargetDescription = "炼制一件【凡阶】衣服",
                TargetStr = "5_13_1",
                ToBuilding = 5,
                Award = "",
                NextId = "4300",
            }.AnalyzeData() as AffairTaskVo);

            // First of the 15_2_ series, raised to 11 in 7000 and to 21 in 11200. The 15_1_ series
            // appears in 4100, 8000 and 11500.
            AffairTaskVoDic.Add("4300", new AffairTaskVo()
            {
                Key = "4300",
                Chapter1 = 3,
                Chapter2 = 5,
                Description = "",
                TargetDescription = "将一名弟子炼丹熟练度提升至【凡阶二级炼丹师】",
                TargetStr = "15_2_2",
                ToBuilding = 4,
                Award = "",
                NextId = "4400",
            }.AnalyzeData() as AffairTaskVo);

            // Repeats the 3_106035_ prefix of 1700, with last part 2 for the two units asked for,
            // instead of 3.
            AffairTaskVoDic.Add("4400", new AffairTaskVo()
            {
                Key = "4400",
                Chapter1 = 3,
                Chapter2 = 6,
                Description = "",
                TargetDescription = "采集紫苏叶，精炼两份【紫苏泪•一品】",
                TargetStr = "3_106035_2",
                ToBuilding = 3,
                Award = "",
                NextId = "4500",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 4_300026_2 asks for two pills, with ToBuilding 4, at Chapter2 = 7 of
            // chapter 3.
            AffairTaskVoDic.Add("4500", new AffairTaskVo()
            {
                Key = "4500",
                Chapter1 = 3,
                Chapter2 = 7,
                Description = "",
                TargetDescription = "炼制两颗【赤血丹•一品】",
                TargetStr = "4_300026_2",
                ToBuilding = 4,
                Award = "",
                NextId = "4600",
            }.AnalyzeData() as AffairTaskVo);

            // 【门派大殿】 to level 9. Like every other hall upgrade (200, 500, 2700, 2800, 6700, 8900
            // and 11700), it uses ToBuilding 1 and the 1_1_ prefix.
            AffairTaskVoDic.Add("4600", new AffairTaskVo()
            {
                Key = "4600",
                Chapter1 = 3,
                Chapter2 = 8,
                Description = "",
                TargetDescription = "将【门派大殿】升至9级",
                TargetStr = "1_1_9",
                ToBuilding = 1,
                Award = "",
                NextId = "4700",
            }.AnalyzeData() as AffairTaskVo);

            // First 10__ entry, with an empty middle part. The tower tasks 8700, 10700 and 12500
            // raise the last part to 10, 20 and 30, in step with their texts.
            AffairTaskVoDic.Add("4700", new AffairTaskVo()
            {
                Key = "4700",
                Chapter1 = 3,
                Chapter2 = 9,
                Description = "",
                TargetDescription = "爬塔到第3层",
                TargetStr = "10__3",
                ToBuilding = 12,
                Award = "",
                NextId = "4800",
            }.AnalyzeData() as AffairTaskVo);

            // djNum step of chapter 3. NextId 4900 is inserted later, after both 8900 and 900.
            AffairTaskVoDic.Add("4800", new AffairTaskVo()
            {
                Key = "4800",
                Chapter1 = 3,
                Chapter2 = djNum,
                Description = "",
                TargetDescription = "将两名弟子提升到【筑基•圆满】",
                TargetStr = "2_20_2",
                ToBuilding = 1,
                Award = "",
                NextId = "4900",
            }.AnalyzeData() as AffairTaskVo);

            // Chapter2 is 12 here; step 11 belongs to 4900, which is added later. This is the
            // third 7_2_ entry, at 25.
            AffairTaskVoDic.Add("5000", new AffairTaskVo()
            {
                Key = "5000",
                Chapter1 = 3,
                Chapter2 = 12,
                Description = "",
                TargetDescription = "将一种法决升到25级",
                TargetStr = "7_2_25",
                ToBuilding = 1,
                Award = "",
                NextId = "5100",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 8_97_3 is the third stage of the series begun at 1300.
            AffairTaskVoDic.Add("5100", new AffairTaskVo()
            {
                Key = "5100",
                Chapter1 = 3,
                Chapter2 = 13,
                Description = "",
                TargetDescription = "将冷月断秋经提升到三重天",
                TargetStr = "8_97_3",
                ToBuilding = 1,
                Award = "",
                NextId = "5200",
            }.AnalyzeData() as AffairTaskVo);

            // The 6_2_ series counts the kinds collected: 3 here, 5 in 7800, 7 in 9900 and 9 in
            // 12300, each matching its text.
            AffairTaskVoDic.Add("5200", new AffairTaskVo()
            {
                Key = "5200",
                Chapter1 = 3,
                Chapter2 = 14,
                Description = "",
                TargetDescription = "收集三种不同的法决",
                TargetStr = "6_2_3",
                ToBuilding = 0,
                Award = "",
                NextId = "5300",
            }.AnalyzeData() as AffairTaskVo);

            // Pairs with the 6_2_ entry of 5200. The same counts 3, 5, 7 and 9 appear in 5300,
            // 7900, 10000 and 12400, all with ToBuilding 0.
            AffairTaskVoDic.Add("5300", new AffairTaskVo()
            {
                Key = "5300",
                Chapter1 = 3,
                Chapter2 = 15,
                Description = "",
                TargetDescription = "收集三种不同的功体",
                TargetStr = "6_1_3",
                ToBuilding = 0,
                Award = "",
                NextId = "5400",
            }.AnalyzeData() as AffairTaskVo);

            // 【闻贤楼】 to level 8, with ToBuilding 6 as in 1900. The last part of TargetStr is 8.
            AffairTaskVoDic.Add("5400", new AffairTaskVo()
            {
                Key = "5400",
                Chapter1 = 3,
                Chapter2 = 16,
                Description = "",
                TargetDescription = "将【闻贤楼】升至8级",
                TargetStr = "1_6_8",
                ToBuilding = 6,
                Award = "",
                NextId = "5500",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 16_100001_1 is identical to the one in 8500, whose text differs. The two
            // entries differ only in Key, Chapter fields, text and links.
            AffairTaskVoDic.Add("5500", new AffairTaskVo()
            {
                Key = "5500",
                Chapter1 = 3,
                Chapter2 = 17,
                Description = "",
                TargetDescription = "第一次人道印记任务 ",
                TargetStr = "16_100001_1",
                ToBuilding = 12,
                Award = "",
                NextId = "5600",
            }.AnalyzeData() as AffairTaskVo);

            // A 99__0 target with ToBuilding 6. It is the only 99-prefixed entry that uses that
            // value.
            AffairTaskVoDic.Add("5600", new AffairTaskVo()
            {
                Key = "5600",
                Chapter1 = 3,
                Chapter2 = 18,
                Description = "",
                TargetDescription = "招募一名弟子，并赋予【天赋】",
                TargetStr = "99__0",
                ToBuilding = 6,
                Award = "",
                NextId = "5700",
            }.AnalyzeData() as AffairTaskVo);

            // 【庚金谷】 to level 6, with ToBuilding 2 like 400 and 10100, and the 1_2_ prefix.
            AffairTaskVoDic.Add("5700", new AffairTaskVo()
            {
                Key = "5700",
                Chapter1 = 3,
                Chapter2 = 19,
                Description = "",
                TargetDescription = "将【庚金谷】升至6级",
                TargetStr = "1_2_6",
                ToBuilding = 2,
                Award = "",
                NextId = "5800",
            }.AnalyzeData() as AffairTaskVo);

            // 【渊火阁】 to level 7, with ToBuilding 5 like 1400, 8200 and 10200, and the 1_5_ prefix.
            AffairTaskVoDic.Add("5800", new AffairTaskVo()
            {
                Key = "5800",
                Chapter1 = 3,
                Chapter2 = 20,
                Description = "",
                TargetDescription = "将【渊火阁】升至7级",
                TargetStr = "1_5_7",
                ToBuilding = 5,
                Award = "",
                NextId = "5900",
            }.AnalyzeData() as AffairTaskVo);

            // Second 3_1030 refinement with ToBuilding 2, after 600's 3_103006_1. Entry 10300
            // follows with 3_103008_1.
            AffairTaskVoDic.Add("5900", new AffairTaskVo()
            {
                Key = "5900",
                Chapter1 = 3,
                Chapter2 = 21,
                Description = "",
                TargetDescription = "生产青钢，进行【青钢精】的精炼",
                TargetStr = "3_103007_1",
                ToBuilding = 2,
                Award = "",
                NextId = "6000",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 5_20_1 shares the middle part 20 with 11_20_1 in 8300. Both texts name
            // 【黄阶】 weapons.
            AffairTaskVoDic.Add("6000", new AffairTaskVo()
            {
                Key = "6000",
                Chapter1 = 3,
                Chapter2 = 22,
                Description = "",
                TargetDescription = "炼制一把【黄阶】武器",
                TargetStr = "5_20_1",
                ToBuilding = 5,
                Award = "",
                NextId = "6100",
            }.AnalyzeData() as AffairTaskVo);

            // 【丹炉】 to level 7 with ToBuilding 4. It follows 3100's level 4 in the same 1_4_
            // series.
            AffairTaskVoDic.Add("6100", new AffairTaskVo()
            {
                Key = "6100",
                Chapter1 = 3,
                Chapter2 = 23,
                Description = "",
                TargetDescription = "将【丹炉】升至7级",
                TargetStr = "1_4_7",
                ToBuilding = 4,
                Award = "",
                NextId = "6200",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 3_106021_2 sits between 3_106020_2 in 900 and 3_106022_2 in 11300. The
            // texts name 一品, 二品 and 三品 in that order.
            AffairTaskVoDic.Add("6200", new AffairTaskVo()
            {
                Key = "6200",
                Chapter1 = 3,
                Chapter2 = 24,
                Description = "",
                TargetDescription = "采集凝血草，精炼两枚【凝血晶•二品】",
                TargetStr = "3_106021_2",
                ToBuilding = 3,
                Award = "",
                NextId = "6300",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 4_300002_2 follows 4_300001_2 from 1000, with 二品 after 一品. Entry 11400
            // continues the series with 300003.
            AffairTaskVoDic.Add("6300", new AffairTaskVo()
            {
                Key = "6300",
                Chapter1 = 3,
                Chapter2 = 25,
                Description = "",
                TargetDescription = "炼制两颗【续生丹•二品】",
                TargetStr = "4_300002_2",
                ToBuilding = 4,
                Award = "",
                NextId = "6400",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 2_21_2 asks for two disciples. Entry 4900 uses 2_21_1 for one disciple at
            // the same stage.
            AffairTaskVoDic.Add("6400", new AffairTaskVo()
            {
                Key = "6400",
                Chapter1 = 3,
                Chapter2 = 26,
                Description = "",
                TargetDescription = "将两名弟子提升到【开光】境界",
                TargetStr = "2_21_2",
                ToBuilding = 1,
                Award = "",
                NextId = "6500",
            }.AnalyzeData() as AffairTaskVo);

            // Closes chapter 3 at Chapter2 = 27, the highest step number in the table. NextId 6600
            // opens chapter 4.
            AffairTaskVoDic.Add("6500", new AffairTaskVo()
            {
                Key = "6500",
                Chapter1 = 3,
                Chapter2 = 27,
                Description = "",
                TargetDescription = "探索至【三毒沙漠】",
                TargetStr = "13_101_1",
                ToBuilding = 12,
                Award = "",
                NextId = "6600",
            }.AnalyzeData() as AffairTaskVo);

            // Step 1 of chapter 4. 【聚灵阵】 to level 7, with ToBuilding 7 and TargetStr 1_7_7.
            AffairTaskVoDic.Add("6600", new AffairTaskVo()
            {
                Key = "6600",
                Chapter1 = 4,
                Chapter2 = 1,
                Description = "",
                TargetDescription = "将【聚灵阵】升至7级",
                TargetStr = "1_7_7",
                ToBuilding = 7,
                Award = "",
                NextId = "6700",
            }.AnalyzeData() as AffairTaskVo);

            // Hall to level 10 with TargetStr 1_1_10, which shows that the last part may run to
            // two digits.
            AffairTaskVoDic.Add("6700", new AffairTaskVo()
            {
                Key = "6700",
                Chapter1 = 4,
                Chapter2 = 2,
                Description = "",
                TargetDescription = "将【门派大殿】升至10级",
                TargetStr = "1_1_10",
                ToBuilding = 1,
                Award = "",
                NextId = "6800",
            }.AnalyzeData() as AffairTaskVo);

            // A 99__0 target with ToBuilding 0. Its text alone separates it from the other 99__0
            // tasks.
            AffairTaskVoDic.Add("6800", new AffairTaskVo()
            {
                Key = "6800",
                Chapter1 = 4,
                Chapter2 = 3,
                Description = "",
                TargetDescription = "根据排行榜内容，进行一次行动",
                TargetStr = "99__0",
                ToBuilding = 0,
                Award = "",
                NextId = "6900",
            }.AnalyzeData() as AffairTaskVo);

            // 【药园】 to level 6, with ToBuilding 3 and TargetStr 1_3_6.
            AffairTaskVoDic.Add("6900", new AffairTaskVo()
            {
                Key = "6900",
                Chapter1 = 4,
                Chapter2 = 4,
                Description = "",
                TargetDescription = "将【药园】升至6级",
                TargetStr = "1_3_6",
                ToBuilding = 3,
                Award = "",
                NextId = "7000",
            }.AnalyzeData() as AffairTaskVo);

            // The last part here is 11, against 2 in 4300. It rises with the rank the text names,
            // 黄阶一级 after 凡阶二级.
            AffairTaskVoDic.Add("7000", new AffairTaskVo()
            {
                Key = "7000",
                Chapter1 = 4,
                Chapter2 = 5,
                Description = "",
                TargetDescription = "将一名弟子炼丹熟练度提升至【黄阶一级炼丹师】",
                TargetStr = "15_2_11",
                ToBuilding = 4,
                Award = "",
                NextId = "7100",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 3_106026_2 with ToBuilding 3. Its last part 2 matches the two units in the
            // text.
            AffairTaskVoDic.Add("7100", new AffairTaskVo()
            {
                Key = "7100",
                Chapter1 = 4,
                Chapter2 = 6,
                Description = "",
                TargetDescription = "采集离天果，精炼两份【离天丝•二品】",
                TargetStr = "3_106026_2",
                ToBuilding = 3,
                Award = "",
                NextId = "7200",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 4_300012_2 for two pills, with ToBuilding 4, at Chapter2 = 7 of chapter 4.
            AffairTaskVoDic.Add("7200", new AffairTaskVo()
            {
                Key = "7200",
                Chapter1 = 4,
                Chapter2 = 7,
                Description = "",
                TargetDescription = "炼制两颗【九曲天问丹•二品】",
                TargetStr = "4_300012_2",
                ToBuilding = 4,
                Award = "",
                NextId = "7300",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 2_30_2 asks for two disciples at the stage the text names.
            AffairTaskVoDic.Add("7300", new AffairTaskVo()
            {
                Key = "7300",
                Chapter1 = 4,
                Chapter2 = 8,
                Description = "",
                TargetDescription = "将两名弟子提升到【开光•圆满】",
                TargetStr = "2_30_2",
                ToBuilding = 1,
                Award = "",
                NextId = "7400",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 2_31_1 asks for one disciple. Entry 8800 asks for two at the same stage
            // with 2_31_2.
            AffairTaskVoDic.Add("7400", new AffairTaskVo()
            {
                Key = "7400",
                Chapter1 = 4,
                Chapter2 = 9,
                Description = "",
                TargetDescription = "将一名弟子提升到【金丹】境界",
                TargetStr = "2_31_1",
                ToBuilding = 1,
                Award = "",
                NextId = "7500",
            }.AnalyzeData() as AffairTaskVo);

            // djNum step of chapter 4. TargetStr 9_3_1 appoints one disciple; 9600 uses 9_4_1 for
            // the next rank of appointment.
            AffairTaskVoDic.Add("7500", new AffairTaskVo()
            {
                Key = "7500",
                Chapter1 = 4,
                Chapter2 = djNum,
                Description = "",
                TargetDescription = "任命一名【亲传弟子】",
                TargetStr = "9_3_1",
                ToBuilding = 1,
                Award = "",
                NextId = "7600",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 7_2_35, the fourth step of the 7_2_ series after 5, 15 and 25.
            AffairTaskVoDic.Add("7600", new AffairTaskVo()
            {
                Key = "7600",
                Chapter1 = 4,
                Chapter2 = 11,
                Description = "",
                TargetDescription = "将一种法决升到35级",
                TargetStr = "7_2_35",
                ToBuilding = 1,
                Award = "",
                NextId = "7700",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 8_97_4, the fourth stage of the series begun at 1300.
            AffairTaskVoDic.Add("7700", new AffairTaskVo()
            {
                Key = "7700",
                Chapter1 = 4,
                Chapter2 = 12,
                Description = "",
                TargetDescription = "将[冷月断秋经]提升到四重天 ",
                TargetStr = "8_97_4",
                ToBuilding = 1,
                Award = "",
                NextId = "7800",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 6_2_5 counts five kinds, as the text says.
            AffairTaskVoDic.Add("7800", new AffairTaskVo()
            {
                Key = "7800",
                Chapter1 = 4,
                Chapter2 = 13,
                Description = "",
                TargetDescription = "收集五种不同的法决",
                TargetStr = "6_2_5",
                ToBuilding = 0,
                Award = "",
                NextId = "7900",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 6_1_5 counts five kinds and pairs with 7800.
            AffairTaskVoDic.Add("7900", new AffairTaskVo()
            {
                Key = "7900",
                Chapter1 = 4,
                Chapter2 = 14,
                Description = "",
                TargetDescription = "收集五种不同的功体",
                TargetStr = "6_1_5",
                ToBuilding = 0,
                Award = "",
                NextId = "8000",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 15_1_11 with ToBuilding 5. NextId 8100 is added only after 10000.
            AffairTaskVoDic.Add("8000", new AffairTaskVo()
            {
                Key = "8000",
                Chapter1 = 4,
                Chapter2 = 15,
                Description = "",
                TargetDescription = "将一名弟子炼器熟练度提升至【黄阶一级炼器师】",
                TargetStr = "15_1_11",
                ToBuilding = 5,
                Award = "",
                NextId = "8100",
            }.AnalyzeData() as AffairTaskVo);

            // Its Chapter2 of 17 follows 8000's 15 in insertion order. Step 16 is 8100, which is
            // inserted later.
            AffairTaskVoDic.Add("8200", new AffairTaskVo()
            {
                Key = "8200",
                Chapter1 = 4,
                Chapter2 = 17,
                Description = "",
                TargetDescription = "将【渊火阁】升至9级",
                TargetStr = "1_5_9",
                ToBuilding = 5,
                Award = "",
                NextId = "8300",
            }.AnalyzeData() as AffairTaskVo);

            // The only entry with the 11_ prefix. Its middle part 20 matches the one in 5_20_1
            // from 6000.
            AffairTaskVoDic.Add("8300", new AffairTaskVo()
            {
                Key = "8300",
                Chapter1 = 4,
                Chapter2 = 18,
                Description = "",
                TargetDescription = "对一件【黄阶】武器进行普通附魔",
                TargetStr = "11_20_1",
                ToBuilding = 5,
                Award = "",
                NextId = "8400",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 13_101_1 is identical to the one in 6500, while the texts differ.
            AffairTaskVoDic.Add("8400", new AffairTaskVo()
            {
                Key = "8400",
                Chapter1 = 4,
                Chapter2 = 19,
                Description = "",
                TargetDescription = "想办法进入【紫阳魔宗】",
                TargetStr = "13_101_1",
                ToBuilding = 12,
                Award = "",
                NextId = "8500",
            }.AnalyzeData() as AffairTaskVo);

            // Same TargetStr as 5500, 16_100001_1, with a different text and ToBuilding 12.
            AffairTaskVoDic.Add("8500", new AffairTaskVo()
            {
                Key = "8500",
                Chapter1 = 4,
                Chapter2 = 20,
                Description = "",
                TargetDescription = "完成一个【紫阳魔宗】的支线任务",
                TargetStr = "16_100001_1",
                ToBuilding = 12,
                Award = "",
                NextId = "8600",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 17__0 has an empty middle part. Entry 10500 uses the same string for three
            // kinds instead of two, so the count appears only in the text.
            AffairTaskVoDic.Add("8600", new AffairTaskVo()
            {
                Key = "8600",
                Chapter1 = 4,
                Chapter2 = 21,
                Description = "",
                TargetDescription = "收集两种不同的【人道印记】",
                TargetStr = "17__0",
                ToBuilding = 0,
                Award = "",
                NextId = "8700",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 10__10 is the second tower step, after 10__3 in 4700.
            AffairTaskVoDic.Add("8700", new AffairTaskVo()
            {
                Key = "8700",
                Chapter1 = 4,
                Chapter2 = 22,
                Description = "",
                TargetDescription = "爬塔到第10层",
                TargetStr = "10__10",
                ToBuilding = 12,
                Award = "",
                NextId = "8800",
            }.AnalyzeData() as AffairTaskVo);

            // Last step of chapter 4, at Chapter2 = 23. NextId 8900 starts chapter 5.
            AffairTaskVoDic.Add("8800", new AffairTaskVo()
            {
                Key = "8800",
                Chapter1 = 4,
                Chapter2 = 23,
                Description = "",
                TargetDescription = "将两名弟子提升到【金丹】境界",
                TargetStr = "2_31_2",
                ToBuilding = 1,
                Award = "",
                NextId = "8900",
            }.AnalyzeData() as AffairTaskVo);

            // Step 1 of chapter 5. Its NextId 9000 is inserted much later, after 11800.
            AffairTaskVoDic.Add("8900", new AffairTaskVo()
            {
                Key = "8900",
                Chapter1 = 5,
                Chapter2 = 1,
                Description = "",
                TargetDescription = "将【门派大殿】升至16级",
                TargetStr = "1_1_16",
                ToBuilding = 1,
                Award = "",
                NextId = "9000",
            }.AnalyzeData() as AffairTaskVo);

            // Inserted here, after 8900, although it is step 9 of chapter 1 between 800 and 1000.
            // It keeps chapter 1's Award of 2_2000. Because entries are found by key, its position
            // matters only to code that enumerates the dictionary.
            AffairTaskVoDic.Add("900", new AffairTaskVo()
            {
                Key = "900",
                Chapter1 = 1,
                Chapter2 = 9,
                Description = "",
                TargetDescription = "采集凝血草，精炼两枚【凝血晶•一品】",
                TargetStr = "3_106020_2",
                ToBuilding = 3,
                Award = "2_2000",
                NextId = "1000",
            }.AnalyzeData() as AffairTaskVo);

            // Step 11 of chapter 3, inserted late. Entry 4800 names it as NextId, and it names
            // 5000.
            AffairTaskVoDic.Add("4900", new AffairTaskVo()
            {
                Key = "4900",
                Chapter1 = 3,
                Chapter2 = 11,
                Description = "",
                TargetDescription = "将一名弟子提升到【开光】境界",
                TargetStr = "2_21_1",
                ToBuilding = 1,
                Award = "",
                NextId = "5000",
            }.AnalyzeData() as AffairTaskVo);

            // Step 3 of chapter 5. In insertion order it follows 900 and 4900; step 2 is 9000,
            // which is added later.
            AffairTaskVoDic.Add("9100", new AffairTaskVo()
            {
                Key = "9100",
                Chapter1 = 5,
                Chapter2 = 3,
                Description = "",
                TargetDescription = "将【丹炉】升至10级",
                TargetStr = "1_4_10",
                ToBuilding = 4,
                Award = "",
                NextId = "9200",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 3_106031_2 is one step above 3_106030_2 from 3200, with 二品 after 一品.
            AffairTaskVoDic.Add("9200", new AffairTaskVo()
            {
                Key = "9200",
                Chapter1 = 5,
                Chapter2 = 4,
                Description = "",
                TargetDescription = "采集麒麟果，精炼两份【麒麟露•二品】",
                TargetStr = "3_106031_2",
                ToBuilding = 3,
                Award = "",
                NextId = "9300",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 4_300017_2 is one step above 3300's 4_300016_2. NextId 9400 is among the
            // last three keys inserted.
            AffairTaskVoDic.Add("9300", new AffairTaskVo()
            {
                Key = "9300",
                Chapter1 = 5,
                Chapter2 = 5,
                Description = "",
                TargetDescription = "炼制两颗【寒玉洗心丹•二品】",
                TargetStr = "4_300017_2",
                ToBuilding = 4,
                Award = "",
                NextId = "9400",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 2_41_1 asks for one disciple. Entry 10900 asks for two at the same stage
            // with 2_41_2.
            AffairTaskVoDic.Add("9500", new AffairTaskVo()
            {
                Key = "9500",
                Chapter1 = 5,
                Chapter2 = 7,
                Description = "",
                TargetDescription = "将一名弟子提升到【元婴】境界",
                TargetStr = "2_41_1",
                ToBuilding = 1,
                Award = "",
                NextId = "9600",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 7_2_45, the fifth step of the 7_2_ series.
            AffairTaskVoDic.Add("9700", new AffairTaskVo()
            {
                Key = "9700",
                Chapter1 = 5,
                Chapter2 = 9,
                Description = "",
                TargetDescription = "将一种法决升到45级",
                TargetStr = "7_2_45",
                ToBuilding = 1,
                Award = "",
                NextId = "9800",
            }.AnalyzeData() as AffairTaskVo);

            // Step 3 of chapter 3, inserted late, between 9700 and 9800. Entry 4000 points here,
            // and this entry points to 4200.
            AffairTaskVoDic.Add("4100", new AffairTaskVo()
            {
                Key = "4100",
                Chapter1 = 3,
                Chapter2 = 3,
                Description = "",
                TargetDescription = "将一名弟子炼器熟练度提升至【凡阶二级炼器师】",
                TargetStr = "15_1_2",
                ToBuilding = 5,
                Award = "",
                NextId = "4200",
            }.AnalyzeData() as AffairTaskVo);

            // djNum step of chapter 5. TargetStr 8_97_5 is the last stage of the 8_97_ series.
            AffairTaskVoDic.Add("9800", new AffairTaskVo()
            {
                Key = "9800",
                Chapter1 = 5,
                Chapter2 = djNum,
                Description = "",
                TargetDescription = "将特冷月断秋经提升到五重天",
                TargetStr = "8_97_5",
                ToBuilding = 1,
                Award = "",
                NextId = "9900",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 6_2_7 counts seven kinds, as the text says.
            AffairTaskVoDic.Add("9900", new AffairTaskVo()
            {
                Key = "9900",
                Chapter1 = 5,
                Chapter2 = 11,
                Description = "",
                TargetDescription = "收集七种不同的法决",
                TargetStr = "6_2_7",
                ToBuilding = 0,
                Award = "",
                NextId = "10000",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 6_1_7 counts seven kinds and pairs with 9900.
            AffairTaskVoDic.Add("10000", new AffairTaskVo()
            {
                Key = "10000",
                Chapter1 = 5,
                Chapter2 = 12,
                Description = "",
                TargetDescription = "收集七种不同的功体",
                TargetStr = "6_1_7",
                ToBuilding = 0,
                Award = "",
                NextId = "10100",
            }.AnalyzeData() as AffairTaskVo);

            // Step 16 of chapter 4, inserted after 10000. Entry 8000 points here, and this entry
            // points to 8200.
            AffairTaskVoDic.Add("8100", new AffairTaskVo()
            {
                Key = "8100",
                Chapter1 = 4,
                Chapter2 = 16,
                Description = "",
                TargetDescription = "炼制一双【黄阶】鞋靴",
                TargetStr = "5_22_1",
                ToBuilding = 5,
                Award = "",
                NextId = "8200",
            }.AnalyzeData() as AffairTaskVo);

            // 【庚金谷】 to level 14 with ToBuilding 2. The last part of TargetStr is 14.
            AffairTaskVoDic.Add("10100", new AffairTaskVo()
            {
                Key = "10100",
                Chapter1 = 5,
                Chapter2 = 13,
                Description = "",
                TargetDescription = "将【庚金谷】升至14级",
                TargetStr = "1_2_14",
                ToBuilding = 2,
                Award = "",
                NextId = "10200",
            }.AnalyzeData() as AffairTaskVo);

            // 【渊火阁】 upgrade with ToBuilding 5, like the other 【渊火阁】 tasks 1400, 5800 and 8200.
            AffairTaskVoDic.Add("10200", new AffairTaskVo()
            {
                Key = "10200",
                Chapter1 = 5,
                Chapter2 = 14,
                Description = "",
                TargetDescription = "将【渊火阁】升至15级",
                TargetStr = "1_5_14",
                ToBuilding = 5,
                Award = "",
                NextId = "10300",
            }.AnalyzeData() as AffairTaskVo);

            // Third 3_1030 refinement, with ToBuilding 2 like 600 and 5900.
            AffairTaskVoDic.Add("10300", new AffairTaskVo()
            {
                Key = "10300",
                Chapter1 = 5,
                Chapter2 = 15,
                Description = "",
                TargetDescription = "生产玄铁，进行【玄铁精】的精炼",
                TargetStr = "3_103008_1",
                ToBuilding = 2,
                Award = "",
                NextId = "10400",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 5_30_1 names a 【玄阶】 weapon, following 5_10_1 in 700 and 5_20_1 in 6000.
            AffairTaskVoDic.Add("10400", new AffairTaskVo()
            {
                Key = "10400",
                Chapter1 = 5,
                Chapter2 = 16,
                Description = "",
                TargetDescription = "炼制一把【玄阶】武器",
                TargetStr = "5_30_1",
                ToBuilding = 5,
                Award = "",
                NextId = "10500",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 17__0 again, the same string as 8600. Only the text states the count of
            // three.
            AffairTaskVoDic.Add("10500", new AffairTaskVo()
            {
                Key = "10500",
                Chapter1 = 5,
                Chapter2 = 17,
                Description = "",
                TargetDescription = "收集三种不同的【人道印记】",
                TargetStr = "17__0",
                ToBuilding = 0,
                Award = "",
                NextId = "10600",
            }.AnalyzeData() as AffairTaskVo);

            // A 99__0 target with ToBuilding 0, in chapter 5 at step 18.
            AffairTaskVoDic.Add("10600", new AffairTaskVo()
            {
                Key = "10600",
                Chapter1 = 5,
                Chapter2 = 18,
                Description = "",
                TargetDescription = "大地图任务（暂定为学习搜魂任务）",
                TargetStr = "99__0",
                ToBuilding = 0,
                Award = "",
                NextId = "10700",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 10__20, the third tower step.
            AffairTaskVoDic.Add("10700", new AffairTaskVo()
            {
                Key = "10700",
                Chapter1 = 5,
                Chapter2 = 19,
                Description = "",
                TargetDescription = "爬塔到第20层",
                TargetStr = "10__20",
                ToBuilding = 12,
                Award = "",
                NextId = "10800",
            }.AnalyzeData() as AffairTaskVo);

            // 【聚灵阵】 to level 10, with ToBuilding 7 and TargetStr 1_7_10.
            AffairTaskVoDic.Add("10800", new AffairTaskVo()
            {
                Key = "10800",
                Chapter1 = 5,
                Chapter2 = 20,
                Description = "",
                TargetDescription = "将【聚灵阵】升至10级",
                TargetStr = "1_7_10",
                ToBuilding = 7,
                Award = "",
                NextId = "10900",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 2_41_2 asks for two disciples, following 9500's 2_41_1 for one.
            AffairTaskVoDic.Add("10900", new AffairTaskVo()
            {
                Key = "10900",
                Chapter1 = 5,
                Chapter2 = 21,
                Description = "",
                TargetDescription = "将两名弟子提升到【元婴】境界",
                TargetStr = "2_41_2",
                ToBuilding = 1,
                Award = "",
                NextId = "11000",
            }.AnalyzeData() as AffairTaskVo);

            // Closes chapter 5 at Chapter2 = 22 with a 13_ exploration target. NextId 11100 is
            // inserted later.
            AffairTaskVoDic.Add("11000", new AffairTaskVo()
            {
                Key = "11000",
                Chapter1 = 5,
                Chapter2 = 22,
                Description = "",
                TargetDescription = "探索至【九龙海】",
                TargetStr = "13_201_1",
                ToBuilding = 12,
                Award = "",
                NextId = "11100",
            }.AnalyzeData() as AffairTaskVo);

            // Step 2 of chapter 6, inserted before step 1. Entry 11100 comes only after 12000.
            AffairTaskVoDic.Add("11200", new AffairTaskVo()
            {
                Key = "11200",
                Chapter1 = 6,
                Chapter2 = 2,
                Description = "",
                TargetDescription = "将一名弟子炼丹熟练度提升至【玄阶一级炼丹师】",
                TargetStr = "15_2_21",
                ToBuilding = 4,
                Award = "",
                NextId = "11300",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 3_106022_2 is the third grade of the series from 900 and 6200.
            AffairTaskVoDic.Add("11300", new AffairTaskVo()
            {
                Key = "11300",
                Chapter1 = 6,
                Chapter2 = 3,
                Description = "",
                TargetDescription = "采集凝血草，精炼两枚【凝血晶•三品】",
                TargetStr = "3_106022_2",
                ToBuilding = 3,
                Award = "",
                NextId = "11400",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 4_300003_2 continues 1000's 300001 and 6300's 300002.
            AffairTaskVoDic.Add("11400", new AffairTaskVo()
            {
                Key = "11400",
                Chapter1 = 6,
                Chapter2 = 4,
                Description = "",
                TargetDescription = "炼制两颗【续生丹•三品】",
                TargetStr = "4_300003_2",
                ToBuilding = 4,
                Award = "",
                NextId = "11500",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 15_1_21 is the highest rank in the 15_1_ series, after 2 in 4100 and 11 in
            // 8000.
            AffairTaskVoDic.Add("11500", new AffairTaskVo()
            {
                Key = "11500",
                Chapter1 = 6,
                Chapter2 = 5,
                Description = "",
                TargetDescription = "将一名弟子炼器熟练度提升至【玄阶一级炼器师】",
                TargetStr = "15_1_21",
                ToBuilding = 2,
                Award = "",
                NextId = "11600",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 5_31_1, with middle part 31 and ToBuilding 5.
            AffairTaskVoDic.Add("11600", new AffairTaskVo()
            {
                Key = "11600",
                Chapter1 = 6,
                Chapter2 = 6,
                Description = "",
                TargetDescription = "炼制一件【玄阶】配饰",
                TargetStr = "5_31_1",
                ToBuilding = 5,
                Award = "",
                NextId = "11700",
            }.AnalyzeData() as AffairTaskVo);

            // Hall to level 20 with TargetStr 1_1_20, the highest hall level in the table.
            AffairTaskVoDic.Add("11700", new AffairTaskVo()
            {
                Key = "11700",
                Chapter1 = 6,
                Chapter2 = 7,
                Description = "",
                TargetDescription = "将【门派大殿】升至20级",
                TargetStr = "1_1_20",
                ToBuilding = 1,
                Award = "",
                NextId = "11800",
            }.AnalyzeData() as AffairTaskVo);

            // A 99__0 target with ToBuilding 0. NextId 11900 is the last key inserted.
            AffairTaskVoDic.Add("11800", new AffairTaskVo()
            {
                Key = "11800",
                Chapter1 = 6,
                Chapter2 = 8,
                Description = "",
                TargetDescription = "加入任意公会",
                TargetStr = "99__0",
                ToBuilding = 0,
                Award = "",
                NextId = "11900",
            }.AnalyzeData() as AffairTaskVo);

            // Step 2 of chapter 5, inserted between 11800 and 12100. Entry 8900 points here.
            AffairTaskVoDic.Add("9000", new AffairTaskVo()
            {
                Key = "9000",
                Chapter1 = 5,
                Chapter2 = 2,
                Description = "",
                TargetDescription = "异步PVP相关任务",
                TargetStr = "99__0",
                ToBuilding = 0,
                Award = "",
                NextId = "9100",
            }.AnalyzeData() as AffairTaskVo);

            // Inserted before 12000, which points to it. Its TargetStr 2_51_1 asks for one
            // disciple.
            AffairTaskVoDic.Add("12100", new AffairTaskVo()
            {
                Key = "12100",
                Chapter1 = 6,
                Chapter2 = 11,
                Description = "",
                TargetDescription = "将一名弟子提升到【分神】境界",
                TargetStr = "2_51_1",
                ToBuilding = 1,
                Award = "",
                NextId = "12200",
            }.AnalyzeData() as AffairTaskVo);

            // djNum step of chapter 6. TargetStr 2_50_2 asks for two disciples.
            AffairTaskVoDic.Add("12000", new AffairTaskVo()
            {
                Key = "12000",
                Chapter1 = 6,
                Chapter2 = djNum,
                Description = "",
                TargetDescription = "将两名弟子提升到【元婴•圆满】",
                TargetStr = "2_50_2",
                ToBuilding = 1,
                Award = "",
                NextId = "12100",
            }.AnalyzeData() as AffairTaskVo);

            // Step 1 of chapter 6, inserted late. Entry 11000 points here.
            AffairTaskVoDic.Add("11100", new AffairTaskVo()
            {
                Key = "11100",
                Chapter1 = 6,
                Chapter2 = 1,
                Description = "",
                TargetDescription = "将【药园】升至10级",
                TargetStr = "1_3_10",
                ToBuilding = 3,
                Award = "",
                NextId = "11200",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 7_2_55, the last step of the 7_2_ series.
            AffairTaskVoDic.Add("12200", new AffairTaskVo()
            {
                Key = "12200",
                Chapter1 = 6,
                Chapter2 = 12,
                Description = "",
                TargetDescription = "将一种法决升到55级",
                TargetStr = "7_2_55",
                ToBuilding = 1,
                Award = "",
                NextId = "12300",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 6_2_9 counts nine kinds, the largest count in the 6_2_ series.
            AffairTaskVoDic.Add("12300", new AffairTaskVo()
            {
                Key = "12300",
                Chapter1 = 6,
                Chapter2 = 13,
                Description = "",
                TargetDescription = "收集九种不同的法决",
                TargetStr = "6_2_9",
                ToBuilding = 0,
                Award = "",
                NextId = "12400",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 6_1_9 counts nine kinds and pairs with 12300.
            AffairTaskVoDic.Add("12400", new AffairTaskVo()
            {
                Key = "12400",
                Chapter1 = 6,
                Chapter2 = 14,
                Description = "",
                TargetDescription = "收集九种不同的功体",
                TargetStr = "6_1_9",
                ToBuilding = 0,
                Award = "",
                NextId = "12500",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 10__30, the last tower step.
            AffairTaskVoDic.Add("12500", new AffairTaskVo()
            {
                Key = "12500",
                Chapter1 = 6,
                Chapter2 = 15,
                Description = "",
                TargetDescription = "爬塔到第30层",
                TargetStr = "10__30",
                ToBuilding = 12,
                Award = "",
                NextId = "12600",
            }.AnalyzeData() as AffairTaskVo);

            // 【聚灵阵】 to level 20, with ToBuilding 7.
            AffairTaskVoDic.Add("12600", new AffairTaskVo()
            {
                Key = "12600",
                Chapter1 = 6,
                Chapter2 = 16,
                Description = "",
                TargetDescription = "将【聚灵阵】升至20级",
                TargetStr = "1_7_20",
                ToBuilding = 7,
                Award = "",
                NextId = "12700",
            }.AnalyzeData() as AffairTaskVo);

            // The only entry with an empty NextId, so the chain ends here after the 127th task.
            AffairTaskVoDic.Add("12700", new AffairTaskVo()
            {
                Key = "12700",
                Chapter1 = 6,
                Chapter2 = 17,
                Description = "",
                TargetDescription = "将【闻贤楼】升至15级",
                TargetStr = "1_6_15",
                ToBuilding = 6,
                Award = "",
                NextId = "",
            }.AnalyzeData() as AffairTaskVo);

            // Step 6 of chapter 5, among the last three entries inserted. Entry 9300 points here.
            AffairTaskVoDic.Add("9400", new AffairTaskVo()
            {
                Key = "9400",
                Chapter1 = 5,
                Chapter2 = 6,
                Description = "",
                TargetDescription = "将两名弟子提升到【金丹•圆满】",
                TargetStr = "2_40_2",
                ToBuilding = 1,
                Award = "",
                NextId = "9500",
            }.AnalyzeData() as AffairTaskVo);

            // TargetStr 9_4_1 follows 7500's 9_3_1. Entry 9500 points here.
            AffairTaskVoDic.Add("9600", new AffairTaskVo()
            {
                Key = "9600",
                Chapter1 = 5,
                Chapter2 = 8,
                Description = "",
                TargetDescription = "任命一名【首席弟子】",
                TargetStr = "9_4_1",
                ToBuilding = 1,
                Award = "",
                NextId = "9700",
            }.AnalyzeData() as AffairTaskVo);

            // The last Add. After it, every NextId except the one in 12700 resolves to a key in
            // the dictionary.
            AffairTaskVoDic.Add("11900", new AffairTaskVo()
            {
                Key = "11900",
                Chapter1 = 6,
                Chapter2 = 9,
                Description = "",
                TargetDescription = "完成任意一个公会任务",
                TargetStr = "99__0",
                ToBuilding = 0,
                Award = "",
                NextId = "12000",
            }.AnalyzeData() as AffairTaskVo);

            // Runs only after every Add has completed. An exception from any Add or AnalyzeData
            // call skips this line.
            DebugTest.Print("加载配置AffairTaskVo");
        }
    }
}
