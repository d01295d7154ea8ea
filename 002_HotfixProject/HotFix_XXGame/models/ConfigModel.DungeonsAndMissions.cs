/*
 * Fills four keyed tables on the shared ConfigModel with fixed records for dungeons, enemy drops,
 * escort tasks and cultivation-experience missions. Each InitData method builds one table by
 * creating records with object initializers, keyed by the same integer stored in Key.
 * Underscore-joined strings such as 10001_10002_10003 are handed to XmlHelp.XmlToIntArr1 to fill
 * the list fields. Each method prints a load message only after every Add in it has run. A second
 * call on a table that still holds its entries would repeat keys, which Dictionary.Add rejects by
 * throwing.
 */
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;

namespace HotFix_XXGame.models
{
    public partial class ConfigModel : MVCSModel
    {
        #region 初始化

		/** 初始化 副本数据 **/
        public void InitData_DungeonVO()
        {
            // Dungeon records use two key bands: 10001–10008 and 20001–20004. Each has a single
            // drop id and a monster list of up to three ids. In the first band, resetCost rises by
            // 10 per key, from 20 at 10001 to 80 at 10007.
            DungeonVODic.Add(10001, new DungeonVO { Key = 10001, name = @"万毒蛇谷", dropList = XmlHelp.XmlToIntArr1(@"106052"), resetCost = (20), monList = XmlHelp.XmlToIntArr1(@"10001_10002_10003")});
            DungeonVODic.Add(10002, new DungeonVO { Key = 10002, name = @"乱葬水岗", dropList = XmlHelp.XmlToIntArr1(@"106053"), resetCost = (30), monList = XmlHelp.XmlToIntArr1(@"10005_10006_10007")});
            DungeonVODic.Add(10003, new DungeonVO { Key = 10003, name = @"悬颠无日林", dropList = XmlHelp.XmlToIntArr1(@"106054"), resetCost = (40), monList = XmlHelp.XmlToIntArr1(@"10010_10011_10012")});
            DungeonVODic.Add(10004, new DungeonVO { Key = 10004, name = @"邪教分坛", dropList = XmlHelp.XmlToIntArr1(@"106055"), resetCost = (50), monList = XmlHelp.XmlToIntArr1(@"10014_10015_10016")});
            DungeonVODic.Add(10005, new DungeonVO { Key = 10005, name = @"永寂海眼", dropList = XmlHelp.XmlToIntArr1(@"106056"), resetCost = (60), monList = XmlHelp.XmlToIntArr1(@"10019_10020_10021")});
            DungeonVODic.Add(10006, new DungeonVO { Key = 10006, name = @"凶傀栖尸地", dropList = XmlHelp.XmlToIntArr1(@"106057"), resetCost = (70), monList = XmlHelp.XmlToIntArr1(@"10023_10024_10025")});
            DungeonVODic.Add(10007, new DungeonVO { Key = 10007, name = @"冰极神宫", dropList = XmlHelp.XmlToIntArr1(@"106058"), resetCost = (80),  monList = XmlHelp.XmlToIntArr1(@"10027_10028_10029")});
            // Key 10008 breaks the pattern: resetCost drops back to 20, and its monster list is
            // parsed from an empty string. Its parsed result comes from XmlHelp, so code reading
            // monList should not assume this dungeon has entries.
            DungeonVODic.Add(10008, new DungeonVO { Key = 10008, name = @"堕生殿赤刹天", dropList = XmlHelp.XmlToIntArr1(@"106059"), resetCost = (20),  monList = XmlHelp.XmlToIntArr1(@"")});
            // In the second band, resetCost steps by 20 per key (20, 40, 60, 80). 20001 lists only
            // two monster ids, where every other entry lists three.
            DungeonVODic.Add(20001, new DungeonVO { Key = 20001, name = @"阐道楼", dropList = XmlHelp.XmlToIntArr1(@"801105"), resetCost = (20), monList = XmlHelp.XmlToIntArr1(@"10031_10032")});
            DungeonVODic.Add(20002, new DungeonVO { Key = 20002, name = @"静思院", dropList = XmlHelp.XmlToIntArr1(@"801106"), resetCost = (40), monList = XmlHelp.XmlToIntArr1(@"10034_10035_10036")});
            DungeonVODic.Add(20003, new DungeonVO { Key = 20003, name = @"万妖堡遗迹", dropList = XmlHelp.XmlToIntArr1(@"801107"), resetCost = (60), monList = XmlHelp.XmlToIntArr1(@"10038_10039_10040")});
            DungeonVODic.Add(20004, new DungeonVO { Key = 20004, name = @"碧落黄泉十二重天", dropList = XmlHelp.XmlToIntArr1(@"801108"), resetCost = (80), monList = XmlHelp.XmlToIntArr1(@"10042_10043_10044")});
            // Reached only if none of the Adds above threw, so seeing this message means the whole
            // dungeon table loaded.
            DebugTest.Print("加载配置DungeonVO");
        }

