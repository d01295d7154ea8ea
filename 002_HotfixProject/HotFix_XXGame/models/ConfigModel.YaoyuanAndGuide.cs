/*
 * Fills three lookup tables on ConfigModel with literal data: guide messages keyed by step number,
 * per-level upgrade rows for the Yaoyuan building, and the Yaoyuan product list with a level value
 * on each entry. Each InitData_ method writes only its own table, so the three have no ordering
 * dependency among themselves. Each one assumes its table does not yet hold the keys it adds.
 * Every method ends with a DebugTest.Print call, which runs only after all of its Add calls have
 * returned. The Chinese strings are stored unchanged in the VO objects.
 */
using ILRuntimeMVCS;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using UnityEngine;

namespace HotFix_XXGame.models
{
    public partial class ConfigModel : MVCSModel
    {
        /// <summary>
        /// Adds guide steps into XsydVODic. Each VO's Key is set to the same value as its
        /// dictionary key, so a VO found by lookup reports the key it was stored under. A second
        /// call repeats every key. A standard Dictionary throws on a repeated key, and the log line
        /// at the end would then not run.
        /// </summary>
        public void InitData_XsydVO()
        {
            // The message holds the literal token @mpname@, as does step 5. This method stores it
            // as-is and does no substitution.
            XsydVODic.Add(1, new HotFix_XXGame.models.vo.XsydVO { Key = 1, msg = "既然你现在是@mpname@的掌门了，没有帮手怎么行，先招募3个弟子吧。" });
            XsydVODic.Add(2, new HotFix_XXGame.models.vo.XsydVO { Key = 2, msg = "每次招募时，可以点击“刷新”，重新招募3个弟子。" });
            XsydVODic.Add(3, new HotFix_XXGame.models.vo.XsydVO { Key = 3, msg = "现在再招募三个弟子吧。" });
            XsydVODic.Add(4, new HotFix_XXGame.models.vo.XsydVO { Key = 4, msg = "好了，现在你有一群称心如意的帮手了，随我到门派大殿看看吧。" });
            XsydVODic.Add(5, new HotFix_XXGame.models.vo.XsydVO { Key = 5, msg = "这里就是@mpname@的门派大殿了，门派大殿是门派内最重要的建筑之一，当升级大殿时，可以解锁门派内其他建筑。" });
            XsydVODic.Add(6, new HotFix_XXGame.models.vo.XsydVO { Key = 6, msg = "在大殿中你可以管理你的弟子们，在副殿可以查看本门的功体功法，偏殿则是本门与其他门派的关系。" });
            XsydVODic.Add(7, new HotFix_XXGame.models.vo.XsydVO { Key = 7, msg = "大殿的等级也很重要，只有大殿到一定等级后才会解锁其他的建筑，现在试着升级一下大殿吧。" });
            XsydVODic.Add(8, new HotFix_XXGame.models.vo.XsydVO { Key = 8, msg = "好了，现在我们解锁了庚金谷和仓库，随我一起去庚金谷看看吧。" });
            XsydVODic.Add(9, new HotFix_XXGame.models.vo.XsydVO { Key = 9, msg = "这里是庚金谷，门派内的生产材料都从这里产出。" });
            // Between steps 9 and 11, both the dictionary key and Key read the static member
            // ConfigModel.djNum, so the two stay equal whatever it holds. The numeric literal keys
            // around it skip 10. If djNum matched any of the other 32 keys added here, one of
            // those Add calls would collide with this one.
            XsydVODic.Add(ConfigModel.djNum, new HotFix_XXGame.models.vo.XsydVO { Key = ConfigModel.djNum, msg = "现在点击入驻弟子，弟子根据采矿值的不同，带来的产量加成也不同，首席弟子的加成更多。" });
            // Steps 11 through 33 keep plain literal keys in number order with no gaps. The blank
            // lines only group the entries visually and do not affect any key.
            XsydVODic.Add(11, new HotFix_XXGame.models.vo.XsydVO { Key = 11, msg = "现在尝试一下生产吧，拖动进度条可以分配生产力到生产线上，生产力越高产量则越高。你需要根据门派的情况及时调整生产力的分配。" });

            XsydVODic.Add(12, new HotFix_XXGame.models.vo.XsydVO { Key = 12, msg = "升级建筑可以增加生产力，并且开启全新的生产线，合理的升级建筑很重要哦。" });
            XsydVODic.Add(13, new HotFix_XXGame.models.vo.XsydVO { Key = 13, msg = "门派大殿的等级十分重要，涉及到解锁其他建筑，现在升级门派大殿试试看吧。" });

            XsydVODic.Add(14, new HotFix_XXGame.models.vo.XsydVO { Key = 14, msg = "现在你解锁了药园，随我去药园看一看。" });
            XsydVODic.Add(15, new HotFix_XXGame.models.vo.XsydVO { Key = 15, msg = "这里就是药园了，药园顾名思义是生产药材的地方，但是只有原材料还不够，还需要把药材放进炼丹炉内才能炼制成丹药。" });
            XsydVODic.Add(16, new HotFix_XXGame.models.vo.XsydVO { Key = 16, msg = "现在点击入驻弟子，弟子根据采药值的不同，带来的产量加成也不同，首席弟子的加成更多。" });
            
            XsydVODic.Add(17, new HotFix_XXGame.models.vo.XsydVO { Key = 17, msg = "现在试一试生产谷精草吧。" });

            XsydVODic.Add(18, new HotFix_XXGame.models.vo.XsydVO { Key = 18, msg = "与庚金谷一样，升级建筑可以增加生产力并且开启全新的生产线，现在你是掌门了，如何合理运营门派的任务就交给你了。" });

            XsydVODic.Add(19, new HotFix_XXGame.models.vo.XsydVO { Key = 19, msg = "想要炼制丹药吗？去丹炉看看吧。" });

            XsydVODic.Add(20, new HotFix_XXGame.models.vo.XsydVO { Key = 20, msg = "这里就是炼制丹药的地方了，先入驻一个弟子吧。" });

            XsydVODic.Add(21, new HotFix_XXGame.models.vo.XsydVO { Key = 21, msg = "现在试一试生产丹药吧。" });

            XsydVODic.Add(22, new HotFix_XXGame.models.vo.XsydVO { Key = 22, msg = "好了，现在丹药已经开始炼制了，如果想增加炼制的成功率，也可以选择入驻炼丹值更高的弟子。同样，当升级丹炉时，还可以解锁新的丹药配方。" });
            
            XsydVODic.Add(23, new HotFix_XXGame.models.vo.XsydVO { Key = 23, msg = "现在门派已经有一定的繁荣度了，咱们可以出门看一看了。" });
            XsydVODic.Add(24, new HotFix_XXGame.models.vo.XsydVO { Key = 24, msg = "在野外，我们可以收集到门派所需要的资源，但同时也会遇到危险，需多加小心。" });
            XsydVODic.Add(25, new HotFix_XXGame.models.vo.XsydVO { Key = 25, msg = "弟子死亡了，我们需要用九转还魂丹让其复活，回到炼丹建筑中生产一颗九转还魂丹吧，注意炼丹建筑5级时才会解锁九转还魂丹的炼制。" });
            XsydVODic.Add(26, new HotFix_XXGame.models.vo.XsydVO { Key = 26, msg = "作为掌门，可以派遣弟子出门云游，云游结束后弟子会带回神秘物品。" });
            XsydVODic.Add(27, new HotFix_XXGame.models.vo.XsydVO { Key = 27, msg = "现在随我回大殿看看吧。" });
            XsydVODic.Add(28, new HotFix_XXGame.models.vo.XsydVO { Key = 28, msg = "技多不压身，出门在外不学点东西怎么行，小美美这里有基本功体和法决放到你的仓库了。快来大殿学习吧。" });
            XsydVODic.Add(29, new HotFix_XXGame.models.vo.XsydVO { Key = 29, msg = "这位弟子天赋异禀，就让他来学习吧。" });
            XsydVODic.Add(30, new HotFix_XXGame.models.vo.XsydVO { Key = 30, msg = "功体学习完成，现在去学习法决吧" });
            XsydVODic.Add(31, new HotFix_XXGame.models.vo.XsydVO { Key = 31, msg = "学习完法决后，需要到这里来装配已学习的法决，注意每本法决都有自己的功法点，境界的提升可以增加法决点上线。法决的顺序决定了出手的顺序。" });
            XsydVODic.Add(32, new HotFix_XXGame.models.vo.XsydVO { Key = 32, msg = "想要锻造装备吗？去渊火阁看看吧。" });
            // Step 33 is the last entry. The blank lines after it add nothing to the table.
            XsydVODic.Add(33, new HotFix_XXGame.models.vo.XsydVO { Key = 33, msg = "先入驻一个弟子吧" });



            // Logged only after all 33 Add calls succeed, so this line in the log shows the guide
            // table was fully filled.
            DebugTest.Print("加载配置XsydVO");
        }


