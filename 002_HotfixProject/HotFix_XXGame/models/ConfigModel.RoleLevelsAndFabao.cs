/*
 * Fills three in-memory lookup tables of the ConfigModel partial class with fixed rows written
 * directly in code: ExpVODic gets keys 1 to 100, FabaoSuccDic gets keys 1 to 4 and FabaoVODic gets
 * keys 1 to 40. Each InitData_ method adds only to its own collection and then calls
 * DebugTest.Print with a message naming that table. No method reads another's table, so the three
 * can run in any order relative to each other. Each collection must already exist when its method
 * runs. Each method adds its keys once per call, so a second call against the same collection
 * repeats every key. InitData_ExpVO also reads djNum, which must hold its intended value before
 * that method is called.
 */
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS; 

namespace HotFix_XXGame.models
{
    public partial class ConfigModel: MVCSModel
    {
        #region 全局配置表

        /// <summary>
        /// Adds one ExpVO per key from 1 to 100, in bands of ten keys. Inside a band, exp is
        /// constant, and all_exp either rises by a fixed step or stays on a plateau; between bands
        /// both values step up. Across all 100 rows all_exp never decreases, because each band
        /// starts at or above the last value of the band before it. For example, key 10 holds 870
        /// and key 11 jumps to 10000. An edited value that drops below its predecessor would break
        /// this ordering, which every row follows today.
        /// </summary>
        public void InitData_ExpVO()
        {
            // Keys 1 to 10 take exp from djNum as it stands when this method runs, rather than
            // from a literal. Their all_exp starts at 60 and rises by 90 per key, so key 10 holds
            // 60 + 9 × 90 = 870. In every row, the Key property repeats the key given to Add, so a
            // row found by its dictionary key also reports that key itself. Any edit has to change
            // both together.
            ExpVODic.Add(1, new ExpVO()
            {
                Key = 1,
                exp = djNum,
                all_exp = 60,

            });
            // Each all_exp in this first band is the previous row's value plus 90; here that is 60
            // + 90 = 150.
            ExpVODic.Add(2, new ExpVO()
            {
                Key = 2,
                exp = djNum,
                all_exp = 150,

            });
            ExpVODic.Add(3, new ExpVO()
            {
                Key = 3,
                exp = djNum,
                all_exp = 240,

            });
            ExpVODic.Add(4, new ExpVO()
            {
                Key = 4,
                exp = djNum,
                all_exp = 330,

            });
            ExpVODic.Add(5, new ExpVO()
            {
                Key = 5,
                exp = djNum,
                all_exp = 420,

            });
            ExpVODic.Add(6, new ExpVO()
            {
                Key = 6,
                exp = djNum,
                all_exp = 510,

            });
            ExpVODic.Add(7, new ExpVO()
            {
                Key = 7,
                exp = djNum,
                all_exp = 600,

            });
            ExpVODic.Add(8, new ExpVO()
            {
                Key = 8,
                exp = djNum,
                all_exp = 690,

            });
            ExpVODic.Add(9, new ExpVO()
            {
                Key = 9,
                exp = djNum,
                all_exp = 780,

            });
            ExpVODic.Add(10, new ExpVO()
            {
                Key = 10,
                exp = djNum,
                all_exp = 870,

            });
            // Keys 11 to 20 switch exp to the literal 100. all_exp restarts at 10000 and rises by
            // 1000 per key, reaching 19000 at key 20.
            ExpVODic.Add(11, new ExpVO()
            {
                Key = 11,
                exp = 100,
                all_exp = 10000,

            });
            ExpVODic.Add(12, new ExpVO()
            {
                Key = 12,
                exp = 100,
                all_exp = 11000,

            });
            ExpVODic.Add(13, new ExpVO()
            {
                Key = 13,
                exp = 100,
                all_exp = 12000,

            });
            ExpVODic.Add(14, new ExpVO()
            {
                Key = 14,
                exp = 100,
                all_exp = 13000,

            });
            ExpVODic.Add(15, new ExpVO()
            {
                Key = 15,
                exp = 100,
                all_exp = 14000,

            });
            ExpVODic.Add(16, new ExpVO()
            {
                Key = 16,
                exp = 100,
                all_exp = 15000,

            });
            ExpVODic.Add(17, new ExpVO()
            {
                Key = 17,
                exp = 100,
                all_exp = 16000,

            });
            ExpVODic.Add(18, new ExpVO()
            {
                Key = 18,
                exp = 100,
                all_exp = 17000,

            });
            ExpVODic.Add(19, new ExpVO()
            {
                Key = 19,
                exp = 100,
                all_exp = 18000,

            });
            ExpVODic.Add(20, new ExpVO()
            {
                Key = 20,
                exp = 100,
                all_exp = 19000,

            });
            // Keys 21 to 30 use exp 150, with all_exp starting at 30000 and rising in steps of
            // 2000. So key 25 holds 30000 + 4 × 2000 = 38000, and key 30 holds 48000.
            ExpVODic.Add(21, new ExpVO()
            {
                Key = 21,
                exp = 150,
                all_exp = 30000,

            });
            ExpVODic.Add(22, new ExpVO()
            {
                Key = 22,
                exp = 150,
                all_exp = 32000,

            });
            ExpVODic.Add(23, new ExpVO()
            {
                Key = 23,
                exp = 150,
                all_exp = 34000,

            });
            ExpVODic.Add(24, new ExpVO()
            {
                Key = 24,
                exp = 150,
                all_exp = 36000,

            });
            ExpVODic.Add(25, new ExpVO()
            {
                Key = 25,
                exp = 150,
                all_exp = 38000,

            });
            ExpVODic.Add(26, new ExpVO()
            {
                Key = 26,
                exp = 150,
                all_exp = 40000,

            });
            ExpVODic.Add(27, new ExpVO()
            {
                Key = 27,
                exp = 150,
                all_exp = 42000,

            });
            ExpVODic.Add(28, new ExpVO()
            {
                Key = 28,
                exp = 150,
                all_exp = 44000,

            });
            ExpVODic.Add(29, new ExpVO()
            {
                Key = 29,
                exp = 150,
                all_exp = 46000,

            });
            ExpVODic.Add(30, new ExpVO()
            {
                Key = 30,
                exp = 150,
                all_exp = 48000,

            });
            // Keys 31 to 40 use exp 200, with all_exp starting at 100000 and rising in steps of
            // 20000, ending at 280000 at key 40.
            ExpVODic.Add(31, new ExpVO()
            {
                Key = 31,
                exp = 200,
                all_exp = 100000,

            });
            ExpVODic.Add(32, new ExpVO()
            {
                Key = 32,
                exp = 200,
                all_exp = 120000,

            });
            ExpVODic.Add(33, new ExpVO()
            {
                Key = 33,
                exp = 200,
                all_exp = 140000,

            });
            ExpVODic.Add(34, new ExpVO()
            {
                Key = 34,
                exp = 200,
                all_exp = 160000,

            });
            ExpVODic.Add(35, new ExpVO()
            {
                Key = 35,
                exp = 200,
                all_exp = 180000,

            });
            ExpVODic.Add(36, new ExpVO()
            {
                Key = 36,
                exp = 200,
                all_exp = 200000,

            });
            ExpVODic.Add(37, new ExpVO()
            {
                Key = 37,
                exp = 200,
                all_exp = 220000,

            });
            ExpVODic.Add(38, new ExpVO()
            {
                Key = 38,
                exp = 200,
                all_exp = 240000,

            });
            ExpVODic.Add(39, new ExpVO()
            {
                Key = 39,
                exp = 200,
                all_exp = 260000,

            });
            ExpVODic.Add(40, new ExpVO()
            {
                Key = 40,
                exp = 200,
                all_exp = 280000,

            });
            // Keys 41 to 50 use exp 250, with all_exp starting at 300000 and rising in steps of
            // 30000. Key 50 is 300000 + 9 × 30000 = 570000, still below key 51's 600000.
            ExpVODic.Add(41, new ExpVO()
            {
                Key = 41,
                exp = 250,
                all_exp = 300000,

            });
            ExpVODic.Add(42, new ExpVO()
            {
                Key = 42,
                exp = 250,
                all_exp = 330000,

            });
            ExpVODic.Add(43, new ExpVO()
            {
                Key = 43,
                exp = 250,
                all_exp = 360000,

            });
            ExpVODic.Add(44, new ExpVO()
            {
                Key = 44,
                exp = 250,
                all_exp = 390000,

            });
            ExpVODic.Add(45, new ExpVO()
            {
                Key = 45,
                exp = 250,
                all_exp = 420000,

            });
            ExpVODic.Add(46, new ExpVO()
            {
                Key = 46,
                exp = 250,
                all_exp = 450000,

            });
            ExpVODic.Add(47, new ExpVO()
            {
                Key = 47,
                exp = 250,
                all_exp = 480000,

            });
            ExpVODic.Add(48, new ExpVO()
            {
                Key = 48,
                exp = 250,
                all_exp = 510000,

            });
            ExpVODic.Add(49, new ExpVO()
            {
                Key = 49,
                exp = 250,
                all_exp = 540000,

            });
            ExpVODic.Add(50, new ExpVO()
            {
                Key = 50,
                exp = 250,
                all_exp = 570000,

            });
            // Keys 51 to 60 use exp 300, with all_exp starting at 600000 and rising in steps of
            // 50000, ending at 1050000 at key 60.
            ExpVODic.Add(51, new ExpVO()
            {
                Key = 51,
                exp = 300,
                all_exp = 600000,

            });
            ExpVODic.Add(52, new ExpVO()
            {
                Key = 52,
                exp = 300,
                all_exp = 650000,

            });
            ExpVODic.Add(53, new ExpVO()
            {
                Key = 53,
                exp = 300,
                all_exp = 700000,

            });
            ExpVODic.Add(54, new ExpVO()
            {
                Key = 54,
                exp = 300,
                all_exp = 750000,

            });
            ExpVODic.Add(55, new ExpVO()
            {
                Key = 55,
                exp = 300,
                all_exp = 800000,

            });
            ExpVODic.Add(56, new ExpVO()
            {
                Key = 56,
                exp = 300,
                all_exp = 850000,

            });
            ExpVODic.Add(57, new ExpVO()
            {
                Key = 57,
                exp = 300,
                all_exp = 900000,

            });
            ExpVODic.Add(58, new ExpVO()
            {
                Key = 58,
                exp = 300,
                all_exp = 950000,

            });
            ExpVODic.Add(59, new ExpVO()
            {
                Key = 59,
                exp = 300,
                all_exp = 1000000,

            });
            ExpVODic.Add(60, new ExpVO()
            {
                Key = 60,
                exp = 300,
                all_exp = 1050000,

            });
            // Keys 61 to 70, all with exp 350, stop stepping per key. all_exp sits at 1200000 for
            // keys 61 to 65 and at 1300000 for keys 66 to 70, so neighbouring keys in each half
            // share one value.
            ExpVODic.Add(61, new ExpVO()
            {
                Key = 61,
                exp = 350,
                all_exp = 1200000,

            });
            // Key 62 is the first key in the table whose all_exp equals the previous key's value;
            // every earlier key holds a strictly larger value than the one before it.
            ExpVODic.Add(62, new ExpVO()
            {
                Key = 62,
                exp = 350,
                all_exp = 1200000,

            });
            ExpVODic.Add(63, new ExpVO()
            {
                Key = 63,
                exp = 350,
                all_exp = 1200000,

            });
            ExpVODic.Add(64, new ExpVO()
            {
                Key = 64,
                exp = 350,
                all_exp = 1200000,

            });
            ExpVODic.Add(65, new ExpVO()
            {
                Key = 65,
                exp = 350,
                all_exp = 1200000,

            });
            ExpVODic.Add(66, new ExpVO()
            {
                Key = 66,
                exp = 350,
                all_exp = 1300000,

            });
            ExpVODic.Add(67, new ExpVO()
            {
                Key = 67,
                exp = 350,
                all_exp = 1300000,

            });
            ExpVODic.Add(68, new ExpVO()
            {
                Key = 68,
                exp = 350,
                all_exp = 1300000,

            });
            ExpVODic.Add(69, new ExpVO()
            {
                Key = 69,
                exp = 350,
                all_exp = 1300000,

            });
            ExpVODic.Add(70, new ExpVO()
            {
                Key = 70,
                exp = 350,
                all_exp = 1300000,

            });
            // Keys 71 to 80 use exp 400 and the same two-plateau shape: 2200000 for keys 71 to 74,
            // then 2300000 from key 75. The split here is four keys and six keys, not five and
            // five as in the band before.
            ExpVODic.Add(71, new ExpVO()
            {
                Key = 71,
                exp = 400,
                all_exp = 2200000,

            });
            ExpVODic.Add(72, new ExpVO()
            {
                Key = 72,
                exp = 400,
                all_exp = 2200000,

            });
            ExpVODic.Add(73, new ExpVO()
            {
                Key = 73,
                exp = 400,
                all_exp = 2200000,

            });
            ExpVODic.Add(74, new ExpVO()
            {
                Key = 74,
                exp = 400,
                all_exp = 2200000,

            });
            ExpVODic.Add(75, new ExpVO()
            {
                Key = 75,
                exp = 400,
                all_exp = 2300000,

            });
            ExpVODic.Add(76, new ExpVO()
            {
                Key = 76,
                exp = 400,
                all_exp = 2300000,

            });
            ExpVODic.Add(77, new ExpVO()
            {
                Key = 77,
                exp = 400,
                all_exp = 2300000,

            });
            ExpVODic.Add(78, new ExpVO()
            {
                Key = 78,
                exp = 400,
                all_exp = 2300000,

            });
            ExpVODic.Add(79, new ExpVO()
            {
                Key = 79,
                exp = 400,
                all_exp = 2300000,

            });
            ExpVODic.Add(80, new ExpVO()
            {
                Key = 80,
                exp = 400,
                all_exp = 2300000,

            });
            // Keys 81 to 90 return to a per-key step: exp is 450, and all_exp starts at 2500000
            // and rises by 100000, so key 90 holds 3400000.
            ExpVODic.Add(81, new ExpVO()
            {
                Key = 81,
                exp = 450,
                all_exp = 2500000,

            });
            ExpVODic.Add(82, new ExpVO()
            {
                Key = 82,
                exp = 450,
                all_exp = 2600000,

            });
            ExpVODic.Add(83, new ExpVO()
            {
                Key = 83,
                exp = 450,
                all_exp = 2700000,

            });
            ExpVODic.Add(84, new ExpVO()
            {
                Key = 84,
                exp = 450,
                all_exp = 2800000,

            });
            ExpVODic.Add(85, new ExpVO()
            {
                Key = 85,
                exp = 450,
                all_exp = 2900000,

            });
            ExpVODic.Add(86, new ExpVO()
            {
                Key = 86,
                exp = 450,
                all_exp = 3000000,

            });
            ExpVODic.Add(87, new ExpVO()
            {
                Key = 87,
                exp = 450,
                all_exp = 3100000,

            });
            ExpVODic.Add(88, new ExpVO()
            {
                Key = 88,
                exp = 450,
                all_exp = 3200000,

            });
            ExpVODic.Add(89, new ExpVO()
            {
                Key = 89,
                exp = 450,
                all_exp = 3300000,

            });
            ExpVODic.Add(90, new ExpVO()
            {
                Key = 90,
                exp = 450,
                all_exp = 3400000,

            });
            // Keys 91 to 100 raise exp by 100 over the previous band, to 550, whereas each earlier
            // band rose by 50. all_exp stays at 4500000 for keys 91 to 95.
            ExpVODic.Add(91, new ExpVO()
            {
                Key = 91,
                exp = 550,
                all_exp = 4500000,

            });
            ExpVODic.Add(92, new ExpVO()
            {
                Key = 92,
                exp = 550,
                all_exp = 4500000,

            });
            ExpVODic.Add(93, new ExpVO()
            {
                Key = 93,
                exp = 550,
                all_exp = 4500000,

            });
            ExpVODic.Add(94, new ExpVO()
            {
                Key = 94,
                exp = 550,
                all_exp = 4500000,

            });
            ExpVODic.Add(95, new ExpVO()
            {
                Key = 95,
                exp = 550,
                all_exp = 4500000,

            });
            // From key 96 to key 100, all_exp is 5000000. Key 100 is the highest key this method
            // adds, and 5000000 is the largest all_exp in the table.
            ExpVODic.Add(96, new ExpVO()
            {
                Key = 96,
                exp = 550,
                all_exp = 5000000,

            });
            ExpVODic.Add(97, new ExpVO()
            {
                Key = 97,
                exp = 550,
                all_exp = 5000000,

            });
            ExpVODic.Add(98, new ExpVO()
            {
                Key = 98,
                exp = 550,
                all_exp = 5000000,

            });
            ExpVODic.Add(99, new ExpVO()
            {
                Key = 99,
                exp = 550,
                all_exp = 5000000,

            });
            ExpVODic.Add(100, new ExpVO()
            {
                Key = 100,
                exp = 550,
                all_exp = 5000000,

            });
            // This line runs only when all hundred Add calls return normally. An exception from
            // any Add skips this message and leaves the rows added so far in ExpVODic.
            DebugTest.Print("加载配置ExpVO");
        }


