/*
 * Fills three of ConfigModel's lookup tables with fixed rows: CastingMapVODic, castSLDDic and
 * CastVODic. Each InitData_ method builds every row with an object initializer and passes each
 * underscore-joined text to XmlHelp.XmlToIntArr1 with '_' as the separator. It adds the rows under
 * integer keys and then logs one line through DebugTest.Print. The three methods write to separate
 * dictionaries and read no shared state, so their order does not matter. None of them clears its
 * dictionary first, so the dictionaries must already exist, and a second call adds the same keys
 * again.
 */
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using HotFix_XXGame.unitls;
using LitJson;
using UnityEngine;
using System.Security.Cryptography;
/// <summary>
           /// 数据存储
          /// </summary>
namespace HotFix_XXGame.models
{
	public partial class ConfigModel : MVCSModel
	{
		/// <summary>
		/// Adds 34 rows to CastingMapVODic under keys 1 to 34, and every row repeats its key in
		/// Key. The rows follow fixed patterns that an edit should keep or change on purpose.
		/// build_lv always equals lv. item_id is 200000 plus the key, for example key 7 gives
		/// "200007". type cycles 1, 2, 3, 4 by key, which is (Key - 1) % 4 + 1, so key 34 gives 33
		/// % 4 + 1 = 2.
		/// </summary>
		public void InitData_CastingMapVO()
		{

					// In every row, itemIdArr and itemNumArr are built from texts with the same
					// number of parts, one part here and two in most later rows, so the two arrays
					// line up position by position.
					CastingMapVODic.Add(1,new CastingMapVO(){Key=1,build_lv=1,lv=1,itemIdArr= XmlHelp.XmlToIntArr1("100003",'_'),itemNumArr= XmlHelp.XmlToIntArr1("50",'_'),item_id= XmlHelp.XmlToIntArr1("200001",'_'),type=1});
					CastingMapVODic.Add(2,new CastingMapVO(){Key=2,build_lv=2,lv=2,itemIdArr= XmlHelp.XmlToIntArr1("100003_100004",'_'),itemNumArr= XmlHelp.XmlToIntArr1("50_50",'_'),item_id= XmlHelp.XmlToIntArr1("200002",'_'),type=2});
					CastingMapVODic.Add(3,new CastingMapVO(){Key=3,build_lv=3,lv=3,itemIdArr= XmlHelp.XmlToIntArr1("100004_100005",'_'),itemNumArr= XmlHelp.XmlToIntArr1("50_50",'_'),item_id= XmlHelp.XmlToIntArr1("200003",'_'),type=3});
					CastingMapVODic.Add(4,new CastingMapVO(){Key=4,build_lv=4,lv=4,itemIdArr= XmlHelp.XmlToIntArr1("100005_100006",'_'),itemNumArr= XmlHelp.XmlToIntArr1("50_50",'_'),item_id= XmlHelp.XmlToIntArr1("200004",'_'),type=4});
					// lv and build_lv climb 1 to 5 over keys 1 to 5 and then restart at 1 with key
					// 6; this five-step cycle repeats through the table.
					CastingMapVODic.Add(5,new CastingMapVO(){Key=5,build_lv=5,lv=5,itemIdArr= XmlHelp.XmlToIntArr1("100007_100008",'_'),itemNumArr= XmlHelp.XmlToIntArr1("50_50",'_'),item_id= XmlHelp.XmlToIntArr1("200005",'_'),type=1});
					CastingMapVODic.Add(6,new CastingMapVO(){Key=6,build_lv=1,lv=1,itemIdArr= XmlHelp.XmlToIntArr1("100008_100009",'_'),itemNumArr= XmlHelp.XmlToIntArr1("50_50",'_'),item_id= XmlHelp.XmlToIntArr1("200006",'_'),type=2});
					CastingMapVODic.Add(7,new CastingMapVO(){Key=7,build_lv=2,lv=2,itemIdArr= XmlHelp.XmlToIntArr1("100003",'_'),itemNumArr= XmlHelp.XmlToIntArr1("50",'_'),item_id= XmlHelp.XmlToIntArr1("200007",'_'),type=3});
					CastingMapVODic.Add(8,new CastingMapVO(){Key=8,build_lv=3,lv=3,itemIdArr= XmlHelp.XmlToIntArr1("100003_100004",'_'),itemNumArr= XmlHelp.XmlToIntArr1("50_50",'_'),item_id= XmlHelp.XmlToIntArr1("200008",'_'),type=4});
					CastingMapVODic.Add(9,new CastingMapVO(){Key=9,build_lv=4,lv=4,itemIdArr= XmlHelp.XmlToIntArr1("100004_100005",'_'),itemNumArr= XmlHelp.XmlToIntArr1("50_50",'_'),item_id= XmlHelp.XmlToIntArr1("200009",'_'),type=1});
					CastingMapVODic.Add(10,new CastingMapVO(){Key=10,build_lv=5,lv=5,itemIdArr= XmlHelp.XmlToIntArr1("100005_100006",'_'),itemNumArr= XmlHelp.XmlToIntArr1("50_50",'_'),item_id= XmlHelp.XmlToIntArr1("200010",'_'),type=2});
					CastingMapVODic.Add(11,new CastingMapVO(){Key=11,build_lv=1,lv=1,itemIdArr= XmlHelp.XmlToIntArr1("100007_100008",'_'),itemNumArr= XmlHelp.XmlToIntArr1("50_50",'_'),item_id= XmlHelp.XmlToIntArr1("200011",'_'),type=3});
					CastingMapVODic.Add(12,new CastingMapVO(){Key=12,build_lv=2,lv=2,itemIdArr= XmlHelp.XmlToIntArr1("100008_100009",'_'),itemNumArr= XmlHelp.XmlToIntArr1("50_50",'_'),item_id= XmlHelp.XmlToIntArr1("200012",'_'),type=4});
					CastingMapVODic.Add(13,new CastingMapVO(){Key=13,build_lv=3,lv=3,itemIdArr= XmlHelp.XmlToIntArr1("100008_100009",'_'),itemNumArr= XmlHelp.XmlToIntArr1("50_50",'_'),item_id= XmlHelp.XmlToIntArr1("200013",'_'),type=1});
					CastingMapVODic.Add(14,new CastingMapVO(){Key=14,build_lv=4,lv=4,itemIdArr= XmlHelp.XmlToIntArr1("100003",'_'),itemNumArr= XmlHelp.XmlToIntArr1("50",'_'),item_id= XmlHelp.XmlToIntArr1("200014",'_'),type=2});
					CastingMapVODic.Add(15,new CastingMapVO(){Key=15,build_lv=5,lv=5,itemIdArr= XmlHelp.XmlToIntArr1("100003_100004",'_'),itemNumArr= XmlHelp.XmlToIntArr1("50_50",'_'),item_id= XmlHelp.XmlToIntArr1("200015",'_'),type=3});
					CastingMapVODic.Add(16,new CastingMapVO(){Key=16,build_lv=1,lv=1,itemIdArr= XmlHelp.XmlToIntArr1("100004_100005",'_'),itemNumArr= XmlHelp.XmlToIntArr1("50_50",'_'),item_id= XmlHelp.XmlToIntArr1("200016",'_'),type=4});
					CastingMapVODic.Add(17,new CastingMapVO(){Key=17,build_lv=2,lv=2,itemIdArr= XmlHelp.XmlToIntArr1("100005_100006",'_'),itemNumArr= XmlHelp.XmlToIntArr1("50_50",'_'),item_id= XmlHelp.XmlToIntArr1("200017",'_'),type=1});
					CastingMapVODic.Add(18,new CastingMapVO(){Key=18,build_lv=3,lv=3,itemIdArr= XmlHelp.XmlToIntArr1("100007_100008",'_'),itemNumArr= XmlHelp.XmlToIntArr1("50_50",'_'),item_id= XmlHelp.XmlToIntArr1("200018",'_'),type=2});
					CastingMapVODic.Add(19,new CastingMapVO(){Key=19,build_lv=4,lv=4,itemIdArr= XmlHelp.XmlToIntArr1("100008_100009",'_'),itemNumArr= XmlHelp.XmlToIntArr1("50_50",'_'),item_id= XmlHelp.XmlToIntArr1("200019",'_'),type=3});
					CastingMapVODic.Add(20,new CastingMapVO(){Key=20,build_lv=5,lv=5,itemIdArr= XmlHelp.XmlToIntArr1("100003",'_'),itemNumArr= XmlHelp.XmlToIntArr1("50",'_'),item_id= XmlHelp.XmlToIntArr1("200020",'_'),type=4});
					CastingMapVODic.Add(21,new CastingMapVO(){Key=21,build_lv=1,lv=1,itemIdArr= XmlHelp.XmlToIntArr1("100003_100004",'_'),itemNumArr= XmlHelp.XmlToIntArr1("50_50",'_'),item_id= XmlHelp.XmlToIntArr1("200021",'_'),type=1});
					CastingMapVODic.Add(22,new CastingMapVO(){Key=22,build_lv=2,lv=2,itemIdArr= XmlHelp.XmlToIntArr1("100004_100005",'_'),itemNumArr= XmlHelp.XmlToIntArr1("50_50",'_'),item_id= XmlHelp.XmlToIntArr1("200022",'_'),type=2});
					CastingMapVODic.Add(23,new CastingMapVO(){Key=23,build_lv=3,lv=3,itemIdArr= XmlHelp.XmlToIntArr1("100005_100006",'_'),itemNumArr= XmlHelp.XmlToIntArr1("50_50",'_'),item_id= XmlHelp.XmlToIntArr1("200023",'_'),type=3});
					CastingMapVODic.Add(24,new CastingMapVO(){Key=24,build_lv=4,lv=4,itemIdArr= XmlHelp.XmlToIntArr1("100007_100008",'_'),itemNumArr= XmlHelp.XmlToIntArr1("50_50",'_'),item_id= XmlHelp.XmlToIntArr1("200024",'_'),type=4});
					CastingMapVODic.Add(25,new CastingMapVO(){Key=25,build_lv=5,lv=5,itemIdArr= XmlHelp.XmlToIntArr1("100003",'_'),itemNumArr= XmlHelp.XmlToIntArr1("50",'_'),item_id= XmlHelp.XmlToIntArr1("200025",'_'),type=1});
					CastingMapVODic.Add(26,new CastingMapVO(){Key=26,build_lv=1,lv=1,itemIdArr= XmlHelp.XmlToIntArr1("100003_100004",'_'),itemNumArr= XmlHelp.XmlToIntArr1("50_50",'_'),item_id= XmlHelp.XmlToIntArr1("200026",'_'),type=2});
					CastingMapVODic.Add(27,new CastingMapVO(){Key=27,build_lv=2,lv=2,itemIdArr= XmlHelp.XmlToIntArr1("100004_100005",'_'),itemNumArr= XmlHelp.XmlToIntArr1("50_50",'_'),item_id= XmlHelp.XmlToIntArr1("200027",'_'),type=3});
					CastingMapVODic.Add(28,new CastingMapVO(){Key=28,build_lv=3,lv=3,itemIdArr= XmlHelp.XmlToIntArr1("100005_100006",'_'),itemNumArr= XmlHelp.XmlToIntArr1("50_50",'_'),item_id= XmlHelp.XmlToIntArr1("200028",'_'),type=4});
					// The only break in the 1-to-5 cycle: keys 26 to 29 stop at lv 4, and key 30
					// restarts at lv 1, so level 5 appears six times in the table rather than
					// seven.
					CastingMapVODic.Add(29,new CastingMapVO(){Key=29,build_lv=4,lv=4,itemIdArr= XmlHelp.XmlToIntArr1("100007_100008",'_'),itemNumArr= XmlHelp.XmlToIntArr1("50_50",'_'),item_id= XmlHelp.XmlToIntArr1("200029",'_'),type=1});
					CastingMapVODic.Add(30,new CastingMapVO(){Key=30,build_lv=1,lv=1,itemIdArr= XmlHelp.XmlToIntArr1("100003_100004",'_'),itemNumArr= XmlHelp.XmlToIntArr1("50_50",'_'),item_id= XmlHelp.XmlToIntArr1("200030",'_'),type=2});
					CastingMapVODic.Add(31,new CastingMapVO(){Key=31,build_lv=2,lv=2,itemIdArr= XmlHelp.XmlToIntArr1("100004_100005",'_'),itemNumArr= XmlHelp.XmlToIntArr1("50_50",'_'),item_id= XmlHelp.XmlToIntArr1("200031",'_'),type=3});
					CastingMapVODic.Add(32,new CastingMapVO(){Key=32,build_lv=3,lv=3,itemIdArr= XmlHelp.XmlToIntArr1("100005_100006",'_'),itemNumArr= XmlHelp.XmlToIntArr1("50_50",'_'),item_id= XmlHelp.XmlToIntArr1("200032",'_'),type=4});
					CastingMapVODic.Add(33,new CastingMapVO(){Key=33,build_lv=4,lv=4,itemIdArr= XmlHelp.XmlToIntArr1("100007_100008",'_'),itemNumArr= XmlHelp.XmlToIntArr1("50_50",'_'),item_id= XmlHelp.XmlToIntArr1("200033",'_'),type=1});
					CastingMapVODic.Add(34,new CastingMapVO(){Key=34,build_lv=5,lv=5,itemIdArr= XmlHelp.XmlToIntArr1("100008_100009",'_'),itemNumArr= XmlHelp.XmlToIntArr1("50_50",'_'),item_id= XmlHelp.XmlToIntArr1("200034",'_'),type=2});
			// This log line runs only after every Add above has returned; an exception from any
			// Add skips it.
			DebugTest.Print("加载配置CastingMapVO");
		}
		/// <summary>
		/// Adds 50 rows to castSLDDic. Each key equals chenghao * 10 + sldLV, and djj is always
		/// twice chenghao. For example, key 24 is chenghao 2, sldLV 4, djj 4, needExp 2438. Keys
		/// run in five blocks of ten, one per chenghao value from 0 to 4, and sldLV runs 1 to 10
		/// inside each block.
		/// </summary>
		public void InitData_castSLD()
		{
					// In the chenghao 0 block, needExp is 1, 2, 3 for levels 1 to 3, then 5 for
					// levels 4 to 7 and 8 for levels 8 to 10.
					castSLDDic.Add(1,new castSLD(){sldLV=1,needExp=1,djj=0,chenghao=0,Key=1});
					castSLDDic.Add(2,new castSLD(){sldLV=2,needExp=2,djj=0,chenghao=0,Key=2});
					castSLDDic.Add(3,new castSLD(){sldLV=3,needExp=3,djj=0,chenghao=0,Key=3});
					castSLDDic.Add(4,new castSLD(){sldLV=4,needExp=5,djj=0,chenghao=0,Key=4});
					castSLDDic.Add(5,new castSLD(){sldLV=5,needExp=5,djj=0,chenghao=0,Key=5});
					castSLDDic.Add(6,new castSLD(){sldLV=6,needExp=5,djj=0,chenghao=0,Key=6});
					castSLDDic.Add(7,new castSLD(){sldLV=7,needExp=5,djj=0,chenghao=0,Key=7});
					castSLDDic.Add(8,new castSLD(){sldLV=8,needExp=8,djj=0,chenghao=0,Key=8});
					castSLDDic.Add(9,new castSLD(){sldLV=9,needExp=8,djj=0,chenghao=0,Key=9});
					castSLDDic.Add(10,new castSLD(){sldLV=10,needExp=8,djj=0,chenghao=0,Key=10});
					// From chenghao 1 on, each block shares one needExp across levels 1 to 3, a
					// second across levels 4 to 7 and a third across levels 8 to 10. Here those
					// are 24, 39 and 63.
					castSLDDic.Add(11,new castSLD(){sldLV=1,needExp=24,djj=2,chenghao=1,Key=11});
					castSLDDic.Add(12,new castSLD(){sldLV=2,needExp=24,djj=2,chenghao=1,Key=12});
					castSLDDic.Add(13,new castSLD(){sldLV=3,needExp=24,djj=2,chenghao=1,Key=13});
					castSLDDic.Add(14,new castSLD(){sldLV=4,needExp=39,djj=2,chenghao=1,Key=14});
					castSLDDic.Add(15,new castSLD(){sldLV=5,needExp=39,djj=2,chenghao=1,Key=15});
					castSLDDic.Add(16,new castSLD(){sldLV=6,needExp=39,djj=2,chenghao=1,Key=16});
					castSLDDic.Add(17,new castSLD(){sldLV=7,needExp=39,djj=2,chenghao=1,Key=17});
					castSLDDic.Add(18,new castSLD(){sldLV=8,needExp=63,djj=2,chenghao=1,Key=18});
					castSLDDic.Add(19,new castSLD(){sldLV=9,needExp=63,djj=2,chenghao=1,Key=19});
					castSLDDic.Add(20,new castSLD(){sldLV=10,needExp=63,djj=2,chenghao=1,Key=20});
					// The chenghao 2 block uses 1463, 2438 and 3900 for the three level bands.
					castSLDDic.Add(21,new castSLD(){sldLV=1,needExp=1463,djj=4,chenghao=2,Key=21});
					castSLDDic.Add(22,new castSLD(){sldLV=2,needExp=1463,djj=4,chenghao=2,Key=22});
					castSLDDic.Add(23,new castSLD(){sldLV=3,needExp=1463,djj=4,chenghao=2,Key=23});
					castSLDDic.Add(24,new castSLD(){sldLV=4,needExp=2438,djj=4,chenghao=2,Key=24});
					castSLDDic.Add(25,new castSLD(){sldLV=5,needExp=2438,djj=4,chenghao=2,Key=25});
					castSLDDic.Add(26,new castSLD(){sldLV=6,needExp=2438,djj=4,chenghao=2,Key=26});
					castSLDDic.Add(27,new castSLD(){sldLV=7,needExp=2438,djj=4,chenghao=2,Key=27});
					castSLDDic.Add(28,new castSLD(){sldLV=8,needExp=3900,djj=4,chenghao=2,Key=28});
					castSLDDic.Add(29,new castSLD(){sldLV=9,needExp=3900,djj=4,chenghao=2,Key=29});
					castSLDDic.Add(30,new castSLD(){sldLV=10,needExp=3900,djj=4,chenghao=2,Key=30});
					// The chenghao 3 block uses 14024, 23374 and 37398 for the three level bands.
					castSLDDic.Add(31,new castSLD(){sldLV=1,needExp=14024,djj=6,chenghao=3,Key=31});
					castSLDDic.Add(32,new castSLD(){sldLV=2,needExp=14024,djj=6,chenghao=3,Key=32});
					castSLDDic.Add(33,new castSLD(){sldLV=3,needExp=14024,djj=6,chenghao=3,Key=33});
					castSLDDic.Add(34,new castSLD(){sldLV=4,needExp=23374,djj=6,chenghao=3,Key=34});
					castSLDDic.Add(35,new castSLD(){sldLV=5,needExp=23374,djj=6,chenghao=3,Key=35});
					castSLDDic.Add(36,new castSLD(){sldLV=6,needExp=23374,djj=6,chenghao=3,Key=36});
					castSLDDic.Add(37,new castSLD(){sldLV=7,needExp=23374,djj=6,chenghao=3,Key=37});
					castSLDDic.Add(38,new castSLD(){sldLV=8,needExp=37398,djj=6,chenghao=3,Key=38});
					castSLDDic.Add(39,new castSLD(){sldLV=9,needExp=37398,djj=6,chenghao=3,Key=39});
					castSLDDic.Add(40,new castSLD(){sldLV=10,needExp=37398,djj=6,chenghao=3,Key=40});
					// The chenghao 4 block uses 72750, 121250 and 194000, the largest needExp
					// values in the table.
					castSLDDic.Add(41,new castSLD(){sldLV=1,needExp=72750,djj=8,chenghao=4,Key=41});
					castSLDDic.Add(42,new castSLD(){sldLV=2,needExp=72750,djj=8,chenghao=4,Key=42});
					castSLDDic.Add(43,new castSLD(){sldLV=3,needExp=72750,djj=8,chenghao=4,Key=43});
					castSLDDic.Add(44,new castSLD(){sldLV=4,needExp=121250,djj=8,chenghao=4,Key=44});
					castSLDDic.Add(45,new castSLD(){sldLV=5,needExp=121250,djj=8,chenghao=4,Key=45});
					castSLDDic.Add(46,new castSLD(){sldLV=6,needExp=121250,djj=8,chenghao=4,Key=46});
					castSLDDic.Add(47,new castSLD(){sldLV=7,needExp=121250,djj=8,chenghao=4,Key=47});
					castSLDDic.Add(48,new castSLD(){sldLV=8,needExp=194000,djj=8,chenghao=4,Key=48});
					castSLDDic.Add(49,new castSLD(){sldLV=9,needExp=194000,djj=8,chenghao=4,Key=49});
					castSLDDic.Add(50,new castSLD(){sldLV=10,needExp=194000,djj=8,chenghao=4,Key=50});
			// Reached only if all 50 Adds succeed.
			DebugTest.Print("加载配置castSLD");
		}

