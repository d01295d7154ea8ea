/*
 * Builds the backpack level-up table in memory by inserting one BackpackLvupVO per level into
 * BackpackLvupVODic, keyed by the same number that is stored in each object's Key field. Every row
 * is written out as literals in code. Its proIdArr and proNumArr fields are produced by passing
 * short strings through XmlHelp.XmlToIntArr1 with '_' as the separator argument.
 * InitData_BackpackLvupVO is the single entry point. It needs BackpackLvupVODic to be non-null
 * when it runs, and it logs through DebugTest.Print only after the last insert has returned.
 */
using HotFix_XXGame.models.vo;

using ILRuntimeMVCS;

using HotFix_XXGame.unitls;

namespace HotFix_XXGame.models
{
    public partial  class ConfigModel : MVCSModel
    {
        #region 背包升级
        /// <summary>
        /// Fills BackpackLvupVODic in ascending key order from 1 to 100, except the tenth insert,
        /// which uses the value of djNum as its key. Nothing is cleared first, so each call adds
        /// every row again on top of what the collection already holds. With a collection that
        /// rejects repeated keys, as a Dictionary's Add does, a second call would throw on the
        /// first row. If BackpackLvupVODic is null, the first Add throws NullReferenceException and
        /// no row is loaded.
        /// </summary>
        public void InitData_BackpackLvupVO()
        {
            // Level 1 is the base row. rongliang starts at 100, and it is the only row whose
            // proNumArr string is "0" and whose rmb is 0; every later row has a non-zero value in
            // both. All rows, this one included, use the same proIdArr string "101001".
            BackpackLvupVODic.Add(1, new BackpackLvupVO() { Key = 1, rongliang = 100, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("0", '_'), rmb = 0 });
            // From level 2 through level 29, rongliang grows by exactly 10 per row. For example,
            // level 2 is 100 + 10 = 110, and level 29 is 100 + 28 × 10 = 380. Nothing computes
            // this step at run time, so an edited row must keep it by hand if the sequence is to
            // stay even.
            BackpackLvupVODic.Add(2, new BackpackLvupVO() { Key = 2, rongliang = 110, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1000", '_'), rmb = 2 });
            BackpackLvupVODic.Add(3, new BackpackLvupVO() { Key = 3, rongliang = 120, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("3000", '_'), rmb = 5 });
            BackpackLvupVODic.Add(4, new BackpackLvupVO() { Key = 4, rongliang = 130, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000", '_'), rmb = 7 });
            // Every string passed to XmlToIntArr1 in this method contains no '_', the separator
            // argument, so each call works on a single token. Any split that XmlToIntArr1 performs
            // on that character therefore has only one piece to produce.
            BackpackLvupVODic.Add(5, new BackpackLvupVO() { Key = 5, rongliang = 140, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("10000", '_'), rmb = 14 });
            BackpackLvupVODic.Add(6, new BackpackLvupVO() { Key = 6, rongliang = 150, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("15000", '_'), rmb = 21 });
            BackpackLvupVODic.Add(7, new BackpackLvupVO() { Key = 7, rongliang = 160, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("20000", '_'), rmb = 28 });
            BackpackLvupVODic.Add(8, new BackpackLvupVO() { Key = 8, rongliang = 170, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("30000", '_'), rmb = 42 });
            // rmb on each row is a plain literal. It is not derived from rongliang or proNumArr,
            // so changing one field of a row does not adjust the others.
            BackpackLvupVODic.Add(9, new BackpackLvupVO() { Key = 9, rongliang = 180, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("50000", '_'), rmb = 69 });

            // This row uses djNum for both the dictionary key and the Key field instead of a
            // literal, so its key depends on that value at the moment the method runs. The rows on
            // either side are keyed 9 and 11, and this row's rongliang of 190 and proNumArr of
            // "70000" sit between those neighbours' values. If djNum equalled any other key used
            // here, the two entries would land on the same key.
            BackpackLvupVODic.Add(djNum, new BackpackLvupVO() { Key = djNum, rongliang = 190, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("70000", '_'), rmb = 97 });
            // proNumArr keeps rising row by row through level 30. Traced through the neighbouring
            // rows, level 11 holds "100000", level 12 holds "145000" and level 13 holds "200000",
            // each a single larger amount for the same id "101001".
            BackpackLvupVODic.Add(11, new BackpackLvupVO() { Key = 11, rongliang = 200, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("100000", '_'), rmb = 138 });
            BackpackLvupVODic.Add(12, new BackpackLvupVO() { Key = 12, rongliang = 210, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("145000", '_'), rmb = 200 });
            BackpackLvupVODic.Add(13, new BackpackLvupVO() { Key = 13, rongliang = 220, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("200000", '_'), rmb = 275 });
            BackpackLvupVODic.Add(14, new BackpackLvupVO() { Key = 14, rongliang = 230, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("280000", '_'), rmb = 385 });
            BackpackLvupVODic.Add(15, new BackpackLvupVO() { Key = 15, rongliang = 240, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("380000", '_'), rmb = 526 });
            BackpackLvupVODic.Add(16, new BackpackLvupVO() { Key = 16, rongliang = 250, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("500000", '_'), rmb = 687 });
            BackpackLvupVODic.Add(17, new BackpackLvupVO() { Key = 17, rongliang = 260, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("650000", '_'), rmb = 90 });
            BackpackLvupVODic.Add(18, new BackpackLvupVO() { Key = 18, rongliang = 270, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1000000", '_'), rmb = 95 });

            // The rows from 19 onward keep the same shape: one id, one amount, a rongliang 10
            // above the previous row, and a literal rmb. Adding or editing a level means copying a
            // line, changing its numbers, and keeping the Key field equal to the key passed to
            // Add.
            BackpackLvupVODic.Add(19, new BackpackLvupVO() { Key = 19, rongliang = 280, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1200000", '_'), rmb = 100 });
            BackpackLvupVODic.Add(20, new BackpackLvupVO() { Key = 20, rongliang = 290, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1400000", '_'), rmb = 120 });
            BackpackLvupVODic.Add(21, new BackpackLvupVO() { Key = 21, rongliang = 300, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1700000", '_'), rmb = 130 });
            BackpackLvupVODic.Add(22, new BackpackLvupVO() { Key = 22, rongliang = 310, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("2000000", '_'), rmb = 140 });
            BackpackLvupVODic.Add(23, new BackpackLvupVO() { Key = 23, rongliang = 320, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("2300000", '_'), rmb = 150 });
            BackpackLvupVODic.Add(24, new BackpackLvupVO() { Key = 24, rongliang = 330, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("2600000", '_'), rmb = 160 });
            BackpackLvupVODic.Add(25, new BackpackLvupVO() { Key = 25, rongliang = 340, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("2900000", '_'), rmb = 170 });
            BackpackLvupVODic.Add(26, new BackpackLvupVO() { Key = 26, rongliang = 350, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("3200000", '_'), rmb = 180 });
            BackpackLvupVODic.Add(27, new BackpackLvupVO() { Key = 27, rongliang = 360, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("3500000", '_'), rmb = 190 });
            BackpackLvupVODic.Add(28, new BackpackLvupVO() { Key = 28, rongliang = 370, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("4000000", '_'), rmb = 5495 });
            // Level 29 is the last row on the 10-per-level rongliang rule, ending at 380. The next
            // row breaks from that rule.
            BackpackLvupVODic.Add(29, new BackpackLvupVO() { Key = 29, rongliang = 380, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("4500000", '_'), rmb = 6182 });
            
			
			// From level 30 on, rongliang steps by 20 instead of 10. Level 30 is 380 + 20 = 400,
			// and level n is 400 + (n − 30) × 20, so level 60 is 1000 and level 100 is 1800.
			// proNumArr also reaches "5000000" here and keeps that same value for every remaining
			// row.
			BackpackLvupVODic.Add(30, new BackpackLvupVO() { Key=30,  rongliang = 400, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 6869 });  
			// Because proNumArr no longer changes after level 30, the rows that follow differ only
			// in Key, rongliang and rmb. Code that compares the proNumArr of consecutive levels
			// will find them equal from here up. rmb rises in steps of 30 from 280 here to 400 at
			// level 35.
			BackpackLvupVODic.Add(31, new BackpackLvupVO() { Key =31, rongliang = 420, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 280 });    
			BackpackLvupVODic.Add(32, new BackpackLvupVO() { Key=32,   rongliang = 440, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 310 });    
			BackpackLvupVODic.Add(33, new BackpackLvupVO() { Key= 33,  rongliang = 460, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 340 }); 
			BackpackLvupVODic.Add(34, new BackpackLvupVO() { Key= 34,  rongliang = 480, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 370 }); 
			BackpackLvupVODic.Add(35, new BackpackLvupVO() { Key=35,   rongliang = 500, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 400 }); 
			// From level 36, rmb steps by 50 per row: 450, 500, 550, and so on, up to 950 at level
			// 46.
			BackpackLvupVODic.Add(36, new BackpackLvupVO() { Key=36,   rongliang = 520, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 450 }); 
			BackpackLvupVODic.Add(37, new BackpackLvupVO() { Key=37,   rongliang = 540, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 500 }); 
			BackpackLvupVODic.Add(38, new BackpackLvupVO() { Key=38,   rongliang = 560, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 550 }); 
			BackpackLvupVODic.Add(39, new BackpackLvupVO() { Key=39,   rongliang = 580, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 600 }); 
			// Level 40 reaches rongliang 600, which matches 400 + (40 − 30) × 20. Its rmb of 650
			// follows the 50-per-row step begun at level 36.
			BackpackLvupVODic.Add(40, new BackpackLvupVO() { Key=40,   rongliang = 600, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 650 }); 
			BackpackLvupVODic.Add(41, new BackpackLvupVO() { Key=41,   rongliang = 620, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 700 }); 
			BackpackLvupVODic.Add(42, new BackpackLvupVO() { Key=42,   rongliang = 640, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 750 }); 
			BackpackLvupVODic.Add(43, new BackpackLvupVO() { Key = 43, rongliang = 660, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 800 }); 
			BackpackLvupVODic.Add(44, new BackpackLvupVO() { Key=44,   rongliang = 680, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 850 });
			BackpackLvupVODic.Add(45, new BackpackLvupVO() { Key=45,   rongliang = 700, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 900 });
			BackpackLvupVODic.Add(46, new BackpackLvupVO() { Key=46, rongliang = 720, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 950 });
			// Level 47 is the first row whose rmb reaches 1000. Every row from here to level 100
			// repeats rmb = 1000, so above this point the rows differ only in Key and rongliang.
			BackpackLvupVODic.Add(47, new BackpackLvupVO() { Key=47, rongliang = 740, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(48, new BackpackLvupVO() { Key=48,  rongliang = 760, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(49, new BackpackLvupVO() { Key=49,  rongliang = 780, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(50, new BackpackLvupVO() { Key=50,  rongliang = 800, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(51, new BackpackLvupVO() { Key=51,  rongliang = 820, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(52, new BackpackLvupVO() { Key=52,  rongliang = 840, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(53, new BackpackLvupVO() { Key=53,  rongliang = 860, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(54, new BackpackLvupVO() { Key=54,  rongliang = 880, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(55, new BackpackLvupVO() { Key=55,  rongliang = 900, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(56, new BackpackLvupVO() { Key=56,  rongliang = 920, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(57, new BackpackLvupVO() { Key=57,  rongliang = 940, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(58, new BackpackLvupVO() { Key=58,  rongliang = 960, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(59, new BackpackLvupVO() { Key=59,  rongliang = 980, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			// Level 60 marks rongliang 1000, and the 20-per-level rule continues unchanged. Each
			// of the remaining forty rows adds 20, which is why level 100 ends on 1800.
			BackpackLvupVODic.Add(60, new BackpackLvupVO() { Key=60,  rongliang = 1000, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(61, new BackpackLvupVO() { Key=61,  rongliang = 1020, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(62, new BackpackLvupVO() { Key=62,  rongliang = 1040, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(63, new BackpackLvupVO() { Key=63,  rongliang = 1060, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(64, new BackpackLvupVO() { Key=64,  rongliang = 1080, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(65, new BackpackLvupVO() { Key=65,  rongliang = 1100, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(66, new BackpackLvupVO() { Key=66,  rongliang = 1120, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(67, new BackpackLvupVO() { Key=67,  rongliang = 1140, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(68, new BackpackLvupVO() { Key=68,  rongliang = 1160, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(69, new BackpackLvupVO() { Key=69,  rongliang = 1180, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(70, new BackpackLvupVO() { Key=70,  rongliang = 1200, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(71, new BackpackLvupVO() { Key=71,  rongliang = 1220, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(72, new BackpackLvupVO() { Key=72,  rongliang = 1240, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(73, new BackpackLvupVO() { Key=73,  rongliang = 1260, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(74, new BackpackLvupVO() { Key=74,  rongliang = 1280, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(75, new BackpackLvupVO() { Key=75,  rongliang = 1300, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(76, new BackpackLvupVO() { Key=76,  rongliang = 1320, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(77, new BackpackLvupVO() { Key=77,  rongliang = 1340, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(78, new BackpackLvupVO() { Key=78,  rongliang = 1360, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(79, new BackpackLvupVO() { Key=79,  rongliang = 1380, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(80, new BackpackLvupVO() { Key=80,  rongliang = 1400, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(81, new BackpackLvupVO() { Key=81,  rongliang = 1420, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			// Level 82 follows the same rule: 400 + (82 − 30) × 20 = 1440. proNumArr is still
			// "5000000" and rmb is still 1000.
			BackpackLvupVODic.Add(82, new BackpackLvupVO() { Key=82,  rongliang = 1440, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(83, new BackpackLvupVO() { Key=83,  rongliang = 1460, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(84, new BackpackLvupVO() { Key=84,  rongliang = 1480, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(85, new BackpackLvupVO() { Key=85,  rongliang = 1500, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(86, new BackpackLvupVO() { Key=86,  rongliang = 1520, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(87, new BackpackLvupVO() { Key=87,  rongliang = 1540, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(88, new BackpackLvupVO() { Key=88,  rongliang = 1560, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(89, new BackpackLvupVO() { Key=89,  rongliang = 1580, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(90, new BackpackLvupVO() { Key=90,  rongliang = 1600, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(91, new BackpackLvupVO() { Key=91,  rongliang = 1620, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(92, new BackpackLvupVO() { Key=92,  rongliang = 1640, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(93, new BackpackLvupVO() { Key=93,  rongliang = 1660, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(94, new BackpackLvupVO() { Key=94,  rongliang = 1680, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(95, new BackpackLvupVO() { Key=95,  rongliang = 1700, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(96, new BackpackLvupVO() { Key=96,  rongliang = 1720, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(97, new BackpackLvupVO() { Key=97,  rongliang = 1740, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(98, new BackpackLvupVO() { Key=98,  rongliang = 1760, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			BackpackLvupVODic.Add(99, new BackpackLvupVO() { Key=99,  rongliang = 1780, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });
			// Key 100 is the highest literal key inserted. Together with the literals 1 to 9 and
			// 11 to 99, it gives a contiguous run of keys only when djNum is 10; any other value
			// leaves a gap at 10 or a clash with an existing key.
			BackpackLvupVODic.Add(100, new BackpackLvupVO() {Key=100,  rongliang = 1800, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000000", '_'), rmb = 1000 });

			// The log line runs only after every Add returns. If any insert throws, the method
			// exits before this call and the message never appears, while rows already added stay
			// in BackpackLvupVODic. A missing message therefore points to a load that stopped
			// partway.
			DebugTest.Print("加载配置BackpackLvupVO");
        }

        #endregion
    }
}