		/** 初始化 怪物掉落总表 **/
        public void InitData_EnemyDrop()
        {
            // Drop tiers are keyed 1 upward, and baseLS grows with the tier: 100, 300, 600, up to
            // 10000. In every row, each five-slot list sums to 100. For example, 40+30+22+8+0 =
            // 100 and 80+10+8+2+0 = 100. The two-slot lists zbJJGLArr and dyTypeGl also total 100.
            // Tier 1 differs from the rest with zbJJGLArr 0_100, an all-zero zbGLArr0, dyTypeGl
            // 0_100 and dyNumArr0 0_0.
            EnemyDropDic.Add(1, new EnemyDrop { Key = 1, baseLS = (100), zbJJGLArr = XmlHelp.XmlToIntArr1(@"0_100"), zbGLArr0 = XmlHelp.XmlToIntArr1(@"0_0_0_0_0"), zbGLArr1 = XmlHelp.XmlToIntArr1(@"80_10_8_2_0"), clGLArr = XmlHelp.XmlToIntArr1(@"50_0_0_50_0"), clNum = XmlHelp.XmlToIntArr1(@"1_3"), dyTypeGl = XmlHelp.XmlToIntArr1(@"0_100"), dyNumArr0 = XmlHelp.XmlToIntArr1(@"0_0"), dyNumArr1 = XmlHelp.XmlToIntArr1(@"1_2")});
            EnemyDropDic.Add(2, new EnemyDrop { Key = 2, baseLS = (300), zbJJGLArr = XmlHelp.XmlToIntArr1(@"50_50"), zbGLArr0 = XmlHelp.XmlToIntArr1(@"40_30_22_8_0"), zbGLArr1 = XmlHelp.XmlToIntArr1(@"80_10_8_2_0"), clGLArr = XmlHelp.XmlToIntArr1(@"50_0_0_50_0"), clNum = XmlHelp.XmlToIntArr1(@"2_4"), dyTypeGl = XmlHelp.XmlToIntArr1(@"30_70"), dyNumArr0 = XmlHelp.XmlToIntArr1(@"2_4"), dyNumArr1 = XmlHelp.XmlToIntArr1(@"1_2")});
            EnemyDropDic.Add(3, new EnemyDrop { Key = 3, baseLS = (600), zbJJGLArr = XmlHelp.XmlToIntArr1(@"50_50"), zbGLArr0 = XmlHelp.XmlToIntArr1(@"40_30_22_8_0"), zbGLArr1 = XmlHelp.XmlToIntArr1(@"80_10_8_2_0"), clGLArr = XmlHelp.XmlToIntArr1(@"50_0_0_50_0"), clNum = XmlHelp.XmlToIntArr1(@"3_6"), dyTypeGl = XmlHelp.XmlToIntArr1(@"30_70"), dyNumArr0 = XmlHelp.XmlToIntArr1(@"2_4"), dyNumArr1 = XmlHelp.XmlToIntArr1(@"1_2")});
            EnemyDropDic.Add(4, new EnemyDrop { Key = 4, baseLS = (1000), zbJJGLArr = XmlHelp.XmlToIntArr1(@"50_50"), zbGLArr0 = XmlHelp.XmlToIntArr1(@"40_30_22_8_0"), zbGLArr1 = XmlHelp.XmlToIntArr1(@"80_10_8_2_0"), clGLArr = XmlHelp.XmlToIntArr1(@"50_0_0_50_0"), clNum = XmlHelp.XmlToIntArr1(@"4_8"), dyTypeGl = XmlHelp.XmlToIntArr1(@"30_70"), dyNumArr0 = XmlHelp.XmlToIntArr1(@"2_4"), dyNumArr1 = XmlHelp.XmlToIntArr1(@"1_2")});
            EnemyDropDic.Add(5, new EnemyDrop { Key = 5, baseLS = (1500), zbJJGLArr = XmlHelp.XmlToIntArr1(@"50_50"), zbGLArr0 = XmlHelp.XmlToIntArr1(@"40_30_22_8_0"), zbGLArr1 = XmlHelp.XmlToIntArr1(@"80_10_8_2_0"), clGLArr = XmlHelp.XmlToIntArr1(@"50_0_0_50_0"), clNum = XmlHelp.XmlToIntArr1(@"5_10"), dyTypeGl = XmlHelp.XmlToIntArr1(@"30_70"), dyNumArr0 = XmlHelp.XmlToIntArr1(@"2_4"), dyNumArr1 = XmlHelp.XmlToIntArr1(@"1_2")});
            EnemyDropDic.Add(6, new EnemyDrop { Key = 6, baseLS = (2000), zbJJGLArr = XmlHelp.XmlToIntArr1(@"50_50"), zbGLArr0 = XmlHelp.XmlToIntArr1(@"40_30_22_8_0"), zbGLArr1 = XmlHelp.XmlToIntArr1(@"80_10_8_2_0"), clGLArr = XmlHelp.XmlToIntArr1(@"50_0_0_50_0"), clNum = XmlHelp.XmlToIntArr1(@"6_12"), dyTypeGl = XmlHelp.XmlToIntArr1(@"30_70"), dyNumArr0 = XmlHelp.XmlToIntArr1(@"2_4"), dyNumArr1 = XmlHelp.XmlToIntArr1(@"1_2")});
            // From tier 7 on, clGLArr changes from 50_0_0_50_0 to 0_33_0_33_34, which still totals
            // 100. clNum restarts at 1_2 and climbs again: 2_4, 3_6, 4_8. In tiers 1–6 it ran 1_3,
            // 2_4, up to 6_12.
            EnemyDropDic.Add(7, new EnemyDrop { Key = 7, baseLS = (2500), zbJJGLArr = XmlHelp.XmlToIntArr1(@"50_50"), zbGLArr0 = XmlHelp.XmlToIntArr1(@"40_30_22_8_0"), zbGLArr1 = XmlHelp.XmlToIntArr1(@"80_10_8_2_0"), clGLArr = XmlHelp.XmlToIntArr1(@"0_33_0_33_34"), clNum = XmlHelp.XmlToIntArr1(@"1_2"), dyTypeGl = XmlHelp.XmlToIntArr1(@"30_70"), dyNumArr0 = XmlHelp.XmlToIntArr1(@"2_4"), dyNumArr1 = XmlHelp.XmlToIntArr1(@"1_2")});
            EnemyDropDic.Add(8, new EnemyDrop { Key = 8, baseLS = (3000), zbJJGLArr = XmlHelp.XmlToIntArr1(@"50_50"), zbGLArr0 = XmlHelp.XmlToIntArr1(@"40_30_22_8_0"), zbGLArr1 = XmlHelp.XmlToIntArr1(@"80_10_8_2_0"), clGLArr = XmlHelp.XmlToIntArr1(@"0_33_0_33_34"), clNum = XmlHelp.XmlToIntArr1(@"2_4"), dyTypeGl = XmlHelp.XmlToIntArr1(@"30_70"), dyNumArr0 = XmlHelp.XmlToIntArr1(@"2_4"), dyNumArr1 = XmlHelp.XmlToIntArr1(@"1_2")});
            EnemyDropDic.Add(9, new EnemyDrop { Key = 9, baseLS = (5000), zbJJGLArr = XmlHelp.XmlToIntArr1(@"50_50"), zbGLArr0 = XmlHelp.XmlToIntArr1(@"40_30_22_8_0"), zbGLArr1 = XmlHelp.XmlToIntArr1(@"80_10_8_2_0"), clGLArr = XmlHelp.XmlToIntArr1(@"0_33_0_33_34"), clNum = XmlHelp.XmlToIntArr1(@"3_6"), dyTypeGl = XmlHelp.XmlToIntArr1(@"30_70"), dyNumArr0 = XmlHelp.XmlToIntArr1(@"2_4"), dyNumArr1 = XmlHelp.XmlToIntArr1(@"1_2")});
            // The key for this top tier comes from djNum, not a literal. Its position in the table
            // therefore depends on that value, and if it equals any literal key already added, Add
            // throws before the log line.
            EnemyDropDic.Add(djNum, new EnemyDrop { Key = djNum, baseLS = (10000), zbJJGLArr = XmlHelp.XmlToIntArr1(@"50_50"), zbGLArr0 = XmlHelp.XmlToIntArr1(@"40_30_22_8_0"), zbGLArr1 = XmlHelp.XmlToIntArr1(@"80_10_8_2_0"), clGLArr = XmlHelp.XmlToIntArr1(@"0_33_0_33_34"), clNum = XmlHelp.XmlToIntArr1(@"4_8"), dyTypeGl = XmlHelp.XmlToIntArr1(@"30_70"), dyNumArr0 = XmlHelp.XmlToIntArr1(@"2_4"), dyNumArr1 = XmlHelp.XmlToIntArr1(@"1_2")});
            DebugTest.Print("加载配置EnemyDrop");
        }

