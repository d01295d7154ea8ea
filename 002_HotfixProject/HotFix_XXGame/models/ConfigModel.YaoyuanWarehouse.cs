/*
 * Fills ConfigModel's YaoyuanWhLvupVODic with 210 fixed YaoyuanWhLvupVO rows, each added under the
 * same value as its Key field. The rows form seven groups by lineId, 1 to 7. Each group has 30
 * rows with pro_lv counting up from 1 to 30, except that the tenth row of each group takes its
 * pro_lv from djNum. For every row with a literal key, Key = (lineId − 1) × 30 + pro_lv. proNumArr
 * and rmb follow one shared ladder by pro_lv in all seven groups, so only res differs between
 * groups. lineIds 2 and 3, 4 and 5, and 6 and 7 share identical res columns.
 */
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.models
{
	public partial class ConfigModel : ILRuntimeMVCS.MVCSModel
	{
			/// <summary>
			/// Every row is built with an object initializer and passed straight to Add, in the
			/// order the groups are listed. Nothing is cleared or checked first. Calling the method
			/// a second time, or finding any key already present, repeats a key; with a Dictionary
			/// that Add throws ArgumentException and stops the method part way. Each proNumArr is
			/// produced at load time by XmlHelp.XmlToIntArr1 from a string. The '_' passed with it
			/// never occurs in these strings, so each string holds a single number.
			/// </summary>
			public void InitData_YaoyuanWhLvupVO() {
			// Key 1 opens lineId 1 at pro_lv 1. In every group the first row has proNumArr from
			// "0" and rmb 0. Only res differs: 10000 here, 5000 for lineIds 2 and 3, 2000 for
			// lineIds 4 and 5, and 1000 for lineIds 6 and 7.
			YaoyuanWhLvupVODic.Add(1,new YaoyuanWhLvupVO() {
			Key = 1,
			lineId = 1,
			pro_lv = 1,
			res = 10000,
			proNumArr = XmlHelp.XmlToIntArr1("0",'_'),
			rmb = 0
			});
			// The proNumArr string "1000" and rmb 2 recur at pro_lv 2 of every group. Here res
			// doubles from 10000 to 20000. lineIds 2 and 3 also double (5000 to 10000), lineIds 4
			// and 5 go from 2000 to 5000, and lineIds 6 and 7 go from 1000 to 2000.
			YaoyuanWhLvupVODic.Add(2,new YaoyuanWhLvupVO() {
			Key = 2,
			lineId = 1,
			pro_lv = 2,
			res = 20000,
			proNumArr = XmlHelp.XmlToIntArr1("1000",'_'),
			rmb = 2
			});
			// lineId 1's res grows by 10000 per level for pro_lv 1 to 3 (10000, 20000, 30000). The
			// steps then widen: +20000 to pro_lv 4, +20000 to pro_lv 5, and +30000 to pro_lv 6.
			// The proNumArr strings form one ladder shared by all groups: 0, 1000, 3000, 5000,
			// 10000 and so on, up to 1500000 at pro_lv 30.
			YaoyuanWhLvupVODic.Add(3,new YaoyuanWhLvupVO() {
			Key = 3,
			lineId = 1,
			pro_lv = 3,
			res = 30000,
			proNumArr = XmlHelp.XmlToIntArr1("3000",'_'),
			rmb = 5
			});
			// rmb here comes from djNum rather than a literal, as it does in the pro_lv 4 row of
			// every group (keys 4, 34, 64, 94, 124, 154 and 184). Changing djNum therefore changes
			// rmb in those seven rows at once. It also changes the pro_lv of each group's tenth
			// row and the key of the row added after Key 9.
			YaoyuanWhLvupVODic.Add(4,new YaoyuanWhLvupVO() {
			Key = 4,
			lineId = 1,
			pro_lv = 4,
			res = 50000,
			proNumArr = XmlHelp.XmlToIntArr1("5000",'_'),
			rmb = djNum
			});
			// With rmb 20 at pro_lv 5, the rmb ladder for pro_lv 1 to 5 reads 0, 2, 5, djNum, 20
			// in every group. pro_lv 5 is also where the proNumArr value doubles, from 5000 to
			// 10000.
			YaoyuanWhLvupVODic.Add(5,new YaoyuanWhLvupVO() {
			Key = 5,
			lineId = 1,
			pro_lv = 5,
			res = 70000,
			proNumArr = XmlHelp.XmlToIntArr1("10000",'_'),
			rmb = 20
			});
			YaoyuanWhLvupVODic.Add(6,new YaoyuanWhLvupVO() {
			Key = 6,
			lineId = 1,
			pro_lv = 6,
			res = 100000,
			proNumArr = XmlHelp.XmlToIntArr1("15000",'_'),
			rmb = 30
			});
			// Worked check of the key rule: Key 7 = (1 − 1) × 30 + 7. The same rule gives 37, 67,
			// 97, 127, 157 and 187 for pro_lv 7 in lineIds 2 to 7. Each of those rows also carries
			// proNumArr "20000" and rmb 35.
			YaoyuanWhLvupVODic.Add(7,new YaoyuanWhLvupVO() {
			Key = 7,
			lineId = 1,
			pro_lv = 7,
			res = 140000,
			proNumArr = XmlHelp.XmlToIntArr1("20000",'_'),
			rmb = 35
			});
			YaoyuanWhLvupVODic.Add(8,new YaoyuanWhLvupVO() {
			Key = 8,
			lineId = 1,
			pro_lv = 8,
			res = 180000,
			proNumArr = XmlHelp.XmlToIntArr1("25000",'_'),
			rmb = 45
			});
			// Key 9 is the last literal key before the row keyed by djNum. Literal keys resume at
			// 11 below, so within lineId 1 keys 1 to 9 and 11 to 30 are fixed.
			YaoyuanWhLvupVODic.Add(9,new YaoyuanWhLvupVO() {
			Key = 9,
			lineId = 1,
			pro_lv = 9,
			res = 230000,
			proNumArr = XmlHelp.XmlToIntArr1("30000",'_'),
			rmb = 50
			});
			// The Add key, the Key field and pro_lv all use djNum here, so Key and the dictionary
			// key stay equal to each other whatever djNum holds. If djNum matched any literal key
			// in this method, two Add calls would use the same key. In the other six groups the
			// tenth row keeps a literal Key (40, 70, 100, 130, 160, 190), and only its pro_lv
			// follows djNum.
			YaoyuanWhLvupVODic.Add(djNum,new YaoyuanWhLvupVO() {
			Key = djNum,
			lineId = 1,
			pro_lv = djNum,
			res = 300000,
			proNumArr = XmlHelp.XmlToIntArr1("40000",'_'),
			rmb = 55
			});
			// lineId 1's res is 300000 at the row above and 380000 here. rmb keeps rising by 5 per
			// level, from 55 at the tenth row to 100 at pro_lv 19; the same holds in every group.
			YaoyuanWhLvupVODic.Add(11,new YaoyuanWhLvupVO() {
			Key = 11,
			lineId = 1,
			pro_lv = 11,
			res = 380000,
			proNumArr = XmlHelp.XmlToIntArr1("45000",'_'),
			rmb = 60
			});
			// res jumps by 200000 here, from 380000 to 580000, the largest step in lineId 1 so
			// far. It then rises by 120000, 150000 and 150000 to reach 1000000 at pro_lv 15.
			// proNumArr moves from "45000" to "60000".
			YaoyuanWhLvupVODic.Add(12,new YaoyuanWhLvupVO() {
			Key = 12,
			lineId = 1,
			pro_lv = 12,
			res = 580000,
			proNumArr = XmlHelp.XmlToIntArr1("60000",'_'),
			rmb = 65
			});
			YaoyuanWhLvupVODic.Add(13,new YaoyuanWhLvupVO() {
			Key = 13,
			lineId = 1,
			pro_lv = 13,
			res = 700000,
			proNumArr = XmlHelp.XmlToIntArr1("80000",'_'),
			rmb = 70
			});
			YaoyuanWhLvupVODic.Add(14,new YaoyuanWhLvupVO() {
			Key = 14,
			lineId = 1,
			pro_lv = 14,
			res = 850000,
			proNumArr = XmlHelp.XmlToIntArr1("105000",'_'),
			rmb = 75
			});
			// At pro_lv 15, lineId 1's res is 1000000, ten times its pro_lv 6 value of 100000. The
			// same pro_lv gives 120000 in lineIds 2 and 3, 60000 in lineIds 4 and 5, and 30000 in
			// lineIds 6 and 7.
			YaoyuanWhLvupVODic.Add(15,new YaoyuanWhLvupVO() {
			Key = 15,
			lineId = 1,
			pro_lv = 15,
			res = 1000000,
			proNumArr = XmlHelp.XmlToIntArr1("130000",'_'),
			rmb = 80
			});
			YaoyuanWhLvupVODic.Add(16,new YaoyuanWhLvupVO() {
			Key = 16,
			lineId = 1,
			pro_lv = 16,
			res = 1200000,
			proNumArr = XmlHelp.XmlToIntArr1("160000",'_'),
			rmb = 85
			});
			YaoyuanWhLvupVODic.Add(17,new YaoyuanWhLvupVO() {
			Key = 17,
			lineId = 1,
			pro_lv = 17,
			res = 1400000,
			proNumArr = XmlHelp.XmlToIntArr1("205000",'_'),
			rmb = 90
			});
			YaoyuanWhLvupVODic.Add(18,new YaoyuanWhLvupVO() {
			Key = 18,
			lineId = 1,
			pro_lv = 18,
			res = 1600000,
			proNumArr = XmlHelp.XmlToIntArr1("245000",'_'),
			rmb = 95
			});
			YaoyuanWhLvupVODic.Add(19,new YaoyuanWhLvupVO() {
			Key = 19,
			lineId = 1,
			pro_lv = 19,
			res = 1800000,
			proNumArr = XmlHelp.XmlToIntArr1("295000",'_'),
			rmb = 100
			});
			// At pro_lv 20, rmb rises by 20 (100 to 120) instead of 5. From here to pro_lv 28 it
			// grows by 10 per level in every group. lineId 1's res reaches 2000000 after rising by
			// 200000 per level from pro_lv 15 to 20.
			YaoyuanWhLvupVODic.Add(20,new YaoyuanWhLvupVO() {
			Key = 20,
			lineId = 1,
			pro_lv = 20,
			res = 2000000,
			proNumArr = XmlHelp.XmlToIntArr1("345000",'_'),
			rmb = 120
			});
			// From pro_lv 20 to 30, lineId 1's res rises by a fixed 300000 per level: 2300000
			// here, then 2600000, 2900000 and so on to 5000000. proNumArr moves by 50000 per level
			// from pro_lv 19 to 22 (295000, 345000, 395000, 445000). It then steps by 55000, and
			// after that by 100000.
			YaoyuanWhLvupVODic.Add(21,new YaoyuanWhLvupVO() {
			Key = 21,
			lineId = 1,
			pro_lv = 21,
			res = 2300000,
			proNumArr = XmlHelp.XmlToIntArr1("395000",'_'),
			rmb = 130
			});
			YaoyuanWhLvupVODic.Add(22,new YaoyuanWhLvupVO() {
			Key = 22,
			lineId = 1,
			pro_lv = 22,
			res = 2600000,
			proNumArr = XmlHelp.XmlToIntArr1("445000",'_'),
			rmb = 140
			});
			YaoyuanWhLvupVODic.Add(23,new YaoyuanWhLvupVO() {
			Key = 23,
			lineId = 1,
			pro_lv = 23,
			res = 2900000,
			proNumArr = XmlHelp.XmlToIntArr1("500000",'_'),
			rmb = 150
			});
			YaoyuanWhLvupVODic.Add(24,new YaoyuanWhLvupVO() {
			Key = 24,
			lineId = 1,
			pro_lv = 24,
			res = 3200000,
			proNumArr = XmlHelp.XmlToIntArr1("600000",'_'),
			rmb = 160
			});
			YaoyuanWhLvupVODic.Add(25,new YaoyuanWhLvupVO() {
			Key = 25,
			lineId = 1,
			pro_lv = 25,
			res = 3500000,
			proNumArr = XmlHelp.XmlToIntArr1("700000",'_'),
			rmb = 170
			});
			YaoyuanWhLvupVODic.Add(26,new YaoyuanWhLvupVO() {
			Key = 26,
			lineId = 1,
			pro_lv = 26,
			res = 3800000,
			proNumArr = XmlHelp.XmlToIntArr1("800000",'_'),
			rmb = 180
			});
			YaoyuanWhLvupVODic.Add(27,new YaoyuanWhLvupVO() {
			Key = 27,
			lineId = 1,
			pro_lv = 27,
			res = 4100000,
			proNumArr = XmlHelp.XmlToIntArr1("900000",'_'),
			rmb = 190
			});
			// rmb reaches 200 at pro_lv 28 and stays at 200 for pro_lv 29 and 30 in every group.
			// The top three levels therefore differ only in res and in proNumArr (1000000,
			// 1200000, 1500000).
			YaoyuanWhLvupVODic.Add(28,new YaoyuanWhLvupVO() {
			Key = 28,
			lineId = 1,
			pro_lv = 28,
			res = 4400000,
			proNumArr = XmlHelp.XmlToIntArr1("1000000",'_'),
			rmb = 200
			});
			YaoyuanWhLvupVODic.Add(29,new YaoyuanWhLvupVO() {
			Key = 29,
			lineId = 1,
			pro_lv = 29,
			res = 4700000,
			proNumArr = XmlHelp.XmlToIntArr1("1200000",'_'),
			rmb = 200
			});
			// Key 30 closes lineId 1 with the largest res in the table, 5000000. Its proNumArr
			// string "1500000" is the largest, and every group shares it at pro_lv 30. The next
			// Add switches to lineId 2.
			YaoyuanWhLvupVODic.Add(30,new YaoyuanWhLvupVO() {
			Key = 30,
			lineId = 1,
			pro_lv = 30,
			res = 5000000,
			proNumArr = XmlHelp.XmlToIntArr1("1500000",'_'),
			rmb = 200
			});
			// Key 31 begins lineId 2: (2 − 1) × 30 + 1 = 31. lineIds 2 and 3 share one res column.
			// It starts here at 5000, half of lineId 1's first value, and rises by 5000 per level
			// to 45000 at pro_lv 9.
			YaoyuanWhLvupVODic.Add(31,new YaoyuanWhLvupVO() {
			Key = 31,
			lineId = 2,
			pro_lv = 1,
			res = 5000,
			proNumArr = XmlHelp.XmlToIntArr1("0",'_'),
			rmb = 0
			});
			YaoyuanWhLvupVODic.Add(32,new YaoyuanWhLvupVO() {
			Key = 32,
			lineId = 2,
			pro_lv = 2,
			res = 10000,
			proNumArr = XmlHelp.XmlToIntArr1("1000",'_'),
			rmb = 2
			});
			YaoyuanWhLvupVODic.Add(33,new YaoyuanWhLvupVO() {
			Key = 33,
			lineId = 2,
			pro_lv = 3,
			res = 15000,
			proNumArr = XmlHelp.XmlToIntArr1("3000",'_'),
			rmb = 5
			});
			// Key 34 = (2 − 1) × 30 + 4. Like every pro_lv 4 row, its rmb comes from djNum while
			// res stays a literal, here 20000.
			YaoyuanWhLvupVODic.Add(34,new YaoyuanWhLvupVO() {
			Key = 34,
			lineId = 2,
			pro_lv = 4,
			res = 20000,
			proNumArr = XmlHelp.XmlToIntArr1("5000",'_'),
			rmb = djNum
			});
			YaoyuanWhLvupVODic.Add(35,new YaoyuanWhLvupVO() {
			Key = 35,
			lineId = 2,
			pro_lv = 5,
			res = 25000,
			proNumArr = XmlHelp.XmlToIntArr1("10000",'_'),
			rmb = 20
			});
			YaoyuanWhLvupVODic.Add(36,new YaoyuanWhLvupVO() {
			Key = 36,
			lineId = 2,
			pro_lv = 6,
			res = 30000,
			proNumArr = XmlHelp.XmlToIntArr1("15000",'_'),
			rmb = 30
			});
			// Key 37 has res 35000, still on lineId 2's 5000-per-level climb. Its proNumArr
			// "20000" and rmb 35 match Key 7 in lineId 1.
			YaoyuanWhLvupVODic.Add(37,new YaoyuanWhLvupVO() {
			Key = 37,
			lineId = 2,
			pro_lv = 7,
			res = 35000,
			proNumArr = XmlHelp.XmlToIntArr1("20000",'_'),
			rmb = 35
			});
			YaoyuanWhLvupVODic.Add(38,new YaoyuanWhLvupVO() {
			Key = 38,
			lineId = 2,
			pro_lv = 8,
			res = 40000,
			proNumArr = XmlHelp.XmlToIntArr1("25000",'_'),
			rmb = 45
			});
			YaoyuanWhLvupVODic.Add(39,new YaoyuanWhLvupVO() {
			Key = 39,
			lineId = 2,
			pro_lv = 9,
			res = 45000,
			proNumArr = XmlHelp.XmlToIntArr1("30000",'_'),
			rmb = 50
			});
			// Key 40 is lineId 2's tenth row. It keeps a literal key, and its pro_lv follows
			// djNum. res steps by 5000 into it (45000 to 50000), then by 10000 per level up to
			// 80000 at pro_lv 13.
			YaoyuanWhLvupVODic.Add(40,new YaoyuanWhLvupVO() {
			Key = 40,
			lineId = 2,
			pro_lv = djNum,
			res = 50000,
			proNumArr = XmlHelp.XmlToIntArr1("40000",'_'),
			rmb = 55
			});
			YaoyuanWhLvupVODic.Add(41,new YaoyuanWhLvupVO() {
			Key = 41,
			lineId = 2,
			pro_lv = 11,
			res = 60000,
			proNumArr = XmlHelp.XmlToIntArr1("45000",'_'),
			rmb = 60
			});
			YaoyuanWhLvupVODic.Add(42,new YaoyuanWhLvupVO() {
			Key = 42,
			lineId = 2,
			pro_lv = 12,
			res = 70000,
			proNumArr = XmlHelp.XmlToIntArr1("60000",'_'),
			rmb = 65
			});
			YaoyuanWhLvupVODic.Add(43,new YaoyuanWhLvupVO() {
			Key = 43,
			lineId = 2,
			pro_lv = 13,
			res = 80000,
			proNumArr = XmlHelp.XmlToIntArr1("80000",'_'),
			rmb = 70
			});
			// lineId 2's res steps by 20000 here (80000 to 100000), then by 20000 to 120000 and by
			// 30000 to 150000. From pro_lv 17 to 21 it adds 50000 per level, 200000 through
			// 400000.
			YaoyuanWhLvupVODic.Add(44,new YaoyuanWhLvupVO() {
			Key = 44,
			lineId = 2,
			pro_lv = 14,
			res = 100000,
			proNumArr = XmlHelp.XmlToIntArr1("105000",'_'),
			rmb = 75
			});
			YaoyuanWhLvupVODic.Add(45,new YaoyuanWhLvupVO() {
			Key = 45,
			lineId = 2,
			pro_lv = 15,
			res = 120000,
			proNumArr = XmlHelp.XmlToIntArr1("130000",'_'),
			rmb = 80
			});
			YaoyuanWhLvupVODic.Add(46,new YaoyuanWhLvupVO() {
			Key = 46,
			lineId = 2,
			pro_lv = 16,
			res = 150000,
			proNumArr = XmlHelp.XmlToIntArr1("160000",'_'),
			rmb = 85
			});
			YaoyuanWhLvupVODic.Add(47,new YaoyuanWhLvupVO() {
			Key = 47,
			lineId = 2,
			pro_lv = 17,
			res = 200000,
			proNumArr = XmlHelp.XmlToIntArr1("205000",'_'),
			rmb = 90
			});
			YaoyuanWhLvupVODic.Add(48,new YaoyuanWhLvupVO() {
			Key = 48,
			lineId = 2,
			pro_lv = 18,
			res = 250000,
			proNumArr = XmlHelp.XmlToIntArr1("245000",'_'),
			rmb = 95
			});
			// Key 49 = (2 − 1) × 30 + 19, with res 300000. Its proNumArr "295000" and rmb 100 are
			// the same as Key 19, whose res is 1800000.
			YaoyuanWhLvupVODic.Add(49,new YaoyuanWhLvupVO() {
			Key = 49,
			lineId = 2,
			pro_lv = 19,
			res = 300000,
			proNumArr = XmlHelp.XmlToIntArr1("295000",'_'),
			rmb = 100
			});
			YaoyuanWhLvupVODic.Add(50,new YaoyuanWhLvupVO() {
			Key = 50,
			lineId = 2,
			pro_lv = 20,
			res = 350000,
			proNumArr = XmlHelp.XmlToIntArr1("345000",'_'),
			rmb = 120
			});
			YaoyuanWhLvupVODic.Add(51,new YaoyuanWhLvupVO() {
			Key = 51,
			lineId = 2,
			pro_lv = 21,
			res = 400000,
			proNumArr = XmlHelp.XmlToIntArr1("395000",'_'),
			rmb = 130
			});
			// From pro_lv 22 to 27, lineId 2 adds 100000 per level (500000 up to 1000000). The
			// last three levels are 1150000, 1300000 and 1500000, steps of 150000, 150000 and
			// 200000.
			YaoyuanWhLvupVODic.Add(52,new YaoyuanWhLvupVO() {
			Key = 52,
			lineId = 2,
			pro_lv = 22,
			res = 500000,
			proNumArr = XmlHelp.XmlToIntArr1("445000",'_'),
			rmb = 140
			});
			YaoyuanWhLvupVODic.Add(53,new YaoyuanWhLvupVO() {
			Key = 53,
			lineId = 2,
			pro_lv = 23,
			res = 600000,
			proNumArr = XmlHelp.XmlToIntArr1("500000",'_'),
			rmb = 150
			});
			YaoyuanWhLvupVODic.Add(54,new YaoyuanWhLvupVO() {
			Key = 54,
			lineId = 2,
			pro_lv = 24,
			res = 700000,
			proNumArr = XmlHelp.XmlToIntArr1("600000",'_'),
			rmb = 160
			});
			YaoyuanWhLvupVODic.Add(55,new YaoyuanWhLvupVO() {
			Key = 55,
			lineId = 2,
			pro_lv = 25,
			res = 800000,
			proNumArr = XmlHelp.XmlToIntArr1("700000",'_'),
			rmb = 170
			});
			YaoyuanWhLvupVODic.Add(56,new YaoyuanWhLvupVO() {
			Key = 56,
			lineId = 2,
			pro_lv = 26,
			res = 900000,
			proNumArr = XmlHelp.XmlToIntArr1("800000",'_'),
			rmb = 180
			});
			// Key 57 = (2 − 1) × 30 + 27. Its res of 1000000 equals lineId 1's res at pro_lv 15,
			// so groups reach the same res at quite different pro_lv values.
			YaoyuanWhLvupVODic.Add(57,new YaoyuanWhLvupVO() {
			Key = 57,
			lineId = 2,
			pro_lv = 27,
			res = 1000000,
			proNumArr = XmlHelp.XmlToIntArr1("900000",'_'),
			rmb = 190
			});
			YaoyuanWhLvupVODic.Add(58,new YaoyuanWhLvupVO() {
			Key = 58,
			lineId = 2,
			pro_lv = 28,
			res = 1150000,
			proNumArr = XmlHelp.XmlToIntArr1("1000000",'_'),
			rmb = 200
			});
			YaoyuanWhLvupVODic.Add(59,new YaoyuanWhLvupVO() {
			Key = 59,
			lineId = 2,
			pro_lv = 29,
			res = 1300000,
			proNumArr = XmlHelp.XmlToIntArr1("1200000",'_'),
			rmb = 200
			});
			// Key 60 closes lineId 2 at res 1500000, the same number as its proNumArr string.
			// lineId 1 has res 5000000 at this level.
			YaoyuanWhLvupVODic.Add(60,new YaoyuanWhLvupVO() {
			Key = 60,
			lineId = 2,
			pro_lv = 30,
			res = 1500000,
			proNumArr = XmlHelp.XmlToIntArr1("1500000",'_'),
			rmb = 200
			});
			// Key 61 = (3 − 1) × 30 + 1 starts lineId 3. Every res, proNumArr and rmb from here to
			// Key 90 equals the row 30 keys earlier in lineId 2; only Key and lineId differ. Each
			// row is its own literal, so editing one group leaves the other as it was.
			YaoyuanWhLvupVODic.Add(61,new YaoyuanWhLvupVO() {
			Key = 61,
			lineId = 3,
			pro_lv = 1,
			res = 5000,
			proNumArr = XmlHelp.XmlToIntArr1("0",'_'),
			rmb = 0
			});
			YaoyuanWhLvupVODic.Add(62,new YaoyuanWhLvupVO() {
			Key = 62,
			lineId = 3,
			pro_lv = 2,
			res = 10000,
			proNumArr = XmlHelp.XmlToIntArr1("1000",'_'),
			rmb = 2
			});
			YaoyuanWhLvupVODic.Add(63,new YaoyuanWhLvupVO() {
			Key = 63,
			lineId = 3,
			pro_lv = 3,
			res = 15000,
			proNumArr = XmlHelp.XmlToIntArr1("3000",'_'),
			rmb = 5
			});
			// Key 64 is lineId 3's pro_lv 4 row. Like Keys 4 and 34, its rmb comes from djNum.
			YaoyuanWhLvupVODic.Add(64,new YaoyuanWhLvupVO() {
			Key = 64,
			lineId = 3,
			pro_lv = 4,
			res = 20000,
			proNumArr = XmlHelp.XmlToIntArr1("5000",'_'),
			rmb = djNum
			});
			YaoyuanWhLvupVODic.Add(65,new YaoyuanWhLvupVO() {
			Key = 65,
			lineId = 3,
			pro_lv = 5,
			res = 25000,
			proNumArr = XmlHelp.XmlToIntArr1("10000",'_'),
			rmb = 20
			});
			YaoyuanWhLvupVODic.Add(66,new YaoyuanWhLvupVO() {
			Key = 66,
			lineId = 3,
			pro_lv = 6,
			res = 30000,
			proNumArr = XmlHelp.XmlToIntArr1("15000",'_'),
			rmb = 30
			});
			YaoyuanWhLvupVODic.Add(67,new YaoyuanWhLvupVO() {
			Key = 67,
			lineId = 3,
			pro_lv = 7,
			res = 35000,
			proNumArr = XmlHelp.XmlToIntArr1("20000",'_'),
			rmb = 35
			});
			YaoyuanWhLvupVODic.Add(68,new YaoyuanWhLvupVO() {
			Key = 68,
			lineId = 3,
			pro_lv = 8,
			res = 40000,
			proNumArr = XmlHelp.XmlToIntArr1("25000",'_'),
			rmb = 45
			});
			YaoyuanWhLvupVODic.Add(69,new YaoyuanWhLvupVO() {
			Key = 69,
			lineId = 3,
			pro_lv = 9,
			res = 45000,
			proNumArr = XmlHelp.XmlToIntArr1("30000",'_'),
			rmb = 50
			});
			// Key 70 is the tenth row of lineId 3. It keeps a literal key while pro_lv follows
			// djNum, and its res of 50000 matches Key 40.
			YaoyuanWhLvupVODic.Add(70,new YaoyuanWhLvupVO() {
			Key = 70,
			lineId = 3,
			pro_lv = djNum,
			res = 50000,
			proNumArr = XmlHelp.XmlToIntArr1("40000",'_'),
			rmb = 55
			});
			YaoyuanWhLvupVODic.Add(71,new YaoyuanWhLvupVO() {
			Key = 71,
			lineId = 3,
			pro_lv = 11,
			res = 60000,
			proNumArr = XmlHelp.XmlToIntArr1("45000",'_'),
			rmb = 60
			});
			// Key 72 = (3 − 1) × 30 + 12. Its res is 70000, 10000 above the row before, which
			// matches lineId 2's Key 42.
			YaoyuanWhLvupVODic.Add(72,new YaoyuanWhLvupVO() {
			Key = 72,
			lineId = 3,
			pro_lv = 12,
			res = 70000,
			proNumArr = XmlHelp.XmlToIntArr1("60000",'_'),
			rmb = 65
			});
			YaoyuanWhLvupVODic.Add(73,new YaoyuanWhLvupVO() {
			Key = 73,
			lineId = 3,
			pro_lv = 13,
			res = 80000,
			proNumArr = XmlHelp.XmlToIntArr1("80000",'_'),
			rmb = 70
			});
			YaoyuanWhLvupVODic.Add(74,new YaoyuanWhLvupVO() {
			Key = 74,
			lineId = 3,
			pro_lv = 14,
			res = 100000,
			proNumArr = XmlHelp.XmlToIntArr1("105000",'_'),
			rmb = 75
			});
			YaoyuanWhLvupVODic.Add(75,new YaoyuanWhLvupVO() {
			Key = 75,
			lineId = 3,
			pro_lv = 15,
			res = 120000,
			proNumArr = XmlHelp.XmlToIntArr1("130000",'_'),
			rmb = 80
			});
			YaoyuanWhLvupVODic.Add(76,new YaoyuanWhLvupVO() {
			Key = 76,
			lineId = 3,
			pro_lv = 16,
			res = 150000,
			proNumArr = XmlHelp.XmlToIntArr1("160000",'_'),
			rmb = 85
			});
			// Key 77 = (3 − 1) × 30 + 17. Its res 200000 and proNumArr "205000" are the same as
			// Key 47.
			YaoyuanWhLvupVODic.Add(77,new YaoyuanWhLvupVO() {
			Key = 77,
			lineId = 3,
			pro_lv = 17,
			res = 200000,
			proNumArr = XmlHelp.XmlToIntArr1("205000",'_'),
			rmb = 90
			});
			YaoyuanWhLvupVODic.Add(78,new YaoyuanWhLvupVO() {
			Key = 78,
			lineId = 3,
			pro_lv = 18,
			res = 250000,
			proNumArr = XmlHelp.XmlToIntArr1("245000",'_'),
			rmb = 95
			});
			YaoyuanWhLvupVODic.Add(79,new YaoyuanWhLvupVO() {
			Key = 79,
			lineId = 3,
			pro_lv = 19,
			res = 300000,
			proNumArr = XmlHelp.XmlToIntArr1("295000",'_'),
			rmb = 100
			});
			YaoyuanWhLvupVODic.Add(80,new YaoyuanWhLvupVO() {
			Key = 80,
			lineId = 3,
			pro_lv = 20,
			res = 350000,
			proNumArr = XmlHelp.XmlToIntArr1("345000",'_'),
			rmb = 120
			});
			// Key 81 sits on lineId 3's 50000-per-level run, with res 400000 at pro_lv 21. The
			// following rows switch to steps of 100000.
			YaoyuanWhLvupVODic.Add(81,new YaoyuanWhLvupVO() {
			Key = 81,
			lineId = 3,
			pro_lv = 21,
			res = 400000,
			proNumArr = XmlHelp.XmlToIntArr1("395000",'_'),
			rmb = 130
			});
			YaoyuanWhLvupVODic.Add(82,new YaoyuanWhLvupVO() {
			Key = 82,
			lineId = 3,
			pro_lv = 22,
			res = 500000,
			proNumArr = XmlHelp.XmlToIntArr1("445000",'_'),
			rmb = 140
			});
			YaoyuanWhLvupVODic.Add(83,new YaoyuanWhLvupVO() {
			Key = 83,
			lineId = 3,
			pro_lv = 23,
			res = 600000,
			proNumArr = XmlHelp.XmlToIntArr1("500000",'_'),
			rmb = 150
			});
			YaoyuanWhLvupVODic.Add(84,new YaoyuanWhLvupVO() {
			Key = 84,
			lineId = 3,
			pro_lv = 24,
			res = 700000,
			proNumArr = XmlHelp.XmlToIntArr1("600000",'_'),
			rmb = 160
			});
			YaoyuanWhLvupVODic.Add(85,new YaoyuanWhLvupVO() {
			Key = 85,
			lineId = 3,
			pro_lv = 25,
			res = 800000,
			proNumArr = XmlHelp.XmlToIntArr1("700000",'_'),
			rmb = 170
			});
			YaoyuanWhLvupVODic.Add(86,new YaoyuanWhLvupVO() {
			Key = 86,
			lineId = 3,
			pro_lv = 26,
			res = 900000,
			proNumArr = XmlHelp.XmlToIntArr1("800000",'_'),
			rmb = 180
			});
			YaoyuanWhLvupVODic.Add(87,new YaoyuanWhLvupVO() {
			Key = 87,
			lineId = 3,
			pro_lv = 27,
			res = 1000000,
			proNumArr = XmlHelp.XmlToIntArr1("900000",'_'),
			rmb = 190
			});
			// Key 88 repeats lineId 2's pro_lv 28 row (Key 58): res 1150000, proNumArr "1000000"
			// and rmb 200.
			YaoyuanWhLvupVODic.Add(88,new YaoyuanWhLvupVO() {
			Key = 88,
			lineId = 3,
			pro_lv = 28,
			res = 1150000,
			proNumArr = XmlHelp.XmlToIntArr1("1000000",'_'),
			rmb = 200
			});
			YaoyuanWhLvupVODic.Add(89,new YaoyuanWhLvupVO() {
			Key = 89,
			lineId = 3,
			pro_lv = 29,
			res = 1300000,
			proNumArr = XmlHelp.XmlToIntArr1("1200000",'_'),
			rmb = 200
			});
			// Key 90 closes lineId 3 at res 1500000. The next row begins lineId 4 at Key 91.
			YaoyuanWhLvupVODic.Add(90,new YaoyuanWhLvupVO() {
			Key = 90,
			lineId = 3,
			pro_lv = 30,
			res = 1500000,
			proNumArr = XmlHelp.XmlToIntArr1("1500000",'_'),
			rmb = 200
			});
			// Key 91 = (4 − 1) × 30 + 1. lineIds 4 and 5 share a res column that starts at 2000
			// and then 5000. It then grows by 2500 per level to 25000 at the tenth row.
			YaoyuanWhLvupVODic.Add(91,new YaoyuanWhLvupVO() {
			Key = 91,
			lineId = 4,
			pro_lv = 1,
			res = 2000,
			proNumArr = XmlHelp.XmlToIntArr1("0",'_'),
			rmb = 0
			});
			YaoyuanWhLvupVODic.Add(92,new YaoyuanWhLvupVO() {
			Key = 92,
			lineId = 4,
			pro_lv = 2,
			res = 5000,
			proNumArr = XmlHelp.XmlToIntArr1("1000",'_'),
			rmb = 2
			});
			YaoyuanWhLvupVODic.Add(93,new YaoyuanWhLvupVO() {
			Key = 93,
			lineId = 4,
			pro_lv = 3,
			res = 7500,
			proNumArr = XmlHelp.XmlToIntArr1("3000",'_'),
			rmb = 5
			});
			// Key 94 takes its rmb from djNum. Its res of 10000 is half of Key 34's 20000. At
			// every pro_lv from 2 to 30, lineId 4's res is exactly half of lineId 2's; only pro_lv
			// 1 differs (2000 against 5000).
			YaoyuanWhLvupVODic.Add(94,new YaoyuanWhLvupVO() {
			Key = 94,
			lineId = 4,
			pro_lv = 4,
			res = 10000,
			proNumArr = XmlHelp.XmlToIntArr1("5000",'_'),
			rmb = djNum
			});
			YaoyuanWhLvupVODic.Add(95,new YaoyuanWhLvupVO() {
			Key = 95,
			lineId = 4,
			pro_lv = 5,
			res = 12500,
			proNumArr = XmlHelp.XmlToIntArr1("10000",'_'),
			rmb = 20
			});
			YaoyuanWhLvupVODic.Add(96,new YaoyuanWhLvupVO() {
			Key = 96,
			lineId = 4,
			pro_lv = 6,
			res = 15000,
			proNumArr = XmlHelp.XmlToIntArr1("15000",'_'),
			rmb = 30
			});
			YaoyuanWhLvupVODic.Add(97,new YaoyuanWhLvupVO() {
			Key = 97,
			lineId = 4,
			pro_lv = 7,
			res = 17500,
			proNumArr = XmlHelp.XmlToIntArr1("20000",'_'),
			rmb = 35
			});
			YaoyuanWhLvupVODic.Add(98,new YaoyuanWhLvupVO() {
			Key = 98,
			lineId = 4,
			pro_lv = 8,
			res = 20000,
			proNumArr = XmlHelp.XmlToIntArr1("25000",'_'),
			rmb = 45
			});
			YaoyuanWhLvupVODic.Add(99,new YaoyuanWhLvupVO() {
			Key = 99,
			lineId = 4,
			pro_lv = 9,
			res = 22500,
			proNumArr = XmlHelp.XmlToIntArr1("30000",'_'),
			rmb = 50
			});
			// Key 100 is lineId 4's tenth row. Its res of 25000 is half of Key 40's 50000, and
			// pro_lv comes from djNum while the key stays literal.
			YaoyuanWhLvupVODic.Add(100,new YaoyuanWhLvupVO() {
			Key = 100,
			lineId = 4,
			pro_lv = djNum,
			res = 25000,
			proNumArr = XmlHelp.XmlToIntArr1("40000",'_'),
			rmb = 55
			});
			YaoyuanWhLvupVODic.Add(101,new YaoyuanWhLvupVO() {
			Key = 101,
			lineId = 4,
			pro_lv = 11,
			res = 30000,
			proNumArr = XmlHelp.XmlToIntArr1("45000",'_'),
			rmb = 60
			});
			YaoyuanWhLvupVODic.Add(102,new YaoyuanWhLvupVO() {
			Key = 102,
			lineId = 4,
			pro_lv = 12,
			res = 35000,
			proNumArr = XmlHelp.XmlToIntArr1("60000",'_'),
			rmb = 65
			});
			YaoyuanWhLvupVODic.Add(103,new YaoyuanWhLvupVO() {
			Key = 103,
			lineId = 4,
			pro_lv = 13,
			res = 40000,
			proNumArr = XmlHelp.XmlToIntArr1("80000",'_'),
			rmb = 70
			});
			// Key 104 = (4 − 1) × 30 + 14. res goes from 40000 to 50000 here, and then steps by
			// 10000 and 15000 to reach 75000 at Key 106. These steps are half of lineId 2's 20000
			// and 30000.
			YaoyuanWhLvupVODic.Add(104,new YaoyuanWhLvupVO() {
			Key = 104,
			lineId = 4,
			pro_lv = 14,
			res = 50000,
			proNumArr = XmlHelp.XmlToIntArr1("105000",'_'),
			rmb = 75
			});
			YaoyuanWhLvupVODic.Add(105,new YaoyuanWhLvupVO() {
			Key = 105,
			lineId = 4,
			pro_lv = 15,
			res = 60000,
			proNumArr = XmlHelp.XmlToIntArr1("130000",'_'),
			rmb = 80
			});
			YaoyuanWhLvupVODic.Add(106,new YaoyuanWhLvupVO() {
			Key = 106,
			lineId = 4,
			pro_lv = 16,
			res = 75000,
			proNumArr = XmlHelp.XmlToIntArr1("160000",'_'),
			rmb = 85
			});
			YaoyuanWhLvupVODic.Add(107,new YaoyuanWhLvupVO() {
			Key = 107,
			lineId = 4,
			pro_lv = 17,
			res = 100000,
			proNumArr = XmlHelp.XmlToIntArr1("205000",'_'),
			rmb = 90
			});
			YaoyuanWhLvupVODic.Add(108,new YaoyuanWhLvupVO() {
			Key = 108,
			lineId = 4,
			pro_lv = 18,
			res = 125000,
			proNumArr = XmlHelp.XmlToIntArr1("245000",'_'),
			rmb = 95
			});
			// Key 109 has res 150000 on lineId 4's run of 25000 per level, which goes from 100000
			// at pro_lv 17 to 200000 at pro_lv 21.
			YaoyuanWhLvupVODic.Add(109,new YaoyuanWhLvupVO() {
			Key = 109,
			lineId = 4,
			pro_lv = 19,
			res = 150000,
			proNumArr = XmlHelp.XmlToIntArr1("295000",'_'),
			rmb = 100
			});
			YaoyuanWhLvupVODic.Add(110,new YaoyuanWhLvupVO() {
			Key = 110,
			lineId = 4,
			pro_lv = 20,
			res = 175000,
			proNumArr = XmlHelp.XmlToIntArr1("345000",'_'),
			rmb = 120
			});
			YaoyuanWhLvupVODic.Add(111,new YaoyuanWhLvupVO() {
			Key = 111,
			lineId = 4,
			pro_lv = 21,
			res = 200000,
			proNumArr = XmlHelp.XmlToIntArr1("395000",'_'),
			rmb = 130
			});
			YaoyuanWhLvupVODic.Add(112,new YaoyuanWhLvupVO() {
			Key = 112,
			lineId = 4,
			pro_lv = 22,
			res = 250000,
			proNumArr = XmlHelp.XmlToIntArr1("445000",'_'),
			rmb = 140
			});
			YaoyuanWhLvupVODic.Add(113,new YaoyuanWhLvupVO() {
			Key = 113,
			lineId = 4,
			pro_lv = 23,
			res = 300000,
			proNumArr = XmlHelp.XmlToIntArr1("500000",'_'),
			rmb = 150
			});
			YaoyuanWhLvupVODic.Add(114,new YaoyuanWhLvupVO() {
			Key = 114,
			lineId = 4,
			pro_lv = 24,
			res = 350000,
			proNumArr = XmlHelp.XmlToIntArr1("600000",'_'),
			rmb = 160
			});
			YaoyuanWhLvupVODic.Add(115,new YaoyuanWhLvupVO() {
			Key = 115,
			lineId = 4,
			pro_lv = 25,
			res = 400000,
			proNumArr = XmlHelp.XmlToIntArr1("700000",'_'),
			rmb = 170
			});
			YaoyuanWhLvupVODic.Add(116,new YaoyuanWhLvupVO() {
			Key = 116,
			lineId = 4,
			pro_lv = 26,
			res = 450000,
			proNumArr = XmlHelp.XmlToIntArr1("800000",'_'),
			rmb = 180
			});
			YaoyuanWhLvupVODic.Add(117,new YaoyuanWhLvupVO() {
			Key = 117,
			lineId = 4,
			pro_lv = 27,
			res = 500000,
			proNumArr = XmlHelp.XmlToIntArr1("900000",'_'),
			rmb = 190
			});
			// Key 118 has res 575000, half of Key 58's 1150000. The final three levels of this
			// group are 575000, 650000 and 750000.
			YaoyuanWhLvupVODic.Add(118,new YaoyuanWhLvupVO() {
			Key = 118,
			lineId = 4,
			pro_lv = 28,
			res = 575000,
			proNumArr = XmlHelp.XmlToIntArr1("1000000",'_'),
			rmb = 200
			});
			YaoyuanWhLvupVODic.Add(119,new YaoyuanWhLvupVO() {
			Key = 119,
			lineId = 4,
			pro_lv = 29,
			res = 650000,
			proNumArr = XmlHelp.XmlToIntArr1("1200000",'_'),
			rmb = 200
			});
			// Key 120 closes lineId 4 at res 750000. Key 121 starts lineId 5.
			YaoyuanWhLvupVODic.Add(120,new YaoyuanWhLvupVO() {
			Key = 120,
			lineId = 4,
			pro_lv = 30,
			res = 750000,
			proNumArr = XmlHelp.XmlToIntArr1("1500000",'_'),
			rmb = 200
			});
			// Key 121 = (5 − 1) × 30 + 1. lineId 5 repeats lineId 4 row for row: every field
			// except Key and lineId equals the row 30 keys before.
			YaoyuanWhLvupVODic.Add(121,new YaoyuanWhLvupVO() {
			Key = 121,
			lineId = 5,
			pro_lv = 1,
			res = 2000,
			proNumArr = XmlHelp.XmlToIntArr1("0",'_'),
			rmb = 0
			});
			YaoyuanWhLvupVODic.Add(122,new YaoyuanWhLvupVO() {
			Key = 122,
			lineId = 5,
			pro_lv = 2,
			res = 5000,
			proNumArr = XmlHelp.XmlToIntArr1("1000",'_'),
			rmb = 2
			});
			YaoyuanWhLvupVODic.Add(123,new YaoyuanWhLvupVO() {
			Key = 123,
			lineId = 5,
			pro_lv = 3,
			res = 7500,
			proNumArr = XmlHelp.XmlToIntArr1("3000",'_'),
			rmb = 5
			});
			// Key 124 is lineId 5's pro_lv 4 row. Its rmb comes from djNum, and its res of 10000
			// matches Key 94.
			YaoyuanWhLvupVODic.Add(124,new YaoyuanWhLvupVO() {
			Key = 124,
			lineId = 5,
			pro_lv = 4,
			res = 10000,
			proNumArr = XmlHelp.XmlToIntArr1("5000",'_'),
			rmb = djNum
			});
			YaoyuanWhLvupVODic.Add(125,new YaoyuanWhLvupVO() {
			Key = 125,
			lineId = 5,
			pro_lv = 5,
			res = 12500,
			proNumArr = XmlHelp.XmlToIntArr1("10000",'_'),
			rmb = 20
			});
			YaoyuanWhLvupVODic.Add(126,new YaoyuanWhLvupVO() {
			Key = 126,
			lineId = 5,
			pro_lv = 6,
			res = 15000,
			proNumArr = XmlHelp.XmlToIntArr1("15000",'_'),
			rmb = 30
			});
			YaoyuanWhLvupVODic.Add(127,new YaoyuanWhLvupVO() {
			Key = 127,
			lineId = 5,
			pro_lv = 7,
			res = 17500,
			proNumArr = XmlHelp.XmlToIntArr1("20000",'_'),
			rmb = 35
			});
			YaoyuanWhLvupVODic.Add(128,new YaoyuanWhLvupVO() {
			Key = 128,
			lineId = 5,
			pro_lv = 8,
			res = 20000,
			proNumArr = XmlHelp.XmlToIntArr1("25000",'_'),
			rmb = 45
			});
			YaoyuanWhLvupVODic.Add(129,new YaoyuanWhLvupVO() {
			Key = 129,
			lineId = 5,
			pro_lv = 9,
			res = 22500,
			proNumArr = XmlHelp.XmlToIntArr1("30000",'_'),
			rmb = 50
			});
			// Key 130 is lineId 5's tenth row. Like Key 100, its pro_lv follows djNum and its res
			// is 25000.
			YaoyuanWhLvupVODic.Add(130,new YaoyuanWhLvupVO() {
			Key = 130,
			lineId = 5,
			pro_lv = djNum,
			res = 25000,
			proNumArr = XmlHelp.XmlToIntArr1("40000",'_'),
			rmb = 55
			});
			YaoyuanWhLvupVODic.Add(131,new YaoyuanWhLvupVO() {
			Key = 131,
			lineId = 5,
			pro_lv = 11,
			res = 30000,
			proNumArr = XmlHelp.XmlToIntArr1("45000",'_'),
			rmb = 60
			});
			YaoyuanWhLvupVODic.Add(132,new YaoyuanWhLvupVO() {
			Key = 132,
			lineId = 5,
			pro_lv = 12,
			res = 35000,
			proNumArr = XmlHelp.XmlToIntArr1("60000",'_'),
			rmb = 65
			});
			YaoyuanWhLvupVODic.Add(133,new YaoyuanWhLvupVO() {
			Key = 133,
			lineId = 5,
			pro_lv = 13,
			res = 40000,
			proNumArr = XmlHelp.XmlToIntArr1("80000",'_'),
			rmb = 70
			});
			YaoyuanWhLvupVODic.Add(134,new YaoyuanWhLvupVO() {
			Key = 134,
			lineId = 5,
			pro_lv = 14,
			res = 50000,
			proNumArr = XmlHelp.XmlToIntArr1("105000",'_'),
			rmb = 75
			});
			YaoyuanWhLvupVODic.Add(135,new YaoyuanWhLvupVO() {
			Key = 135,
			lineId = 5,
			pro_lv = 15,
			res = 60000,
			proNumArr = XmlHelp.XmlToIntArr1("130000",'_'),
			rmb = 80
			});
			YaoyuanWhLvupVODic.Add(136,new YaoyuanWhLvupVO() {
			Key = 136,
			lineId = 5,
			pro_lv = 16,
			res = 75000,
			proNumArr = XmlHelp.XmlToIntArr1("160000",'_'),
			rmb = 85
			});
			YaoyuanWhLvupVODic.Add(137,new YaoyuanWhLvupVO() {
			Key = 137,
			lineId = 5,
			pro_lv = 17,
			res = 100000,
			proNumArr = XmlHelp.XmlToIntArr1("205000",'_'),
			rmb = 90
			});
			YaoyuanWhLvupVODic.Add(138,new YaoyuanWhLvupVO() {
			Key = 138,
			lineId = 5,
			pro_lv = 18,
			res = 125000,
			proNumArr = XmlHelp.XmlToIntArr1("245000",'_'),
			rmb = 95
			});
			YaoyuanWhLvupVODic.Add(139,new YaoyuanWhLvupVO() {
			Key = 139,
			lineId = 5,
			pro_lv = 19,
			res = 150000,
			proNumArr = XmlHelp.XmlToIntArr1("295000",'_'),
			rmb = 100
			});
			YaoyuanWhLvupVODic.Add(140,new YaoyuanWhLvupVO() {
			Key = 140,
			lineId = 5,
			pro_lv = 20,
			res = 175000,
			proNumArr = XmlHelp.XmlToIntArr1("345000",'_'),
			rmb = 120
			});
			// Key 141 = (5 − 1) × 30 + 21. Its res of 200000 ends the 25000-per-level run, and the
			// next row steps by 50000.
			YaoyuanWhLvupVODic.Add(141,new YaoyuanWhLvupVO() {
			Key = 141,
			lineId = 5,
			pro_lv = 21,
			res = 200000,
			proNumArr = XmlHelp.XmlToIntArr1("395000",'_'),
			rmb = 130
			});
			YaoyuanWhLvupVODic.Add(142,new YaoyuanWhLvupVO() {
			Key = 142,
			lineId = 5,
			pro_lv = 22,
			res = 250000,
			proNumArr = XmlHelp.XmlToIntArr1("445000",'_'),
			rmb = 140
			});
			YaoyuanWhLvupVODic.Add(143,new YaoyuanWhLvupVO() {
			Key = 143,
			lineId = 5,
			pro_lv = 23,
			res = 300000,
			proNumArr = XmlHelp.XmlToIntArr1("500000",'_'),
			rmb = 150
			});
			YaoyuanWhLvupVODic.Add(144,new YaoyuanWhLvupVO() {
			Key = 144,
			lineId = 5,
			pro_lv = 24,
			res = 350000,
			proNumArr = XmlHelp.XmlToIntArr1("600000",'_'),
			rmb = 160
			});
			YaoyuanWhLvupVODic.Add(145,new YaoyuanWhLvupVO() {
			Key = 145,
			lineId = 5,
			pro_lv = 25,
			res = 400000,
			proNumArr = XmlHelp.XmlToIntArr1("700000",'_'),
			rmb = 170
			});
			YaoyuanWhLvupVODic.Add(146,new YaoyuanWhLvupVO() {
			Key = 146,
			lineId = 5,
			pro_lv = 26,
			res = 450000,
			proNumArr = XmlHelp.XmlToIntArr1("800000",'_'),
			rmb = 180
			});
			YaoyuanWhLvupVODic.Add(147,new YaoyuanWhLvupVO() {
			Key = 147,
			lineId = 5,
			pro_lv = 27,
			res = 500000,
			proNumArr = XmlHelp.XmlToIntArr1("900000",'_'),
			rmb = 190
			});
			YaoyuanWhLvupVODic.Add(148,new YaoyuanWhLvupVO() {
			Key = 148,
			lineId = 5,
			pro_lv = 28,
			res = 575000,
			proNumArr = XmlHelp.XmlToIntArr1("1000000",'_'),
			rmb = 200
			});
			YaoyuanWhLvupVODic.Add(149,new YaoyuanWhLvupVO() {
			Key = 149,
			lineId = 5,
			pro_lv = 29,
			res = 650000,
			proNumArr = XmlHelp.XmlToIntArr1("1200000",'_'),
			rmb = 200
			});
			// Key 150 closes lineId 5 at res 750000. After it comes the group with the smallest
			// res values.
			YaoyuanWhLvupVODic.Add(150,new YaoyuanWhLvupVO() {
			Key = 150,
			lineId = 5,
			pro_lv = 30,
			res = 750000,
			proNumArr = XmlHelp.XmlToIntArr1("1500000",'_'),
			rmb = 200
			});
			// Key 151 = (6 − 1) × 30 + 1. lineIds 6 and 7 share the lowest res column: 1000, 2000,
			// 4000, then 1000 more per level to 8000 at pro_lv 7. The next three values are 10000,
			// 11000 and 13000.
			YaoyuanWhLvupVODic.Add(151,new YaoyuanWhLvupVO() {
			Key = 151,
			lineId = 6,
			pro_lv = 1,
			res = 1000,
			proNumArr = XmlHelp.XmlToIntArr1("0",'_'),
			rmb = 0
			});
			YaoyuanWhLvupVODic.Add(152,new YaoyuanWhLvupVO() {
			Key = 152,
			lineId = 6,
			pro_lv = 2,
			res = 2000,
			proNumArr = XmlHelp.XmlToIntArr1("1000",'_'),
			rmb = 2
			});
			YaoyuanWhLvupVODic.Add(153,new YaoyuanWhLvupVO() {
			Key = 153,
			lineId = 6,
			pro_lv = 3,
			res = 4000,
			proNumArr = XmlHelp.XmlToIntArr1("3000",'_'),
			rmb = 5
			});
			// Key 154 takes its rmb from djNum. Its res of 5000 is the same number as its
			// proNumArr string "5000".
			YaoyuanWhLvupVODic.Add(154,new YaoyuanWhLvupVO() {
			Key = 154,
			lineId = 6,
			pro_lv = 4,
			res = 5000,
			proNumArr = XmlHelp.XmlToIntArr1("5000",'_'),
			rmb = djNum
			});
			YaoyuanWhLvupVODic.Add(155,new YaoyuanWhLvupVO() {
			Key = 155,
			lineId = 6,
			pro_lv = 5,
			res = 6000,
			proNumArr = XmlHelp.XmlToIntArr1("10000",'_'),
			rmb = 20
			});
			YaoyuanWhLvupVODic.Add(156,new YaoyuanWhLvupVO() {
			Key = 156,
			lineId = 6,
			pro_lv = 6,
			res = 7000,
			proNumArr = XmlHelp.XmlToIntArr1("15000",'_'),
			rmb = 30
			});
			YaoyuanWhLvupVODic.Add(157,new YaoyuanWhLvupVO() {
			Key = 157,
			lineId = 6,
			pro_lv = 7,
			res = 8000,
			proNumArr = XmlHelp.XmlToIntArr1("20000",'_'),
			rmb = 35
			});
			YaoyuanWhLvupVODic.Add(158,new YaoyuanWhLvupVO() {
			Key = 158,
			lineId = 6,
			pro_lv = 8,
			res = 10000,
			proNumArr = XmlHelp.XmlToIntArr1("25000",'_'),
			rmb = 45
			});
			YaoyuanWhLvupVODic.Add(159,new YaoyuanWhLvupVO() {
			Key = 159,
			lineId = 6,
			pro_lv = 9,
			res = 11000,
			proNumArr = XmlHelp.XmlToIntArr1("30000",'_'),
			rmb = 50
			});
			// Key 160 is lineId 6's tenth row, with res 13000. Its pro_lv follows djNum and its
			// key stays literal.
			YaoyuanWhLvupVODic.Add(160,new YaoyuanWhLvupVO() {
			Key = 160,
			lineId = 6,
			pro_lv = djNum,
			res = 13000,
			proNumArr = XmlHelp.XmlToIntArr1("40000",'_'),
			rmb = 55
			});
			YaoyuanWhLvupVODic.Add(161,new YaoyuanWhLvupVO() {
			Key = 161,
			lineId = 6,
			pro_lv = 11,
			res = 15000,
			proNumArr = XmlHelp.XmlToIntArr1("45000",'_'),
			rmb = 60
			});
			YaoyuanWhLvupVODic.Add(162,new YaoyuanWhLvupVO() {
			Key = 162,
			lineId = 6,
			pro_lv = 12,
			res = 18000,
			proNumArr = XmlHelp.XmlToIntArr1("60000",'_'),
			rmb = 65
			});
			YaoyuanWhLvupVODic.Add(163,new YaoyuanWhLvupVO() {
			Key = 163,
			lineId = 6,
			pro_lv = 13,
			res = 20000,
			proNumArr = XmlHelp.XmlToIntArr1("80000",'_'),
			rmb = 70
			});
			YaoyuanWhLvupVODic.Add(164,new YaoyuanWhLvupVO() {
			Key = 164,
			lineId = 6,
			pro_lv = 14,
			res = 25000,
			proNumArr = XmlHelp.XmlToIntArr1("105000",'_'),
			rmb = 75
			});
			YaoyuanWhLvupVODic.Add(165,new YaoyuanWhLvupVO() {
			Key = 165,
			lineId = 6,
			pro_lv = 15,
			res = 30000,
			proNumArr = XmlHelp.XmlToIntArr1("130000",'_'),
			rmb = 80
			});
			// Key 166 has res 38000. Over pro_lv 17 to 21, res runs 50000, 63000, 75000, 88000 and
			// 100000, in steps that alternate between 12000 and 13000.
			YaoyuanWhLvupVODic.Add(166,new YaoyuanWhLvupVO() {
			Key = 166,
			lineId = 6,
			pro_lv = 16,
			res = 38000,
			proNumArr = XmlHelp.XmlToIntArr1("160000",'_'),
			rmb = 85
			});
			YaoyuanWhLvupVODic.Add(167,new YaoyuanWhLvupVO() {
			Key = 167,
			lineId = 6,
			pro_lv = 17,
			res = 50000,
			proNumArr = XmlHelp.XmlToIntArr1("205000",'_'),
			rmb = 90
			});
			YaoyuanWhLvupVODic.Add(168,new YaoyuanWhLvupVO() {
			Key = 168,
			lineId = 6,
			pro_lv = 18,
			res = 63000,
			proNumArr = XmlHelp.XmlToIntArr1("245000",'_'),
			rmb = 95
			});
			// Key 169 = (6 − 1) × 30 + 19. Its res of 75000 is a quarter of Key 49's 300000,
			// although earlier rows in these groups do not keep that ratio.
			YaoyuanWhLvupVODic.Add(169,new YaoyuanWhLvupVO() {
			Key = 169,
			lineId = 6,
			pro_lv = 19,
			res = 75000,
			proNumArr = XmlHelp.XmlToIntArr1("295000",'_'),
			rmb = 100
			});
			YaoyuanWhLvupVODic.Add(170,new YaoyuanWhLvupVO() {
			Key = 170,
			lineId = 6,
			pro_lv = 20,
			res = 88000,
			proNumArr = XmlHelp.XmlToIntArr1("345000",'_'),
			rmb = 120
			});
			YaoyuanWhLvupVODic.Add(171,new YaoyuanWhLvupVO() {
			Key = 171,
			lineId = 6,
			pro_lv = 21,
			res = 100000,
			proNumArr = XmlHelp.XmlToIntArr1("395000",'_'),
			rmb = 130
			});
			// Key 172 raises res by 30000 (100000 to 130000). It is followed by steps of 20000,
			// 30000, 20000, 30000, 20000, 40000, 40000 and 50000, reaching 380000 at pro_lv 30.
			YaoyuanWhLvupVODic.Add(172,new YaoyuanWhLvupVO() {
			Key = 172,
			lineId = 6,
			pro_lv = 22,
			res = 130000,
			proNumArr = XmlHelp.XmlToIntArr1("445000",'_'),
			rmb = 140
			});
			YaoyuanWhLvupVODic.Add(173,new YaoyuanWhLvupVO() {
			Key = 173,
			lineId = 6,
			pro_lv = 23,
			res = 150000,
			proNumArr = XmlHelp.XmlToIntArr1("500000",'_'),
			rmb = 150
			});
			YaoyuanWhLvupVODic.Add(174,new YaoyuanWhLvupVO() {
			Key = 174,
			lineId = 6,
			pro_lv = 24,
			res = 180000,
			proNumArr = XmlHelp.XmlToIntArr1("600000",'_'),
			rmb = 160
			});
			YaoyuanWhLvupVODic.Add(175,new YaoyuanWhLvupVO() {
			Key = 175,
			lineId = 6,
			pro_lv = 25,
			res = 200000,
			proNumArr = XmlHelp.XmlToIntArr1("700000",'_'),
			rmb = 170
			});
			YaoyuanWhLvupVODic.Add(176,new YaoyuanWhLvupVO() {
			Key = 176,
			lineId = 6,
			pro_lv = 26,
			res = 230000,
			proNumArr = XmlHelp.XmlToIntArr1("800000",'_'),
			rmb = 180
			});
			YaoyuanWhLvupVODic.Add(177,new YaoyuanWhLvupVO() {
			Key = 177,
			lineId = 6,
			pro_lv = 27,
			res = 250000,
			proNumArr = XmlHelp.XmlToIntArr1("900000",'_'),
			rmb = 190
			});
			YaoyuanWhLvupVODic.Add(178,new YaoyuanWhLvupVO() {
			Key = 178,
			lineId = 6,
			pro_lv = 28,
			res = 290000,
			proNumArr = XmlHelp.XmlToIntArr1("1000000",'_'),
			rmb = 200
			});
			YaoyuanWhLvupVODic.Add(179,new YaoyuanWhLvupVO() {
			Key = 179,
			lineId = 6,
			pro_lv = 29,
			res = 330000,
			proNumArr = XmlHelp.XmlToIntArr1("1200000",'_'),
			rmb = 200
			});
			// Key 180 closes lineId 6 at res 380000, the lowest pro_lv 30 res of any group; Key
			// 210 has the same value.
			YaoyuanWhLvupVODic.Add(180,new YaoyuanWhLvupVO() {
			Key = 180,
			lineId = 6,
			pro_lv = 30,
			res = 380000,
			proNumArr = XmlHelp.XmlToIntArr1("1500000",'_'),
			rmb = 200
			});
			// Key 181 = (7 − 1) × 30 + 1 starts the last group. lineId 7 copies lineId 6 field for
			// field, apart from Key and lineId.
			YaoyuanWhLvupVODic.Add(181,new YaoyuanWhLvupVO() {
			Key = 181,
			lineId = 7,
			pro_lv = 1,
			res = 1000,
			proNumArr = XmlHelp.XmlToIntArr1("0",'_'),
			rmb = 0
			});
			YaoyuanWhLvupVODic.Add(182,new YaoyuanWhLvupVO() {
			Key = 182,
			lineId = 7,
			pro_lv = 2,
			res = 2000,
			proNumArr = XmlHelp.XmlToIntArr1("1000",'_'),
			rmb = 2
			});
			YaoyuanWhLvupVODic.Add(183,new YaoyuanWhLvupVO() {
			Key = 183,
			lineId = 7,
			pro_lv = 3,
			res = 4000,
			proNumArr = XmlHelp.XmlToIntArr1("3000",'_'),
			rmb = 5
			});
			// Key 184 is the seventh and last pro_lv 4 row, so djNum sets rmb in seven rows across
			// the table.
			YaoyuanWhLvupVODic.Add(184,new YaoyuanWhLvupVO() {
			Key = 184,
			lineId = 7,
			pro_lv = 4,
			res = 5000,
			proNumArr = XmlHelp.XmlToIntArr1("5000",'_'),
			rmb = djNum
			});
			YaoyuanWhLvupVODic.Add(185,new YaoyuanWhLvupVO() {
			Key = 185,
			lineId = 7,
			pro_lv = 5,
			res = 6000,
			proNumArr = XmlHelp.XmlToIntArr1("10000",'_'),
			rmb = 20
			});
			YaoyuanWhLvupVODic.Add(186,new YaoyuanWhLvupVO() {
			Key = 186,
			lineId = 7,
			pro_lv = 6,
			res = 7000,
			proNumArr = XmlHelp.XmlToIntArr1("15000",'_'),
			rmb = 30
			});
			YaoyuanWhLvupVODic.Add(187,new YaoyuanWhLvupVO() {
			Key = 187,
			lineId = 7,
			pro_lv = 7,
			res = 8000,
			proNumArr = XmlHelp.XmlToIntArr1("20000",'_'),
			rmb = 35
			});
			YaoyuanWhLvupVODic.Add(188,new YaoyuanWhLvupVO() {
			Key = 188,
			lineId = 7,
			pro_lv = 8,
			res = 10000,
			proNumArr = XmlHelp.XmlToIntArr1("25000",'_'),
			rmb = 45
			});
			YaoyuanWhLvupVODic.Add(189,new YaoyuanWhLvupVO() {
			Key = 189,
			lineId = 7,
			pro_lv = 9,
			res = 11000,
			proNumArr = XmlHelp.XmlToIntArr1("30000",'_'),
			rmb = 50
			});
			// Key 190 is the last row whose pro_lv comes from djNum. Together with Keys 40, 70,
			// 100, 130 and 160 and the row keyed by djNum, that makes seven such rows.
			YaoyuanWhLvupVODic.Add(190,new YaoyuanWhLvupVO() {
			Key = 190,
			lineId = 7,
			pro_lv = djNum,
			res = 13000,
			proNumArr = XmlHelp.XmlToIntArr1("40000",'_'),
			rmb = 55
			});
			YaoyuanWhLvupVODic.Add(191,new YaoyuanWhLvupVO() {
			Key = 191,
			lineId = 7,
			pro_lv = 11,
			res = 15000,
			proNumArr = XmlHelp.XmlToIntArr1("45000",'_'),
			rmb = 60
			});
			YaoyuanWhLvupVODic.Add(192,new YaoyuanWhLvupVO() {
			Key = 192,
			lineId = 7,
			pro_lv = 12,
			res = 18000,
			proNumArr = XmlHelp.XmlToIntArr1("60000",'_'),
			rmb = 65
			});
			YaoyuanWhLvupVODic.Add(193,new YaoyuanWhLvupVO() {
			Key = 193,
			lineId = 7,
			pro_lv = 13,
			res = 20000,
			proNumArr = XmlHelp.XmlToIntArr1("80000",'_'),
			rmb = 70
			});
			YaoyuanWhLvupVODic.Add(194,new YaoyuanWhLvupVO() {
			Key = 194,
			lineId = 7,
			pro_lv = 14,
			res = 25000,
			proNumArr = XmlHelp.XmlToIntArr1("105000",'_'),
			rmb = 75
			});
			YaoyuanWhLvupVODic.Add(195,new YaoyuanWhLvupVO() {
			Key = 195,
			lineId = 7,
			pro_lv = 15,
			res = 30000,
			proNumArr = XmlHelp.XmlToIntArr1("130000",'_'),
			rmb = 80
			});
			// Key 196 has res 38000, the same as Key 166. Its proNumArr "160000" and rmb 85 recur
			// at pro_lv 16 in every group.
			YaoyuanWhLvupVODic.Add(196,new YaoyuanWhLvupVO() {
			Key = 196,
			lineId = 7,
			pro_lv = 16,
			res = 38000,
			proNumArr = XmlHelp.XmlToIntArr1("160000",'_'),
			rmb = 85
			});
			YaoyuanWhLvupVODic.Add(197,new YaoyuanWhLvupVO() {
			Key = 197,
			lineId = 7,
			pro_lv = 17,
			res = 50000,
			proNumArr = XmlHelp.XmlToIntArr1("205000",'_'),
			rmb = 90
			});
			YaoyuanWhLvupVODic.Add(198,new YaoyuanWhLvupVO() {
			Key = 198,
			lineId = 7,
			pro_lv = 18,
			res = 63000,
			proNumArr = XmlHelp.XmlToIntArr1("245000",'_'),
			rmb = 95
			});
			YaoyuanWhLvupVODic.Add(199,new YaoyuanWhLvupVO() {
			Key = 199,
			lineId = 7,
			pro_lv = 19,
			res = 75000,
			proNumArr = XmlHelp.XmlToIntArr1("295000",'_'),
			rmb = 100
			});
			// Key 200 = (7 − 1) × 30 + 20: pro_lv 20, res 88000, rmb 120.
			YaoyuanWhLvupVODic.Add(200,new YaoyuanWhLvupVO() {
			Key = 200,
			lineId = 7,
			pro_lv = 20,
			res = 88000,
			proNumArr = XmlHelp.XmlToIntArr1("345000",'_'),
			rmb = 120
			});
			YaoyuanWhLvupVODic.Add(201,new YaoyuanWhLvupVO() {
			Key = 201,
			lineId = 7,
			pro_lv = 21,
			res = 100000,
			proNumArr = XmlHelp.XmlToIntArr1("395000",'_'),
			rmb = 130
			});
			YaoyuanWhLvupVODic.Add(202,new YaoyuanWhLvupVO() {
			Key = 202,
			lineId = 7,
			pro_lv = 22,
			res = 130000,
			proNumArr = XmlHelp.XmlToIntArr1("445000",'_'),
			rmb = 140
			});
			YaoyuanWhLvupVODic.Add(203,new YaoyuanWhLvupVO() {
			Key = 203,
			lineId = 7,
			pro_lv = 23,
			res = 150000,
			proNumArr = XmlHelp.XmlToIntArr1("500000",'_'),
			rmb = 150
			});
			YaoyuanWhLvupVODic.Add(204,new YaoyuanWhLvupVO() {
			Key = 204,
			lineId = 7,
			pro_lv = 24,
			res = 180000,
			proNumArr = XmlHelp.XmlToIntArr1("600000",'_'),
			rmb = 160
			});
			YaoyuanWhLvupVODic.Add(205,new YaoyuanWhLvupVO() {
			Key = 205,
			lineId = 7,
			pro_lv = 25,
			res = 200000,
			proNumArr = XmlHelp.XmlToIntArr1("700000",'_'),
			rmb = 170
			});
			// Key 206 = (7 − 1) × 30 + 26. Its res of 230000 comes after a step of 30000, with
			// steps of 20000, 40000 and 40000 left before the end.
			YaoyuanWhLvupVODic.Add(206,new YaoyuanWhLvupVO() {
			Key = 206,
			lineId = 7,
			pro_lv = 26,
			res = 230000,
			proNumArr = XmlHelp.XmlToIntArr1("800000",'_'),
			rmb = 180
			});
			YaoyuanWhLvupVODic.Add(207,new YaoyuanWhLvupVO() {
			Key = 207,
			lineId = 7,
			pro_lv = 27,
			res = 250000,
			proNumArr = XmlHelp.XmlToIntArr1("900000",'_'),
			rmb = 190
			});
			YaoyuanWhLvupVODic.Add(208,new YaoyuanWhLvupVO() {
			Key = 208,
			lineId = 7,
			pro_lv = 28,
			res = 290000,
			proNumArr = XmlHelp.XmlToIntArr1("1000000",'_'),
			rmb = 200
			});
			YaoyuanWhLvupVODic.Add(209,new YaoyuanWhLvupVO() {
			Key = 209,
			lineId = 7,
			pro_lv = 29,
			res = 330000,
			proNumArr = XmlHelp.XmlToIntArr1("1200000",'_'),
			rmb = 200
			});
			// Key 210 is the highest key and the final row. It equals 7 × 30, the number of Add
			// calls in the method.
			YaoyuanWhLvupVODic.Add(210,new YaoyuanWhLvupVO() {
			Key = 210,
			lineId = 7,
			pro_lv = 30,
			res = 380000,
			proNumArr = XmlHelp.XmlToIntArr1("1500000",'_'),
			rmb = 200
			});
			// The log line runs only after every Add above has returned, so it appears only when
			// all 210 rows went in. An exception from any Add skips it.
			DebugTest.Print("加载配置YaoyuanWhLvupVO");
			}
	}
}
