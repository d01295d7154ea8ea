/*
 * Five InitData_ methods each fill one ConfigModel dictionary with rows written directly in code,
 * and store every row under the same number it carries in its Key field. The methods read nothing
 * but their own literals and share no state beyond those dictionaries, so they can run in any
 * order. Each dictionary must exist before its method runs. Each method must also run at most once
 * per dictionary, because Dictionary.Add throws ArgumentException on a key that is already
 * present. Several tables build the key from row fields, so a caller can compute the key instead
 * of searching: pj and chenghao for FuluADD, chenghao and sldLV for fuluSLD.
 */
using UnityEngine;


using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;

namespace HotFix_XXGame.models
{
    //--------CONFIG数据模型---------
    public partial class ConfigModel : MVCSModel
    {
        #region  配置替代
        
        /// <summary>
        /// Adds 53 rows covering every key from 1 to 53 with no gaps. Every row has isShow = 1 and
        /// only type differs. A second call without clearing FromHintCfgDic throws on the first
        /// Add, because key 1 is already present.
        /// </summary>
        public void InitData_FromHintCfg()
        {
            FromHintCfgDic.Add(1,new FromHintCfg(){Key = 1,isShow = 1 ,type = 2});
			FromHintCfgDic.Add(2,new FromHintCfg(){Key = 2,isShow = 1 ,type = 3});
			FromHintCfgDic.Add(3,new FromHintCfg(){Key = 3,isShow = 1 ,type = 4});
			FromHintCfgDic.Add(4,new FromHintCfg(){Key = 4,isShow = 1 ,type = 5});
			FromHintCfgDic.Add(5,new FromHintCfg(){Key = 5,isShow = 1 ,type = 6});
			FromHintCfgDic.Add(6,new FromHintCfg(){Key = 6,isShow = 1 ,type = 7});
			FromHintCfgDic.Add(7,new FromHintCfg(){Key = 7,isShow = 1 ,type = 8});
			// Type does not rise with the key: key 8 has type 15, and keys 9 and 10 have types 10
			// and 9. Read type from the row rather than deriving it from the key.
			FromHintCfgDic.Add(8,new FromHintCfg(){Key = 8,isShow = 1 ,type = 15});
			FromHintCfgDic.Add(9,new FromHintCfg(){Key = 9,isShow = 1 ,type = 10});
			FromHintCfgDic.Add(10,new FromHintCfg(){Key = 10,isShow = 1 ,type = 9});
			FromHintCfgDic.Add(11,new FromHintCfg(){Key = 11,isShow = 1 ,type = 11});
			// Type 1 is shared by keys 12 to 17 and 21 to 48, so a search by type would not give a
			// single row for it. Every other type value occurs in exactly one row.
			FromHintCfgDic.Add(12,new FromHintCfg(){Key = 12,isShow = 1 ,type = 1});
			FromHintCfgDic.Add(13,new FromHintCfg(){Key = 13,isShow = 1 ,type = 1});
			FromHintCfgDic.Add(14,new FromHintCfg(){Key = 14,isShow = 1 ,type = 1});
			FromHintCfgDic.Add(15,new FromHintCfg(){Key = 15,isShow = 1 ,type = 1});
			FromHintCfgDic.Add(16,new FromHintCfg(){Key = 16,isShow = 1 ,type = 1});
			FromHintCfgDic.Add(17,new FromHintCfg(){Key = 17,isShow = 1 ,type = 1});
			FromHintCfgDic.Add(18,new FromHintCfg(){Key = 18,isShow = 1 ,type = 12});
			FromHintCfgDic.Add(19,new FromHintCfg(){Key = 19,isShow = 1 ,type = 13});
			FromHintCfgDic.Add(20,new FromHintCfg(){Key = 20,isShow = 1 ,type = 14});
			FromHintCfgDic.Add(21,new FromHintCfg(){Key = 21,isShow = 1 ,type = 1});
			FromHintCfgDic.Add(22,new FromHintCfg(){Key = 22,isShow = 1 ,type = 1});
			FromHintCfgDic.Add(23,new FromHintCfg(){Key = 23,isShow = 1 ,type = 1});
			FromHintCfgDic.Add(24,new FromHintCfg(){Key = 24,isShow = 1 ,type = 1});
			FromHintCfgDic.Add(25,new FromHintCfg(){Key = 25,isShow = 1 ,type = 1});
			FromHintCfgDic.Add(26,new FromHintCfg(){Key = 26,isShow = 1 ,type = 1});
			FromHintCfgDic.Add(27,new FromHintCfg(){Key = 27,isShow = 1 ,type = 1});
			FromHintCfgDic.Add(28,new FromHintCfg(){Key = 28,isShow = 1 ,type = 1});
			FromHintCfgDic.Add(29,new FromHintCfg(){Key = 29,isShow = 1 ,type = 1});
			FromHintCfgDic.Add(30,new FromHintCfg(){Key = 30,isShow = 1 ,type = 1});
			FromHintCfgDic.Add(31,new FromHintCfg(){Key = 31,isShow = 1 ,type = 1});
			FromHintCfgDic.Add(32,new FromHintCfg(){Key = 32,isShow = 1 ,type = 1});
			FromHintCfgDic.Add(33,new FromHintCfg(){Key = 33,isShow = 1 ,type = 1});
			FromHintCfgDic.Add(34,new FromHintCfg(){Key = 34,isShow = 1 ,type = 1});
			FromHintCfgDic.Add(35,new FromHintCfg(){Key = 35,isShow = 1 ,type = 1});
			// Keys 52 and 53 are added before key 36. Where an Add sits does not affect lookup by
			// key.
			FromHintCfgDic.Add(52,new FromHintCfg(){Key = 52,isShow = 1 ,type = 16});
			FromHintCfgDic.Add(53,new FromHintCfg(){Key = 53,isShow = 1 ,type = 17});
			FromHintCfgDic.Add(36,new FromHintCfg(){Key = 36,isShow = 1 ,type = 1});
			FromHintCfgDic.Add(37,new FromHintCfg(){Key = 37,isShow = 1 ,type = 1});
			FromHintCfgDic.Add(38,new FromHintCfg(){Key = 38,isShow = 1 ,type = 1});
			FromHintCfgDic.Add(39,new FromHintCfg(){Key = 39,isShow = 1 ,type = 1});
			FromHintCfgDic.Add(40,new FromHintCfg(){Key = 40,isShow = 1 ,type = 1});
			FromHintCfgDic.Add(41,new FromHintCfg(){Key = 41,isShow = 1 ,type = 1});
			FromHintCfgDic.Add(42,new FromHintCfg(){Key = 42,isShow = 1 ,type = 1});
			FromHintCfgDic.Add(43,new FromHintCfg(){Key = 43,isShow = 1 ,type = 1});
			FromHintCfgDic.Add(44,new FromHintCfg(){Key = 44,isShow = 1 ,type = 1});
			FromHintCfgDic.Add(45,new FromHintCfg(){Key = 45,isShow = 1 ,type = 1});
			FromHintCfgDic.Add(46,new FromHintCfg(){Key = 46,isShow = 1 ,type = 1});
			FromHintCfgDic.Add(47,new FromHintCfg(){Key = 47,isShow = 1 ,type = 1});
			FromHintCfgDic.Add(48,new FromHintCfg(){Key = 48,isShow = 1 ,type = 1});
			FromHintCfgDic.Add(49,new FromHintCfg(){Key = 49,isShow = 1 ,type = 18});
			FromHintCfgDic.Add(50,new FromHintCfg(){Key = 50,isShow = 1 ,type = 19});
			FromHintCfgDic.Add(51,new FromHintCfg(){Key = 51,isShow = 1 ,type = 20});
			DebugTest.Print("加载配置FromHintCfg");
		}


