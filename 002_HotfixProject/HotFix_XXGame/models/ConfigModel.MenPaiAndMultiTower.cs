/*
 * Fills three of ConfigModel's lookup tables with hard-coded records: MenPaiVODic with eight
 * entries, MPRolesDic with ten ranks keyed 0 to 9, and MultiTowerDic with twenty tower levels.
 * Every list-valued field is built by passing an underscore-separated digit string to
 * XmlHelp.XmlToIntArr1 with '_' as the separator, so each record holds int arrays instead of text.
 * Each method only adds entries and then logs a line through DebugTest.Print; nothing is cleared
 * first, so calling a method again re-adds the same keys, which a standard Dictionary rejects by
 * throwing. The djNum field is read by two of the methods at call time.
 */
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;

namespace HotFix_XXGame.models
{    
	public partial class ConfigModel : MVCSModel
	{
		/// <summary>
		/// Builds each record with the same starting counts: oriRs is 20 and r1 to r5 are 3, 3, 2,
		/// 1, 1 (adding up to 10) in every entry, and all eight share one mpDes text. The entries
		/// differ only in mpName and in their id lists.
		/// </summary>
		public void InitData_MenPaiVO()
		{
			// The dictionary key and the Key property carry the same number on every line, so code
			// that looks up by one and reads the other relies on keeping them equal when rows are
			// added. The resXSArr strings in this method hold only 1s.
			MenPaiVODic.Add(1,new MenPaiVO{Key=1,mpName="摘星府",oriRs=20,resArr=XmlHelp.XmlToIntArr1("108002_111019_111020_111021_111001_111002_111003_111025_111026_111027_104001_104002_104003_104004_104005",'_'),resXSArr=XmlHelp.XmlToIntArr1("1_1_1_1_1_1_1_1_1_1_1_1_1_1_1",'_'),gtArr=XmlHelp.XmlToIntArr1("600004_600006_610020_600097_600098_600099_600100_600073_600074_600075_600076",'_'),gfArr=XmlHelp.XmlToIntArr1("700148_700119_700158_700160_700078_700079_700033_700031_700002_700001",'_'),r1=3,r2=3,r3=2,r4=1,r5=1,mpDes="听风踏雪览群山,独孤藏剑在秦川.",});
			MenPaiVODic.Add(2,new MenPaiVO{Key=2,mpName="太初门",oriRs=20,resArr=XmlHelp.XmlToIntArr1("108006_111019_111020_111021_111004_111005_111006_111028_111029_111030_103004",'_'),resXSArr=XmlHelp.XmlToIntArr1("1_1_1_1_1_1_1_1_1_1_1_1_1",'_'),gtArr=XmlHelp.XmlToIntArr1("600001_600025_600101_600102_600103_600104_600077_600078_600079_600080",'_'),gfArr=XmlHelp.XmlToIntArr1("700176_700193_700179_700085_700140_700252_700127_700063_700037_700044_700036_700028_700018_700001_700004",'_'),r1=3,r2=3,r3=2,r4=1,r5=1,mpDes="听风踏雪览群山,独孤藏剑在秦川.",});
			MenPaiVODic.Add(3,new MenPaiVO{Key=3,mpName="紫阳魔宗",oriRs=20,resArr=XmlHelp.XmlToIntArr1("108005_111001_111002_111003_111007_111008_111009_111034_111035_111036_103005",'_'),resXSArr=XmlHelp.XmlToIntArr1("1_1_1_1_1_1_1_1_1_1_1",'_'),gtArr=XmlHelp.XmlToIntArr1("600009_600032_600045_600105_600106_600107_600108_600081_600082_600083_600084",'_'),gfArr=XmlHelp.XmlToIntArr1("700169_700215_700222_700139_700112_700115_700142_700040_700058_700057_700050_700020_700013_700025_700027",'_'),r1=3,r2=3,r3=2,r4=1,r5=1,mpDes="听风踏雪览群山,独孤藏剑在秦川.",});
			MenPaiVODic.Add(4,new MenPaiVO{Key=4,mpName="极乐宗",oriRs=20,resArr=XmlHelp.XmlToIntArr1("108007_111001_111002_111003_111010_111011_111012_111019_111020_111021_109001_109002_109003",'_'),resXSArr=XmlHelp.XmlToIntArr1("1_1_1_1_1_1_1_1_1_1_1_1_1",'_'),gtArr=XmlHelp.XmlToIntArr1("600054_600055_600109_600110_600111_600112_600085_600086_600087_600088",'_'),gfArr=XmlHelp.XmlToIntArr1("700227_700229_700182_700106_700149_700130_700121_700046_700054_700045_700072_700006_700021_700030_700022",'_'),r1=3,r2=3,r3=2,r4=1,r5=1,mpDes="听风踏雪览群山,独孤藏剑在秦川.",});
			MenPaiVODic.Add(5,new MenPaiVO{Key=5,mpName="青教",oriRs=20,resArr=XmlHelp.XmlToIntArr1("108004_111001_111002_111003_111013_111014_111015_111022_111023_111024_106014_106015",'_'),resXSArr=XmlHelp.XmlToIntArr1("1_1_1_1_1_1_1_1_1_1_1_1",'_'),gtArr=XmlHelp.XmlToIntArr1("600056_600022_600113_600114_600115_600116_600089_600090_600091_600092",'_'),gfArr=XmlHelp.XmlToIntArr1("700105_700177_700190_700233_700118_700087_700156_700052_700064_700035_700047_700237_700009_700005_700017",'_'),r1=3,r2=3,r3=2,r4=1,r5=1,mpDes="听风踏雪览群山,独孤藏剑在秦川.",});
			MenPaiVODic.Add(6,new MenPaiVO{Key=6,mpName="无垢天城",oriRs=20,resArr=XmlHelp.XmlToIntArr1("108001_111019_111020_111021_111031_111032_111033_111016_111017_111018_109004_109005_109006",'_'),resXSArr=XmlHelp.XmlToIntArr1("1_1_1_1_1_1_1_1_1_1_1_1_1",'_'),gtArr=XmlHelp.XmlToIntArr1("600060_600057_600117_600118_600119_600120_600093_600094_600095_600096",'_'),gfArr=XmlHelp.XmlToIntArr1("700180_700226_700194_700117_700096_700120_700150_700049_700061_700053_700067_700012_700014_700026_700019",'_'),r1=3,r2=3,r3=2,r4=1,r5=1,mpDes="听风踏雪览群山,独孤藏剑在秦川.",});
			MenPaiVODic.Add(7,new MenPaiVO{Key=7,mpName="后裔宗",oriRs=20,resArr=XmlHelp.XmlToIntArr1("108003_111001_111002_111003_111019_111020_111021_104006_104007_104008_104009_104010",'_'),resXSArr=XmlHelp.XmlToIntArr1("1_1_1_1_1_1_1_1_1_1_1_1",'_'),gtArr=XmlHelp.XmlToIntArr1("600023_600121_600122_600123_600066_600067",'_'),gfArr=XmlHelp.XmlToIntArr1("700251_700248_700062_700250_700055_700236_700235",'_'),r1=3,r2=3,r3=2,r4=1,r5=1,mpDes="听风踏雪览群山,独孤藏剑在秦川.",});
			// Key 8 passes empty strings for resArr, resXSArr and gfArr and a single id for gtArr.
			// Code that reads this record gets whatever XmlToIntArr1 returns for empty input
			// rather than filled lists.
			MenPaiVODic.Add(8,new MenPaiVO{Key=8,mpName="夜央宫",oriRs=20,resArr=XmlHelp.XmlToIntArr1("",'_'),resXSArr=XmlHelp.XmlToIntArr1("",'_'),gtArr=XmlHelp.XmlToIntArr1("600058",'_'),gfArr=XmlHelp.XmlToIntArr1("",'_'),r1=3,r2=3,r3=2,r4=1,r5=1,mpDes="听风踏雪览群山,独孤藏剑在秦川.",});
			// Logged only after all eight Add calls have returned, so the message is printed once
			// the table is complete.
			DebugTest.Print("加载配置MenPaiVO");
		}
		
