/*
 * Fills the guild-hall upgrade table GJGWhLvupVODic in memory from constants written directly in
 * the code, one GJGWhLvupVO per row, and then prints a debug line. The rows form six lineId groups
 * of 30 levels each, with keys running 1 to 180, so a lookup by key lands on a single line and
 * level. Within a line, res climbs with level. The item-ID string, the count string and rmb depend
 * only on the level, so they repeat identically across all six lines. The method only ever adds
 * entries, so it expects the dictionary to lack these keys when it runs.
 */
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;

namespace HotFix_XXGame.models
{
    public partial class ConfigModel : MVCSModel
    {
        #region 公会系统==
        /// <summary>
        /// 加载公会会所的升级
        /// </summary>
        public void InitData_GJGWhLvupVO()
        {
            GJGWhLvupVODic.Add(1, new GJGWhLvupVO { Key = 1, lineId = 1, pro_lv = 1, res = 10000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("0", '_'), rmb = 0 });
            GJGWhLvupVODic.Add(2, new GJGWhLvupVO { Key = 2, lineId = 1, pro_lv = 2, res = 20000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1000", '_'), rmb = 2 });
            GJGWhLvupVODic.Add(3, new GJGWhLvupVO { Key = 3, lineId = 1, pro_lv = 3, res = 30000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("3000", '_'), rmb = 5 });
            // At level 4, rmb is taken from djNum instead of a literal, and all six lines do the
            // same. The rmb value at this level therefore follows whatever djNum holds, while its
            // neighbours stay fixed at 5 (level 3) and 20 (level 5).
            GJGWhLvupVODic.Add(4, new GJGWhLvupVO { Key = 4, lineId = 1, pro_lv = 4, res = 50000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000", '_'), rmb = djNum });
            GJGWhLvupVODic.Add(5, new GJGWhLvupVO { Key = 5, lineId = 1, pro_lv = 5, res = 70000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("10000", '_'), rmb = 20 });
            GJGWhLvupVODic.Add(6, new GJGWhLvupVO { Key = 6, lineId = 1, pro_lv = 6, res = 100000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("15000", '_'), rmb = 30 });
            GJGWhLvupVODic.Add(7, new GJGWhLvupVO { Key = 7, lineId = 1, pro_lv = 7, res = 140000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("20000", '_'), rmb = 35 });
            GJGWhLvupVODic.Add(8, new GJGWhLvupVO { Key = 8, lineId = 1, pro_lv = 8, res = 180000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("25000", '_'), rmb = 45 });
            GJGWhLvupVODic.Add(9, new GJGWhLvupVO { Key = 9, lineId = 1, pro_lv = 9, res = 230000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("30000", '_'), rmb = 50 });
            // This row uses djNum for both the dictionary key and pro_lv, while the rows around it
            // use literal keys 9 and 11. Since Add rejects a key already in the dictionary, the
            // value of djNum must differ from every key added before this row, or the method
            // throws here and adds nothing after it.
            GJGWhLvupVODic.Add(djNum, new GJGWhLvupVO { Key = djNum, lineId = 1, pro_lv = djNum, res = 300000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("40000", '_'), rmb = 55 });
            GJGWhLvupVODic.Add(11, new GJGWhLvupVO { Key = 11, lineId = 1, pro_lv = 11, res = 380000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("45000", '_'), rmb = 60 });
            // The res step widens sharply here: level 11 → 12 goes 380000 → 580000, a jump of
            // 200000. The step before was 80000 and the step after is 120000 (to 700000).
            GJGWhLvupVODic.Add(12, new GJGWhLvupVO { Key = 12, lineId = 1, pro_lv = 12, res = 580000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("60000", '_'), rmb = 65 });
            GJGWhLvupVODic.Add(13, new GJGWhLvupVO { Key = 13, lineId = 1, pro_lv = 13, res = 700000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("80000", '_'), rmb = 70 });
            GJGWhLvupVODic.Add(14, new GJGWhLvupVO { Key = 14, lineId = 1, pro_lv = 14, res = 850000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("105000", '_'), rmb = 75 });
            GJGWhLvupVODic.Add(15, new GJGWhLvupVO { Key = 15, lineId = 1, pro_lv = 15, res = 1000000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("130000", '_'), rmb = 80 });
            GJGWhLvupVODic.Add(16, new GJGWhLvupVO { Key = 16, lineId = 1, pro_lv = 16, res = 1200000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("160000", '_'), rmb = 85 });
            GJGWhLvupVODic.Add(17, new GJGWhLvupVO { Key = 17, lineId = 1, pro_lv = 17, res = 1400000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("205000", '_'), rmb = 90 });
            GJGWhLvupVODic.Add(18, new GJGWhLvupVO { Key = 18, lineId = 1, pro_lv = 18, res = 1600000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("245000", '_'), rmb = 95 });
            GJGWhLvupVODic.Add(19, new GJGWhLvupVO { Key = 19, lineId = 1, pro_lv = 19, res = 1800000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("295000", '_'), rmb = 100 });
            GJGWhLvupVODic.Add(20, new GJGWhLvupVO { Key = 20, lineId = 1, pro_lv = 20, res = 2000000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("345000", '_'), rmb = 120 });
            GJGWhLvupVODic.Add(21, new GJGWhLvupVO { Key = 21, lineId = 1, pro_lv = 21, res = 2300000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("395000", '_'), rmb = 130 });
            GJGWhLvupVODic.Add(22, new GJGWhLvupVO { Key = 22, lineId = 1, pro_lv = 22, res = 2600000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("445000", '_'), rmb = 140 });
            GJGWhLvupVODic.Add(23, new GJGWhLvupVO { Key = 23, lineId = 1, pro_lv = 23, res = 2900000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("500000", '_'), rmb = 150 });
            GJGWhLvupVODic.Add(24, new GJGWhLvupVO { Key = 24, lineId = 1, pro_lv = 24, res = 3200000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("600000", '_'), rmb = 160 });
            GJGWhLvupVODic.Add(25, new GJGWhLvupVO { Key = 25, lineId = 1, pro_lv = 25, res = 3500000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("700000", '_'), rmb = 170 });
            GJGWhLvupVODic.Add(26, new GJGWhLvupVO { Key = 26, lineId = 1, pro_lv = 26, res = 3800000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("800000", '_'), rmb = 180 });
            GJGWhLvupVODic.Add(27, new GJGWhLvupVO { Key = 27, lineId = 1, pro_lv = 27, res = 4100000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("900000", '_'), rmb = 190 });
            // rmb reaches 200 at level 28 and stays at 200 for levels 29 and 30 in every line. The
            // count string, however, keeps rising through those levels: 1000000, 1200000, 1500000.
            GJGWhLvupVODic.Add(28, new GJGWhLvupVO { Key = 28, lineId = 1, pro_lv = 28, res = 4400000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1000000", '_'), rmb = 200 });
            GJGWhLvupVODic.Add(29, new GJGWhLvupVO { Key = 29, lineId = 1, pro_lv = 29, res = 4700000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1200000", '_'), rmb = 200 });
            GJGWhLvupVODic.Add(30, new GJGWhLvupVO { Key = 30, lineId = 1, pro_lv = 30, res = 5000000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1500000", '_'), rmb = 200 });


            GJGWhLvupVODic.Add(31, new GJGWhLvupVO { Key = 31, lineId = 2, pro_lv = 1, res = 10000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("0", '_'), rmb = 0 });
            GJGWhLvupVODic.Add(32, new GJGWhLvupVO { Key = 32, lineId = 2, pro_lv = 2, res = 20000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1000", '_'), rmb = 2 });
            GJGWhLvupVODic.Add(33, new GJGWhLvupVO { Key = 33, lineId = 2, pro_lv = 3, res = 30000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("3000", '_'), rmb = 5 });
            GJGWhLvupVODic.Add(34, new GJGWhLvupVO { Key = 34, lineId = 2, pro_lv = 4, res = 50000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000", '_'), rmb = djNum });
            GJGWhLvupVODic.Add(35, new GJGWhLvupVO { Key = 35, lineId = 2, pro_lv = 5, res = 70000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("10000", '_'), rmb = 20 });
            GJGWhLvupVODic.Add(36, new GJGWhLvupVO { Key = 36, lineId = 2, pro_lv = 6, res = 100000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("15000", '_'), rmb = 30 });
            GJGWhLvupVODic.Add(37, new GJGWhLvupVO { Key = 37, lineId = 2, pro_lv = 7, res = 140000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("20000", '_'), rmb = 35 });
            GJGWhLvupVODic.Add(38, new GJGWhLvupVO { Key = 38, lineId = 2, pro_lv = 8, res = 180000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("25000", '_'), rmb = 45 });
            GJGWhLvupVODic.Add(39, new GJGWhLvupVO { Key = 39, lineId = 2, pro_lv = 9, res = 230000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("30000", '_'), rmb = 50 });
            GJGWhLvupVODic.Add(40, new GJGWhLvupVO { Key = 40, lineId = 2, pro_lv = djNum, res = 300000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("40000", '_'), rmb = 55 });
            GJGWhLvupVODic.Add(41, new GJGWhLvupVO { Key = 41, lineId = 2, pro_lv = 11, res = 380000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("45000", '_'), rmb = 60 });
            GJGWhLvupVODic.Add(42, new GJGWhLvupVO { Key = 42, lineId = 2, pro_lv = 12, res = 580000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("60000", '_'), rmb = 65 });
            GJGWhLvupVODic.Add(43, new GJGWhLvupVO { Key = 43, lineId = 2, pro_lv = 13, res = 700000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("80000", '_'), rmb = 70 });
            GJGWhLvupVODic.Add(44, new GJGWhLvupVO { Key = 44, lineId = 2, pro_lv = 14, res = 850000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("105000", '_'), rmb = 75 });
            GJGWhLvupVODic.Add(45, new GJGWhLvupVO { Key = 45, lineId = 2, pro_lv = 15, res = 1000000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("130000", '_'), rmb = 80 });
            GJGWhLvupVODic.Add(46, new GJGWhLvupVO { Key = 46, lineId = 2, pro_lv = 16, res = 1200000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("160000", '_'), rmb = 85 });
            GJGWhLvupVODic.Add(47, new GJGWhLvupVO { Key = 47, lineId = 2, pro_lv = 17, res = 1400000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("205000", '_'), rmb = 90 });
            GJGWhLvupVODic.Add(48, new GJGWhLvupVO { Key = 48, lineId = 2, pro_lv = 18, res = 1600000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("245000", '_'), rmb = 95 });
            GJGWhLvupVODic.Add(49, new GJGWhLvupVO { Key = 49, lineId = 2, pro_lv = 19, res = 1800000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("295000", '_'), rmb = 100 });
            GJGWhLvupVODic.Add(50, new GJGWhLvupVO { Key = 50, lineId = 2, pro_lv = 20, res = 2000000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("345000", '_'), rmb = 120 });
            GJGWhLvupVODic.Add(51, new GJGWhLvupVO { Key = 51, lineId = 2, pro_lv = 21, res = 2300000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("395000", '_'), rmb = 130 });
            GJGWhLvupVODic.Add(52, new GJGWhLvupVO { Key = 52, lineId = 2, pro_lv = 22, res = 2600000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("445000", '_'), rmb = 140 });
            GJGWhLvupVODic.Add(53, new GJGWhLvupVO { Key = 53, lineId = 2, pro_lv = 23, res = 2900000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("500000", '_'), rmb = 150 });
            GJGWhLvupVODic.Add(54, new GJGWhLvupVO { Key = 54, lineId = 2, pro_lv = 24, res = 3200000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("600000", '_'), rmb = 160 });
            GJGWhLvupVODic.Add(55, new GJGWhLvupVO { Key = 55, lineId = 2, pro_lv = 25, res = 3500000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("700000", '_'), rmb = 170 });
            GJGWhLvupVODic.Add(56, new GJGWhLvupVO { Key = 56, lineId = 2, pro_lv = 26, res = 3800000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("800000", '_'), rmb = 180 });
            GJGWhLvupVODic.Add(57, new GJGWhLvupVO { Key = 57, lineId = 2, pro_lv = 27, res = 4100000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("900000", '_'), rmb = 190 });
            GJGWhLvupVODic.Add(58, new GJGWhLvupVO { Key = 58, lineId = 2, pro_lv = 28, res = 4400000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1000000", '_'), rmb = 200 });
            GJGWhLvupVODic.Add(59, new GJGWhLvupVO { Key = 59, lineId = 2, pro_lv = 29, res = 4700000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1200000", '_'), rmb = 200 });
            GJGWhLvupVODic.Add(60, new GJGWhLvupVO { Key = 60, lineId = 2, pro_lv = 30, res = 5000000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1500000", '_'), rmb = 200 });

            GJGWhLvupVODic.Add(61, new GJGWhLvupVO { Key = 61, lineId = 3, pro_lv = 1, res = 5000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("0", '_'), rmb = 0 });
            GJGWhLvupVODic.Add(62, new GJGWhLvupVO { Key = 62, lineId = 3, pro_lv = 2, res = 10000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1000", '_'), rmb = 2 });
            GJGWhLvupVODic.Add(63, new GJGWhLvupVO { Key = 63, lineId = 3, pro_lv = 3, res = 15000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("3000", '_'), rmb = 5 });
            GJGWhLvupVODic.Add(64, new GJGWhLvupVO { Key = 64, lineId = 3, pro_lv = 4, res = 20000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000", '_'), rmb = djNum });
            GJGWhLvupVODic.Add(65, new GJGWhLvupVO { Key = 65, lineId = 3, pro_lv = 5, res = 25000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("10000", '_'), rmb = 20 });
            GJGWhLvupVODic.Add(66, new GJGWhLvupVO { Key = 66, lineId = 3, pro_lv = 6, res = 30000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("15000", '_'), rmb = 30 });
            GJGWhLvupVODic.Add(67, new GJGWhLvupVO { Key = 67, lineId = 3, pro_lv = 7, res = 35000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("20000", '_'), rmb = 35 });
            GJGWhLvupVODic.Add(68, new GJGWhLvupVO { Key = 68, lineId = 3, pro_lv = 8, res = 40000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("25000", '_'), rmb = 45 });
            GJGWhLvupVODic.Add(69, new GJGWhLvupVO { Key = 69, lineId = 3, pro_lv = 9, res = 45000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("30000", '_'), rmb = 50 });
            GJGWhLvupVODic.Add(70, new GJGWhLvupVO { Key = 70, lineId = 3, pro_lv = djNum, res = 50000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("40000", '_'), rmb = 55 });
            GJGWhLvupVODic.Add(71, new GJGWhLvupVO { Key = 71, lineId = 3, pro_lv = 11, res = 60000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("45000", '_'), rmb = 60 });
            GJGWhLvupVODic.Add(72, new GJGWhLvupVO { Key = 72, lineId = 3, pro_lv = 12, res = 70000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("60000", '_'), rmb = 65 });
            GJGWhLvupVODic.Add(73, new GJGWhLvupVO { Key = 73, lineId = 3, pro_lv = 13, res = 80000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("80000", '_'), rmb = 70 });
            GJGWhLvupVODic.Add(74, new GJGWhLvupVO { Key = 74, lineId = 3, pro_lv = 14, res = 100000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("105000", '_'), rmb = 75 });
            GJGWhLvupVODic.Add(75, new GJGWhLvupVO { Key = 75, lineId = 3, pro_lv = 15, res = 120000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("130000", '_'), rmb = 80 });
            GJGWhLvupVODic.Add(76, new GJGWhLvupVO { Key = 76, lineId = 3, pro_lv = 16, res = 150000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("160000", '_'), rmb = 85 });
            GJGWhLvupVODic.Add(77, new GJGWhLvupVO { Key = 77, lineId = 3, pro_lv = 17, res = 200000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("205000", '_'), rmb = 90 });
            GJGWhLvupVODic.Add(78, new GJGWhLvupVO { Key = 78, lineId = 3, pro_lv = 18, res = 250000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("245000", '_'), rmb = 95 });
            GJGWhLvupVODic.Add(79, new GJGWhLvupVO { Key = 79, lineId = 3, pro_lv = 19, res = 300000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("295000", '_'), rmb = 100 });
            GJGWhLvupVODic.Add(80, new GJGWhLvupVO { Key = 80, lineId = 3, pro_lv = 20, res = 350000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("345000", '_'), rmb = 120 });
            GJGWhLvupVODic.Add(81, new GJGWhLvupVO { Key = 81, lineId = 3, pro_lv = 21, res = 400000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("395000", '_'), rmb = 130 });
            GJGWhLvupVODic.Add(82, new GJGWhLvupVO { Key = 82, lineId = 3, pro_lv = 22, res = 500000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("445000", '_'), rmb = 140 });
            GJGWhLvupVODic.Add(83, new GJGWhLvupVO { Key = 83, lineId = 3, pro_lv = 23, res = 600000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("500000", '_'), rmb = 150 });
            GJGWhLvupVODic.Add(84, new GJGWhLvupVO { Key = 84, lineId = 3, pro_lv = 24, res = 700000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("600000", '_'), rmb = 160 });
            GJGWhLvupVODic.Add(85, new GJGWhLvupVO { Key = 85, lineId = 3, pro_lv = 25, res = 800000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("700000", '_'), rmb = 170 });
            GJGWhLvupVODic.Add(86, new GJGWhLvupVO { Key = 86, lineId = 3, pro_lv = 26, res = 900000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("800000", '_'), rmb = 180 });
            GJGWhLvupVODic.Add(87, new GJGWhLvupVO { Key = 87, lineId = 3, pro_lv = 27, res = 1000000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("900000", '_'), rmb = 190 });
            GJGWhLvupVODic.Add(88, new GJGWhLvupVO { Key = 88, lineId = 3, pro_lv = 28, res = 1150000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1000000", '_'), rmb = 200 });
            GJGWhLvupVODic.Add(89, new GJGWhLvupVO { Key = 89, lineId = 3, pro_lv = 29, res = 1300000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1200000", '_'), rmb = 200 });
            GJGWhLvupVODic.Add(90, new GJGWhLvupVO { Key = 90, lineId = 3, pro_lv = 30, res = 1500000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1500000", '_'), rmb = 200 });

            GJGWhLvupVODic.Add(91, new GJGWhLvupVO { Key = 91, lineId = 4, pro_lv = 1, res = 5000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("0", '_'), rmb = 0 });
            GJGWhLvupVODic.Add(92, new GJGWhLvupVO { Key = 92, lineId = 4, pro_lv = 2, res = 10000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1000", '_'), rmb = 2 });
            GJGWhLvupVODic.Add(93, new GJGWhLvupVO { Key = 93, lineId = 4, pro_lv = 3, res = 15000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("3000", '_'), rmb = 5 });
            GJGWhLvupVODic.Add(94, new GJGWhLvupVO { Key = 94, lineId = 4, pro_lv = 4, res = 20000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000", '_'), rmb = djNum });
            GJGWhLvupVODic.Add(95, new GJGWhLvupVO { Key = 95, lineId = 4, pro_lv = 5, res = 25000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("10000", '_'), rmb = 20 });
            GJGWhLvupVODic.Add(96, new GJGWhLvupVO { Key = 96, lineId = 4, pro_lv = 6, res = 30000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("15000", '_'), rmb = 30 });
            GJGWhLvupVODic.Add(97, new GJGWhLvupVO { Key = 97, lineId = 4, pro_lv = 7, res = 35000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("20000", '_'), rmb = 35 });
            GJGWhLvupVODic.Add(98, new GJGWhLvupVO { Key = 98, lineId = 4, pro_lv = 8, res = 40000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("25000", '_'), rmb = 45 });
            GJGWhLvupVODic.Add(99, new GJGWhLvupVO { Key = 99, lineId = 4, pro_lv = 9, res = 45000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("30000", '_'), rmb = 50 });
            // Key 100 = 90 + 10 is literal and pro_lv is djNum, the same arrangement as keys 40
            // and 70.
            GJGWhLvupVODic.Add(100, new GJGWhLvupVO { Key = 100, lineId = 4, pro_lv = djNum, res = 50000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("40000", '_'), rmb = 55 });
            GJGWhLvupVODic.Add(101, new GJGWhLvupVO { Key = 101, lineId = 4, pro_lv = 11, res = 60000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("45000", '_'), rmb = 60 });
            GJGWhLvupVODic.Add(102, new GJGWhLvupVO { Key = 102, lineId = 4, pro_lv = 12, res = 70000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("60000", '_'), rmb = 65 });
            GJGWhLvupVODic.Add(103, new GJGWhLvupVO { Key = 103, lineId = 4, pro_lv = 13, res = 80000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("80000", '_'), rmb = 70 });
            GJGWhLvupVODic.Add(104, new GJGWhLvupVO { Key = 104, lineId = 4, pro_lv = 14, res = 100000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("105000", '_'), rmb = 75 });
            GJGWhLvupVODic.Add(105, new GJGWhLvupVO { Key = 105, lineId = 4, pro_lv = 15, res = 120000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("130000", '_'), rmb = 80 });
            GJGWhLvupVODic.Add(106, new GJGWhLvupVO { Key = 106, lineId = 4, pro_lv = 16, res = 150000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("160000", '_'), rmb = 85 });
            GJGWhLvupVODic.Add(107, new GJGWhLvupVO { Key = 107, lineId = 4, pro_lv = 17, res = 200000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("205000", '_'), rmb = 90 });
            GJGWhLvupVODic.Add(108, new GJGWhLvupVO { Key = 108, lineId = 4, pro_lv = 18, res = 250000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("245000", '_'), rmb = 95 });
            GJGWhLvupVODic.Add(109, new GJGWhLvupVO { Key = 109, lineId = 4, pro_lv = 19, res = 300000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("295000", '_'), rmb = 100 });
            GJGWhLvupVODic.Add(110, new GJGWhLvupVO { Key = 110, lineId = 4, pro_lv = 20, res = 350000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("345000", '_'), rmb = 120 });
            GJGWhLvupVODic.Add(111, new GJGWhLvupVO { Key = 111, lineId = 4, pro_lv = 21, res = 400000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("395000", '_'), rmb = 130 });
            GJGWhLvupVODic.Add(112, new GJGWhLvupVO { Key = 112, lineId = 4, pro_lv = 22, res = 500000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("445000", '_'), rmb = 140 });
            GJGWhLvupVODic.Add(113, new GJGWhLvupVO { Key = 113, lineId = 4, pro_lv = 23, res = 600000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("500000", '_'), rmb = 150 });
            GJGWhLvupVODic.Add(114, new GJGWhLvupVO { Key = 114, lineId = 4, pro_lv = 24, res = 700000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("600000", '_'), rmb = 160 });
            GJGWhLvupVODic.Add(115, new GJGWhLvupVO { Key = 115, lineId = 4, pro_lv = 25, res = 800000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("700000", '_'), rmb = 170 });
            GJGWhLvupVODic.Add(116, new GJGWhLvupVO { Key = 116, lineId = 4, pro_lv = 26, res = 900000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("800000", '_'), rmb = 180 });
            GJGWhLvupVODic.Add(117, new GJGWhLvupVO { Key = 117, lineId = 4, pro_lv = 27, res = 1000000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("900000", '_'), rmb = 190 });
            GJGWhLvupVODic.Add(118, new GJGWhLvupVO { Key = 118, lineId = 4, pro_lv = 28, res = 1150000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1000000", '_'), rmb = 200 });
            GJGWhLvupVODic.Add(119, new GJGWhLvupVO { Key = 119, lineId = 4, pro_lv = 29, res = 1300000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1200000", '_'), rmb = 200 });
            GJGWhLvupVODic.Add(120, new GJGWhLvupVO { Key = 120, lineId = 4, pro_lv = 30, res = 1500000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1500000", '_'), rmb = 200 });

            GJGWhLvupVODic.Add(121, new GJGWhLvupVO { Key = 121, lineId = 5, pro_lv = 1, res = 2000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("0", '_'), rmb = 0 });
            GJGWhLvupVODic.Add(122, new GJGWhLvupVO { Key = 122, lineId = 5, pro_lv = 2, res = 5000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1000", '_'), rmb = 2 });
            GJGWhLvupVODic.Add(123, new GJGWhLvupVO { Key = 123, lineId = 5, pro_lv = 3, res = 7500, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("3000", '_'), rmb = 5 });
            GJGWhLvupVODic.Add(124, new GJGWhLvupVO { Key = 124, lineId = 5, pro_lv = 4, res = 10000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000", '_'), rmb = djNum });
            GJGWhLvupVODic.Add(125, new GJGWhLvupVO { Key = 125, lineId = 5, pro_lv = 5, res = 12500, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("10000", '_'), rmb = 20 });
            GJGWhLvupVODic.Add(126, new GJGWhLvupVO { Key = 126, lineId = 5, pro_lv = 6, res = 15000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("15000", '_'), rmb = 30 });
            GJGWhLvupVODic.Add(127, new GJGWhLvupVO { Key = 127, lineId = 5, pro_lv = 7, res = 17500, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("20000", '_'), rmb = 35 });
            GJGWhLvupVODic.Add(128, new GJGWhLvupVO { Key = 128, lineId = 5, pro_lv = 8, res = 20000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("25000", '_'), rmb = 45 });
            GJGWhLvupVODic.Add(129, new GJGWhLvupVO { Key = 129, lineId = 5, pro_lv = 9, res = 22500, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("30000", '_'), rmb = 50 });
            // Key 130 = 120 + 10 is literal and pro_lv is djNum.
            GJGWhLvupVODic.Add(130, new GJGWhLvupVO { Key = 130, lineId = 5, pro_lv = djNum, res = 25000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("40000", '_'), rmb = 55 });
            GJGWhLvupVODic.Add(131, new GJGWhLvupVO { Key = 131, lineId = 5, pro_lv = 11, res = 30000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("45000", '_'), rmb = 60 });
            GJGWhLvupVODic.Add(132, new GJGWhLvupVO { Key = 132, lineId = 5, pro_lv = 12, res = 35000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("60000", '_'), rmb = 65 });
            GJGWhLvupVODic.Add(133, new GJGWhLvupVO { Key = 133, lineId = 5, pro_lv = 13, res = 40000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("80000", '_'), rmb = 70 });
            GJGWhLvupVODic.Add(134, new GJGWhLvupVO { Key = 134, lineId = 5, pro_lv = 14, res = 50000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("105000", '_'), rmb = 75 });
            GJGWhLvupVODic.Add(135, new GJGWhLvupVO { Key = 135, lineId = 5, pro_lv = 15, res = 60000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("130000", '_'), rmb = 80 });
            GJGWhLvupVODic.Add(136, new GJGWhLvupVO { Key = 136, lineId = 5, pro_lv = 16, res = 75000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("160000", '_'), rmb = 85 });
            GJGWhLvupVODic.Add(137, new GJGWhLvupVO { Key = 137, lineId = 5, pro_lv = 17, res = 100000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("205000", '_'), rmb = 90 });
            GJGWhLvupVODic.Add(138, new GJGWhLvupVO { Key = 138, lineId = 5, pro_lv = 18, res = 125000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("245000", '_'), rmb = 95 });
            GJGWhLvupVODic.Add(139, new GJGWhLvupVO { Key = 139, lineId = 5, pro_lv = 19, res = 150000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("295000", '_'), rmb = 100 });
            GJGWhLvupVODic.Add(140, new GJGWhLvupVO { Key = 140, lineId = 5, pro_lv = 20, res = 175000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("345000", '_'), rmb = 120 });
            GJGWhLvupVODic.Add(141, new GJGWhLvupVO { Key = 141, lineId = 5, pro_lv = 21, res = 200000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("395000", '_'), rmb = 130 });
            GJGWhLvupVODic.Add(142, new GJGWhLvupVO { Key = 142, lineId = 5, pro_lv = 22, res = 250000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("445000", '_'), rmb = 140 });
            GJGWhLvupVODic.Add(143, new GJGWhLvupVO { Key = 143, lineId = 5, pro_lv = 23, res = 300000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("500000", '_'), rmb = 150 });
            GJGWhLvupVODic.Add(144, new GJGWhLvupVO { Key = 144, lineId = 5, pro_lv = 24, res = 350000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("600000", '_'), rmb = 160 });
            GJGWhLvupVODic.Add(145, new GJGWhLvupVO { Key = 145, lineId = 5, pro_lv = 25, res = 400000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("700000", '_'), rmb = 170 });
            GJGWhLvupVODic.Add(146, new GJGWhLvupVO { Key = 146, lineId = 5, pro_lv = 26, res = 450000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("800000", '_'), rmb = 180 });
            GJGWhLvupVODic.Add(147, new GJGWhLvupVO { Key = 147, lineId = 5, pro_lv = 27, res = 500000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("900000", '_'), rmb = 190 });
            GJGWhLvupVODic.Add(148, new GJGWhLvupVO { Key = 148, lineId = 5, pro_lv = 28, res = 575000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1000000", '_'), rmb = 200 });
            GJGWhLvupVODic.Add(149, new GJGWhLvupVO { Key = 149, lineId = 5, pro_lv = 29, res = 650000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1200000", '_'), rmb = 200 });
            GJGWhLvupVODic.Add(150, new GJGWhLvupVO { Key = 150, lineId = 5, pro_lv = 30, res = 750000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1500000", '_'), rmb = 200 });

            GJGWhLvupVODic.Add(151, new GJGWhLvupVO { Key = 151, lineId = 6, pro_lv = 1, res = 1000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("0", '_'), rmb = 0 });
            GJGWhLvupVODic.Add(152, new GJGWhLvupVO { Key = 152, lineId = 6, pro_lv = 2, res = 2000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1000", '_'), rmb = 2 });
            GJGWhLvupVODic.Add(153, new GJGWhLvupVO { Key = 153, lineId = 6, pro_lv = 3, res = 4000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("3000", '_'), rmb = 5 });
            GJGWhLvupVODic.Add(154, new GJGWhLvupVO { Key = 154, lineId = 6, pro_lv = 4, res = 5000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000", '_'), rmb = djNum });
            GJGWhLvupVODic.Add(155, new GJGWhLvupVO { Key = 155, lineId = 6, pro_lv = 5, res = 6000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("10000", '_'), rmb = 20 });
            GJGWhLvupVODic.Add(156, new GJGWhLvupVO { Key = 156, lineId = 6, pro_lv = 6, res = 7000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("15000", '_'), rmb = 30 });
            GJGWhLvupVODic.Add(157, new GJGWhLvupVO { Key = 157, lineId = 6, pro_lv = 7, res = 8000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("20000", '_'), rmb = 35 });
            GJGWhLvupVODic.Add(158, new GJGWhLvupVO { Key = 158, lineId = 6, pro_lv = 8, res = 10000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("25000", '_'), rmb = 45 });
            GJGWhLvupVODic.Add(159, new GJGWhLvupVO { Key = 159, lineId = 6, pro_lv = 9, res = 11000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("30000", '_'), rmb = 50 });
            // Key 160 = 150 + 10 is literal and pro_lv is djNum. This is the last row whose level
            // comes from djNum.
            GJGWhLvupVODic.Add(160, new GJGWhLvupVO { Key = 160, lineId = 6, pro_lv = djNum, res = 13000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("40000", '_'), rmb = 55 });
            GJGWhLvupVODic.Add(161, new GJGWhLvupVO { Key = 161, lineId = 6, pro_lv = 11, res = 15000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("45000", '_'), rmb = 60 });
            GJGWhLvupVODic.Add(162, new GJGWhLvupVO { Key = 162, lineId = 6, pro_lv = 12, res = 18000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("60000", '_'), rmb = 65 });
            GJGWhLvupVODic.Add(163, new GJGWhLvupVO { Key = 163, lineId = 6, pro_lv = 13, res = 20000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("80000", '_'), rmb = 70 });
            GJGWhLvupVODic.Add(164, new GJGWhLvupVO { Key = 164, lineId = 6, pro_lv = 14, res = 25000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("105000", '_'), rmb = 75 });
            GJGWhLvupVODic.Add(165, new GJGWhLvupVO { Key = 165, lineId = 6, pro_lv = 15, res = 30000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("130000", '_'), rmb = 80 });
            GJGWhLvupVODic.Add(166, new GJGWhLvupVO { Key = 166, lineId = 6, pro_lv = 16, res = 38000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("160000", '_'), rmb = 85 });
            GJGWhLvupVODic.Add(167, new GJGWhLvupVO { Key = 167, lineId = 6, pro_lv = 17, res = 50000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("205000", '_'), rmb = 90 });
            GJGWhLvupVODic.Add(168, new GJGWhLvupVO { Key = 168, lineId = 6, pro_lv = 18, res = 63000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("245000", '_'), rmb = 95 });
            GJGWhLvupVODic.Add(169, new GJGWhLvupVO { Key = 169, lineId = 6, pro_lv = 19, res = 75000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("295000", '_'), rmb = 100 });
            GJGWhLvupVODic.Add(170, new GJGWhLvupVO { Key = 170, lineId = 6, pro_lv = 20, res = 88000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("345000", '_'), rmb = 120 });
            GJGWhLvupVODic.Add(171, new GJGWhLvupVO { Key = 171, lineId = 6, pro_lv = 21, res = 100000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("395000", '_'), rmb = 130 });
            GJGWhLvupVODic.Add(172, new GJGWhLvupVO { Key = 172, lineId = 6, pro_lv = 22, res = 130000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("445000", '_'), rmb = 140 });
            GJGWhLvupVODic.Add(173, new GJGWhLvupVO { Key = 173, lineId = 6, pro_lv = 23, res = 150000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("500000", '_'), rmb = 150 });
            GJGWhLvupVODic.Add(174, new GJGWhLvupVO { Key = 174, lineId = 6, pro_lv = 24, res = 180000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("600000", '_'), rmb = 160 });
            GJGWhLvupVODic.Add(175, new GJGWhLvupVO { Key = 175, lineId = 6, pro_lv = 25, res = 200000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("700000", '_'), rmb = 170 });
            GJGWhLvupVODic.Add(176, new GJGWhLvupVO { Key = 176, lineId = 6, pro_lv = 26, res = 230000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("800000", '_'), rmb = 180 });
            GJGWhLvupVODic.Add(177, new GJGWhLvupVO { Key = 177, lineId = 6, pro_lv = 27, res = 250000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("900000", '_'), rmb = 190 });
            GJGWhLvupVODic.Add(178, new GJGWhLvupVO { Key = 178, lineId = 6, pro_lv = 28, res = 290000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1000000", '_'), rmb = 200 });
            GJGWhLvupVODic.Add(179, new GJGWhLvupVO { Key = 179, lineId = 6, pro_lv = 29, res = 330000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1200000", '_'), rmb = 200 });
            // Last row of the table. Key 180 = (6 − 1) × 30 + 30, with res 380000. Like every
            // other level-30 row, it carries count string "1500000" and rmb 200.
            GJGWhLvupVODic.Add(180, new GJGWhLvupVO { Key = 180, lineId = 6, pro_lv = 30, res = 380000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1500000", '_'), rmb = 200 });



            // Logged only after all 180 Add calls have finished. If any Add throws on a repeated
            // key, this message never appears, which marks a load that stopped early.
            DebugTest.Print("加载配置GJGWhLvupVO");
        }

        #endregion
    }
}
