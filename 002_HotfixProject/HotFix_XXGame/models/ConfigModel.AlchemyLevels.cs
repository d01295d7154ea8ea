/*
 * Fills three lookup tables of the ConfigModel partial class with fixed rows written in code:
 * alchemyADD rows by chenghao, 50 AlchemyLvupVO upgrade rows, and 50 alchemySLD rows grouped by
 * chenghao and sldLv. Each InitData_ method calls Add on its own dictionary row by row and then
 * logs one message through DebugTest.Print. The methods write no shared state, and only
 * InitData_alchemyADD reads another member, djNum. If the tables are standard Dictionary
 * instances, each method can run only once per empty table. A repeat call without clearing throws
 * an ArgumentException on the first duplicate key, so its log line is never reached.
 */
using ILRuntimeMVCS;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.models
{
    public partial class ConfigModel : MVCSModel
    {
        /// <summary>
        /// Adds five rows keyed 1 to 5. In every row chenghao is Key minus one, so a chenghao value
        /// c is stored under key c + 1. The same chenghao values 0 to 4 mark the five blocks of
        /// alchemySLD rows below.
        /// </summary>
        public void InitData_alchemyADD()
        {
            // Row 1 takes add from djNum, read when this line runs, instead of a literal. Its
            // value therefore depends on djNum being set before InitData_alchemyADD is called.
            alchemyADDDic.Add(1, new alchemyADD() { Key = 1, chenghao = 0, add = djNum });
            // Rows 2 to 5 use fixed amounts of 15, 20, 25 and 35. The step is 5 up to chenghao 3
            // and grows to 10 between chenghao 3 and 4.
            alchemyADDDic.Add(2, new alchemyADD() { Key = 2, chenghao = 1, add = 15 });
            alchemyADDDic.Add(3, new alchemyADD() { Key = 3, chenghao = 2, add = 20 });
            alchemyADDDic.Add(4, new alchemyADD() { Key = 4, chenghao = 3, add = 25 });
            alchemyADDDic.Add(5, new alchemyADD() { Key = 5, chenghao = 4, add = 35 });
            // Runs only after all five Add calls succeed, so seeing this message means the table
            // holds keys 1 to 5.
            DebugTest.Print("加载配置alchemyADD");
        }

        /// <summary>
        /// Builds 50 upgrade rows keyed 1 to 50. In every row succ equals Key + 9, so key 1 gives
        /// 10 and key 50 gives 59. Every row's proIdArr comes from the same text "101001". The
        /// amount text for proNumArr and the rmb value rise with the key.
        /// </summary>
        public void InitData_AlchemyLvupVO()
        {
            // Key 1 is the only row with amount "0" and rmb 0. Key repeats the dictionary key and
            // must be changed along with it. No string here contains '_', so each row gives a
            // single id and a single amount as text.
            AlchemyLvupVODic.Add(1, new AlchemyLvupVO() { Key = 1, succ = 10, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("0", '_'), rmb = 0 });
            // Amounts start at 1000, 3000 and 5000 for keys 2 to 4, while rmb rises 2, 5, 10.
            AlchemyLvupVODic.Add(2, new AlchemyLvupVO() { Key = 2, succ = 11, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1000", '_'), rmb = 2 });
            AlchemyLvupVODic.Add(3, new AlchemyLvupVO() { Key = 3, succ = 12, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("3000", '_'), rmb = 5 });
            AlchemyLvupVODic.Add(4, new AlchemyLvupVO() { Key = 4, succ = 13, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000", '_'), rmb = 10 });
            // From key 5 the amount steps by 5000 up to 30000 at key 9, then jumps to 40000 at key
            // 10.
            AlchemyLvupVODic.Add(5, new AlchemyLvupVO() { Key = 5, succ = 14, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("10000", '_'), rmb = 20 });
            AlchemyLvupVODic.Add(6, new AlchemyLvupVO() { Key = 6, succ = 15, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("15000", '_'), rmb = 30 });
            AlchemyLvupVODic.Add(7, new AlchemyLvupVO() { Key = 7, succ = 16, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("20000", '_'), rmb = 35 });
            AlchemyLvupVODic.Add(8, new AlchemyLvupVO() { Key = 8, succ = 17, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("25000", '_'), rmb = 45 });
            AlchemyLvupVODic.Add(9, new AlchemyLvupVO() { Key = 9, succ = 18, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("30000", '_'), rmb = 50 });
            AlchemyLvupVODic.Add(10, new AlchemyLvupVO() { Key = 10, succ = 19, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("40000", '_'), rmb = 55 });
            // Key 11 returns to a 5000 step (45000), and the gaps widen after it.
            AlchemyLvupVODic.Add(11, new AlchemyLvupVO() { Key = 11, succ = 20, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("45000", '_'), rmb = 60 });
            // Between keys 12 and 23 the amount grows by uneven steps, from 60000 through 105000,
            // 205000 and 345000 up to 500000. rmb rises by 5 per row until key 19 reaches 100.
            AlchemyLvupVODic.Add(12, new AlchemyLvupVO() { Key = 12, succ = 21, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("60000", '_'), rmb = 65 });
            AlchemyLvupVODic.Add(13, new AlchemyLvupVO() { Key = 13, succ = 22, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("80000", '_'), rmb = 70 });
            AlchemyLvupVODic.Add(14, new AlchemyLvupVO() { Key = 14, succ = 23, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("105000", '_'), rmb = 75 });
            AlchemyLvupVODic.Add(15, new AlchemyLvupVO() { Key = 15, succ = 24, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("130000", '_'), rmb = 80 });
            AlchemyLvupVODic.Add(16, new AlchemyLvupVO() { Key = 16, succ = 25, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("160000", '_'), rmb = 85 });
            AlchemyLvupVODic.Add(17, new AlchemyLvupVO() { Key = 17, succ = 26, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("205000", '_'), rmb = 90 });
            AlchemyLvupVODic.Add(18, new AlchemyLvupVO() { Key = 18, succ = 27, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("245000", '_'), rmb = 95 });
            AlchemyLvupVODic.Add(19, new AlchemyLvupVO() { Key = 19, succ = 28, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("295000", '_'), rmb = 100 });
            // rmb jumps from 100 to 120 here, then rises by 10 per row to 200 at key 28.
            AlchemyLvupVODic.Add(20, new AlchemyLvupVO() { Key = 20, succ = 29, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("345000", '_'), rmb = 120 });
            AlchemyLvupVODic.Add(21, new AlchemyLvupVO() { Key = 21, succ = 30, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("395000", '_'), rmb = 130 });
            AlchemyLvupVODic.Add(22, new AlchemyLvupVO() { Key = 22, succ = 31, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("445000", '_'), rmb = 140 });
            AlchemyLvupVODic.Add(23, new AlchemyLvupVO() { Key = 23, succ = 32, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("500000", '_'), rmb = 150 });
            // From key 23 the amount rises by exactly 100000 per row: 500000 at key 23, 1000000 at
            // key 28 and 2600000 at key 44.
            AlchemyLvupVODic.Add(24, new AlchemyLvupVO() { Key = 24, succ = 33, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("600000", '_'), rmb = 160 });
            AlchemyLvupVODic.Add(25, new AlchemyLvupVO() { Key = 25, succ = 34, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("700000", '_'), rmb = 170 });
            AlchemyLvupVODic.Add(26, new AlchemyLvupVO() { Key = 26, succ = 35, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("800000", '_'), rmb = 180 });
            AlchemyLvupVODic.Add(27, new AlchemyLvupVO() { Key = 27, succ = 36, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("900000", '_'), rmb = 190 });
            AlchemyLvupVODic.Add(28, new AlchemyLvupVO() { Key = 28, succ = 37, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1000000", '_'), rmb = 200 });
            // rmb steps change from 10 to larger ones: 220 at key 29, then steps of 30 from 250 to
            // 400 at key 35.
            AlchemyLvupVODic.Add(29, new AlchemyLvupVO() { Key = 29, succ = 38, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1100000", '_'), rmb = 220 });
            AlchemyLvupVODic.Add(30, new AlchemyLvupVO() { Key = 30, succ = 39, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1200000", '_'), rmb = 250 });
            AlchemyLvupVODic.Add(31, new AlchemyLvupVO() { Key = 31, succ = 40, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1300000", '_'), rmb = 280 });
            AlchemyLvupVODic.Add(32, new AlchemyLvupVO() { Key = 32, succ = 41, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1400000", '_'), rmb = 310 });
            AlchemyLvupVODic.Add(33, new AlchemyLvupVO() { Key = 33, succ = 42, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1500000", '_'), rmb = 340 });
            AlchemyLvupVODic.Add(34, new AlchemyLvupVO() { Key = 34, succ = 43, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1600000", '_'), rmb = 370 });
            AlchemyLvupVODic.Add(35, new AlchemyLvupVO() { Key = 35, succ = 44, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1700000", '_'), rmb = 400 });
            // From key 36 rmb rises by 50 per row, from 450 to 950 at key 46.
            AlchemyLvupVODic.Add(36, new AlchemyLvupVO() { Key = 36, succ = 45, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1800000", '_'), rmb = 450 });
            AlchemyLvupVODic.Add(37, new AlchemyLvupVO() { Key = 37, succ = 46, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1900000", '_'), rmb = 500 });
            AlchemyLvupVODic.Add(38, new AlchemyLvupVO() { Key = 38, succ = 47, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("2000000", '_'), rmb = 550 });
            AlchemyLvupVODic.Add(39, new AlchemyLvupVO() { Key = 39, succ = 48, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("2100000", '_'), rmb = 600 });
            AlchemyLvupVODic.Add(40, new AlchemyLvupVO() { Key = 40, succ = 49, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("2200000", '_'), rmb = 650 });
            AlchemyLvupVODic.Add(41, new AlchemyLvupVO() { Key = 41, succ = 50, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("2300000", '_'), rmb = 700 });
            AlchemyLvupVODic.Add(42, new AlchemyLvupVO() { Key = 42, succ = 51, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("2400000", '_'), rmb = 750 });
            AlchemyLvupVODic.Add(43, new AlchemyLvupVO() { Key = 43, succ = 52, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("2500000", '_'), rmb = 800 });
            AlchemyLvupVODic.Add(44, new AlchemyLvupVO() { Key = 44, succ = 53, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("2600000", '_'), rmb = 850 });
            // From key 45 the amount step doubles to 200000, reaching 3800000 at key 50.
            AlchemyLvupVODic.Add(45, new AlchemyLvupVO() { Key = 45, succ = 54, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("2800000", '_'), rmb = 900 });
            AlchemyLvupVODic.Add(46, new AlchemyLvupVO() { Key = 46, succ = 55, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("3000000", '_'), rmb = 950 });
            // rmb reaches 1000 at key 47 and stays at 1000 for keys 48 to 50, so among these four
            // rows only the amount differs.
            AlchemyLvupVODic.Add(47, new AlchemyLvupVO() { Key = 47, succ = 56, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("3200000", '_'), rmb = 1000 });
            AlchemyLvupVODic.Add(48, new AlchemyLvupVO() { Key = 48, succ = 57, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("3400000", '_'), rmb = 1000 });
            AlchemyLvupVODic.Add(49, new AlchemyLvupVO() { Key = 49, succ = 58, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("3600000", '_'), rmb = 1000 });
            // Key 50 is the last row. No row is added for keys below 1 or above 50.
            AlchemyLvupVODic.Add(50, new AlchemyLvupVO() { Key = 50, succ = 59, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("3800000", '_'), rmb = 1000 });
            // Logged only after all 50 rows are added, so a duplicate key above stops the method
            // before this line.
            DebugTest.Print("加载配置AlchemyLvupVO");
        }
        /// <summary>
        /// Builds 50 rows in five blocks of ten, one block for each chenghao from 0 to 4. In each
        /// block sldLv runs 1 to 10, Key equals chenghao × 10 + sldLv, and rolejj is always twice
        /// chenghao. For example, key 24 is chenghao 2, rolejj 4 and sldLv 4.
        /// </summary>
        public void InitData_alchemySLD()
        {
            // The chenghao 0 block has its own needEXP curve: 4, 8, 12 and 16 for levels 1 to 4,
            // 16 again through level 7, and 24 for levels 8 to 10.
            alchemySLDDic.Add(1, new alchemySLD() { Key = 1, rolejj = 0, chenghao = 0, sldLv = 1, needEXP = 4 });
            alchemySLDDic.Add(2, new alchemySLD() { Key = 2, rolejj = 0, chenghao = 0, sldLv = 2, needEXP = 8 });
            alchemySLDDic.Add(3, new alchemySLD() { Key = 3, rolejj = 0, chenghao = 0, sldLv = 3, needEXP = 12 });
            alchemySLDDic.Add(4, new alchemySLD() { Key = 4, rolejj = 0, chenghao = 0, sldLv = 4, needEXP = 16 });
            alchemySLDDic.Add(5, new alchemySLD() { Key = 5, rolejj = 0, chenghao = 0, sldLv = 5, needEXP = 16 });
            alchemySLDDic.Add(6, new alchemySLD() { Key = 6, rolejj = 0, chenghao = 0, sldLv = 6, needEXP = 16 });
            alchemySLDDic.Add(7, new alchemySLD() { Key = 7, rolejj = 0, chenghao = 0, sldLv = 7, needEXP = 16 });
            alchemySLDDic.Add(8, new alchemySLD() { Key = 8, rolejj = 0, chenghao = 0, sldLv = 8, needEXP = 24 });
            alchemySLDDic.Add(9, new alchemySLD() { Key = 9, rolejj = 0, chenghao = 0, sldLv = 9, needEXP = 24 });
            alchemySLDDic.Add(10, new alchemySLD() { Key = 10, rolejj = 0, chenghao = 0, sldLv = 10, needEXP = 24 });
 
        // From this block on, needEXP has one shape. Levels 1 to 3 use a base value, levels 4 to 7
        // use twice the base, and levels 8 to 10 use three times it. Here the base of 130 gives
        // 130, 260 and 390.
        alchemySLDDic.Add(11, new alchemySLD() { Key = 11, rolejj = 2, chenghao = 1, sldLv = 1, needEXP = 130 });
            alchemySLDDic.Add(12, new alchemySLD() { Key = 12, rolejj = 2, chenghao = 1, sldLv = 2, needEXP = 130 });
            alchemySLDDic.Add(13, new alchemySLD() { Key = 13, rolejj = 2, chenghao = 1, sldLv = 3, needEXP = 130 });
            alchemySLDDic.Add(14, new alchemySLD() { Key = 14, rolejj = 2, chenghao = 1, sldLv = 4, needEXP = 260 });
            alchemySLDDic.Add(15, new alchemySLD() { Key = 15, rolejj = 2, chenghao = 1, sldLv = 5, needEXP = 260 });
            alchemySLDDic.Add(16, new alchemySLD() { Key = 16, rolejj = 2, chenghao = 1, sldLv = 6, needEXP = 260 });
            alchemySLDDic.Add(17, new alchemySLD() { Key = 17, rolejj = 2, chenghao = 1, sldLv = 7, needEXP = 260 });
            alchemySLDDic.Add(18, new alchemySLD() { Key = 18, rolejj = 2, chenghao = 1, sldLv = 8, needEXP = 390 });
            alchemySLDDic.Add(19, new alchemySLD() { Key = 19, rolejj = 2, chenghao = 1, sldLv = 9, needEXP = 390 });
            alchemySLDDic.Add(20, new alchemySLD() { Key = 20, rolejj = 2, chenghao = 1, sldLv = 10, needEXP = 390 });
 
        // Base 540: levels 4 to 7 need 1080 and levels 8 to 10 need 1620, so key 24 (sldLv 4)
        // needs 1080.
        alchemySLDDic.Add(21, new alchemySLD() { Key = 21, rolejj = 4, chenghao = 2, sldLv = 1, needEXP = 540 });
            alchemySLDDic.Add(22, new alchemySLD() { Key = 22, rolejj = 4, chenghao = 2, sldLv = 2, needEXP = 540 });
            alchemySLDDic.Add(23, new alchemySLD() { Key = 23, rolejj = 4, chenghao = 2, sldLv = 3, needEXP = 540 });
            alchemySLDDic.Add(24, new alchemySLD() { Key = 24, rolejj = 4, chenghao = 2, sldLv = 4, needEXP = 1080 });
            alchemySLDDic.Add(25, new alchemySLD() { Key = 25, rolejj = 4, chenghao = 2, sldLv = 5, needEXP = 1080 });
            alchemySLDDic.Add(26, new alchemySLD() { Key = 26, rolejj = 4, chenghao = 2, sldLv = 6, needEXP = 1080 });
            alchemySLDDic.Add(27, new alchemySLD() { Key = 27, rolejj = 4, chenghao = 2, sldLv = 7, needEXP = 1080 });
            alchemySLDDic.Add(28, new alchemySLD() { Key = 28, rolejj = 4, chenghao = 2, sldLv = 8, needEXP = 1620 });
            alchemySLDDic.Add(29, new alchemySLD() { Key = 29, rolejj = 4, chenghao = 2, sldLv = 9, needEXP = 1620 });
            alchemySLDDic.Add(30, new alchemySLD() { Key = 30, rolejj = 4, chenghao = 2, sldLv = 10, needEXP = 1620 });
 
        // Base 2400 gives 4800 and 7200. Changing one block's base while keeping this shape means
        // editing all ten needEXP values in the block together.
        alchemySLDDic.Add(31, new alchemySLD() { Key = 31, rolejj = 6, chenghao = 3, sldLv = 1, needEXP = 2400 });
            alchemySLDDic.Add(32, new alchemySLD() { Key = 32, rolejj = 6, chenghao = 3, sldLv = 2, needEXP = 2400 });
            alchemySLDDic.Add(33, new alchemySLD() { Key = 33, rolejj = 6, chenghao = 3, sldLv = 3, needEXP = 2400 });
            alchemySLDDic.Add(34, new alchemySLD() { Key = 34, rolejj = 6, chenghao = 3, sldLv = 4, needEXP = 4800 });
            alchemySLDDic.Add(35, new alchemySLD() { Key = 35, rolejj = 6, chenghao = 3, sldLv = 5, needEXP = 4800 });
            alchemySLDDic.Add(36, new alchemySLD() { Key = 36, rolejj = 6, chenghao = 3, sldLv = 6, needEXP = 4800 });
            alchemySLDDic.Add(37, new alchemySLD() { Key = 37, rolejj = 6, chenghao = 3, sldLv = 7, needEXP = 4800 });
            alchemySLDDic.Add(38, new alchemySLD() { Key = 38, rolejj = 6, chenghao = 3, sldLv = 8, needEXP = 7200 });
            alchemySLDDic.Add(39, new alchemySLD() { Key = 39, rolejj = 6, chenghao = 3, sldLv = 9, needEXP = 7200 });
            alchemySLDDic.Add(40, new alchemySLD() { Key = 40, rolejj = 6, chenghao = 3, sldLv = 10, needEXP = 7200 });
 
        // The last block jumps to base 22000, with 44000 and 66000 for the higher levels, about
        // nine times the previous base. rolejj 8 and chenghao 4 are the highest values in the
        // table.
        alchemySLDDic.Add(41, new alchemySLD() { Key = 41, rolejj = 8, chenghao = 4, sldLv = 1, needEXP = 22000 });
            alchemySLDDic.Add(42, new alchemySLD() { Key = 42, rolejj = 8, chenghao = 4, sldLv = 2, needEXP = 22000 });
            alchemySLDDic.Add(43, new alchemySLD() { Key = 43, rolejj = 8, chenghao = 4, sldLv = 3, needEXP = 22000 });
            alchemySLDDic.Add(44, new alchemySLD() { Key = 44, rolejj = 8, chenghao = 4, sldLv = 4, needEXP = 44000 });
            alchemySLDDic.Add(45, new alchemySLD() { Key = 45, rolejj = 8, chenghao = 4, sldLv = 5, needEXP = 44000 });
            alchemySLDDic.Add(46, new alchemySLD() { Key = 46, rolejj = 8, chenghao = 4, sldLv = 6, needEXP = 44000 });
            alchemySLDDic.Add(47, new alchemySLD() { Key = 47, rolejj = 8, chenghao = 4, sldLv = 7, needEXP = 44000 });
            alchemySLDDic.Add(48, new alchemySLD() { Key = 48, rolejj = 8, chenghao = 4, sldLv = 8, needEXP = 66000 });
            alchemySLDDic.Add(49, new alchemySLD() { Key = 49, rolejj = 8, chenghao = 4, sldLv = 9, needEXP = 66000 });
            // Key 50 (chenghao 4, sldLv 10) is the last row. No row exists for a chenghao above 4.
            alchemySLDDic.Add(50, new alchemySLD() { Key = 50, rolejj = 8, chenghao = 4, sldLv = 10, needEXP = 66000 });
            // Logged only after all 50 alchemySLD rows have been added without a duplicate key.
            DebugTest.Print("加载配置alchemySLD");
        }
    }
}
