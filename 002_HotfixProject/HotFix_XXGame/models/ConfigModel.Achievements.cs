/*
 * Fills the achievement table held in ConfigModel's AchievementDic with fixed rows written inline,
 * so nothing is read from a file at run time. InitData_Achievement is the single entry point: it
 * makes one Achievement per key, sets every field from literals, and adds it under that same key,
 * then prints a load message. Stage and award lists are written as '_'-separated strings and
 * turned into the Achievement fields by the XmlToIntArr1 extension from HotFix_XXGame.unitls, with
 * '_' passed as the separator. The method only adds, so AchievementDic must not already hold any
 * of these keys when it runs.
 */
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;

namespace HotFix_XXGame.models
{
    public partial class ConfigModel : MVCSModel
    {
        /// <summary>
        /// Adds 102 rows, keys 20001 to 20106, with 20025, 20026, 20100 and 20101 never added. In
        /// every row the Add key equals the Key field, so a lookup by key and the row's own Key
        /// agree. Each key is added once here. A second call on a dictionary that still holds them
        /// would hit a key that is already present on the first Add, so clear the dictionary or
        /// guard the call before running this again.
        /// </summary>
        public void InitData_Achievement()
        {
            // Row layout used throughout: the string given to m_achievementStage and the one given
            // to m_award always hold the same number of '_'-separated segments, and the stage
            // segments rise from left to right. Here "15_35_50" and "5_50_100" both have three
            // segments, so the stage segment 50 sits at the same third position as the award
            // segment 100. Keep that pairing when editing a row.
            AchievementDic.Add(20001, new Achievement() { Key = 20001, m_type = 0, m_name = "大殿升级", m_des = "门派大殿达到_级", m_achievementStage = "15_35_50".XmlToIntArr1('_'), m_award = "5_50_100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20002, new Achievement() { Key = 20002, m_type = 0, m_name = "聚灵阵升级", m_des = "聚灵阵达到_级", m_achievementStage = "15_35_50".XmlToIntArr1('_'), m_award = "5_50_100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20003, new Achievement() { Key = 20003, m_type = 0, m_name = "闻贤楼升级", m_des = "闻贤楼达到_级", m_achievementStage = "15_35_50".XmlToIntArr1('_'), m_award = "5_50_100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20004, new Achievement() { Key = 20004, m_type = 0, m_name = "护山大阵升级", m_des = "护山大阵达到_级", m_achievementStage = "15_35_50".XmlToIntArr1('_'), m_award = "5_50_100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20005, new Achievement() { Key = 20005, m_type = 0, m_name = "庚金谷升级", m_des = "庚金谷达到_级", m_achievementStage = "15_35_50".XmlToIntArr1('_'), m_award = "5_50_100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20006, new Achievement() { Key = 20006, m_type = 0, m_name = "药园升级", m_des = "药园达到_级", m_achievementStage = "15_35_50".XmlToIntArr1('_'), m_award = "5_50_100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20007, new Achievement() { Key = 20007, m_type = 0, m_name = "丹炉升级", m_des = "丹炉达到_级", m_achievementStage = "15_35_50".XmlToIntArr1('_'), m_award = "5_50_100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20008, new Achievement() { Key = 20008, m_type = 0, m_name = "渊火阁升级", m_des = "渊火阁达到_级", m_achievementStage = "15_35_50".XmlToIntArr1('_'), m_award = "5_50_100".XmlToIntArr1('_'), m_negative = 0 });
            // Rows 20001 to 20008 share the stage string "15_35_50". From this row on the stage
            // lists differ while the award list stays "5_50_100". The line also ends in trailing
            // spaces, which change nothing.
            AchievementDic.Add(20009, new Achievement() { Key = 20009, m_type = 0, m_name = "大阵防护", m_des = "开启_次防御大阵", m_achievementStage = "50_150_500".XmlToIntArr1('_'), m_award = "5_50_100".XmlToIntArr1('_'), m_negative = 0 });           
            // The '_' inside m_des is plain text. Nothing in this method fills it in or ties it to
            // the stage numbers.
            AchievementDic.Add(20010, new Achievement() { Key = 20010, m_type = 0, m_name = "材料精炼", m_des = "完成_次精炼", m_achievementStage = "10_100_500".XmlToIntArr1('_'), m_award = "5_50_100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20011, new Achievement() { Key = 20011, m_type = 0, m_name = "丹药炼制", m_des = "炼制_颗丹药", m_achievementStage = "10_100_500".XmlToIntArr1('_'), m_award = "5_50_100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20012, new Achievement() { Key = 20012, m_type = 0, m_name = "武器炼制·剑", m_des = "炼制_把剑类武器", m_achievementStage = "10_50_200".XmlToIntArr1('_'), m_award = "5_50_100".XmlToIntArr1('_'), m_negative = 0 });
            // Stage lists vary in their upper values: here they run 10, 30, 150, while row 20012
            // above runs 10, 50, 200. Only the segment count has to match the award list.
            AchievementDic.Add(20013, new Achievement() { Key = 20013, m_type = 0, m_name = "武器炼制·刀", m_des = "炼制_把刀类武器", m_achievementStage = "10_30_150".XmlToIntArr1('_'), m_award = "5_50_100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20014, new Achievement() { Key = 20014, m_type = 0, m_name = "武器炼制·扇", m_des = "炼制_把扇类武器", m_achievementStage = "10_30_150".XmlToIntArr1('_'), m_award = "5_50_100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20015, new Achievement() { Key = 20015, m_type = 0, m_name = "装备炼制·衣服", m_des = "炼制_件衣服", m_achievementStage = "10_60_250".XmlToIntArr1('_'), m_award = "5_50_100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20016, new Achievement() { Key = 20016, m_type = 0, m_name = "装备炼制·鞋", m_des = "炼制_双鞋类物品", m_achievementStage = "10_60_250".XmlToIntArr1('_'), m_award = "5_50_100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20017, new Achievement() { Key = 20017, m_type = 0, m_name = "装备炼制·配饰", m_des = "炼制_件配饰", m_achievementStage = "10_60_250".XmlToIntArr1('_'), m_award = "5_50_100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20018, new Achievement() { Key = 20018, m_type = 0, m_name = "能工巧匠", m_des = "进行_种不同名称装备的炼制", m_achievementStage = "10_30_90".XmlToIntArr1('_'), m_award = "5_50_100".XmlToIntArr1('_'), m_negative = 0 });
            // Rows 20018, 20019 and 20020 all use the same m_name, so m_name cannot tell rows
            // apart. Only the key is unique. This row and 20020 are single-segment ("100" against
            // "100" here, "100" against "500" next) and set m_negative to 1, unlike their
            // neighbours.
            AchievementDic.Add(20019, new Achievement() { Key = 20019, m_type = 0, m_name = "能工巧匠", m_des = "炼制法宝失败_次", m_achievementStage = "100".XmlToIntArr1('_'), m_award = "100".XmlToIntArr1('_'), m_negative = 1 });
            AchievementDic.Add(20020, new Achievement() { Key = 20020, m_type = 0, m_name = "能工巧匠", m_des = "炼制神器失败_次", m_achievementStage = "100".XmlToIntArr1('_'), m_award = "500".XmlToIntArr1('_'), m_negative = 1 });
            AchievementDic.Add(20021, new Achievement() { Key = 20021, m_type = 0, m_name = "装备重铸", m_des = "进行_次重铸", m_achievementStage = "10_100_500".XmlToIntArr1('_'), m_award = "5_50_100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20022, new Achievement() { Key = 20022, m_type = 0, m_name = "符咒绘制", m_des = "绘制_张符咒", m_achievementStage = "10_100_300".XmlToIntArr1('_'), m_award = "5_50_100".XmlToIntArr1('_'), m_negative = 0 });
            // Row with two segments ("3_6" against "50_100"), showing that the segment count
            // changes from row to row. Code reading these arrays must take the length from the
            // array itself and not assume three.
            AchievementDic.Add(20023, new Achievement() { Key = 20023, m_type = 0, m_name = "附魔种类", m_des = "完成_种附魔", m_achievementStage = "3_6".XmlToIntArr1('_'), m_award = "50_100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20024, new Achievement() { Key = 20024, m_type = 0, m_name = "附魔次数", m_des = "进行_次附魔", m_achievementStage = "10_100_500".XmlToIntArr1('_'), m_award = "5_50_100".XmlToIntArr1('_'), m_negative = 0 });
            // Keys 20025 and 20026 are skipped, so code that walks keys by counting up from 20001
            // will miss them. This row is one of only three whose m_des has no '_'. Like the other
            // two, 20102 and 20103, its stage list is the single value "1".
            AchievementDic.Add(20027, new Achievement() { Key = 20027, m_type = 0, m_name = "弟子入驻", m_des = "所有建筑弟子入驻满员", m_achievementStage = "1".XmlToIntArr1('_'), m_award = "100".XmlToIntArr1('_'), m_negative = 0 });
            // m_type changes from 0 to 1 here. The type values do not follow key order, though:
            // type 1 also appears again at 20064 and 20065 among type-2 rows, and type 0 returns
            // at 20104. To select by type, filter on m_type rather than on a key range.
            AchievementDic.Add(20028, new Achievement() { Key = 20028, m_type = 1, m_name = "招募弟子", m_des = "进行_次弟子招募", m_achievementStage = "10_50_100".XmlToIntArr1('_'), m_award = "5_50_100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20029, new Achievement() { Key = 20029, m_type = 1, m_name = "神妒鬼羡", m_des = "招募_位资质为神妒鬼羡的弟子", m_achievementStage = "5_10".XmlToIntArr1('_'), m_award = "50_100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20030, new Achievement() { Key = 20030, m_type = 1, m_name = "绝世无双", m_des = "招募_位资质为绝世无双的弟子", m_achievementStage = "5_10".XmlToIntArr1('_'), m_award = "100_100".XmlToIntArr1('_'), m_negative = 0 });
            // The longest lists so far: four segments on each side, "5_10_20_30" against
            // "5_50_100_100". Award segments may repeat a value while the stage segments still
            // rise.
            AchievementDic.Add(20031, new Achievement() { Key = 20031, m_type = 1, m_name = "人才济济", m_des = "所有招募弟子拥有_种不同天赋", m_achievementStage = "5_10_20_30".XmlToIntArr1('_'), m_award = "5_50_100_100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20032, new Achievement() { Key = 20032, m_type = 1, m_name = "弟子刷新", m_des = "刷新_次弟子招募", m_achievementStage = "10_100_500".XmlToIntArr1('_'), m_award = "5_50_100".XmlToIntArr1('_'), m_negative = 0 });
            // Rows 20033 to 20041 keep the stage "4" and the m_name unchanged. Only m_des and the
            // single award segment differ, rising from 20 to 300 across the run, with 100 repeated
            // at 20039 and 20040.
            AchievementDic.Add(20033, new Achievement() { Key = 20033, m_type = 1, m_name = "境界提升", m_des = "有_位弟子达到筑基境界", m_achievementStage = "4".XmlToIntArr1('_'), m_award = "20".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20034, new Achievement() { Key = 20034, m_type = 1, m_name = "境界提升", m_des = "有_位弟子达到开光境界", m_achievementStage = "4".XmlToIntArr1('_'), m_award = "30".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20035, new Achievement() { Key = 20035, m_type = 1, m_name = "境界提升", m_des = "有_位弟子达到金丹境界", m_achievementStage = "4".XmlToIntArr1('_'), m_award = "40".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20036, new Achievement() { Key = 20036, m_type = 1, m_name = "境界提升", m_des = "有_位弟子达到元婴境界", m_achievementStage = "4".XmlToIntArr1('_'), m_award = "50".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20037, new Achievement() { Key = 20037, m_type = 1, m_name = "境界提升", m_des = "有_位弟子达到分神境界", m_achievementStage = "4".XmlToIntArr1('_'), m_award = "60".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20038, new Achievement() { Key = 20038, m_type = 1, m_name = "境界提升", m_des = "有_位弟子达到合体境界", m_achievementStage = "4".XmlToIntArr1('_'), m_award = "70".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20039, new Achievement() { Key = 20039, m_type = 1, m_name = "境界提升", m_des = "有_位弟子达到洞虚境界", m_achievementStage = "4".XmlToIntArr1('_'), m_award = "100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20040, new Achievement() { Key = 20040, m_type = 1, m_name = "境界提升", m_des = "有_位弟子达到大乘境界", m_achievementStage = "4".XmlToIntArr1('_'), m_award = "100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20041, new Achievement() { Key = 20041, m_type = 1, m_name = "境界提升", m_des = "有_位弟子达到渡劫境界", m_achievementStage = "4".XmlToIntArr1('_'), m_award = "300".XmlToIntArr1('_'), m_negative = 0 });
            // Two-segment row with m_negative set to 1. It is the only row flagged this way that
            // has more than one stage segment ("100_300" against "100_300").
            AchievementDic.Add(20042, new Achievement() { Key = 20042, m_type = 1, m_name = "天雷滚滚", m_des = "突破失败累计_次", m_achievementStage = "100_300".XmlToIntArr1('_'), m_award = "100_300".XmlToIntArr1('_'), m_negative = 1 });
            AchievementDic.Add(20043, new Achievement() { Key = 20043, m_type = 1, m_name = "职位任命", m_des = "进行_次职位任命", m_achievementStage = "10".XmlToIntArr1('_'), m_award = "50".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20044, new Achievement() { Key = 20044, m_type = 1, m_name = "职位调整", m_des = "进行_次职位调整", m_achievementStage = "10".XmlToIntArr1('_'), m_award = "50".XmlToIntArr1('_'), m_negative = 0 });
            // Rows 20045 to 20052 are single-stage with stage "1" and come in two runs of four
            // that share an m_name within each run. Their awards climb 5, 50, 100, 100 in both
            // runs.
            AchievementDic.Add(20045, new Achievement() { Key = 20045, m_type = 1, m_name = "炼丹大师", m_des = "拥有_位黄阶炼丹师", m_achievementStage = "1".XmlToIntArr1('_'), m_award = "5".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20046, new Achievement() { Key = 20046, m_type = 1, m_name = "炼丹大师", m_des = "拥有_位玄阶炼丹师", m_achievementStage = "1".XmlToIntArr1('_'), m_award = "50".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20047, new Achievement() { Key = 20047, m_type = 1, m_name = "炼丹大师", m_des = "拥有_位地阶炼丹师", m_achievementStage = "1".XmlToIntArr1('_'), m_award = "100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20048, new Achievement() { Key = 20048, m_type = 1, m_name = "炼丹大师", m_des = "拥有_位天阶炼丹师", m_achievementStage = "1".XmlToIntArr1('_'), m_award = "100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20049, new Achievement() { Key = 20049, m_type = 1, m_name = "炼器大师", m_des = "拥有_位黄阶炼器师", m_achievementStage = "1".XmlToIntArr1('_'), m_award = "5".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20050, new Achievement() { Key = 20050, m_type = 1, m_name = "炼器大师", m_des = "拥有_位玄阶炼器师", m_achievementStage = "1".XmlToIntArr1('_'), m_award = "50".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20051, new Achievement() { Key = 20051, m_type = 1, m_name = "炼器大师", m_des = "拥有_位地阶炼器师", m_achievementStage = "1".XmlToIntArr1('_'), m_award = "100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20052, new Achievement() { Key = 20052, m_type = 1, m_name = "炼器大师", m_des = "拥有_位天阶炼器师", m_achievementStage = "1".XmlToIntArr1('_'), m_award = "100".XmlToIntArr1('_'), m_negative = 0 });
            // Rows 20053 to 20060 all use the stage "5_10". Only the two-segment award changes,
            // doubling or more from one row to the next in each run of four (10_50, 50_100,
            // 100_200, 200_500).
            AchievementDic.Add(20053, new Achievement() { Key = 20053, m_type = 1, m_name = "功法修炼·黄", m_des = "有_种黄阶功法修炼至满层", m_achievementStage = "5_10".XmlToIntArr1('_'), m_award = "10_50".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20054, new Achievement() { Key = 20054, m_type = 1, m_name = "功法修炼·玄", m_des = "有_种玄阶功法修炼至满层", m_achievementStage = "5_10".XmlToIntArr1('_'), m_award = "50_100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20055, new Achievement() { Key = 20055, m_type = 1, m_name = "功法修炼·地", m_des = "有_种地阶功法修炼至满层", m_achievementStage = "5_10".XmlToIntArr1('_'), m_award = "100_200".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20056, new Achievement() { Key = 20056, m_type = 1, m_name = "功法修炼·天", m_des = "有_种天阶功法修炼至满层", m_achievementStage = "5_10".XmlToIntArr1('_'), m_award = "200_500".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20057, new Achievement() { Key = 20057, m_type = 1, m_name = "功体修炼·黄", m_des = "有_种黄阶功体修炼至满重", m_achievementStage = "5_10".XmlToIntArr1('_'), m_award = "10_50".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20058, new Achievement() { Key = 20058, m_type = 1, m_name = "功体修炼·玄", m_des = "有_种玄阶功体修炼至满重", m_achievementStage = "5_10".XmlToIntArr1('_'), m_award = "50_100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20059, new Achievement() { Key = 20059, m_type = 1, m_name = "功体修炼·地", m_des = "有_种地阶功体修炼至满重", m_achievementStage = "5_10".XmlToIntArr1('_'), m_award = "100_200".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20060, new Achievement() { Key = 20060, m_type = 1, m_name = "功体修炼·天", m_des = "有_种天阶功体修炼至满重", m_achievementStage = "5_10".XmlToIntArr1('_'), m_award = "200_500".XmlToIntArr1('_'), m_negative = 0 });
            // First type-2 row and the longest list in the table: five segments on each side,
            // "30_100_300_500_1000" against "5_50_100_100_300". Any code with a fixed-size stage
            // buffer must allow at least five.
            AchievementDic.Add(20061, new Achievement() { Key = 20061, m_type = 2, m_name = "克敌制胜", m_des = "赢得_场战斗", m_achievementStage = "30_100_300_500_1000".XmlToIntArr1('_'), m_award = "5_50_100_100_300".XmlToIntArr1('_'), m_negative = 0 });
            // The stage list here starts at 1, not at the 10 or higher used by most multi-stage
            // rows, so the first stage can be met by a single occurrence.
            AchievementDic.Add(20062, new Achievement() { Key = 20062, m_type = 2, m_name = "使用符咒数量", m_des = "在历次战斗中使用_次符咒", m_achievementStage = "1_60_300".XmlToIntArr1('_'), m_award = "5_50_100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20063, new Achievement() { Key = 20063, m_type = 2, m_name = "使用符咒种类", m_des = "在历次战斗中使用过_种符咒", m_achievementStage = "3_10".XmlToIntArr1('_'), m_award = "50_100".XmlToIntArr1('_'), m_negative = 0 });
            // m_type returns to 1 for this row and the next, between type-2 rows. This is why type
            // cannot be inferred from the key's position.
            AchievementDic.Add(20064, new Achievement() { Key = 20064, m_type = 1, m_name = "丹药服食", m_des = "弟子共服食过_颗丹药", m_achievementStage = "10_100_200_300_500".XmlToIntArr1('_'), m_award = "5_50_100_100_300".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20065, new Achievement() { Key = 20065, m_type = 1, m_name = "云游四方", m_des = "进行_次云游", m_achievementStage = "10_80_300".XmlToIntArr1('_'), m_award = "5_50_100".XmlToIntArr1('_'), m_negative = 0 });
            // Two-segment row with award "30_100". From here up to 20099, every row has m_type 2.
            AchievementDic.Add(20066, new Achievement() { Key = 20066, m_type = 2, m_name = "卧底门派数", m_des = "在_个门派安插过卧底", m_achievementStage = "3_7".XmlToIntArr1('_'), m_award = "30_100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20067, new Achievement() { Key = 20067, m_type = 2, m_name = "卧底弟子数", m_des = "累计安插_个卧底", m_achievementStage = "10_60_300".XmlToIntArr1('_'), m_award = "5_50_100".XmlToIntArr1('_'), m_negative = 0 });
            // Rows 20068 to 20075 share an m_name and the stage "3". Their single award segment
            // rises from 30 to 300, with 100 repeated at 20073 and 20074.
            AchievementDic.Add(20068, new Achievement() { Key = 20068, m_type = 2, m_name = "卧底之王", m_des = "有_名卧底成为他派精英弟子", m_achievementStage = "3".XmlToIntArr1('_'), m_award = "30".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20069, new Achievement() { Key = 20069, m_type = 2, m_name = "卧底之王", m_des = "有_名卧底成为他派亲传弟子", m_achievementStage = "3".XmlToIntArr1('_'), m_award = "40".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20070, new Achievement() { Key = 20070, m_type = 2, m_name = "卧底之王", m_des = "有_名卧底成为他派首席弟子", m_achievementStage = "3".XmlToIntArr1('_'), m_award = "50".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20071, new Achievement() { Key = 20071, m_type = 2, m_name = "卧底之王", m_des = "有_名卧底成为他派执事", m_achievementStage = "3".XmlToIntArr1('_'), m_award = "60".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20072, new Achievement() { Key = 20072, m_type = 2, m_name = "卧底之王", m_des = "有_名卧底成为他派首座", m_achievementStage = "3".XmlToIntArr1('_'), m_award = "70".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20073, new Achievement() { Key = 20073, m_type = 2, m_name = "卧底之王", m_des = "有_名卧底成为他派供奉", m_achievementStage = "3".XmlToIntArr1('_'), m_award = "100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20074, new Achievement() { Key = 20074, m_type = 2, m_name = "卧底之王", m_des = "有_名卧底成为他派护法", m_achievementStage = "3".XmlToIntArr1('_'), m_award = "100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20075, new Achievement() { Key = 20075, m_type = 2, m_name = "卧底之王", m_des = "有_名卧底成为他派长老", m_achievementStage = "3".XmlToIntArr1('_'), m_award = "300".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20076, new Achievement() { Key = 20076, m_type = 2, m_name = "卧底行动", m_des = "累计进行_次卧底行动", m_achievementStage = "10_60_300".XmlToIntArr1('_'), m_award = "5_50_100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20077, new Achievement() { Key = 20077, m_type = 2, m_name = "秘籍偷取", m_des = "成功偷取_次秘籍残页", m_achievementStage = "30_60_150".XmlToIntArr1('_'), m_award = "5_50_100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20078, new Achievement() { Key = 20078, m_type = 2, m_name = "秘籍偷取·天", m_des = "成功偷取_次天阶秘籍残页", m_achievementStage = "1_20_50".XmlToIntArr1('_'), m_award = "5_100_500".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20079, new Achievement() { Key = 20079, m_type = 2, m_name = "资源偷取", m_des = "成功偷取_次资源", m_achievementStage = "30_60_150".XmlToIntArr1('_'), m_award = "5_50_100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20080, new Achievement() { Key = 20080, m_type = 2, m_name = "弟子策反", m_des = "成功进行_次策反", m_achievementStage = "10_30_100_200".XmlToIntArr1('_'), m_award = "5_50_100_100".XmlToIntArr1('_'), m_negative = 0 });
            // This row and the next are single-stage ("1" against "100"). Their m_des strings
            // contain quoted text as well as the '_' character, and this method does not touch
            // either.
            AchievementDic.Add(20081, new Achievement() { Key = 20081, m_type = 2, m_name = "弟子策反·神", m_des = "成功策反_名资质为“神妒鬼羡”弟子", m_achievementStage = "1".XmlToIntArr1('_'), m_award = "100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20082, new Achievement() { Key = 20082, m_type = 2, m_name = "弟子策反·绝", m_des = "成功策反_名资质为“绝世无双”弟子", m_achievementStage = "1".XmlToIntArr1('_'), m_award = "100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20083, new Achievement() { Key = 20083, m_type = 2, m_name = "起死回生", m_des = "复活_名弟子", m_achievementStage = "1_10_100".XmlToIntArr1('_'), m_award = "5_50_100".XmlToIntArr1('_'), m_negative = 0 });
            // m_negative is 1 here and on 20086 and 20087. Those three rows have single segments
            // ("50" or "100" against "100").
            AchievementDic.Add(20084, new Achievement() { Key = 20084, m_type = 2, m_name = "魂归九幽", m_des = "永久死亡_名弟子", m_achievementStage = "50".XmlToIntArr1('_'), m_award = "100".XmlToIntArr1('_'), m_negative = 1 });
            AchievementDic.Add(20085, new Achievement() { Key = 20085, m_type = 2, m_name = "醍醐灌顶", m_des = "进行_次弟子间传功", m_achievementStage = "1".XmlToIntArr1('_'), m_award = "50".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20086, new Achievement() { Key = 20086, m_type = 2, m_name = "逐出师门", m_des = "逐出_名弟子", m_achievementStage = "100".XmlToIntArr1('_'), m_award = "100".XmlToIntArr1('_'), m_negative = 1 });
            AchievementDic.Add(20087, new Achievement() { Key = 20087, m_type = 2, m_name = "废除修为", m_des = "废除_名弟子修为", m_achievementStage = "100".XmlToIntArr1('_'), m_award = "100".XmlToIntArr1('_'), m_negative = 1 });
            // This row and 20089 have identical stage and award lists ("1_3_7" against "5_50_100")
            // and differ only in name and description.
            AchievementDic.Add(20088, new Achievement() { Key = 20088, m_type = 2, m_name = "休戚与共", m_des = "和_个门派关系达到【休戚与共】", m_achievementStage = "1_3_7".XmlToIntArr1('_'), m_award = "5_50_100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20089, new Achievement() { Key = 20089, m_type = 2, m_name = "不共戴天", m_des = "和_个门派关系达到【不共戴天】", m_achievementStage = "1_3_7".XmlToIntArr1('_'), m_award = "5_50_100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20090, new Achievement() { Key = 20090, m_type = 2, m_name = "神识探查", m_des = "进行_次神识探查", m_achievementStage = "1_30_300".XmlToIntArr1('_'), m_award = "5_50_100".XmlToIntArr1('_'), m_negative = 0 });
            // Rows 20091 to 20094 repeat the pattern of 20053 to 20060: a fixed stage "5_10" with
            // two-segment awards rising row by row from "10_50" to "200_500".
            AchievementDic.Add(20091, new Achievement() { Key = 20091, m_type = 2, m_name = "法宝收集·仿", m_des = "获得_种等阶为“仿”的法宝", m_achievementStage = "5_10".XmlToIntArr1('_'), m_award = "10_50".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20092, new Achievement() { Key = 20092, m_type = 2, m_name = "法宝收集·残", m_des = "获得_种等阶为“残”的法宝", m_achievementStage = "5_10".XmlToIntArr1('_'), m_award = "50_100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20093, new Achievement() { Key = 20093, m_type = 2, m_name = "法宝收集·伪", m_des = "获得_种等阶为“伪”的法宝", m_achievementStage = "5_10".XmlToIntArr1('_'), m_award = "100_200".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20094, new Achievement() { Key = 20094, m_type = 2, m_name = "法宝收集·真", m_des = "获得_种等阶为“真”的法宝", m_achievementStage = "5_10".XmlToIntArr1('_'), m_award = "200_500".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20095, new Achievement() { Key = 20095, m_type = 2, m_name = "神器收集", m_des = "拥有_把神器", m_achievementStage = "1_5".XmlToIntArr1('_'), m_award = "100_100".XmlToIntArr1('_'), m_negative = 0 });
            // Four segments on each side ("10_30_50_100" against "5_50_100_100"). Row 20098 uses
            // the same two lists, and 20097 and 20099 both use "1_10_25" against "50_200_300".
            AchievementDic.Add(20096, new Achievement() { Key = 20096, m_type = 2, m_name = "功体收集", m_des = "获得_种功体", m_achievementStage = "10_30_50_100".XmlToIntArr1('_'), m_award = "5_50_100_100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20097, new Achievement() { Key = 20097, m_type = 2, m_name = "功体收集", m_des = "获得_种天阶功体", m_achievementStage = "1_10_25".XmlToIntArr1('_'), m_award = "50_200_300".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20098, new Achievement() { Key = 20098, m_type = 2, m_name = "功法收集", m_des = "获得_种功法", m_achievementStage = "10_30_50_100".XmlToIntArr1('_'), m_award = "5_50_100_100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20099, new Achievement() { Key = 20099, m_type = 2, m_name = "功法收集", m_des = "获得_种天阶功法", m_achievementStage = "1_10_25".XmlToIntArr1('_'), m_award = "50_200_300".XmlToIntArr1('_'), m_negative = 0 });

            // Keys 20100 and 20101 are skipped. This row and the next are the only ones with
            // m_type 4, and neither m_des has a '_'. Both are single-stage, "1" against "10".
            AchievementDic.Add(20102, new Achievement() { Key = 20102, m_type = 4, m_name = "关注tap", m_des = "关注tap", m_achievementStage = "1".XmlToIntArr1('_'), m_award = "10".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20103, new Achievement() { Key = 20103, m_type = 4, m_name = "绑定手机", m_des = "绑定手机", m_achievementStage = "1".XmlToIntArr1('_'), m_award = "10".XmlToIntArr1('_'), m_negative = 0 });

            // m_type goes back to 0 for the last three keys, so type 0 rows sit at both ends of
            // the key range. This row uses three segments, "1_30_300" against "5_50_100".
            AchievementDic.Add(20104, new Achievement() { Key = 20104, m_type = 0, m_name = "卜卦", m_des = "转动_次气运转盘", m_achievementStage = "1_30_300".XmlToIntArr1('_'), m_award = "5_50_100".XmlToIntArr1('_'), m_negative = 0 });
            AchievementDic.Add(20105, new Achievement() { Key = 20105, m_type = 0, m_name = "吉星高照", m_des = "卜卦得_次上上签", m_achievementStage = "1".XmlToIntArr1('_'), m_award = "5".XmlToIntArr1('_'), m_negative = 0 });
            // The final row sets m_negative to 1. That makes seven flagged rows in all: 20019,
            // 20020, 20042, 20084, 20086, 20087 and 20106.
            AchievementDic.Add(20106, new Achievement() { Key = 20106, m_type = 0, m_name = "厄运当头", m_des = "卜卦得_次下下签", m_achievementStage = "1".XmlToIntArr1('_'), m_award = "5".XmlToIntArr1('_'), m_negative = 1 });
            
            // Runs only after every Add above has succeeded. If any Add throws, for example on a
            // key that is already present, the exception ends the method before this line, and the
            // table is left holding only the rows added before the failing one.
            DebugTest.Print("加载配置Achievement");
        }
    }
}