		/// <summary>
		/// Ranks run from key 0 to 9, and most limits rise with the key: maxGTChong goes from 3 to
		/// 8, maxGFNum from 2 to 5 and gfXh from 4 to 20. minGFNum stays 2 in every row.
		/// </summary>
		public void InitData_MPRoles()
		{
			// Key 0 is the only rank whose maxGFLv comes from djNum instead of a literal. Keys 1
			// to 9 step through 20, 30, and so on up to 90, then 99.
			MPRolesDic.Add(0,new MPRoles{Key=0,zw="外门弟子",maxGTChong=3,minGFNum=2,maxGFNum=2,maxGFLv = djNum,gfXh=4,gfLvNum=XmlHelp.XmlToIntArr1("2_0_0_0",'_'),gtGL=XmlHelp.XmlToIntArr1("90_10_0_0",'_'),gfGL=XmlHelp.XmlToIntArr1("90_10_0_0",'_'),zbGL=XmlHelp.XmlToIntArr1("90_10_0_0_0",'_'),});
			// gtGL, gfGL and zbGL each sum to 100 in every row, for example 90+10+0+0 here and
			// 10+10+42+30+8 for key 6's zbGL. gtGL and gfGL hold four values and match each other
			// row by row, while zbGL holds five. The shown rows all keep these sums and lengths.
			MPRolesDic.Add(1,new MPRoles{Key=1,zw="入室弟子",maxGTChong=3,minGFNum=2,maxGFNum=3,maxGFLv = 20,gfXh=6,gfLvNum=XmlHelp.XmlToIntArr1("3_2_0_0",'_'),gtGL=XmlHelp.XmlToIntArr1("90_10_0_0",'_'),gfGL=XmlHelp.XmlToIntArr1("90_10_0_0",'_'),zbGL=XmlHelp.XmlToIntArr1("90_10_0_0_0",'_'),});
			MPRolesDic.Add(2,new MPRoles{Key=2,zw="亲传弟子",maxGTChong=5,minGFNum=2,maxGFNum=4,maxGFLv = 30,gfXh=8,gfLvNum=XmlHelp.XmlToIntArr1("4_2_1_0",'_'),gtGL=XmlHelp.XmlToIntArr1("80_15_5_0",'_'),gfGL=XmlHelp.XmlToIntArr1("80_15_5_0",'_'),zbGL=XmlHelp.XmlToIntArr1("40_50_10_0_0",'_'),});
			MPRolesDic.Add(3,new MPRoles{Key=3,zw="精英弟子",maxGTChong=5,minGFNum=2,maxGFNum=4,maxGFLv = 40,gfXh=9,gfLvNum=XmlHelp.XmlToIntArr1("4_3_1_0",'_'),gtGL=XmlHelp.XmlToIntArr1("70_22_8_0",'_'),gfGL=XmlHelp.XmlToIntArr1("70_22_8_0",'_'),zbGL=XmlHelp.XmlToIntArr1("40_50_10_0_0",'_'),});
			MPRolesDic.Add(4,new MPRoles{Key=4,zw="首席弟子",maxGTChong=5,minGFNum=2,maxGFNum=4,maxGFLv = 50,gfXh=11,gfLvNum=XmlHelp.XmlToIntArr1("5_3_2_0",'_'),gtGL=XmlHelp.XmlToIntArr1("60_30_10_0",'_'),gfGL=XmlHelp.XmlToIntArr1("60_30_10_0",'_'),zbGL=XmlHelp.XmlToIntArr1("10_45_35_10_0",'_'),});
			MPRolesDic.Add(5,new MPRoles{Key=5,zw="执事",maxGTChong=6,minGFNum=2,maxGFNum=4,maxGFLv = 60,gfXh=12,gfLvNum=XmlHelp.XmlToIntArr1("5_4_2_0",'_'),gtGL=XmlHelp.XmlToIntArr1("50_35_15_0",'_'),gfGL=XmlHelp.XmlToIntArr1("50_35_15_0",'_'),zbGL=XmlHelp.XmlToIntArr1("10_45_35_10_0",'_'),});
			MPRolesDic.Add(6,new MPRoles{Key=6,zw="首座",maxGTChong=6,minGFNum=2,maxGFNum=4,maxGFLv = 70,gfXh=14,gfLvNum=XmlHelp.XmlToIntArr1("5_4_2_0",'_'),gtGL=XmlHelp.XmlToIntArr1("50_30_20_0",'_'),gfGL=XmlHelp.XmlToIntArr1("50_30_20_0",'_'),zbGL=XmlHelp.XmlToIntArr1("10_10_42_30_8",'_'),});
			MPRolesDic.Add(7,new MPRoles{Key=7,zw="供奉",maxGTChong=7,minGFNum=2,maxGFNum=4,maxGFLv = 80,gfXh=16,gfLvNum=XmlHelp.XmlToIntArr1("5_4_2_0",'_'),gtGL=XmlHelp.XmlToIntArr1("20_45_30_5",'_'),gfGL=XmlHelp.XmlToIntArr1("20_45_30_5",'_'),zbGL=XmlHelp.XmlToIntArr1("10_10_42_30_8",'_'),});
			MPRolesDic.Add(8,new MPRoles{Key=8,zw="护法",maxGTChong=8,minGFNum=2,maxGFNum=4,maxGFLv = 90,gfXh=18,gfLvNum=XmlHelp.XmlToIntArr1("5_4_3_1",'_'),gtGL=XmlHelp.XmlToIntArr1("10_35_40_15",'_'),gfGL=XmlHelp.XmlToIntArr1("10_35_40_15",'_'),zbGL=XmlHelp.XmlToIntArr1("5_5_10_50_30",'_'),});
			// The top rank moves most of the weight to the last two slots (5_15_40_40). It is also
			// the only rank with 2 in the last gfLvNum slot.
			MPRolesDic.Add(9,new MPRoles{Key=9,zw="长老",maxGTChong=8,minGFNum=2,maxGFNum=5,maxGFLv = 99,gfXh=20,gfLvNum=XmlHelp.XmlToIntArr1("5_4_3_2",'_'),gtGL=XmlHelp.XmlToIntArr1("5_15_40_40",'_'),gfGL=XmlHelp.XmlToIntArr1("5_15_40_40",'_'),zbGL=XmlHelp.XmlToIntArr1("5_5_10_50_30",'_'),});
			DebugTest.Print("加载配置MPRoles");
		}