        /// <summary>
        /// Adds four FabaoSucc rows, keys 1 to 4. Each row holds two parallel five-entry lists,
        /// sldsuc and chenghaoSuc, built by passing an underscore-joined string and the '_'
        /// separator to XmlHelp.XmlToIntArr1. Within every row, each list is non-decreasing from
        /// left to right. No value in either list exceeds 90.
        /// </summary>
        public void InitData_FabaoSucc()
        {
            // At every position, key 1's values are at least as large as those in the rows below
            // it. Moving from key 1 to key 4, each position of both lists never grows; for
            // example, the first sldsuc entry goes 60, 20, 5, 5.
            FabaoSuccDic.Add(1, new FabaoSucc()
            {
                Key = 1,
                sldsuc = XmlHelp.XmlToIntArr1("60_70_75_85_90", '_'),
                chenghaoSuc = XmlHelp.XmlToIntArr1("70_70_70_80_90", '_'),

            });
            // Key 2 sits between its neighbours. Its sldsuc climbs by 10 per position, from 20 to
            // 60, while its chenghaoSuc reaches 80 at positions 4 and 5.
            FabaoSuccDic.Add(2, new FabaoSucc()
            {
                Key = 2,
                sldsuc = XmlHelp.XmlToIntArr1("20_30_40_50_60", '_'),
                chenghaoSuc = XmlHelp.XmlToIntArr1("40_50_70_80_80", '_'),

            });
            // Keys 3 and 4 are the rows whose chenghaoSuc starts with zeros: two leading zeros for
            // key 3 and three for key 4. At those same positions their sldsuc is still 5 or more.
            FabaoSuccDic.Add(3, new FabaoSucc()
            {
                Key = 3,
                sldsuc = XmlHelp.XmlToIntArr1("5_8_10_25_35", '_'),
                chenghaoSuc = XmlHelp.XmlToIntArr1("0_0_30_30_40", '_'),

            });
            // Key 4, the last row, has the smallest sldsuc at every position, and its first three
            // sldsuc entries are all 5.
            FabaoSuccDic.Add(4, new FabaoSucc()
            {
                Key = 4,
                sldsuc = XmlHelp.XmlToIntArr1("5_5_5_10_20", '_'),
                chenghaoSuc = XmlHelp.XmlToIntArr1("0_0_0_20_40", '_'),

            });
            // As in InitData_ExpVO, this message is reached only after all four Add calls
            // complete.
            DebugTest.Print("加载配置FabaoSucc");
        }


