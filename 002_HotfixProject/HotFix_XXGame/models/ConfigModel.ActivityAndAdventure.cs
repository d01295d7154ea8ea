/*
 * Fills ConfigModel's activity and adventure tables with hard-coded rows, one InitData method per
 * table: ActiveAwardDic, ActivityDic, AdvEnemyCfgDic and AdventureAwardDic. Every method builds
 * each row with an object initializer, adds it under an int key equal to the row's Key, and prints
 * a load message through DebugTest.Print once all its rows are in. Three of the methods share the
 * djNum field, which supplies the key of the row placed between keys 9 and 11.
 * Underscore-delimited strings become arrays through XmlHelp calls, while ActiveAward rows are
 * post-processed by their own AnalyzeData. The four collections must be non-null before the
 * matching method runs, or the first Add throws.
 */
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;

namespace HotFix_XXGame.models
{
    //创建表格配置表
    public partial class ConfigModel : MVCSModel
    {
        /// <summary>
        /// 加载活跃礼包
        /// </summary>
        public void InitData_ActiveAward()
        {
            // The object initializer runs before AnalyzeData is called, so AnalyzeData sees Key,
            // activeNum and itemIDs already set. Its return value is then cast with as, which
            // yields null instead of throwing if the returned object is not an ActiveAward, and
            // that value is what gets stored. In every row itemIDs has three underscore-separated
            // groups of two comma-separated numbers each: here "600071,1", "700238,1" and
            // "2,10000".
            ActiveAwardDic.Add(1, (new ActiveAward()
            {
                Key = 1,
                activeNum = 50,
                itemIDs = "600071,1_700238,1_2,10000"
            }.AnalyzeData() as ActiveAward));
            // activeNum rises by 50 per row from key 1 through the djNum row, so each threshold is
            // 50 times the row's position in that run. Row 2 gives 50 × 2 = 100.
            ActiveAwardDic.Add(2, (new ActiveAward()
            {
                Key = 2,
                activeNum = 100,
                itemIDs = "600066,1_700245,1_2,30000"
            }.AnalyzeData() as ActiveAward));
            ActiveAwardDic.Add(3, (new ActiveAward()
            {
                Key = 3,
                activeNum = 150,
                itemIDs = "600061,1_700254,1_2,100000"
            }.AnalyzeData() as ActiveAward));
            // From this row on, the third itemIDs group starts with 1 instead of the 2 used by
            // keys 1 to 3. Its second number drops from 100000 to 100 and then climbs again,
            // reaching 1000 at key 12.
            ActiveAwardDic.Add(4, (new ActiveAward()
            {
                Key = 4,
                activeNum = 200,
                itemIDs = "600099,1_700032,1_1,100"
            }.AnalyzeData() as ActiveAward));
            ActiveAwardDic.Add(5, (new ActiveAward()
            {
                Key = 5,
                activeNum = 250,
                itemIDs = "600088,1_700048,1_1,120"
            }.AnalyzeData() as ActiveAward));
            ActiveAwardDic.Add(6, (new ActiveAward()
            {
                Key = 6,
                activeNum = 300,
                itemIDs = "600100,1_700071,1_1,150"
            }.AnalyzeData() as ActiveAward));
            ActiveAwardDic.Add(7, (new ActiveAward()
            {
                Key = 7,
                activeNum = 350,
                itemIDs = "600037,1_700075,1_1,200"
            }.AnalyzeData() as ActiveAward));
            ActiveAwardDic.Add(8, (new ActiveAward()
            {
                Key = 8,
                activeNum = 400,
                itemIDs = "600039,1_700116,1_1,300"
            }.AnalyzeData() as ActiveAward));
            ActiveAwardDic.Add(9, (new ActiveAward()
            {
                Key = 9,
                activeNum = 450,
                itemIDs = "600044,1_700129,1_1,400"
            }.AnalyzeData() as ActiveAward));
            // Both the key and Key read djNum, so this is the one row whose key is not a literal.
            // Its activeNum of 500 puts it tenth in the 50-step run (50 × 10 = 500).
            ActiveAwardDic.Add(djNum, (new ActiveAward()
            {
                Key = djNum,
                activeNum = 500,
                itemIDs = "600021,1_700186,1_1,500"
            }.AnalyzeData() as ActiveAward));
            // After the djNum row the activeNum step widens to 100, giving 600 for key 11 and 700
            // for key 12. The thresholds therefore still increase strictly across all twelve rows.
            ActiveAwardDic.Add(11, (new ActiveAward()
            {
                Key = 11,
                activeNum = 600,
                itemIDs = "600033,1_700168,1_1,600"
            }.AnalyzeData() as ActiveAward));
            ActiveAwardDic.Add(12, (new ActiveAward()
            {
                Key = 12,
                activeNum = 700,
                itemIDs = "600019,1_700181,1_1,1000"
            }.AnalyzeData() as ActiveAward));

           // Reached only after every Add above has returned, so the message marks a completed
           // load of this table.
           DebugTest.Print("加载配置ActiveAward");
        }

