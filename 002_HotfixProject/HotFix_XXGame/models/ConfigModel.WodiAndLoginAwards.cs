/*
 * Fills six ConfigModel lookup tables with fixed rows written directly in code: WodiActionVODic,
 * WodiMenpaiVODic, WodiQianliDic, WodiShuhuiVODic, WodiZhiweiVODic and XSLoginAwardDic. Each
 * InitData_ method adds rows to one dictionary only, with keys starting at 1, and then prints a
 * message through DebugTest.Print naming that table. The methods share no state besides their own
 * dictionary and do not call one another, so they can run in any order. None clears its dictionary
 * before adding, so a second call to the same method meets keys that are already present. Four of
 * the tables derive Key from their other fields, so a caller can compute a key instead of
 * searching.
 */
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;

namespace HotFix_XXGame.models
{
    public partial class ConfigModel : MVCSModel
    {
        /// <summary>
        /// Adds 40 WodiActionVO rows in four blocks of ten, one block per op value 0 to 3, each
        /// block stepping zhiwei from 0 to 9. Key is always op*10 + zhiwei + 1, so a caller holding
        /// op 2 and zhiwei 4 computes 2*10 + 4 + 1 = 25 and finds that row. Within a block only
        /// award differs, and only for op 0; every other field is fixed per op.
        /// </summary>
        public void InitData_WodiActionVO()
        {
            // For op 0, award rises with zhiwei: 1, 3, 6, 10, 15, 25, 40, 60, 100, 150, while
            // doubleValue 200, cd 12, extraCd 6, successGL 75 and dingGL 100 stay fixed. Here
            // dingGL alone is 100 and kouyaGL, dieGL, panbianGL and dieForeverGL are 0, so these
            // five values still total 100, a sum that every row of this table keeps.
            WodiActionVODic.Add(1, new WodiActionVO() { Key = 1, op = 0, zhiwei = 0, doubleValue = 200, cd = 12, extraCd = 6, award = 1, successGL = 75, dingGL = 100, kouyaGL = 0, dieGL = 0, panbianGL = 0, dieForeverGL = 0, guanxiFall = 2 });
            WodiActionVODic.Add(2, new WodiActionVO() { Key = 2, op = 0, zhiwei = 1, doubleValue = 200, cd = 12, extraCd = 6, award = 3, successGL = 75, dingGL = 100, kouyaGL = 0, dieGL = 0, panbianGL = 0, dieForeverGL = 0, guanxiFall = 2 });
            WodiActionVODic.Add(3, new WodiActionVO() { Key = 3, op = 0, zhiwei = 2, doubleValue = 200, cd = 12, extraCd = 6, award = 6, successGL = 75, dingGL = 100, kouyaGL = 0, dieGL = 0, panbianGL = 0, dieForeverGL = 0, guanxiFall = 2 });
            WodiActionVODic.Add(4, new WodiActionVO() { Key = 4, op = 0, zhiwei = 3, doubleValue = 200, cd = 12, extraCd = 6, award = 10, successGL = 75, dingGL = 100, kouyaGL = 0, dieGL = 0, panbianGL = 0, dieForeverGL = 0, guanxiFall = 2 });
            WodiActionVODic.Add(5, new WodiActionVO() { Key = 5, op = 0, zhiwei = 4, doubleValue = 200, cd = 12, extraCd = 6, award = 15, successGL = 75, dingGL = 100, kouyaGL = 0, dieGL = 0, panbianGL = 0, dieForeverGL = 0, guanxiFall = 2 });
            WodiActionVODic.Add(6, new WodiActionVO() { Key = 6, op = 0, zhiwei = 5, doubleValue = 200, cd = 12, extraCd = 6, award = 25, successGL = 75, dingGL = 100, kouyaGL = 0, dieGL = 0, panbianGL = 0, dieForeverGL = 0, guanxiFall = 2 });
            WodiActionVODic.Add(7, new WodiActionVO() { Key = 7, op = 0, zhiwei = 6, doubleValue = 200, cd = 12, extraCd = 6, award = 40, successGL = 75, dingGL = 100, kouyaGL = 0, dieGL = 0, panbianGL = 0, dieForeverGL = 0, guanxiFall = 2 });
            WodiActionVODic.Add(8, new WodiActionVO() { Key = 8, op = 0, zhiwei = 7, doubleValue = 200, cd = 12, extraCd = 6, award = 60, successGL = 75, dingGL = 100, kouyaGL = 0, dieGL = 0, panbianGL = 0, dieForeverGL = 0, guanxiFall = 2 });
            WodiActionVODic.Add(9, new WodiActionVO() { Key = 9, op = 0, zhiwei = 8, doubleValue = 200, cd = 12, extraCd = 6, award = 100, successGL = 75, dingGL = 100, kouyaGL = 0, dieGL = 0, panbianGL = 0, dieForeverGL = 0, guanxiFall = 2 });
            WodiActionVODic.Add(10, new WodiActionVO() { Key = 10, op = 0, zhiwei = 9, doubleValue = 200, cd = 12, extraCd = 6, award = 150, successGL = 75, dingGL = 100, kouyaGL = 0, dieGL = 0, panbianGL = 0, dieForeverGL = 0, guanxiFall = 2 });

            // op 1 rows share every value except Key and zhiwei, with award fixed at 5. cd 24 with
            // extraCd 12 keeps extraCd at half of cd, as every op block does (6 of 12, 12 of 24,
            // 24 of 48). The five values dingGL 60 + kouyaGL 15 + dieGL 10 + panbianGL 10 +
            // dieForeverGL 5 again make 100.
            WodiActionVODic.Add(11, new WodiActionVO() { Key = 11, op = 1, zhiwei = 0, doubleValue = 250, cd = 24, extraCd = 12, award = 5, successGL = 65, dingGL = 60, kouyaGL = 15, dieGL = 10, panbianGL = 10, dieForeverGL = 5, guanxiFall = 10 });
            WodiActionVODic.Add(12, new WodiActionVO() { Key = 12, op = 1, zhiwei = 1, doubleValue = 250, cd = 24, extraCd = 12, award = 5, successGL = 65, dingGL = 60, kouyaGL = 15, dieGL = 10, panbianGL = 10, dieForeverGL = 5, guanxiFall = 10 });
            WodiActionVODic.Add(13, new WodiActionVO() { Key = 13, op = 1, zhiwei = 2, doubleValue = 250, cd = 24, extraCd = 12, award = 5, successGL = 65, dingGL = 60, kouyaGL = 15, dieGL = 10, panbianGL = 10, dieForeverGL = 5, guanxiFall = 10 });
            WodiActionVODic.Add(14, new WodiActionVO() { Key = 14, op = 1, zhiwei = 3, doubleValue = 250, cd = 24, extraCd = 12, award = 5, successGL = 65, dingGL = 60, kouyaGL = 15, dieGL = 10, panbianGL = 10, dieForeverGL = 5, guanxiFall = 10 });
            WodiActionVODic.Add(15, new WodiActionVO() { Key = 15, op = 1, zhiwei = 4, doubleValue = 250, cd = 24, extraCd = 12, award = 5, successGL = 65, dingGL = 60, kouyaGL = 15, dieGL = 10, panbianGL = 10, dieForeverGL = 5, guanxiFall = 10 });
            WodiActionVODic.Add(16, new WodiActionVO() { Key = 16, op = 1, zhiwei = 5, doubleValue = 250, cd = 24, extraCd = 12, award = 5, successGL = 65, dingGL = 60, kouyaGL = 15, dieGL = 10, panbianGL = 10, dieForeverGL = 5, guanxiFall = 10 });
            WodiActionVODic.Add(17, new WodiActionVO() { Key = 17, op = 1, zhiwei = 6, doubleValue = 250, cd = 24, extraCd = 12, award = 5, successGL = 65, dingGL = 60, kouyaGL = 15, dieGL = 10, panbianGL = 10, dieForeverGL = 5, guanxiFall = 10 });
            WodiActionVODic.Add(18, new WodiActionVO() { Key = 18, op = 1, zhiwei = 7, doubleValue = 250, cd = 24, extraCd = 12, award = 5, successGL = 65, dingGL = 60, kouyaGL = 15, dieGL = 10, panbianGL = 10, dieForeverGL = 5, guanxiFall = 10 });
            WodiActionVODic.Add(19, new WodiActionVO() { Key = 19, op = 1, zhiwei = 8, doubleValue = 250, cd = 24, extraCd = 12, award = 5, successGL = 65, dingGL = 60, kouyaGL = 15, dieGL = 10, panbianGL = 10, dieForeverGL = 5, guanxiFall = 10 });
            WodiActionVODic.Add(20, new WodiActionVO() { Key = 20, op = 1, zhiwei = 9, doubleValue = 250, cd = 24, extraCd = 12, award = 5, successGL = 65, dingGL = 60, kouyaGL = 15, dieGL = 10, panbianGL = 10, dieForeverGL = 5, guanxiFall = 10 });

            // op 2 copies op 1 field for field except award, which is 2 instead of 5; the blocks
            // are written out separately, so changing one does not change the other.
            WodiActionVODic.Add(21, new WodiActionVO() { Key = 21, op = 2, zhiwei = 0, doubleValue = 250, cd = 24, extraCd = 12, award = 2, successGL = 65, dingGL = 60, kouyaGL = 15, dieGL = 10, panbianGL = 10, dieForeverGL = 5, guanxiFall = 10 });
            WodiActionVODic.Add(22, new WodiActionVO() { Key = 22, op = 2, zhiwei = 1, doubleValue = 250, cd = 24, extraCd = 12, award = 2, successGL = 65, dingGL = 60, kouyaGL = 15, dieGL = 10, panbianGL = 10, dieForeverGL = 5, guanxiFall = 10 });
            WodiActionVODic.Add(23, new WodiActionVO() { Key = 23, op = 2, zhiwei = 2, doubleValue = 250, cd = 24, extraCd = 12, award = 2, successGL = 65, dingGL = 60, kouyaGL = 15, dieGL = 10, panbianGL = 10, dieForeverGL = 5, guanxiFall = 10 });
            WodiActionVODic.Add(24, new WodiActionVO() { Key = 24, op = 2, zhiwei = 3, doubleValue = 250, cd = 24, extraCd = 12, award = 2, successGL = 65, dingGL = 60, kouyaGL = 15, dieGL = 10, panbianGL = 10, dieForeverGL = 5, guanxiFall = 10 });
            WodiActionVODic.Add(25, new WodiActionVO() { Key = 25, op = 2, zhiwei = 4, doubleValue = 250, cd = 24, extraCd = 12, award = 2, successGL = 65, dingGL = 60, kouyaGL = 15, dieGL = 10, panbianGL = 10, dieForeverGL = 5, guanxiFall = 10 });
            WodiActionVODic.Add(26, new WodiActionVO() { Key = 26, op = 2, zhiwei = 5, doubleValue = 250, cd = 24, extraCd = 12, award = 2, successGL = 65, dingGL = 60, kouyaGL = 15, dieGL = 10, panbianGL = 10, dieForeverGL = 5, guanxiFall = 10 });
            WodiActionVODic.Add(27, new WodiActionVO() { Key = 27, op = 2, zhiwei = 6, doubleValue = 250, cd = 24, extraCd = 12, award = 2, successGL = 65, dingGL = 60, kouyaGL = 15, dieGL = 10, panbianGL = 10, dieForeverGL = 5, guanxiFall = 10 });
            WodiActionVODic.Add(28, new WodiActionVO() { Key = 28, op = 2, zhiwei = 7, doubleValue = 250, cd = 24, extraCd = 12, award = 2, successGL = 65, dingGL = 60, kouyaGL = 15, dieGL = 10, panbianGL = 10, dieForeverGL = 5, guanxiFall = 10 });
            WodiActionVODic.Add(29, new WodiActionVO() { Key = 29, op = 2, zhiwei = 8, doubleValue = 250, cd = 24, extraCd = 12, award = 2, successGL = 65, dingGL = 60, kouyaGL = 15, dieGL = 10, panbianGL = 10, dieForeverGL = 5, guanxiFall = 10 });
            WodiActionVODic.Add(30, new WodiActionVO() { Key = 30, op = 2, zhiwei = 9, doubleValue = 250, cd = 24, extraCd = 12, award = 2, successGL = 65, dingGL = 60, kouyaGL = 15, dieGL = 10, panbianGL = 10, dieForeverGL = 5, guanxiFall = 10 });

            // op 3 is the only block with doubleValue 0 and successGL 0; its cd 48 and extraCd 24
            // are the largest, and its guanxiFall of 20 is double the 10 used by ops 1 and 2.
            // dingGL 50 + kouyaGL 20 + dieGL 15 + panbianGL 10 + dieForeverGL 5 sum to 100,
            // matching the other blocks.
            WodiActionVODic.Add(31, new WodiActionVO() { Key = 31, op = 3, zhiwei = 0, doubleValue = 0, cd = 48, extraCd = 24, award = 1, successGL = 0, dingGL = 50, kouyaGL = 20, dieGL = 15, panbianGL = 10, dieForeverGL = 5, guanxiFall = 20 });
            WodiActionVODic.Add(32, new WodiActionVO() { Key = 32, op = 3, zhiwei = 1, doubleValue = 0, cd = 48, extraCd = 24, award = 1, successGL = 0, dingGL = 50, kouyaGL = 20, dieGL = 15, panbianGL = 10, dieForeverGL = 5, guanxiFall = 20 });
            WodiActionVODic.Add(33, new WodiActionVO() { Key = 33, op = 3, zhiwei = 2, doubleValue = 0, cd = 48, extraCd = 24, award = 1, successGL = 0, dingGL = 50, kouyaGL = 20, dieGL = 15, panbianGL = 10, dieForeverGL = 5, guanxiFall = 20 });
            WodiActionVODic.Add(34, new WodiActionVO() { Key = 34, op = 3, zhiwei = 3, doubleValue = 0, cd = 48, extraCd = 24, award = 1, successGL = 0, dingGL = 50, kouyaGL = 20, dieGL = 15, panbianGL = 10, dieForeverGL = 5, guanxiFall = 20 });
            WodiActionVODic.Add(35, new WodiActionVO() { Key = 35, op = 3, zhiwei = 4, doubleValue = 0, cd = 48, extraCd = 24, award = 1, successGL = 0, dingGL = 50, kouyaGL = 20, dieGL = 15, panbianGL = 10, dieForeverGL = 5, guanxiFall = 20 });
            WodiActionVODic.Add(36, new WodiActionVO() { Key = 36, op = 3, zhiwei = 5, doubleValue = 0, cd = 48, extraCd = 24, award = 1, successGL = 0, dingGL = 50, kouyaGL = 20, dieGL = 15, panbianGL = 10, dieForeverGL = 5, guanxiFall = 20 });
            WodiActionVODic.Add(37, new WodiActionVO() { Key = 37, op = 3, zhiwei = 6, doubleValue = 0, cd = 48, extraCd = 24, award = 1, successGL = 0, dingGL = 50, kouyaGL = 20, dieGL = 15, panbianGL = 10, dieForeverGL = 5, guanxiFall = 20 });
            WodiActionVODic.Add(38, new WodiActionVO() { Key = 38, op = 3, zhiwei = 7, doubleValue = 0, cd = 48, extraCd = 24, award = 1, successGL = 0, dingGL = 50, kouyaGL = 20, dieGL = 15, panbianGL = 10, dieForeverGL = 5, guanxiFall = 20 });
            WodiActionVODic.Add(39, new WodiActionVO() { Key = 39, op = 3, zhiwei = 8, doubleValue = 0, cd = 48, extraCd = 24, award = 1, successGL = 0, dingGL = 50, kouyaGL = 20, dieGL = 15, panbianGL = 10, dieForeverGL = 5, guanxiFall = 20 });
            WodiActionVODic.Add(40, new WodiActionVO() { Key = 40, op = 3, zhiwei = 9, doubleValue = 0, cd = 48, extraCd = 24, award = 1, successGL = 0, dingGL = 50, kouyaGL = 20, dieGL = 15, panbianGL = 10, dieForeverGL = 5, guanxiFall = 20 });
      
            // Runs only after all 40 Add calls have returned, so its message shows that the whole
            // table was added.
            DebugTest.Print("加载配置WodiActionVO");

        }

