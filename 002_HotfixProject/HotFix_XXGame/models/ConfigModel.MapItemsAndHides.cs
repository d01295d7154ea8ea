/*
 * Fills two lookup tables of map configuration from hard-coded literals: hide records keyed 1 to
 * 4, and map item records. Each init method adds its entries one at a time with Add and then
 * prints a log line naming the table it finished, so that line appears only once every Add before
 * it has returned. Both dictionaries and djNum are members of the ConfigModel partial class that
 * are not declared in this part, and every entry's Key field repeats the key it is stored under.
 * Nothing here clears a table first, so calling a method twice on the same instance re-adds keys
 * that are already present, which a standard Dictionary rejects with an exception.
 */
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;

namespace HotFix_XXGame.models {
    public partial class ConfigModel : MVCSModel {

        /// <summary>
        /// Each of the four records sets Key to the same number passed to Add, and the two must be
        /// edited together to stay in step. hideId is not unique: keys 1 and 2 both carry hideId 1
        /// and differ only in type, 0 versus 1, so a lookup by hideId alone can match more than one
        /// record.
        /// </summary>
        public void InitData_MapHide() {
            // Across the four records type takes the values 0, 1, 2 and 5, so the set skips 3 and
            // 4. No record reuses a type value.
            MapHideDic.Add(1, new MapHide {
                Key = 1,
                type = 0,
                hideId = 1,
                hideExtraInfo = "",
            });
            MapHideDic.Add(2, new MapHide {
                Key = 2,
                type = 1,
                hideId = 1,
                hideExtraInfo = "",
            });
            MapHideDic.Add(3, new MapHide {
                Key = 3,
                type = 2,
                hideId = 4,
                hideExtraInfo = "",
            });
            // Record 4 is the only one with type 5 and the only one with hideId 22. If its key is
            // changed, both the Add argument and the Key field need the new value, or Key stops
            // matching the slot the record is stored in.
            MapHideDic.Add(4, new MapHide {
                Key = 4,
                type = 5,
                hideId = 22,
                hideExtraInfo = "",
            });

            // Runs after the last Add, so the message appears only when all four records were
            // added without an exception.
            DebugTest.Print("加载配置MapHide");
        }
        /// <summary>
        /// Adds map item records in two key ranges. The 10000 range comes first and has gaps:
        /// 10000, 10001, 10003 to 10006, then 10101 to 10110. The range 1 to 50 follows, with the
        /// slot between 9 and 11 keyed by djNum instead of a literal. MaxActCount is 1 on key 10000
        /// and on keys 18, 19, 20, 22, 23 and 24. Every other entry uses 0.
        /// </summary>
        public void InitData_MapItemVo()
        {
            // Every literal-keyed entry follows one pattern for its start id string: a 3, the key
            // padded to five digits, then 01. Key 10000 gives 3 + 10000 + 01 = 31000001, and key 7
            // further down gives 3 + 00007 + 01 = 30000701. Nothing here computes the string from
            // the key, so changing one leaves the other unchanged. Each string is passed to
            // XmlHelp.XmlToStringArr1 with '_' as its second argument, and none of these strings
            // contains a '_'.
            MapItemVoDic.Add(10000, new MapItemVo
            {
                Key = 10000,
                name = "酒坛",
                startActIds = XmlHelp.XmlToStringArr1("31000001", '_'),
                MaxActCount = 1,
            });
            MapItemVoDic.Add(10001, new MapItemVo
            {
                Key = 10001,
                name = "百妖草",
                startActIds = XmlHelp.XmlToStringArr1("31000101", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(10003, new MapItemVo
            {
                Key = 10003,
                name = "剑之坟墓5",
                startActIds = XmlHelp.XmlToStringArr1("31000301", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(10004, new MapItemVo
            {
                Key = 10004,
                name = "强盗洞门",
                startActIds = XmlHelp.XmlToStringArr1("31000401", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(10005, new MapItemVo
            {
                Key = 10005,
                name = "天羽观雕像",
                startActIds = XmlHelp.XmlToStringArr1("31000501", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(10006, new MapItemVo
            {
                Key = 10006,
                name = "元气奇点·黄",
                startActIds = XmlHelp.XmlToStringArr1("31000601", '_'),
                MaxActCount = 0,
            });
            // Names repeat across keys. 不知名头骨 appears at 10101 and 10104, 怪物残骸 at 10102 and 10108,
            // and 残破的法阵 at 10103, 10105, 10109 and 10110. Each of these entries has its own start
            // id, so name cannot serve as a lookup key; only the dictionary key tells them apart.
            MapItemVoDic.Add(10101, new MapItemVo
            {
                Key = 10101,
                name = "不知名头骨",
                startActIds = XmlHelp.XmlToStringArr1("31010101", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(10102, new MapItemVo
            {
                Key = 10102,
                name = "怪物残骸",
                startActIds = XmlHelp.XmlToStringArr1("31010201", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(10103, new MapItemVo
            {
                Key = 10103,
                name = "残破的法阵",
                startActIds = XmlHelp.XmlToStringArr1("31010301", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(10104, new MapItemVo
            {
                Key = 10104,
                name = "不知名头骨",
                startActIds = XmlHelp.XmlToStringArr1("31010401", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(10105, new MapItemVo
            {
                Key = 10105,
                name = "残破的法阵",
                startActIds = XmlHelp.XmlToStringArr1("31010501", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(10106, new MapItemVo
            {
                Key = 10106,
                name = "小塘",
                startActIds = XmlHelp.XmlToStringArr1("31010601", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(10107, new MapItemVo
            {
                Key = 10107,
                name = "棺材",
                startActIds = XmlHelp.XmlToStringArr1("31010701", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(10108, new MapItemVo
            {
                Key = 10108,
                name = "怪物残骸",
                startActIds = XmlHelp.XmlToStringArr1("31010801", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(10109, new MapItemVo
            {
                Key = 10109,
                name = "残破的法阵",
                startActIds = XmlHelp.XmlToStringArr1("31010901", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(10110, new MapItemVo
            {
                Key = 10110,
                name = "残破的法阵",
                startActIds = XmlHelp.XmlToStringArr1("31011001", '_'),
                MaxActCount = 0,
            });
            // The low key range starts here. It reuses the name 强盗洞门 from key 10004, so the same
            // name maps to two entries with different start ids, 30000101 and 31000401.
            MapItemVoDic.Add(1, new MapItemVo
            {
                Key = 1,
                name = "强盗洞门",
                startActIds = XmlHelp.XmlToStringArr1("30000101", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(2, new MapItemVo
            {
                Key = 2,
                name = "装有虚空尺仿的宝箱",
                startActIds = XmlHelp.XmlToStringArr1("30000201", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(3, new MapItemVo
            {
                Key = 3,
                name = "天乐坊密室的门",
                startActIds = XmlHelp.XmlToStringArr1("30000301", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(4, new MapItemVo
            {
                Key = 4,
                name = "剑之坟墓1-剑魂袭来",
                startActIds = XmlHelp.XmlToStringArr1("30000401", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(5, new MapItemVo
            {
                Key = 5,
                name = "剑之坟墓2-获得法诀书",
                startActIds = XmlHelp.XmlToStringArr1("30000501", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(6, new MapItemVo
            {
                Key = 6,
                name = "剑之坟墓3-仅旁白更新",
                startActIds = XmlHelp.XmlToStringArr1("30000601", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(7, new MapItemVo
            {
                Key = 7,
                name = "虚空裂缝1-更新描述",
                startActIds = XmlHelp.XmlToStringArr1("30000701", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(8, new MapItemVo
            {
                Key = 8,
                name = "虚空裂缝2-更新描述",
                startActIds = XmlHelp.XmlToStringArr1("30000801", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(9, new MapItemVo
            {
                Key = 9,
                name = "残碑",
                startActIds = XmlHelp.XmlToStringArr1("30000901", '_'),
                MaxActCount = 0,
            });
            // The key here is djNum rather than a literal, and Key is set from the same member, so
            // the two stay equal. Its value is read when this line runs. If it equals any key
            // already added earlier in this method, this Add collides with that entry, and with a
            // standard Dictionary the method stops here before the log line.
            MapItemVoDic.Add(djNum, new MapItemVo
            {
                Key = djNum,
                name = "洗剑池",
                startActIds = XmlHelp.XmlToStringArr1("30001001", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(11, new MapItemVo
            {
                Key = 11,
                name = "无皮尸体",
                startActIds = XmlHelp.XmlToStringArr1("30001101", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(12, new MapItemVo
            {
                Key = 12,
                name = "墙壁题字",
                startActIds = XmlHelp.XmlToStringArr1("30001201", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(13, new MapItemVo
            {
                Key = 13,
                name = "棋盘",
                startActIds = XmlHelp.XmlToStringArr1("30001301", '_'),
                MaxActCount = 0,
            });
            // Keys 14 to 17 share the name 空地 and differ only in their start ids, 30001401 through
            // 30001701. Any code that presents or groups these entries by name sees four identical
            // labels.
            MapItemVoDic.Add(14, new MapItemVo
            {
                Key = 14,
                name = "空地",
                startActIds = XmlHelp.XmlToStringArr1("30001401", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(15, new MapItemVo
            {
                Key = 15,
                name = "空地",
                startActIds = XmlHelp.XmlToStringArr1("30001501", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(16, new MapItemVo
            {
                Key = 16,
                name = "空地",
                startActIds = XmlHelp.XmlToStringArr1("30001601", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(17, new MapItemVo
            {
                Key = 17,
                name = "空地",
                startActIds = XmlHelp.XmlToStringArr1("30001701", '_'),
                MaxActCount = 0,
            });
            // Keys 18 to 24 set MaxActCount to 1, except key 21. Key 21 shares the name 强盗洞橱柜 with
            // key 20 but uses 0, so the two same-named entries differ in that field as well as in
            // start id.
            MapItemVoDic.Add(18, new MapItemVo
            {
                Key = 18,
                name = "强盗洞酒坛",
                startActIds = XmlHelp.XmlToStringArr1("30001801", '_'),
                MaxActCount = 1,
            });
            MapItemVoDic.Add(19, new MapItemVo
            {
                Key = 19,
                name = "强盗洞仓库宝箱",
                startActIds = XmlHelp.XmlToStringArr1("30001901", '_'),
                MaxActCount = 1,
            });
            MapItemVoDic.Add(20, new MapItemVo
            {
                Key = 20,
                name = "强盗洞橱柜",
                startActIds = XmlHelp.XmlToStringArr1("30002001", '_'),
                MaxActCount = 1,
            });
            MapItemVoDic.Add(21, new MapItemVo
            {
                Key = 21,
                name = "强盗洞橱柜",
                startActIds = XmlHelp.XmlToStringArr1("30002101", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(22, new MapItemVo
            {
                Key = 22,
                name = "强盗洞床铺",
                startActIds = XmlHelp.XmlToStringArr1("30002201", '_'),
                MaxActCount = 1,
            });
            MapItemVoDic.Add(23, new MapItemVo
            {
                Key = 23,
                name = "强盗洞通用宝箱",
                startActIds = XmlHelp.XmlToStringArr1("30002301", '_'),
                MaxActCount = 1,
            });
            MapItemVoDic.Add(24, new MapItemVo
            {
                Key = 24,
                name = "强盗首领床",
                startActIds = XmlHelp.XmlToStringArr1("30002401", '_'),
                MaxActCount = 1,
            });
            // Keys 25 to 29 share the name 普通宝箱, and keys 30 to 48 share the name 宝箱. Every one of
            // them uses MaxActCount 0 and its own start id built by the same key pattern, for
            // example key 30 gives 30003001.
            MapItemVoDic.Add(25, new MapItemVo
            {
                Key = 25,
                name = "普通宝箱",
                startActIds = XmlHelp.XmlToStringArr1("30002501", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(26, new MapItemVo
            {
                Key = 26,
                name = "普通宝箱",
                startActIds = XmlHelp.XmlToStringArr1("30002601", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(27, new MapItemVo
            {
                Key = 27,
                name = "普通宝箱",
                startActIds = XmlHelp.XmlToStringArr1("30002701", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(28, new MapItemVo
            {
                Key = 28,
                name = "普通宝箱",
                startActIds = XmlHelp.XmlToStringArr1("30002801", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(29, new MapItemVo
            {
                Key = 29,
                name = "普通宝箱",
                startActIds = XmlHelp.XmlToStringArr1("30002901", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(30, new MapItemVo
            {
                Key = 30,
                name = "宝箱",
                startActIds = XmlHelp.XmlToStringArr1("30003001", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(31, new MapItemVo
            {
                Key = 31,
                name = "宝箱",
                startActIds = XmlHelp.XmlToStringArr1("30003101", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(32, new MapItemVo
            {
                Key = 32,
                name = "宝箱",
                startActIds = XmlHelp.XmlToStringArr1("30003201", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(33, new MapItemVo
            {
                Key = 33,
                name = "宝箱",
                startActIds = XmlHelp.XmlToStringArr1("30003301", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(34, new MapItemVo
            {
                Key = 34,
                name = "宝箱",
                startActIds = XmlHelp.XmlToStringArr1("30003401", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(35, new MapItemVo
            {
                Key = 35,
                name = "宝箱",
                startActIds = XmlHelp.XmlToStringArr1("30003501", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(36, new MapItemVo
            {
                Key = 36,
                name = "宝箱",
                startActIds = XmlHelp.XmlToStringArr1("30003601", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(37, new MapItemVo
            {
                Key = 37,
                name = "宝箱",
                startActIds = XmlHelp.XmlToStringArr1("30003701", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(38, new MapItemVo
            {
                Key = 38,
                name = "宝箱",
                startActIds = XmlHelp.XmlToStringArr1("30003801", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(39, new MapItemVo
            {
                Key = 39,
                name = "宝箱",
                startActIds = XmlHelp.XmlToStringArr1("30003901", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(40, new MapItemVo
            {
                Key = 40,
                name = "宝箱",
                startActIds = XmlHelp.XmlToStringArr1("30004001", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(41, new MapItemVo
            {
                Key = 41,
                name = "宝箱",
                startActIds = XmlHelp.XmlToStringArr1("30004101", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(42, new MapItemVo
            {
                Key = 42,
                name = "宝箱",
                startActIds = XmlHelp.XmlToStringArr1("30004201", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(43, new MapItemVo
            {
                Key = 43,
                name = "宝箱",
                startActIds = XmlHelp.XmlToStringArr1("30004301", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(44, new MapItemVo
            {
                Key = 44,
                name = "宝箱",
                startActIds = XmlHelp.XmlToStringArr1("30004401", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(45, new MapItemVo
            {
                Key = 45,
                name = "宝箱",
                startActIds = XmlHelp.XmlToStringArr1("30004501", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(46, new MapItemVo
            {
                Key = 46,
                name = "宝箱",
                startActIds = XmlHelp.XmlToStringArr1("30004601", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(47, new MapItemVo
            {
                Key = 47,
                name = "宝箱",
                startActIds = XmlHelp.XmlToStringArr1("30004701", '_'),
                MaxActCount = 0,
            });
            MapItemVoDic.Add(48, new MapItemVo
            {
                Key = 48,
                name = "宝箱",
                startActIds = XmlHelp.XmlToStringArr1("30004801", '_'),
                MaxActCount = 0,
            });
            // The name 元气奇点·玄 at key 49 and the name 元气奇点·黄 at key 10006 belong to separate
            // entries in the two ranges, with start ids 30004901 and 31000601.
            MapItemVoDic.Add(49, new MapItemVo
            {
                Key = 49,
                name = "元气奇点·玄",
                startActIds = XmlHelp.XmlToStringArr1("30004901", '_'),
                MaxActCount = 0,
            });
            // Key 50 is the highest key in the low range. An entry appended after it needs a key
            // not used anywhere above, including the djNum slot, or its Add collides before the
            // log line is reached.
            MapItemVoDic.Add(50, new MapItemVo
            {
                Key = 50,
                name = "尸傀",
                startActIds = XmlHelp.XmlToStringArr1("30005001", '_'),
                MaxActCount = 0,
            });

            // Printed only after every MapItemVo Add above has returned, so a missing message in
            // the log points at an exception from one of these entries, such as a repeated key.
            DebugTest.Print("加载配置MapItemVo");
        }
    }
}
