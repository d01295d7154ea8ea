/*
 * Fills two keyed collections on the ConfigModel partial class with fixed records written directly
 * as C# object initializers. InitData_FightDrop builds one FightDrop for each integer key and adds
 * it to FightDropDic, then logs a fixed message through DebugTest.Print. InitData_FightTaskDrop
 * does the same for a single FightTaskDrop in FightTaskDropDic. Neither method clears, checks or
 * reads its collection, so both collections must already exist when the method runs, and a second
 * call repeats every Add with keys already present. The XmlHelp array fields are parsed from text
 * while each record is constructed.
 */
using ILRuntimeMVCS;
using HotFix_XXGame.unitls;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.models
{
    /// <summary>
    /// 配置
    /// </summary>
    public partial class ConfigModel : MVCSModel
    {
        /// <summary>
        /// Adds 79 FightDrop records, one Add call each, and logs once at the end. Every entry
        /// stores Key with the same number it is added under, so a record found by key reports that
        /// key back. Keep the two equal when adding a row. The Add calls do not run in ascending
        /// key order: 45, 39, 40, 41, 16 and 78 come after 108, and 204 to 233 come last. A new row
        /// can go at any position, provided its number is not already used in this method. All the
        /// values are constants, so the table can only change by editing this method.
        /// </summary>
        public void InitData_FightDrop()
        {
            // Key 8 uses the pattern in which a1Type, a1Gl and a1Num are all 0, a2Type is 5, and
            // a2Gl and a2Num are 0. expGl is 100 in every entry of this method. lsGL is 40 in all
            // entries except keys 88 and 97. taskDrop is built by passing empty text and the '_'
            // separator to XmlHelp.XmlToIntArr1, as in every entry except key 11.
            FightDropDic.Add(8, new FightDrop()
            {
                Key = 8,
                monN = "大聪明",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 5,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Key 9 shows the most common pattern in this method: a1Type 2, a1Gl 25, a1Num 1,
            // a2Type 5, a2Gl 0, a2Num 0. The same six values appear on keys 9, 52, 56, 57, 58, 59,
            // 70, 72, 73, 76, 77, 79, 86, 87, 90, 91, 92, 100, 101, 217, 229, 230 and 231.
            // Changing this group means editing each of those rows separately, because no shared
            // constant or helper holds the values.
            FightDropDic.Add(9, new FightDrop()
            {
                Key = 9,
                monN = "普通强盗",
                expGl = 100,
                lsGL = 40,
                a1Type = 2,
                a1Gl = 25,
                a1Num = 1,
                a2Type = 5,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Key 10 shows the second repeated pattern: a1Type 1, a1Gl 0, a1Num 1, a2Type 4, a2Gl
            // 0, a2Num 0. The same six values appear on keys 10, 11, 51, 60, 61, 71, 103, 105, 216
            // and 218. In this pattern a1Num is 1 while a1Gl is 0.
            FightDropDic.Add(10, new FightDrop()
            {
                Key = 10,
                monN = "狼",
                expGl = 100,
                lsGL = 40,
                a1Type = 1,
                a1Gl = 0,
                a1Num = 1,
                a2Type = 4,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Key 11 has the same numeric fields as key 10. It differs only in its monN text and
            // in taskDrop. Its taskDrop is built from the text "1", the only non-empty text passed
            // to XmlHelp.XmlToIntArr1 in this method. The array stored here therefore comes from
            // that single-character text split on '_'. Changing the text or the separator changes
            // the array every caller of this record sees.
            FightDropDic.Add(11, new FightDrop()
            {
                Key = 11,
                monN = "蛇",
                expGl = 100,
                lsGL = 40,
                a1Type = 1,
                a1Gl = 0,
                a1Num = 1,
                a2Type = 4,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("1", '_')
            });
            // Key 51 repeats the key 10 pattern exactly, apart from its monN text.
            FightDropDic.Add(51, new FightDrop()
            {
                Key = 51,
                monN = "巨狼",
                expGl = 100,
                lsGL = 40,
                a1Type = 1,
                a1Gl = 0,
                a1Num = 1,
                a2Type = 4,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Key 52 repeats the key 9 pattern (a1Type 2, a1Gl 25, a1Num 1, a2Type 5), apart from
            // its monN text.
            FightDropDic.Add(52, new FightDrop()
            {
                Key = 52,
                monN = "散修盗匪",
                expGl = 100,
                lsGL = 40,
                a1Type = 2,
                a1Gl = 25,
                a1Num = 1,
                a2Type = 5,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Key 54 repeats the key 8 pattern: all three a1 fields are 0, a2Type is 5, and a2Gl
            // and a2Num are 0. The other keys with these values are 8, 55, 75, 45, 39, 40, 41, 16,
            // 78 and 232. In this pattern a2Type is non-zero while a2Gl and a2Num are 0.
            FightDropDic.Add(54, new FightDrop()
            {
                Key = 54,
                monN = "魔修女",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 5,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Key 55 carries the same values as key 54. The two records differ only in monN.
            FightDropDic.Add(55, new FightDrop()
            {
                Key = 55,
                monN = "魔修男",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 5,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Keys 56 through 59 are four consecutive rows with the key 9 pattern. Only their Key
            // and monN values change from row to row.
            FightDropDic.Add(56, new FightDrop()
            {
                Key = 56,
                monN = "尸傀男",
                expGl = 100,
                lsGL = 40,
                a1Type = 2,
                a1Gl = 25,
                a1Num = 1,
                a2Type = 5,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(57, new FightDrop()
            {
                Key = 57,
                monN = "尸傀女",
                expGl = 100,
                lsGL = 40,
                a1Type = 2,
                a1Gl = 25,
                a1Num = 1,
                a2Type = 5,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(58, new FightDrop()
            {
                Key = 58,
                monN = "被魔染的修士",
                expGl = 100,
                lsGL = 40,
                a1Type = 2,
                a1Gl = 25,
                a1Num = 1,
                a2Type = 5,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(59, new FightDrop()
            {
                Key = 59,
                monN = "被控制的长工",
                expGl = 100,
                lsGL = 40,
                a1Type = 2,
                a1Gl = 25,
                a1Num = 1,
                a2Type = 5,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Key 60 repeats the key 10 pattern: a1Type 1 with a1Num 1, and a2Type 4 with a2Gl and
            // a2Num at 0.
            FightDropDic.Add(60, new FightDrop()
            {
                Key = 60,
                monN = "蟒蛇",
                expGl = 100,
                lsGL = 40,
                a1Type = 1,
                a1Gl = 0,
                a1Num = 1,
                a2Type = 4,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Key 61 repeats the key 10 pattern. After this row the keys jump from 61 to 70, and
            // no entry in this method uses 62 to 69.
            FightDropDic.Add(61, new FightDrop()
            {
                Key = 61,
                monN = "鸟身女妖",
                expGl = 100,
                lsGL = 40,
                a1Type = 1,
                a1Gl = 0,
                a1Num = 1,
                a2Type = 4,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Key 70 repeats the key 9 pattern. Its monN differs from key 58's only by a trailing
            // character, so the two are separate rows under separate keys.
            FightDropDic.Add(70, new FightDrop()
            {
                Key = 70,
                monN = "被魔染的修士2",
                expGl = 100,
                lsGL = 40,
                a1Type = 2,
                a1Gl = 25,
                a1Num = 1,
                a2Type = 5,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Key 71 repeats the key 10 pattern. It shares its monN text as a prefix with key 88,
            // which is configured differently.
            FightDropDic.Add(71, new FightDrop()
            {
                Key = 71,
                monN = "剧毒沙蝎",
                expGl = 100,
                lsGL = 40,
                a1Type = 1,
                a1Gl = 0,
                a1Num = 1,
                a2Type = 4,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(72, new FightDrop()
            {
                Key = 72,
                monN = "亡命沙盗",
                expGl = 100,
                lsGL = 40,
                a1Type = 2,
                a1Gl = 25,
                a1Num = 1,
                a2Type = 5,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(73, new FightDrop()
            {
                Key = 73,
                monN = "剑修影子",
                expGl = 100,
                lsGL = 40,
                a1Type = 2,
                a1Gl = 25,
                a1Num = 1,
                a2Type = 5,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Key 74 is the only entry in this method that pairs a1Type 1 (a1Gl 0, a1Num 1) with
            // a2Type 5. Every other a1Type 1 row has a2Type 4, except 88 and 97, which use
            // six-digit a2Type values.
            FightDropDic.Add(74, new FightDrop()
            {
                Key = 74,
                monN = "三首魔狼",
                expGl = 100,
                lsGL = 40,
                a1Type = 1,
                a1Gl = 0,
                a1Num = 1,
                a2Type = 5,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Key 75 repeats the key 8 pattern, with the a1 fields all 0 and a2Type 5.
            FightDropDic.Add(75, new FightDrop()
            {
                Key = 75,
                monN = "血色魔影",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 5,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Keys 76 and 77 carry identical values in the key 9 pattern. They differ only in the
            // last character of monN.
            FightDropDic.Add(76, new FightDrop()
            {
                Key = 76,
                monN = "不知名魔门男弟子甲",
                expGl = 100,
                lsGL = 40,
                a1Type = 2,
                a1Gl = 25,
                a1Num = 1,
                a2Type = 5,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(77, new FightDrop()
            {
                Key = 77,
                monN = "不知名魔门男弟子乙",
                expGl = 100,
                lsGL = 40,
                a1Type = 2,
                a1Gl = 25,
                a1Num = 1,
                a2Type = 5,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Key 79 repeats the key 9 pattern. Key 78 is not added here but further down, after
            // key 41.
            FightDropDic.Add(79, new FightDrop()
            {
                Key = 79,
                monN = "被摄入的修士",
                expGl = 100,
                lsGL = 40,
                a1Type = 2,
                a1Gl = 25,
                a1Num = 1,
                a2Type = 5,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(86, new FightDrop()
            {
                Key = 86,
                monN = "凶恶强盗",
                expGl = 100,
                lsGL = 40,
                a1Type = 2,
                a1Gl = 25,
                a1Num = 1,
                a2Type = 5,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(87, new FightDrop()
            {
                Key = 87,
                monN = "叛宗修士",
                expGl = 100,
                lsGL = 40,
                a1Type = 2,
                a1Gl = 25,
                a1Num = 1,
                a2Type = 5,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Key 88 is one of only two entries whose lsGL is 100 rather than 40; the other is key
            // 97. Here a2Type holds a six-digit value instead of the small values 0, 4 or 5 used
            // elsewhere, and a2Gl 100 and a2Num 1 go with it. Its a1 fields follow the key 10
            // pattern.
            FightDropDic.Add(88, new FightDrop()
            {
                Key = 88,
                monN = "剧毒沙蝎首领",
                expGl = 100,
                lsGL = 100,
                a1Type = 1,
                a1Gl = 0,
                a1Num = 1,
                a2Type = 103012,
                a2Gl = 100,
                a2Num = 1,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Key 89 sets all six a1/a2 fields to 0. The same all-zero set is used on keys 89, 93,
            // 94, 95, 96, 104, 106, 107, 108, 204 to 215 and 219 to 228. These rows differ from
            // the key 8 pattern only in a2Type, which is 0 here instead of 5.
            FightDropDic.Add(89, new FightDrop()
            {
                Key = 89,
                monN = "养毒人",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 0,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Keys 90, 91 and 92 are three consecutive rows with identical values in the key 9
            // pattern. Their monN texts differ only by a trailing digit.
            FightDropDic.Add(90, new FightDrop()
            {
                Key = 90,
                monN = "叛道者1",
                expGl = 100,
                lsGL = 40,
                a1Type = 2,
                a1Gl = 25,
                a1Num = 1,
                a2Type = 5,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(91, new FightDrop()
            {
                Key = 91,
                monN = "叛道者2",
                expGl = 100,
                lsGL = 40,
                a1Type = 2,
                a1Gl = 25,
                a1Num = 1,
                a2Type = 5,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(92, new FightDrop()
            {
                Key = 92,
                monN = "叛道者3",
                expGl = 100,
                lsGL = 40,
                a1Type = 2,
                a1Gl = 25,
                a1Num = 1,
                a2Type = 5,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Keys 93 through 96 are four consecutive rows with the all-zero a1/a2 values shown at
            // key 89.
            FightDropDic.Add(93, new FightDrop()
            {
                Key = 93,
                monN = "姹阴尸傀",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 0,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(94, new FightDrop()
            {
                Key = 94,
                monN = "驭傀者",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 0,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(95, new FightDrop()
            {
                Key = 95,
                monN = "剑修魔影",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 0,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(96, new FightDrop()
            {
                Key = 96,
                monN = "六欲魔师",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 0,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Key 97 mirrors key 88 in every numeric field except a2Type. Both have lsGL 100,
            // a1Type 1, a1Num 1, a2Gl 100 and a2Num 1, but key 97 has a2Type 103011 where key 88
            // has 103012. Keys 98 and 99 are not used in this method.
            FightDropDic.Add(97, new FightDrop()
            {
                Key = 97,
                monN = "鹰身女妖",
                expGl = 100,
                lsGL = 100,
                a1Type = 1,
                a1Gl = 0,
                a1Num = 1,
                a2Type = 103011,
                a2Gl = 100,
                a2Num = 1,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Keys 100 and 101 repeat the key 9 pattern. Key 102 is not used, so the next row
            // jumps to 103.
            FightDropDic.Add(100, new FightDrop()
            {
                Key = 100,
                monN = "正道人士",
                expGl = 100,
                lsGL = 40,
                a1Type = 2,
                a1Gl = 25,
                a1Num = 1,
                a2Type = 5,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(101, new FightDrop()
            {
                Key = 101,
                monN = "疯剑魂",
                expGl = 100,
                lsGL = 40,
                a1Type = 2,
                a1Gl = 25,
                a1Num = 1,
                a2Type = 5,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Key 103 repeats the key 10 pattern, with a1Type 1 and a2Type 4.
            FightDropDic.Add(103, new FightDrop()
            {
                Key = 103,
                monN = "邪眼狼蛛",
                expGl = 100,
                lsGL = 40,
                a1Type = 1,
                a1Gl = 0,
                a1Num = 1,
                a2Type = 4,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Key 104 uses the all-zero a1/a2 values. Key 105 below returns to the key 10 pattern,
            // and 106 to 108 go back to all zeros.
            FightDropDic.Add(104, new FightDrop()
            {
                Key = 104,
                monN = "瘴水鲇妖",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 0,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Key 105 repeats the key 10 pattern. It is the last a1Type 1 row before the run that
            // starts at 204.
            FightDropDic.Add(105, new FightDrop()
            {
                Key = 105,
                monN = "铜将军",
                expGl = 100,
                lsGL = 40,
                a1Type = 1,
                a1Gl = 0,
                a1Num = 1,
                a2Type = 4,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(106, new FightDrop()
            {
                Key = 106,
                monN = "菇岩怪蛙",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 0,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(107, new FightDrop()
            {
                Key = 107,
                monN = "花语魅灵",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 0,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Key 108 is the highest key before the order breaks. The rows that follow drop back
            // to 45, 39, 40, 41, 16 and 78 before jumping to 204.
            FightDropDic.Add(108, new FightDrop()
            {
                Key = 108,
                monN = "千年树妖",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 0,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Key 45 begins a block of six rows added out of numeric order: 45, 39, 40, 41, 16 and
            // 78. All six use the key 8 pattern, with the a1 fields at 0 and a2Type 5. Their
            // position after 108 has no effect beyond the order of the Add calls.
            FightDropDic.Add(45, new FightDrop()
            {
                Key = 45,
                monN = "道衍",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 5,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Keys 39, 40 and 41 are consecutive and identical apart from monN, all in the key 8
            // pattern.
            FightDropDic.Add(39, new FightDrop()
            {
                Key = 39,
                monN = "黄伯",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 5,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(40, new FightDrop()
            {
                Key = 40,
                monN = "李仲",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 5,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(41, new FightDrop()
            {
                Key = 41,
                monN = "钱叔",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 5,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Key 16 is the lowest key after 8 to 11. It is added near the end of the method, not
            // in numeric position.
            FightDropDic.Add(16, new FightDrop()
            {
                Key = 16,
                monN = "王思铭",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 5,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Key 78 fills the gap left between 77 and 79 earlier in the method. It uses the key 8
            // pattern rather than the key 9 pattern of its numeric neighbours.
            FightDropDic.Add(78, new FightDrop()
            {
                Key = 78,
                monN = "血魔",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 5,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Key 204 starts an unbroken run of keys from 204 to 233, each added once in ascending
            // order. Keys 109 to 203 are not used in this method. Rows 204 to 215 all use the
            // all-zero a1/a2 values.
            FightDropDic.Add(204, new FightDrop()
            {
                Key = 204,
                monN = "五色毒虬",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 0,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(205, new FightDrop()
            {
                Key = 205,
                monN = "邪教布引",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 0,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(206, new FightDrop()
            {
                Key = 206,
                monN = "三首恶蛟",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 0,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(207, new FightDrop()
            {
                Key = 207,
                monN = "弃誓探幽人",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 0,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(208, new FightDrop()
            {
                Key = 208,
                monN = "邪教道师",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 0,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(209, new FightDrop()
            {
                Key = 209,
                monN = "碧苍方丈",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 0,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(210, new FightDrop()
            {
                Key = 210,
                monN = "九衰仙魃",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 0,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(211, new FightDrop()
            {
                Key = 211,
                monN = "神荒冰凤",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 0,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(212, new FightDrop()
            {
                Key = 212,
                monN = "邪教助祭",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 0,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(213, new FightDrop()
            {
                Key = 213,
                monN = "海道人",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 0,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(214, new FightDrop()
            {
                Key = 214,
                monN = "恶业之主",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 0,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(215, new FightDrop()
            {
                Key = 215,
                monN = "天道残魂",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 0,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Key 216 breaks the all-zero run with the key 10 pattern (a1Type 1, a1Num 1, a2Type
            // 4).
            FightDropDic.Add(216, new FightDrop()
            {
                Key = 216,
                monN = "水猴僧",
                expGl = 100,
                lsGL = 40,
                a1Type = 1,
                a1Gl = 0,
                a1Num = 1,
                a2Type = 4,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Key 217 uses the key 9 pattern, with a1Type 2, a1Gl 25 and a2Type 5.
            FightDropDic.Add(217, new FightDrop()
            {
                Key = 217,
                monN = "凶傀",
                expGl = 100,
                lsGL = 40,
                a1Type = 2,
                a1Gl = 25,
                a1Num = 1,
                a2Type = 5,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Key 218 returns to the key 10 pattern. The rows from 219 to 228 that follow go back
            // to all zeros.
            FightDropDic.Add(218, new FightDrop()
            {
                Key = 218,
                monN = "冰妖",
                expGl = 100,
                lsGL = 40,
                a1Type = 1,
                a1Gl = 0,
                a1Num = 1,
                a2Type = 4,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Keys 219 to 228 are ten consecutive rows with all six a1/a2 fields at 0. They differ
            // only in Key and monN.
            FightDropDic.Add(219, new FightDrop()
            {
                Key = 219,
                monN = "绝贪",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 0,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(220, new FightDrop()
            {
                Key = 220,
                monN = "六翅霜蜈",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 0,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(221, new FightDrop()
            {
                Key = 221,
                monN = "落霞子",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 0,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(222, new FightDrop()
            {
                Key = 222,
                monN = "赵忧尘",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 0,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(223, new FightDrop()
            {
                Key = 223,
                monN = "戒嗔",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 0,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(224, new FightDrop()
            {
                Key = 224,
                monN = "石面邪狐",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 0,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(225, new FightDrop()
            {
                Key = 225,
                monN = "迷道者",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 0,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(226, new FightDrop()
            {
                Key = 226,
                monN = "离痴",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 0,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(227, new FightDrop()
            {
                Key = 227,
                monN = "海龙疯魂",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 0,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(228, new FightDrop()
            {
                Key = 228,
                monN = "无相天魔王",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 0,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Keys 229, 230 and 231 are three consecutive rows in the key 9 pattern.
            FightDropDic.Add(229, new FightDrop()
            {
                Key = 229,
                monN = "不知名散修",
                expGl = 100,
                lsGL = 40,
                a1Type = 2,
                a1Gl = 25,
                a1Num = 1,
                a2Type = 5,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(230, new FightDrop()
            {
                Key = 230,
                monN = "静思知客",
                expGl = 100,
                lsGL = 40,
                a1Type = 2,
                a1Gl = 25,
                a1Num = 1,
                a2Type = 5,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            FightDropDic.Add(231, new FightDrop()
            {
                Key = 231,
                monN = "位面守卫",
                expGl = 100,
                lsGL = 40,
                a1Type = 2,
                a1Gl = 25,
                a1Num = 1,
                a2Type = 5,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Key 232 uses the key 8 pattern, with the a1 fields at 0 and a2Type 5. It is the last
            // row of that pattern in the method.
            FightDropDic.Add(232, new FightDrop()
            {
                Key = 232,
                monN = "黄阶道卫",
                expGl = 100,
                lsGL = 40,
                a1Type = 0,
                a1Gl = 0,
                a1Num = 0,
                a2Type = 5,
                a2Gl = 0,
                a2Num = 0,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // Key 233 is the only entry whose a1Gl is neither 0 nor 25; here it is 40. It also
            // pairs a1Type 2 with a six-digit a2Type, a2Gl 100 and a2Num 1, like keys 88 and 97.
            // Unlike those two, it keeps lsGL at 40.
            FightDropDic.Add(233, new FightDrop()
            {
                Key = 233,
                monN = "魔修",
                expGl = 100,
                lsGL = 40,
                a1Type = 2,
                a1Gl = 40,
                a1Num = 1,
                a2Type = 103001,
                a2Gl = 100,
                a2Num = 1,
                taskDrop = XmlHelp.XmlToIntArr1("", '_')
            });
            // This log line runs only after every Add above has returned. If any Add throws, the
            // method leaves with the table partly filled and no message is printed.
            DebugTest.Print("加载配置FightDrop");
        }
        /// <summary>
        /// Adds a single FightTaskDrop to FightTaskDropDic under key 1 and then logs. As in
        /// InitData_FightDrop, nothing is cleared or checked first, so calling it again repeats the
        /// Add with key 1. glDrop is built with XmlHelp.XmlToStringArr1, which yields string
        /// elements, while the FightDrop rows use XmlHelp.XmlToIntArr1 for taskDrop.
        /// </summary>
        public void InitData_FightTaskDrop()
        {
            // The Add key and the Key field are both 1. taskC is stored as the literal text given.
            // glDrop is the result of passing its text and the ',' separator to
            // XmlHelp.XmlToStringArr1 when the record is built.
            FightTaskDropDic.Add(1, new FightTaskDrop()
            {
                Key = 1,
                taskC = "ReceiveTask_200013",
                glDrop = XmlHelp.XmlToStringArr1("30_802002_1_1_4", ',')
            });
            // This log line runs only after the single Add above has returned. It prints the fixed
            // text passed to DebugTest.Print.
            DebugTest.Print("加载配置FightTaskDrop");
        }
    }
}