        /// <summary>
        /// Adds 21 WodiMenpaiVO rows as three identical blocks of seven, one for each actionType 0,
        /// 1 and 2; no row has any other actionType. Within a block, rows run from relationship 6
        /// down to 0, so Key equals actionType*7 + (6 - relationship) + 1; for actionType 2 with
        /// relationship 0 that is 14 + 6 + 1 = 21, the last row.
        /// </summary>
        public void InitData_WodiMenpaiVO()
        {
            // Each relationValue string holds a low and a high bound joined by '_', and that same
            // separator is passed to XmlHelp.XmlToIntArr1. The seven bands 90_100, 70_89, 60_69,
            // 40_59, 20_39, 10_19 and 0_9 cover every whole number from 0 to 100 once, with no gap
            // or overlap, so a value such as 65 lies only in the 60_69 band, which is row 3 here
            // with relationship 4 and GLAdd 8. GLAdd is symmetric around the 40_59 band: +18, +12,
            // +8, 0, -8, -12, -18.
            WodiMenpaiVODic.Add(1, new WodiMenpaiVO() { Key = 1, actionType = 0, relationValue = XmlHelp.XmlToIntArr1("90_100", '_'), relationship = 6, GLAdd = 18 });
            WodiMenpaiVODic.Add(2, new WodiMenpaiVO() { Key = 2, actionType = 0, relationValue = XmlHelp.XmlToIntArr1("70_89", '_'), relationship = 5, GLAdd = 12 });
            WodiMenpaiVODic.Add(3, new WodiMenpaiVO() { Key = 3, actionType = 0, relationValue = XmlHelp.XmlToIntArr1("60_69", '_'), relationship = 4, GLAdd = 8 });
            WodiMenpaiVODic.Add(4, new WodiMenpaiVO() { Key = 4, actionType = 0, relationValue = XmlHelp.XmlToIntArr1("40_59", '_'), relationship = 3, GLAdd = 0 });
            WodiMenpaiVODic.Add(5, new WodiMenpaiVO() { Key = 5, actionType = 0, relationValue = XmlHelp.XmlToIntArr1("20_39", '_'), relationship = 2, GLAdd = -8 });
            WodiMenpaiVODic.Add(6, new WodiMenpaiVO() { Key = 6, actionType = 0, relationValue = XmlHelp.XmlToIntArr1("10_19", '_'), relationship = 1, GLAdd = -12 });
            WodiMenpaiVODic.Add(7, new WodiMenpaiVO() { Key = 7, actionType = 0, relationValue = XmlHelp.XmlToIntArr1("0_9", '_'), relationship = 0, GLAdd = -18 });
         
            // actionType 1 repeats the bands, relationship and GLAdd values of actionType 0
            // exactly, offset by 7 in Key.
            WodiMenpaiVODic.Add(8, new WodiMenpaiVO() { Key = 8, actionType = 1, relationValue = XmlHelp.XmlToIntArr1("90_100", '_'), relationship = 6, GLAdd = 18 });
            WodiMenpaiVODic.Add(9, new WodiMenpaiVO() { Key = 9, actionType = 1, relationValue = XmlHelp.XmlToIntArr1("70_89", '_'), relationship = 5, GLAdd = 12 });
            WodiMenpaiVODic.Add(10, new WodiMenpaiVO() { Key = 10, actionType = 1, relationValue = XmlHelp.XmlToIntArr1("60_69", '_'), relationship = 4, GLAdd = 8 });
            WodiMenpaiVODic.Add(11, new WodiMenpaiVO() { Key = 11, actionType = 1, relationValue = XmlHelp.XmlToIntArr1("40_59", '_'), relationship = 3, GLAdd = 0 });
            WodiMenpaiVODic.Add(12, new WodiMenpaiVO() { Key = 12, actionType = 1, relationValue = XmlHelp.XmlToIntArr1("20_39", '_'), relationship = 2, GLAdd = -8 });
            WodiMenpaiVODic.Add(13, new WodiMenpaiVO() { Key = 13, actionType = 1, relationValue = XmlHelp.XmlToIntArr1("10_19", '_'), relationship = 1, GLAdd = -12 });
            WodiMenpaiVODic.Add(14, new WodiMenpaiVO() { Key = 14, actionType = 1, relationValue = XmlHelp.XmlToIntArr1("0_9", '_'), relationship = 0, GLAdd = -18 });

            // actionType 2 is the same again at an offset of 14; editing one band means editing it
            // in all three blocks to keep them alike.
            WodiMenpaiVODic.Add(15, new WodiMenpaiVO() { Key = 15, actionType = 2, relationValue = XmlHelp.XmlToIntArr1("90_100", '_'), relationship = 6, GLAdd = 18 });
            WodiMenpaiVODic.Add(16, new WodiMenpaiVO() { Key = 16, actionType = 2, relationValue = XmlHelp.XmlToIntArr1("70_89", '_'), relationship = 5, GLAdd = 12 });
            WodiMenpaiVODic.Add(17, new WodiMenpaiVO() { Key = 17, actionType = 2, relationValue = XmlHelp.XmlToIntArr1("60_69", '_'), relationship = 4, GLAdd = 8 });
            WodiMenpaiVODic.Add(18, new WodiMenpaiVO() { Key = 18, actionType = 2, relationValue = XmlHelp.XmlToIntArr1("40_59", '_'), relationship = 3, GLAdd = 0 });
            WodiMenpaiVODic.Add(19, new WodiMenpaiVO() { Key = 19, actionType = 2, relationValue = XmlHelp.XmlToIntArr1("20_39", '_'), relationship = 2, GLAdd = -8 });
            WodiMenpaiVODic.Add(20, new WodiMenpaiVO() { Key = 20, actionType = 2, relationValue = XmlHelp.XmlToIntArr1("10_19", '_'), relationship = 1, GLAdd = -12 });
            WodiMenpaiVODic.Add(21, new WodiMenpaiVO() { Key = 21, actionType = 2, relationValue = XmlHelp.XmlToIntArr1("0_9", '_'), relationship = 0, GLAdd = -18 });
        
            DebugTest.Print("加载配置WodiMenpaiVO");
        }