		/** 初始化 护送任务配置 **/
        public void InitData_EscortTaskVo()
        {
            // The first escort entry is keyed by djNum, and the rest by literals 20–110 in steps
            // of 10. An equal djNum would clash with one of those keys. Award is an empty string
            // in every row.
            EscortTaskVoDic.Add(djNum, new EscortTaskVo { Key = djNum, ReceiveNpc = (83), ReceiveDescription = @"去牛二处接取护送任务", Lvs = XmlHelp.XmlToIntArr1(@"1_2_3"), Award = @""});
            EscortTaskVoDic.Add(20, new EscortTaskVo { Key = 20, ReceiveNpc = (83), ReceiveDescription = @"去牛二处接取护送任务", Lvs = XmlHelp.XmlToIntArr1(@"2_3"), Award = @""});
            EscortTaskVoDic.Add(30, new EscortTaskVo { Key = 30, ReceiveNpc = (83), ReceiveDescription = @"去牛二处接取护送任务", Lvs = XmlHelp.XmlToIntArr1(@"2_3"), Award = @""});
            // Lvs lengths vary per task, from one element (key 40) to four (key 60). Consumers
            // should not assume a fixed length.
            EscortTaskVoDic.Add(40, new EscortTaskVo { Key = 40, ReceiveNpc = (83), ReceiveDescription = @"去牛二处接取护送任务", Lvs = XmlHelp.XmlToIntArr1(@"1"), Award = @""});
            // From key 50 on, ReceiveNpc switches from 83 to 13. ReceiveDescription is a plain
            // string set alongside it. Changing one without the other makes the text name a
            // different NPC than the id.
            EscortTaskVoDic.Add(50, new EscortTaskVo { Key = 50, ReceiveNpc = (13), ReceiveDescription = @"去妙机处接取护送任务", Lvs = XmlHelp.XmlToIntArr1(@"4_5"), Award = @""});
            EscortTaskVoDic.Add(60, new EscortTaskVo { Key = 60, ReceiveNpc = (13), ReceiveDescription = @"去妙机处接取护送任务", Lvs = XmlHelp.XmlToIntArr1(@"2_3_4_5"), Award = @""});
            EscortTaskVoDic.Add(70, new EscortTaskVo { Key = 70, ReceiveNpc = (13), ReceiveDescription = @"去妙机处接取护送任务", Lvs = XmlHelp.XmlToIntArr1(@"3_4_5"), Award = @""});
            EscortTaskVoDic.Add(80, new EscortTaskVo { Key = 80, ReceiveNpc = (13), ReceiveDescription = @"去妙机处接取护送任务", Lvs = XmlHelp.XmlToIntArr1(@"3_4"), Award = @""});
            EscortTaskVoDic.Add(90, new EscortTaskVo { Key = 90, ReceiveNpc = (13), ReceiveDescription = @"去妙机处接取护送任务", Lvs = XmlHelp.XmlToIntArr1(@"2_3_4"), Award = @""});
            EscortTaskVoDic.Add(100, new EscortTaskVo { Key = 100, ReceiveNpc = (13), ReceiveDescription = @"去妙机处接取护送任务", Lvs = XmlHelp.XmlToIntArr1(@"2_3_4"), Award = @""});
            EscortTaskVoDic.Add(110, new EscortTaskVo { Key = 110, ReceiveNpc = (13), ReceiveDescription = @"去妙机处接取护送任务", Lvs = XmlHelp.XmlToIntArr1(@"2_3"), Award = @""});
            DebugTest.Print("加载配置EscortTaskVo");
        }

