/*
 * Builds XsydNodeVODic, a graph of steps in which each node names the ids that may follow it in
 * nextId and carries a building string. Each row is created, passed through AnalyzeData, and
 * stored through an as-cast, so a result of any other type would be stored as null rather than
 * throwing. Node 0 fans out to 1 through 8, most nodes point to a single successor, and node 44
 * ends the graph with a list holding only -1. A nextId may name a key that is added further down,
 * so a target need not exist when it is named. Dictionary.Add throws on a repeated key, so the
 * method must run once per dictionary.
 */
using ILRuntimeMVCS;
using LitJson;
using UnityEngine;
using HotFix_XXGame.unitls;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.models
{
    public partial class ConfigModel : MVCSModel
    {
        /// <summary>
        /// Other nodes find each row by the numbers in their nextId lists. Renumbering a node
        /// therefore means updating every list that names it; for example, only node 1 names 1001.
        /// </summary>
        public void InitData_XsydNodeVO()
        {
            // Node 0 lists 1 to 8. Following single successors from node 1 (1 → 1001 → 2 → 2001 →
            // 3 → 3001 → 4 → 5 …) reaches each later entry in turn, so every entry lies further
            // along the same chain.
            XsydNodeVODic.Add(0, new XsydNodeVO()
            {
                Key = 0,
                nextId = XmlHelp.XmlToIntArr1("1_2_3_4_5_6_7_8", '_'),
                building = "MainUI"
            }.AnalyzeData() as XsydNodeVO);
            // Nodes 1, 2, 3, 5, 6 and 7 each step to a side node numbered key * 1000 + 1, which
            // steps on to key + 1. For example, 1 → 1001 → 2 and 7 → 7001 → 8.
            XsydNodeVODic.Add(1, new XsydNodeVO()
            {
                Key = 1,
                nextId = XmlHelp.XmlToIntArr1("1001", '_'),
                building = "WenXianGe"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(2, new XsydNodeVO()
            {
                Key = 2,
                nextId = XmlHelp.XmlToIntArr1("2001", '_'),
                building = "WenXianGe"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(3, new XsydNodeVO()
            {
                Key = 3,
                nextId = XmlHelp.XmlToIntArr1("3001", '_'),
                building = "WenXianGe"
            }.AnalyzeData() as XsydNodeVO);
            // Node 4 has no side step and goes straight to 5; node 8 below likewise goes straight
            // to 9.
            XsydNodeVODic.Add(4, new XsydNodeVO()
            {
                Key = 4,
                nextId = XmlHelp.XmlToIntArr1("5", '_'),
                building = "WenXianGe"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(5, new XsydNodeVO()
            {
                Key = 5,
                nextId = XmlHelp.XmlToIntArr1("5001", '_'),
                building = "WenXianGe"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(6, new XsydNodeVO()
            {
                Key = 6,
                nextId = XmlHelp.XmlToIntArr1("6001", '_'),
                building = "WenXianGe"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(7, new XsydNodeVO()
            {
                Key = 7,
                nextId = XmlHelp.XmlToIntArr1("7001", '_'),
                building = "WenXianGe"
            }.AnalyzeData() as XsydNodeVO);
            // After node 8, node 9 is the first node to return from WenXianGe to MainUI.
            XsydNodeVODic.Add(8, new XsydNodeVO()
            {
                Key = 8,
                nextId = XmlHelp.XmlToIntArr1("9", '_'),
                building = "WenXianGe"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(1001, new XsydNodeVO()
            {
                Key = 1001,
                nextId = XmlHelp.XmlToIntArr1("2", '_'),
                building = "WenXianGe"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(2001, new XsydNodeVO()
            {
                Key = 2001,
                nextId = XmlHelp.XmlToIntArr1("3", '_'),
                building = "WenXianGe"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(3001, new XsydNodeVO()
            {
                Key = 3001,
                nextId = XmlHelp.XmlToIntArr1("4", '_'),
                building = "WenXianGe"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(5001, new XsydNodeVO()
            {
                Key = 5001,
                nextId = XmlHelp.XmlToIntArr1("6", '_'),
                building = "WenXianGe"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(6001, new XsydNodeVO()
            {
                Key = 6001,
                nextId = XmlHelp.XmlToIntArr1("7", '_'),
                building = "WenXianGe"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(7001, new XsydNodeVO()
            {
                Key = 7001,
                nextId = XmlHelp.XmlToIntArr1("8", '_'),
                building = "WenXianGe"
            }.AnalyzeData() as XsydNodeVO);
            // Node 9 lists 10, 11 and 13. Since 11 → 12 → 13, the 13 entry lies further along the
            // route that 11 starts.
            XsydNodeVODic.Add(9, new XsydNodeVO()
            {
                Key = 9,
                nextId = XmlHelp.XmlToIntArr1("10_11_13", '_'),
                building = "MainUI"
            }.AnalyzeData() as XsydNodeVO);
            // The djNum member supplies both the dictionary key and Key, so the two match. Its
            // value must differ from every literal key added in this method, or Add throws.
            XsydNodeVODic.Add(ConfigModel.djNum, new XsydNodeVO()
            {
                Key = ConfigModel.djNum,
                nextId = XmlHelp.XmlToIntArr1("10001", '_'),
                building = "ZhengDian"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(10001, new XsydNodeVO()
            {
                Key = 10001,
                nextId = XmlHelp.XmlToIntArr1("10002", '_'),
                building = "ZhengDian"
            }.AnalyzeData() as XsydNodeVO);
            // Node 10002 can go to 10003 or straight to 10005. Both routes meet at 10005, since
            // 10003 → 10004 → 10005.
            XsydNodeVODic.Add(10002, new XsydNodeVO()
            {
                Key = 10002,
                nextId = XmlHelp.XmlToIntArr1("10003_10005", '_'),
                building = "ZhengDian"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(10003, new XsydNodeVO()
            {
                Key = 10003,
                nextId = XmlHelp.XmlToIntArr1("10004", '_'),
                building = "ZhengDian"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(10004, new XsydNodeVO()
            {
                Key = 10004,
                nextId = XmlHelp.XmlToIntArr1("10005", '_'),
                building = "ZhengDian"
            }.AnalyzeData() as XsydNodeVO);
            // From 10005 the route rejoins node 11, the same node that node 9 lists.
            XsydNodeVODic.Add(10005, new XsydNodeVO()
            {
                Key = 10005,
                nextId = XmlHelp.XmlToIntArr1("11", '_'),
                building = "ZhengDian"
            }.AnalyzeData() as XsydNodeVO);
            // Nodes 11 → 12 → 13 → 14 stay in ZhengDian until 14, which returns to MainUI.
            XsydNodeVODic.Add(11, new XsydNodeVO()
            {
                Key = 11,
                nextId = XmlHelp.XmlToIntArr1("12", '_'),
                building = "ZhengDian"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(12, new XsydNodeVO()
            {
                Key = 12,
                nextId = XmlHelp.XmlToIntArr1("13", '_'),
                building = "ZhengDian"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(13, new XsydNodeVO()
            {
                Key = 13,
                nextId = XmlHelp.XmlToIntArr1("14", '_'),
                building = "ZhengDian"
            }.AnalyzeData() as XsydNodeVO);
            // Node 14 lists 15 and 18. The GJG chain 15 → 16 → 17 → 18 reaches 18 too, so both
            // entries lead to 19.
            XsydNodeVODic.Add(14, new XsydNodeVO()
            {
                Key = 14,
                nextId = XmlHelp.XmlToIntArr1("15_18", '_'),
                building = "MainUI"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(15, new XsydNodeVO()
            {
                Key = 15,
                nextId = XmlHelp.XmlToIntArr1("16", '_'),
                building = "GJG"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(16, new XsydNodeVO()
            {
                Key = 16,
                nextId = XmlHelp.XmlToIntArr1("17", '_'),
                building = "GJG"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(17, new XsydNodeVO()
            {
                Key = 17,
                nextId = XmlHelp.XmlToIntArr1("18", '_'),
                building = "GJG"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(18, new XsydNodeVO()
            {
                Key = 18,
                nextId = XmlHelp.XmlToIntArr1("19", '_'),
                building = "GJG"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(19, new XsydNodeVO()
            {
                Key = 19,
                nextId = XmlHelp.XmlToIntArr1("20", '_'),
                building = "GJG"
            }.AnalyzeData() as XsydNodeVO);
            // Node 20 lists 21 and 23, where 21 → 22 → 23. Node 24 below follows the same pattern
            // with 25 and 28.
            XsydNodeVODic.Add(20, new XsydNodeVO()
            {
                Key = 20,
                nextId = XmlHelp.XmlToIntArr1("21_23", '_'),
                building = "MainUI"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(21, new XsydNodeVO()
            {
                Key = 21,
                nextId = XmlHelp.XmlToIntArr1("22", '_'),
                building = "ZhengDian"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(22, new XsydNodeVO()
            {
                Key = 22,
                nextId = XmlHelp.XmlToIntArr1("23", '_'),
                building = "ZhengDian"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(23, new XsydNodeVO()
            {
                Key = 23,
                nextId = XmlHelp.XmlToIntArr1("24", '_'),
                building = "ZhengDian"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(24, new XsydNodeVO()
            {
                Key = 24,
                nextId = XmlHelp.XmlToIntArr1("25_28", '_'),
                building = "MainUI"
            }.AnalyzeData() as XsydNodeVO);
            // Nodes 25 to 29 form the YY chain, which ends by leading to 29001.
            XsydNodeVODic.Add(25, new XsydNodeVO()
            {
                Key = 25,
                nextId = XmlHelp.XmlToIntArr1("26", '_'),
                building = "YY"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(26, new XsydNodeVO()
            {
                Key = 26,
                nextId = XmlHelp.XmlToIntArr1("27", '_'),
                building = "YY"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(27, new XsydNodeVO()
            {
                Key = 27,
                nextId = XmlHelp.XmlToIntArr1("28", '_'),
                building = "YY"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(28, new XsydNodeVO()
            {
                Key = 28,
                nextId = XmlHelp.XmlToIntArr1("29", '_'),
                building = "YY"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(29, new XsydNodeVO()
            {
                Key = 29,
                nextId = XmlHelp.XmlToIntArr1("29001", '_'),
                building = "YY"
            }.AnalyzeData() as XsydNodeVO);
            // Node 29001 is the only MainUI step between the YY chain and the ZhengDian nodes of
            // the 29000 range.
            XsydNodeVODic.Add(29001, new XsydNodeVO()
            {
                Key = 29001,
                nextId = XmlHelp.XmlToIntArr1("29002", '_'),
                building = "MainUI"
            }.AnalyzeData() as XsydNodeVO);
            // Node 29002 lists six successors. Five of them, 29004, 29008, 29014, 29018 and 29021,
            // lie on one chain (29004 → 29005 → 29006 → 29008 → … → 29021). The sixth, 29022, is a
            // separate node that joins that chain at 29020.
            XsydNodeVODic.Add(29002, new XsydNodeVO()
            {
                Key = 29002,
                nextId = XmlHelp.XmlToIntArr1("29004_29008_29014_29018_29021_29022", '_'),
                building = "ZhengDian"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(29004, new XsydNodeVO()
            {
                Key = 29004,
                nextId = XmlHelp.XmlToIntArr1("29005", '_'),
                building = "ZhengDian"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(29005, new XsydNodeVO()
            {
                Key = 29005,
                nextId = XmlHelp.XmlToIntArr1("29006", '_'),
                building = "ZhengDian"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(29006, new XsydNodeVO()
            {
                Key = 29006,
                nextId = XmlHelp.XmlToIntArr1("29008", '_'),
                building = "ZhengDian"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(29008, new XsydNodeVO()
            {
                Key = 29008,
                nextId = XmlHelp.XmlToIntArr1("29009", '_'),
                building = "ZhengDian"
            }.AnalyzeData() as XsydNodeVO);
            // Node 29009 can go to 29010 or straight to 29012. Both routes meet at 29012, since
            // 29010 → 29011 → 29012.
            XsydNodeVODic.Add(29009, new XsydNodeVO()
            {
                Key = 29009,
                nextId = XmlHelp.XmlToIntArr1("29010_29012", '_'),
                building = "ZhengDian"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(29010, new XsydNodeVO()
            {
                Key = 29010,
                nextId = XmlHelp.XmlToIntArr1("29011", '_'),
                building = "ZhengDian"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(29011, new XsydNodeVO()
            {
                Key = 29011,
                nextId = XmlHelp.XmlToIntArr1("29012", '_'),
                building = "ZhengDian"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(29012, new XsydNodeVO()
            {
                Key = 29012,
                nextId = XmlHelp.XmlToIntArr1("29013", '_'),
                building = "ZhengDian"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(29013, new XsydNodeVO()
            {
                Key = 29013,
                nextId = XmlHelp.XmlToIntArr1("29014", '_'),
                building = "ZhengDian"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(29014, new XsydNodeVO()
            {
                Key = 29014,
                nextId = XmlHelp.XmlToIntArr1("29015", '_'),
                building = "ZhengDian"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(29015, new XsydNodeVO()
            {
                Key = 29015,
                nextId = XmlHelp.XmlToIntArr1("29016", '_'),
                building = "ZhengDian"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(29016, new XsydNodeVO()
            {
                Key = 29016,
                nextId = XmlHelp.XmlToIntArr1("29017", '_'),
                building = "ZhengDian"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(29017, new XsydNodeVO()
            {
                Key = 29017,
                nextId = XmlHelp.XmlToIntArr1("29018", '_'),
                building = "ZhengDian"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(29018, new XsydNodeVO()
            {
                Key = 29018,
                nextId = XmlHelp.XmlToIntArr1("29019", '_'),
                building = "ZhengDian"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(29019, new XsydNodeVO()
            {
                Key = 29019,
                nextId = XmlHelp.XmlToIntArr1("29020", '_'),
                building = "ZhengDian"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(29020, new XsydNodeVO()
            {
                Key = 29020,
                nextId = XmlHelp.XmlToIntArr1("29021", '_'),
                building = "ZhengDian"
            }.AnalyzeData() as XsydNodeVO);
            // Node 29021 leaves the 29000 range for node 391, so the Cast nodes come next on this
            // route.
            XsydNodeVODic.Add(29021, new XsydNodeVO()
            {
                Key = 29021,
                nextId = XmlHelp.XmlToIntArr1("391", '_'),
                building = "ZhengDian"
            }.AnalyzeData() as XsydNodeVO);
            // No building is set here, so this row keeps the XsydNodeVO field's default. It leads
            // to 29020 and then on to 29021.
            XsydNodeVODic.Add(29022, new XsydNodeVO()
            {
                Key = 29022,
                nextId = XmlHelp.XmlToIntArr1("29020", '_'),
            }.AnalyzeData() as XsydNodeVO);
            // Node 30 lists 31, 34 and 39, all on the Danlu chain 31 → 32 → … → 39. That chain
            // returns to MainUI at node 40.
            XsydNodeVODic.Add(30, new XsydNodeVO()
            {
                Key = 30,
                nextId = XmlHelp.XmlToIntArr1("31_34_39", '_'),
                building = "MainUI"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(31, new XsydNodeVO()
            {
                Key = 31,
                nextId = XmlHelp.XmlToIntArr1("32", '_'),
                building = "Danlu"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(32, new XsydNodeVO()
            {
                Key = 32,
                nextId = XmlHelp.XmlToIntArr1("33", '_'),
                building = "Danlu"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(33, new XsydNodeVO()
            {
                Key = 33,
                nextId = XmlHelp.XmlToIntArr1("34", '_'),
                building = "Danlu"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(34, new XsydNodeVO()
            {
                Key = 34,
                nextId = XmlHelp.XmlToIntArr1("35", '_'),
                building = "Danlu"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(35, new XsydNodeVO()
            {
                Key = 35,
                nextId = XmlHelp.XmlToIntArr1("36", '_'),
                building = "Danlu"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(36, new XsydNodeVO()
            {
                Key = 36,
                nextId = XmlHelp.XmlToIntArr1("37", '_'),
                building = "Danlu"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(37, new XsydNodeVO()
            {
                Key = 37,
                nextId = XmlHelp.XmlToIntArr1("38", '_'),
                building = "Danlu"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(38, new XsydNodeVO()
            {
                Key = 38,
                nextId = XmlHelp.XmlToIntArr1("39", '_'),
                building = "Danlu"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(39, new XsydNodeVO()
            {
                Key = 39,
                nextId = XmlHelp.XmlToIntArr1("40", '_'),
                building = "Danlu"
            }.AnalyzeData() as XsydNodeVO);
            // Node 391 is reached only from 29021 and opens the Cast chain at 392.
            XsydNodeVODic.Add(391, new XsydNodeVO()
            {
                Key = 391,
                nextId = XmlHelp.XmlToIntArr1("392", '_'),
                building = "MainUI"
            }.AnalyzeData() as XsydNodeVO);
            // Node 392 lists 393, 396 and 397, all on the chain 393 → 394 → 395 → 396 → 397 → 398.
            XsydNodeVODic.Add(392, new XsydNodeVO()
            {
                Key = 392,
                nextId = XmlHelp.XmlToIntArr1("393_396_397", '_'),
                building = "Cast"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(393, new XsydNodeVO()
            {
                Key = 393,
                nextId = XmlHelp.XmlToIntArr1("394", '_'),
                building = "Cast"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(394, new XsydNodeVO()
            {
                Key = 394,
                nextId = XmlHelp.XmlToIntArr1("395", '_'),
                building = "Cast"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(395, new XsydNodeVO()
            {
                Key = 395,
                nextId = XmlHelp.XmlToIntArr1("396", '_'),
                building = "Cast"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(396, new XsydNodeVO()
            {
                Key = 396,
                nextId = XmlHelp.XmlToIntArr1("397", '_'),
                building = "Cast"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(397, new XsydNodeVO()
            {
                Key = 397,
                nextId = XmlHelp.XmlToIntArr1("398", '_'),
                building = "Cast"
            }.AnalyzeData() as XsydNodeVO);
            // Node 398 leads back to node 30, so on this route the Danlu steps come after the Cast
            // steps.
            XsydNodeVODic.Add(398, new XsydNodeVO()
            {
                Key = 398,
                nextId = XmlHelp.XmlToIntArr1("30", '_'),
                building = "Cast"
            }.AnalyzeData() as XsydNodeVO);
            // Nodes 40 and 41 are MainUI steps between the Danlu chain and node 42.
            XsydNodeVODic.Add(40, new XsydNodeVO()
            {
                Key = 40,
                nextId = XmlHelp.XmlToIntArr1("41", '_'),
                building = "MainUI"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(41, new XsydNodeVO()
            {
                Key = 41,
                nextId = XmlHelp.XmlToIntArr1("42", '_'),
                building = "MainUI"
            }.AnalyzeData() as XsydNodeVO);
            // Node 42 is the only node with building Map; its neighbours 41 and 43 are MainUI.
            XsydNodeVODic.Add(42, new XsydNodeVO()
            {
                Key = 42,
                nextId = XmlHelp.XmlToIntArr1("43", '_'),
                building = "Map"
            }.AnalyzeData() as XsydNodeVO);
            XsydNodeVODic.Add(43, new XsydNodeVO()
            {
                Key = 43,
                nextId = XmlHelp.XmlToIntArr1("44", '_'),
                building = "MainUI"
            }.AnalyzeData() as XsydNodeVO);
            // Node 44 is the last step. Its only next id is -1, the one negative value in any
            // list, and no row uses that key.
            XsydNodeVODic.Add(44, new XsydNodeVO()
            {
                Key = 44,
                nextId = XmlHelp.XmlToIntArr1("-1", '_'),
                building = "MainUI"
            }.AnalyzeData() as XsydNodeVO);
            // This message prints only if every Add above succeeded; a repeated key throws before
            // this point.
            DebugTest.Print("加载配置XsydNodeVO");
        }

    }
}