        /// <summary>
        /// Adds five WodiQianli rows, keys 1 to 5, whose randomArr each hold three numbers parsed
        /// from a '_'-joined string by XmlHelp.XmlToIntArr1.
        /// </summary>
        public void InitData_WodiQianli()
        {
            // In every row the three numbers sum to 100: 50+50+0, 40+30+30, 30+35+35, 20+40+40 and
            // 0+50+50. Going from key 1 to key 5 the first number falls from 50 to 0, and from key
            // 2 onward the second and third numbers stay equal to each other.
            WodiQianliDic.Add(1, new WodiQianli() { Key = 1, randomArr = XmlHelp.XmlToIntArr1("50_50_0", '_') });
            WodiQianliDic.Add(2, new WodiQianli() { Key = 2, randomArr = XmlHelp.XmlToIntArr1("40_30_30", '_') });
            WodiQianliDic.Add(3, new WodiQianli() { Key = 3, randomArr = XmlHelp.XmlToIntArr1("30_35_35", '_') });
            WodiQianliDic.Add(4, new WodiQianli() { Key = 4, randomArr = XmlHelp.XmlToIntArr1("20_40_40", '_') });
            WodiQianliDic.Add(5, new WodiQianli() { Key = 5, randomArr = XmlHelp.XmlToIntArr1("0_50_50", '_') });
           
            DebugTest.Print("加载配置WodiQianli");
        }

