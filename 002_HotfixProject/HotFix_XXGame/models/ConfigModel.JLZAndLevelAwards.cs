/*
 * Fills three of ConfigModel's lookup tables from literal data: fifty JlzLvupVO rows into
 * JlzLvupVODic, six ledMsg rows into ledMsgDic and ten LevelAward rows into LevelAwardDic. Each
 * InitData_ method builds value objects with object initializers and stores each one under the
 * number it also writes into Key. Underscore-joined strings become arrays by calling
 * XmlHelp.XmlToIntArr1 with '_' as the separator. The methods share no state beyond their own
 * dictionaries and the djNum member, which supplies one key in both JlzLvupVODic and
 * LevelAwardDic. None of them clears its dictionary first, so with Dictionary-style Add a second
 * call on the same model would meet keys already present.
 */
using ILRuntimeMVCS;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;


namespace HotFix_XXGame.models
{
    public partial class ConfigModel : MVCSModel
    {
        /// <summary>
        /// Every row uses the single id 101001 in proIdArr, so rows differ only in proNumArr, rmb
        /// and expadd. proNumArr and rmb never fall as the key rises. They start at 0 and 0 at key
        /// 1, reach 5000000 and 6869 at key 30, and keep those same two values for keys 31 to 50. A
        /// lookup by key finds rows only for 1 to 9, 11 to 50 and whatever djNum holds.
        /// </summary>
        public void InitData_JlzLvupVO()
        {JlzLvupVODic.Add(1, new JlzLvupVO{Key=1,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("0",'_'),rmb=0,expadd=1});
            // Key 1 above costs nothing, with proNumArr 0 and rmb 0; this row is the first with a
            // nonzero price, 1000 and 2.
            JlzLvupVODic.Add(2, new JlzLvupVO{Key=2,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("1000",'_'),rmb=2,expadd=2});
            JlzLvupVODic.Add(3, new JlzLvupVO{Key=3,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("3000",'_'),rmb=5,expadd=3});
            JlzLvupVODic.Add(4, new JlzLvupVO{Key=4,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("5000",'_'),rmb=7,expadd=4});
            JlzLvupVODic.Add(5, new JlzLvupVO{Key=5,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("10000",'_'),rmb=14,expadd=5});
            JlzLvupVODic.Add(6, new JlzLvupVO{Key=6,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("15000",'_'),rmb=21,expadd=6});
            JlzLvupVODic.Add(7, new JlzLvupVO{Key=7,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("20000",'_'),rmb=28,expadd=7});
            JlzLvupVODic.Add(8, new JlzLvupVO{Key=8,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("30000",'_'),rmb=42,expadd=8});
            JlzLvupVODic.Add(9, new JlzLvupVO{Key=9,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("50000",'_'),rmb=69,expadd=9});
            // Key and expadd both come from djNum rather than a literal. The row sits between keys
            // 9 and 11 only when djNum is 10. If djNum equalled any other key in this method, one
            // of the two Adds for that key would collide.
            JlzLvupVODic.Add(djNum, new JlzLvupVO{Key=djNum,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("70000",'_'),rmb=97,expadd=djNum});
            JlzLvupVODic.Add(11, new JlzLvupVO{Key=11,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("100000",'_'),rmb=138,expadd=11});
            JlzLvupVODic.Add(12, new JlzLvupVO{Key=12,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("145000",'_'),rmb=200,expadd=12});
            JlzLvupVODic.Add(13, new JlzLvupVO{Key=13,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("200000",'_'),rmb=275,expadd=13});
            JlzLvupVODic.Add(14, new JlzLvupVO{Key=14,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("280000",'_'),rmb=385,expadd=14});
            JlzLvupVODic.Add(15, new JlzLvupVO{Key=15,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("380000",'_'),rmb=523,expadd=15});
            JlzLvupVODic.Add(16, new JlzLvupVO{Key=16,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("500000",'_'),rmb=687,expadd=16});
            JlzLvupVODic.Add(17, new JlzLvupVO{Key=17,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("650000",'_'),rmb=893,expadd=17});
            // From key 18 to 20, proNumArr rises by 200000 and rmb by 275 per row, for example
            // from 1000000/1374 here to 1200000/1649 at key 19.
            JlzLvupVODic.Add(18, new JlzLvupVO{Key=18,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("1000000",'_'),rmb=1374,expadd=18});
            JlzLvupVODic.Add(19, new JlzLvupVO{Key=19,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("1200000",'_'),rmb=1649,expadd=19});
            JlzLvupVODic.Add(20, new JlzLvupVO{Key=20,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("1400000",'_'),rmb=1924,expadd=20});
            // Keys 21 to 25 step proNumArr by 300000 and rmb by 412: 1700000/2336 here,
            // 2000000/2748 at key 22, up to 2900000/3984 at key 25.
            JlzLvupVODic.Add(21, new JlzLvupVO{Key=21,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("1700000",'_'),rmb=2336,expadd=21});
            JlzLvupVODic.Add(22, new JlzLvupVO{Key=22,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("2000000",'_'),rmb=2748,expadd=22});
            JlzLvupVODic.Add(23, new JlzLvupVO{Key=23,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("2300000",'_'),rmb=3160,expadd=23});
            JlzLvupVODic.Add(24, new JlzLvupVO{Key=24,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("2600000",'_'),rmb=3572,expadd=24});
            JlzLvupVODic.Add(25, new JlzLvupVO{Key=25,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("2900000",'_'),rmb=3984,expadd=25});
            JlzLvupVODic.Add(26, new JlzLvupVO{Key=26,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("3200000",'_'),rmb=4808,expadd=26});
            JlzLvupVODic.Add(27, new JlzLvupVO{Key=27,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("3500000",'_'),rmb=4808,expadd=27});
            // Keys 28 to 30 step proNumArr by 500000 and rmb by 687, reaching 5000000 and 6869 at
            // key 30; every later row repeats those two values.
            JlzLvupVODic.Add(28, new JlzLvupVO{Key=28,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("4000000",'_'),rmb=5495,expadd=28});
            JlzLvupVODic.Add(29, new JlzLvupVO{Key=29,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("4500000",'_'),rmb=6182,expadd=29});
            JlzLvupVODic.Add(30, new JlzLvupVO{Key=30,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("5000000",'_'),rmb=6869,expadd=30});
            // From key 31 on, expadd no longer equals the key but follows 2 × key − 30: key 31
            // gives 32, key 40 gives 50 and key 50 gives 70. expadd therefore keeps growing by 2
            // per key while the cost stays fixed.
            JlzLvupVODic.Add(31, new JlzLvupVO{Key=31,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("5000000",'_'),rmb=6869,expadd=32});
            JlzLvupVODic.Add(32, new JlzLvupVO{Key=32,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("5000000",'_'),rmb=6869,expadd=34});
            JlzLvupVODic.Add(33, new JlzLvupVO{Key=33,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("5000000",'_'),rmb=6869,expadd=36});
            JlzLvupVODic.Add(34, new JlzLvupVO{Key=34,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("5000000",'_'),rmb=6869,expadd=38});
            JlzLvupVODic.Add(35, new JlzLvupVO{Key=35,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("5000000",'_'),rmb=6869,expadd=40});
            JlzLvupVODic.Add(36, new JlzLvupVO{Key=36,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("5000000",'_'),rmb=6869,expadd=42});
            JlzLvupVODic.Add(37, new JlzLvupVO{Key=37,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("5000000",'_'),rmb=6869,expadd=44});
            JlzLvupVODic.Add(38, new JlzLvupVO{Key=38,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("5000000",'_'),rmb=6869,expadd=46});
            JlzLvupVODic.Add(39, new JlzLvupVO{Key=39,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("5000000",'_'),rmb=6869,expadd=48});
            JlzLvupVODic.Add(40, new JlzLvupVO{Key=40,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("5000000",'_'),rmb=6869,expadd=50});
            JlzLvupVODic.Add(41, new JlzLvupVO{Key=41,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("5000000",'_'),rmb=6869,expadd=52});
            JlzLvupVODic.Add(42, new JlzLvupVO{Key=42,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("5000000",'_'),rmb=6869,expadd=54});
            JlzLvupVODic.Add(43, new JlzLvupVO{Key=43,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("5000000",'_'),rmb=6869,expadd=56});
            JlzLvupVODic.Add(44, new JlzLvupVO{Key=44,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("5000000",'_'),rmb=6869,expadd=58});
            JlzLvupVODic.Add(45, new JlzLvupVO{Key=45,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("5000000",'_'),rmb=6869,expadd=60});
            JlzLvupVODic.Add(46, new JlzLvupVO{Key=46,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("5000000",'_'),rmb=6869,expadd=62});
            JlzLvupVODic.Add(47, new JlzLvupVO{Key=47,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("5000000",'_'),rmb=6869,expadd=64});
            JlzLvupVODic.Add(48, new JlzLvupVO{Key=48,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("5000000",'_'),rmb=6869,expadd=66});
            JlzLvupVODic.Add(49, new JlzLvupVO{Key=49,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("5000000",'_'),rmb=6869,expadd=68});
            // Key 50 is the highest key in this table.
            JlzLvupVODic.Add(50, new JlzLvupVO{Key=50,proIdArr=XmlHelp.XmlToIntArr1("101001",'_'),proNumArr=XmlHelp.XmlToIntArr1("5000000",'_'),rmb=6869,expadd=70});
// The log runs only after every Add above has returned, so its appearance marks a full load of
// this table.
DebugTest.Print("加载配置JlzLvupVO");}
        /// <summary>
        /// Adds six ledMsg rows under keys 101 to 106, each with sw set to 1, a desc and a msg.
        /// Only key 101's msg lacks the XX and X placeholders. In the other five they stay as
        /// literal text, because nothing here substitutes names, ranks or items; any filling-in is
        /// left to code that reads this table.
        /// </summary>
        public void InitData_ledMsg()
        {ledMsgDic.Add(101, new ledMsg{Key=101,desc="跑马灯状态",sw=1,msg="欢迎各位掌门来修仙"});
            // desc and msg are independent strings, and neither is built from the other, so
            // editing a desc leaves the message text unchanged.
            ledMsgDic.Add(102, new ledMsg{Key=102,desc="招募到4、5阶的弟子",sw=1,msg="恭喜掌门XX（昵称）招募到X阶弟子，真牛逼啊"});
            ledMsgDic.Add(103, new ledMsg{Key=103,desc="获得天阶功法",sw=1,msg="恭喜掌门XX（昵称）获得了X阶功法XX，真不错"});
            ledMsgDic.Add(104, new ledMsg{Key=104,desc="闭关渡劫成功（9、10阶）",sw=1,msg="恭喜掌门XX（昵称）的弟子渡劫成功，达到第X境界"});
            ledMsgDic.Add(105, new ledMsg{Key=105,desc="气运转盘上上签",sw=1,msg="恭喜掌门XX（昵称）在气运转盘中抽到上上签"});
            ledMsgDic.Add(106, new ledMsg{Key=106,desc="获得神器",sw=1,msg="恭喜掌门XX（昵称）获得神器XX"});
DebugTest.Print("加载配置ledMsg");}
        /// <summary>
        /// Adds ten LevelAward rows, keys 1 to 9 plus djNum. Each row supplies four
        /// underscore-joined strings of exactly six segments (item1Arr, item2Arr, num1Arr and
        /// num2Arr), so the same position lines up across all four. Every object passes through
        /// AnalyzeData before it is stored. Its result is cast with as, so a result that is not a
        /// LevelAward would be stored as null under that key.
        /// </summary>
        public void InitData_LevelAward()
        {LevelAwardDic.Add(1, (new LevelAward {Key=1,item1Arr=XmlHelp.XmlToIntArr1("600076_600076_600076_600076_600076_600076",'_'),item2Arr=XmlHelp.XmlToIntArr1("701002_701001_701025_701030_701005_701026",'_'),num1Arr=XmlHelp.XmlToIntArr1("1_1_1_1_1_1",'_'),num2Arr=XmlHelp.XmlToIntArr1("5_5_5_5_5_5",'_')}.AnalyzeData() as LevelAward));
            LevelAwardDic.Add(2, (new LevelAward {Key=2,item1Arr=XmlHelp.XmlToIntArr1("600074_600079_600083_600086_600089_600094",'_'),item2Arr=XmlHelp.XmlToIntArr1("701010_701018_701013_701021_701009_701014",'_'),num1Arr=XmlHelp.XmlToIntArr1("1_1_1_1_1_1",'_'),num2Arr=XmlHelp.XmlToIntArr1("5_5_5_5_5_5",'_')}.AnalyzeData() as LevelAward));
            LevelAwardDic.Add(3, (new LevelAward {Key=3,item1Arr=XmlHelp.XmlToIntArr1("600073_600077_600081_600085_600090_600093",'_'),item2Arr=XmlHelp.XmlToIntArr1("701003_701028_701020_701006_701237_701012",'_'),num1Arr=XmlHelp.XmlToIntArr1("1_1_1_1_1_1",'_'),num2Arr=XmlHelp.XmlToIntArr1("5_5_5_5_5_5",'_')}.AnalyzeData() as LevelAward));
            // Row 4, like rows 1, 8 and 9, repeats one item1Arr id in all six slots, so its
            // positions differ only in item2Arr. num1Arr moves from 1 to 5 here and stays at 5
            // through row 7.
            LevelAwardDic.Add(4, (new LevelAward {Key=4,item1Arr=XmlHelp.XmlToIntArr1("610124_610124_610124_610124_610124_610124",'_'),item2Arr=XmlHelp.XmlToIntArr1("701039_701036_701050_701072_701047_701067",'_'),num1Arr=XmlHelp.XmlToIntArr1("5_5_5_5_5_5",'_'),num2Arr=XmlHelp.XmlToIntArr1("5_5_5_5_5_5",'_')}.AnalyzeData() as LevelAward));
            LevelAwardDic.Add(5, (new LevelAward {Key=5,item1Arr=XmlHelp.XmlToIntArr1("600099_610104_610108_610111_610115_610119",'_'),item2Arr=XmlHelp.XmlToIntArr1("701051_701044_701057_701045_701035_701053",'_'),num1Arr=XmlHelp.XmlToIntArr1("5_5_5_5_5_5",'_'),num2Arr=XmlHelp.XmlToIntArr1("5_5_5_5_5_5",'_')}.AnalyzeData() as LevelAward));
            LevelAwardDic.Add(6, (new LevelAward {Key=6,item1Arr=XmlHelp.XmlToIntArr1("610098_610103_610107_610110_610114_610118",'_'),item2Arr=XmlHelp.XmlToIntArr1("701249_701037_701058_701054_701064_701061",'_'),num1Arr=XmlHelp.XmlToIntArr1("5_5_5_5_5_5",'_'),num2Arr=XmlHelp.XmlToIntArr1("5_5_5_5_5_5",'_')}.AnalyzeData() as LevelAward));
            LevelAwardDic.Add(7, (new LevelAward {Key=7,item1Arr=XmlHelp.XmlToIntArr1("610097_610102_610106_610109_610113_610117",'_'),item2Arr=XmlHelp.XmlToIntArr1("701033_701063_701040_701046_701052_701049",'_'),num1Arr=XmlHelp.XmlToIntArr1("5_5_5_5_5_5",'_'),num2Arr=XmlHelp.XmlToIntArr1("5_5_5_5_5_5",'_')}.AnalyzeData() as LevelAward));
            // Rows 8 and 9 use 2 in every num1Arr slot. num2Arr, by contrast, is 5 in every slot
            // of every row in this method.
            LevelAwardDic.Add(8, (new LevelAward {Key=8,item1Arr=XmlHelp.XmlToIntArr1("610024_610024_610024_610024_610024_610024",'_'),item2Arr=XmlHelp.XmlToIntArr1("701119_701127_701142_701121_701156_701150",'_'),num1Arr=XmlHelp.XmlToIntArr1("2_2_2_2_2_2",'_'),num2Arr=XmlHelp.XmlToIntArr1("5_5_5_5_5_5",'_')}.AnalyzeData() as LevelAward));
            LevelAwardDic.Add(9, (new LevelAward {Key=9,item1Arr=XmlHelp.XmlToIntArr1("610012_610012_610012_610012_610012_610012",'_'),item2Arr=XmlHelp.XmlToIntArr1("701136_701252_701115_701130_701105_701120",'_'),num1Arr=XmlHelp.XmlToIntArr1("2_2_2_2_2_2",'_'),num2Arr=XmlHelp.XmlToIntArr1("5_5_5_5_5_5",'_')}.AnalyzeData() as LevelAward));
            // This row takes its key from djNum, like the djNum row of JlzLvupVODic, and faces the
            // same collision rule. Its first item1Arr id is the only one outside the 600xxx and
            // 610xxx ranges, and num1Arr is back to 1.
            LevelAwardDic.Add(djNum, (new LevelAward {Key=djNum,item1Arr=XmlHelp.XmlToIntArr1("800027_610025_610032_610054_610056_610060",'_'),item2Arr=XmlHelp.XmlToIntArr1("701175_701176_701169_701227_701177_701180",'_'),num1Arr=XmlHelp.XmlToIntArr1("1_1_1_1_1_1",'_'),num2Arr=XmlHelp.XmlToIntArr1("5_5_5_5_5_5",'_')}.AnalyzeData() as LevelAward));
// Logged only after all ten Adds, including the djNum one, have returned.
DebugTest.Print("加载配置LevelAward");}
    }
}