		/// <summary>
		/// Adds ten rows to CastVODic under keys 0 to 9. This table starts at 0 while the other two
		/// tables in this file start at 1. Every row uses the same gl text, six values rising to
		/// 100.
		/// </summary>
		public void InitData_CastVO()
		{
					// Keys 0 and 1 have an all-zero xpGl and xpItemId and xpItemCount both 0. From
					// key 2 on, xpGl is 0_20_40_70_85_100 and xpItemCount is 1.
					CastVODic.Add(0,new CastVO(){Key=0,gl= XmlHelp.XmlToIntArr1("0_35_65_85_95_100",'_'),xpGl= XmlHelp.XmlToIntArr1("0_0_0_0_0_0",'_'),needItemIdArr= XmlHelp.XmlToIntArr1("2_103006",'_'),needINumArr= XmlHelp.XmlToIntArr1("500_1",'_'),xpItemId=0,xpItemCount=0});
					CastVODic.Add(1,new CastVO(){Key=1,gl= XmlHelp.XmlToIntArr1("0_35_65_85_95_100",'_'),xpGl= XmlHelp.XmlToIntArr1("0_0_0_0_0_0",'_'),needItemIdArr= XmlHelp.XmlToIntArr1("2_103006",'_'),needINumArr= XmlHelp.XmlToIntArr1("900_2",'_'),xpItemId=0,xpItemCount=0});
					// needItemIdArr and needINumArr always have two parts each. The first id is
					// always 2, and its count grows with the key: 500, 900, 1600, up to 100000 at
					// key 9. The second id steps from 103006 to 103010 every two keys, with a
					// count that alternates 1, 2.
					CastVODic.Add(2,new CastVO(){Key=2,gl= XmlHelp.XmlToIntArr1("0_35_65_85_95_100",'_'),xpGl= XmlHelp.XmlToIntArr1("0_20_40_70_85_100",'_'),needItemIdArr= XmlHelp.XmlToIntArr1("2_103007",'_'),needINumArr= XmlHelp.XmlToIntArr1("1600_1",'_'),xpItemId=103011,xpItemCount=1});
					CastVODic.Add(3,new CastVO(){Key=3,gl= XmlHelp.XmlToIntArr1("0_35_65_85_95_100",'_'),xpGl= XmlHelp.XmlToIntArr1("0_20_40_70_85_100",'_'),needItemIdArr= XmlHelp.XmlToIntArr1("2_103007",'_'),needINumArr= XmlHelp.XmlToIntArr1("3000_2",'_'),xpItemId=103001,xpItemCount=1});
					CastVODic.Add(4,new CastVO(){Key=4,gl= XmlHelp.XmlToIntArr1("0_35_65_85_95_100",'_'),xpGl= XmlHelp.XmlToIntArr1("0_20_40_70_85_100",'_'),needItemIdArr= XmlHelp.XmlToIntArr1("2_103008",'_'),needINumArr= XmlHelp.XmlToIntArr1("5000_1",'_'),xpItemId=103012,xpItemCount=1});
					CastVODic.Add(5,new CastVO(){Key=5,gl= XmlHelp.XmlToIntArr1("0_35_65_85_95_100",'_'),xpGl= XmlHelp.XmlToIntArr1("0_20_40_70_85_100",'_'),needItemIdArr= XmlHelp.XmlToIntArr1("2_103008",'_'),needINumArr= XmlHelp.XmlToIntArr1("9500_2",'_'),xpItemId=103013,xpItemCount=1});
					CastVODic.Add(6,new CastVO(){Key=6,gl= XmlHelp.XmlToIntArr1("0_35_65_85_95_100",'_'),xpGl= XmlHelp.XmlToIntArr1("0_20_40_70_85_100",'_'),needItemIdArr= XmlHelp.XmlToIntArr1("2_103009",'_'),needINumArr= XmlHelp.XmlToIntArr1("17000_1",'_'),xpItemId=103002,xpItemCount=1});
					CastVODic.Add(7,new CastVO(){Key=7,gl= XmlHelp.XmlToIntArr1("0_35_65_85_95_100",'_'),xpGl= XmlHelp.XmlToIntArr1("0_20_40_70_85_100",'_'),needItemIdArr= XmlHelp.XmlToIntArr1("2_103009",'_'),needINumArr= XmlHelp.XmlToIntArr1("30000_2",'_'),xpItemId=103003,xpItemCount=1});
					CastVODic.Add(8,new CastVO(){Key=8,gl= XmlHelp.XmlToIntArr1("0_35_65_85_95_100",'_'),xpGl= XmlHelp.XmlToIntArr1("0_20_40_70_85_100",'_'),needItemIdArr= XmlHelp.XmlToIntArr1("2_103010",'_'),needINumArr= XmlHelp.XmlToIntArr1("55000_1",'_'),xpItemId=103004,xpItemCount=1});
					CastVODic.Add(9,new CastVO(){Key=9,gl= XmlHelp.XmlToIntArr1("0_35_65_85_95_100",'_'),xpGl= XmlHelp.XmlToIntArr1("0_20_40_70_85_100",'_'),needItemIdArr= XmlHelp.XmlToIntArr1("2_103010",'_'),needINumArr= XmlHelp.XmlToIntArr1("100000_2",'_'),xpItemId=103005,xpItemCount=1});
			// Printed only after all ten Adds have returned.
			DebugTest.Print("加载配置CastVO");
		}
	}
}