        /// <summary>
        /// Adds ten WodiShuhuiVO rows where Key is always dj + 1, so dj 0 to 9 map to keys 1 to 10
        /// and dj 6 is found under key 7.
        /// </summary>
        public void InitData_WodiShuhuiVO()
        {
            // money rises at every step of dj: 1000, 2000, 4000, 6000, 10000 and 20000 for dj 0 to
            // 5.
            WodiShuhuiVODic.Add(1, new WodiShuhuiVO() { Key = 1, dj = 0, money = 1000 });
            WodiShuhuiVODic.Add(2, new WodiShuhuiVO() { Key = 2, dj = 1, money = 2000 });
            WodiShuhuiVODic.Add(3, new WodiShuhuiVO() { Key = 3, dj = 2, money = 4000 });
            WodiShuhuiVODic.Add(4, new WodiShuhuiVO() { Key = 4, dj = 3, money = 6000 });
            WodiShuhuiVODic.Add(5, new WodiShuhuiVO() { Key = 5, dj = 4, money = 10000 });
            WodiShuhuiVODic.Add(6, new WodiShuhuiVO() { Key = 6, dj = 5, money = 20000 });

            // The step from dj 5 to dj 6 is the largest in the table, from 20000 to 100000, five
            // times the previous value.
            WodiShuhuiVODic.Add(7, new WodiShuhuiVO() { Key = 7, dj = 6, money = 100000 });

            // After dj 6, money keeps rising to 150000, 200000 and finally 300000 at dj 9, the
            // highest value in the table.
            WodiShuhuiVODic.Add(8, new WodiShuhuiVO() { Key = 8, dj = 7, money = 150000 });
            WodiShuhuiVODic.Add(9, new WodiShuhuiVO() { Key = 9, dj = 8, money = 200000 });
            WodiShuhuiVODic.Add(10, new WodiShuhuiVO() { Key = 10, dj = 9, money = 300000 });
            DebugTest.Print("加载配置WodiShuhuiVO");

        }
        /// <summary>
        /// Adds ten WodiZhiweiVO rows in which jj and zhiwei are always equal and Key is zhiwei +
        /// 1, so zhiwei 9 is key 10. These zhiwei values 0 to 9 are the same range used by the
        /// zhiwei field in every block of InitData_WodiActionVO.
        /// </summary>
        public void InitData_WodiZhiweiVO()
        {
            // zwName holds Chinese text for each zhiwei; each of the ten rows has a different
            // name.
            WodiZhiweiVODic.Add(1, new WodiZhiweiVO() { Key = 1, jj = 0, zhiwei = 0, zwName = "外门弟子" });
            WodiZhiweiVODic.Add(2, new WodiZhiweiVO() { Key = 2, jj = 1, zhiwei = 1, zwName = "入室弟子" });
            WodiZhiweiVODic.Add(3, new WodiZhiweiVO() { Key = 3, jj = 2, zhiwei = 2, zwName = "亲传弟子" });
            WodiZhiweiVODic.Add(4, new WodiZhiweiVO() { Key = 4, jj = 3, zhiwei = 3, zwName = "精英弟子" });
            WodiZhiweiVODic.Add(5, new WodiZhiweiVO() { Key = 5, jj = 4, zhiwei = 4, zwName = "首席弟子" });
            WodiZhiweiVODic.Add(6, new WodiZhiweiVO() { Key = 6, jj = 5, zhiwei = 5, zwName = "执事" });
            WodiZhiweiVODic.Add(7, new WodiZhiweiVO() { Key = 7, jj = 6, zhiwei = 6, zwName = "首座" });
            WodiZhiweiVODic.Add(8, new WodiZhiweiVO() { Key = 8, jj = 7, zhiwei = 7, zwName = "供奉" });
            WodiZhiweiVODic.Add(9, new WodiZhiweiVO() { Key = 9, jj = 8, zhiwei = 8, zwName = "护法" });
            WodiZhiweiVODic.Add(10, new WodiZhiweiVO() { Key = 10, jj = 9, zhiwei = 9, zwName = "长老" });

            DebugTest.Print("加载配置WodiZhiweiVO");
        }