		/// <summary>
		/// Fills twenty tower levels that all share one reward setup: itemArr 1_2_106047 with
		/// itemNum 100_100_1. The two lists are equal in length, three values each.
		/// </summary>
		public void InitData_MultiTower()
		{
			// Levels 1 to 9 and the djNum level use the same four enemy ids. Only keys 11 to 20
			// vary the enemyArr list.
			MultiTowerDic.Add(1,new TowerVO{Key=1,enemyArr=XmlHelp.XmlToIntArr1("1009_1010_1011_1052",'_'),itemArr=XmlHelp.XmlToIntArr1("1_2_106047",'_'),itemNum=XmlHelp.XmlToIntArr1("100_100_1",'_'),});
			MultiTowerDic.Add(2,new TowerVO{Key=2,enemyArr=XmlHelp.XmlToIntArr1("1009_1010_1011_1052",'_'),itemArr=XmlHelp.XmlToIntArr1("1_2_106047",'_'),itemNum=XmlHelp.XmlToIntArr1("100_100_1",'_'),});
			MultiTowerDic.Add(3,new TowerVO{Key=3,enemyArr=XmlHelp.XmlToIntArr1("1009_1010_1011_1052",'_'),itemArr=XmlHelp.XmlToIntArr1("1_2_106047",'_'),itemNum=XmlHelp.XmlToIntArr1("100_100_1",'_'),});
			MultiTowerDic.Add(4,new TowerVO{Key=4,enemyArr=XmlHelp.XmlToIntArr1("1009_1010_1011_1052",'_'),itemArr=XmlHelp.XmlToIntArr1("1_2_106047",'_'),itemNum=XmlHelp.XmlToIntArr1("100_100_1",'_'),});
			MultiTowerDic.Add(5,new TowerVO{Key=5,enemyArr=XmlHelp.XmlToIntArr1("1009_1010_1011_1052",'_'),itemArr=XmlHelp.XmlToIntArr1("1_2_106047",'_'),itemNum=XmlHelp.XmlToIntArr1("100_100_1",'_'),});
			MultiTowerDic.Add(6,new TowerVO{Key=6,enemyArr=XmlHelp.XmlToIntArr1("1009_1010_1011_1052",'_'),itemArr=XmlHelp.XmlToIntArr1("1_2_106047",'_'),itemNum=XmlHelp.XmlToIntArr1("100_100_1",'_'),});
			MultiTowerDic.Add(7,new TowerVO{Key=7,enemyArr=XmlHelp.XmlToIntArr1("1009_1010_1011_1052",'_'),itemArr=XmlHelp.XmlToIntArr1("1_2_106047",'_'),itemNum=XmlHelp.XmlToIntArr1("100_100_1",'_'),});
			MultiTowerDic.Add(8,new TowerVO{Key=8,enemyArr=XmlHelp.XmlToIntArr1("1009_1010_1011_1052",'_'),itemArr=XmlHelp.XmlToIntArr1("1_2_106047",'_'),itemNum=XmlHelp.XmlToIntArr1("100_100_1",'_'),});
			MultiTowerDic.Add(9,new TowerVO{Key=9,enemyArr=XmlHelp.XmlToIntArr1("1009_1010_1011_1052",'_'),itemArr=XmlHelp.XmlToIntArr1("1_2_106047",'_'),itemNum=XmlHelp.XmlToIntArr1("100_100_1",'_'),});
			// This level's key comes from djNum, so djNum must differ from 1–9 and 11–20 for every
			// Add here to find a free key. Its Key property is set from the same value.
			MultiTowerDic.Add(djNum,new TowerVO{Key=djNum,enemyArr=XmlHelp.XmlToIntArr1("1009_1010_1011_1052",'_'),itemArr=XmlHelp.XmlToIntArr1("1_2_106047",'_'),itemNum=XmlHelp.XmlToIntArr1("100_100_1",'_'),});
			// From here the enemy lists shrink and recombine, down to the single id 1052 at key
			// 20. The id 1052 appears in every level except 13 and 14.
			MultiTowerDic.Add(11,new TowerVO{Key=11,enemyArr=XmlHelp.XmlToIntArr1("1011_1052",'_'),itemArr=XmlHelp.XmlToIntArr1("1_2_106047",'_'),itemNum=XmlHelp.XmlToIntArr1("100_100_1",'_'),});
			MultiTowerDic.Add(12,new TowerVO{Key=12,enemyArr=XmlHelp.XmlToIntArr1("1010_1011_1052",'_'),itemArr=XmlHelp.XmlToIntArr1("1_2_106047",'_'),itemNum=XmlHelp.XmlToIntArr1("100_100_1",'_'),});
			MultiTowerDic.Add(13,new TowerVO{Key=13,enemyArr=XmlHelp.XmlToIntArr1("1009_1010",'_'),itemArr=XmlHelp.XmlToIntArr1("1_2_106047",'_'),itemNum=XmlHelp.XmlToIntArr1("100_100_1",'_'),});
			MultiTowerDic.Add(14,new TowerVO{Key=14,enemyArr=XmlHelp.XmlToIntArr1("1009_1010",'_'),itemArr=XmlHelp.XmlToIntArr1("1_2_106047",'_'),itemNum=XmlHelp.XmlToIntArr1("100_100_1",'_'),});
			MultiTowerDic.Add(15,new TowerVO{Key=15,enemyArr=XmlHelp.XmlToIntArr1("1009_1010_1052",'_'),itemArr=XmlHelp.XmlToIntArr1("1_2_106047",'_'),itemNum=XmlHelp.XmlToIntArr1("100_100_1",'_'),});
			MultiTowerDic.Add(16,new TowerVO{Key=16,enemyArr=XmlHelp.XmlToIntArr1("1009_1011_1052",'_'),itemArr=XmlHelp.XmlToIntArr1("1_2_106047",'_'),itemNum=XmlHelp.XmlToIntArr1("100_100_1",'_'),});
			MultiTowerDic.Add(17,new TowerVO{Key=17,enemyArr=XmlHelp.XmlToIntArr1("1009_1052",'_'),itemArr=XmlHelp.XmlToIntArr1("1_2_106047",'_'),itemNum=XmlHelp.XmlToIntArr1("100_100_1",'_'),});
			MultiTowerDic.Add(18,new TowerVO{Key=18,enemyArr=XmlHelp.XmlToIntArr1("1010_1011_1052",'_'),itemArr=XmlHelp.XmlToIntArr1("1_2_106047",'_'),itemNum=XmlHelp.XmlToIntArr1("100_100_1",'_'),});
			MultiTowerDic.Add(19,new TowerVO{Key=19,enemyArr=XmlHelp.XmlToIntArr1("1011_1052",'_'),itemArr=XmlHelp.XmlToIntArr1("1_2_106047",'_'),itemNum=XmlHelp.XmlToIntArr1("100_100_1",'_'),});
			MultiTowerDic.Add(20,new TowerVO{Key=20,enemyArr=XmlHelp.XmlToIntArr1("1052",'_'),itemArr=XmlHelp.XmlToIntArr1("1_2_106047",'_'),itemNum=XmlHelp.XmlToIntArr1("100_100_1",'_'),});
			// Printed once the last level is stored, the same closing log step the other two
			// loaders use.
			DebugTest.Print("加载配置MultiTower");

		}
	}
}
