/*
 * Fills LotDrawVoDic with the fixed table of fortune entries for ten groups, type 0 through 9,
 * each group holding at least one entry for every level 0 to 5. Each entry pairs a numeric effect
 * code with its verse and description text. The code names only the kind of effect. The size and
 * direction of the effect appear only in the description, so one code can stand for a bonus at one
 * level and a penalty at another. The method only adds entries and prints a log line once every
 * Add has returned, so the table is complete only after it has run.
 */
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;

namespace HotFix_XXGame.models
{
 public partial   class ConfigModel:  MVCSModel
    {
        #region 1.转运符
        /// <summary>
        /// 加载转运符
        /// </summary>
        public void InitData_LotDrawVo()
        {
            // Key 1 opens type 0 (recruiting disciples away). Keys are not computed from type and
            // level: the groups start at 1, 13, 28, 39, 57, 76, 104, 116, 128 and 140, so lookups
            // must use the keys exactly as written here.
            LotDrawVoDic.Add(
                1, new LotDrawVo()
                {
                    Key = 1,
                    type = 0,
                    lv = 0,
                    word = "【贪狼入庙左辅照命】化蝶意，梦中归。破镜圆，三世相随",
                    effecttype = 10000,
                    description = "策反弟子时，吸引力增加50%",
                }
                );
            // Code 10001 covers attraction toward opposite-sex disciples. Key 5 reuses it for a
            // 50% drop, so the code alone does not say whether the effect helps or hurts.
            LotDrawVoDic.Add(
                2, new LotDrawVo()
                {
                    Key = 2,
                    type = 0,
                    lv = 1,
                    word = "【红鸾坐旺】鸾凤配，鸳鸯鸣，道是无晴却有晴",
                    effecttype = 10001,
                    description = "策反异性弟子时，吸引力增加50%",
                }
                );
            // Level 2 of type 0 has blank verse and description and effect code 0, unlike the
            // non-zero codes every other entry in this group uses.
            LotDrawVoDic.Add(
                3, new LotDrawVo()
                {
                    Key = 3,
                    type = 0,
                    lv = 2,
                    word = "",
                    effecttype = 0,
                    description = "",
                }
                );

            // Code 10002, for same-sex disciples, appears only here in this group. The level-3
            // bonus is 30%, smaller than the 50% at levels 0 and 1.
            LotDrawVoDic.Add(
                4, new LotDrawVo()
                {
                    Key = 4,
                    type = 0,
                    lv = 3,
                    word = "【喜神平闲】红尘事，情人结，不过悲欢离合",
                    effecttype = 10002,
                    description = "策反同性弟子时，吸引力增加30%",
                }

                );
            // Same code as key 2 but the description says a decrease. Levels 4 and 5 of this group
            // carry penalties and levels 0 to 3 carry bonuses or nothing.
            LotDrawVoDic.Add(
                5, new LotDrawVo()
                {
                    Key = 5,
                    type = 0,
                    lv = 4,
                    word = "【咸池落煞】大梦初醒，情缘已尽",
                    effecttype = 10001,
                    description = "策反异性弟子时，吸引力下降50%",
                }


                );
            // Level 5 mirrors key 1: both use code 10000 and 50%, but this one lowers attraction
            // instead of raising it.
            LotDrawVoDic.Add(
                6, new LotDrawVo()
                {
                    Key = 6,
                    type = 0,
                    lv = 5,
                    word = "【贪狼落陷，地劫加煞】最是人间留不住，朱颜辞镜花辞树",
                    effecttype = 10000,
                    description = "策反弟子时，吸引力下降50%",
                }


                );
            //2
            LotDrawVoDic.Add(
                13, new LotDrawVo()
                {
                    Key = 13,
                    type = 1,
                    lv = 0,
                    word = "【武曲入庙 禄存照命】",
                    effecttype = 20000,
                    description = "战斗和探索中灵石掉落增加100%",
                }
                );
            // Type 1 deals with spirit-stone drops and top-tier gear chances. Keys 14 and 15 share
            // type 1, level 1 and the verse, so a level can hold several entries, one per effect
            // code.
            LotDrawVoDic.Add(
                14, new LotDrawVo()
                {
                    Key = 14,
                    type = 1,
                    lv = 1,
                    word = "【天贵坐旺】",
                    effecttype = 20000,
                    description = "战斗和探索中灵石掉落增加50%",
                }
                );
            // Code 20001 is the top-tier equipment chance. At level 1 it moves by the same 50% as
            // the stone drop in key 14.
            LotDrawVoDic.Add(
                15, new LotDrawVo()
                {
                    Key = 15,
                    type = 1,
                    lv = 1,
                    word = "【天贵坐旺】",
                    effecttype = 20001,
                    description = "战斗和探索中可获取最高阶装备概率增加50%",
                }
                );
            // Blank level-2 entry for type 1, with effect code 0 and empty text.
            LotDrawVoDic.Add(
                16, new LotDrawVo()
                {
                    Key = 16,
                    type = 1,
                    lv = 2,
                    word = "",
                    effecttype = 0,
                    description = "",
                }
                );

            // Level 3 repeats the level-1 pair (codes 20000 and 20001) at 20% instead of 50%.
            LotDrawVoDic.Add(
                17, new LotDrawVo()
                {
                    Key = 17,
                    type = 1,
                    lv = 3,
                    word = "【小耗平闲】",
                    effecttype = 20000,
                    description = "战斗和探索中灵石掉落增加20%",
                }

                );
            // Second level-3 entry. Its verse is the same as key 17's, so the verse is shared per
            // level and the code tells the two entries apart.
            LotDrawVoDic.Add(
                18, new LotDrawVo()
                {
                    Key = 18,
                    type = 1,
                    lv = 3,
                    word = "【小耗平闲】",
                    effecttype = 20001,
                    description = "战斗和探索中可获取最高阶装备概率增加20%",
                }

                );
            // Level 4 turns both type-1 codes into 50% reductions: stone drops here and gear
            // chance in key 20.
            LotDrawVoDic.Add(
                19, new LotDrawVo()
                {
                    Key = 19,
                    type = 1,
                    lv = 4,
                    word = "【亡神横空】",
                    effecttype = 20000,
                    description = "战斗和探索中灵石掉落降低50%",
                }

                );
            // Pairs with key 19. The indentation differs from its neighbours, but the fields
            // follow the same pattern.
            LotDrawVoDic.Add(
               20, new LotDrawVo()
               {
                   Key = 20,
                   type = 1,
                   lv = 4,
                   word = "【亡神横空】",
                   effecttype = 20001,
                   description = "战斗和探索中可获取最高阶装备概率降低50%",
               }

               );
            // Level 5 has only code 20000, and its description removes stone drops entirely rather
            // than giving a percentage. Code 20001 has no level-5 entry.
            LotDrawVoDic.Add(
                21, new LotDrawVo()
                {
                    Key = 21,
                    type = 1,
                    lv = 5,
                    word = "【武曲落陷 地空锯宫】",
                    effecttype = 20000,
                    description = "战斗和探索中无法获得灵石掉落",
                }


                );
            //3
            LotDrawVoDic.Add(
                28, new LotDrawVo()
                {
                    Key = 28,
                    type = 2,
                    lv = 0,
                    word = "【太阴降辉 聚宝引珍】",
                    effecttype = 30000,
                    description = "购买物品打5折（限3件），售卖物品价格翻倍",
                }
                );
            // Type 2 covers trading and gifted draws. Level 0 holds two entries, and this one uses
            // code 30001 for a gift of ten high-grade draws instead of a percentage.
            LotDrawVoDic.Add(
                29, new LotDrawVo()
                {
                    Key = 29,
                    type = 2,
                    lv = 0,
                    word = "【太阴降辉 聚宝引珍】",
                    effecttype = 30001,
                    description = "赠送功体功法高级抽取10连抽",
                }
                );

            // Type 2 gives each discount tier its own code (30000, 30002, 30004) instead of
            // reusing one code at different strengths, unlike types 0, 1, 3, 4, 5 and 6.
            LotDrawVoDic.Add(
                30, new LotDrawVo()
                {
                    Key = 30,
                    type = 2,
                    lv = 1,
                    word = "【文曲坐旺】",
                    effecttype = 30002,
                    description = "购买物品打8折（限3件），售卖物品价格增加50%",
                }

                );
            // Level 1 also gives ten draws, but under a separate code, 30003, for the low-grade
            // pool rather than the high-grade one in key 29.
            LotDrawVoDic.Add(
               31, new LotDrawVo()
               {
                   Key = 31,
                   type = 2,
                   lv = 1,
                   word = "【文曲坐旺】",
                   effecttype = 30003,
                   description = "赠送功体功法低级抽取10连抽",
               }

               );
            // Blank level-2 entry for type 2.
            LotDrawVoDic.Add(
                32, new LotDrawVo()
                {
                    Key = 32,
                    type = 2,
                    lv = 2,
                    word = "",
                    effecttype = 0,
                    description = "",
                }
                );

            // Level 3 is the weakest discount tier: 10% off, limited to three items, and selling
            // prices raised by 30%, under code 30004.
            LotDrawVoDic.Add(
                33, new LotDrawVo()
                {
                    Key = 33,
                    type = 2,
                    lv = 3,
                    word = "【龙池平闲】",
                    effecttype = 30004,
                    description = "购买物品打9折（限3件），售卖物品价格增加30%",
                }

                );
            // Type 2 has blank entries at both levels 4 and 5, so this group has no penalty
            // entries.
            LotDrawVoDic.Add(
                34, new LotDrawVo()
                {
                    Key = 34,
                    type = 2,
                    lv = 4,
                    word = "",
                    effecttype = 0,
                    description = "",
                }

                );
            // Last type-2 entry is also blank, with effect code 0.
            LotDrawVoDic.Add(
                35, new LotDrawVo()
                {
                    Key = 35,
                    type = 2,
                    lv = 5,
                    word = "",
                    effecttype = 0,
                    description = "",
                }


                );
            //4
            LotDrawVoDic.Add(
                39, new LotDrawVo()
                {
                    Key = 39,
                    type = 3,
                    lv = 0,
                    word = "【天府开物 万象俱新】",
                    effecttype = 40000,
                    description = "所有生产线资源产出速度增加30%",
                }
                );
            // Type 3 covers production and refining. Level 0 has three entries with codes 40000,
            // 40001 and 40002, and this one raises refining speed by 50%.
            LotDrawVoDic.Add(
                40, new LotDrawVo()
                {
                    Key = 40,
                    type = 3,
                    lv = 0,
                    word = "【天府开物 万象俱新】",
                    effecttype = 40001,
                    description = "所有物品的炼制速度增加50%",
                }
                );
            // Code 40002 is refining success rate. At level 0 it is raised by 50%.
            LotDrawVoDic.Add(
                41, new LotDrawVo()
                {
                    Key = 41,
                    type = 3,
                    lv = 0,
                    word = "【天府开物 万象俱新】",
                    effecttype = 40002,
                    description = "所有物品的炼制成功率增加50%",
                }
                );

            // Code 40003 boosts one resource picked at random, as the bracket in the description
            // says. It sits beside the all-line code 40000 used at levels 0 and 5.
            LotDrawVoDic.Add(
                42, new LotDrawVo()
                {
                    Key = 42,
                    type = 3,
                    lv = 1,
                    word = "【天厨坐旺 右弼借星】",
                    effecttype = 40003,
                    description = "（随机1种资源）产出速度增加50%",
                }

                );
            // Code 40001 again, now 25%, which is half its level-0 value of 50% in key 40.
            LotDrawVoDic.Add(
               43, new LotDrawVo()
               {
                   Key = 43,
                   type = 3,
                   lv = 1,
                   word = "【天厨坐旺 右弼借星】",
                   effecttype = 40001,
                   description = "所有物品的炼制速度增加25%",
               }

               );
            // Refining success rate at level 1 is 25%, also half of key 41's 50%.
            LotDrawVoDic.Add(
               44, new LotDrawVo()
               {
                   Key = 44,
                   type = 3,
                   lv = 1,
                   word = "【天厨坐旺 右弼借星】",
                   effecttype = 40002,
                   description = "所有物品的炼制成功率增加25%",
               }
               );

            // Blank level-2 entry for type 3.
            LotDrawVoDic.Add(
                45, new LotDrawVo()
                {
                    Key = 45,
                    type = 3,
                    lv = 2,
                    word = "",
                    effecttype = 0,
                    description = "",
                }
                );

            // Level 3 returns to the random-resource code 40003, at 20%.
            LotDrawVoDic.Add(
                46, new LotDrawVo()
                {
                    Key = 46,
                    type = 3,
                    lv = 3,
                    word = "【天德平闲】",
                    effecttype = 40003,
                    description = "（随机1种资源）产出速度增加20%",
                }

                );
            // At level 3 refining speed is up only 10%, so code 40001 steps down 50%, 25%, 10%
            // across levels 0, 1 and 3.
            LotDrawVoDic.Add(
               47, new LotDrawVo()
               {
                   Key = 47,
                   type = 3,
                   lv = 3,
                   word = "【天德平闲】",
                   effecttype = 40001,
                   description = "所有物品的炼制速度增加10%",
               }
               );
            // Level-3 success rate also steps down to 10%, matching the speed step in key 47.
            LotDrawVoDic.Add(
              48, new LotDrawVo()
              {
                  Key = 48,
                  type = 3,
                  lv = 3,
                  word = "【天德平闲】",
                  effecttype = 40002,
                  description = "所有物品的炼制成功率增加10%",
              }
              );

            // Level 4 is a single entry: the random-resource code falls by 50%.
            LotDrawVoDic.Add(
                49, new LotDrawVo()
                {
                    Key = 49,
                    type = 3,
                    lv = 4,
                    word = "【大耗将至】",
                    effecttype = 40003,
                    description = "（随机1种资源）产出速度降低50%",
                }

                );
            // Level 5 uses code 40000, the all-line production rate from key 39, as a 30%
            // reduction. The bonus and the penalty in this group are the same size.
            LotDrawVoDic.Add(
                50, new LotDrawVo()
                {
                    Key = 50,
                    type = 3,
                    lv = 5,
                    word = "【天府落陷 火星横空】",
                    effecttype =40000,
                    description = "所有生产线资源产出速度降低30%",
                }

                );
            //5
            LotDrawVoDic.Add(
                57, new LotDrawVo()
                {
                    Key = 57,
                    type = 4,
                    lv = 0,
                    word = "【天官赐福 百无禁忌】",
                    effecttype = 50000,
                    description = "探索移动速度增加50%",
                }
                );
            // Type 4 covers exploration. Level 0 entries use 50000 for movement speed and 50001
            // for stamina cost. Here stamina cost drops by 50%.
            LotDrawVoDic.Add(
                58, new LotDrawVo()
                {
                    Key = 58,
                    type = 4,
                    lv = 0,
                    word = "【天官赐福 百无禁忌】",
                    effecttype = 50001,
                    description = "体力消耗降低50%",
                }
                );
            // Code 50002 is spirit-sense cost. Its size follows the stamina code at every level of
            // this group.
            LotDrawVoDic.Add(
                59, new LotDrawVo()
                {
                    Key = 59,
                    type = 4,
                    lv = 0,
                    word = "【天官赐福 百无禁忌】",
                    effecttype = 50002,
                    description = "神识消耗降低50%",
                }
                );

            // Level 1 has the same three codes as level 0 with every value at 30%.
            LotDrawVoDic.Add(
                60, new LotDrawVo()
                {
                    Key = 60,
                    type = 4,
                    lv = 1,
                    word = "【巨门入庙 天马扶拱】",
                    effecttype = 50000,
                    description = "探索移动速度增加30%",
                }

                );
            // A lower stamina cost is the favourable direction, so the "降低" wording here is a
            // bonus, not a penalty.
            LotDrawVoDic.Add(
              61, new LotDrawVo()
              {
                  Key = 61,
                  type = 4,
                  lv = 1,
                  word = "【巨门入庙 天马扶拱】",
                  effecttype = 50001,
                  description = "体力消耗降低30%",
              }

              );
            // Third level-1 entry, spirit-sense cost down 30%.
            LotDrawVoDic.Add(
              62, new LotDrawVo()
              {
                  Key = 62,
                  type = 4,
                  lv = 1,
                  word = "【巨门入庙 天马扶拱】",
                  effecttype = 50002,
                  description = "神识消耗降低30%",
              }

              );

            // Blank level-2 entry for type 4.
            LotDrawVoDic.Add(
                63, new LotDrawVo()
                {
                    Key = 63,
                    type = 4,
                    lv = 2,
                    word = "",
                    effecttype = 0,
                    description = "",
                }
                );

            // Level 3 repeats the three exploration codes at 20%, starting with movement speed.
            LotDrawVoDic.Add(
                64, new LotDrawVo()
                {
                    Key = 64,
                    type = 4,
                    lv = 3,
                    word = "【岁驿平闲】",
                    effecttype = 50000,
                    description = "探索移动速度增加20%",
                }

                );
            // Stamina cost down 20% at level 3.
            LotDrawVoDic.Add(
               65, new LotDrawVo()
               {
                   Key = 65,
                   type = 4,
                   lv = 3,
                   word = "【岁驿平闲】",
                   effecttype = 50001,
                   description = "体力消耗降低20%",
               }
               );
            // Spirit-sense cost down 20% at level 3.
            LotDrawVoDic.Add(
              66, new LotDrawVo()
              {
                  Key = 66,
                  type = 4,
                  lv = 3,
                  word = "【岁驿平闲】",
                  effecttype = 50002,
                  description = "神识消耗降低20%",
              }
              );

            // Level 4 has no movement-speed entry. It only raises the two costs, so "增加" here is
            // the unfavourable direction.
            LotDrawVoDic.Add(
                67, new LotDrawVo()
                {
                    Key = 67,
                    type = 4,
                    lv = 4,
                    word = "【天马失辉】",
                    effecttype = 50001,
                    description = "体力消耗增加30%",
                }

                );
            // Spirit-sense cost up 30%, the partner of key 67.
            LotDrawVoDic.Add(
                68, new LotDrawVo()
                {
                    Key = 68,
                    type = 4,
                    lv = 4,
                    word = "【天马失辉】",
                    effecttype = 50002,
                    description = "神识消耗增加30%",
                }
                );
            // Level 5 raises stamina cost by 50%, the mirror of the level-0 reduction in key 58.
            LotDrawVoDic.Add(
                69, new LotDrawVo()
                {
                    Key = 69,
                    type = 4,
                    lv = 5,
                    word = "【巨门化忌 天官隐宫】",
                    effecttype = 50001,
                    description = "体力消耗增加50%",
                }

                );
            // Spirit-sense cost up 50%, closing type 4.
            LotDrawVoDic.Add(
                70, new LotDrawVo()
                {
                    Key = 70,
                    type = 4,
                    lv = 5,
                    word = "【巨门化忌 天官隐宫】",
                    effecttype = 50002,
                    description = "神识消耗增加50%",
                }
                );
            //6
            LotDrawVoDic.Add(
                76, new LotDrawVo()
                {
                    Key = 76,
                    type = 5,
                    lv = 0,
                    word = "【七杀入宫 天刑照命】",
                    effecttype = 60000,
                    description = "战斗中增加所有弟子50%的暴击",
                }
                );
            // Type 5 covers combat stats and has the most entries. Each active level has five,
            // codes 60000 to 60004. This one raises combo chance by 50%.
            LotDrawVoDic.Add(
                77, new LotDrawVo()
                {
                    Key = 77,
                    type = 5,
                    lv = 0,
                    word = "【七杀入宫 天刑照命】",
                    effecttype = 60001,
                    description = "战斗中增加所有弟子50%的连击",
                }
                );
            // Code 60002 is counterattack, 50% at level 0.
            LotDrawVoDic.Add(
                78, new LotDrawVo()
                {
                    Key = 78,
                    type = 5,
                    lv = 0,
                    word = "【七杀入宫 天刑照命】",
                    effecttype =60002,
                    description = "战斗中增加所有弟子50%的反击",
                }
                );
            // Speed (60003) and attack (60004) are smaller than the three chance stats: 20%
            // against 50% at level 0.
            LotDrawVoDic.Add(
                79, new LotDrawVo()
                {
                    Key = 79,
                    type = 5,
                    lv = 0,
                    word = "【七杀入宫 天刑照命】",
                    effecttype = 60003,
                    description = "战斗中增加所有弟子20%的速度",
                }
                );
            // Attack up 20% for all disciples in battle.
            LotDrawVoDic.Add(
                80, new LotDrawVo()
                {
                    Key = 80,
                    type = 5,
                    lv = 0,
                    word = "【七杀入宫 天刑照命】",
                    effecttype = 60004,
                    description = "战斗中增加所有弟子20%的攻击",
                }
                );

            // Level 1 halves every level-0 value: the three chance stats go to 25%, and speed and
            // attack go to 10%.
            LotDrawVoDic.Add(
                81, new LotDrawVo()
                {
                    Key = 81,
                    type = 5,
                    lv = 1,
                    word = "【天刑隐辉 龙德扶拱】",
                    effecttype = 60000,
                    description = "战斗中增加所有弟子25%的暴击",
                }

                );
            // Combo chance up 25% at level 1.
            LotDrawVoDic.Add(
               82, new LotDrawVo()
               {
                   Key = 82,
                   type = 5,
                   lv = 1,
                   word = "【天刑隐辉 龙德扶拱】",
                   effecttype = 60001,
                   description = "战斗中增加所有弟子25%的连击",
               }

               );
            // Counterattack up 25% at level 1.
            LotDrawVoDic.Add(
               83, new LotDrawVo()
               {
                   Key = 83,
                   type = 5,
                   lv = 1,
                   word = "【天刑隐辉 龙德扶拱】",
                   effecttype = 60002,
                   description = "战斗中增加所有弟子25%的反击",
               }

               );
            // Speed up 10% at level 1.
            LotDrawVoDic.Add(
                84, new LotDrawVo()
                {
                    Key = 84,
                    type = 5,
                    lv = 1,
                    word = "【天刑隐辉 龙德扶拱】",
                    effecttype = 60003,
                    description = "战斗中增加所有弟子10%的速度",
                }
                );
            // Attack up 10% at level 1.
            LotDrawVoDic.Add(
                85, new LotDrawVo()
                {
                    Key = 85,
                    type = 5,
                    lv = 1,
                    word = "【天刑隐辉 龙德扶拱】",
                    effecttype = 60004,
                    description = "战斗中增加所有弟子10%的攻击",
                }
                );
            // Type 5 has blank entries at both level 2 and level 3.
            LotDrawVoDic.Add(
                86, new LotDrawVo()
                {
                    Key = 86,
                    type = 5,
                    lv = 2,
                    word = "",
                    effecttype = 0,
                    description = "",
                }
                );
            // Second blank entry in type 5, with effect code 0 and empty text.
            LotDrawVoDic.Add(
                87, new LotDrawVo()
                {
                    Key = 87,
                    type = 5,
                    lv = 3,
                    word = "",
                    effecttype = 0,
                    description = "",
                }
                );


            // Level 4 mirrors level 1 as reductions: 25% for the chance stats, 10% for speed and
            // attack, under the same five codes.
            LotDrawVoDic.Add(
                88, new LotDrawVo()
                {
                    Key = 88,
                    type = 5,
                    lv = 4,
                    word = "【天刑失辉 铃星锯宫】",
                    effecttype = 60000,
                    description = "战斗中降低所有弟子25%的暴击",
                }
                );
            // Combo chance down 25% at level 4.
            LotDrawVoDic.Add(
                89, new LotDrawVo()
                {
                    Key = 89,
                    type = 5,
                    lv = 4,
                    word = "【天刑失辉 铃星锯宫】",
                    effecttype = 60001,
                    description = "战斗中降低所有弟子25%的连击",
                }
                );
            // Counterattack down 25% at level 4.
            LotDrawVoDic.Add(
                90, new LotDrawVo()
                {
                    Key = 90,
                    type = 5,
                    lv = 4,
                    word = "【天刑失辉 铃星锯宫】",
                    effecttype = 60002,
                    description = "战斗中降低所有弟子25%的反击",
                }
                );
            // Speed down 10% at level 4.
            LotDrawVoDic.Add(
                91, new LotDrawVo()
                {
                    Key = 91,
                    type = 5,
                    lv = 4,
                    word = "【天刑失辉 铃星锯宫】",
                    effecttype = 60003,
                    description = "战斗中降低所有弟子10%的速度",
                }
                );

            // Attack down 10% at level 4.
            LotDrawVoDic.Add(
                92, new LotDrawVo()
                {
                    Key = 92,
                    type = 5,
                    lv = 4,
                    word = "【天刑失辉 铃星锯宫】",
                    effecttype = 60004,
                    description = "战斗中降低所有弟子10%的攻击",
                }
                );

            // Level 5 mirrors level 0 as reductions: 50% for the chance stats and 20% for speed
            // and attack.
            LotDrawVoDic.Add(
                93, new LotDrawVo()
                {
                    Key = 93,
                    type = 5,
                    lv = 5,
                    word = "【七杀落陷 天刑应劫】",
                    effecttype = 60000,
                    description = "战斗中降低所有弟子50%的暴击",
                }
                );
            // Combo chance down 50% at level 5.
            LotDrawVoDic.Add(
                94, new LotDrawVo()
                {
                    Key = 94,
                    type = 5,
                    lv = 5,
                    word = "【七杀落陷 天刑应劫】",
                    effecttype = 60001,
                    description = "战斗中降低所有弟子50%的连击",
                }
                );
            // Counterattack down 50% at level 5.
            LotDrawVoDic.Add(
                95, new LotDrawVo()
                {
                    Key = 95,
                    type = 5,
                    lv = 5,
                    word = "【七杀落陷 天刑应劫】",
                    effecttype =60002,
                    description = "战斗中降低所有弟子50%的反击",
                }
                );
            // Speed down 20% at level 5.
            LotDrawVoDic.Add(
                96, new LotDrawVo()
                {
                    Key = 96,
                    type = 5,
                    lv = 5,
                    word = "【七杀落陷 天刑应劫】",
                    effecttype = 60003,
                    description = "战斗中降低所有弟子20%的速度",
                }
                );
            // Attack down 20% at level 5, the last type-5 entry.
            LotDrawVoDic.Add(
                97, new LotDrawVo()
                {
                    Key = 97,
                    type = 5,
                    lv = 5,
                    word = "【七杀落陷 天刑应劫】",
                    effecttype = 60004,
                    description = "战斗中降低所有弟子20%的攻击",
                }
                );
            //7
            LotDrawVoDic.Add(
                104, new LotDrawVo()
                {
                    Key = 104,
                    type = 6,
                    lv = 0,
                    word = "【天机隐现 近道之所】",
                    effecttype = 70000,
                    description = "弟子突破几率增加10%",
                }
                );
            // Type 6 covers disciple growth and has one entry per level. Code 70000 is
            // breakthrough chance, 70001 is cultivation speed, and this level-1 entry is larger
            // than the 10% breakthrough gain at level 0.
            LotDrawVoDic.Add(
                105, new LotDrawVo()
                {
                    Key = 105,
                    type = 6,
                    lv = 1,
                    word = "【天巫临照 】",
                    effecttype = 70001,
                    description = "弟子修炼速度增加50%",
                }
                );
            // Blank level-2 entry for type 6.
            LotDrawVoDic.Add(
                106, new LotDrawVo()
                {
                    Key = 106,
                    type = 6,
                    lv = 2,
                    word = "",
                    effecttype = 0,
                    description = "",
                }
                );

            // Cultivation speed up 30% at level 3.
            LotDrawVoDic.Add(
                107, new LotDrawVo()
                {
                    Key = 107,
                    type = 6,
                    lv = 3,
                    word = "【封诰现世】",
                    effecttype = 70001,
                    description = "弟子修炼速度增加30%",
                }

                );
            // Level 4 turns code 70001 into a 50% cultivation slowdown.
            LotDrawVoDic.Add(
                108, new LotDrawVo()
                {
                    Key = 108,
                    type = 6,
                    lv = 4,
                    word = "【岁建失辉】",
                    effecttype = 70001,
                    description = "弟子修炼速度降低50%",
                }

                );
            // Level 5 lowers breakthrough chance by 20%, twice the 10% gain given at level 0 under
            // the same code.
            LotDrawVoDic.Add(
                109, new LotDrawVo()
                {
                    Key = 109,
                    type = 6,
                    lv = 5,
                    word = "【天机流火  封诰乱天】",
                    effecttype = 70000,
                    description = "弟子突破几率降低20%",
                }
                );
            //8
            //死亡：
            LotDrawVoDic.Add(
                116, new LotDrawVo()
                {
                    Key = 116,
                    type = 7,
                    lv = 0,
                    word = "【破军入命 勾陈坐宫】",
                    effecttype = 80000,
                    description = "埋葬弟子会在闻贤楼刷新1位高于其资质的弟子",
                }
                );
            // Type 7 covers death and burial. Each entry here has its own code, 80000 to 80004, so
            // no code is reused at another level. This one keeps luck from falling on death and
            // grants an item at burial.
            LotDrawVoDic.Add(
                117, new LotDrawVo()
                {
                    Key = 117,
                    type = 7,
                    lv = 1,
                    word = "【勾陈临世 擎羊锯宫】",
                    effecttype =80001,
                    description = "死亡不降低气运，埋葬获得道具【引贤令】",
                }
                );
            // Unlike most groups, type 7 fills level 2 with a real effect (code 80002, the luck
            // protection part of key 117 alone) and leaves level 3 blank instead.
            LotDrawVoDic.Add(
                118, new LotDrawVo()
                {
                    Key = 118,
                    type = 7,
                    lv = 2,
                    word = "【截空坐旺】",
                    effecttype = 80002,
                    description = "死亡不降低气运",
                }
                );

            // Blank entry for type 7, placed at level 3 rather than level 2.
            LotDrawVoDic.Add(
                119, new LotDrawVo()
                {
                    Key = 119,
                    type = 7,
                    lv = 3,
                    word = "",
                    effecttype = 0,
                    description = "",
                }

                );
            // Level 4 costs 10 extra sect-luck points when a disciple is revived. The amount is a
            // flat number of points, not a percentage.
            LotDrawVoDic.Add(
                120, new LotDrawVo()
                {
                    Key = 120,
                    type = 7,
                    lv = 4,
                    word = "【吊客临门】",
                    effecttype = 80003,
                    description = "复活弟子门派气运额外降低10点",
                }

                );
            // Level 5 makes a buried disciple become a ghost king, the unfavourable counterpart of
            // the level-0 burial effect in key 116.
            LotDrawVoDic.Add(
                121, new LotDrawVo()
                {
                    Key = 121,
                    type = 7,
                    lv = 5,
                    word = "【破军落陷 凶绝无双】",
                    effecttype = 80004,
                    description = "埋葬弟子会成为祸一方的鬼王",
                }
                );
            //9


            LotDrawVoDic.Add(
                128, new LotDrawVo()
                {
                    Key = 128,
                    type = 8,
                    lv = 0,
                    word = "",
                    effecttype = 0,
                    description = "",
                }
                );
            // Type 8 is blank at every level: keys 128 to 133 all carry effect code 0 and empty
            // text.
            LotDrawVoDic.Add(
                129, new LotDrawVo()
                {
                    Key = 129,
                    type = 8,
                    lv = 1,
                    word = "",
                    effecttype = 0,
                    description = "",
                }
                );
            // Type-8 level 2, blank.
            LotDrawVoDic.Add(
                130, new LotDrawVo()
                {
                    Key = 130,
                    type = 8,
                    lv = 2,
                    word = "",
                    effecttype = 0,
                    description = "",
                }
                );
            // Type-8 level 3, blank.
            LotDrawVoDic.Add(
                131, new LotDrawVo()
                {
                    Key = 131,
                    type = 8,
                    lv = 3,
                    word = "",
                    effecttype = 0,
                    description = "",
                }
                );
            // Type-8 level 4, blank.
            LotDrawVoDic.Add(
                132, new LotDrawVo()
                {
                    Key = 132,
                    type = 8,
                    lv = 4,
                    word = "",
                    effecttype = 0,
                    description = "",
                }
                );
            // Type-8 level 5, the last blank type-8 entry.
            LotDrawVoDic.Add(
                133, new LotDrawVo()
                {
                    Key = 133,
                    type = 8,
                    lv = 5,
                    word = "",
                    effecttype = 0,
                    description = "",
                }
                );
            // Type 9 covers disciple-refresh guarantees. Its codes start at 90000, the same
            // leading digit type 7 would suggest, because type 8 uses no codes. So the type cannot
            // be worked out from the first digit of the code.
            LotDrawVoDic.Add(
                140, new LotDrawVo()
                {
                    Key = 140,
                    type = 9,
                    lv = 0,
                    word = "【天梁入庙 星神若海】",
                    effecttype = 90000,
                    description = "刷新10次必出现资质为【绝世无双】的弟子",
                }
                );
            // Level 1 sets the guarantee at 30 refreshes for a different aptitude grade, code
            // 90001.
            LotDrawVoDic.Add(
                141, new LotDrawVo()
                {
                    Key = 141,
                    type = 9,
                    lv = 1,
                    word = "【少微坐旺 右弼扶拱】",
                    effecttype = 90001,
                    description = "刷新30次必出现资质为【神妒鬼羡】的弟子",
                }

                );
            // Type 9 level 2 holds five entries, codes 90002 to 90006. Each entry has its own
            // verse, unlike other groups where the verse is shared within a level.
            LotDrawVoDic.Add(
               142, new LotDrawVo()
               {
                   Key = 142,
                   type = 9,
                   lv = 2,
                   word = "【华盖倾天】",
                   effecttype =90002,
                   description = "前3次刷新每批必有1位弟子拥有【天纵之才】天赋",
               }

               );
            // Same three-refresh guarantee as key 142 but for a different talent, under code
            // 90003.
            LotDrawVoDic.Add(
               143, new LotDrawVo()
               {
                   Key = 143,
                   type = 9,
                   lv = 2,
                   word = "【恩光初临】",
                   effecttype =90003,
                   description = "前3次刷新每批必有1位弟子拥有【气运之子】天赋",
               }

               );
            // Code 90004 guarantees a further talent in each of the first three refresh batches.
            LotDrawVoDic.Add(
                144, new LotDrawVo()
                {
                    Key = 144,
                    type = 9,
                    lv = 2,
                    word = "【孤辰引煞】",
                    effecttype = 90004,
                    description = "前3次刷新每批必有1位弟子拥有【天煞孤辰】天赋",
                }

                );
            // Code 90005 follows the same three-batch rule for yet another talent.
            LotDrawVoDic.Add(
                145, new LotDrawVo()
                {
                    Key = 145,
                    type = 9,
                    lv = 2,
                    word = "【阴煞集身】",
                    effecttype = 90005,
                    description = "前3次刷新每批必有1位弟子拥有【弑杀之人】天赋",
                }

                );
            // Code 90006 is the last talent guarantee in level 2.
            LotDrawVoDic.Add(
                146, new LotDrawVo()
                {
                    Key = 146,
                    type = 9,
                    lv = 2,
                    word = "【长生隐辉】",
                    effecttype = 90006,
                    description = "前3次刷新每批必有1位弟子拥有【妙手仁心】天赋",
                }
                );

            // Levels 3 to 5 of type 9 are all blank, so this group has no penalty entries.
            LotDrawVoDic.Add(
                147, new LotDrawVo()
                {
                    Key = 147,
                    type = 9,
                    lv = 3,
                    word = "",
                    effecttype = 0,
                    description = "",
                }

                );
            // Type-9 level 4, blank.
            LotDrawVoDic.Add(
                148, new LotDrawVo()
                {
                    Key = 148,
                    type = 9,
                    lv = 4,
                    word = "",
                    effecttype = 0,
                    description = "",
                }

                );
            // Type-9 level 5 is blank. Key 149 is the highest key added.
            LotDrawVoDic.Add(
                149, new LotDrawVo()
                {
                    Key = 149,
                    type = 9,
                    lv = 5,
                    word = "",
                    effecttype = 0,
                    description = "",
                }

                );
          // Runs only after every Add above has returned, so if any Add throws, this line never
          // prints and the table is left part-filled.
          DebugTest.Print("加载配置LotDrawVo");
        }
        #endregion
    }
}