        /// <summary>
        /// 加载历练课程配置
        /// </summary>
        public void InitData_Activity()
        {
            // Each Activity row gets two string arrays from XmlHelp.XmlToStringArr1, which is
            // handed the literal text and the '_' separator when the row is created. Keys fall
            // into two runs of five, 60001–60005 and 61001–61005. Within each run m_activity
            // climbs 20, 40, 60, 80, 100, which is 20 times the key's last digit.
            ActivityDic.Add(60001, new Activity()
            {
                Key = 60001,
                m_activity = 20,
                m_awardType = XmlHelp.XmlToStringArr1("xsd_800001_2", '_'),
                m_awardCount = XmlHelp.XmlToStringArr1("1_1_lsCount", '_'),
                xishu = 50
            });
            // In the 60000 run xishu goes 50, 60, 70, 80 and then 100. It rises by 10 per row
            // until the last row, which jumps by 20.
            ActivityDic.Add(60002, new Activity()
            {
                Key = 60002,
                m_activity = 40,
                m_awardType = XmlHelp.XmlToStringArr1("hyp_309001_2", '_'),
                m_awardCount = XmlHelp.XmlToStringArr1("1_1_lsCount", '_'),
                xishu = 60
            });
            ActivityDic.Add(60003, new Activity()
            {
                Key = 60003,
                m_activity = 60,
                m_awardType = XmlHelp.XmlToStringArr1("cxd_800031_2", '_'),
                m_awardCount = XmlHelp.XmlToStringArr1("1_1_lsCount", '_'),
                xishu = 70
            });
            ActivityDic.Add(60004, new Activity()
            {
                Key = 60004,
                m_activity = 80,
                m_awardType = XmlHelp.XmlToStringArr1("dyp_800029_2", '_'),
                m_awardCount = XmlHelp.XmlToStringArr1("1_1_lsCount", '_'),
                xishu = 80
            });
            // Every m_awardType and m_awardCount string in this table has exactly three
            // underscore-separated tokens. The last m_awardCount token is always a word, lsCount
            // or xyCount, rather than a number. This row is where the 60000 run switches from
            // lsCount to xyCount.
            ActivityDic.Add(60005, new Activity()
            {
                Key = 60005,
                m_activity = 100,
                m_awardType = XmlHelp.XmlToStringArr1("800030_800006_1", '_'),
                m_awardCount = XmlHelp.XmlToStringArr1("1_1_xyCount", '_'),
                xishu = 100
            });
            // The 61000 run starts over at m_activity 20, but its xishu is 100 instead of 50. Keys
            // 61002 to 61005 then repeat the first run's xishu values of 60, 70, 80 and 100. Only
            // this row of the run keeps lsCount.
            ActivityDic.Add(61001, new Activity()
            {
                Key = 61001,
                m_activity = 20,
                m_awardType = XmlHelp.XmlToStringArr1("800001_309002_2", '_'),
                m_awardCount = XmlHelp.XmlToStringArr1("3_1_lsCount", '_'),
                xishu = 100
            });
            // Here the first m_awardCount token is 50, the largest leading count in the table. Key
            // 61003 keeps the 50 and raises the middle token from 1 to 2.
            ActivityDic.Add(61002, new Activity()
            {
                Key = 61002,
                m_activity = 40,
                m_awardType = XmlHelp.XmlToStringArr1("112001_xygzd_1", '_'),
                m_awardCount = XmlHelp.XmlToStringArr1("50_1_xyCount", '_'),
                xishu = 60
            });
            ActivityDic.Add(61003, new Activity()
            {
                Key = 61003,
                m_activity = 60,
                m_awardType = XmlHelp.XmlToStringArr1("112002_800006_1", '_'),
                m_awardCount = XmlHelp.XmlToStringArr1("50_2_xyCount", '_'),
                xishu = 70
            });
            ActivityDic.Add(61004, new Activity()
            {
                Key = 61004,
                m_activity = 80,
                m_awardType = XmlHelp.XmlToStringArr1("800009_800034_1", '_'),
                m_awardCount = XmlHelp.XmlToStringArr1("1_1_xyCount", '_'),
                xishu = 80
            });
            ActivityDic.Add(61005, new Activity()
            {
                Key = 61005,
                m_activity = 100,
                m_awardType = XmlHelp.XmlToStringArr1("801007_800014_1", '_'),
                m_awardCount = XmlHelp.XmlToStringArr1("1_1_xyCount", '_'),
                xishu = 100
            });

            // Printed only once all ten Activity rows have been added.
            DebugTest.Print("加载配置Activity");
        }

