/*
 * Fills two configuration tables of ConfigModel from values written into the code rather than read
 * at runtime. InitData_ReCastingVO adds ten ReCastingVO rows, keyed 0 to 9, to ReCastingVODic.
 * InitData_RedPointVo adds string-keyed RedPointVo nodes to RedPointVoDic, passing each through
 * AnalyzeData before storing it. Neither method clears its collection first; each only calls Add,
 * so a second call adds every key again. Each method logs through DebugTest.Print only after all
 * of its Add calls have returned.
 */
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;

namespace HotFix_XXGame.models
{
    public partial class ConfigModel : MVCSModel
    {
        /// <summary>
        /// Adds rows 0 to 9 in key order. Every row has the same one-value ItemIdArr and two
        /// six-value arrays, itemNumArr and lingshiNumArr, each starting with 0. Values grow along
        /// each array and from row to row, so index n of row k is larger for a larger n or k. In
        /// each string, the '_' passed beside it is the separator between values.
        /// </summary>
        public void InitData_ReCastingVO()
        {
            // Row 0 traced: along itemNumArr each value is about 1.25 times the one before it. The
            // values run 1600, 2000, 2500, 3125 and 3906, where the last is 3906.25 rounded down.
            // lingshiNumArr keeps roughly the same ratio: 413, 516, 645, 806, 1008.
            ReCastingVODic.Add(0, new ReCastingVO()
            {
                Key = 0,
                ItemIdArr = XmlHelp.XmlToIntArr1("102001", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("0_1600_2000_2500_3125_3906", '_'),
                lingshiNumArr = XmlHelp.XmlToIntArr1("0_413_516_645_806_1008", '_'),
            });
            // Row 1 roughly doubles row 0 at each index of itemNumArr: 1600 becomes 3200 and 3906
            // becomes 7813. lingshiNumArr grows by a smaller factor, from 413 to 688 at index 1.
            ReCastingVODic.Add(1, new ReCastingVO()
            {
                Key = 1,
                ItemIdArr = XmlHelp.XmlToIntArr1("102001", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("0_3200_4000_5000_6250_7813", '_'),
                lingshiNumArr = XmlHelp.XmlToIntArr1("0_688_860_1075_1344_1680", '_'),
            });
            // Row 2 doubles row 1 exactly at indexes 2 to 5 of itemNumArr (8000, 10000, 12500,
            // 15625). lingshiNumArr rises by about 1.67 per row here (688 to 1147).
            ReCastingVODic.Add(2, new ReCastingVO()
            {
                Key = 2,
                ItemIdArr = XmlHelp.XmlToIntArr1("102001", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("0_6400_8000_10000_12500_15625", '_'),
                lingshiNumArr = XmlHelp.XmlToIntArr1("0_1147_1433_1792_2239_2799", '_'),
            });
            ReCastingVODic.Add(3, new ReCastingVO()
            {
                Key = 3,
                ItemIdArr = XmlHelp.XmlToIntArr1("102001", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("0_12800_16000_20000_25000_31250", '_'),
                lingshiNumArr = XmlHelp.XmlToIntArr1("0_1911_2389_2986_3732_4666", '_'),
            });
            // From row 3 onward, index 5 of itemNumArr doubles exactly per row: 31250, 62500,
            // 125000 and so on up to 2000000 in row 9.
            ReCastingVODic.Add(4, new ReCastingVO()
            {
                Key = 4,
                ItemIdArr = XmlHelp.XmlToIntArr1("102001", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("0_25600_32000_40000_50000_62500", '_'),
                lingshiNumArr = XmlHelp.XmlToIntArr1("0_3185_3981_4977_6221_7776", '_'),
            });
            ReCastingVODic.Add(5, new ReCastingVO()
            {
                Key = 5,
                ItemIdArr = XmlHelp.XmlToIntArr1("102001", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("0_52100_64000_80000_100000_125000", '_'),
                lingshiNumArr = XmlHelp.XmlToIntArr1("0_5308_6636_8294_10368_12960", '_'),
            });
            ReCastingVODic.Add(6, new ReCastingVO()
            {
                Key = 6,
                ItemIdArr = XmlHelp.XmlToIntArr1("102001", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("0_102400_128000_160000_200000_250000", '_'),
                lingshiNumArr = XmlHelp.XmlToIntArr1("0_8847_11059_13824_17280_21600", '_'),
            });
            ReCastingVODic.Add(7, new ReCastingVO()
            {
                Key = 7,
                ItemIdArr = XmlHelp.XmlToIntArr1("102001", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("0_204800_256000_320000_400000_500000", '_'),
                lingshiNumArr = XmlHelp.XmlToIntArr1("0_14746_18432_23040_28800_36000", '_'),
            });
            // Index 2 of itemNumArr doubles exactly at every step from row 0 on: 2000, 4000, 8000
            // and so on, reaching 512000 here and 1024000 in row 9.
            ReCastingVODic.Add(8, new ReCastingVO()
            {
                Key = 8,
                ItemIdArr = XmlHelp.XmlToIntArr1("102001", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("0_409600_512000_640000_800000_1000000", '_'),
                lingshiNumArr = XmlHelp.XmlToIntArr1("0_24576_30720_38400_48000_60000", '_'),
            });
            // Row 9 is the last row; no key above 9 is added. Both arrays here keep exact 1.25
            // ratios: itemNumArr runs 819200, 1024000, 1280000, 1600000, 2000000, and
            // lingshiNumArr runs 40960, 51200, 64000, 80000, 100000.
            ReCastingVODic.Add(9, new ReCastingVO()
            {
                Key = 9,
                ItemIdArr = XmlHelp.XmlToIntArr1("102001", '_'),
                itemNumArr = XmlHelp.XmlToIntArr1("0_819200_1024000_1280000_1600000_2000000", '_'),
                lingshiNumArr = XmlHelp.XmlToIntArr1("0_40960_51200_64000_80000_100000", '_'),
            });
            
            // Reached only after all ten Add calls return; an exception from any of them skips
            // this log line.
            DebugTest.Print("加载配置ReCastingVO");
        }
        
        public void InitData_RedPointVo()
        {
            // The object initializer fills Key, Name, Path and NoShowParentIds before AnalyzeData
            // runs, so AnalyzeData sees those fields already set. The 'as RedPointVo' cast does
            // not throw: any result that is not a RedPointVo becomes null, and that null is what
            // gets stored under the key. Every entry passes the same empty input and '*' separator
            // for NoShowParentIds, so all nodes get identical values in that field.
            RedPointVoDic.Add("Shop", new RedPointVo()
                {
                    Key = "Shop",
                    Name = "商店",
                    Path = "Shop",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            RedPointVoDic.Add("GJG", new RedPointVo()
                {
                    Key = "GJG",
                    Name = "庚金谷",
                    Path = "GJG",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            // GJG_@id is one level below GJG. For top-level nodes like GJG, Key and Path are the
            // same single segment, while children add segments.
            RedPointVoDic.Add("GJG_@id", new RedPointVo()
                {
                    Key = "GJG_@id",
                    Name = "庚金谷材料",
                    Path = "GJG.GJG_@id",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            RedPointVoDic.Add("YY", new RedPointVo()
                {
                    Key = "YY",
                    Name = "药园",
                    Path = "YY",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            RedPointVoDic.Add("YY_@id", new RedPointVo()
                {
                    Key = "YY_@id",
                    Name = "药园材料",
                    Path = "YY.YY_@id",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            RedPointVoDic.Add("ChengJiu", new RedPointVo()
                {
                    Key = "ChengJiu",
                    Name = "成就",
                    Path = "ChengJiu",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            RedPointVoDic.Add("ChengJiu_@tabId", new RedPointVo()
                {
                    Key = "ChengJiu_@tabId",
                    Name = "成就标签",
                    Path = "ChengJiu.ChengJiu_@tabId",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            // Three levels deep: the key carries its ancestors' tokens in order, ChengJiu then
            // @tabId then @id, and its Path repeats each ancestor's key.
            RedPointVoDic.Add("ChengJiu_@tabId_@id", new RedPointVo()
                {
                    Key = "ChengJiu_@tabId_@id",
                    Name = "具体成就",
                    Path = "ChengJiu.ChengJiu_@tabId.ChengJiu_@tabId_@id",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            RedPointVoDic.Add("WXG", new RedPointVo()
                {
                    Key = "WXG",
                    Name = "闻贤阁",
                    Path = "WXG",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            RedPointVoDic.Add("WXGFree", new RedPointVo()
                {
                    Key = "WXGFree",
                    Name = "闻贤阁招募",
                    Path = "WXG.WXGFree",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            RedPointVoDic.Add("DL", new RedPointVo()
                {
                    Key = "DL",
                    Name = "丹炉",
                    Path = "DL",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            RedPointVoDic.Add("DLOver", new RedPointVo()
                {
                    Key = "DLOver",
                    Name = "丹炉结束",
                    Path = "DL.DLOver",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            RedPointVoDic.Add("Friend", new RedPointVo()
                {
                    Key = "Friend",
                    Name = "好友",
                    Path = "Friend",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            RedPointVoDic.Add("Friend_1", new RedPointVo()
                {
                    Key = "Friend_1",
                    Name = "好友详情好友",
                    Path = "Friend.Friend_1",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            // Friend_yj hangs under Friend_1, not directly under Friend, so it is the only
            // three-segment path in the Friend branch. Friend_3 below returns to the second level
            // as a sibling of Friend_1.
            RedPointVoDic.Add("Friend_yj", new RedPointVo()
                {
                    Key = "Friend_yj",
                    Name = "好友详情好友一键领取",
                    Path = "Friend.Friend_1.Friend_yj",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            RedPointVoDic.Add("Friend_3", new RedPointVo()
                {
                    Key = "Friend_3",
                    Name = "好友详情申请",
                    Path = "Friend.Friend_3",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            RedPointVoDic.Add("Slot", new RedPointVo()
                {
                    Key = "Slot",
                    Name = "仓库",
                    Path = "Slot",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            RedPointVoDic.Add("Slot_@tabId", new RedPointVo()
                {
                    Key = "Slot_@tabId",
                    Name = "仓库标签",
                    Path = "Slot.Slot_@tabId",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            RedPointVoDic.Add("Slot_@tabId_@id", new RedPointVo()
                {
                    Key = "Slot_@tabId_@id",
                    Name = "仓库物品",
                    Path = "Slot.Slot_@tabId.Slot_@tabId_@id",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            RedPointVoDic.Add("YHG", new RedPointVo()
                {
                    Key = "YHG",
                    Name = "渊火阁",
                    Path = "YHG",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            // LianQi is nested under YHG even though its key does not begin with YHG; parentage
            // comes from Path, not from a key prefix.
            RedPointVoDic.Add("LianQi", new RedPointVo()
                {
                    Key = "LianQi",
                    Name = "炼器",
                    Path = "YHG.LianQi",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            // Name here describes the id instead of giving a display title. Per its text, the id
            // is two digits: the first gives the equipment kind (weapon 0, accessory 1, boots 2,
            // clothing 3), and the second gives a grade from 1 to 5.
            RedPointVoDic.Add("LianQi_@id", new RedPointVo()
                {
                    Key = "LianQi_@id",
                    Name = "两位数 01代表武器凡阶， 武器0，配饰1，鞋靴2，衣服3   凡黄玄地天，12345",
                    Path = "YHG.LianQi.LianQi_@id",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            RedPointVoDic.Add("DD", new RedPointVo()
                {
                    Key = "DD",
                    Name = "大殿",
                    Path = "DD",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            // FD and ZD both sit under DD, which makes DD the deepest branch in this table. Three
            // paths there reach five segments: FD_@typeId_@tabId_@itemId, RM_@id and
            // ZD_@roleId_@tabId_@posId.
            RedPointVoDic.Add("FD", new RedPointVo()
                {
                    Key = "FD",
                    Name = "副殿",
                    Path = "DD.FD",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            // Per its Name, typeId takes values 1 to 4, one for each of the four kinds listed in
            // that text.
            RedPointVoDic.Add("FD_@typeId", new RedPointVo()
                {
                    Key = "FD_@typeId",
                    Name = "1仙 2魔 3神 4冥",
                    Path = "DD.FD.FD_@typeId",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            // Per its Name, tabId first picks 1 for 功体 or 2 for 功法, then a grade from 1 (黄) to 4
            // (天).
            RedPointVoDic.Add("FD_@typeId_@tabId", new RedPointVo()
                {
                    Key = "FD_@typeId_@tabId",
                    Name = "功体功法，天地玄黄-1功体2功法-1黄 2玄 3地 4天",
                    Path = "DD.FD.FD_@typeId.FD_@tabId",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            RedPointVoDic.Add("FD_@typeId_@tabId_@itemId", new RedPointVo()
                {
                    Key = "FD_@typeId_@tabId_@itemId",
                    Name = "具体的item",
                    Path = "DD.FD.FD_@typeId.FD_@tabId.FD_@itemId",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            RedPointVoDic.Add("ZD", new RedPointVo()
                {
                    Key = "ZD",
                    Name = "正殿",
                    Path = "DD.ZD",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            // ZMSW and RM form a branch under ZD that is separate from the per-role ZD_@roleId
            // nodes that follow it.
            RedPointVoDic.Add("ZMSW", new RedPointVo()
                {
                    Key = "ZMSW",
                    Name = "宗门事务",
                    Path = "DD.ZD.ZMSW",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            RedPointVoDic.Add("RM", new RedPointVo()
                {
                    Key = "RM",
                    Name = "任命",
                    Path = "DD.ZD.ZMSW.RM",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            RedPointVoDic.Add("RM_@id", new RedPointVo()
                {
                    Key = "RM_@id",
                    Name = "任命_境界",
                    Path = "DD.ZD.ZMSW.RM.RM_@id",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            RedPointVoDic.Add("ZD_@roleId", new RedPointVo()
                {
                    Key = "ZD_@roleId",
                    Name = "正殿弟子",
                    Path = "DD.ZD.ZD_@roleId",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            // Per its Name, tabId 1 is equipment and 2 is 功法. All four nodes below share this tab
            // node as their parent.
            RedPointVoDic.Add("ZD_@roleId_@tabId", new RedPointVo()
                {
                    Key = "ZD_@roleId_@tabId",
                    Name = "装备1，功法2",
                    Path = "DD.ZD.ZD_@roleId.ZD_@roleId_@tabId",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            // Per its Name, posId runs from 1 to 5: accessory, clothing, shoes, weapon and magic
            // treasure, in that order.
            RedPointVoDic.Add("ZD_@roleId_@tabId_@posId", new RedPointVo()
                {
                    Key = "ZD_@roleId_@tabId_@posId",
                    Name = "部位,1配饰，2衣服，3鞋子，4武器，5法宝",
                    Path = "DD.ZD.ZD_@roleId.ZD_@roleId_@tabId.ZD_@roleId_@tabId_@posId",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            // This node and the two after it end in a fixed word instead of a further @ token, so
            // each has one key per role and tab pattern.
            RedPointVoDic.Add("ZD_@roleId_@tabId_gtStudy", new RedPointVo()
                {
                    Key = "ZD_@roleId_@tabId_gtStudy",
                    Name = "功体修习红点",
                    Path = "DD.ZD.ZD_@roleId.ZD_@roleId_@tabId.ZD_@roleId_@tabId_gtStudy",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            RedPointVoDic.Add("ZD_@roleId_@tabId_gfStudy", new RedPointVo()
                {
                    Key = "ZD_@roleId_@tabId_gfStudy",
                    Name = "功法修习红点",
                    Path = "DD.ZD.ZD_@roleId.ZD_@roleId_@tabId.ZD_@roleId_@tabId_gfStudy",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            RedPointVoDic.Add("ZD_@roleId_@tabId_gtEquip", new RedPointVo()
                {
                    Key = "ZD_@roleId_@tabId_gtEquip",
                    Name = "功体装备红点",
                    Path = "DD.ZD.ZD_@roleId.ZD_@roleId_@tabId.ZD_@roleId_@tabId_gtEquip",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            RedPointVoDic.Add("Adventure", new RedPointVo()
                {
                    Key = "Adventure",
                    Name = "奇遇",
                    Path = "Adventure",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            RedPointVoDic.Add("Activity", new RedPointVo()
                {
                    Key = "Activity",
                    Name = "活动",
                    Path = "Activity",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            // Last entry. Its token is spelled @ActivityId with a capital A, unlike @id, @tabId,
            // @typeId, @roleId, @posId and @itemId.
            RedPointVoDic.Add("Activity_@ActivityId", new RedPointVo()
                {
                    Key = "Activity_@ActivityId",
                    Name = "具体活动",
                    Path = "Activity.Activity_@ActivityId",
                    NoShowParentIds = XmlHelp.XmlToStringArr1("", '*'),
                }.AnalyzeData() as RedPointVo
            );
            
            // Reached only after every Add above returns; an exception from any of them skips this
            // log line.
            DebugTest.Print("加载配置RedPointVo");
        }
    }
}
