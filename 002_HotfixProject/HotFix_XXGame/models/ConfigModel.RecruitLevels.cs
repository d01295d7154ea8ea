/*
 * Fills GetRoleLvupVODic with fifty GetRoleLvupVO rows written into the code. Forty-nine keys are
 * the literals 1 to 9 and 11 to 50, and one key comes from djNum. Each row has a one-value
 * proIdArr and proNumArr, a five-value randomArr and an integer rmb. The method only adds rows, so
 * running it twice adds every key again, and it logs through DebugTest.Print once all Add calls
 * return.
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
        /// Every row uses the same proIdArr; rows differ only in proNumArr, randomArr and rmb.
        /// proNumArr climbs from 0 in row 1 to 5000000 at row 30, and rmb climbs from 0 to 6869 by
        /// the same row; both stay flat after that. The five randomArr values add up to 100000 in
        /// every row, so raising one value without lowering another changes that total.
        /// </summary>
        public void InitData_GetRoleLvupVO()
        {
            // Row 1 traced: 10 + 37 + 238 + 3450 + 96265 = 100000. This is the only row where
            // proNumArr and rmb are both 0.
            GetRoleLvupVODic.Add(1, new GetRoleLvupVO() { Key = 1, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("0", '_')), randomArr = (XmlHelp.XmlToIntArr1("10_37_238_3450_96265", '_')), rmb = (0) });
            // From row 1 to row 2, randomArr moves by +4, +15, +131, +360 and -510, a net change
            // of 0.
            GetRoleLvupVODic.Add(2, new GetRoleLvupVO() { Key = 2, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("1000", '_')), randomArr = (XmlHelp.XmlToIntArr1("14_52_369_3810_95755", '_')), rmb = (2) });
            // From row 2 through row 44, each step adds 4, 69, 464 and 663 to the first four
            // values and subtracts 1200 from the fifth. That nets to 0 and keeps the 100000 total;
            // for example, row 3 is 14+4, 52+69, 369+464, 3810+663 and 95755-1200.
            GetRoleLvupVODic.Add(3, new GetRoleLvupVO() { Key = 3, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("3000", '_')), randomArr = (XmlHelp.XmlToIntArr1("18_121_833_4473_94555", '_')), rmb = (5) });
            GetRoleLvupVODic.Add(4, new GetRoleLvupVO() { Key = 4, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("5000", '_')), randomArr = (XmlHelp.XmlToIntArr1("22_190_1297_5136_93355", '_')), rmb = (7) });
            GetRoleLvupVODic.Add(5, new GetRoleLvupVO() { Key = 5, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("10000", '_')), randomArr = (XmlHelp.XmlToIntArr1("26_259_1761_5799_92155", '_')), rmb = (14) });
            GetRoleLvupVODic.Add(6, new GetRoleLvupVO() { Key = 6, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("15000", '_')), randomArr = (XmlHelp.XmlToIntArr1("30_328_2225_6462_90955", '_')), rmb = (21) });
            GetRoleLvupVODic.Add(7, new GetRoleLvupVO() { Key = 7, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("20000", '_')), randomArr = (XmlHelp.XmlToIntArr1("34_397_2689_7125_89755", '_')), rmb = (28) });
            GetRoleLvupVODic.Add(8, new GetRoleLvupVO() { Key = 8, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("30000", '_')), randomArr = (XmlHelp.XmlToIntArr1("38_466_3153_7788_88555", '_')), rmb = (42) });
            GetRoleLvupVODic.Add(9, new GetRoleLvupVO() { Key = 9, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("50000", '_')), randomArr = (XmlHelp.XmlToIntArr1("42_535_3617_8451_87355", '_')), rmb = (69) });
            // This row's key is djNum rather than a literal, both in the Add call and in Key, so
            // where the row lands depends on djNum's value when this runs. Its proNumArr of 70000
            // and rmb of 97 fall between row 9 (50000 and 69) and row 11 (100000 and 138). Its
            // randomArr follows the usual step from row 9: 42+4 = 46 and 87355-1200 = 86155.
            GetRoleLvupVODic.Add(djNum, new GetRoleLvupVO() { Key = djNum, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("70000", '_')), randomArr = (XmlHelp.XmlToIntArr1("46_604_4081_9114_86155", '_')), rmb = (97) });
            GetRoleLvupVODic.Add(11, new GetRoleLvupVO() { Key = 11, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("100000", '_')), randomArr = (XmlHelp.XmlToIntArr1("50_673_4545_9777_84955", '_')), rmb = (138) });
            GetRoleLvupVODic.Add(12, new GetRoleLvupVO() { Key = 12, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("145000", '_')), randomArr = (XmlHelp.XmlToIntArr1("54_742_5009_10440_83755", '_')), rmb = (200) });
            GetRoleLvupVODic.Add(13, new GetRoleLvupVO() { Key = 13, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("200000", '_')), randomArr = (XmlHelp.XmlToIntArr1("58_811_5473_11103_82555", '_')), rmb = (275) });
            GetRoleLvupVODic.Add(14, new GetRoleLvupVO() { Key = 14, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("280000", '_')), randomArr = (XmlHelp.XmlToIntArr1("62_880_5937_11766_81355", '_')), rmb = (385) });
            GetRoleLvupVODic.Add(15, new GetRoleLvupVO() { Key = 15, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("380000", '_')), randomArr = (XmlHelp.XmlToIntArr1("66_949_6401_12429_80155", '_')), rmb = (523) });
            GetRoleLvupVODic.Add(16, new GetRoleLvupVO() { Key = 16, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("500000", '_')), randomArr = (XmlHelp.XmlToIntArr1("70_1018_6865_13092_78955", '_')), rmb = (687) });
            // proNumArr jumps by 350000 from this row to the next (650000 to 1000000), the largest
            // step before row 30, and rmb jumps from 893 to 1374.
            GetRoleLvupVODic.Add(17, new GetRoleLvupVO() { Key = 17, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("650000", '_')), randomArr = (XmlHelp.XmlToIntArr1("74_1087_7329_13755_77755", '_')), rmb = (893) });
            GetRoleLvupVODic.Add(18, new GetRoleLvupVO() { Key = 18, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("1000000", '_')), randomArr = (XmlHelp.XmlToIntArr1("78_1156_7793_14418_76555", '_')), rmb = (1374) });
            GetRoleLvupVODic.Add(19, new GetRoleLvupVO() { Key = 19, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("1200000", '_')), randomArr = (XmlHelp.XmlToIntArr1("82_1225_8257_15081_75355", '_')), rmb = (1649) });
            GetRoleLvupVODic.Add(20, new GetRoleLvupVO() { Key = 20, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("1400000", '_')), randomArr = (XmlHelp.XmlToIntArr1("86_1294_8721_15744_74155", '_')), rmb = (1924) });
            GetRoleLvupVODic.Add(21, new GetRoleLvupVO() { Key = 21, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("1700000", '_')), randomArr = (XmlHelp.XmlToIntArr1("90_1363_9185_16407_72955", '_')), rmb = (2336) });
            GetRoleLvupVODic.Add(22, new GetRoleLvupVO() { Key = 22, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("2000000", '_')), randomArr = (XmlHelp.XmlToIntArr1("94_1432_9649_17070_71755", '_')), rmb = (2748) });
            GetRoleLvupVODic.Add(23, new GetRoleLvupVO() { Key = 23, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("2300000", '_')), randomArr = (XmlHelp.XmlToIntArr1("98_1501_10113_17733_70555", '_')), rmb = (3160) });
            GetRoleLvupVODic.Add(24, new GetRoleLvupVO() { Key = 24, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("2600000", '_')), randomArr = (XmlHelp.XmlToIntArr1("102_1570_10577_18396_69355", '_')), rmb = (3572) });
            GetRoleLvupVODic.Add(25, new GetRoleLvupVO() { Key = 25, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("2900000", '_')), randomArr = (XmlHelp.XmlToIntArr1("106_1639_11041_19059_68155", '_')), rmb = (3984) });
            // Rows 26 and 27 share an rmb of 4808, while proNumArr still rises by 300000 between
            // them (3200000 to 3500000).
            GetRoleLvupVODic.Add(26, new GetRoleLvupVO() { Key = 26, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("3200000", '_')), randomArr = (XmlHelp.XmlToIntArr1("110_1708_11505_19722_66955", '_')), rmb = (4808) });
            GetRoleLvupVODic.Add(27, new GetRoleLvupVO() { Key = 27, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("3500000", '_')), randomArr = (XmlHelp.XmlToIntArr1("114_1777_11969_20385_65755", '_')), rmb = (4808) });
            GetRoleLvupVODic.Add(28, new GetRoleLvupVO() { Key = 28, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("4000000", '_')), randomArr = (XmlHelp.XmlToIntArr1("118_1846_12433_21048_64555", '_')), rmb = (5495) });
            GetRoleLvupVODic.Add(29, new GetRoleLvupVO() { Key = 29, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("4500000", '_')), randomArr = (XmlHelp.XmlToIntArr1("122_1915_12897_21711_63355", '_')), rmb = (6182) });
            // Row 30 is the last row where proNumArr or rmb change. The values 5000000 and 6869
            // repeat unchanged through row 50, so past this point only randomArr differs between
            // rows.
            GetRoleLvupVODic.Add(30, new GetRoleLvupVO() { Key = 30, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("5000000", '_')), randomArr = (XmlHelp.XmlToIntArr1("126_1984_13361_22374_62155", '_')), rmb = (6869) });
            GetRoleLvupVODic.Add(31, new GetRoleLvupVO() { Key = 31, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("5000000", '_')), randomArr = (XmlHelp.XmlToIntArr1("130_2053_13825_23037_60955", '_')), rmb = (6869) });
            GetRoleLvupVODic.Add(32, new GetRoleLvupVO() { Key = 32, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("5000000", '_')), randomArr = (XmlHelp.XmlToIntArr1("134_2122_14289_23700_59755", '_')), rmb = (6869) });
            GetRoleLvupVODic.Add(33, new GetRoleLvupVO() { Key = 33, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("5000000", '_')), randomArr = (XmlHelp.XmlToIntArr1("138_2191_14753_24363_58555", '_')), rmb = (6869) });
            GetRoleLvupVODic.Add(34, new GetRoleLvupVO() { Key = 34, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("5000000", '_')), randomArr = (XmlHelp.XmlToIntArr1("142_2260_15217_25026_57355", '_')), rmb = (6869) });
            GetRoleLvupVODic.Add(35, new GetRoleLvupVO() { Key = 35, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("5000000", '_')), randomArr = (XmlHelp.XmlToIntArr1("146_2329_15681_25689_56155", '_')), rmb = (6869) });
            GetRoleLvupVODic.Add(36, new GetRoleLvupVO() { Key = 36, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("5000000", '_')), randomArr = (XmlHelp.XmlToIntArr1("150_2398_16145_26352_54955", '_')), rmb = (6869) });
            GetRoleLvupVODic.Add(37, new GetRoleLvupVO() { Key = 37, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("5000000", '_')), randomArr = (XmlHelp.XmlToIntArr1("154_2467_16609_27015_53755", '_')), rmb = (6869) });
            GetRoleLvupVODic.Add(38, new GetRoleLvupVO() { Key = 38, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("5000000", '_')), randomArr = (XmlHelp.XmlToIntArr1("158_2536_17073_27678_52555", '_')), rmb = (6869) });
            // Rows 31 to 44 keep the same randomArr steps as earlier. For example, row 39 is row
            // 38 plus 4, 69, 464 and 663, minus 1200 on the fifth value: 162, 2605, 17537, 28341,
            // 51355.
            GetRoleLvupVODic.Add(39, new GetRoleLvupVO() { Key = 39, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("5000000", '_')), randomArr = (XmlHelp.XmlToIntArr1("162_2605_17537_28341_51355", '_')), rmb = (6869) });
            GetRoleLvupVODic.Add(40, new GetRoleLvupVO() { Key = 40, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("5000000", '_')), randomArr = (XmlHelp.XmlToIntArr1("166_2674_18001_29004_50155", '_')), rmb = (6869) });
            GetRoleLvupVODic.Add(41, new GetRoleLvupVO() { Key = 41, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("5000000", '_')), randomArr = (XmlHelp.XmlToIntArr1("170_2743_18465_29667_48955", '_')), rmb = (6869) });
            GetRoleLvupVODic.Add(42, new GetRoleLvupVO() { Key = 42, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("5000000", '_')), randomArr = (XmlHelp.XmlToIntArr1("174_2812_18929_30330_47755", '_')), rmb = (6869) });
            GetRoleLvupVODic.Add(43, new GetRoleLvupVO() { Key = 43, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("5000000", '_')), randomArr = (XmlHelp.XmlToIntArr1("178_2881_19393_30993_46555", '_')), rmb = (6869) });
            GetRoleLvupVODic.Add(44, new GetRoleLvupVO() { Key = 44, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("5000000", '_')), randomArr = (XmlHelp.XmlToIntArr1("182_2950_19857_31656_45355", '_')), rmb = (6869) });
            // From row 45 the steps change. The first value still rises by 4 per row, but the
            // fourth now falls (31450, 31230, 30880, 30620, 30370, 30120) and the fifth drops by a
            // few hundred each row. Every row still totals 100000; for example, row 45 is 186 +
            // 3020 + 20320 + 31450 + 45024.
            GetRoleLvupVODic.Add(45, new GetRoleLvupVO() { Key = 45, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("5000000", '_')), randomArr = (XmlHelp.XmlToIntArr1("186_3020_20320_31450_45024", '_')), rmb = (6869) });
            GetRoleLvupVODic.Add(46, new GetRoleLvupVO() { Key = 46, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("5000000", '_')), randomArr = (XmlHelp.XmlToIntArr1("190_3110_20880_31230_44590", '_')), rmb = (6869) });
            GetRoleLvupVODic.Add(47, new GetRoleLvupVO() { Key = 47, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("5000000", '_')), randomArr = (XmlHelp.XmlToIntArr1("194_3200_21420_30880_44306", '_')), rmb = (6869) });
            GetRoleLvupVODic.Add(48, new GetRoleLvupVO() { Key = 48, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("5000000", '_')), randomArr = (XmlHelp.XmlToIntArr1("198_3280_21950_30620_43952", '_')), rmb = (6869) });
            GetRoleLvupVODic.Add(49, new GetRoleLvupVO() { Key = 49, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("5000000", '_')), randomArr = (XmlHelp.XmlToIntArr1("202_3370_22480_30370_43578", '_')), rmb = (6869) });
            // Row 50 has the highest literal key: 206 + 3450 + 23000 + 30120 + 43224 = 100000.
            GetRoleLvupVODic.Add(50, new GetRoleLvupVO() { Key = 50, proIdArr = (XmlHelp.XmlToIntArr1("101001", '_')), proNumArr = (XmlHelp.XmlToIntArr1("5000000", '_')), randomArr = (XmlHelp.XmlToIntArr1("206_3450_23000_30120_43224", '_')), rmb = (6869) });
            // Runs only after all fifty Add calls return; an exception from any of them skips this
            // log line.
            DebugTest.Print("加载配置GetRoleLvupVO");

        }
    }
}