        /// <summary>
        /// Adds forty FabaoVO rows, keys 1 to 40, made of one four-row pattern repeated ten times;
        /// only Key and item_id differ between repeats. The pattern position is (Key − 1) mod 4:
        /// position 0 gives build_lv 12 and lv 4, 1 gives 27 and 3, 2 gives 35 and 2, and 3 gives
        /// 45 and 1. So lv = 4 − (Key − 1) mod 4, and build_lv rises as lv falls. item_id is always
        /// 500000 + Key. For example, key 7 has (7 − 1) mod 4 = 2, giving build_lv 35, lv 2 and
        /// item_id 500007.
        /// </summary>
        public void InitData_FabaoVO()
        {
            // itemIdArr and itemNumArr are built from strings with the same entry count, three
            // here, so the two lists match by position. In this row 109003 sits beside 5, 109006
            // beside 3 and 109007 beside 1.
            FabaoVODic.Add(1, new FabaoVO()
            {
                Key = 1,
                build_lv = 12,
                lv = 4,
                itemIdArr = XmlHelp.XmlToIntArr1("109003_109006_109007", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("5_3_1", '_'),
                item_id = 500001,

            });
            // Position 1 of the pattern keeps the same two lists as position 0 and changes only
            // build_lv and lv.
            FabaoVODic.Add(2, new FabaoVO()
            {
                Key = 2,
                build_lv = 27,
                lv = 3,
                itemIdArr = XmlHelp.XmlToIntArr1("109003_109006_109007", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("5_3_1", '_'),
                item_id = 500002,

            });
            // Position 2 switches to two-entry lists, 109002_109005 with counts 1_3. Both strings
            // still have the same number of entries, so the lists continue to match by position.
            FabaoVODic.Add(3, new FabaoVO()
            {
                Key = 3,
                build_lv = 35,
                lv = 2,
                itemIdArr = XmlHelp.XmlToIntArr1("109002_109005", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("1_3", '_'),
                item_id = 500003,

            });
            // Position 3 closes the cycle with build_lv 45, lv 1 and the two-entry lists
            // 109001_109004 with 1_3. Key 5 below starts the next repeat with the same values as
            // key 1.
            FabaoVODic.Add(4, new FabaoVO()
            {
                Key = 4,
                build_lv = 45,
                lv = 1,
                itemIdArr = XmlHelp.XmlToIntArr1("109001_109004", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("1_3", '_'),
                item_id = 500004,

            });
            // This starts the second repeat of the pattern. From here to key 40, each block of
            // four keys copies keys 1 to 4, with Key and item_id shifted by 4 per block. A row
            // placed out of step would break the (Key − 1) mod 4 rule that all forty keys follow.
            FabaoVODic.Add(5, new FabaoVO()
            {
                Key = 5,
                build_lv = 12,
                lv = 4,
                itemIdArr = XmlHelp.XmlToIntArr1("109003_109006_109007", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("5_3_1", '_'),
                item_id = 500005,

            });
            FabaoVODic.Add(6, new FabaoVO()
            {
                Key = 6,
                build_lv = 27,
                lv = 3,
                itemIdArr = XmlHelp.XmlToIntArr1("109003_109006_109007", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("5_3_1", '_'),
                item_id = 500006,

            });
            FabaoVODic.Add(7, new FabaoVO()
            {
                Key = 7,
                build_lv = 35,
                lv = 2,
                itemIdArr = XmlHelp.XmlToIntArr1("109002_109005", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("1_3", '_'),
                item_id = 500007,

            });
            FabaoVODic.Add(8, new FabaoVO()
            {
                Key = 8,
                build_lv = 45,
                lv = 1,
                itemIdArr = XmlHelp.XmlToIntArr1("109001_109004", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("1_3", '_'),
                item_id = 500008,

            });
            FabaoVODic.Add(9, new FabaoVO()
            {
                Key = 9,
                build_lv = 12,
                lv = 4,
                itemIdArr = XmlHelp.XmlToIntArr1("109003_109006_109007", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("5_3_1", '_'),
                item_id = 500009,

            });
            FabaoVODic.Add(10, new FabaoVO()
            {
                Key = 10,
                build_lv = 27,
                lv = 3,
                itemIdArr = XmlHelp.XmlToIntArr1("109003_109006_109007", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("5_3_1", '_'),
                item_id = 500010,

            });
            FabaoVODic.Add(11, new FabaoVO()
            {
                Key = 11,
                build_lv = 35,
                lv = 2,
                itemIdArr = XmlHelp.XmlToIntArr1("109002_109005", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("1_3", '_'),
                item_id = 500011,

            });
            FabaoVODic.Add(12, new FabaoVO()
            {
                Key = 12,
                build_lv = 45,
                lv = 1,
                itemIdArr = XmlHelp.XmlToIntArr1("109001_109004", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("1_3", '_'),
                item_id = 500012,

            });
            FabaoVODic.Add(13, new FabaoVO()
            {
                Key = 13,
                build_lv = 12,
                lv = 4,
                itemIdArr = XmlHelp.XmlToIntArr1("109003_109006_109007", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("5_3_1", '_'),
                item_id = 500013,

            });
            FabaoVODic.Add(14, new FabaoVO()
            {
                Key = 14,
                build_lv = 27,
                lv = 3,
                itemIdArr = XmlHelp.XmlToIntArr1("109003_109006_109007", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("5_3_1", '_'),
                item_id = 500014,

            });
            FabaoVODic.Add(15, new FabaoVO()
            {
                Key = 15,
                build_lv = 35,
                lv = 2,
                itemIdArr = XmlHelp.XmlToIntArr1("109002_109005", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("1_3", '_'),
                item_id = 500015,

            });
            FabaoVODic.Add(16, new FabaoVO()
            {
                Key = 16,
                build_lv = 45,
                lv = 1,
                itemIdArr = XmlHelp.XmlToIntArr1("109001_109004", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("1_3", '_'),
                item_id = 500016,

            });
            FabaoVODic.Add(17, new FabaoVO()
            {
                Key = 17,
                build_lv = 12,
                lv = 4,
                itemIdArr = XmlHelp.XmlToIntArr1("109003_109006_109007", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("5_3_1", '_'),
                item_id = 500017,

            });
            FabaoVODic.Add(18, new FabaoVO()
            {
                Key = 18,
                build_lv = 27,
                lv = 3,
                itemIdArr = XmlHelp.XmlToIntArr1("109003_109006_109007", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("5_3_1", '_'),
                item_id = 500018,

            });
            FabaoVODic.Add(19, new FabaoVO()
            {
                Key = 19,
                build_lv = 35,
                lv = 2,
                itemIdArr = XmlHelp.XmlToIntArr1("109002_109005", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("1_3", '_'),
                item_id = 500019,

            });
            FabaoVODic.Add(20, new FabaoVO()
            {
                Key = 20,
                build_lv = 45,
                lv = 1,
                itemIdArr = XmlHelp.XmlToIntArr1("109001_109004", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("1_3", '_'),
                item_id = 500020,

            });
            FabaoVODic.Add(21, new FabaoVO()
            {
                Key = 21,
                build_lv = 12,
                lv = 4,
                itemIdArr = XmlHelp.XmlToIntArr1("109003_109006_109007", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("5_3_1", '_'),
                item_id = 500021,

            });
            FabaoVODic.Add(22, new FabaoVO()
            {
                Key = 22,
                build_lv = 27,
                lv = 3,
                itemIdArr = XmlHelp.XmlToIntArr1("109003_109006_109007", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("5_3_1", '_'),
                item_id = 500022,

            });
            FabaoVODic.Add(23, new FabaoVO()
            {
                Key = 23,
                build_lv = 35,
                lv = 2,
                itemIdArr = XmlHelp.XmlToIntArr1("109002_109005", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("1_3", '_'),
                item_id = 500023,

            });
            FabaoVODic.Add(24, new FabaoVO()
            {
                Key = 24,
                build_lv = 45,
                lv = 1,
                itemIdArr = XmlHelp.XmlToIntArr1("109001_109004", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("1_3", '_'),
                item_id = 500024,

            });
            FabaoVODic.Add(25, new FabaoVO()
            {
                Key = 25,
                build_lv = 12,
                lv = 4,
                itemIdArr = XmlHelp.XmlToIntArr1("109003_109006_109007", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("5_3_1", '_'),
                item_id = 500025,

            });
            FabaoVODic.Add(26, new FabaoVO()
            {
                Key = 26,
                build_lv = 27,
                lv = 3,
                itemIdArr = XmlHelp.XmlToIntArr1("109003_109006_109007", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("5_3_1", '_'),
                item_id = 500026,

            });
            FabaoVODic.Add(27, new FabaoVO()
            {
                Key = 27,
                build_lv = 35,
                lv = 2,
                itemIdArr = XmlHelp.XmlToIntArr1("109002_109005", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("1_3", '_'),
                item_id = 500027,

            });
            FabaoVODic.Add(28, new FabaoVO()
            {
                Key = 28,
                build_lv = 45,
                lv = 1,
                itemIdArr = XmlHelp.XmlToIntArr1("109001_109004", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("1_3", '_'),
                item_id = 500028,

            });
            FabaoVODic.Add(29, new FabaoVO()
            {
                Key = 29,
                build_lv = 12,
                lv = 4,
                itemIdArr = XmlHelp.XmlToIntArr1("109003_109006_109007", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("5_3_1", '_'),
                item_id = 500029,

            });
            FabaoVODic.Add(30, new FabaoVO()
            {
                Key = 30,
                build_lv = 27,
                lv = 3,
                itemIdArr = XmlHelp.XmlToIntArr1("109003_109006_109007", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("5_3_1", '_'),
                item_id = 500030,

            });
            FabaoVODic.Add(31, new FabaoVO()
            {
                Key = 31,
                build_lv = 35,
                lv = 2,
                itemIdArr = XmlHelp.XmlToIntArr1("109002_109005", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("1_3", '_'),
                item_id = 500031,

            });
            FabaoVODic.Add(32, new FabaoVO()
            {
                Key = 32,
                build_lv = 45,
                lv = 1,
                itemIdArr = XmlHelp.XmlToIntArr1("109001_109004", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("1_3", '_'),
                item_id = 500032,

            });
            FabaoVODic.Add(33, new FabaoVO()
            {
                Key = 33,
                build_lv = 12,
                lv = 4,
                itemIdArr = XmlHelp.XmlToIntArr1("109003_109006_109007", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("5_3_1", '_'),
                item_id = 500033,

            });
            FabaoVODic.Add(34, new FabaoVO()
            {
                Key = 34,
                build_lv = 27,
                lv = 3,
                itemIdArr = XmlHelp.XmlToIntArr1("109003_109006_109007", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("5_3_1", '_'),
                item_id = 500034,

            });
            FabaoVODic.Add(35, new FabaoVO()
            {
                Key = 35,
                build_lv = 35,
                lv = 2,
                itemIdArr = XmlHelp.XmlToIntArr1("109002_109005", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("1_3", '_'),
                item_id = 500035,

            });
            FabaoVODic.Add(36, new FabaoVO()
            {
                Key = 36,
                build_lv = 45,
                lv = 1,
                itemIdArr = XmlHelp.XmlToIntArr1("109001_109004", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("1_3", '_'),
                item_id = 500036,

            });
            FabaoVODic.Add(37, new FabaoVO()
            {
                Key = 37,
                build_lv = 12,
                lv = 4,
                itemIdArr = XmlHelp.XmlToIntArr1("109003_109006_109007", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("5_3_1", '_'),
                item_id = 500037,

            });
            FabaoVODic.Add(38, new FabaoVO()
            {
                Key = 38,
                build_lv = 27,
                lv = 3,
                itemIdArr = XmlHelp.XmlToIntArr1("109003_109006_109007", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("5_3_1", '_'),
                item_id = 500038,

            });
            FabaoVODic.Add(39, new FabaoVO()
            {
                Key = 39,
                build_lv = 35,
                lv = 2,
                itemIdArr = XmlHelp.XmlToIntArr1("109002_109005", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("1_3", '_'),
                item_id = 500039,

            });
            // Key 40, at position 3 of the tenth repeat, is the last row: build_lv 45, lv 1 and
            // item_id 500040, the highest item_id this method assigns.
            FabaoVODic.Add(40, new FabaoVO()
            {
                Key = 40,
                build_lv = 45,
                lv = 1,
                itemIdArr = XmlHelp.XmlToIntArr1("109001_109004", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("1_3", '_'),
                item_id = 500040,

            });
            // This message is printed only after all forty Add calls return. As in the other two
            // methods, if an Add throws partway through, the rows already added stay in
            // FabaoVODic.
            DebugTest.Print("加载配置FabaoVO");
        }
        #endregion
    }
}
