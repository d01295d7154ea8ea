/*
 * Fills ConfigModel's HuShanLvupVODic table with rows of HuShanLvupVO, one Add per row: fifty
 * calls, with literal keys 1 to 9 and 11 to 50 and one key read from djNum between them. The id
 * and amount columns are written as strings and turned into int arrays by the XmlToIntArr1
 * extension with '_' as the separator, while rmb, pro_pow and prob are plain integers. The method
 * only appends, so the table must already exist and must not hold these keys yet, and nothing here
 * clears it first. After the last row is in, it logs a load message through DebugTest.
 */
using ILRuntimeMVCS;
using HotFix_XXGame.unitls;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.models
{
	public partial class ConfigModel : MVCSModel
	{
		/// <summary>
		/// Adds the rows in ascending key order, each built fully in an object initializer before
		/// it is handed to Add. Apart from djNum, which is read at its two uses, every value is a
		/// literal. Calling this a second time without emptying the table would pass the same keys
		/// to Add again.
		/// </summary>
		public void InitData_HuShanLvupVO()
		{
			// The first row is the only one whose amount string is "0" and whose rmb is 0. It sets
			// the starting points that later rows grow from: pro_pow 1000, expend amount 500 and
			// prob 6. Each id and amount string holds one token with no '_' in it.
			HuShanLvupVODic.Add(1, new HuShanLvupVO()
			{
				Key = 1,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "0".XmlToIntArr1('_'),
				rmb = 0,
				pro_pow = 1000,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "500 ".XmlToIntArr1('_'),
				prob = 6,
			});
			// Every row uses the same single ids, "101001" for proIdArr and "100002" for
			// expendIdArr, so only the amounts change from row to row. pro_pow follows 500·key +
			// 500 for every literal key (key 2 gives 1500, key 50 gives 25500). The expend amount
			// follows 400 + 100·key (key 2 gives 600, key 50 gives 5400).
			HuShanLvupVODic.Add(2, new HuShanLvupVO()
			{
				Key = 2,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "1000".XmlToIntArr1('_'),
				rmb = 2,
				pro_pow = 1500,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "600 ".XmlToIntArr1('_'),
				prob = 7,
			});
			HuShanLvupVODic.Add(3, new HuShanLvupVO()
			{
				Key = 3,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "3000".XmlToIntArr1('_'),
				rmb = 5,
				pro_pow = 2000,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "700 ".XmlToIntArr1('_'),
				prob = 8,
			});
			HuShanLvupVODic.Add(4, new HuShanLvupVO()
			{
				Key = 4,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "5000".XmlToIntArr1('_'),
				rmb = 7,
				pro_pow = 2500,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "800 ".XmlToIntArr1('_'),
				prob = 9,
			});
			// Unlike every other row, this prob comes from the djNum member rather than a literal,
			// so it takes whatever djNum holds when the initializer runs. The rows keyed 1 to 4
			// and 6 to 9 follow prob = key + 5, for example key 4 gives 9 and key 6 gives 11.
			HuShanLvupVODic.Add(5, new HuShanLvupVO()
			{
				Key = 5,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "10000 ".XmlToIntArr1('_'),
				rmb = 14,
				pro_pow = 3000,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "900 ".XmlToIntArr1('_'),
				prob = djNum
			});
			HuShanLvupVODic.Add(6, new HuShanLvupVO()
			{
				Key = 6,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "15000".XmlToIntArr1('_'),
				rmb = 21,
				pro_pow = 3500,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "1000".XmlToIntArr1('_'),
				prob = 11
			});
			HuShanLvupVODic.Add(7, new HuShanLvupVO()
			{
				Key = 7,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "20000".XmlToIntArr1('_'),
				rmb = 28,
				pro_pow = 4000,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "1100".XmlToIntArr1('_'),
				prob = 12
			});
			HuShanLvupVODic.Add(8, new HuShanLvupVO()
			{
				Key = 8,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "30000".XmlToIntArr1('_'),
				rmb = 42,
				pro_pow = 4500,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "1200".XmlToIntArr1('_'),
				prob = 13
			});
			HuShanLvupVODic.Add(9, new HuShanLvupVO()
			{
				Key = 9,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "50000".XmlToIntArr1('_'),
				rmb = 69,
				pro_pow = 5000,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "1300".XmlToIntArr1('_'),
				prob = 14
			});
			// Both the dictionary key and the Key property come from djNum, so they agree with
			// each other, but whether this Add collides with another row depends on djNum's value
			// at call time. Its literal columns fall between the rows keyed 9 and 11 in every
			// series: pro_pow 5500, expend amount 1400, rmb 97 and prob 15.
			HuShanLvupVODic.Add(djNum, new HuShanLvupVO()
			{
				Key = djNum,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "70000".XmlToIntArr1('_'),
				rmb = 97,
				pro_pow = 5500,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "1400".XmlToIntArr1('_'),
				prob = 15
			});
			// From here the proNumArr amount rises steeply: 100000 at key 11, 1000000 at key 18
			// and 5000000 at key 30. rmb climbs alongside it, from 138 at key 11 to 6869 at key
			// 30.
			HuShanLvupVODic.Add(11, new HuShanLvupVO()
			{
				Key = 11,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "100000".XmlToIntArr1('_'),
				rmb = 138,
				pro_pow = 6000,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "1500".XmlToIntArr1('_'),
				prob = 16
			});
			HuShanLvupVODic.Add(12, new HuShanLvupVO()
			{
				Key = 12,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "145000".XmlToIntArr1('_'),
				rmb = 200,
				pro_pow = 6500,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "1600".XmlToIntArr1('_'),
				prob = 17
			});
			HuShanLvupVODic.Add(13, new HuShanLvupVO()
			{
				Key = 13,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "200000".XmlToIntArr1('_'),
				rmb = 275,
				pro_pow = 7000,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "1700".XmlToIntArr1('_'),
				prob = 18
			});
			HuShanLvupVODic.Add(14, new HuShanLvupVO()
			{
				Key = 14,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "280000".XmlToIntArr1('_'),
				rmb = 385,
				pro_pow = 7500,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "1800".XmlToIntArr1('_'),
				prob = 19
			});
			HuShanLvupVODic.Add(15, new HuShanLvupVO()
			{
				Key = 15,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "380000".XmlToIntArr1('_'),
				rmb = 523,
				pro_pow = 8000,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "1900".XmlToIntArr1('_'),
				prob = 20
			});
			HuShanLvupVODic.Add(16, new HuShanLvupVO()
			{
				Key = 16,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "500000".XmlToIntArr1('_'),
				rmb = 687,
				pro_pow = 8500,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "2000".XmlToIntArr1('_'),
				prob = 21
			});
			HuShanLvupVODic.Add(17, new HuShanLvupVO()
			{
				Key = 17,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "650000".XmlToIntArr1('_'),
				rmb = 893,
				pro_pow = 9000,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "2100".XmlToIntArr1('_'),
				prob = 22
			});
			HuShanLvupVODic.Add(18, new HuShanLvupVO()
			{
				Key = 18,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "1000000".XmlToIntArr1('_'),
				rmb = 1374,
				pro_pow = 9500,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "2200".XmlToIntArr1('_'),
				prob = 23
			});
			// Between keys 18 and 20, rmb rises in steps of 275 (1374, 1649, 1924). From key 20 to
			// key 25 the step becomes 412 (2336, 2748, 3160, 3572, 3984).
			HuShanLvupVODic.Add(19, new HuShanLvupVO()
			{
				Key = 19,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "1200000".XmlToIntArr1('_'),
				rmb = 1649,
				pro_pow = 10000,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "2300".XmlToIntArr1('_'),
				prob = 24
			});
			HuShanLvupVODic.Add(20, new HuShanLvupVO()
			{
				Key = 20,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "1400000".XmlToIntArr1('_'),
				rmb = 1924,
				pro_pow = 10500,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "2400".XmlToIntArr1('_'),
				prob = 25
			});
			HuShanLvupVODic.Add(21, new HuShanLvupVO()
			{
				Key = 21,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "1700000".XmlToIntArr1('_'),
				rmb = 2336,
				pro_pow = 11000,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "2500".XmlToIntArr1('_'),
				prob = 26
			});
			HuShanLvupVODic.Add(22, new HuShanLvupVO()
			{
				Key = 22,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "2000000".XmlToIntArr1('_'),
				rmb = 2748,
				pro_pow = 11500,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "2600".XmlToIntArr1('_'),
				prob = 27
			});
			HuShanLvupVODic.Add(23, new HuShanLvupVO()
			{
				Key = 23,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "2300000".XmlToIntArr1('_'),
				rmb = 3160,
				pro_pow = 12000,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "2700".XmlToIntArr1('_'),
				prob = 28
			});
			HuShanLvupVODic.Add(24, new HuShanLvupVO()
			{
				Key = 24,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "2600000".XmlToIntArr1('_'),
				rmb = 3572,
				pro_pow = 12500,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "2800".XmlToIntArr1('_'),
				prob = 29
			});
			HuShanLvupVODic.Add(25, new HuShanLvupVO()
			{
				Key = 25,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "2900000".XmlToIntArr1('_'),
				rmb = 3984,
				pro_pow = 13000,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "2900".XmlToIntArr1('_'),
				prob = 30
			});
			// This row and the one keyed 27 share rmb 4808, while the proNumArr amount still rises
			// between them, from 3200000 to 3500000.
			HuShanLvupVODic.Add(26, new HuShanLvupVO()
			{
				Key = 26,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "3200000".XmlToIntArr1('_'),
				rmb = 4808,
				pro_pow = 13500,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "3000".XmlToIntArr1('_'),
				prob = 31
			});
			HuShanLvupVODic.Add(27, new HuShanLvupVO()
			{
				Key = 27,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "3500000".XmlToIntArr1('_'),
				rmb = 4808,
				pro_pow = 14000,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "3100".XmlToIntArr1('_'),
				prob = 32
			});
			// From key 27 to key 30, rmb rises by 687 per row: 4808, 5495, 6182, 6869.
			HuShanLvupVODic.Add(28, new HuShanLvupVO()
			{
				Key = 28,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "4000000".XmlToIntArr1('_'),
				rmb = 5495,
				pro_pow = 14500,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "3200".XmlToIntArr1('_'),
				prob = 33
			});
			HuShanLvupVODic.Add(29, new HuShanLvupVO()
			{
				Key = 29,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "4500000".XmlToIntArr1('_'),
				rmb = 6182,
				pro_pow = 15000,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "3300".XmlToIntArr1('_'),
				prob = 34
			});
			// From key 30 through key 50, the proNumArr amount stays at 5000000 and rmb stays at
			// 6869. Only pro_pow, the expend amount and prob keep changing across those rows.
			HuShanLvupVODic.Add(30, new HuShanLvupVO()
			{
				Key = 30,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "5000000".XmlToIntArr1('_'),
				rmb = 6869,
				pro_pow = 15500,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "3400".XmlToIntArr1('_'),
				prob = 35
			});
			// prob changes pace at this row. Up to key 30 it follows key + 5 (30 gives 35); from
			// key 31 it rises by 2 per row, as prob = 2·key − 25, so key 31 gives 37 and key 40
			// gives 55.
			HuShanLvupVODic.Add(31, new HuShanLvupVO()
			{
				Key = 31,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "5000000".XmlToIntArr1('_'),
				rmb = 6869,
				pro_pow = 16000,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "3500".XmlToIntArr1('_'),
				prob = 37
			});
			HuShanLvupVODic.Add(32, new HuShanLvupVO()
			{
				Key = 32,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "5000000".XmlToIntArr1('_'),
				rmb = 6869,
				pro_pow = 16500,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "3600".XmlToIntArr1('_'),
				prob = 39
			});
			HuShanLvupVODic.Add(33, new HuShanLvupVO()
			{
				Key = 33,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "5000000".XmlToIntArr1('_'),
				rmb = 6869,
				pro_pow = 17000,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "3700".XmlToIntArr1('_'),
				prob = 41
			});
			HuShanLvupVODic.Add(34, new HuShanLvupVO()
			{
				Key = 34,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "5000000".XmlToIntArr1('_'),
				rmb = 6869,
				pro_pow = 17500,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "3800".XmlToIntArr1('_'),
				prob = 43
			});
			HuShanLvupVODic.Add(35, new HuShanLvupVO()
			{
				Key = 35,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "5000000".XmlToIntArr1('_'),
				rmb = 6869,
				pro_pow = 18000,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "3900".XmlToIntArr1('_'),
				prob = 45
			});
			HuShanLvupVODic.Add(36, new HuShanLvupVO()
			{
				Key = 36,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "5000000".XmlToIntArr1('_'),
				rmb = 6869,
				pro_pow = 18500,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "4000".XmlToIntArr1('_'),
				prob = 47
			});
			HuShanLvupVODic.Add(37, new HuShanLvupVO()
			{
				Key = 37,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "5000000".XmlToIntArr1('_'),
				rmb = 6869,
				pro_pow = 19000,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "4100".XmlToIntArr1('_'),
				prob = 49
			});
			HuShanLvupVODic.Add(38, new HuShanLvupVO()
			{
				Key = 38,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "5000000".XmlToIntArr1('_'),
				rmb = 6869,
				pro_pow = 19500,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "4200".XmlToIntArr1('_'),
				prob = 51
			});
			HuShanLvupVODic.Add(39, new HuShanLvupVO()
			{
				Key = 39,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "5000000".XmlToIntArr1('_'),
				rmb = 6869,
				pro_pow = 20000,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "4300".XmlToIntArr1('_'),
				prob = 53
			});
			HuShanLvupVODic.Add(40, new HuShanLvupVO()
			{
				Key = 40,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "5000000".XmlToIntArr1('_'),
				rmb = 6869,
				pro_pow = 20500,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "4400".XmlToIntArr1('_'),
				prob = 55
			});
			HuShanLvupVODic.Add(41, new HuShanLvupVO()
			{
				Key = 41,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "5000000".XmlToIntArr1('_'),
				rmb = 6869,
				pro_pow = 21000,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "4500".XmlToIntArr1('_'),
				prob = 57
			});
			HuShanLvupVODic.Add(42, new HuShanLvupVO()
			{
				Key = 42,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "5000000".XmlToIntArr1('_'),
				rmb = 6869,
				pro_pow = 21500,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "4600".XmlToIntArr1('_'),
				prob = 59
			});
			HuShanLvupVODic.Add(43, new HuShanLvupVO()
			{
				Key = 43,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "5000000".XmlToIntArr1('_'),
				rmb = 6869,
				pro_pow = 22000,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "4700".XmlToIntArr1('_'),
				prob = 61
			});
			HuShanLvupVODic.Add(44, new HuShanLvupVO()
			{
				Key = 44,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "5000000".XmlToIntArr1('_'),
				rmb = 6869,
				pro_pow = 22500,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "4800".XmlToIntArr1('_'),
				prob = 63
			});
			HuShanLvupVODic.Add(45, new HuShanLvupVO()
			{
				Key = 45,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "5000000".XmlToIntArr1('_'),
				rmb = 6869,
				pro_pow = 23000,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "4900".XmlToIntArr1('_'),
				prob = 65
			});
			HuShanLvupVODic.Add(46, new HuShanLvupVO()
			{
				Key = 46,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "5000000".XmlToIntArr1('_'),
				rmb = 6869,
				pro_pow = 23500,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "5000".XmlToIntArr1('_'),
				prob = 67
			});
			HuShanLvupVODic.Add(47, new HuShanLvupVO()
			{
				Key = 47,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "5000000".XmlToIntArr1('_'),
				rmb = 6869,
				pro_pow = 24000,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "5100".XmlToIntArr1('_'),
				prob = 69
			});
			HuShanLvupVODic.Add(48, new HuShanLvupVO()
			{
				Key = 48,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "5000000".XmlToIntArr1('_'),
				rmb = 6869,
				pro_pow = 24500,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "5200".XmlToIntArr1('_'),
				prob = 71
			});
			HuShanLvupVODic.Add(49, new HuShanLvupVO()
			{
				Key = 49,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "5000000".XmlToIntArr1('_'),
				rmb = 6869,
				pro_pow = 25000,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "5300".XmlToIntArr1('_'),
				prob = 73
			});
			// The highest literal key, with the largest values in its rows: pro_pow 25500, expend
			// amount 5400 and prob 75.
			HuShanLvupVODic.Add(50, new HuShanLvupVO()
			{
				Key = 50,
				proIdArr = "101001".XmlToIntArr1('_'),
				proNumArr = "5000000".XmlToIntArr1('_'),
				rmb = 6869,
				pro_pow = 25500,
				expendIdArr = "100002".XmlToIntArr1('_'),
				expendNumArr = "5400".XmlToIntArr1('_'),
				prob = 75
			});
			// The log runs only after every Add has returned. If any Add throws, this message is
			// skipped along with every row that comes after the failing one.
			DebugTest.Print("加载配置HuShanLvupVO");
		}
	}
}
