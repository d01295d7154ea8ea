/*
 * Fills two ConfigModel lookup tables with hard-coded dungeon box rows. One method adds twelve
 * boxes, each with a name and an underscore-separated list of detail keys. The other adds the
 * detail rows those lists point at, each with an items list, a gl list of equal length, and a min
 * and max. Neither method reads the other's table, so they can run in either order, but box
 * lookups only resolve once both have run.
 */
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;

namespace HotFix_XXGame.models
{
    public partial class ConfigModel : MVCSModel
    {
        /// <summary>
        /// 初始化 宝箱数据
        /// </summary>
        public void InitData_DungeonBox()
        {
            // Boxes 1 to 6 each name two detail rows, for example "1_2" points at detail rows 1
            // and 2; boxes 7 to 11 name one row each.
            DungeonBoxDic.Add(1, new DungeonBox() { Key = 1, name = "万毒蛇谷宝箱", detailArr = XmlHelp.XmlToIntArr1("1_2", '_') });
            DungeonBoxDic.Add(2, new DungeonBox() { Key = 2, name = "悬颠无日林宝箱", detailArr = XmlHelp.XmlToIntArr1("3_4", '_') });
            DungeonBoxDic.Add(3, new DungeonBox() { Key = 3, name = "乱葬水岗宝箱", detailArr = XmlHelp.XmlToIntArr1("5_6", '_') });
            DungeonBoxDic.Add(4, new DungeonBox() { Key = 4, name = "邪教分坛宝箱", detailArr = XmlHelp.XmlToIntArr1("7_8", '_') });
            DungeonBoxDic.Add(5, new DungeonBox() { Key = 5, name = "永寂海眼宝箱", detailArr = XmlHelp.XmlToIntArr1("9_10", '_') });
            DungeonBoxDic.Add(6, new DungeonBox() { Key = 6, name = "凶傀栖尸地宝箱", detailArr = XmlHelp.XmlToIntArr1("11_12", '_') });
            DungeonBoxDic.Add(7, new DungeonBox() { Key = 7, name = "冰极神宫宝箱", detailArr = XmlHelp.XmlToIntArr1("13", '_') });
            DungeonBoxDic.Add(8, new DungeonBox() { Key = 8, name = "堕生殿赤刹天宝箱", detailArr = XmlHelp.XmlToIntArr1("14", '_') });
            DungeonBoxDic.Add(9, new DungeonBox() { Key = 9, name = "阐道楼宝箱", detailArr = XmlHelp.XmlToIntArr1("15", '_') });
            // Both the dictionary key and Key come from the djNum field rather than a literal. The
            // same field is reused below as the key of one detail row and as the min of several
            // rows, so changing djNum moves all of them together.
            DungeonBoxDic.Add(djNum, new DungeonBox() { Key = djNum, name = "静思院宝箱", detailArr = XmlHelp.XmlToIntArr1("16", '_') });
            DungeonBoxDic.Add(11, new DungeonBox() { Key = 11, name = "万妖堡遗迹宝箱", detailArr = XmlHelp.XmlToIntArr1("17", '_') });
            DungeonBoxDic.Add(12, new DungeonBox() { Key = 12, name = "碧落黄泉十二重天宝箱", detailArr = XmlHelp.XmlToIntArr1("", '_') });
            // If any Add above throws, this log line is not reached.
            DebugTest.Print("加载配置DungeonBox");

        }

