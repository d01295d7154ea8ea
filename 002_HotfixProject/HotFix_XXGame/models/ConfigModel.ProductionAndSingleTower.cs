/*
 * Fills two lookup tables of ConfigModel with fixed rows written out in code.
 * InitData_shengchanSLD puts keys 1 to 100 into shengchanSLDDic, each row holding a neeExp value
 * and a djj value. InitData_SingleTower puts keys 1 to 30 into SingleTowerDic, each a TowerVO
 * whose enemy, item and item-count lists are built from '_'-separated strings by
 * XmlHelp.XmlToIntArr1. The two methods touch no common field and can run in either order. Each
 * inserts its keys with Add, so each expects its table to hold none of those keys yet, and each
 * prints a load message once all of its rows are in.
 */
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;

namespace HotFix_XXGame.models
{
    public partial class ConfigModel : MVCSModel
    {
        //生产配置表
        public void InitData_shengchanSLD()
        {
            // Row 1 is the only row whose neeExp comes from the member djNum rather than a
            // literal, so its value follows whatever djNum holds when this runs; rows 2 to 100 are
            // constants. In every row the Key property repeats the dictionary key, so a row keeps
            // its own number when it is passed around without its key. Rows go in through Add
            // rather than an indexer assignment, so calling this method a second time on a table
            // that was not cleared would stop at this first row.
            shengchanSLDDic.Add(1, new shengchanSLD() { Key = 1, neeExp = djNum, djj = 0 });
            // From key 2 to key 10 neeExp is Key times 10, so key 2 gives 20 and key 10 gives 100,
            // and djj stays 0 across this block.
            shengchanSLDDic.Add(2, new shengchanSLD() { Key = 2, neeExp = 20, djj = 0 });
            shengchanSLDDic.Add(3, new shengchanSLD() { Key = 3, neeExp = 30, djj = 0 });
            shengchanSLDDic.Add(4, new shengchanSLD() { Key = 4, neeExp = 40, djj = 0 });
            shengchanSLDDic.Add(5, new shengchanSLD() { Key = 5, neeExp = 50, djj = 0 });
            shengchanSLDDic.Add(6, new shengchanSLD() { Key = 6, neeExp = 60, djj = 0 });
            shengchanSLDDic.Add(7, new shengchanSLD() { Key = 7, neeExp = 70, djj = 0 });
            shengchanSLDDic.Add(8, new shengchanSLD() { Key = 8, neeExp = 80, djj = 0 });
            shengchanSLDDic.Add(9, new shengchanSLD() { Key = 9, neeExp = 90, djj = 0 });
            shengchanSLDDic.Add(10, new shengchanSLD() { Key = 10, neeExp = 100, djj = 0 });
            // Keys 11 to 30 raise neeExp by 20 per key, continuing from 100 at key 10: key 11
            // gives 120, key 20 gives 300, key 30 gives 500. djj rises to 1 here, at the first key
            // of the second block of ten.
            shengchanSLDDic.Add(11, new shengchanSLD() { Key = 11, neeExp = 120, djj = 1 });
            shengchanSLDDic.Add(12, new shengchanSLD() { Key = 12, neeExp = 140, djj = 1 });
            shengchanSLDDic.Add(13, new shengchanSLD() { Key = 13, neeExp = 160, djj = 1 });
            shengchanSLDDic.Add(14, new shengchanSLD() { Key = 14, neeExp = 180, djj = 1 });
            shengchanSLDDic.Add(15, new shengchanSLD() { Key = 15, neeExp = 200, djj = 1 });
            shengchanSLDDic.Add(16, new shengchanSLD() { Key = 16, neeExp = 220, djj = 1 });
            shengchanSLDDic.Add(17, new shengchanSLD() { Key = 17, neeExp = 240, djj = 1 });
            shengchanSLDDic.Add(18, new shengchanSLD() { Key = 18, neeExp = 260, djj = 1 });
            shengchanSLDDic.Add(19, new shengchanSLD() { Key = 19, neeExp = 280, djj = 1 });
            shengchanSLDDic.Add(20, new shengchanSLD() { Key = 20, neeExp = 300, djj = 1 });
            // djj follows (Key - 1) / 10 in integer division through the whole table: key 21 gives
            // 20 / 10 = 2, key 30 gives 29 / 10 = 2, key 31 gives 3. Changing one row's djj breaks
            // that pattern for every reader that might rely on it, so a band edit should keep ten
            // rows per djj value.
            shengchanSLDDic.Add(21, new shengchanSLD() { Key = 21, neeExp = 320, djj = 2 });
            shengchanSLDDic.Add(22, new shengchanSLD() { Key = 22, neeExp = 340, djj = 2 });
            shengchanSLDDic.Add(23, new shengchanSLD() { Key = 23, neeExp = 360, djj = 2 });
            shengchanSLDDic.Add(24, new shengchanSLD() { Key = 24, neeExp = 380, djj = 2 });
            shengchanSLDDic.Add(25, new shengchanSLD() { Key = 25, neeExp = 400, djj = 2 });
            shengchanSLDDic.Add(26, new shengchanSLD() { Key = 26, neeExp = 420, djj = 2 });
            shengchanSLDDic.Add(27, new shengchanSLD() { Key = 27, neeExp = 440, djj = 2 });
            shengchanSLDDic.Add(28, new shengchanSLD() { Key = 28, neeExp = 460, djj = 2 });
            shengchanSLDDic.Add(29, new shengchanSLD() { Key = 29, neeExp = 480, djj = 2 });
            shengchanSLDDic.Add(30, new shengchanSLD() { Key = 30, neeExp = 500, djj = 2 });
            // Keys 31 to 60 raise neeExp by 50 per key from 500 at key 30. Worked example: key 45
            // is 15 steps past key 30, so 500 + 15 × 50 = 1250, which is the value on the key 45
            // row. djj is 3 for keys 31 to 40.
            shengchanSLDDic.Add(31, new shengchanSLD() { Key = 31, neeExp = 550, djj = 3 });
            shengchanSLDDic.Add(32, new shengchanSLD() { Key = 32, neeExp = 600, djj = 3 });
            shengchanSLDDic.Add(33, new shengchanSLD() { Key = 33, neeExp = 650, djj = 3 });
            shengchanSLDDic.Add(34, new shengchanSLD() { Key = 34, neeExp = 700, djj = 3 });
            shengchanSLDDic.Add(35, new shengchanSLD() { Key = 35, neeExp = 750, djj = 3 });
            shengchanSLDDic.Add(36, new shengchanSLD() { Key = 36, neeExp = 800, djj = 3 });
            shengchanSLDDic.Add(37, new shengchanSLD() { Key = 37, neeExp = 850, djj = 3 });
            shengchanSLDDic.Add(38, new shengchanSLD() { Key = 38, neeExp = 900, djj = 3 });
            shengchanSLDDic.Add(39, new shengchanSLD() { Key = 39, neeExp = 950, djj = 3 });
            shengchanSLDDic.Add(40, new shengchanSLD() { Key = 40, neeExp = 1000, djj = 3 });
            // djj is 4 for keys 41 to 50; neeExp keeps the 50 step, running 1050 to 1500.
            shengchanSLDDic.Add(41, new shengchanSLD() { Key = 41, neeExp = 1050, djj = 4 });
            shengchanSLDDic.Add(42, new shengchanSLD() { Key = 42, neeExp = 1100, djj = 4 });
            shengchanSLDDic.Add(43, new shengchanSLD() { Key = 43, neeExp = 1150, djj = 4 });
            shengchanSLDDic.Add(44, new shengchanSLD() { Key = 44, neeExp = 1200, djj = 4 });
            shengchanSLDDic.Add(45, new shengchanSLD() { Key = 45, neeExp = 1250, djj = 4 });
            shengchanSLDDic.Add(46, new shengchanSLD() { Key = 46, neeExp = 1300, djj = 4 });
            shengchanSLDDic.Add(47, new shengchanSLD() { Key = 47, neeExp = 1350, djj = 4 });
            shengchanSLDDic.Add(48, new shengchanSLD() { Key = 48, neeExp = 1400, djj = 4 });
            shengchanSLDDic.Add(49, new shengchanSLD() { Key = 49, neeExp = 1450, djj = 4 });
            shengchanSLDDic.Add(50, new shengchanSLD() { Key = 50, neeExp = 1500, djj = 4 });
            // djj is 5 for keys 51 to 60, and this block closes the 50 step at 2000 on key 60.
            shengchanSLDDic.Add(51, new shengchanSLD() { Key = 51, neeExp = 1550, djj = 5 });
            shengchanSLDDic.Add(52, new shengchanSLD() { Key = 52, neeExp = 1600, djj = 5 });
            shengchanSLDDic.Add(53, new shengchanSLD() { Key = 53, neeExp = 1650, djj = 5 });
            shengchanSLDDic.Add(54, new shengchanSLD() { Key = 54, neeExp = 1700, djj = 5 });
            shengchanSLDDic.Add(55, new shengchanSLD() { Key = 55, neeExp = 1750, djj = 5 });
            shengchanSLDDic.Add(56, new shengchanSLD() { Key = 56, neeExp = 1800, djj = 5 });
            shengchanSLDDic.Add(57, new shengchanSLD() { Key = 57, neeExp = 1850, djj = 5 });
            shengchanSLDDic.Add(58, new shengchanSLD() { Key = 58, neeExp = 1900, djj = 5 });
            shengchanSLDDic.Add(59, new shengchanSLD() { Key = 59, neeExp = 1950, djj = 5 });
            shengchanSLDDic.Add(60, new shengchanSLD() { Key = 60, neeExp = 2000, djj = 5 });
            // Keys 61 to 80 raise neeExp by 80 per key from 2000 at key 60. Worked example: key 75
            // is 15 steps past key 60, so 2000 + 15 × 80 = 3200. djj is 6 for keys 61 to 70.
            shengchanSLDDic.Add(61, new shengchanSLD() { Key = 61, neeExp = 2080, djj = 6 });
            shengchanSLDDic.Add(62, new shengchanSLD() { Key = 62, neeExp = 2160, djj = 6 });
            shengchanSLDDic.Add(63, new shengchanSLD() { Key = 63, neeExp = 2240, djj = 6 });
            shengchanSLDDic.Add(64, new shengchanSLD() { Key = 64, neeExp = 2320, djj = 6 });
            shengchanSLDDic.Add(65, new shengchanSLD() { Key = 65, neeExp = 2400, djj = 6 });
            shengchanSLDDic.Add(66, new shengchanSLD() { Key = 66, neeExp = 2480, djj = 6 });
            shengchanSLDDic.Add(67, new shengchanSLD() { Key = 67, neeExp = 2560, djj = 6 });
            shengchanSLDDic.Add(68, new shengchanSLD() { Key = 68, neeExp = 2640, djj = 6 });
            shengchanSLDDic.Add(69, new shengchanSLD() { Key = 69, neeExp = 2720, djj = 6 });
            shengchanSLDDic.Add(70, new shengchanSLD() { Key = 70, neeExp = 2800, djj = 6 });
            // djj is 7 for keys 71 to 80, with neeExp ending this 80-step block at 3600 on key 80.
            shengchanSLDDic.Add(71, new shengchanSLD() { Key = 71, neeExp = 2880, djj = 7 });
            shengchanSLDDic.Add(72, new shengchanSLD() { Key = 72, neeExp = 2960, djj = 7 });
            shengchanSLDDic.Add(73, new shengchanSLD() { Key = 73, neeExp = 3040, djj = 7 });
            shengchanSLDDic.Add(74, new shengchanSLD() { Key = 74, neeExp = 3120, djj = 7 });
            shengchanSLDDic.Add(75, new shengchanSLD() { Key = 75, neeExp = 3200, djj = 7 });
            shengchanSLDDic.Add(76, new shengchanSLD() { Key = 76, neeExp = 3280, djj = 7 });
            shengchanSLDDic.Add(77, new shengchanSLD() { Key = 77, neeExp = 3360, djj = 7 });
            shengchanSLDDic.Add(78, new shengchanSLD() { Key = 78, neeExp = 3440, djj = 7 });
            shengchanSLDDic.Add(79, new shengchanSLD() { Key = 79, neeExp = 3520, djj = 7 });
            shengchanSLDDic.Add(80, new shengchanSLD() { Key = 80, neeExp = 3600, djj = 7 });
            // Keys 81 to 100 raise neeExp by 100 per key from 3600 at key 80. Worked example: key
            // 88 is 8 steps past key 80, so 3600 + 8 × 100 = 4400. djj is 8 for keys 81 to 90.
            shengchanSLDDic.Add(81, new shengchanSLD() { Key = 81, neeExp = 3700, djj = 8 });
            shengchanSLDDic.Add(82, new shengchanSLD() { Key = 82, neeExp = 3800, djj = 8 });
            shengchanSLDDic.Add(83, new shengchanSLD() { Key = 83, neeExp = 3900, djj = 8 });
            shengchanSLDDic.Add(84, new shengchanSLD() { Key = 84, neeExp = 4000, djj = 8 });
            shengchanSLDDic.Add(85, new shengchanSLD() { Key = 85, neeExp = 4100, djj = 8 });
            shengchanSLDDic.Add(86, new shengchanSLD() { Key = 86, neeExp = 4200, djj = 8 });
            shengchanSLDDic.Add(87, new shengchanSLD() { Key = 87, neeExp = 4300, djj = 8 });
            shengchanSLDDic.Add(88, new shengchanSLD() { Key = 88, neeExp = 4400, djj = 8 });
            shengchanSLDDic.Add(89, new shengchanSLD() { Key = 89, neeExp = 4500, djj = 8 });
            shengchanSLDDic.Add(90, new shengchanSLD() { Key = 90, neeExp = 4600, djj = 8 });
            // djj is 9 for keys 91 to 100. neeExp rises strictly from key 2 on, so a later key
            // never asks for less than an earlier one among the literal rows.
            shengchanSLDDic.Add(91, new shengchanSLD() { Key = 91, neeExp = 4700, djj = 9 });
            shengchanSLDDic.Add(92, new shengchanSLD() { Key = 92, neeExp = 4800, djj = 9 });
            shengchanSLDDic.Add(93, new shengchanSLD() { Key = 93, neeExp = 4900, djj = 9 });
            shengchanSLDDic.Add(94, new shengchanSLD() { Key = 94, neeExp = 5000, djj = 9 });
            shengchanSLDDic.Add(95, new shengchanSLD() { Key = 95, neeExp = 5100, djj = 9 });
            shengchanSLDDic.Add(96, new shengchanSLD() { Key = 96, neeExp = 5200, djj = 9 });
            shengchanSLDDic.Add(97, new shengchanSLD() { Key = 97, neeExp = 5300, djj = 9 });
            shengchanSLDDic.Add(98, new shengchanSLD() { Key = 98, neeExp = 5400, djj = 9 });
            shengchanSLDDic.Add(99, new shengchanSLD() { Key = 99, neeExp = 5500, djj = 9 });
            // Key 100 is the last row this method adds, with the largest literal neeExp of 5600;
            // no row exists here for a key of 0 or above 100.
            shengchanSLDDic.Add(100, new shengchanSLD() { Key = 100, neeExp = 5600, djj = 9 });

            // Runs only after every Add above has returned, so the message is printed only when
            // the whole table has loaded.
            DebugTest.Print("加载配置shengchanSLD");
        }

