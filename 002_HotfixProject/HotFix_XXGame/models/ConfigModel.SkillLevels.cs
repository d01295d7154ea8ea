/*
 * Fills two lookup collections of the partial ConfigModel with skill-upgrade data written as
 * literals. InitData_skillLvUpcailiao builds newskillLvUp records from a key, ceng, jj and two
 * underscore-separated strings. Those strings are handed to XmlHelp.XmlToIntArr1, AnalyzeData is
 * run on each record, and the result is stored in newskillLvUpDic. InitData_skillLvUp builds
 * skillLvUp records with an exp list for keys 2 through 99, one of them given by djNum, and stores
 * them in skillLvUpDic. Both methods only call Add, so the target collections must already exist
 * and must not yet hold these keys.
 */
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;

namespace HotFix_XXGame.models
{
    public partial class ConfigModel : MVCSModel
    {
        /// <summary>
        /// 加载 新技能消耗数据
        /// </summary>
        public void InitData_skillLvUpcailiao()
        {
            // Every entry is built the same way. The object initializer sets Key, ceng, jj, CL1
            // and CL2 first, and only then is AnalyzeData called on the finished object, so it
            // sees all five values. Its return value is cast with as, so a result that is not a
            // newskillLvUp would be stored as null instead of raising an error. The collection key
            // repeats the Key field, and the two have to be kept equal by hand whenever a row is
            // edited.
            newskillLvUpDic.Add(111, new newskillLvUp() { Key = 111, ceng = 20, jj = 2, CL1 = (XmlHelp.XmlToIntArr1("112004_1", '_')), CL2 = (XmlHelp.XmlToIntArr1("112001_30", '_')) }.AnalyzeData() as HotFix_XXGame.models.vo.newskillLvUp);
            // Keys have three digits: the first digit is a group (1 to 4), the last digit a tier
            // (1 to 3), and the middle digit is 1 or 3. A middle-3 row copies the middle-1 row of
            // the same group and tier, with the same jj, CL1 and CL2, but ceng is 0. Here 131
            // matches 111 in everything except ceng.
            newskillLvUpDic.Add(131, new newskillLvUp() { Key = 131, ceng = 0, jj = 2, CL1 = (XmlHelp.XmlToIntArr1("112004_1", '_')), CL2 = (XmlHelp.XmlToIntArr1("112001_30", '_')) }.AnalyzeData() as HotFix_XXGame.models.vo.newskillLvUp);
            // Wherever ceng is nonzero, jj equals ceng divided by ten. Here 30 gives 3; likewise
            // 60 gives 6 for 212 and 50 gives 5 for 312 and 412.
            newskillLvUpDic.Add(211, new newskillLvUp() { Key = 211, ceng = 30, jj = 3, CL1 = (XmlHelp.XmlToIntArr1("112004_1", '_')), CL2 = (XmlHelp.XmlToIntArr1("112001_30", '_')) }.AnalyzeData() as HotFix_XXGame.models.vo.newskillLvUp);
            // The tier digit alone decides the CL strings, whatever the group. Tier 1 uses
            // 112004_1 with 112001_30, tier 2 uses 112005_1 with 112002_30, and tier 3 uses
            // 112006_1 with 112003_30. 212 is tier 2, hence the 112005 and 112002 pair.
            newskillLvUpDic.Add(212, new newskillLvUp() { Key = 212, ceng = 60, jj = 6, CL1 = (XmlHelp.XmlToIntArr1("112005_1", '_')), CL2 = (XmlHelp.XmlToIntArr1("112002_30", '_')) }.AnalyzeData() as HotFix_XXGame.models.vo.newskillLvUp);
            newskillLvUpDic.Add(231, new newskillLvUp() { Key = 231, ceng = 0, jj = 3, CL1 = (XmlHelp.XmlToIntArr1("112004_1", '_')), CL2 = (XmlHelp.XmlToIntArr1("112001_30", '_')) }.AnalyzeData() as HotFix_XXGame.models.vo.newskillLvUp);
            newskillLvUpDic.Add(232, new newskillLvUp() { Key = 232, ceng = 0, jj = 6, CL1 = (XmlHelp.XmlToIntArr1("112005_1", '_')), CL2 = (XmlHelp.XmlToIntArr1("112002_30", '_')) }.AnalyzeData() as HotFix_XXGame.models.vo.newskillLvUp);
            // Group 1 stops at tier 1 and group 2 at tier 2, while groups 3 and 4, starting here,
            // run to tier 3. That makes eighteen rows in all.
            newskillLvUpDic.Add(311, new newskillLvUp() { Key = 311, ceng = 20, jj = 2, CL1 = (XmlHelp.XmlToIntArr1("112004_1", '_')), CL2 = (XmlHelp.XmlToIntArr1("112001_30", '_')) }.AnalyzeData() as HotFix_XXGame.models.vo.newskillLvUp);
            newskillLvUpDic.Add(312, new newskillLvUp() { Key = 312, ceng = 50, jj = 5, CL1 = (XmlHelp.XmlToIntArr1("112005_1", '_')), CL2 = (XmlHelp.XmlToIntArr1("112002_30", '_')) }.AnalyzeData() as HotFix_XXGame.models.vo.newskillLvUp);
            // Highest tier of group 3. Its ceng of 80 gives jj 8 by the divide-by-ten pattern, and
            // it is the first row to use the tier-3 strings.
            newskillLvUpDic.Add(313, new newskillLvUp() { Key = 313, ceng = 80, jj = 8, CL1 = (XmlHelp.XmlToIntArr1("112006_1", '_')), CL2 = (XmlHelp.XmlToIntArr1("112003_30", '_')) }.AnalyzeData() as HotFix_XXGame.models.vo.newskillLvUp);
            newskillLvUpDic.Add(331, new newskillLvUp() { Key = 331, ceng = 0, jj = 2, CL1 = (XmlHelp.XmlToIntArr1("112004_1", '_')), CL2 = (XmlHelp.XmlToIntArr1("112001_30", '_')) }.AnalyzeData() as HotFix_XXGame.models.vo.newskillLvUp);
            newskillLvUpDic.Add(332, new newskillLvUp() { Key = 332, ceng = 0, jj = 5, CL1 = (XmlHelp.XmlToIntArr1("112005_1", '_')), CL2 = (XmlHelp.XmlToIntArr1("112002_30", '_')) }.AnalyzeData() as HotFix_XXGame.models.vo.newskillLvUp);
            // Mirrors 313 with ceng 0, keeping jj 8 and the tier-3 CL pair.
            newskillLvUpDic.Add(333, new newskillLvUp() { Key = 333, ceng = 0, jj = 8, CL1 = (XmlHelp.XmlToIntArr1("112006_1", '_')), CL2 = (XmlHelp.XmlToIntArr1("112003_30", '_')) }.AnalyzeData() as HotFix_XXGame.models.vo.newskillLvUp);
            newskillLvUpDic.Add(411, new newskillLvUp() { Key = 411, ceng = 30, jj = 3, CL1 = (XmlHelp.XmlToIntArr1("112004_1", '_')), CL2 = (XmlHelp.XmlToIntArr1("112001_30", '_')) }.AnalyzeData() as HotFix_XXGame.models.vo.newskillLvUp);
            newskillLvUpDic.Add(412, new newskillLvUp() { Key = 412, ceng = 50, jj = 5, CL1 = (XmlHelp.XmlToIntArr1("112005_1", '_')), CL2 = (XmlHelp.XmlToIntArr1("112002_30", '_')) }.AnalyzeData() as HotFix_XXGame.models.vo.newskillLvUp);
            // 413 is the only row whose ceng is not a multiple of ten. Dividing 99 by ten and
            // dropping the remainder still gives its jj of 9, and 433 below keeps that same 9.
            newskillLvUpDic.Add(413, new newskillLvUp() { Key = 413, ceng = 99, jj = 9, CL1 = (XmlHelp.XmlToIntArr1("112006_1", '_')), CL2 = (XmlHelp.XmlToIntArr1("112003_30", '_')) }.AnalyzeData() as HotFix_XXGame.models.vo.newskillLvUp);
            newskillLvUpDic.Add(431, new newskillLvUp() { Key = 431, ceng = 0, jj = 3, CL1 = (XmlHelp.XmlToIntArr1("112004_1", '_')), CL2 = (XmlHelp.XmlToIntArr1("112001_30", '_')) }.AnalyzeData() as HotFix_XXGame.models.vo.newskillLvUp);
            newskillLvUpDic.Add(432, new newskillLvUp() { Key = 432, ceng = 0, jj = 5, CL1 = (XmlHelp.XmlToIntArr1("112005_1", '_')), CL2 = (XmlHelp.XmlToIntArr1("112002_30", '_')) }.AnalyzeData() as HotFix_XXGame.models.vo.newskillLvUp);
            newskillLvUpDic.Add(433, new newskillLvUp() { Key = 433, ceng = 0, jj = 9, CL1 = (XmlHelp.XmlToIntArr1("112006_1", '_')), CL2 = (XmlHelp.XmlToIntArr1("112003_30", '_')) }.AnalyzeData() as HotFix_XXGame.models.vo.newskillLvUp);
            // Reached only after all eighteen Add calls finish, so an exception from any earlier
            // call ends the method before this log line is printed.
            DebugTest.Print("加载配置skillLvUpcailiao");

        }
        /// <summary>
        /// Fills skillLvUpDic with one skillLvUp per key, each holding five underscore-separated
        /// numbers handed to XmlHelp.XmlToIntArr1 as exp. Unlike the newskillLvUp rows, no
        /// AnalyzeData step runs here, so each record is stored just as its initializer left it.
        /// Keys start at 2, so nothing is added for 0 or 1.
        /// </summary>
        public void InitData_skillLvUp()
        {
            // Keys share exp strings in bands. Keys 2 through 10 use one string, and each later
            // block of ten (11 to 20, 21 to 30 and so on up to 91 to 99) uses its own. That leaves
            // nine keys in the first and last bands and ten in each band between.
            skillLvUpDic.Add(2, new skillLvUp() { Key = 2, exp = XmlHelp.XmlToIntArr1("261_307_361_425_500", '_') });
            skillLvUpDic.Add(3, new skillLvUp() { Key = 3, exp = XmlHelp.XmlToIntArr1("261_307_361_425_500", '_') });
            skillLvUpDic.Add(4, new skillLvUp() { Key = 4, exp = XmlHelp.XmlToIntArr1("261_307_361_425_500", '_') });
            skillLvUpDic.Add(5, new skillLvUp() { Key = 5, exp = XmlHelp.XmlToIntArr1("261_307_361_425_500", '_') });
            skillLvUpDic.Add(6, new skillLvUp() { Key = 6, exp = XmlHelp.XmlToIntArr1("261_307_361_425_500", '_') });
            skillLvUpDic.Add(7, new skillLvUp() { Key = 7, exp = XmlHelp.XmlToIntArr1("261_307_361_425_500", '_') });
            skillLvUpDic.Add(8, new skillLvUp() { Key = 8, exp = XmlHelp.XmlToIntArr1("261_307_361_425_500", '_') });
            skillLvUpDic.Add(9, new skillLvUp() { Key = 9, exp = XmlHelp.XmlToIntArr1("261_307_361_425_500", '_') });
            // This entry's key and Key field come from the djNum field as it stands when the
            // method runs, not from a literal. With djNum equal to 10, the keys run unbroken from
            // 2 to 99. Any other value moves this row elsewhere and would repeat a key if it
            // matched one of the literal keys.
            skillLvUpDic.Add(djNum, new skillLvUp() { Key = djNum, exp = XmlHelp.XmlToIntArr1("261_307_361_425_500", '_') });
            // In every string the nonzero values rise from left to right, and each band is higher
            // than the one before. Reading the last position down the bands gives 500, 750, 1125,
            // 1688, 2531, 3797, 5695, 8543, 12814 and 19222.
            skillLvUpDic.Add(11, new skillLvUp() { Key = 11, exp = XmlHelp.XmlToIntArr1("392_461_542_638_750", '_') });
            skillLvUpDic.Add(12, new skillLvUp() { Key = 12, exp = XmlHelp.XmlToIntArr1("392_461_542_638_750", '_') });
            skillLvUpDic.Add(13, new skillLvUp() { Key = 13, exp = XmlHelp.XmlToIntArr1("392_461_542_638_750", '_') });
            skillLvUpDic.Add(14, new skillLvUp() { Key = 14, exp = XmlHelp.XmlToIntArr1("392_461_542_638_750", '_') });
            skillLvUpDic.Add(15, new skillLvUp() { Key = 15, exp = XmlHelp.XmlToIntArr1("392_461_542_638_750", '_') });
            skillLvUpDic.Add(16, new skillLvUp() { Key = 16, exp = XmlHelp.XmlToIntArr1("392_461_542_638_750", '_') });
            skillLvUpDic.Add(17, new skillLvUp() { Key = 17, exp = XmlHelp.XmlToIntArr1("392_461_542_638_750", '_') });
            skillLvUpDic.Add(18, new skillLvUp() { Key = 18, exp = XmlHelp.XmlToIntArr1("392_461_542_638_750", '_') });
            skillLvUpDic.Add(19, new skillLvUp() { Key = 19, exp = XmlHelp.XmlToIntArr1("392_461_542_638_750", '_') });
            skillLvUpDic.Add(20, new skillLvUp() { Key = 20, exp = XmlHelp.XmlToIntArr1("392_461_542_638_750", '_') });
            // Leading zeros begin here. Keys 21 to 40 start with one 0, keys 41 to 60 with two,
            // keys 61 to 80 with three, and keys 81 to 99 with four. Every twenty keys, one more
            // leading position drops to 0.
            skillLvUpDic.Add(21, new skillLvUp() { Key = 21, exp = XmlHelp.XmlToIntArr1("0_691_813_956_1125", '_') });
            skillLvUpDic.Add(22, new skillLvUp() { Key = 22, exp = XmlHelp.XmlToIntArr1("0_691_813_956_1125", '_') });
            skillLvUpDic.Add(23, new skillLvUp() { Key = 23, exp = XmlHelp.XmlToIntArr1("0_691_813_956_1125", '_') });
            skillLvUpDic.Add(24, new skillLvUp() { Key = 24, exp = XmlHelp.XmlToIntArr1("0_691_813_956_1125", '_') });
            skillLvUpDic.Add(25, new skillLvUp() { Key = 25, exp = XmlHelp.XmlToIntArr1("0_691_813_956_1125", '_') });
            skillLvUpDic.Add(26, new skillLvUp() { Key = 26, exp = XmlHelp.XmlToIntArr1("0_691_813_956_1125", '_') });
            skillLvUpDic.Add(27, new skillLvUp() { Key = 27, exp = XmlHelp.XmlToIntArr1("0_691_813_956_1125", '_') });
            skillLvUpDic.Add(28, new skillLvUp() { Key = 28, exp = XmlHelp.XmlToIntArr1("0_691_813_956_1125", '_') });
            skillLvUpDic.Add(29, new skillLvUp() { Key = 29, exp = XmlHelp.XmlToIntArr1("0_691_813_956_1125", '_') });
            skillLvUpDic.Add(30, new skillLvUp() { Key = 30, exp = XmlHelp.XmlToIntArr1("0_691_813_956_1125", '_') });
            // Still a single leading 0 for this band, but the remaining four values are raised
            // again, for example 691 in the band above becomes 1036 here.
            skillLvUpDic.Add(31, new skillLvUp() { Key = 31, exp = XmlHelp.XmlToIntArr1("0_1036_1219_1434_1688", '_') });
            skillLvUpDic.Add(32, new skillLvUp() { Key = 32, exp = XmlHelp.XmlToIntArr1("0_1036_1219_1434_1688", '_') });
            skillLvUpDic.Add(33, new skillLvUp() { Key = 33, exp = XmlHelp.XmlToIntArr1("0_1036_1219_1434_1688", '_') });
            skillLvUpDic.Add(34, new skillLvUp() { Key = 34, exp = XmlHelp.XmlToIntArr1("0_1036_1219_1434_1688", '_') });
            skillLvUpDic.Add(35, new skillLvUp() { Key = 35, exp = XmlHelp.XmlToIntArr1("0_1036_1219_1434_1688", '_') });
            skillLvUpDic.Add(36, new skillLvUp() { Key = 36, exp = XmlHelp.XmlToIntArr1("0_1036_1219_1434_1688", '_') });
            skillLvUpDic.Add(37, new skillLvUp() { Key = 37, exp = XmlHelp.XmlToIntArr1("0_1036_1219_1434_1688", '_') });
            skillLvUpDic.Add(38, new skillLvUp() { Key = 38, exp = XmlHelp.XmlToIntArr1("0_1036_1219_1434_1688", '_') });
            skillLvUpDic.Add(39, new skillLvUp() { Key = 39, exp = XmlHelp.XmlToIntArr1("0_1036_1219_1434_1688", '_') });
            skillLvUpDic.Add(40, new skillLvUp() { Key = 40, exp = XmlHelp.XmlToIntArr1("0_1036_1219_1434_1688", '_') });
            // Second leading zero starts here and stays through key 60. Only the last three
            // positions hold values, 1829, 2152 and 2531 for this band.
            skillLvUpDic.Add(41, new skillLvUp() { Key = 41, exp = XmlHelp.XmlToIntArr1("0_0_1829_2152_2531", '_') });
            skillLvUpDic.Add(42, new skillLvUp() { Key = 42, exp = XmlHelp.XmlToIntArr1("0_0_1829_2152_2531", '_') });
            skillLvUpDic.Add(43, new skillLvUp() { Key = 43, exp = XmlHelp.XmlToIntArr1("0_0_1829_2152_2531", '_') });
            skillLvUpDic.Add(44, new skillLvUp() { Key = 44, exp = XmlHelp.XmlToIntArr1("0_0_1829_2152_2531", '_') });
            skillLvUpDic.Add(45, new skillLvUp() { Key = 45, exp = XmlHelp.XmlToIntArr1("0_0_1829_2152_2531", '_') });
            skillLvUpDic.Add(46, new skillLvUp() { Key = 46, exp = XmlHelp.XmlToIntArr1("0_0_1829_2152_2531", '_') });
            skillLvUpDic.Add(47, new skillLvUp() { Key = 47, exp = XmlHelp.XmlToIntArr1("0_0_1829_2152_2531", '_') });
            skillLvUpDic.Add(48, new skillLvUp() { Key = 48, exp = XmlHelp.XmlToIntArr1("0_0_1829_2152_2531", '_') });
            skillLvUpDic.Add(49, new skillLvUp() { Key = 49, exp = XmlHelp.XmlToIntArr1("0_0_1829_2152_2531", '_') });
            skillLvUpDic.Add(50, new skillLvUp() { Key = 50, exp = XmlHelp.XmlToIntArr1("0_0_1829_2152_2531", '_') });
            // Same two leading zeros as keys 41 to 50, with the three remaining values raised to
            // 2743, 3227 and 3797.
            skillLvUpDic.Add(51, new skillLvUp() { Key = 51, exp = XmlHelp.XmlToIntArr1("0_0_2743_3227_3797", '_') });
            skillLvUpDic.Add(52, new skillLvUp() { Key = 52, exp = XmlHelp.XmlToIntArr1("0_0_2743_3227_3797", '_') });
            skillLvUpDic.Add(53, new skillLvUp() { Key = 53, exp = XmlHelp.XmlToIntArr1("0_0_2743_3227_3797", '_') });
            skillLvUpDic.Add(54, new skillLvUp() { Key = 54, exp = XmlHelp.XmlToIntArr1("0_0_2743_3227_3797", '_') });
            skillLvUpDic.Add(55, new skillLvUp() { Key = 55, exp = XmlHelp.XmlToIntArr1("0_0_2743_3227_3797", '_') });
            skillLvUpDic.Add(56, new skillLvUp() { Key = 56, exp = XmlHelp.XmlToIntArr1("0_0_2743_3227_3797", '_') });
            skillLvUpDic.Add(57, new skillLvUp() { Key = 57, exp = XmlHelp.XmlToIntArr1("0_0_2743_3227_3797", '_') });
            skillLvUpDic.Add(58, new skillLvUp() { Key = 58, exp = XmlHelp.XmlToIntArr1("0_0_2743_3227_3797", '_') });
            skillLvUpDic.Add(59, new skillLvUp() { Key = 59, exp = XmlHelp.XmlToIntArr1("0_0_2743_3227_3797", '_') });
            skillLvUpDic.Add(60, new skillLvUp() { Key = 60, exp = XmlHelp.XmlToIntArr1("0_0_2743_3227_3797", '_') });
            // Third leading zero starts here and stays through key 80, leaving only the last two
            // positions nonzero.
            skillLvUpDic.Add(61, new skillLvUp() { Key = 61, exp = XmlHelp.XmlToIntArr1("0_0_0_4841_5695", '_') });
            skillLvUpDic.Add(62, new skillLvUp() { Key = 62, exp = XmlHelp.XmlToIntArr1("0_0_0_4841_5695", '_') });
            skillLvUpDic.Add(63, new skillLvUp() { Key = 63, exp = XmlHelp.XmlToIntArr1("0_0_0_4841_5695", '_') });
            skillLvUpDic.Add(64, new skillLvUp() { Key = 64, exp = XmlHelp.XmlToIntArr1("0_0_0_4841_5695", '_') });
            skillLvUpDic.Add(65, new skillLvUp() { Key = 65, exp = XmlHelp.XmlToIntArr1("0_0_0_4841_5695", '_') });
            skillLvUpDic.Add(66, new skillLvUp() { Key = 66, exp = XmlHelp.XmlToIntArr1("0_0_0_4841_5695", '_') });
            skillLvUpDic.Add(67, new skillLvUp() { Key = 67, exp = XmlHelp.XmlToIntArr1("0_0_0_4841_5695", '_') });
            skillLvUpDic.Add(68, new skillLvUp() { Key = 68, exp = XmlHelp.XmlToIntArr1("0_0_0_4841_5695", '_') });
            skillLvUpDic.Add(69, new skillLvUp() { Key = 69, exp = XmlHelp.XmlToIntArr1("0_0_0_4841_5695", '_') });
            skillLvUpDic.Add(70, new skillLvUp() { Key = 70, exp = XmlHelp.XmlToIntArr1("0_0_0_4841_5695", '_') });
            // Same three leading zeros as keys 61 to 70, with the two remaining values raised to
            // 7262 and 8543.
            skillLvUpDic.Add(71, new skillLvUp() { Key = 71, exp = XmlHelp.XmlToIntArr1("0_0_0_7262_8543", '_') });
            skillLvUpDic.Add(72, new skillLvUp() { Key = 72, exp = XmlHelp.XmlToIntArr1("0_0_0_7262_8543", '_') });
            skillLvUpDic.Add(73, new skillLvUp() { Key = 73, exp = XmlHelp.XmlToIntArr1("0_0_0_7262_8543", '_') });
            skillLvUpDic.Add(74, new skillLvUp() { Key = 74, exp = XmlHelp.XmlToIntArr1("0_0_0_7262_8543", '_') });
            skillLvUpDic.Add(75, new skillLvUp() { Key = 75, exp = XmlHelp.XmlToIntArr1("0_0_0_7262_8543", '_') });
            skillLvUpDic.Add(76, new skillLvUp() { Key = 76, exp = XmlHelp.XmlToIntArr1("0_0_0_7262_8543", '_') });
            skillLvUpDic.Add(77, new skillLvUp() { Key = 77, exp = XmlHelp.XmlToIntArr1("0_0_0_7262_8543", '_') });
            skillLvUpDic.Add(78, new skillLvUp() { Key = 78, exp = XmlHelp.XmlToIntArr1("0_0_0_7262_8543", '_') });
            skillLvUpDic.Add(79, new skillLvUp() { Key = 79, exp = XmlHelp.XmlToIntArr1("0_0_0_7262_8543", '_') });
            skillLvUpDic.Add(80, new skillLvUp() { Key = 80, exp = XmlHelp.XmlToIntArr1("0_0_0_7262_8543", '_') });
            // From key 81 only the fifth position holds a value, 12814 for this band of ten.
            skillLvUpDic.Add(81, new skillLvUp() { Key = 81, exp = XmlHelp.XmlToIntArr1("0_0_0_0_12814", '_') });
            skillLvUpDic.Add(82, new skillLvUp() { Key = 82, exp = XmlHelp.XmlToIntArr1("0_0_0_0_12814", '_') });
            skillLvUpDic.Add(83, new skillLvUp() { Key = 83, exp = XmlHelp.XmlToIntArr1("0_0_0_0_12814", '_') });
            skillLvUpDic.Add(84, new skillLvUp() { Key = 84, exp = XmlHelp.XmlToIntArr1("0_0_0_0_12814", '_') });
            skillLvUpDic.Add(85, new skillLvUp() { Key = 85, exp = XmlHelp.XmlToIntArr1("0_0_0_0_12814", '_') });
            skillLvUpDic.Add(86, new skillLvUp() { Key = 86, exp = XmlHelp.XmlToIntArr1("0_0_0_0_12814", '_') });
            skillLvUpDic.Add(87, new skillLvUp() { Key = 87, exp = XmlHelp.XmlToIntArr1("0_0_0_0_12814", '_') });
            skillLvUpDic.Add(88, new skillLvUp() { Key = 88, exp = XmlHelp.XmlToIntArr1("0_0_0_0_12814", '_') });
            skillLvUpDic.Add(89, new skillLvUp() { Key = 89, exp = XmlHelp.XmlToIntArr1("0_0_0_0_12814", '_') });
            skillLvUpDic.Add(90, new skillLvUp() { Key = 90, exp = XmlHelp.XmlToIntArr1("0_0_0_0_12814", '_') });
            // Last band, keys 91 to 99, nine entries sharing the largest value, 19222, in the
            // fifth position. No key above 99 is added.
            skillLvUpDic.Add(91, new skillLvUp() { Key = 91, exp = XmlHelp.XmlToIntArr1("0_0_0_0_19222", '_') });
            skillLvUpDic.Add(92, new skillLvUp() { Key = 92, exp = XmlHelp.XmlToIntArr1("0_0_0_0_19222", '_') });
            skillLvUpDic.Add(93, new skillLvUp() { Key = 93, exp = XmlHelp.XmlToIntArr1("0_0_0_0_19222", '_') });
            skillLvUpDic.Add(94, new skillLvUp() { Key = 94, exp = XmlHelp.XmlToIntArr1("0_0_0_0_19222", '_') });
            skillLvUpDic.Add(95, new skillLvUp() { Key = 95, exp = XmlHelp.XmlToIntArr1("0_0_0_0_19222", '_') });
            skillLvUpDic.Add(96, new skillLvUp() { Key = 96, exp = XmlHelp.XmlToIntArr1("0_0_0_0_19222", '_') });
            skillLvUpDic.Add(97, new skillLvUp() { Key = 97, exp = XmlHelp.XmlToIntArr1("0_0_0_0_19222", '_') });
            skillLvUpDic.Add(98, new skillLvUp() { Key = 98, exp = XmlHelp.XmlToIntArr1("0_0_0_0_19222", '_') });
            skillLvUpDic.Add(99, new skillLvUp() { Key = 99, exp = XmlHelp.XmlToIntArr1("0_0_0_0_19222", '_') });

            // Printed only after every Add above has finished. An exception from any earlier call,
            // including the djNum row, ends the method before this line is reached.
            DebugTest.Print("加载配置skillLvUp");
        }
    }
}