        /// <summary>
        /// 初始化 宝箱子数据 
        /// </summary>
        public void InitData_DungeonBoxDetail()
        {
            // Detail rows come in two shapes: four items with gl "25_25_25_25", or one item with
            // gl "100". In both shapes gl has one entry per item and its numbers add up to 100;
            // row 1, for example, has four items and four 25s.
            DungeonBoxDetailDic.Add(1, new DungeonBoxDetail() { Key = 1, items = XmlHelp.XmlToIntArr1("107007_108001_108002_108003", '_'), gl = XmlHelp.XmlToIntArr1("25_25_25_25", '_'), min = 15, max = 38 });
            DungeonBoxDetailDic.Add(2, new DungeonBoxDetail() { Key = 2, items = XmlHelp.XmlToIntArr1("106014", '_'), gl = XmlHelp.XmlToIntArr1("100", '_'), min = 1, max = 3 });
            DungeonBoxDetailDic.Add(3, new DungeonBoxDetail() { Key = 3, items = XmlHelp.XmlToIntArr1("107007_108001_108002_108003", '_'), gl = XmlHelp.XmlToIntArr1("25_25_25_25", '_'), min = 30, max = 64 });
            DungeonBoxDetailDic.Add(4, new DungeonBoxDetail() { Key = 4, items = XmlHelp.XmlToIntArr1("106014", '_'), gl = XmlHelp.XmlToIntArr1("100", '_'), min = 2, max = 6 });
            // min is taken from djNum here and in rows 6, 11 and 16. Every row with a literal min
            // keeps it below max, for example 5 and 12 in row 9.
            DungeonBoxDetailDic.Add(5, new DungeonBoxDetail() { Key = 5, items = XmlHelp.XmlToIntArr1("107008_108008_108010_108012", '_'), gl = XmlHelp.XmlToIntArr1("25_25_25_25", '_'), min = djNum, max = 25 });
            DungeonBoxDetailDic.Add(6, new DungeonBoxDetail() { Key = 6, items = XmlHelp.XmlToIntArr1("106014", '_'), gl = XmlHelp.XmlToIntArr1("100", '_'), min = djNum, max = 25 });
            DungeonBoxDetailDic.Add(7, new DungeonBoxDetail() { Key = 7, items = XmlHelp.XmlToIntArr1("107008_108008_108010_108012", '_'), gl = XmlHelp.XmlToIntArr1("25_25_25_25", '_'), min = 20, max = 50 });
            DungeonBoxDetailDic.Add(8, new DungeonBoxDetail() { Key = 8, items = XmlHelp.XmlToIntArr1("106015", '_'), gl = XmlHelp.XmlToIntArr1("100", '_'), min = 2, max = 5 });
            DungeonBoxDetailDic.Add(9, new DungeonBoxDetail() { Key = 9, items = XmlHelp.XmlToIntArr1("107009_108009_108011_108013", '_'), gl = XmlHelp.XmlToIntArr1("25_25_25_25", '_'), min = 5, max = 12 });
            DungeonBoxDetailDic.Add(djNum, new DungeonBoxDetail() { Key = djNum, items = XmlHelp.XmlToIntArr1("106015", '_'), gl = XmlHelp.XmlToIntArr1("100", '_'), min = 8, max = 18 });
            DungeonBoxDetailDic.Add(11, new DungeonBoxDetail() { Key = 11, items = XmlHelp.XmlToIntArr1("107009_108009_108011_108013", '_'), gl = XmlHelp.XmlToIntArr1("25_25_25_25", '_'), min = djNum, max = 24 });
            // Rows 12, 13 and 14 are single-item rows sharing the range 8 to 18, named by boxes 6,
            // 7 and 8.
            DungeonBoxDetailDic.Add(12, new DungeonBoxDetail() { Key = 12, items = XmlHelp.XmlToIntArr1("106060", '_'), gl = XmlHelp.XmlToIntArr1("100", '_'), min = 8, max = 18 });
            DungeonBoxDetailDic.Add(13, new DungeonBoxDetail() { Key = 13, items = XmlHelp.XmlToIntArr1("106061", '_'), gl = XmlHelp.XmlToIntArr1("100", '_'), min = 8, max = 18 });
            DungeonBoxDetailDic.Add(14, new DungeonBoxDetail() { Key = 14, items = XmlHelp.XmlToIntArr1("106062", '_'), gl = XmlHelp.XmlToIntArr1("100", '_'), min = 8, max = 18 });
            // Rows 15, 16 and 17 are four-item rows named by box 9, the djNum-keyed box and box
            // 11.
            DungeonBoxDetailDic.Add(15, new DungeonBoxDetail() { Key = 15, items = XmlHelp.XmlToIntArr1("108004_108005_108006_108007", '_'), gl = XmlHelp.XmlToIntArr1("25_25_25_25", '_'), min = 15, max = 38 });
            DungeonBoxDetailDic.Add(16, new DungeonBoxDetail() { Key = 16, items = XmlHelp.XmlToIntArr1("108014_108016_108018_108020", '_'), gl = XmlHelp.XmlToIntArr1("25_25_25_25", '_'), min = djNum, max = 25 });
            DungeonBoxDetailDic.Add(17, new DungeonBoxDetail() { Key = 17, items = XmlHelp.XmlToIntArr1("108015_108017_108019_108021", '_'), gl = XmlHelp.XmlToIntArr1("25_25_25_25", '_'), min = 5, max = 12 });
            // Reached only after all seventeen Add calls above return.
            DebugTest.Print("加载配置DungeonBoxDetail");
        }
    }
}