		/// <summary>
		/// Adds keys 1 to 10. In every row jj equals Key minus 1, yaoLv equals Key divided by 2
		/// rounded up, and jy and tpGL are fixed at 1. Only time grows unevenly.
		/// </summary>
		public void InitData_FuhuoVO()
		{
			FuhuoVODic.Add(1,new FuhuoVO(){Key = 1,jj = 0,yaoLv = 1,time = 1,jy = 1,tpGL = 1});
			FuhuoVODic.Add(2,new FuhuoVO(){Key = 2,jj = 1,yaoLv = 1,time = 5,jy = 1,tpGL = 1});
			FuhuoVODic.Add(3,new FuhuoVO(){Key = 3,jj = 2,yaoLv = 2,time = 10,jy = 1,tpGL = 1});
			FuhuoVODic.Add(4,new FuhuoVO(){Key = 4,jj = 3,yaoLv = 2,time = 20,jy = 1,tpGL = 1});
			// Worked example: key 5 gives jj 5 - 1 = 4, yaoLv (5 + 1) / 2 = 3 and time 30. Key 6
			// shares yaoLv 3, but its time doubles to 60.
			FuhuoVODic.Add(5,new FuhuoVO(){Key = 5,jj = 4,yaoLv = 3,time = 30,jy = 1,tpGL = 1});
			FuhuoVODic.Add(6,new FuhuoVO(){Key = 6,jj = 5,yaoLv = 3,time = 60,jy = 1,tpGL = 1});
			FuhuoVODic.Add(7,new FuhuoVO(){Key = 7,jj = 6,yaoLv = 4,time = 120,jy = 1,tpGL = 1});
			FuhuoVODic.Add(8,new FuhuoVO(){Key = 8,jj = 7,yaoLv = 4,time = 180,jy = 1,tpGL = 1});
			FuhuoVODic.Add(9,new FuhuoVO(){Key = 9,jj = 8,yaoLv = 5,time = 240,jy = 1,tpGL = 1});
			// Key 10 is the last row. A lookup for a higher key finds nothing: the indexer throws
			// KeyNotFoundException and TryGetValue returns false.
			FuhuoVODic.Add(10,new FuhuoVO(){Key = 10,jj = 9,yaoLv = 5,time = 360,jy = 1,tpGL = 1});
			DebugTest.Print("加载配置FuhuoVO");
		}
		/// <summary>
		/// Each key equals pj * 10 + chenghao, with pj from 1 to 5 and chenghao from 0 to 4. The
		/// add value depends on pj alone and equals pj * 10 + 10.
		/// </summary>
		public void InitData_FuluADD()
		{
			// The keys skip 15 to 19, 25 to 29 and so on, so a computed key is valid only while
			// chenghao stays between 0 and 4. For example, pj 1 with chenghao 5 gives 15, which
			// matches no row.
			FuluADDDic.Add(10,new FuluADD(){Key = 10,pj = 1,chenghao = 0,add = 20});
			FuluADDDic.Add(11,new FuluADD(){Key = 11,pj = 1,chenghao = 1,add = 20});
			FuluADDDic.Add(12,new FuluADD(){Key = 12,pj = 1,chenghao = 2,add = 20});
			FuluADDDic.Add(13,new FuluADD(){Key = 13,pj = 1,chenghao = 3,add = 20});
			FuluADDDic.Add(14,new FuluADD(){Key = 14,pj = 1,chenghao = 4,add = 20});
			FuluADDDic.Add(20,new FuluADD(){Key = 20,pj = 2,chenghao = 0,add = 30});
			FuluADDDic.Add(21,new FuluADD(){Key = 21,pj = 2,chenghao = 1,add = 30});
			FuluADDDic.Add(22,new FuluADD(){Key = 22,pj = 2,chenghao = 2,add = 30});
			FuluADDDic.Add(23,new FuluADD(){Key = 23,pj = 2,chenghao = 3,add = 30});
			FuluADDDic.Add(24,new FuluADD(){Key = 24,pj = 2,chenghao = 4,add = 30});
			// Worked example: pj 3 and chenghao 2 give key 3 * 10 + 2 = 32 and add 3 * 10 + 10 =
			// 40. Keys 30 to 34 all share that add value.
			FuluADDDic.Add(30,new FuluADD(){Key = 30,pj = 3,chenghao = 0,add = 40});
			FuluADDDic.Add(31,new FuluADD(){Key = 31,pj = 3,chenghao = 1,add = 40});
			FuluADDDic.Add(32,new FuluADD(){Key = 32,pj = 3,chenghao = 2,add = 40});
			FuluADDDic.Add(33,new FuluADD(){Key = 33,pj = 3,chenghao = 3,add = 40});
			FuluADDDic.Add(34,new FuluADD(){Key = 34,pj = 3,chenghao = 4,add = 40});
			FuluADDDic.Add(40,new FuluADD(){Key = 40,pj = 4,chenghao = 0,add = 50});
			FuluADDDic.Add(41,new FuluADD(){Key = 41,pj = 4,chenghao = 1,add = 50});
			FuluADDDic.Add(42,new FuluADD(){Key = 42,pj = 4,chenghao = 2,add = 50});
			FuluADDDic.Add(43,new FuluADD(){Key = 43,pj = 4,chenghao = 3,add = 50});
			FuluADDDic.Add(44,new FuluADD(){Key = 44,pj = 4,chenghao = 4,add = 50});
			FuluADDDic.Add(50,new FuluADD(){Key = 50,pj = 5,chenghao = 0,add = 60});
			FuluADDDic.Add(51,new FuluADD(){Key = 51,pj = 5,chenghao = 1,add = 60});
			FuluADDDic.Add(52,new FuluADD(){Key = 52,pj = 5,chenghao = 2,add = 60});
			FuluADDDic.Add(53,new FuluADD(){Key = 53,pj = 5,chenghao = 3,add = 60});
			FuluADDDic.Add(54,new FuluADD(){Key = 54,pj = 5,chenghao = 4,add = 60});
			DebugTest.Print("加载配置FuluADD");
		}
		/// <summary>
		/// Adds 50 rows in five bands of ten. Key equals chenghao * 10 + sldLV, with sldLV from 1
		/// to 10, and djj is always twice chenghao.
		/// </summary>
		public void InitData_fuluSLD()
		{
			// In the chenghao 0 band, needExp rises 1, 2, 3, stays at 5 for sldLV 4 to 7, and
			// stays at 8 for sldLV 8 to 10.
			fuluSLDDic.Add(1,new fuluSLD(){Key = 1,djj = 0,chenghao = 0,sldLV = 1,needExp = 1});
			fuluSLDDic.Add(2,new fuluSLD(){Key = 2,djj = 0,chenghao = 0,sldLV = 2,needExp = 2});
			fuluSLDDic.Add(3,new fuluSLD(){Key = 3,djj = 0,chenghao = 0,sldLV = 3,needExp = 3});
			fuluSLDDic.Add(4,new fuluSLD(){Key = 4,djj = 0,chenghao = 0,sldLV = 4,needExp = 5});
			fuluSLDDic.Add(5,new fuluSLD(){Key = 5,djj = 0,chenghao = 0,sldLV = 5,needExp = 5});
			fuluSLDDic.Add(6,new fuluSLD(){Key = 6,djj = 0,chenghao = 0,sldLV = 6,needExp = 5});
			fuluSLDDic.Add(7,new fuluSLD(){Key = 7,djj = 0,chenghao = 0,sldLV = 7,needExp = 5});
			fuluSLDDic.Add(8,new fuluSLD(){Key = 8,djj = 0,chenghao = 0,sldLV = 8,needExp = 8});
			fuluSLDDic.Add(9,new fuluSLD(){Key = 9,djj = 0,chenghao = 0,sldLV = 9,needExp = 8});
			fuluSLDDic.Add(10,new fuluSLD(){Key = 10,djj = 0,chenghao = 0,sldLV = 10,needExp = 8});
			// From chenghao 1 on, needExp takes three steps in the ratio 3 : 5 : 8. The steps
			// cover sldLV 1 to 3, 4 to 7 and 8 to 10, here 24, 40 and 64.
			fuluSLDDic.Add(11,new fuluSLD(){Key = 11,djj = 2,chenghao = 1,sldLV = 1,needExp = 24});
			fuluSLDDic.Add(12,new fuluSLD(){Key = 12,djj = 2,chenghao = 1,sldLV = 2,needExp = 24});
			fuluSLDDic.Add(13,new fuluSLD(){Key = 13,djj = 2,chenghao = 1,sldLV = 3,needExp = 24});
			fuluSLDDic.Add(14,new fuluSLD(){Key = 14,djj = 2,chenghao = 1,sldLV = 4,needExp = 40});
			fuluSLDDic.Add(15,new fuluSLD(){Key = 15,djj = 2,chenghao = 1,sldLV = 5,needExp = 40});
			fuluSLDDic.Add(16,new fuluSLD(){Key = 16,djj = 2,chenghao = 1,sldLV = 6,needExp = 40});
			fuluSLDDic.Add(17,new fuluSLD(){Key = 17,djj = 2,chenghao = 1,sldLV = 7,needExp = 40});
			fuluSLDDic.Add(18,new fuluSLD(){Key = 18,djj = 2,chenghao = 1,sldLV = 8,needExp = 64});
			fuluSLDDic.Add(19,new fuluSLD(){Key = 19,djj = 2,chenghao = 1,sldLV = 9,needExp = 64});
			fuluSLDDic.Add(20,new fuluSLD(){Key = 20,djj = 2,chenghao = 1,sldLV = 10,needExp = 64});
			fuluSLDDic.Add(21,new fuluSLD(){Key = 21,djj = 4,chenghao = 2,sldLV = 1,needExp = 120});
			fuluSLDDic.Add(22,new fuluSLD(){Key = 22,djj = 4,chenghao = 2,sldLV = 2,needExp = 120});
			fuluSLDDic.Add(23,new fuluSLD(){Key = 23,djj = 4,chenghao = 2,sldLV = 3,needExp = 120});
			// Worked example: chenghao 2 and sldLV 4 give key 2 * 10 + 4 = 24, djj 2 * 2 = 4 and
			// needExp 200. That is the middle step of 120, 200 and 320, which is five times the
			// chenghao 1 band.
			fuluSLDDic.Add(24,new fuluSLD(){Key = 24,djj = 4,chenghao = 2,sldLV = 4,needExp = 200});
			fuluSLDDic.Add(25,new fuluSLD(){Key = 25,djj = 4,chenghao = 2,sldLV = 5,needExp = 200});
			fuluSLDDic.Add(26,new fuluSLD(){Key = 26,djj = 4,chenghao = 2,sldLV = 6,needExp = 200});
			fuluSLDDic.Add(27,new fuluSLD(){Key = 27,djj = 4,chenghao = 2,sldLV = 7,needExp = 200});
			fuluSLDDic.Add(28,new fuluSLD(){Key = 28,djj = 4,chenghao = 2,sldLV = 8,needExp = 320});
			fuluSLDDic.Add(29,new fuluSLD(){Key = 29,djj = 4,chenghao = 2,sldLV = 9,needExp = 320});
			fuluSLDDic.Add(30,new fuluSLD(){Key = 30,djj = 4,chenghao = 2,sldLV = 10,needExp = 320});
			// The chenghao 3 band is six times the chenghao 2 band (720 = 120 * 6). The chenghao 4
			// band below uses 6000, 10000 and 16000, keeping the same 3 : 5 : 8 ratio.
			fuluSLDDic.Add(31,new fuluSLD(){Key = 31,djj = 6,chenghao = 3,sldLV = 1,needExp = 720});
			fuluSLDDic.Add(32,new fuluSLD(){Key = 32,djj = 6,chenghao = 3,sldLV = 2,needExp = 720});
			fuluSLDDic.Add(33,new fuluSLD(){Key = 33,djj = 6,chenghao = 3,sldLV = 3,needExp = 720});
			fuluSLDDic.Add(34,new fuluSLD(){Key = 34,djj = 6,chenghao = 3,sldLV = 4,needExp = 1200});
			fuluSLDDic.Add(35,new fuluSLD(){Key = 35,djj = 6,chenghao = 3,sldLV = 5,needExp = 1200});
			fuluSLDDic.Add(36,new fuluSLD(){Key = 36,djj = 6,chenghao = 3,sldLV = 6,needExp = 1200});
			fuluSLDDic.Add(37,new fuluSLD(){Key = 37,djj = 6,chenghao = 3,sldLV = 7,needExp = 1200});
			fuluSLDDic.Add(38,new fuluSLD(){Key = 38,djj = 6,chenghao = 3,sldLV = 8,needExp = 1920});
			fuluSLDDic.Add(39,new fuluSLD(){Key = 39,djj = 6,chenghao = 3,sldLV = 9,needExp = 1920});
			fuluSLDDic.Add(40,new fuluSLD(){Key = 40,djj = 6,chenghao = 3,sldLV = 10,needExp = 1920});
			fuluSLDDic.Add(41,new fuluSLD(){Key = 41,djj = 8,chenghao = 4,sldLV = 1,needExp = 6000});
			fuluSLDDic.Add(42,new fuluSLD(){Key = 42,djj = 8,chenghao = 4,sldLV = 2,needExp = 6000});
			fuluSLDDic.Add(43,new fuluSLD(){Key = 43,djj = 8,chenghao = 4,sldLV = 3,needExp = 6000});
			fuluSLDDic.Add(44,new fuluSLD(){Key = 44,djj = 8,chenghao = 4,sldLV = 4,needExp = 10000});
			fuluSLDDic.Add(45,new fuluSLD(){Key = 45,djj = 8,chenghao = 4,sldLV = 5,needExp = 10000});
			fuluSLDDic.Add(46,new fuluSLD(){Key = 46,djj = 8,chenghao = 4,sldLV = 6,needExp = 10000});
			fuluSLDDic.Add(47,new fuluSLD(){Key = 47,djj = 8,chenghao = 4,sldLV = 7,needExp = 10000});
			fuluSLDDic.Add(48,new fuluSLD(){Key = 48,djj = 8,chenghao = 4,sldLV = 8,needExp = 16000});
			fuluSLDDic.Add(49,new fuluSLD(){Key = 49,djj = 8,chenghao = 4,sldLV = 9,needExp = 16000});
			fuluSLDDic.Add(50,new fuluSLD(){Key = 50,djj = 8,chenghao = 4,sldLV = 10,needExp = 16000});
			DebugTest.Print("加载配置fuluSLD");	
		}

	