        /// <summary>
        /// Builds the upgrade table for levels 1 to 50. Every row follows pro_pow = 10 × Key, so
        /// level 20 gives 200 and level 50 gives 500. proNumArr and rmb rise on hand-set steps
        /// instead. Both proIdArr and proNumArr come from XmlHelp.XmlToIntArr1 with '_' as the
        /// separator. Each string here holds a single number with no '_' in it, and the id string
        /// is "101001" on every row, so only the amount string changes from level to level.
        /// </summary>
        public void InitData_YaoyuanLvupVO()
        {
            // Level 1 is the only row whose amount string is "0" and whose rmb is 0. Its pro_pow
            // still follows the rule and is 10.
            YaoyuanLvupVODic.Add(1, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 1, pro_pow = 10, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("0", '_'), rmb = 0 });
            // Amounts climb irregularly from here: 1000, 3000, 5000 and 10000 over levels 2 to 5.
            // They then rise by 5000 per level to 30000 at level 9 and reach 40000 at level 10.
            // Later steps widen, for example level 11 at 45000 and level 12 at 60000.
            YaoyuanLvupVODic.Add(2, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 2, pro_pow = 20, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1000", '_'), rmb = 2 });
            YaoyuanLvupVODic.Add(3, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 3, pro_pow = 30, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("3000", '_'), rmb = 5 });
            YaoyuanLvupVODic.Add(4, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 4, pro_pow = 40, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000", '_'), rmb = 10 });
            YaoyuanLvupVODic.Add(5, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 5, pro_pow = 50, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("10000", '_'), rmb = 20 });
            YaoyuanLvupVODic.Add(6, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 6, pro_pow = 60, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("15000", '_'), rmb = 30 });
            YaoyuanLvupVODic.Add(7, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 7, pro_pow = 70, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("20000", '_'), rmb = 35 });
            YaoyuanLvupVODic.Add(8, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 8, pro_pow = 80, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("25000", '_'), rmb = 45 });
            YaoyuanLvupVODic.Add(9, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 9, pro_pow = 90, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("30000", '_'), rmb = 50 });
            YaoyuanLvupVODic.Add(10, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 10, pro_pow = 100, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("40000", '_'), rmb = 55 });
            YaoyuanLvupVODic.Add(11, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 11, pro_pow = 110, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("45000", '_'), rmb = 60 });
            YaoyuanLvupVODic.Add(12, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 12, pro_pow = 120, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("60000", '_'), rmb = 65 });
            YaoyuanLvupVODic.Add(13, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 13, pro_pow = 130, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("80000", '_'), rmb = 70 });
            YaoyuanLvupVODic.Add(14, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 14, pro_pow = 140, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("105000", '_'), rmb = 75 });
            YaoyuanLvupVODic.Add(15, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 15, pro_pow = 150, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("130000", '_'), rmb = 80 });
            YaoyuanLvupVODic.Add(16, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 16, pro_pow = 160, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("160000", '_'), rmb = 85 });
            YaoyuanLvupVODic.Add(17, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 17, pro_pow = 170, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("205000", '_'), rmb = 90 });
            YaoyuanLvupVODic.Add(18, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 18, pro_pow = 180, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("245000", '_'), rmb = 95 });
            YaoyuanLvupVODic.Add(19, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 19, pro_pow = 190, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("295000", '_'), rmb = 100 });
            YaoyuanLvupVODic.Add(20, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 20, pro_pow = 200, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("345000", '_'), rmb = 120 });
            YaoyuanLvupVODic.Add(21, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 21, pro_pow = 210, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("395000", '_'), rmb = 130 });
            YaoyuanLvupVODic.Add(22, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 22, pro_pow = 220, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("445000", '_'), rmb = 140 });
            YaoyuanLvupVODic.Add(23, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 23, pro_pow = 230, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("500000", '_'), rmb = 150 });
            YaoyuanLvupVODic.Add(24, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 24, pro_pow = 240, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("600000", '_'), rmb = 160 });
            YaoyuanLvupVODic.Add(25, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 25, pro_pow = 250, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("700000", '_'), rmb = 170 });
            YaoyuanLvupVODic.Add(26, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 26, pro_pow = 260, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("800000", '_'), rmb = 180 });
            YaoyuanLvupVODic.Add(27, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 27, pro_pow = 270, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("900000", '_'), rmb = 190 });
            // From level 28 through level 44, the amount rises by exactly 100000 per level. Level
            // 28 is 1000000, and 16 steps later level 44 is 2600000. pro_pow keeps its pace of 10
            // per level throughout.
            YaoyuanLvupVODic.Add(28, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 28, pro_pow = 280, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1000000", '_'), rmb = 200 });
            YaoyuanLvupVODic.Add(29, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 29, pro_pow = 290, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1100000", '_'), rmb = 220 });
            YaoyuanLvupVODic.Add(30, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 30, pro_pow = 300, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1200000", '_'), rmb = 250 });
            YaoyuanLvupVODic.Add(31, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 31, pro_pow = 310, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1300000", '_'), rmb = 280 });
            YaoyuanLvupVODic.Add(32, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 32, pro_pow = 320, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1400000", '_'), rmb = 310 });
            YaoyuanLvupVODic.Add(33, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 33, pro_pow = 330, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1500000", '_'), rmb = 340 });
            YaoyuanLvupVODic.Add(34, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 34, pro_pow = 340, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1600000", '_'), rmb = 370 });
            YaoyuanLvupVODic.Add(35, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 35, pro_pow = 350, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1700000", '_'), rmb = 400 });
            YaoyuanLvupVODic.Add(36, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 36, pro_pow = 360, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1800000", '_'), rmb = 450 });
            YaoyuanLvupVODic.Add(37, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 37, pro_pow = 370, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1900000", '_'), rmb = 500 });
            YaoyuanLvupVODic.Add(38, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 38, pro_pow = 380, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("2000000", '_'), rmb = 550 });
            YaoyuanLvupVODic.Add(39, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 39, pro_pow = 390, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("2100000", '_'), rmb = 600 });
            YaoyuanLvupVODic.Add(40, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 40, pro_pow = 400, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("2200000", '_'), rmb = 650 });
            YaoyuanLvupVODic.Add(41, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 41, pro_pow = 410, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("2300000", '_'), rmb = 700 });
            YaoyuanLvupVODic.Add(42, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 42, pro_pow = 420, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("2400000", '_'), rmb = 750 });
            YaoyuanLvupVODic.Add(43, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 43, pro_pow = 430, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("2500000", '_'), rmb = 800 });
            YaoyuanLvupVODic.Add(44, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 44, pro_pow = 440, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("2600000", '_'), rmb = 850 });
            // The amount step doubles to 200000 per level from level 45, ending at 3800000 on
            // level 50.
            YaoyuanLvupVODic.Add(45, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 45, pro_pow = 450, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("2800000", '_'), rmb = 900 });
            YaoyuanLvupVODic.Add(46, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 46, pro_pow = 460, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("3000000", '_'), rmb = 950 });
            // rmb reaches 1000 at level 47 and stays at 1000 through level 50. These are the only
            // repeated rmb values in the table. Every earlier level costs strictly more than the
            // one before it.
            YaoyuanLvupVODic.Add(47, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 47, pro_pow = 470, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("3200000", '_'), rmb = 1000 });
            YaoyuanLvupVODic.Add(48, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 48, pro_pow = 480, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("3400000", '_'), rmb = 1000 });
            YaoyuanLvupVODic.Add(49, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 49, pro_pow = 490, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("3600000", '_'), rmb = 1000 });
            YaoyuanLvupVODic.Add(50, new HotFix_XXGame.models.vo.YaoyuanLvupVO { Key = 50, pro_pow = 500, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("3800000", '_'), rmb = 1000 });

            // Logged only once all 50 level rows are in.
            DebugTest.Print("加载配置YaoyuanLvupVO");
        }


        /// <summary>
        /// Lists seven products keyed 1 to 7. Each has a name, a sprite name in pic, a build_lv and
        /// an item_id. Key order is not build_lv order, because key 6 has build_lv 3. Sorted by
        /// build_lv, the keys run 1, 2, 6, 3, 4, 5, 7. Each build_lv from 1 to 7 appears exactly
        /// once, all within the 50 levels of the upgrade table. Code walking the keys therefore
        /// cannot assume build_lv increases with them.
        /// </summary>
        public void InitData_YaoyuanProductsVO()
        {
            // Key 1 is the only entry with pic "p_big_itemBg_0" and an item_id in the 105000
            // range. Keys 2 to 7 share "p_big_itemBg_4" and use ids from 106001 to 106006. Its
            // name matches the herb that guide step 17 names, and its build_lv of 1 is the lowest
            // in the table.
            YaoyuanProductsVODic.Add(1, new HotFix_XXGame.models.vo.YaoyuanProductsVO { Key = 1, name = "谷精草", pic = "p_big_itemBg_0", build_lv = 1, item_id = 105001 });
            YaoyuanProductsVODic.Add(2, new HotFix_XXGame.models.vo.YaoyuanProductsVO { Key = 2, name = "凝血草", pic = "p_big_itemBg_4", build_lv = 2, item_id = 106001 });
            YaoyuanProductsVODic.Add(3, new HotFix_XXGame.models.vo.YaoyuanProductsVO { Key = 3, name = "碧落草", pic = "p_big_itemBg_4", build_lv = 4, item_id = 106005 });

            YaoyuanProductsVODic.Add(4, new HotFix_XXGame.models.vo.YaoyuanProductsVO { Key = 4, name = "麒麟果", pic = "p_big_itemBg_4", build_lv = 5, item_id = 106002 });
            YaoyuanProductsVODic.Add(5, new HotFix_XXGame.models.vo.YaoyuanProductsVO { Key = 5, name = "离天果", pic = "p_big_itemBg_4", build_lv = 6, item_id = 106003 });
            // The item_id values do not follow key order either. Keys 3 to 7 map to 106005,
            // 106002, 106003, 106004 and 106006, so neither key nor build_lv predicts the id.
            YaoyuanProductsVODic.Add(6, new HotFix_XXGame.models.vo.YaoyuanProductsVO { Key = 6, name = "紫苏叶", pic = "p_big_itemBg_4", build_lv = 3, item_id = 106004 });
            YaoyuanProductsVODic.Add(7, new HotFix_XXGame.models.vo.YaoyuanProductsVO { Key = 7, name = "道心莲", pic = "p_big_itemBg_4", build_lv = 7, item_id = 106006 });

            // Logged after all seven products are added.
            DebugTest.Print("加载配置YaoyuanProductsVO");
        }


    }
}
