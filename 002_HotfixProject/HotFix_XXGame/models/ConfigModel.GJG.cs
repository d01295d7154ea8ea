/*
 * Fills two lookup tables on the ConfigModel model with rows written directly in code: one row per
 * level for GJGLvupVO, and one row per producible item for GJGProductsVO. Each InitData_ method
 * builds value objects with object initializers, stores them through Add under the same integer as
 * their Key field, then prints a load message through DebugTest. The two tables connect through
 * item id 101001. It is the only id in every level row's proIdArr, and it is the item_id of
 * product 1. Both methods use Add rather than an indexer, so they rely on their dictionaries not
 * already holding these keys.
 */
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;

namespace HotFix_XXGame.models
{
    public partial class ConfigModel : MVCSModel
    {
        /// <summary>
        /// Adds level rows keyed 1 to 50, apart from the tenth row, whose key is djNum. On a
        /// standard Dictionary, calling this a second time without clearing GJGLvupVODic throws on
        /// the first repeated key. A djNum value equal to any other key in this table would also
        /// throw.
        /// </summary>
        public void InitData_GJGLvupVO()
        {
            // The first row takes pro_pow from djNum rather than a literal, and its count string
            // "0" gives a one-element array holding zero. Its rmb is 0, the only zero rmb in the
            // table.
            GJGLvupVODic.Add(1, new GJGLvupVO { Key = 1, pro_pow = djNum, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("0", '_'), rmb = 0 });

            // From here to level 50, pro_pow is ten times the key. For example, level 2 gives 20
            // and level 37 gives 370. Only the first row breaks this pattern.
            GJGLvupVODic.Add(2, new GJGLvupVO { Key = 2, pro_pow = 20, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1000", '_'), rmb = 2 });

            GJGLvupVODic.Add(3, new GJGLvupVO { Key = 3, pro_pow = 30, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("3000", '_'), rmb = 5 });

            // rmb on this row comes from djNum. Every other rmb in the table is a literal, and the
            // literals rise from 2 at level 2 to 20 at level 5.
            GJGLvupVODic.Add(4, new GJGLvupVO { Key = 4, pro_pow = 40, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("5000", '_'), rmb = djNum });

            GJGLvupVODic.Add(5, new GJGLvupVO { Key = 5, pro_pow = 50, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("10000", '_'), rmb = 20 });

            GJGLvupVODic.Add(6, new GJGLvupVO { Key = 6, pro_pow = 60, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("15000", '_'), rmb = 30 });

            GJGLvupVODic.Add(7, new GJGLvupVO { Key = 7, pro_pow = 70, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("20000", '_'), rmb = 35 });

            GJGLvupVODic.Add(8, new GJGLvupVO { Key = 8, pro_pow = 80, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("25000", '_'), rmb = 45 });

            GJGLvupVODic.Add(9, new GJGLvupVO { Key = 9, pro_pow = 90, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("30000", '_'), rmb = 50 });

            // This row's dictionary key and Key both come from djNum, so its lookup position
            // follows that value and is not fixed at a literal. A caller that looks up levels by
            // counting up from 9 to 11 only reaches this row if djNum matches the number it asks
            // for.
            GJGLvupVODic.Add(djNum, new GJGLvupVO { Key = djNum, pro_pow = 100, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("40000", '_'), rmb = 55 });

            // The id and count strings hold one value each with no '_' separator, so
            // XmlHelp.XmlToIntArr1 is given a single-entry string on every row. A row listing
            // several items would join its ids with '_', and its counts string would need the same
            // separator.
            GJGLvupVODic.Add(11, new GJGLvupVO { Key = 11, pro_pow = 110, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("45000", '_'), rmb = 60 });

            GJGLvupVODic.Add(12, new GJGLvupVO { Key = 12, pro_pow = 120, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("60000", '_'), rmb = 65 });

            GJGLvupVODic.Add(13, new GJGLvupVO { Key = 13, pro_pow = 130, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("80000", '_'), rmb = 70 });

            GJGLvupVODic.Add(14, new GJGLvupVO { Key = 14, pro_pow = 140, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("105000", '_'), rmb = 75 });

            GJGLvupVODic.Add(15, new GJGLvupVO { Key = 15, pro_pow = 150, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("130000", '_'), rmb = 80 });

            GJGLvupVODic.Add(16, new GJGLvupVO { Key = 16, pro_pow = 160, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("160000", '_'), rmb = 85 });

            GJGLvupVODic.Add(17, new GJGLvupVO { Key = 17, pro_pow = 170, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("205000", '_'), rmb = 90 });

            GJGLvupVODic.Add(18, new GJGLvupVO { Key = 18, pro_pow = 180, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("245000", '_'), rmb = 95 });

            GJGLvupVODic.Add(19, new GJGLvupVO { Key = 19, pro_pow = 190, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("295000", '_'), rmb = 100 });

            // Counts keep growing by larger steps past this point. Levels 20 to 22 add 50000 each.
            // Level 23 adds 55000, and levels 24 to 28 add 100000 each.
            GJGLvupVODic.Add(20, new GJGLvupVO { Key = 20, pro_pow = 200, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("345000", '_'), rmb = 120 });

            GJGLvupVODic.Add(21, new GJGLvupVO { Key = 21, pro_pow = 210, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("395000", '_'), rmb = 130 });

            GJGLvupVODic.Add(22, new GJGLvupVO { Key = 22, pro_pow = 220, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("445000", '_'), rmb = 140 });

            GJGLvupVODic.Add(23, new GJGLvupVO { Key = 23, pro_pow = 230, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("500000", '_'), rmb = 150 });

            GJGLvupVODic.Add(24, new GJGLvupVO { Key = 24, pro_pow = 240, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("600000", '_'), rmb = 160 });

            GJGLvupVODic.Add(25, new GJGLvupVO { Key = 25, pro_pow = 250, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("700000", '_'), rmb = 170 });

            GJGLvupVODic.Add(26, new GJGLvupVO { Key = 26, pro_pow = 260, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("800000", '_'), rmb = 180 });

            GJGLvupVODic.Add(27, new GJGLvupVO { Key = 27, pro_pow = 270, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("900000", '_'), rmb = 190 });

            GJGLvupVODic.Add(28, new GJGLvupVO { Key = 28, pro_pow = 280, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1000000", '_'), rmb = 200 });

            GJGLvupVODic.Add(29, new GJGLvupVO { Key = 29, pro_pow = 290, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1100000", '_'), rmb = 220 });

            GJGLvupVODic.Add(30, new GJGLvupVO { Key = 30, pro_pow = 300, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1200000", '_'), rmb = 250 });

            GJGLvupVODic.Add(31, new GJGLvupVO { Key = 31, pro_pow = 310, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1300000", '_'), rmb = 280 });

            GJGLvupVODic.Add(32, new GJGLvupVO { Key = 32, pro_pow = 320, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1400000", '_'), rmb = 310 });

            GJGLvupVODic.Add(33, new GJGLvupVO { Key = 33, pro_pow = 330, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1500000", '_'), rmb = 340 });

            GJGLvupVODic.Add(34, new GJGLvupVO { Key = 34, pro_pow = 340, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1600000", '_'), rmb = 370 });

            GJGLvupVODic.Add(35, new GJGLvupVO { Key = 35, pro_pow = 350, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1700000", '_'), rmb = 400 });

            GJGLvupVODic.Add(36, new GJGLvupVO { Key = 36, pro_pow = 360, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1800000", '_'), rmb = 450 });

            GJGLvupVODic.Add(37, new GJGLvupVO { Key = 37, pro_pow = 370, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("1900000", '_'), rmb = 500 });

            GJGLvupVODic.Add(38, new GJGLvupVO { Key = 38, pro_pow = 380, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("2000000", '_'), rmb = 550 });

            GJGLvupVODic.Add(39, new GJGLvupVO { Key = 39, pro_pow = 390, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("2100000", '_'), rmb = 600 });

            GJGLvupVODic.Add(40, new GJGLvupVO { Key = 40, pro_pow = 400, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("2200000", '_'), rmb = 650 });

            GJGLvupVODic.Add(41, new GJGLvupVO { Key = 41, pro_pow = 410, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("2300000", '_'), rmb = 700 });

            GJGLvupVODic.Add(42, new GJGLvupVO { Key = 42, pro_pow = 420, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("2400000", '_'), rmb = 750 });

            GJGLvupVODic.Add(43, new GJGLvupVO { Key = 43, pro_pow = 430, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("2500000", '_'), rmb = 800 });

            GJGLvupVODic.Add(44, new GJGLvupVO { Key = 44, pro_pow = 440, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("2600000", '_'), rmb = 850 });

            GJGLvupVODic.Add(45, new GJGLvupVO { Key = 45, pro_pow = 450, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("2800000", '_'), rmb = 900 });

            GJGLvupVODic.Add(46, new GJGLvupVO { Key = 46, pro_pow = 460, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("3000000", '_'), rmb = 950 });

            // From level 47 to 50, rmb stays at 1000 while proNumArr keeps rising by 200000 per
            // level. For example, level 48 has count 3400000 and level 49 has 3600000.
            GJGLvupVODic.Add(47, new GJGLvupVO { Key = 47, pro_pow = 470, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("3200000", '_'), rmb = 1000 });

            GJGLvupVODic.Add(48, new GJGLvupVO { Key = 48, pro_pow = 480, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("3400000", '_'), rmb = 1000 });

            GJGLvupVODic.Add(49, new GJGLvupVO { Key = 49, pro_pow = 490, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("3600000", '_'), rmb = 1000 });

            // Level 50 is the highest key this method adds. A lookup for level 51 finds no row, so
            // the caller must handle a missing entry at the top level.
            GJGLvupVODic.Add(50, new GJGLvupVO { Key = 50, pro_pow = 500, proIdArr = XmlHelp.XmlToIntArr1("101001", '_'), proNumArr = XmlHelp.XmlToIntArr1("3800000", '_'), rmb = 1000 });

            // The log line is printed only after every Add has succeeded. A duplicate-key
            // exception earlier in the method skips it.
            DebugTest.Print("加载配置GJGLvupVO");
        }

        /// <summary>
        /// Adds six product rows keyed 1 to 6. Their build_lv values rise with the key: 1, 3, 6,
        /// 14, 22 and 25. On a standard Dictionary, calling this again on a filled GJGProductsVODic
        /// throws on key 1.
        /// </summary>
        public void InitData_GJGProductsVO()
        {
            // item_id 101001 here is the same id listed in proIdArr of every GJGLvupVO row.
            // Changing it on one side alone breaks that match.
            GJGProductsVODic.Add(1, new GJGProductsVO { Key = 1, name = "木材", pic = "p_big_itemBg_0", build_lv = 1, item_id = 101001 });
            // The item ids from this row onward share the 1020 prefix. Only the final digit
            // changes, counting from 1 at key 2 to 5 at key 6.
            GJGProductsVODic.Add(2, new GJGProductsVO { Key = 2, name = "铁矿", pic = "p_big_itemBg_0", build_lv = 3, item_id = 102001 });
            GJGProductsVODic.Add(3, new GJGProductsVO { Key = 3, name = "青钢", pic = "p_big_itemBg_1", build_lv = 6, item_id = 102002 });
            // build_lv jumps from 6 to 14 here. With pro_pow at ten times the level, this row
            // needs level 14, whose pro_pow is 140.
            GJGProductsVODic.Add(4, new GJGProductsVO { Key = 4, name = "玄铁", pic = "p_big_itemBg_2", build_lv = 14, item_id = 102003 });
            GJGProductsVODic.Add(5, new GJGProductsVO { Key = 5, name = "紫铜", pic = "p_big_itemBg_4", build_lv = 22, item_id = 102004 });
            // This row shares its pic with key 5, so the two products use the same background
            // image.
            GJGProductsVODic.Add(6, new GJGProductsVO { Key = 6, name = "天庚石", pic = "p_big_itemBg_4", build_lv = 25, item_id = 102005 });
            // Printed after the sixth row is stored. No check is made on which build_lv values
            // exist in the level table.
            DebugTest.Print("加载配置GJGProductsVO");
        }
    }
}