        /// <summary>
        /// 加载历险挑战对手属性修正配置
        /// </summary>
        public void InitData_AdvEnemyCfg()
        {
            // Rows form three blocks by enemyNum: 4 for keys 1–6, 3 for keys 7–12 with the djNum
            // row included, and 2 for keys 13–17. Within each block totalJJDiff falls by one per
            // row, for example 3, 2, 1, 0, -1, -2 in the first block. kuArr always has six tokens:
            // the first is 1, and exactly one other token is 1.
            AdvEnemyCfgDic.Add(1, new AdvEnemyCfg()
            {
                Key = 1,
                enemyNum = 4,
                totalJJDiff = 3,
                jjUpper = 2,
                jjLower = -2,
                kuArr = XmlHelp.XmlToIntArr1("1_1_0_0_0_0", '_')
            });

            AdvEnemyCfgDic.Add(2, new AdvEnemyCfg()
            {
                Key = 2,
                enemyNum = 4,
                totalJJDiff = 2,
                jjUpper = 2,
                jjLower = -2,
                kuArr = XmlHelp.XmlToIntArr1("1_1_0_0_0_0", '_')
            });
            // In the 4-enemy block, kuArr's second 1 moves one position right each time
            // totalJJDiff drops by one. It sits at position 2 for rows 1 and 2, then at positions
            // 3, 4, 5 and 6 for rows 3 to 6.
            AdvEnemyCfgDic.Add(3, new AdvEnemyCfg()
            {
                Key = 3,
                enemyNum = 4,
                totalJJDiff = 1,
                jjUpper = 1,
                jjLower = -2,
                kuArr = XmlHelp.XmlToIntArr1("1_0_1_0_0_0", '_')
            });
            AdvEnemyCfgDic.Add(4, new AdvEnemyCfg()
            {
                Key = 4,
                enemyNum = 4,
                totalJJDiff = 0,
                jjUpper = 2,
                jjLower = -2,
                kuArr = XmlHelp.XmlToIntArr1("1_0_0_1_0_0", '_')
            });
            // Rows 5 and 6 are the only 4-enemy rows with a negative totalJJDiff. Both cap jjUpper
            // at 0 and lower jjLower to -3, where rows 1 to 4 use -2.
            AdvEnemyCfgDic.Add(5, new AdvEnemyCfg()
            {
                Key = 5,
                enemyNum = 4,
                totalJJDiff = -1,
                jjUpper = 0,
                jjLower = -3,
                kuArr = XmlHelp.XmlToIntArr1("1_0_0_0_1_0", '_')
            });
            AdvEnemyCfgDic.Add(6, new AdvEnemyCfg()
            {
                Key = 6,
                enemyNum = 4,
                totalJJDiff = -2,
                jjUpper = 0,
                jjLower = -3,
                kuArr = XmlHelp.XmlToIntArr1("1_0_0_0_0_1", '_')
            });
            // The 3-enemy block starts with a larger totalJJDiff (4) than the 4-enemy block did
            // (3). Its first two rows also use a narrower jjLower of -1. kuArr's second 1 still
            // moves right as totalJJDiff falls, reaching position 5 at row 12.
            AdvEnemyCfgDic.Add(7, new AdvEnemyCfg()
            {
                Key = 7,
                enemyNum = 3,
                totalJJDiff = 4,
                jjUpper = 2,
                jjLower = -1,
                kuArr = XmlHelp.XmlToIntArr1("1_1_0_0_0_0", '_')
            });
            AdvEnemyCfgDic.Add(8, new AdvEnemyCfg()
            {
                Key = 8,
                enemyNum = 3,
                totalJJDiff = 3,
                jjUpper = 2,
                jjLower = -1,
                kuArr = XmlHelp.XmlToIntArr1("1_1_0_0_0_0", '_')
            });
            AdvEnemyCfgDic.Add(9, new AdvEnemyCfg()
            {
                Key = 9,
                enemyNum = 3,
                totalJJDiff = 2,
                jjUpper = 1,
                jjLower = -2,
                kuArr = XmlHelp.XmlToIntArr1("1_0_1_0_0_0", '_')
            });
            // As in the ActiveAward table, the djNum row sits between keys 9 and 11 and continues
            // this block's pattern. Its totalJJDiff is 1, one below row 9, and it keeps row 9's
            // bounds and kuArr.
            AdvEnemyCfgDic.Add(djNum, new AdvEnemyCfg()
            {
                Key = djNum,
                enemyNum = 3,
                totalJJDiff = 1,
                jjUpper = 1,
                jjLower = -2,
                kuArr = XmlHelp.XmlToIntArr1("1_0_1_0_0_0", '_')
            });
            AdvEnemyCfgDic.Add(11, new AdvEnemyCfg()
            {
                Key = 11,
                enemyNum = 3,
                totalJJDiff = 0,
                jjUpper = 1,
                jjLower = -3,
                kuArr = XmlHelp.XmlToIntArr1("1_0_0_1_0_0", '_')
            });
            AdvEnemyCfgDic.Add(12, new AdvEnemyCfg()
            {
                Key = 12,
                enemyNum = 3,
                totalJJDiff = -1,
                jjUpper = 1,
                jjLower = -3,
                kuArr = XmlHelp.XmlToIntArr1("1_0_0_0_1_0", '_')
            });
            // The 2-enemy block is the only one with a non-negative jjLower in some rows: 1 here,
            // and 0 for keys 14 and 15. In every row of this table, totalJJDiff lies between
            // enemyNum × jjLower and enemyNum × jjUpper. For this row that is 2 × 1 = 2 ≤ 5 ≤ 2 ×
            // 4 = 8.
            AdvEnemyCfgDic.Add(13, new AdvEnemyCfg()
            {
                Key = 13,
                enemyNum = 2,
                totalJJDiff = 5,
                jjUpper = 4,
                jjLower = 1,
                kuArr = XmlHelp.XmlToIntArr1("1_1_0_0_0_0", '_')
            });
            AdvEnemyCfgDic.Add(14, new AdvEnemyCfg()
            {
                Key = 14,
                enemyNum = 2,
                totalJJDiff = 4,
                jjUpper = 3,
                jjLower = 0,
                kuArr = XmlHelp.XmlToIntArr1("1_1_0_0_0_0", '_')
            });
            AdvEnemyCfgDic.Add(15, new AdvEnemyCfg()
            {
                Key = 15,
                enemyNum = 2,
                totalJJDiff = 3,
                jjUpper = 3,
                jjLower = 0,
                kuArr = XmlHelp.XmlToIntArr1("1_0_1_0_0_0", '_')
            });
            AdvEnemyCfgDic.Add(16, new AdvEnemyCfg()
            {
                Key = 16,
                enemyNum = 2,
                totalJJDiff = 2,
                jjUpper = 2,
                jjLower = -1,
                kuArr = XmlHelp.XmlToIntArr1("1_0_0_1_0_0", '_')
            });
            AdvEnemyCfgDic.Add(17, new AdvEnemyCfg()
            {
                Key = 17,
                enemyNum = 2,
                totalJJDiff = 1,
                jjUpper = 2,
                jjLower = -1,
                kuArr = XmlHelp.XmlToIntArr1("1_0_0_0_1_0", '_')
            });
            // Logged after all seventeen AdvEnemyCfg rows have been added.
            DebugTest.Print("加载配置AdvEnemyCfg");
        }

