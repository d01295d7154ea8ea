/*
 * Fills ConfigModel's DungeonExtraDropVODic with a fixed table of DungeonExtraDropVO rows, each
 * written out in the code as a literal. Every row stores its number twice: once as the dictionary
 * key and once in its Key field. Each row also holds a monN string, a dropItem number (0 in many
 * rows), and two arrays built by XmlHelp.XmlToIntArr1 from underscore-separated strings. The
 * method only calls Add and never clears or checks the dictionary first, so a second call on the
 * same dictionary meets keys already present. After the last Add it prints a message through
 * DebugTest.Print.
 */
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.models
{
    public partial class ConfigModel : MVCSModel
    {
        /// <summary>
        /// 加载-副本额外掉落
        /// </summary>
        public void InitData_DungeonExtraDropVO()
        {

            // Key repeats the 9 passed to Add. Nothing here checks that the two match, so change
            // both together when editing a row. countArr gets the string "1_2_3" and glArr gets
            // "40_40_20", each handed to XmlToIntArr1 with '_' as the separator. The glArr figures
            // 40, 40 and 20 add up to 100, and that string is the same in every row of this table.
            DungeonExtraDropVODic.Add(9, new DungeonExtraDropVO
            {
                Key = 9,
                monN = "普通强盗",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            // This row's key and Key both come from the member djNum rather than a literal, so the
            // key is whatever djNum holds when the method runs. If that value equals any literal
            // key used elsewhere in this method, the collision surfaces at run time from Add, not
            // when the code is built.
            DungeonExtraDropVODic.Add(djNum, new DungeonExtraDropVO
            {
                Key = djNum,
                monN = "狼",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            // Every row whose dropItem is 0 uses countArr "1_2_3". The string "2_3_4" appears only
            // in rows that carry a nonzero dropItem.
            DungeonExtraDropVODic.Add(11, new DungeonExtraDropVO
            {
                Key = 11,
                monN = "蛇",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            // Keys are not consecutive: 12 to 50 have no row. A lookup by any key not listed in
            // this method finds nothing in this dictionary.
            DungeonExtraDropVODic.Add(51, new DungeonExtraDropVO
            {
                Key = 51,
                monN = "巨狼",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            // Key 53 is skipped between 52 and 54. Adding a row for it means picking a key that no
            // other Add call in this method uses.
            DungeonExtraDropVODic.Add(52, new DungeonExtraDropVO
            {
                Key = 52,
                monN = "散修盗匪",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(54, new DungeonExtraDropVO
            {
                Key = 54,
                monN = "魔修女",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            // Rows differ only in key, Key and monN until key 89. Up to that point dropItem,
            // countArr and glArr hold the same values.
            DungeonExtraDropVODic.Add(55, new DungeonExtraDropVO
            {
                Key = 55,
                monN = "魔修男",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            // Each row makes its own XmlToIntArr1 calls on the same literal strings, so rows do
            // not reference one shared variable for these arrays.
            DungeonExtraDropVODic.Add(56, new DungeonExtraDropVO
            {
                Key = 56,
                monN = "尸傀男1",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(57, new DungeonExtraDropVO
            {
                Key = 57,
                monN = "尸傀女1",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            // The jump from 61 to 70 leaves keys 62 to 69 without rows.
            DungeonExtraDropVODic.Add(58, new DungeonExtraDropVO
            {
                Key = 58,
                monN = "被魔染的修士",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(59, new DungeonExtraDropVO
            {
                Key = 59,
                monN = "被控制的长工",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(60, new DungeonExtraDropVO
            {
                Key = 60,
                monN = "蟒蛇",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(61, new DungeonExtraDropVO
            {
                Key = 61,
                monN = "鸟身女妖",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            // The monN text resembles the text of key 58, but the two are separate rows under
            // separate keys. The string is only stored in monN and plays no part in the key.
            DungeonExtraDropVODic.Add(70, new DungeonExtraDropVO
            {
                Key = 70,
                monN = "被魔染的修士2",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(71, new DungeonExtraDropVO
            {
                Key = 71,
                monN = "剧毒沙蝎",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(72, new DungeonExtraDropVO
            {
                Key = 72,
                monN = "亡命沙盗",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(73, new DungeonExtraDropVO
            {
                Key = 73,
                monN = "剑修影子",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(74, new DungeonExtraDropVO
            {
                Key = 74,
                monN = "三首魔狼",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            // The keys 70 to 77 run in an unbroken sequence. Key 78 is then skipped before 79.
            DungeonExtraDropVODic.Add(75, new DungeonExtraDropVO
            {
                Key = 75,
                monN = "血色魔影",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(76, new DungeonExtraDropVO
            {
                Key = 76,
                monN = "不知名魔门男弟子甲",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(77, new DungeonExtraDropVO
            {
                Key = 77,
                monN = "不知名魔门男弟子乙",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(79, new DungeonExtraDropVO
            {
                Key = 79,
                monN = "被摄入的修士",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            // Keys 80 to 85 have no row; the sequence resumes at 86.
            DungeonExtraDropVODic.Add(86, new DungeonExtraDropVO
            {
                Key = 86,
                monN = "凶恶强盗",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(87, new DungeonExtraDropVO
            {
                Key = 87,
                monN = "叛宗修士",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(88, new DungeonExtraDropVO
            {
                Key = 88,
                monN = "剧毒沙蝎首领",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            // Key 89 is the first row with a nonzero dropItem, 106052, and the first to use
            // countArr "2_3_4". glArr stays "40_40_20", so only the item number and the count
            // string differ from the rows above.
            DungeonExtraDropVODic.Add(89, new DungeonExtraDropVO
            {
                Key = 89,
                monN = "养毒人",
                dropItem = 106052,
                countArr = XmlHelp.XmlToIntArr1("2_3_4", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            // Keys 90 to 92 return to dropItem 0 and "1_2_3", so rows with and without an item are
            // interleaved rather than grouped.
            DungeonExtraDropVODic.Add(90, new DungeonExtraDropVO
            {
                Key = 90,
                monN = "叛道者1",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(91, new DungeonExtraDropVO
            {
                Key = 91,
                monN = "叛道者2",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(92, new DungeonExtraDropVO
            {
                Key = 92,
                monN = "叛道者3",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            // dropItem 106053 is shared by keys 93, 94 and 95. Of the three, only this row uses
            // "2_3_4", so rows with the same item number can still differ in their count string.
            DungeonExtraDropVODic.Add(93, new DungeonExtraDropVO
            {
                Key = 93,
                monN = "姹阴尸傀",
                dropItem = 106053,
                countArr = XmlHelp.XmlToIntArr1("2_3_4", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(94, new DungeonExtraDropVO
            {
                Key = 94,
                monN = "驭傀者",
                dropItem = 106053,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(95, new DungeonExtraDropVO
            {
                Key = 95,
                monN = "剑修魔影",
                dropItem = 106053,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            // Key 96 carries 106058, the same number used later by keys 211 and 215. The same
            // dropItem value may appear under several keys in this table.
            DungeonExtraDropVODic.Add(96, new DungeonExtraDropVO
            {
                Key = 96,
                monN = "六欲魔师",
                dropItem = 106058,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            // From 97 to 101 dropItem is 0 again. Keys 98 and 99 have no row.
            DungeonExtraDropVODic.Add(97, new DungeonExtraDropVO
            {
                Key = 97,
                monN = "鹰身女妖",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(100, new DungeonExtraDropVO
            {
                Key = 100,
                monN = "正道人士",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(101, new DungeonExtraDropVO
            {
                Key = 101,
                monN = "疯剑魂",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            // Key 102 is skipped between 101 and 103.
            DungeonExtraDropVODic.Add(103, new DungeonExtraDropVO
            {
                Key = 103,
                monN = "邪眼狼蛛",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            // The value 106052 appears at keys 89, 104 and 204. Only key 89 pairs it with "2_3_4".
            DungeonExtraDropVODic.Add(104, new DungeonExtraDropVO
            {
                Key = 104,
                monN = "瘴水鲇妖",
                dropItem = 106052,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            // Key 105 has dropItem 0 and sits between rows that carry item numbers, so
            // neighbouring keys give no hint of a row's item.
            DungeonExtraDropVODic.Add(105, new DungeonExtraDropVO
            {
                Key = 105,
                monN = "铜将军",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            // Keys 106, 107 and 108 all carry 106054. Only 107 in that group uses "2_3_4".
            DungeonExtraDropVODic.Add(106, new DungeonExtraDropVO
            {
                Key = 106,
                monN = "菇岩怪蛙",
                dropItem = 106054,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(107, new DungeonExtraDropVO
            {
                Key = 107,
                monN = "花语魅灵",
                dropItem = 106054,
                countArr = XmlHelp.XmlToIntArr1("2_3_4", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(108, new DungeonExtraDropVO
            {
                Key = 108,
                monN = "千年树妖",
                dropItem = 106054,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            // After 108 the keys jump to 204, leaving 109 to 203 without rows. Key 204 reuses
            // 106052.
            DungeonExtraDropVODic.Add(204, new DungeonExtraDropVO
            {
                Key = 204,
                monN = "五色毒虬",
                dropItem = 106052,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            // Keys 205 to 207 carry 106055, 106056 and 106057, and keys 208 to 210 repeat that
            // same order. Key 211 then adds 106058.
            DungeonExtraDropVODic.Add(205, new DungeonExtraDropVO
            {
                Key = 205,
                monN = "邪教布引",
                dropItem = 106055,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(206, new DungeonExtraDropVO
            {
                Key = 206,
                monN = "三首恶蛟",
                dropItem = 106056,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(207, new DungeonExtraDropVO
            {
                Key = 207,
                monN = "弃誓探幽人",
                dropItem = 106057,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            // Key 208 restarts the 106055, 106056, 106057 order from key 205, again with "1_2_3".
            DungeonExtraDropVODic.Add(208, new DungeonExtraDropVO
            {
                Key = 208,
                monN = "邪教道师",
                dropItem = 106055,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(209, new DungeonExtraDropVO
            {
                Key = 209,
                monN = "碧苍方丈",
                dropItem = 106056,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(210, new DungeonExtraDropVO
            {
                Key = 210,
                monN = "九衰仙魃",
                dropItem = 106057,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            // Key 211 closes the second run with 106058, the number also used by key 96.
            DungeonExtraDropVODic.Add(211, new DungeonExtraDropVO
            {
                Key = 211,
                monN = "神荒冰凤",
                dropItem = 106058,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            // Keys 212 to 215 run through 106055 to 106058 once more, this time all with "2_3_4"
            // in place of "1_2_3".
            DungeonExtraDropVODic.Add(212, new DungeonExtraDropVO
            {
                Key = 212,
                monN = "邪教助祭",
                dropItem = 106055,
                countArr = XmlHelp.XmlToIntArr1("2_3_4", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(213, new DungeonExtraDropVO
            {
                Key = 213,
                monN = "海道人",
                dropItem = 106056,
                countArr = XmlHelp.XmlToIntArr1("2_3_4", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(214, new DungeonExtraDropVO
            {
                Key = 214,
                monN = "恶业之主",
                dropItem = 106057,
                countArr = XmlHelp.XmlToIntArr1("2_3_4", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            // Key 215 ends the 2xx rows whose item numbers come from the 1060xx series. The next
            // nonzero dropItem, at key 219, comes from 8011xx.
            DungeonExtraDropVODic.Add(215, new DungeonExtraDropVO
            {
                Key = 215,
                monN = "天道残魂",
                dropItem = 106058,
                countArr = XmlHelp.XmlToIntArr1("2_3_4", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            // Keys 216 to 218 go back to dropItem 0 with "1_2_3".
            DungeonExtraDropVODic.Add(216, new DungeonExtraDropVO
            {
                Key = 216,
                monN = "水猴僧",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(217, new DungeonExtraDropVO
            {
                Key = 217,
                monN = "凶傀",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(218, new DungeonExtraDropVO
            {
                Key = 218,
                monN = "冰妖",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            // From key 219 the nonzero dropItem values come from the series 801105 to 801108. Keys
            // 219, 220 and 221 take 801106, 801107 and 801108.
            DungeonExtraDropVODic.Add(219, new DungeonExtraDropVO
            {
                Key = 219,
                monN = "绝贪",
                dropItem = 801106,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(220, new DungeonExtraDropVO
            {
                Key = 220,
                monN = "六翅霜蜈",
                dropItem = 801107,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(221, new DungeonExtraDropVO
            {
                Key = 221,
                monN = "落霞子",
                dropItem = 801108,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            // Key 222 carries 801105. The only other row with that number is the last one, key
            // 232.
            DungeonExtraDropVODic.Add(222, new DungeonExtraDropVO
            {
                Key = 222,
                monN = "赵忧尘",
                dropItem = 801105,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            // Keys 223 to 225 repeat 801106, 801107 and 801108 in the same order as 219 to 221.
            DungeonExtraDropVODic.Add(223, new DungeonExtraDropVO
            {
                Key = 223,
                monN = "戒嗔",
                dropItem = 801106,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(224, new DungeonExtraDropVO
            {
                Key = 224,
                monN = "石面邪狐",
                dropItem = 801107,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(225, new DungeonExtraDropVO
            {
                Key = 225,
                monN = "迷道者",
                dropItem = 801108,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            // Keys 226 to 228 take 801106 to 801108 a third time, now with "2_3_4". These are the
            // last rows that use that count string.
            DungeonExtraDropVODic.Add(226, new DungeonExtraDropVO
            {
                Key = 226,
                monN = "离痴",
                dropItem = 801106,
                countArr = XmlHelp.XmlToIntArr1("2_3_4", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(227, new DungeonExtraDropVO
            {
                Key = 227,
                monN = "海龙疯魂",
                dropItem = 801107,
                countArr = XmlHelp.XmlToIntArr1("2_3_4", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(228, new DungeonExtraDropVO
            {
                Key = 228,
                monN = "无相天魔王",
                dropItem = 801108,
                countArr = XmlHelp.XmlToIntArr1("2_3_4", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            // Keys 229 to 231 have dropItem 0 and "1_2_3", like the other rows without an item.
            DungeonExtraDropVODic.Add(229, new DungeonExtraDropVO
            {
                Key = 229,
                monN = "不知名散修",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(230, new DungeonExtraDropVO
            {
                Key = 230,
                monN = "静思知客",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            DungeonExtraDropVODic.Add(231, new DungeonExtraDropVO
            {
                Key = 231,
                monN = "位面守卫",
                dropItem = 0,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });

            // Key 232 is the highest key added here and shares 801105 with key 222. New rows can
            // go after it, as long as each key passed to Add appears only once in this method.
            DungeonExtraDropVODic.Add(232, new DungeonExtraDropVO
            {
                Key = 232,
                monN = "黄阶道卫",
                dropItem = 801105,
                countArr = XmlHelp.XmlToIntArr1("1_2_3", '_'),
                glArr = XmlHelp.XmlToIntArr1("40_40_20", '_'),
            });


            // This runs only after every Add above has returned. If one Add fails on a key already
            // present (as a Dictionary's Add throws), the method stops there. With a Dictionary,
            // the rows added before that point stay in the collection, and this message is not
            // printed.
            DebugTest.Print("加载配置DungeonExtraDropVO");
        }
    }
}
