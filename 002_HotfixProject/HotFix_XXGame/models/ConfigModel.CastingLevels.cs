/*
 * Fills two lookup tables on ConfigModel with fixed rows written directly in code: a five-row
 * castAdd table and a fifty-row CastingLvupVO table keyed by level. Each InitData method only
 * appends to its dictionary and then prints a load message, so each is meant to run once per model
 * before anything reads the tables. Calling a method a second time without clearing its dictionary
 * would re-add keys that are already present, which a standard Dictionary rejects with an
 * exception. The level table reads the member djNum twice, so djNum must already hold its intended
 * value when InitData_CastingLvupVO runs.
 */
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;


namespace HotFix_XXGame.models
{
    public partial class ConfigModel: ILRuntimeMVCS.MVCSModel
    {
        /// <summary>
        /// Adds five castAdd rows keyed 1 to 5; the key written in each row matches its dictionary
        /// key, so a row fetched by level reports the same level.
        /// </summary>
        public void InitData_castAdd()
        {
            // Each row follows one pattern: chenghao is Key minus 1 and add is 10 × Key + 10. For
            // example, Key 3 gives chenghao 2 and add 40, and Key 5 gives chenghao 4 and add 60. A
            // new row that keeps the pattern would be Key 6, chenghao 5, add 70.
            castAddDic.Add(1, new castAdd() { Key = 1, chenghao = 0,add=20 });
            castAddDic.Add(2, new castAdd() { Key = 2, chenghao = 1, add = 30 });
            castAddDic.Add(3, new castAdd() { Key = 3, chenghao = 2, add = 40 });
            castAddDic.Add(4, new castAdd() { Key = 4, chenghao = 3, add = 50 });
            castAddDic.Add(5, new castAdd() { Key = 5, chenghao = 4, add = 60 });
            // Runs only after all five Add calls succeed, so a thrown duplicate-key error skips
            // this message.
            DebugTest.Print("加载配置castAdd");
        }
        /// <summary>
        /// Adds one CastingLvupVO row per level. Every row uses the same single item id 101001 in
        /// proIdArr and one amount in proNumArr. Every fuluNum string has five underscore-separated
        /// numbers, all passed through XmlHelp.XmlToIntArr1 at the moment each row is built.
        /// </summary>
        public void InitData_CastingLvupVO()
        {
            // Level 1 is the base row: amount 0, rmb 0 and every fuluNum slot 0. Later rows only
            // ever raise these values.
            CastingLvupVODic.Add(1, new CastingLvupVO() { Key = 1, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("0"), rmb = 0, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("0_0_0_0_0") });
            CastingLvupVODic.Add(2, new CastingLvupVO() { Key = 2, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("1000"), rmb = 2, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("1_0_0_0_0") });
            CastingLvupVODic.Add(3, new CastingLvupVO() { Key = 3, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("3000"), rmb = 5, UnlockFunction = "凡阶符箓(暂未开放)", fuluNum = XmlHelp.XmlToIntArr1("2_0_0_0_0") });
            // rmb here is read from djNum when this line runs, not fixed in code. Changing djNum
            // after this method has run does not update the row already stored.
            CastingLvupVODic.Add(4, new CastingLvupVO() { Key = 4, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("5000"), rmb = djNum, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("3_0_0_0_0") });
            CastingLvupVODic.Add(5, new CastingLvupVO() { Key = 5, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("10000"), rmb = 20, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("4_0_0_0_0") });
            CastingLvupVODic.Add(6, new CastingLvupVO() { Key = 6, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("15000"), rmb = 30, UnlockFunction = "黄阶符箓(暂未开放)", fuluNum = XmlHelp.XmlToIntArr1("5_0_0_0_0") });
            CastingLvupVODic.Add(7, new CastingLvupVO() { Key = 7, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("20000"), rmb = 35, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("6_0_0_0_0") });
            CastingLvupVODic.Add(8, new CastingLvupVO() { Key = 8, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("25000"), rmb = 45, UnlockFunction = "法宝·仿", fuluNum = XmlHelp.XmlToIntArr1("7_0_0_0_0") });
            CastingLvupVODic.Add(9, new CastingLvupVO() { Key = 9, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("30000"), rmb = 50, UnlockFunction = "附魔", fuluNum = XmlHelp.XmlToIntArr1("8_0_0_0_0") });
            // The literal keys run 1 to 9 and then 11 to 50. This row is keyed by djNum instead. A
            // lookup for a level between 9 and 11 finds a row only if djNum holds that value. If
            // djNum equals any literal key, one of the two Add calls for that key throws. Its
            // fuluNum repeats level 9's value.
            CastingLvupVODic.Add(djNum, new CastingLvupVO() { Key = djNum, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("40000"), rmb = 55, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("8_0_0_0_0") });
            // The amount in proNumArr rises strictly with every level, from 0 at level 1 to
            // 3800000 at level 50. For example, it goes 30000, then 40000, then 45000 across
            // levels 9, the djNum row and 11.
            CastingLvupVODic.Add(11, new CastingLvupVO() { Key = 11, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("45000"), rmb = 60, UnlockFunction = "重铸", fuluNum = XmlHelp.XmlToIntArr1("9_0_0_0_0") });
            CastingLvupVODic.Add(12, new CastingLvupVO() { Key = 12, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("60000"), rmb = 65, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("9_0_0_0_0") });
            CastingLvupVODic.Add(13, new CastingLvupVO() { Key = 13, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("80000"), rmb = 70, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("10_0_0_0_0") });
            CastingLvupVODic.Add(14, new CastingLvupVO() { Key = 14, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("105000"), rmb = 75, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("11_0_0_0_0") });
            CastingLvupVODic.Add(15, new CastingLvupVO() { Key = 15, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("130000"), rmb = 80, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("11_0_0_0_0") });
            // The fuluNum slots fill from left to right. The first slot reached 11 at level 14 and
            // stops there. From this level on, growth moves to the second slot: level 15 is
            // 11_0_0_0_0 and level 16 is 11_1_0_0_0.
            CastingLvupVODic.Add(16, new CastingLvupVO() { Key = 16, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("160000"), rmb = 85, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("11_1_0_0_0") });
            CastingLvupVODic.Add(17, new CastingLvupVO() { Key = 17, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("205000"), rmb = 90, UnlockFunction = "玄阶符箓(暂未开放)", fuluNum = XmlHelp.XmlToIntArr1("11_2_0_0_0") });
            CastingLvupVODic.Add(18, new CastingLvupVO() { Key = 18, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("245000"), rmb = 95, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("11_3_0_0_0") });
            CastingLvupVODic.Add(19, new CastingLvupVO() { Key = 19, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("295000"), rmb = 100, UnlockFunction = "法宝·残", fuluNum = XmlHelp.XmlToIntArr1("11_4_0_0_0") });
            CastingLvupVODic.Add(20, new CastingLvupVO() { Key = 20, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("345000"), rmb = 120, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("11_5_0_0_0") });
            CastingLvupVODic.Add(21, new CastingLvupVO() { Key = 21, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("395000"), rmb = 130, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("11_6_0_0_0") });
            CastingLvupVODic.Add(22, new CastingLvupVO() { Key = 22, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("445000"), rmb = 140, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("11_7_0_0_0") });
            CastingLvupVODic.Add(23, new CastingLvupVO() { Key = 23, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("500000"), rmb = 150, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("11_8_0_0_0") });
            CastingLvupVODic.Add(24, new CastingLvupVO() { Key = 24, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("600000"), rmb = 160, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("11_9_0_0_0") });
            // UnlockFunction is non-empty only at levels 3, 6, 8, 9, 11, 17, 19, 25, 27, 33 and
            // 35, and is an empty string on every other row. Code reading it should treat the
            // empty string as "nothing new at this level".
            CastingLvupVODic.Add(25, new CastingLvupVO() { Key = 25, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("700000"), rmb = 170, UnlockFunction = "地阶符箓(暂未开放)", fuluNum = XmlHelp.XmlToIntArr1("11_9_0_0_0") });
            CastingLvupVODic.Add(26, new CastingLvupVO() { Key = 26, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("800000"), rmb = 180, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("11_10_0_0_0") });
            CastingLvupVODic.Add(27, new CastingLvupVO() { Key = 27, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("900000"), rmb = 190, UnlockFunction = "法宝·伪", fuluNum = XmlHelp.XmlToIntArr1("11_10_0_0_0") });
            CastingLvupVODic.Add(28, new CastingLvupVO() { Key = 28, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("1000000"), rmb = 200, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("11_11_0_0_0") });
            // The second slot has settled at 11 by level 28. Here the third slot starts counting,
            // in the same way the second slot did after the first stopped.
            CastingLvupVODic.Add(29, new CastingLvupVO() { Key = 29, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("1100000"), rmb = 220, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("11_11_1_0_0") });
            CastingLvupVODic.Add(30, new CastingLvupVO() { Key = 30, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("1200000"), rmb = 250, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("11_11_1_0_0") });
            CastingLvupVODic.Add(31, new CastingLvupVO() { Key = 31, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("1300000"), rmb = 280, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("11_11_2_0_0") });
            CastingLvupVODic.Add(32, new CastingLvupVO() { Key = 32, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("1400000"), rmb = 310, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("11_11_3_0_0") });
            CastingLvupVODic.Add(33, new CastingLvupVO() { Key = 33, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("1500000"), rmb = 340, UnlockFunction = "天阶符箓(暂未开放)", fuluNum = XmlHelp.XmlToIntArr1("11_11_4_0_0") });
            CastingLvupVODic.Add(34, new CastingLvupVO() { Key = 34, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("1600000"), rmb = 370, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("11_11_5_0_0") });
            CastingLvupVODic.Add(35, new CastingLvupVO() { Key = 35, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("1700000"), rmb = 400, UnlockFunction = "法宝·真", fuluNum = XmlHelp.XmlToIntArr1("11_11_6_0_0") });
            CastingLvupVODic.Add(36, new CastingLvupVO() { Key = 36, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("1800000"), rmb = 450, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("11_11_6_0_0") });
            CastingLvupVODic.Add(37, new CastingLvupVO() { Key = 37, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("1900000"), rmb = 500, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("11_11_7_0_0") });
            // The third slot has settled at 7 by level 37, so from this row the fourth slot starts
            // rising, reaching 7 by level 46.
            CastingLvupVODic.Add(38, new CastingLvupVO() { Key = 38, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("2000000"), rmb = 550, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("11_11_7_1_0") });
            CastingLvupVODic.Add(39, new CastingLvupVO() { Key = 39, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("2100000"), rmb = 600, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("11_11_7_2_0") });
            CastingLvupVODic.Add(40, new CastingLvupVO() { Key = 40, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("2200000"), rmb = 650, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("11_11_7_2_0") });
            CastingLvupVODic.Add(41, new CastingLvupVO() { Key = 41, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("2300000"), rmb = 700, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("11_11_7_3_0") });
            CastingLvupVODic.Add(42, new CastingLvupVO() { Key = 42, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("2400000"), rmb = 750, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("11_11_7_4_0") });
            CastingLvupVODic.Add(43, new CastingLvupVO() { Key = 43, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("2500000"), rmb = 800, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("11_11_7_5_0") });
            CastingLvupVODic.Add(44, new CastingLvupVO() { Key = 44, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("2600000"), rmb = 850, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("11_11_7_6_0") });
            CastingLvupVODic.Add(45, new CastingLvupVO() { Key = 45, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("2800000"), rmb = 900, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("11_11_7_6_0") });
            CastingLvupVODic.Add(46, new CastingLvupVO() { Key = 46, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("3000000"), rmb = 950, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("11_11_7_7_0") });
            // rmb climbs with level up to 1000 here and then stays at 1000 for levels 48 to 50.
            // Only the fifth fuluNum slot still changes across these rows, going 1, then 4, then
            // 5, then 5.
            CastingLvupVODic.Add(47, new CastingLvupVO() { Key = 47, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("3200000"), rmb = 1000, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("11_11_7_7_1") });
            CastingLvupVODic.Add(48, new CastingLvupVO() { Key = 48, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("3400000"), rmb = 1000, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("11_11_7_7_4") });
            CastingLvupVODic.Add(49, new CastingLvupVO() { Key = 49, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("3600000"), rmb = 1000, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("11_11_7_7_5") });
            // Level 50 is the highest key added. The method adds nothing beyond it, so a lookup
            // for any higher level finds no row.
            CastingLvupVODic.Add(50, new CastingLvupVO() { Key = 50, proIdArr = XmlHelp.XmlToIntArr1("101001"), proNumArr = XmlHelp.XmlToIntArr1("3800000"), rmb = 1000, UnlockFunction = "", fuluNum = XmlHelp.XmlToIntArr1("11_11_7_7_5") });
			// Runs only after all the Add calls above have succeeded. A duplicate key, including
			// one caused by djNum, skips this message.
			DebugTest.Print("加载配置CastingLvupVO");
		}
    }
}
