/*
 * Fills DaDianLvupVODic with fifty hard-coded upgrade rows for the 大殿 system, one per level, then
 * logs that the table was loaded. Each row is built with an object initializer. AnalyzeData() is
 * then called on the finished object, its result is cast back with as, and it is added under a key
 * that matches the row's Key field. Every row uses the same proIdArr string, while proNumArr, rmb,
 * maxPersonNum, fate, fame and constructionName change with level. In a few places djNum supplies
 * a key or a field value in place of a literal. InitData_DaDianLvupVO must run before any code
 * reads these entries, since the dictionary holds none of them until these Add calls have run.
 */
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.models
{
    /// <summary>
    /// 配置表读取相关model
    /// </summary>
    public partial class ConfigModel : MVCSModel
    {
        /// <summary>
        /// 大殿系统升级表
        /// </summary>
        public void InitData_DaDianLvupVO()
        {
            // Level 1 is the starting row: its proNumArr string is "0" and rmb is 0, maxPersonNum
            // starts at 6, and fate and fame start at their highest values, 30 and 20.
            // AnalyzeData() runs only after every initializer assignment has finished, so it sees
            // the complete row. If AnalyzeData() returned something other than a DaDianLvupVO, the
            // as cast would yield null and null would be stored.
            DaDianLvupVODic.Add(1, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("0"),
               rmb = 0,
               maxPersonNum = 6,
               fate = 30,
               fame = 20, 
               constructionName = XmlHelp.XmlToStringArr1("闻贤楼"),
               Key = 1
            }.AnalyzeData() as DaDianLvupVO);
            // From level 2, the number in proNumArr rises (1000 here, 3000 at level 3), and
            // maxPersonNum goes up by one per level, reaching 7 here. Keep the first Add argument
            // equal to Key, so that a lookup by key returns the row carrying that same Key.
            DaDianLvupVODic.Add(2, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("1000"),
               rmb = 2,
               maxPersonNum = 7,
               fate = 30,
               fame = 19, 
               constructionName = XmlHelp.XmlToStringArr1("庚金谷_仓库"),
               Key = 2
            }.AnalyzeData() as DaDianLvupVO);
            // Level 3: proNumArr 3000, rmb 5, maxPersonNum 8. fate stays at 30 through level 5,
            // and fame holds at 19 from level 2 to level 4.
            DaDianLvupVODic.Add(3, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("3000"),
               rmb = 5,
               maxPersonNum = 8,
               fate = 30,
               fame = 19, 
               constructionName = XmlHelp.XmlToStringArr1("药园"),
               Key = 3
            }.AnalyzeData() as DaDianLvupVO);
            // Level 4 continues the one-per-level maxPersonNum step to 9. Over levels 2 to 4, rmb
            // climbs 2, 5, 7.
            DaDianLvupVODic.Add(4, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("5000"),
               rmb = 7,
               maxPersonNum = 9,
               fate = 30,
               fame = 19, 
               constructionName = XmlHelp.XmlToStringArr1("传送门"),
               Key = 4
            }.AnalyzeData() as DaDianLvupVO);
            // Level 5 takes maxPersonNum from djNum instead of a literal, so this row's value
            // follows whatever djNum holds rather than the step from 9 at level 4 to 11 at level
            // 6. fame drops to 18 here.
            DaDianLvupVODic.Add(5, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("10000"),
               rmb = 14,
               maxPersonNum = djNum,
               fate = 30,
               fame = 18, 
               constructionName = XmlHelp.XmlToStringArr1("渊火阁"),
               Key = 5
            }.AnalyzeData() as DaDianLvupVO);
            // Level 6 is the first row where fate falls, from 30 to 29. maxPersonNum resumes at
            // 11, and proNumArr is 15000.
            DaDianLvupVODic.Add(6, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("15000"),
               rmb = 21,
               maxPersonNum = 11,
               fate = 29,
               fame = 18, 
               constructionName = XmlHelp.XmlToStringArr1("丹炉"),
               Key = 6
            }.AnalyzeData() as DaDianLvupVO);
            // Level 7: proNumArr 20000, and rmb 28 is 7 above level 6's 21. maxPersonNum is 12.
            DaDianLvupVODic.Add(7, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("20000"),
               rmb = 28,
               maxPersonNum = 12,
               fate = 29,
               fame = 18, 
               constructionName = XmlHelp.XmlToStringArr1("聊天"),
               Key = 7
            }.AnalyzeData() as DaDianLvupVO);
            // Level 8: fame steps down to 17 while fate stays at 29. The two fields drop at
            // different levels, so neither is computed from the other.
            DaDianLvupVODic.Add(8, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("30000"),
               rmb = 42,
               maxPersonNum = 13,
               fate = 29,
               fame = 17, 
               constructionName = XmlHelp.XmlToStringArr1("好友"),
               Key = 8
            }.AnalyzeData() as DaDianLvupVO);
            // Level 9: proNumArr 50000, rmb 69, maxPersonNum 14. This is the last literal key
            // before the row keyed by djNum.
            DaDianLvupVODic.Add(9, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("50000"),
               rmb = 69,
               maxPersonNum = 14,
               fate = 29,
               fame = 17, 
               constructionName = XmlHelp.XmlToStringArr1("爬塔"),
               Key = 9
            }.AnalyzeData() as DaDianLvupVO);
            // Both the Add key and the Key field come from djNum, so the two stay equal whatever
            // djNum holds. The literal keys run 1 to 9 and then 11 to 50, so a lookup of key 10
            // finds this row only when djNum is 10.
            DaDianLvupVODic.Add(djNum, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("70000"),
               rmb = 97,
               maxPersonNum = 15,
               fate = 29,
               fame = 17, 
               constructionName = XmlHelp.XmlToStringArr1("排行榜"),
               Key = djNum
            }.AnalyzeData() as DaDianLvupVO);
            // Level 11: fate drops to 28 and fame to 16, and proNumArr reaches 100000, up from
            // 70000 in the row before.
            DaDianLvupVODic.Add(11, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("100000"),
               rmb = 138,
               maxPersonNum = 16,
               fate = 28,
               fame = 16,
               constructionName = XmlHelp.XmlToStringArr1("斗法"),
               Key = 11
            }.AnalyzeData() as DaDianLvupVO);
            // Level 12 passes an empty string to XmlToStringArr1 for constructionName, as do most
            // later rows. Only levels 15 and 20 among the rows after this one carry a name.
            DaDianLvupVODic.Add(12, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("145000"),
               rmb = 200,
               maxPersonNum = 17,
               fate = 28,
               fame = 16,
               constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 12
            }.AnalyzeData() as DaDianLvupVO);
            // Level 13: proNumArr 200000, maxPersonNum 18. Across levels 12 to 14, rmb goes 200,
            // 275, 385, while maxPersonNum still rises by one per level.
            DaDianLvupVODic.Add(13, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("200000"),
               rmb = 275,
               maxPersonNum = 18,
               fate = 28,
               fame = 16,
                constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 13
            }.AnalyzeData() as DaDianLvupVO);
            // Level 14: fame drops to 15, and proNumArr is 280000, 80000 above level 13.
            DaDianLvupVODic.Add(14, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("280000"),
               rmb = 385,
               maxPersonNum = 19,
               fate = 28,
               fame = 15,
                constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 14
            }.AnalyzeData() as DaDianLvupVO);
            // Level 15 is one of the few later rows with a construction name, 护山大阵. fate stays 28
            // and fame stays 15.
            DaDianLvupVODic.Add(15, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("380000"),
               rmb = 523,
               maxPersonNum = 20,
               fate = 28,
               fame = 15,
                constructionName = XmlHelp.XmlToStringArr1("护山大阵"),
               Key = 15
            }.AnalyzeData() as DaDianLvupVO);
            // Level 16: fate drops to 27, the fourth fate value after 30, 29 and 28.
            DaDianLvupVODic.Add(16, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("500000"),
               rmb = 687,
               maxPersonNum = 21,
               fate = 27,
               fame = 15,
                constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 16
            }.AnalyzeData() as DaDianLvupVO);
            // Level 17: fame drops to 14, and proNumArr is 650000.
            DaDianLvupVODic.Add(17, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("650000"),
               rmb = 893,
               maxPersonNum = 22,
               fate = 27,
               fame = 14,
                constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 17
            }.AnalyzeData() as DaDianLvupVO);
            // Level 18: proNumArr jumps from 650000 to 1000000, and rmb jumps from 893 to 1374.
            DaDianLvupVODic.Add(18, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("1000000"),
               rmb = 1374,
               maxPersonNum = 23,
               fate = 27,
               fame = 14,
                constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 18
            }.AnalyzeData() as DaDianLvupVO);
            // Level 19: rmb 1649 is 275 above level 18, and proNumArr rises by 200000 to 1200000.
            DaDianLvupVODic.Add(19, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("1200000"),
               rmb = 1649,
               maxPersonNum = 24,
               fate = 27,
               fame = 14,
                constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 19
            }.AnalyzeData() as DaDianLvupVO);
            // Level 20 carries the name 公会. rmb 1924 is again 275 above the previous row, and fame
            // drops to 13.
            DaDianLvupVODic.Add(20, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("1400000"),
               rmb = 1924,
               maxPersonNum = 25,
               fate = 27,
               fame = 13,
                constructionName = XmlHelp.XmlToStringArr1("公会"),
               Key = 20
            }.AnalyzeData() as DaDianLvupVO);
            // Level 21: fate drops to 26, and the rmb step widens to 412 (1924 + 412 = 2336). That
            // step repeats through level 25.
            DaDianLvupVODic.Add(21, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("1700000"),
               rmb = 2336,
               maxPersonNum = 26,
               fate = 26,
               fame = 13,
                constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 21
            }.AnalyzeData() as DaDianLvupVO);
            // Level 22: proNumArr 2000000. From level 21 to level 27, proNumArr rises by 300000
            // per level.
            DaDianLvupVODic.Add(22, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("2000000"),
               rmb = 2748,
               maxPersonNum = 27,
               fate = 26,
               fame = 13,
                constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 22
            }.AnalyzeData() as DaDianLvupVO);
            // Level 23: fame drops to 12, and rmb is 2748 + 412 = 3160.
            DaDianLvupVODic.Add(23, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("2300000"),
               rmb = 3160,
               maxPersonNum = 28,
               fate = 26,
               fame = 12,
                constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 23
            }.AnalyzeData() as DaDianLvupVO);
            // Level 24: rmb 3572 and proNumArr 2600000 follow the same 412 and 300000 steps.
            DaDianLvupVODic.Add(24, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("2600000"),
               rmb = 3572,
               maxPersonNum = 29,
               fate = 26,
               fame = 12,
                constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 24
            }.AnalyzeData() as DaDianLvupVO);
            // Level 25: maxPersonNum reaches 30 and stays 30 in every later row. rmb is 3984.
            DaDianLvupVODic.Add(25, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("2900000"),
               rmb = 3984,
               maxPersonNum = 30,
               fate = 26,
               fame = 12,
                constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 25
            }.AnalyzeData() as DaDianLvupVO);
            // Level 26: rmb jumps by 824 to 4808 and fame drops to 11. From here on, fate equals
            // 51 minus the level (51 − 26 = 25), with one exception at level 41.
            DaDianLvupVODic.Add(26, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("3200000"),
               rmb = 4808,
               maxPersonNum = 30,
               fate = 25,
               fame = 11,
                constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 26
            }.AnalyzeData() as DaDianLvupVO);
            // Level 27 repeats rmb 4808 from level 26. Only fate (24), proNumArr and Key differ
            // from the previous row.
            DaDianLvupVODic.Add(27, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("3500000"),
               rmb = 4808,
               maxPersonNum = 30,
               fate = 24,
               fame = 11,
                constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 27
            }.AnalyzeData() as DaDianLvupVO);
            // Level 28: the proNumArr step widens to 500000, giving 4000000, and rmb is 4808 + 687
            // = 5495.
            DaDianLvupVODic.Add(28, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("4000000"),
               rmb = 5495,
               maxPersonNum = 30,
               fate = 23,
               fame = 11,
                constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 28
            }.AnalyzeData() as DaDianLvupVO);
            // Level 29: rmb 6182 = 5495 + 687, and proNumArr is 4500000. fate is 51 − 29 = 22.
            DaDianLvupVODic.Add(29, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("4500000"),
               rmb = 6182,
               maxPersonNum = 30,
               fate = 22,
               fame = 11,
                constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 29
            }.AnalyzeData() as DaDianLvupVO);
            // Level 30: proNumArr 5000000 and rmb 6869 stay unchanged through level 50. fame
            // switches here from a literal to djNum and stays djNum to the end.
            DaDianLvupVODic.Add(30, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("5000000"),
               rmb = 6869,
               maxPersonNum = 30,
               fate = 21,
               fame = djNum,
                constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 30
            }.AnalyzeData() as DaDianLvupVO);
            // Level 31: from here, rows differ only in Key and fate, with fate 51 − 31 = 20.
            DaDianLvupVODic.Add(31, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("5000000"),
               rmb = 6869,
               maxPersonNum = 30,
               fate = 20,
               fame = djNum,
                constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 31
            }.AnalyzeData() as DaDianLvupVO);
            // Level 32: fate 19, one less than level 31. Every other field matches level 31.
            DaDianLvupVODic.Add(32, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("5000000"),
               rmb = 6869,
               maxPersonNum = 30,
               fate = 19,
               fame = djNum,
                constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 32
            }.AnalyzeData() as DaDianLvupVO);
            // Level 33: fate 18, still one less per level.
            DaDianLvupVODic.Add(33, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("5000000"),
               rmb = 6869,
               maxPersonNum = 30,
               fate = 18,
               fame = djNum,
                constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 33
            }.AnalyzeData() as DaDianLvupVO);
            // Level 34: fate 17 (51 − 34). The cost and capacity fields are unchanged.
            DaDianLvupVODic.Add(34, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("5000000"),
               rmb = 6869,
               maxPersonNum = 30,
               fate = 17,
               fame = djNum,
                constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 34
            }.AnalyzeData() as DaDianLvupVO);
            // Level 35: fate 16. proNumArr stays at 5000000 and rmb stays at 6869.
            DaDianLvupVODic.Add(35, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("5000000"),
               rmb = 6869,
               maxPersonNum = 30,
               fate = 16,
               fame = djNum,
                constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 35
            }.AnalyzeData() as DaDianLvupVO);
            // Level 36: fate 15, following the same one-per-level decrease.
            DaDianLvupVODic.Add(36, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("5000000"),
               rmb = 6869,
               maxPersonNum = 30,
               fate = 15,
               fame = djNum,
                constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 36
            }.AnalyzeData() as DaDianLvupVO);
            // Level 37: fate 14 (51 − 37). maxPersonNum remains 30.
            DaDianLvupVODic.Add(37, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("5000000"),
               rmb = 6869,
               maxPersonNum = 30,
               fate = 14,
               fame = djNum,
                constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 37
            }.AnalyzeData() as DaDianLvupVO);
            // Level 38: fate 13. The remaining fields are unchanged.
            DaDianLvupVODic.Add(38, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("5000000"),
               rmb = 6869,
               maxPersonNum = 30,
               fate = 13,
               fame = djNum,
                constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 38
            }.AnalyzeData() as DaDianLvupVO);
            // Level 39: fate 12, one below level 38.
            DaDianLvupVODic.Add(39, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("5000000"),
               rmb = 6869,
               maxPersonNum = 30,
               fate = 12,
               fame = djNum,
                constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 39
            }.AnalyzeData() as DaDianLvupVO);
            // Level 40: fate 11 (51 − 40). fame is still djNum.
            DaDianLvupVODic.Add(40, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("5000000"),
               rmb = 6869,
               maxPersonNum = 30,
               fate = 11,
               fame = djNum,
                constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 40
            }.AnalyzeData() as DaDianLvupVO);
            // Level 41 takes fate from djNum instead of a literal. It is the only row from 26 to
            // 50 whose fate is not a literal equal to 51 minus the level, so its value follows
            // djNum.
            DaDianLvupVODic.Add(41, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("5000000"),
               rmb = 6869,
               maxPersonNum = 30,
               fate = djNum,
               fame = djNum,
                constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 41
            }.AnalyzeData() as DaDianLvupVO);
            // Level 42: fate returns to a literal, 9, matching 51 − 42.
            DaDianLvupVODic.Add(42, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("5000000"),
               rmb = 6869,
               maxPersonNum = 30,
               fate = 9,
               fame = djNum,
                constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 42
            }.AnalyzeData() as DaDianLvupVO);
            // Level 43: fate 8. The other fields repeat level 42.
            DaDianLvupVODic.Add(43, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("5000000"),
               rmb = 6869,
               maxPersonNum = 30,
               fate = 8,
               fame = djNum,
                constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 43
            }.AnalyzeData() as DaDianLvupVO);
            // Level 44: fate 7, one less per level.
            DaDianLvupVODic.Add(44, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("5000000"),
               rmb = 6869,
               maxPersonNum = 30,
               fate = 7,
               fame = djNum,
                constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 44
            }.AnalyzeData() as DaDianLvupVO);
            // Level 45: fate 6 (51 − 45).
            DaDianLvupVODic.Add(45, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("5000000"),
               rmb = 6869,
               maxPersonNum = 30,
               fate = 6,
               fame = djNum,
                constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 45
            }.AnalyzeData() as DaDianLvupVO);
            // Level 46: fate 5. proNumArr and rmb stay at 5000000 and 6869.
            DaDianLvupVODic.Add(46, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("5000000"),
               rmb = 6869,
               maxPersonNum = 30,
               fate = 5,
               fame = djNum,
                constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 46
            }.AnalyzeData() as DaDianLvupVO);
            // Level 47: fate 4, continuing the decrease.
            DaDianLvupVODic.Add(47, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("5000000"),
               rmb = 6869,
               maxPersonNum = 30,
               fate = 4,
               fame = djNum,
                constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 47
            }.AnalyzeData() as DaDianLvupVO);
            // Level 48: fate 3 (51 − 48).
            DaDianLvupVODic.Add(48, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("5000000"),
               rmb = 6869,
               maxPersonNum = 30,
               fate = 3,
               fame = djNum,
                constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 48
            }.AnalyzeData() as DaDianLvupVO);
            // Level 49: fate 2, one above the final row.
            DaDianLvupVODic.Add(49, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("5000000"),
               rmb = 6869,
               maxPersonNum = 30,
               fate = 2,
               fame = djNum,
                constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 49
            }.AnalyzeData() as DaDianLvupVO);
            // Level 50 is the last row, and its fate of 1 is the lowest in the table. Adding a
            // level 51 row would need its own Add call under a new key.
            DaDianLvupVODic.Add(50, new DaDianLvupVO
            {
               proIdArr = XmlHelp.XmlToIntArr1("101001"),
               proNumArr = XmlHelp.XmlToIntArr1("5000000"),
               rmb = 6869,
               maxPersonNum = 30,
               fate = 1,
               fame = djNum,
                constructionName = XmlHelp.XmlToStringArr1(""),
               Key = 50
            }.AnalyzeData() as DaDianLvupVO);
            // This log line runs only after every Add call has returned. If any of them throws,
            // the method exits before printing.
            DebugTest.Print("加载配置DaDianLvupVO");
        }
    }
}