        /// <summary>
        /// Adds seven XSLoginAward rows, keys 1 to 7, each pairing two item IDs with a count:
        /// itemID1 with num1 and itemID2 with num2.
        /// </summary>
        public void InitData_XSLoginAward()
        {
            // All 14 item IDs are six-digit numbers and none repeats across the rows; counts range
            // from 1 up to the 100 given for itemID2 in key 3.
            XSLoginAwardDic.Add(1, new XSLoginAward() { Key = 1, itemID1 = 111002, num1 = 2, itemID2 = 202001, num2 = 1 });
            XSLoginAwardDic.Add(2, new XSLoginAward() { Key = 2, itemID1 = 301001, num1 = 5, itemID2 = 309001, num2 = 3 });
            XSLoginAwardDic.Add(3, new XSLoginAward() { Key = 3, itemID1 = 112004, num1 = 2, itemID2 = 112001, num2 = 100 });
            XSLoginAwardDic.Add(4, new XSLoginAward() { Key = 4, itemID1 = 111005, num1 = 2, itemID2 = 800001, num2 = 2 });
            XSLoginAwardDic.Add(5, new XSLoginAward() { Key = 5, itemID1 = 303011, num1 = 3, itemID2 = 111020, num2 = 2 });
            XSLoginAwardDic.Add(6, new XSLoginAward() { Key = 6, itemID1 = 303001, num1 = 2, itemID2 = 302001, num2 = 2 });
            XSLoginAwardDic.Add(7, new XSLoginAward() { Key = 7, itemID1 = 200010, num1 = 1, itemID2 = 305001, num2 = 2 });

            // As in the other InitData_ methods, the message is printed only after every row is in
            // place.
            DebugTest.Print("加载配置XSLoginAward");
        }
    }
}
