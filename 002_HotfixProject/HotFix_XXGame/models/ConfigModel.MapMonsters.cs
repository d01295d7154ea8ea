/*
 * Fills the shared MapMonsterDic lookup with hard-coded MapMonster records, each under an int key,
 * when InitData_MapMonster runs. Each record is built inside its own brace block. Its list fields
 * come from an underscore-joined number string passed to XmlHelp.XmlToIntArr1 with '_' as the
 * separator, and the record is then added under a key equal to its own Key field. The method only
 * adds: it never clears, checks or overwrites what MapMonsterDic already holds, so calling it a
 * second time on the same ConfigModel repeats every key. A single DebugTest.Print call closes the
 * method and is reached only after every Add before it has returned.
 */
using global::UnityEngine;
using ILRuntimeMVCS;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
namespace HotFix_XXGame.models
{
    public partial class ConfigModel: MVCSModel
    {
        

        /// <summary>
        /// Builds every MapMonster record in source order and adds each one straight into
        /// MapMonsterDic, with nothing returned. Keys must stay distinct across all blocks. With a
        /// standard Dictionary, a repeated key makes Add throw, and every block after the failing
        /// one is then skipped, the final print included. Keys need not be added in numeric order:
        /// 42–48 follow 20092 here, and the 10001–10045 group comes last. Entries that leave a
        /// field unset keep whatever MapMonster's own initializer gives it.
        /// </summary>
        public void InitData_MapMonster()
        {


            {
                // Each record sits in its own brace block so that the local br, and later key, can
                // be declared again in the next block without a name clash. This first block shows
                // the full layout that most entries follow: a fixed list, a three-slot mobsNumGL
                // row, a mobsType list with a matching mobsGL row of the same length, and
                // taoPaoGl.
                MapMonster br=new MapMonster();
                br.Key = 1;
                br.name = "狼";
                br.type = 0;
                // fixedList holds the single value 10 here. Other entries pass several values,
                // such as "54_55" or "204_60_60_60", and the same value may repeat within one
                // list.
                br.fixedList = XmlHelp.XmlToIntArr1("10", '_');
                // The three mobsNumGL slots add up to 100 (20 + 40 + 40). Every three-slot row in
                // this method sums to 100: 20_40_40, 0_0_100, 0_100_0, 0_30_70 and 0_50_50. The
                // other rows are the single value "0", or the field is not set at all.
                br.mobsNumGL = XmlHelp.XmlToIntArr1 ("20_40_40", '_');
                // mobsType and the mobsGL row on the next line have the same length in every entry
                // that sets both. Read position by position, type 10 sits beside 80 and type 11
                // beside 20.
                br.mobsType = XmlHelp.XmlToIntArr1("10_11", '_');
                // The mobsGL values sum to 100 in every entry that sets them: 80 + 20 here, 90 +
                // 10, 70 + 30, 50 + 25 + 25, or a lone 100 when mobsType has a single value.
                br.mobsGL = XmlHelp.XmlToIntArr1("80_20", '_');
                // taoPaoGl is 50 in every entry added before key 10001, and 0 in the whole
                // 10001–10045 group at the end.
                br.taoPaoGl = 50;
                // The dictionary key is written as a literal that must match the br.Key literal
                // set above. Nothing ties the two together, so a change to one needs the same
                // change to the other.
                MapMonsterDic.Add(1,br);
            }
            {
                // Same numbers as key 1 with the mobsType order swapped to 11_10 while mobsGL
                // stays 80_20, so the 80 weight now sits beside 11. Swapping only one of the two
                // rows shifts which type each weight lines up with.
                MapMonster br=new MapMonster();
                br.Key = 2;
                br.name = "蛇";
                br.type = 0;
                br.fixedList = XmlHelp.XmlToIntArr1("11", '_');
                br.mobsNumGL = XmlHelp.XmlToIntArr1 ("20_40_40", '_');
                br.mobsType = XmlHelp.XmlToIntArr1("11_10", '_');
                br.mobsGL = XmlHelp.XmlToIntArr1("80_20", '_');
                br.taoPaoGl = 50;
                MapMonsterDic.Add(2,br);
            }
            {
                // Same layout as key 1, but with a 90_10 split between types 9 and 10, which
                // favours the first position more strongly than 80_20 does.
                MapMonster br=new MapMonster();
                br.Key = 3;
                br.name = "强盗";
                br.type = 0;
                br.fixedList = XmlHelp.XmlToIntArr1("9", '_');
                br.mobsNumGL = XmlHelp.XmlToIntArr1 ("20_40_40", '_');
                br.mobsType = XmlHelp.XmlToIntArr1("9_10", '_');
                br.mobsGL = XmlHelp.XmlToIntArr1("90_10", '_');
                br.taoPaoGl = 50;
                MapMonsterDic.Add(3,br);
            }
            {
                // mobsNumGL 0_0_100 puts all weight in the third slot, and mobsType holds a single
                // 9 paired with 100. The fixed value 8 does not appear in mobsType. Key 1008
                // repeats this entry's field values exactly under a different key.
                MapMonster br=new MapMonster();
                br.Key = 4;
                br.name = "大聪明";
                br.type = 0;
                br.fixedList = XmlHelp.XmlToIntArr1("8", '_');
                br.mobsNumGL = XmlHelp.XmlToIntArr1 ("0_0_100", '_');
                br.mobsType = XmlHelp.XmlToIntArr1("9", '_');
                br.mobsGL = XmlHelp.XmlToIntArr1("100", '_');
                br.taoPaoGl = 50;
                MapMonsterDic.Add(4,br);
            }
            {
                // fixedList and mobsType both hold the single value 52, and mobsGL is a lone 100,
                // so the extra-type row has only one choice.
                MapMonster br=new MapMonster();
                br.Key = 5;
                br.name = "散修盗匪";
                br.type = 0;
                br.fixedList = XmlHelp.XmlToIntArr1("52", '_');
                br.mobsNumGL = XmlHelp.XmlToIntArr1 ("20_40_40", '_');
                br.mobsType = XmlHelp.XmlToIntArr1("52", '_');
                br.mobsGL = XmlHelp.XmlToIntArr1("100", '_');
                br.taoPaoGl = 50;
                MapMonsterDic.Add(5,br);
            }
            {
                // Same pattern as key 3, with fixed 51 and a 90_10 split between types 51 and 10.
                MapMonster br=new MapMonster();
                br.Key = 6;
                br.name = "巨狼";
                br.type = 0;
                br.fixedList = XmlHelp.XmlToIntArr1("51", '_');
                br.mobsNumGL = XmlHelp.XmlToIntArr1 ("20_40_40", '_');
                br.mobsType = XmlHelp.XmlToIntArr1("51_10", '_');
                br.mobsGL = XmlHelp.XmlToIntArr1("90_10", '_');
                br.taoPaoGl = 50;
                MapMonsterDic.Add(6,br);
            }
            {
                // fixedList carries two values, and mobsNumGL 0_100_0 is the only row in this
                // method that puts all weight in the middle slot. mobsType 56_57 shares no value
                // with fixedList. Keys 1054 and 1055 use the same lists except for a 0_0_100
                // mobsNumGL row.
                MapMonster br=new MapMonster();
                br.Key = 7;
                br.name = "魔修1";
                br.type = 0;
                br.fixedList = XmlHelp.XmlToIntArr1("54_55", '_');
                br.mobsNumGL = XmlHelp.XmlToIntArr1 ("0_100_0", '_');
                br.mobsType = XmlHelp.XmlToIntArr1("56_57", '_');
                br.mobsGL = XmlHelp.XmlToIntArr1("50_50", '_');
                br.taoPaoGl = 50;
                MapMonsterDic.Add(7,br);
            }
            {
                // Keys 8 and 9 form a mirror pair. Each has its own type fixed and lists the pair
                // in mobsType with its own type first under the 70 weight.
                MapMonster br=new MapMonster();
                br.Key = 8;
                br.name = "尸傀男";
                br.type = 0;
                br.fixedList = XmlHelp.XmlToIntArr1("56", '_');
                br.mobsNumGL = XmlHelp.XmlToIntArr1 ("20_40_40", '_');
                br.mobsType = XmlHelp.XmlToIntArr1("56_57", '_');
                br.mobsGL = XmlHelp.XmlToIntArr1("70_30", '_');
                br.taoPaoGl = 50;
                MapMonsterDic.Add(8,br);
            }
            {
                // Mirror of key 8: fixed 57, with mobsType 57_56 so that 57 lines up with the 70
                // weight.
                MapMonster br=new MapMonster();
                br.Key = 9;
                br.name = "尸傀女";
                br.type = 0;
                br.fixedList = XmlHelp.XmlToIntArr1("57", '_');
                br.mobsNumGL = XmlHelp.XmlToIntArr1 ("20_40_40", '_');
                br.mobsType = XmlHelp.XmlToIntArr1("57_56", '_');
                br.mobsGL = XmlHelp.XmlToIntArr1("70_30", '_');
                br.taoPaoGl = 50;
                MapMonsterDic.Add(9,br);
            }
            {
                // This block takes its key from djNum instead of a literal. The entry's key is
                // therefore whatever djNum holds when the method runs, and it must differ from
                // every literal key added here, or Add will collide.
                MapMonster br=new MapMonster();
                br.Key = djNum;
                br.name = "蟒蛇";
                br.type = 0;
                br.fixedList = XmlHelp.XmlToIntArr1("60", '_');
                br.mobsNumGL = XmlHelp.XmlToIntArr1 ("20_40_40", '_');
                br.mobsType = XmlHelp.XmlToIntArr1("60_61", '_');
                br.mobsGL = XmlHelp.XmlToIntArr1("70_30", '_');
                br.taoPaoGl = 50;
                MapMonsterDic.Add(djNum,br);
            }
            {
                // Mirror of the djNum entry: fixed 61, with mobsType 61_60 under a 70_30 split.
                // Key 18 and key 2001 share this name but carry different lists.
                MapMonster br=new MapMonster();
                br.Key = 11;
                br.name = "鸟身女妖";
                br.type = 0;
                br.fixedList = XmlHelp.XmlToIntArr1("61", '_');
                br.mobsNumGL = XmlHelp.XmlToIntArr1 ("20_40_40", '_');
                br.mobsType = XmlHelp.XmlToIntArr1("61_60", '_');
                br.mobsGL = XmlHelp.XmlToIntArr1("70_30", '_');
                br.taoPaoGl = 50;
                MapMonsterDic.Add(11,br);
            }
            {
                // Single-type entry: fixed 58 with mobsType 58 at weight 100.
                MapMonster br=new MapMonster();
                br.Key = 12;
                br.name = "被魔染的修士";
                br.type = 0;
                br.fixedList = XmlHelp.XmlToIntArr1("58", '_');
                br.mobsNumGL = XmlHelp.XmlToIntArr1 ("20_40_40", '_');
                br.mobsType = XmlHelp.XmlToIntArr1("58", '_');
                br.mobsGL = XmlHelp.XmlToIntArr1("100", '_');
                br.taoPaoGl = 50;
                MapMonsterDic.Add(12,br);
            }
            {
                // Keys 13 and 14 are another mirror pair over types 71 and 72, each putting its
                // own fixed type first under the 70 weight.
                MapMonster br=new MapMonster();
                br.Key = 13;
                br.name = "剧毒沙蝎";
                br.type = 0;
                br.fixedList = XmlHelp.XmlToIntArr1("71", '_');
                br.mobsNumGL = XmlHelp.XmlToIntArr1 ("20_40_40", '_');
                br.mobsType = XmlHelp.XmlToIntArr1("71_72", '_');
                br.mobsGL = XmlHelp.XmlToIntArr1("70_30", '_');
                br.taoPaoGl = 50;
                MapMonsterDic.Add(13,br);
            }
            {
                // Mirror of key 13: fixed 72, with mobsType 72_71 at 70_30.
                MapMonster br=new MapMonster();
                br.Key = 14;
                br.name = "亡命沙盗";
                br.type = 0;
                br.fixedList = XmlHelp.XmlToIntArr1("72", '_');
                br.mobsNumGL = XmlHelp.XmlToIntArr1 ("20_40_40", '_');
                br.mobsType = XmlHelp.XmlToIntArr1("72_71", '_');
                br.mobsGL = XmlHelp.XmlToIntArr1("70_30", '_');
                br.taoPaoGl = 50;
                MapMonsterDic.Add(14,br);
            }
            {
                // Single-type entry over 73. Key 26 later lists 73 as its second mobsType.
                MapMonster br=new MapMonster();
                br.Key = 15;
                br.name = "剑修影子";
                br.type = 0;
                br.fixedList = XmlHelp.XmlToIntArr1("73", '_');
                br.mobsNumGL = XmlHelp.XmlToIntArr1 ("20_40_40", '_');
                br.mobsType = XmlHelp.XmlToIntArr1("73", '_');
                br.mobsGL = XmlHelp.XmlToIntArr1("100", '_');
                br.taoPaoGl = 50;
                MapMonsterDic.Add(15,br);
            }
            {
                // Keys 16 and 17 mirror each other over types 74 and 75 with a 70_30 split.
                MapMonster br=new MapMonster();
                br.Key = 16;
                br.name = "三首魔狼";
                br.type = 0;
                br.fixedList = XmlHelp.XmlToIntArr1("74", '_');
                br.mobsNumGL = XmlHelp.XmlToIntArr1 ("20_40_40", '_');
                br.mobsType = XmlHelp.XmlToIntArr1("74_75", '_');
                br.mobsGL = XmlHelp.XmlToIntArr1("70_30", '_');
                br.taoPaoGl = 50;
                MapMonsterDic.Add(16,br);
            }
            {
                // Mirror of key 16: fixed 75, with mobsType 75_74. Key 47 lists 75 as its only
                // mobsType.
                MapMonster br=new MapMonster();
                br.Key = 17;
                br.name = "血色魔影";
                br.type = 0;
                br.fixedList = XmlHelp.XmlToIntArr1("75", '_');
                br.mobsNumGL = XmlHelp.XmlToIntArr1 ("20_40_40", '_');
                br.mobsType = XmlHelp.XmlToIntArr1("75_74", '_');
                br.mobsGL = XmlHelp.XmlToIntArr1("70_30", '_');
                br.taoPaoGl = 50;
                MapMonsterDic.Add(17,br);
            }
            {
                // From here the blocks use an object initializer and a local key instead of
                // assigning br's fields one by one. The stored record is the same either way. The
                // Key property is still a separate literal, so key and Key must be edited
                // together. Key 2001 repeats this entry's values.
                int key = 18;
                // The record is built inline as the Add argument, so no local reference to it is
                // kept after this statement.
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 18,
                    name = "鸟身女妖",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("61", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0_0_100", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("61", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("100", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Single-type entry over 70. Keys 27, 43 and 44 also draw mobsType 70.
                int key = 19;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 19,
                    name = "魔化修士",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("70", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("20_40_40", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("70", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("100", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // First use of the 0_30_70 mobsNumGL row, which leaves the first slot at zero and
                // gives most weight to the third (30 + 70 = 100). mobsType pairs 86 with 9 at
                // 70_30.
                int key = 20;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 20,
                    name = "凶恶强盗",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("86", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0_30_70", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("86_9", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("70_30", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Single-type entry over 87 with the 0_30_70 count row.
                int key = 21;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 21,
                    name = "叛宗修士",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("87", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0_30_70", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("87", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("100", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // mobsNumGL is the single value "0", and mobsType and mobsGL are not set, so they
                // keep MapMonster's defaults. Entries built this way carry only their fixedList.
                // Many later entries use the same short form.
                int key = 22;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 22,
                    name = "莫听澜",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("85", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Short form with fixed 45 only. Key 1045 repeats these values under another key.
                int key = 23;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 23,
                    name = "道衍",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("45", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Pairs its own fixed 88 with 71 (key 13's fixed) at an even 50_50 split over a
                // 0_30_70 count row.
                int key = 24;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 24,
                    name = "剧毒沙蝎首领",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("88", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0_30_70", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("88_71", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("50_50", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // fixedList is 89, but mobsType is 88, the fixed value of key 24, so this entry's
                // extra types differ from its own fixed one.
                int key = 25;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 25,
                    name = "养毒人",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("89", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0_30_70", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("88", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("100", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Pairs fixed 95 with 73 at 50_50. Keys 41, 20091 and 20092 share this name but
                // use the short "0" form.
                int key = 26;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 26,
                    name = "剑修魔影",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("95", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0_30_70", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("95_73", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("50_50", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Pairs fixed 96 with 70 at 50_50 over a 0_30_70 count row.
                int key = 27;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 27,
                    name = "六欲魔者",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("96", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0_30_70", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("96_70", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("50_50", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // The only three-type row in this method. mobsType 93_56_57 lines up with mobsGL
                // 50_25_25, which sums to 100 (50 + 25 + 25), giving 93 half the weight and each
                // of 56 and 57 a quarter.
                int key = 28;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 28,
                    name = "姹阴尸傀",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("93", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0_30_70", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("93_56_57", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("50_25_25", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Pairs fixed 97 with 61 at 50_50 over a 0_30_70 count row.
                int key = 29;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 29,
                    name = "鹰身女妖",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("97", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0_30_70", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("97_61", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("50_50", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Keys 30, 31 and 32 are single-type entries over 90, 91 and 92 in turn, each with
                // the 0_30_70 count row. Keys 10017 and 10018 reuse 90 and 91 with a 0_50_50 row.
                int key = 30;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 30,
                    name = "叛道者1",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("90", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0_30_70", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("90", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("100", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Same layout as key 30, over 91.
                int key = 31;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 31,
                    name = "叛道者2",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("91", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0_30_70", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("91", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("100", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Same layout as key 30, over 92.
                int key = 32;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 32,
                    name = "叛道者3",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("92", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0_30_70", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("92", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("100", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // fixedList is 94, but the only mobsType is 93, the fixed value of key 28.
                int key = 33;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 33,
                    name = "驭傀者",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("94", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0_30_70", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("93", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("100", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Short form: fixed 84 with a "0" count row and no extra-type fields.
                int key = 34;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 34,
                    name = "天执事",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("84", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Short form over 101. Key 2002 repeats these values.
                int key = 35;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 35,
                    name = "疯剑魂",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("101", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Short form over 76. Key 44 shares this name and fixed value but adds a 20_40_40
                // row with mobsType 70.
                int key = 36;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 36,
                    name = "不知名魔门男弟子甲",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("76", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Short form over 55. Keys 2003 and 2004 repeat these values, while keys 1055 and
                // 7 use 55 inside the two-value list 54_55.
                int key = 37;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 37,
                    name = "魔修男",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("55", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Single-type entry over 100 with the 20_40_40 count row. Keys 2005 and 2006
                // repeat these values.
                int key = 38;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 38,
                    name = "正道人士",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("100", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("20_40_40", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("100", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("100", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Single-type entry over 39. Key 2007 shares the name but uses the three-value
                // fixedList 39_40_41 in short form.
                int key = 39;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 39,
                    name = "黄伯",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("39", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("20_40_40", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("39", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("100", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Short form over 16. Keys 20081 and 20082 repeat these values.
                int key = 40;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 40,
                    name = "王思铭",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("16", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Same name as key 26, but short form: fixed 95 with no extra-type fields. Keys
                // 20091 and 20092 repeat this entry.
                int key = 41;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 41,
                    name = "剑修魔影",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("95", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Field-for-field copy of key 4 under a four-digit key. The two records are
                // separate objects, so a change to one entry's lists needs the same change to the
                // other if they are meant to stay identical.
                int key = 1008;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 1008,
                    name = "大聪明",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("8", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0_0_100", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("9", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("100", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Field-for-field copy of key 23 in short form.
                int key = 1045;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 1045,
                    name = "道衍",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("45", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Same lists as key 7 except that mobsNumGL is 0_0_100, which moves all count
                // weight from the middle slot to the third. Key 1055 differs from this entry only
                // in its name.
                int key = 1054;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 1054,
                    name = "魔修女",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("54_55", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0_0_100", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("56_57", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("50_50", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Identical lists to key 1054, stored under its own key.
                int key = 1055;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 1055,
                    name = "魔修男",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("54_55", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0_0_100", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("56_57", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("50_50", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Same values as key 18: fixed 61, 0_0_100 count row, and mobsType 61 at 100.
                int key = 2001;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 2001,
                    name = "鸟身女妖",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("61", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0_0_100", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("61", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("100", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Same values as key 35, short form over 101.
                int key = 2002;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 2002,
                    name = "疯剑魂",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("101", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Keys 2003 and 2004 hold identical short-form records over 55, matching key 37.
                int key = 2003;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 2003,
                    name = "魔修男",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("55", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Identical to key 2003, under the next key.
                int key = 2004;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 2004,
                    name = "魔修男",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("55", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Keys 2005 and 2006 repeat key 38's values over 100 with the 20_40_40 row.
                int key = 2005;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 2005,
                    name = "正道人士",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("100", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("20_40_40", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("100", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("100", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Identical to key 2005, under the next key.
                int key = 2006;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 2006,
                    name = "正道人士",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("100", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("20_40_40", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("100", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("100", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // fixedList carries three distinct values, 39_40_41, with the short "0" count row
                // and no extra-type fields.
                int key = 2007;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 2007,
                    name = "黄伯",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("39_40_41", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Five-digit key holding the same short-form record as key 40. Key 20082 is
                // identical.
                int key = 20081;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 20081,
                    name = "王思铭",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("16", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Identical to key 20081, under the next key.
                int key = 20082;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 20082,
                    name = "王思铭",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("16", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Five-digit key holding the same short-form record as key 41. Key 20092 is
                // identical.
                int key = 20091;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 20091,
                    name = "剑修魔影",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("95", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Identical to key 20091, under the next key.
                int key = 20092;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 20092,
                    name = "剑修魔影",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("95", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Numbering resumes at 42 after the 2000s and 20000s keys. Lookups go by key, not
                // position. Single-type entry over 59 with the 20_40_40 row.
                int key = 42;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 42,
                    name = "被控制的长工",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("59", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("20_40_40", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("59", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("100", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // fixedList 77 with mobsType 70, so the extra type differs from the fixed one. Key
                // 44 has the same lists apart from its fixed 76.
                int key = 43;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 43,
                    name = "不知名魔门女弟子乙",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("77", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("20_40_40", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("70", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("100", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Same name and fixed value as key 36, but with a 20_40_40 count row and mobsType
                // 70, where key 36 uses the short form.
                int key = 44;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 44,
                    name = "不知名魔门男弟子甲",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("76", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("20_40_40", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("70", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("100", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Fixed 104 with all count weight in the third slot and mobsType 61. Key 10002
                // shares the name and puts 104 first in a four-value fixedList.
                int key = 45;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 45,
                    name = "瘴水鲇妖",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("104", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0_0_100", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("61", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("100", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Fixed 105 with a 0_0_100 row and mobsType 88. Key 10013 shares the name but
                // lists 105 as its own mobsType.
                int key = 46;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 46,
                    name = "铜将军",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("105", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0_0_100", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("88", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("100", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Fixed 78 with a 0_0_100 row and mobsType 75, key 17's fixed value.
                int key = 47;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 47,
                    name = "血魔（剪影）",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("78", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0_0_100", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("75", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("100", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Single-type entry over 233 with the 20_40_40 row, the last entry before the
                // 10001–10045 group.
                int key = 48;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 48,
                    name = "魔修",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("233", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("20_40_40", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("233", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("100", '_'),
                    taoPaoGl = 50,
                });

            }
            {
                // Start of the 10001–10045 group, in which taoPaoGl is 0. The four-value fixedList
                // repeats 60 three times after a leading 204, so duplicates in fixedList are
                // allowed and kept in order. The count row is "0", with no extra-type fields.
                int key = 10001;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10001,
                    name = "五色毒虬",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("204_60_60_60", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Same shape as key 10001: leading 104 followed by three 60s, and taoPaoGl 0.
                int key = 10002;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10002,
                    name = "瘴水鲇妖",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("104_60_60_60", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Same shape: leading 89 followed by three 60s.
                int key = 10003;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10003,
                    name = "养毒人",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("89_60_60_60", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Sets the 0_50_50 count row, which splits count weight evenly between the second
                // and third slots (50 + 50 = 100), together with mobsType 60. No mobsGL line is
                // written here.
                int key = 10004;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10004,
                    name = "蟒蛇",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("60", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0_50_50", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("60", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Leading 95 followed by three 57s, short form with taoPaoGl 0.
                int key = 10005;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10005,
                    name = "剑修魔影",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("95_57_57_57", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // The tail values are mixed, 56_57_57, rather than one value repeated three times.
                int key = 10006;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10006,
                    name = "驭傀者",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("94_56_57_57", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Leading 93 followed by three 56s, short form.
                int key = 10007;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10007,
                    name = "姹阴尸傀",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("93_56_56_56", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Keys 10008 and 10009 mirror each other over 56 and 57 with a 0_50_50 count row.
                // Here 56 lines up with 75 and 57 with 25 (75 + 25 = 100).
                int key = 10008;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10008,
                    name = "尸傀男",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("56", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0_50_50", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("56_57", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("75_25", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Mirror of key 10008: mobsType keeps the order 56_57, and the weights flip to
                // 25_75, so 57 gets the larger share.
                int key = 10009;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10009,
                    name = "尸傀女",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("57", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0_50_50", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("56_57", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("25_75", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // No mobsNumGL, mobsType or mobsGL is set, so all three keep MapMonster's defaults
                // rather than the "0" row used by the short-form entries. Keys 10010–10012 share
                // the 105 tail.
                int key = 10010;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10010,
                    name = "菇岩怪蛙",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("106_105_105_105", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Same shape as key 10010: leading 108 over a 105 tail, with no count row.
                int key = 10011;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10011,
                    name = "千年树妖",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("108_105_105_105", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Same shape: leading 107 over a 105 tail, with no count row.
                int key = 10012;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10012,
                    name = "花语魅灵",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("107_105_105_105", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Single-type entry whose fixed and mobsType value, 105, is the tail repeated in
                // keys 10010–10012, with a 0_50_50 count row.
                int key = 10013;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10013,
                    name = "铜将军",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("105", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0_50_50", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("105", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("100", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Keys 10014–10016 put a leading value over a tail drawn from 90 and 91, shifting
                // from 90_90_90 here to 90_90_91 and then 90_91_91. Each keeps the "0" count row.
                int key = 10014;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10014,
                    name = "邪教布引",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("205_90_90_90", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Tail 90_90_91: one 91 in place of the last 90.
                int key = 10015;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10015,
                    name = "邪教道师",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("208_90_90_91", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Tail 90_91_91: two 91s after one 90.
                int key = 10016;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10016,
                    name = "邪教助祭",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("212_90_91_91", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Keys 10017 and 10018 mirror each other over 90 and 91 with the 0_50_50 row. Here
                // 90 lines up with 75.
                int key = 10017;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10017,
                    name = "叛道者1",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("90", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0_50_50", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("90_91", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("75_25", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Mirror of key 10017: the same mobsType order with weights 25_75, so 91 gets the
                // larger share.
                int key = 10018;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10018,
                    name = "叛道者2",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("91", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0_50_50", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("90_91", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("25_75", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Keys 10019–10021 share a 216 tail with no count row set. Key 10022 then lists
                // 216 as both its fixed value and its only mobsType.
                int key = 10019;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10019,
                    name = "三首恶蛟",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("206_216_216_216", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Leading 209 over the 216 tail, with no count row.
                int key = 10020;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10020,
                    name = "碧苍方丈",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("209_216_216_216", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Leading 213 over the 216 tail, with no count row.
                int key = 10021;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10021,
                    name = "海道人",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("213_216_216_216", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Single-type entry over 216 with the 0_50_50 row and weight 100.
                int key = 10022;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10022,
                    name = "水猴僧",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("216", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0_50_50", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("216", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("100", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Keys 10023–10025 share a 217 tail with no count row set. Key 10026 lists 217
                // alone.
                int key = 10023;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10023,
                    name = "弃誓探幽人",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("207_217_217_217", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Leading 210 over the 217 tail.
                int key = 10024;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10024,
                    name = "九衰仙魃",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("210_217_217_217", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Leading 214 over the 217 tail.
                int key = 10025;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10025,
                    name = "恶业之主",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("214_217_217_217", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Single-type entry over 217 with the 0_50_50 row.
                int key = 10026;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10026,
                    name = "凶傀",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("217", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0_50_50", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("217", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("100", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Keys 10027–10029 share a 218 tail. The leading 96 is also key 27's fixed value.
                int key = 10027;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10027,
                    name = "六欲魔师",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("96_218_218_218", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Leading 211 over the 218 tail, with no count row.
                int key = 10028;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10028,
                    name = "神荒冰凤",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("211_218_218_218", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Leading 215 over the 218 tail, with no count row.
                int key = 10029;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10029,
                    name = "天道残魂",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("215_218_218_218", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Single-type entry over 218 with the 0_50_50 row.
                int key = 10030;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10030,
                    name = "冰妖",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("218", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0_50_50", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("218", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("100", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Keys 10031 and 10032 share a 229 tail with no count row. Key 10033 lists 229
                // alone.
                int key = 10031;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10031,
                    name = "黄阶道卫",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("232_229_229_229", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Leading 222 over the 229 tail.
                int key = 10032;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10032,
                    name = "赵忧尘",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("222_229_229_229", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Single-type entry over 229 with the 0_50_50 row.
                int key = 10033;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10033,
                    name = "不知名散修",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("229", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0_50_50", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("229", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("100", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Keys 10034–10036 share a 230 tail. Key 10037 lists 230 alone.
                int key = 10034;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10034,
                    name = "绝贪",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("219_230_230_230", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Leading 223 over the 230 tail.
                int key = 10035;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10035,
                    name = "戒嗔",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("223_230_230_230", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Leading 226 over the 230 tail.
                int key = 10036;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10036,
                    name = "离痴",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("226_230_230_230", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Single-type entry over 230 with the 0_50_50 row.
                int key = 10037;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10037,
                    name = "静思知客",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("230", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0_50_50", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("230", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("100", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Keys 10038–10040 share a 103 tail. Key 10041 lists 103 alone.
                int key = 10038;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10038,
                    name = "六翅霜蜈",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("220_103_103_103", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Leading 224 over the 103 tail.
                int key = 10039;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10039,
                    name = "石面邪狐",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("224_103_103_103", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Leading 227 over the 103 tail.
                int key = 10040;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10040,
                    name = "海龙疯魂",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("227_103_103_103", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Single-type entry over 103 with the 0_50_50 row. Key 10045 shares this name but
                // uses 231.
                int key = 10041;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10041,
                    name = "邪眼狼蛛",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("103", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0_50_50", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("103", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("100", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Keys 10042–10044 share a 231 tail. Key 10045 lists 231 alone.
                int key = 10042;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10042,
                    name = "落霞子",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("221_231_231_231", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Leading 225 over the 231 tail.
                int key = 10043;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10043,
                    name = "迷道者",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("225_231_231_231", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Leading 228 over the 231 tail.
                int key = 10044;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10044,
                    name = "无相天魔王",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("228_231_231_231", '_'),
                    taoPaoGl = 0,
                });

            }
            {
                // Last entry: a single type over 231 with the 0_50_50 row. Despite the shared
                // name, its values differ from key 10041's 103.
                int key = 10045;
                MapMonsterDic.Add(key, new MapMonster()
                {
                    Key = 10045,
                    name = "邪眼狼蛛",
                    type = 0,
                    fixedList = XmlHelp.XmlToIntArr1("231", '_'),
                    mobsNumGL = XmlHelp.XmlToIntArr1("0_50_50", '_'),
                    mobsType = XmlHelp.XmlToIntArr1("231", '_'),
                    mobsGL = XmlHelp.XmlToIntArr1("100", '_'),
                    taoPaoGl = 0,
                });

            }
            // Runs once, after the last Add, so it is reached only if no earlier Add threw. It
            // does not report how many entries were loaded.
            DebugTest.Print("加载配置MapMonster");
        }
    }
}