        /// <summary>
        /// 加载历险冒险配置
        /// </summary>
        public void InitData_AdventureAward()
        {
            // Every probability array in this table sums to 100: 90+10, 40+50+10, 10+45+35+10,
            // 10+10+42+30+8, 5+5+10+50+30, 67+25+8, 50+25+20+5 and 20+45+20+15. clGlArr, dyGlArr,
            // zbGlArr and itemGlArr always have five tokens and are identical within a row.
            // gtGlArr and gfGlArr have four tokens and always match each other.
            AdventureAwardDic.Add(1, new AdventureAward()
            {
                Key = 1,
                lsXs = 1, //零食基础系数
                lsBase = 1000, //零食基础值
                lsRange = XmlHelp.XmlToFloatArr1("0.8_1.2", '_'), //零食浮动范围
                xyXs = 1, //玩具基础系数
                xyBase = 1, //玩具基础值
                xyRange = XmlHelp.XmlToFloatArr1("0.8_1.2", '_'), //玩具浮动范围
                clGlArr = XmlHelp.XmlToIntArr1("90_10_0_0_0", '_'), //衣、服配件数量概率
                dyGlArr = XmlHelp.XmlToIntArr1("90_10_0_0_0", '_'), //床褥数量概率
                zbGlArr = XmlHelp.XmlToIntArr1("90_10_0_0_0", '_'), //装饰数量概率
                gtGlArr = XmlHelp.XmlToIntArr1("90_10_0_0", '_'), //挂件数量概率
                gfGlArr = XmlHelp.XmlToIntArr1("90_10_0_0", '_'), //家具数量概率
                itemGlArr = XmlHelp.XmlToIntArr1("90_10_0_0_0", '_'), //道具ID概率
                gfExpBase = 2000, //改建基础值
                gfExpRange = XmlHelp.XmlToFloatArr1("0.8_1.2", '_'), //枚体浮动
            });
            // In every row lsBase stays 1000, xyBase stays 1, and lsRange, xyRange and gfExpRange
            // all stay 0.8_1.2. So from row to row, only lsXs, xyXs, the probability arrays and
            // gfExpBase change.
            AdventureAwardDic.Add(2, new AdventureAward()
            {
                Key = 2,
                lsXs = 2, //零食基础系数
                lsBase = 1000, //零食基础值
                lsRange = XmlHelp.XmlToFloatArr1("0.8_1.2", '_'), //零食浮动范围
                xyXs = 1, //玩具基础系数
                xyBase = 1, //玩具基础值
                xyRange = XmlHelp.XmlToFloatArr1("0.8_1.2", '_'), //玩具浮动范围
                clGlArr = XmlHelp.XmlToIntArr1("90_10_0_0_0", '_'), //衣、服配件数量概率
                dyGlArr = XmlHelp.XmlToIntArr1("90_10_0_0_0", '_'), //床褥数量概率
                zbGlArr = XmlHelp.XmlToIntArr1("90_10_0_0_0", '_'), //装饰数量概率
                gtGlArr = XmlHelp.XmlToIntArr1("90_10_0_0", '_'), //挂件数量概率
                gfGlArr = XmlHelp.XmlToIntArr1("90_10_0_0", '_'), //家具数量概率
                itemGlArr = XmlHelp.XmlToIntArr1("90_10_0_0_0", '_'), //道具ID概率
                gfExpBase = 6000, //改建基础值
                gfExpRange = XmlHelp.XmlToFloatArr1("0.8_1.2", '_'), //枚体浮动
            });
            // Row 3 is the first where the five-token arrays move weight off the first slot, to
            // 40_50_10. The four-token arrays keep row 1's 90_10 split.
            AdventureAwardDic.Add(3, new AdventureAward()
            {
                Key = 3,
                lsXs = 3, //零食基础系数
                lsBase = 1000, //零食基础值
                lsRange = XmlHelp.XmlToFloatArr1("0.8_1.2", '_'), //零食浮动范围
                xyXs = 1, //玩具基础系数
                xyBase = 1, //玩具基础值
                xyRange = XmlHelp.XmlToFloatArr1("0.8_1.2", '_'), //玩具浮动范围
                clGlArr = XmlHelp.XmlToIntArr1("40_50_10_0_0", '_'), //衣、服配件数量概率
                dyGlArr = XmlHelp.XmlToIntArr1("40_50_10_0_0", '_'), //床褥数量概率
                zbGlArr = XmlHelp.XmlToIntArr1("40_50_10_0_0", '_'), //装饰数量概率
                gtGlArr = XmlHelp.XmlToIntArr1("90_10_0_0", '_'), //挂件数量概率
                gfGlArr = XmlHelp.XmlToIntArr1("90_10_0_0", '_'), //家具数量概率
                itemGlArr = XmlHelp.XmlToIntArr1("40_50_10_0_0", '_'), //道具ID概率
                gfExpBase = 10000, //改建基础值
                gfExpRange = XmlHelp.XmlToFloatArr1("0.8_1.2", '_'), //枚体浮动
            });
            // Row 4 raises xyXs to 2. It is also where the four-token arrays first change, to
            // 67_25_8_0, while the five-token arrays stay as in row 3.
            AdventureAwardDic.Add(4, new AdventureAward()
            {
                Key = 4,
                lsXs = 4, //零食基础系数
                lsBase = 1000, //零食基础值
                lsRange = XmlHelp.XmlToFloatArr1("0.8_1.2", '_'), //零食浮动范围
                xyXs = 2, //玩具基础系数
                xyBase = 1, //玩具基础值
                xyRange = XmlHelp.XmlToFloatArr1("0.8_1.2", '_'), //玩具浮动范围
                clGlArr = XmlHelp.XmlToIntArr1("40_50_10_0_0", '_'), //衣、服配件数量概率
                dyGlArr = XmlHelp.XmlToIntArr1("40_50_10_0_0", '_'), //床褥数量概率
                zbGlArr = XmlHelp.XmlToIntArr1("40_50_10_0_0", '_'), //装饰数量概率
                gtGlArr = XmlHelp.XmlToIntArr1("67_25_8_0", '_'), //挂件数量概率
                gfGlArr = XmlHelp.XmlToIntArr1("67_25_8_0", '_'), //家具数量概率
                itemGlArr = XmlHelp.XmlToIntArr1("40_50_10_0_0", '_'), //道具ID概率
                gfExpBase = 15000, //改建基础值
                gfExpRange = XmlHelp.XmlToFloatArr1("0.8_1.2", '_'), //枚体浮动
            });
            // Row 5 shifts the five-token arrays to 10_45_35_10_0, giving the fourth slot weight
            // for the first time. The four-token arrays and xyXs keep row 4's values.
            AdventureAwardDic.Add(5, new AdventureAward()
            {
                Key = 5,
                lsXs = 5, //零食基础系数
                lsBase = 1000, //零食基础值
                lsRange = XmlHelp.XmlToFloatArr1("0.8_1.2", '_'), //零食浮动范围
                xyXs = 2, //玩具基础系数
                xyBase = 1, //玩具基础值
                xyRange = XmlHelp.XmlToFloatArr1("0.8_1.2", '_'), //玩具浮动范围
                clGlArr = XmlHelp.XmlToIntArr1("10_45_35_10_0", '_'), //衣、服配件数量概率
                dyGlArr = XmlHelp.XmlToIntArr1("10_45_35_10_0", '_'), //床褥数量概率
                zbGlArr = XmlHelp.XmlToIntArr1("10_45_35_10_0", '_'), //装饰数量概率
                gtGlArr = XmlHelp.XmlToIntArr1("67_25_8_0", '_'), //挂件数量概率
                gfGlArr = XmlHelp.XmlToIntArr1("67_25_8_0", '_'), //家具数量概率
                itemGlArr = XmlHelp.XmlToIntArr1("10_45_35_10_0", '_'), //道具ID概率
                gfExpBase = 20000, //改建基础值
                gfExpRange = XmlHelp.XmlToFloatArr1("0.8_1.2", '_'), //枚体浮动
            });

            AdventureAwardDic.Add(6, new AdventureAward()
            {
                Key = 6,
                lsXs = 6, //零食基础系数
                lsBase = 1000, //零食基础值
                lsRange = XmlHelp.XmlToFloatArr1("0.8_1.2", '_'), //零食浮动范围
                xyXs = 2, //玩具基础系数
                xyBase = 1, //玩具基础值
                xyRange = XmlHelp.XmlToFloatArr1("0.8_1.2", '_'), //玩具浮动范围
                clGlArr = XmlHelp.XmlToIntArr1("10_45_35_10_0", '_'), //衣、服配件数量概率
                dyGlArr = XmlHelp.XmlToIntArr1("10_45_35_10_0", '_'), //床褥数量概率
                zbGlArr = XmlHelp.XmlToIntArr1("10_45_35_10_0", '_'), //装饰数量概率
                gtGlArr = XmlHelp.XmlToIntArr1("67_25_8_0", '_'), //挂件数量概率
                gfGlArr = XmlHelp.XmlToIntArr1("67_25_8_0", '_'), //家具数量概率
                itemGlArr = XmlHelp.XmlToIntArr1("10_45_35_10_0", '_'), //道具ID概率
                gfExpBase = 30000, //改建基础值
                gfExpRange = XmlHelp.XmlToFloatArr1("0.8_1.2", '_'), //枚体浮动
            });
            // Row 7 is the first with weight in the fifth slot of the five-token arrays (8) and in
            // the fourth slot of the four-token arrays (5). xyXs becomes 3.
            AdventureAwardDic.Add(7, new AdventureAward()
            {
                Key = 7,
                lsXs = 7, //零食基础系数
                lsBase = 1000, //零食基础值
                lsRange = XmlHelp.XmlToFloatArr1("0.8_1.2", '_'), //零食浮动范围
                xyXs = 3, //玩具基础系数
                xyBase = 1, //玩具基础值
                xyRange = XmlHelp.XmlToFloatArr1("0.8_1.2", '_'), //玩具浮动范围
                clGlArr = XmlHelp.XmlToIntArr1("10_10_42_30_8", '_'), //衣、服配件数量概率
                dyGlArr = XmlHelp.XmlToIntArr1("10_10_42_30_8", '_'), //床褥数量概率
                zbGlArr = XmlHelp.XmlToIntArr1("10_10_42_30_8", '_'), //装饰数量概率
                gtGlArr = XmlHelp.XmlToIntArr1("50_25_20_5", '_'), //挂件数量概率
                gfGlArr = XmlHelp.XmlToIntArr1("50_25_20_5", '_'), //家具数量概率
                itemGlArr = XmlHelp.XmlToIntArr1("10_10_42_30_8", '_'), //道具ID概率
                gfExpBase = 50000, //改建基础值
                gfExpRange = XmlHelp.XmlToFloatArr1("0.8_1.2", '_'), //枚体浮动
            });
            // lsXs rose by one per row up to 7, but here it jumps to 10, followed by 15 and 20 in
            // the last two rows. gfExpBase likewise doubles from 50000 to 100000. Otherwise row 8
            // repeats row 7's arrays.
            AdventureAwardDic.Add(8, new AdventureAward()
            {
                Key = 8,
                lsXs = 10, //零食基础系数
                lsBase = 1000, //零食基础值
                lsRange = XmlHelp.XmlToFloatArr1("0.8_1.2", '_'), //零食浮动范围
                xyXs = 3, //玩具基础系数
                xyBase = 1, //玩具基础值
                xyRange = XmlHelp.XmlToFloatArr1("0.8_1.2", '_'), //玩具浮动范围
                clGlArr = XmlHelp.XmlToIntArr1("10_10_42_30_8", '_'), //衣、服配件数量概率
                dyGlArr = XmlHelp.XmlToIntArr1("10_10_42_30_8", '_'), //床褥数量概率
                zbGlArr = XmlHelp.XmlToIntArr1("10_10_42_30_8", '_'), //装饰数量概率
                gtGlArr = XmlHelp.XmlToIntArr1("50_25_20_5", '_'), //挂件数量概率
                gfGlArr = XmlHelp.XmlToIntArr1("50_25_20_5", '_'), //家具数量概率
                itemGlArr = XmlHelp.XmlToIntArr1("10_10_42_30_8", '_'), //道具ID概率
                gfExpBase = 100000, //改建基础值
                gfExpRange = XmlHelp.XmlToFloatArr1("0.8_1.2", '_'), //枚体浮动
            });
            // Row 9 moves most of the five-token weight to the last two slots (50 and 30) and sets
            // xyXs to 4. The djNum row reuses these arrays unchanged.
            AdventureAwardDic.Add(9, new AdventureAward()
            {
                Key = 9,
                lsXs = 15, //零食基础系数
                lsBase = 1000, //零食基础值
                lsRange = XmlHelp.XmlToFloatArr1("0.8_1.2", '_'), //零食浮动范围
                xyXs = 4, //玩具基础系数
                xyBase = 1, //玩具基础值
                xyRange = XmlHelp.XmlToFloatArr1("0.8_1.2", '_'), //玩具浮动范围
                clGlArr = XmlHelp.XmlToIntArr1("5_5_10_50_30", '_'), //衣、服配件数量概率
                dyGlArr = XmlHelp.XmlToIntArr1("5_5_10_50_30", '_'), //床褥数量概率
                zbGlArr = XmlHelp.XmlToIntArr1("5_5_10_50_30", '_'), //装饰数量概率
                gtGlArr = XmlHelp.XmlToIntArr1("20_45_20_15", '_'), //挂件数量概率
                gfGlArr = XmlHelp.XmlToIntArr1("20_45_20_15", '_'), //家具数量概率
                itemGlArr = XmlHelp.XmlToIntArr1("5_5_10_50_30", '_'), //道具ID概率
                gfExpBase = 150000, //改建基础值
                gfExpRange = XmlHelp.XmlToFloatArr1("0.8_1.2", '_'), //枚体浮动
            });
            // The djNum row closes the table with the largest lsXs (20), xyXs (5) and gfExpBase
            // (250000). gfExpBase increases strictly across all ten rows, from 2000 to 250000.
            AdventureAwardDic.Add(djNum, new AdventureAward()
            {
                Key = djNum,
                lsXs = 20, //零食基础系数
                lsBase = 1000, //零食基础值
                lsRange = XmlHelp.XmlToFloatArr1("0.8_1.2", '_'), //零食浮动范围
                xyXs = 5, //玩具基础系数
                xyBase = 1, //玩具基础值
                xyRange = XmlHelp.XmlToFloatArr1("0.8_1.2", '_'), //玩具浮动范围
                clGlArr = XmlHelp.XmlToIntArr1("5_5_10_50_30", '_'), //衣、服配件数量概率
                dyGlArr = XmlHelp.XmlToIntArr1("5_5_10_50_30", '_'), //床褥数量概率
                zbGlArr = XmlHelp.XmlToIntArr1("5_5_10_50_30", '_'), //装饰数量概率
                gtGlArr = XmlHelp.XmlToIntArr1("20_45_20_15", '_'), //挂件数量概率
                gfGlArr = XmlHelp.XmlToIntArr1("20_45_20_15", '_'), //家具数量概率
                itemGlArr = XmlHelp.XmlToIntArr1("5_5_10_50_30", '_'), //道具ID概率
                gfExpBase = 250000, //改建基础值
                gfExpRange = XmlHelp.XmlToFloatArr1("0.8_1.2", '_'), //枚体浮动
            });


            // Printed only after all ten AdventureAward rows are in; if any Add throws, this line
            // is skipped.
            DebugTest.Print("加载配置AdventureAward");
        }

    }
}