		/** 初始化 修为经验 **/
        public void InitData_ExperienceVO()
        {
            // Rows run from the highest lv band to the lowest: 51/52, 41/42, 31/32, 21/22, 11/12.
            // minJj and awardCount fall along with it. award and awardCount are parallel
            // one-element lists, so award 2 pairs with count 100000 here.
            ExperienceVODic.Add(1, new ExperienceVO { Key = 1, lv = (51), extraTime = (60), jj = (9), minJj = (9), msg = @"守卫界域通道", condition = @"", award = XmlHelp.XmlToIntArr1(@"2"), awardCount = XmlHelp.XmlToIntArr1(@"100000")});
            // Only rows 1 and 2 set jj to 9, and every later row sets 0. condition stays a raw
            // string such as DszPower_100000, not parsed like the list fields. Anything that reads
            // it must split it itself.
            ExperienceVODic.Add(2, new ExperienceVO { Key = 2, lv = (51), extraTime = (30), jj = (9), minJj = (9), msg = @"探查星宿异象", condition = @"DszPower_100000", award = XmlHelp.XmlToIntArr1(@"2"), awardCount = XmlHelp.XmlToIntArr1(@"100000")});
            ExperienceVODic.Add(3, new ExperienceVO { Key = 3, lv = (52), extraTime = (30), jj = (0), minJj = (8), msg = @"破除魔劫", condition = @"", award = XmlHelp.XmlToIntArr1(@"2"), awardCount = XmlHelp.XmlToIntArr1(@"60000")});
            // From this row through key 11, extraTime is set from djNum, not a literal. The
            // table's extraTime values therefore step 60, 30, 30, then that value, then 5 and
            // finally 0.
            ExperienceVODic.Add(4, new ExperienceVO { Key = 4, lv = (52), extraTime = (djNum), jj = (0), minJj = (8), msg = @"斩杀荒兽", condition = @"", award = XmlHelp.XmlToIntArr1(@"2"), awardCount = XmlHelp.XmlToIntArr1(@"60000")});
            ExperienceVODic.Add(5, new ExperienceVO { Key = 5, lv = (41), extraTime = (djNum), jj = (0), minJj = (7), msg = @"探查上古遗迹", condition = @"", award = XmlHelp.XmlToIntArr1(@"2"), awardCount = XmlHelp.XmlToIntArr1(@"40000")});
            ExperienceVODic.Add(6, new ExperienceVO { Key = 6, lv = (41), extraTime = (djNum), jj = (0), minJj = (7), msg = @"修正因果", condition = @"", award = XmlHelp.XmlToIntArr1(@"2"), awardCount = XmlHelp.XmlToIntArr1(@"40000")});
            ExperienceVODic.Add(7, new ExperienceVO { Key = 7, lv = (42), extraTime = (djNum), jj = (0), minJj = (6), msg = @"势力秘闻调查", condition = @"", award = XmlHelp.XmlToIntArr1(@"2"), awardCount = XmlHelp.XmlToIntArr1(@"25000")});
            ExperienceVODic.Add(8, new ExperienceVO { Key = 8, lv = (42), extraTime = (djNum), jj = (0), minJj = (6), msg = @"凶地探险", condition = @"", award = XmlHelp.XmlToIntArr1(@"2"), awardCount = XmlHelp.XmlToIntArr1(@"25000")});
            // Rows 9 and 11 are the only rows after row 2 with a condition (DszLD_21 and
            // DszLQ_21). The djNum-keyed row between them has none. If djNum equals a literal key
            // in this table, Add throws.
            ExperienceVODic.Add(9, new ExperienceVO { Key = 9, lv = (31), extraTime = (djNum), jj = (0), minJj = (3), msg = @"参加炼丹大会", condition = @"DszLD_21", award = XmlHelp.XmlToIntArr1(@"2"), awardCount = XmlHelp.XmlToIntArr1(@"4000")});
            ExperienceVODic.Add(djNum, new ExperienceVO { Key = djNum, lv = (31), extraTime = (djNum), jj = (0), minJj = (3), msg = @"体悟红尘", condition = @"", award = XmlHelp.XmlToIntArr1(@"2"), awardCount = XmlHelp.XmlToIntArr1(@"4000")});
            ExperienceVODic.Add(11, new ExperienceVO { Key = 11, lv = (32), extraTime = (djNum), jj = (0), minJj = (3), msg = @"参加炼器大会", condition = @"DszLQ_21", award = XmlHelp.XmlToIntArr1(@"2"), awardCount = XmlHelp.XmlToIntArr1(@"4000")});
            ExperienceVODic.Add(12, new ExperienceVO { Key = 12, lv = (32), extraTime = (5), jj = (0), minJj = (1), msg = @"消灭尸傀", condition = @"", award = XmlHelp.XmlToIntArr1(@"2"), awardCount = XmlHelp.XmlToIntArr1(@"2000")});
            ExperienceVODic.Add(13, new ExperienceVO { Key = 13, lv = (21), extraTime = (5), jj = (0), minJj = (1), msg = @"调查邪教", condition = @"", award = XmlHelp.XmlToIntArr1(@"2"), awardCount = XmlHelp.XmlToIntArr1(@"2000")});
            ExperienceVODic.Add(14, new ExperienceVO { Key = 14, lv = (22), extraTime = (5), jj = (0), minJj = (1), msg = @"斩杀妖兽", condition = @"", award = XmlHelp.XmlToIntArr1(@"2"), awardCount = XmlHelp.XmlToIntArr1(@"2000")});
            ExperienceVODic.Add(15, new ExperienceVO { Key = 15, lv = (22), extraTime = (5), jj = (0), minJj = (1), msg = @"超度凶灵", condition = @"", award = XmlHelp.XmlToIntArr1(@"2"), awardCount = XmlHelp.XmlToIntArr1(@"2000")});
            // Rows 16–20 set extraTime, jj and minJj to 0, and their award and awardCount are both
            // parsed from "0". These lowest-band missions carry a zero reward count.
            ExperienceVODic.Add(16, new ExperienceVO { Key = 16, lv = (11), extraTime = (0), jj = (0), minJj = (0), msg = @"降雨祈福", condition = @"", award = XmlHelp.XmlToIntArr1(@"0"), awardCount = XmlHelp.XmlToIntArr1(@"0")});
            ExperienceVODic.Add(17, new ExperienceVO { Key = 17, lv = (11), extraTime = (0), jj = (0), minJj = (0), msg = @"驱除恶鬼", condition = @"", award = XmlHelp.XmlToIntArr1(@"0"), awardCount = XmlHelp.XmlToIntArr1(@"0")});
            ExperienceVODic.Add(18, new ExperienceVO { Key = 18, lv = (12), extraTime = (0), jj = (0), minJj = (0), msg = @"清剿盗匪", condition = @"", award = XmlHelp.XmlToIntArr1(@"0"), awardCount = XmlHelp.XmlToIntArr1(@"0")});
            ExperienceVODic.Add(19, new ExperienceVO { Key = 19, lv = (12), extraTime = (0), jj = (0), minJj = (0), msg = @"宗门巡逻", condition = @"", award = XmlHelp.XmlToIntArr1(@"0"), awardCount = XmlHelp.XmlToIntArr1(@"0")});
            ExperienceVODic.Add(20, new ExperienceVO { Key = 20, lv = (12), extraTime = (0), jj = (0), minJj = (0), msg = @"同道切磋", condition = @"", award = XmlHelp.XmlToIntArr1(@"0"), awardCount = XmlHelp.XmlToIntArr1(@"0")});
            // Printed only after every row above was added. Without this line, the caller cannot
            // see that the experience table finished loading.
            DebugTest.Print("加载配置ExperienceVO");
        }

        #endregion
    }
}