		/// <summary>
		/// Adds five rows keyed 100041 to 100045. In each row lv equals Key minus 100040 and
		/// item_id equals 400000 plus lv.
		/// </summary>
		public void InitData_FuluVO()
		{
			// Both item strings join two values with '_' and pass '_' as the separator to
			// XmlHelp.XmlToIntArr1. In every row, itemIdArr and itemNumArr each hold two values.
			// This first row is the only one with build_lv 1.
			FuluVODic.Add(100041,new FuluVO(){Key = 100041,build_lv = 1,lv = 1,itemIdArr = XmlHelp.XmlToIntArr1("104001_104006",'_'),itemNumArr = XmlHelp.XmlToIntArr1("1_1",'_'),item_id = 400001});
			FuluVODic.Add(100042,new FuluVO(){Key = 100042,build_lv = 2,lv = 2,itemIdArr = XmlHelp.XmlToIntArr1("104002_104007",'_'),itemNumArr = XmlHelp.XmlToIntArr1("3_1",'_'),item_id = 400002});
			FuluVODic.Add(100043,new FuluVO(){Key = 100043,build_lv = 2,lv = 3,itemIdArr = XmlHelp.XmlToIntArr1("104003_104008",'_'),itemNumArr = XmlHelp.XmlToIntArr1("3_1",'_'),item_id = 400003});
			FuluVODic.Add(100044,new FuluVO(){Key = 100044,build_lv = 2,lv = 4,itemIdArr = XmlHelp.XmlToIntArr1("104004_104009",'_'),itemNumArr = XmlHelp.XmlToIntArr1("3_1",'_'),item_id = 400004});
			// In every row the two item ids are 104000 + lv and 104005 + lv. For lv 5 that gives
			// 104005 and 104010, with counts 5 and 1.
			FuluVODic.Add(100045,new FuluVO(){Key = 100045,build_lv = 2,lv = 5,itemIdArr = XmlHelp.XmlToIntArr1("104005_104010",'_'),itemNumArr = XmlHelp.XmlToIntArr1("5_1",'_'),item_id = 400005});
			DebugTest.Print("加载配置FuluVO");
		}

        #endregion

		
    }
}