        //单人副本配置表

        public void InitData_SingleTower()
        {
            // Every tower entry sets Key to its dictionary key and builds three lists by handing a
            // '_'-separated string to XmlHelp.XmlToIntArr1 with '_' as the separator. In every
            // entry itemArr and itemNum strings carry the same number of fields, so field i of one
            // sits beside field i of the other; an edit to one should keep the counts equal.
            SingleTowerDic.Add(1, new TowerVO()
            {
                Key = 1,
                enemyArr = XmlHelp.XmlToIntArr1("1052", '_'),
                itemArr = XmlHelp.XmlToIntArr1("1_2_106047", '_'),
                itemNum = XmlHelp.XmlToIntArr1("100_100_1", '_')
            });
            // Entries 1, 2, 3, 5, 6, 11 and 22 list a single enemy id; the others list two to
            // four.
            SingleTowerDic.Add(2, new TowerVO()
            {
                Key = 2,
                enemyArr = XmlHelp.XmlToIntArr1("1009", '_'),
                itemArr = XmlHelp.XmlToIntArr1("1_2_106047", '_'),
                itemNum = XmlHelp.XmlToIntArr1("100_100_1", '_')
            });
            SingleTowerDic.Add(3, new TowerVO()
            {
                Key = 3,
                enemyArr = XmlHelp.XmlToIntArr1("1011", '_'),
                itemArr = XmlHelp.XmlToIntArr1("1_2_106047", '_'),
                itemNum = XmlHelp.XmlToIntArr1("100_100_1", '_')
            });
            // Entry 4 is the first with two enemy ids in its string, giving enemyArr two fields.
            SingleTowerDic.Add(4, new TowerVO()
            {
                Key = 4,
                enemyArr = XmlHelp.XmlToIntArr1("1011_1052", '_'),
                itemArr = XmlHelp.XmlToIntArr1("1_2_106047", '_'),
                itemNum = XmlHelp.XmlToIntArr1("100_100_1", '_')
            });
            SingleTowerDic.Add(5, new TowerVO()
            {
                Key = 5,
                enemyArr = XmlHelp.XmlToIntArr1("1052", '_'),
                itemArr = XmlHelp.XmlToIntArr1("1_2_106047", '_'),
                itemNum = XmlHelp.XmlToIntArr1("100_100_1", '_')
            });
            SingleTowerDic.Add(6, new TowerVO()
            {
                Key = 6,
                enemyArr = XmlHelp.XmlToIntArr1("1010", '_'),
                itemArr = XmlHelp.XmlToIntArr1("1_2_106047", '_'),
                itemNum = XmlHelp.XmlToIntArr1("100_100_1", '_')
            });
            // Entry 7 is the first to list all four enemy ids that appear in this table, the same
            // four ids that entries 23 to 30 use.
            SingleTowerDic.Add(7, new TowerVO()
            {
                Key = 7,
                enemyArr = XmlHelp.XmlToIntArr1("1009_1010_1011_1052", '_'),
                itemArr = XmlHelp.XmlToIntArr1("1_2_106047", '_'),
                itemNum = XmlHelp.XmlToIntArr1("100_100_1", '_')

            });
            SingleTowerDic.Add(8, new TowerVO()
            {
                Key = 8,
                enemyArr = XmlHelp.XmlToIntArr1("1009_1052", '_'),
                itemArr = XmlHelp.XmlToIntArr1("1_2_106047", '_'),
                itemNum = XmlHelp.XmlToIntArr1("100_100_1", '_')
            });
            SingleTowerDic.Add(9, new TowerVO()
            {
                Key = 9,
                enemyArr = XmlHelp.XmlToIntArr1("1010_1052", '_'),
                itemArr = XmlHelp.XmlToIntArr1("1_2_106047", '_'),
                itemNum = XmlHelp.XmlToIntArr1("100_100_1", '_')
            });
            SingleTowerDic.Add(10, new TowerVO()
            {
                Key = 10,
                enemyArr = XmlHelp.XmlToIntArr1("1010_1011_1052", '_'),
                itemArr = XmlHelp.XmlToIntArr1("1_2_106047", '_'),
                itemNum = XmlHelp.XmlToIntArr1("100_100_1", '_')
            });
            // Entry 11 gives two reward fields instead of the usual three, leaving out the 106047
            // field and its count of 1 while keeping both counts of 100.
            SingleTowerDic.Add(11, new TowerVO()
            {
                Key = 11,
                enemyArr = XmlHelp.XmlToIntArr1("1009", '_'),
                itemArr = XmlHelp.XmlToIntArr1("1_2", '_'),
                itemNum = XmlHelp.XmlToIntArr1("100_100", '_')
            });
            // Entry 12 also gives two reward fields, but keeps 1 and 106047 with counts 100 and 1,
            // leaving out the 2 field.
            SingleTowerDic.Add(12, new TowerVO()
            {
                Key = 12,
                enemyArr = XmlHelp.XmlToIntArr1("1009_1052", '_'),
                itemArr = XmlHelp.XmlToIntArr1("1_106047", '_'),
                itemNum = XmlHelp.XmlToIntArr1("100_1", '_')
            });
            // Entry 13 returns to the three-field reward strings used by every entry except 11, 12
            // and 14.
            SingleTowerDic.Add(13, new TowerVO()
            {
                Key = 13,
                enemyArr = XmlHelp.XmlToIntArr1("1010_1011", '_'),
                itemArr = XmlHelp.XmlToIntArr1("1_2_106047", '_'),
                itemNum = XmlHelp.XmlToIntArr1("100_100_1", '_')
            });
            // Entry 14 has the fewest reward fields in the table: one item id, 2, with one count,
            // 100, beside three enemy ids.
            SingleTowerDic.Add(14, new TowerVO()
            {
                Key = 14,
                enemyArr = XmlHelp.XmlToIntArr1("1009_1010_1011", '_'),
                itemArr = XmlHelp.XmlToIntArr1("2", '_'),
                itemNum = XmlHelp.XmlToIntArr1("100", '_')
            });
            // Entries 15 to 21 mix two or three enemy ids over the common three-field reward
            // strings.
            SingleTowerDic.Add(15, new TowerVO()
            {
                Key = 15,
                enemyArr = XmlHelp.XmlToIntArr1("1009_1011", '_'),
                itemArr = XmlHelp.XmlToIntArr1("1_2_106047", '_'),
                itemNum = XmlHelp.XmlToIntArr1("100_100_1", '_')
            });
            SingleTowerDic.Add(16, new TowerVO()
            {
                Key = 16,
                enemyArr = XmlHelp.XmlToIntArr1("1009_1052", '_'),
                itemArr = XmlHelp.XmlToIntArr1("1_2_106047", '_'),
                itemNum = XmlHelp.XmlToIntArr1("100_100_1", '_')
            });
            SingleTowerDic.Add(17, new TowerVO()
            {
                Key = 17,
                enemyArr = XmlHelp.XmlToIntArr1("1009_1011_1052", '_'),
                itemArr = XmlHelp.XmlToIntArr1("1_2_106047", '_'),
                itemNum = XmlHelp.XmlToIntArr1("100_100_1", '_')
            });
            SingleTowerDic.Add(18, new TowerVO()
            {
                Key = 18,
                enemyArr = XmlHelp.XmlToIntArr1("1009_1052", '_'),
                itemArr = XmlHelp.XmlToIntArr1("1_2_106047", '_'),
                itemNum = XmlHelp.XmlToIntArr1("100_100_1", '_')
            });
            SingleTowerDic.Add(19, new TowerVO()
            {
                Key = 19,
                enemyArr = XmlHelp.XmlToIntArr1("1009_1010_1052", '_'),
                itemArr = XmlHelp.XmlToIntArr1("1_2_106047", '_'),
                itemNum = XmlHelp.XmlToIntArr1("100_100_1", '_')
            });
            SingleTowerDic.Add(20, new TowerVO()
            {
                Key = 20,
                enemyArr = XmlHelp.XmlToIntArr1("1009_1010", '_'),
                itemArr = XmlHelp.XmlToIntArr1("1_2_106047", '_'),
                itemNum = XmlHelp.XmlToIntArr1("100_100_1", '_')
            });
            SingleTowerDic.Add(21, new TowerVO()
            {
                Key = 21,
                enemyArr = XmlHelp.XmlToIntArr1("1011_1052", '_'),
                itemArr = XmlHelp.XmlToIntArr1("1_2_106047", '_'),
                itemNum = XmlHelp.XmlToIntArr1("100_100_1", '_')
            });
            SingleTowerDic.Add(22, new TowerVO()
            {
                Key = 22,
                enemyArr = XmlHelp.XmlToIntArr1("1009", '_'),
                itemArr = XmlHelp.XmlToIntArr1("1_2_106047", '_'),
                itemNum = XmlHelp.XmlToIntArr1("100_100_1", '_')
            });
            // Entries 23 to 30 are identical apart from Key: all four enemy ids and the common
            // three-field rewards, so changing one of them does not change the others.
            SingleTowerDic.Add(23, new TowerVO()
            {
                Key = 23,
                enemyArr = XmlHelp.XmlToIntArr1("1009_1010_1011_1052", '_'),
                itemArr = XmlHelp.XmlToIntArr1("1_2_106047", '_'),
                itemNum = XmlHelp.XmlToIntArr1("100_100_1", '_')
            });
            SingleTowerDic.Add(24, new TowerVO()
            {
                Key = 24,
                enemyArr = XmlHelp.XmlToIntArr1("1009_1010_1011_1052", '_'),
                itemArr = XmlHelp.XmlToIntArr1("1_2_106047", '_'),
                itemNum = XmlHelp.XmlToIntArr1("100_100_1", '_')
            });
            SingleTowerDic.Add(25, new TowerVO()
            {
                Key = 25,
                enemyArr = XmlHelp.XmlToIntArr1("1009_1010_1011_1052", '_'),
                itemArr = XmlHelp.XmlToIntArr1("1_2_106047", '_'),
                itemNum = XmlHelp.XmlToIntArr1("100_100_1", '_')
            });
            SingleTowerDic.Add(26, new TowerVO()
            {
                Key = 26,
                enemyArr = XmlHelp.XmlToIntArr1("1009_1010_1011_1052", '_'),
                itemArr = XmlHelp.XmlToIntArr1("1_2_106047", '_'),
                itemNum = XmlHelp.XmlToIntArr1("100_100_1", '_')
            });
            SingleTowerDic.Add(27, new TowerVO()
            {
                Key = 27,
                enemyArr = XmlHelp.XmlToIntArr1("1009_1010_1011_1052", '_'),
                itemArr = XmlHelp.XmlToIntArr1("1_2_106047", '_'),
                itemNum = XmlHelp.XmlToIntArr1("100_100_1", '_')
            });
            SingleTowerDic.Add(28, new TowerVO()
            {
                Key = 28,
                enemyArr = XmlHelp.XmlToIntArr1("1009_1010_1011_1052", '_'),
                itemArr = XmlHelp.XmlToIntArr1("1_2_106047", '_'),
                itemNum = XmlHelp.XmlToIntArr1("100_100_1", '_')
            });
            SingleTowerDic.Add(29, new TowerVO()
            {
                Key = 29,
                enemyArr = XmlHelp.XmlToIntArr1("1009_1010_1011_1052", '_'),
                itemArr = XmlHelp.XmlToIntArr1("1_2_106047", '_'),
                itemNum = XmlHelp.XmlToIntArr1("100_100_1", '_')
            });
            // Key 30 is the last entry, so SingleTowerDic holds keys 1 to 30 and nothing above.
            SingleTowerDic.Add(30, new TowerVO()
            {
                Key = 30,
                enemyArr = XmlHelp.XmlToIntArr1("1009_1010_1011_1052", '_'),
                itemArr = XmlHelp.XmlToIntArr1("1_2_106047", '_'),
                itemNum = XmlHelp.XmlToIntArr1("100_100_1", '_')
            });

            // Printed only after all thirty Add calls have completed, so it marks a full load of
            // this table.
            DebugTest.Print("加载配置SingleTower");
        }
    }
}
