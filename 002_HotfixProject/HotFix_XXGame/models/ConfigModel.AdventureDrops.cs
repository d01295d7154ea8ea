/*
 * Fills ConfigModel's adventure drop table with fixed AdvFightDrop records. InitData_AdvFightDrop
 * builds each record inline and adds it to AdvFightDropDic under the same number it stores in Key.
 * Records that share an eventId sit next to each other, and the eventId rises from 19 to 27 as the
 * keys rise. Each record has an eType, two integer arrays parsed from underscore-separated text,
 * and three reward slots, each made of a type, a Gl value and a Num value. Lookups in
 * AdvFightDropDic find none of these records until this method has run.
 */
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.models
{
    public partial class ConfigModel : MVCSModel
    {


        #region  AdvFightDrop


        /// <summary>
        /// Adds records in key order and then logs one line. The method only adds to
        /// AdvFightDropDic and never clears it, so a second call would add the same keys again to
        /// whatever the dictionary already holds. Every record follows one pattern: the dictionary
        /// key equals Key, eJJKu and eNumKu are parsed from the same string, and a reward slot
        /// whose type is 0 also has Gl 0 and Num 0.
        /// </summary>
        public void InitData_AdvFightDrop()
        {
            // First record for eventId 19. Its eType is eT_BaoWei, and every eT_BaoWei record in
            // this table passes a non-empty string, either "1" or "2_3", to both eJJKu and eNumKu.
            // Slot a1 uses the AdvFightDrop.eT_SpiritStonesLing constant as its type, with Gl 100
            // and Num 0. That pairing recurs in records 9, 11, 15, 21 and 22.
            AdvFightDropDic.Add(1, new AdvFightDrop
                {
                    Key = 1,
                    eventId=19, des="围猎修士向你进攻", eType=AdvFightDrop.eT_BaoWei, eJJKu=XmlHelp.XmlToIntArr1("1",'_'), eNumKu=XmlHelp.XmlToIntArr1("1",'_') ,
                    a1Type=AdvFightDrop.eT_SpiritStonesLing,a1Gl=100,a1Num=0,
                    a2Type=11,a2Gl=100,a2Num=1,
                    a3Type=0,a3Gl=0,a3Num=0

                });

            // Here "2_3" is split on '_' by XmlHelp.XmlToIntArr1 into the two integers 2 and 3,
            // while "1" elsewhere gives a one-element array. Two slots are filled, types 6 and 14,
            // each with Gl 100 and Num 1, and slot a3 is empty.
            AdvFightDropDic.Add(2, new AdvFightDrop
                {
                    Key = 2,
                    eventId=19, des="抢夺猎物", eType=AdvFightDrop.eT_BaoWei, eJJKu=XmlHelp.XmlToIntArr1("2_3",'_'), eNumKu=XmlHelp.XmlToIntArr1("2_3",'_') ,
                    a1Type=6,a1Gl=100,a1Num=1,
                    a2Type=14,a2Gl=100,a2Num=1,
           a3Type = 0, a3Gl = 0, a3Num = 0

                });

            // The eT_BaoJ1 records (3, 4 and 8) and every eT_Normal record pass an empty string to
            // both array fields, unlike the eT_BaoWei records. The result of that empty string is
            // whatever XmlToIntArr1 returns for it.
            AdvFightDropDic.Add(3, new AdvFightDrop
                {
                    Key = 3, eventId=19, des="共同围猎", eType=AdvFightDrop.eT_BaoJ1, eJJKu=XmlHelp.XmlToIntArr1("",'_'), eNumKu=XmlHelp.XmlToIntArr1("",'_') ,
                    a1Type=7,a1Gl=100,a1Num=1,
                     a2Type = 0, a2Gl = 0, a2Num = 0,
                    a3Type=0,a3Gl=0,a3Num=0
                });


            AdvFightDropDic.Add(4, new AdvFightDrop
                {
                    Key = 4, eventId=19, des="独战妖兽", eType=AdvFightDrop.eT_BaoJ1, eJJKu=XmlHelp.XmlToIntArr1("",'_'), eNumKu=XmlHelp.XmlToIntArr1("",'_') ,
                    a1Type=6,a1Gl=100,a1Num=1,
                    a2Type = 0, a2Gl = 0, a2Num = 0,
                    a3Type=0,a3Gl=0,a3Num=0
                });

            // Last of the five records under eventId 19. It is an eT_Normal outcome with a single
            // reward slot of type 4.
            AdvFightDropDic.Add(5, new AdvFightDrop
                {
                    Key = 5, eventId=19, des="修士遗物", eType=AdvFightDrop.eT_Normal, eJJKu=XmlHelp.XmlToIntArr1("",'_'), eNumKu=XmlHelp.XmlToIntArr1("",'_') ,
                    a1Type=4,a1Gl=100,a1Num=1,
                    a2Type = 0, a2Gl = 0, a2Num = 0,
                    a3Type=0,a3Gl=0,a3Num=0
                });


            // Opens eventId 20. This record and the next two have all three slots empty, so their
            // type, Gl and Num are all 0.
            AdvFightDropDic.Add(6, new AdvFightDrop
                {
                    Key = 6, eventId=20, des="接'雨'失败", eType=AdvFightDrop.eT_Normal, eJJKu=XmlHelp.XmlToIntArr1("",'_'), eNumKu=XmlHelp.XmlToIntArr1("",'_') ,
                    a1Type=0,a1Gl=0,a1Num=0,
                    a2Type=0,a2Gl=0,a2Num=0,
                    a3Type=0,a3Gl=0,a3Num=0
                });

            AdvFightDropDic.Add(7, new AdvFightDrop
                {
                    Key = 7, eventId=20, des="静待雨停", eType=AdvFightDrop.eT_Normal, eJJKu=XmlHelp.XmlToIntArr1("",'_'), eNumKu=XmlHelp.XmlToIntArr1("",'_') ,
                    a1Type=0,a1Gl=0,a1Num=0,
                    a2Type=0,a2Gl=0,a2Num=0,
                    a3Type=0,a3Gl=0,a3Num=0
                });
            AdvFightDropDic.Add(8, new AdvFightDrop
                {
                    Key = 8, eventId=20, des="妖异黑影", eType=AdvFightDrop.eT_BaoJ1, eJJKu=XmlHelp.XmlToIntArr1("",'_'), eNumKu=XmlHelp.XmlToIntArr1("",'_') ,
                    a1Type=0,a1Gl=0,a1Num=0,
                    a2Type=0,a2Gl=0,a2Num=0,
                    a3Type=0,a3Gl=0,a3Num=0
                });
            // The only eT_BaoWei record under eventId 20, set up like record 1 but without the
            // type 11 slot.
            AdvFightDropDic.Add(9, new AdvFightDrop
                {
                    Key = 9, eventId=20, des="神秘空间敌人", eType=AdvFightDrop.eT_BaoWei, eJJKu=XmlHelp.XmlToIntArr1("1",'_'), eNumKu=XmlHelp.XmlToIntArr1("1",'_')  ,
                    a1Type=AdvFightDrop.eT_SpiritStonesLing,a1Gl=100,a1Num=0,
                    a2Type=0,a2Gl=0,a2Num=0,
                    a3Type=0,a3Gl=0,a3Num=0
                });


            // The one record whose key is the djNum member rather than a literal. Because djNum is
            // both the dictionary key and Key, the two always agree whatever its value. It has to
            // differ from every literal key added here, or the dictionary would receive a key it
            // already holds. It sits between keys 9 and 11 and shares eventId 20 with them. It is
            // the only record with Gl 50 in both filled slots, types 4 and 5, with Num 3 in each.
            AdvFightDropDic.Add(djNum, new AdvFightDrop
                {
                    Key = djNum, eventId=20, des="神秘空间宝箱", eType=AdvFightDrop.eT_Normal, eJJKu=XmlHelp.XmlToIntArr1("",'_'), eNumKu=XmlHelp.XmlToIntArr1("",'_')  ,
                    a1Type=4  ,a1Gl=50,a1Num=3,
                    a2Type=5,a2Gl=50,a2Num=3,
                    a3Type=0,a3Gl=0,a3Num=0
                });




            // The only record for eventId 21, and the only one with all three slots filled. Slot
            // a2 has type 2 with Gl 15 and Num 0, and slot a3 has type 16 with Gl 20 and Num 2. It
            // shows that Gl is not always 100 or 50.
            AdvFightDropDic.Add(11, new AdvFightDrop
                {
                    Key = 11, eventId=21, des="交付妖丹", eType=AdvFightDrop.eT_Normal, eJJKu=XmlHelp.XmlToIntArr1("",'_'), eNumKu=XmlHelp.XmlToIntArr1("",'_'),
                    a1Type=AdvFightDrop.eT_SpiritStonesLing,a1Gl=100,a1Num=0   ,
                    a2Type=2,a2Gl=15,a2Num=0,

a3Type=16,a3Gl=20,a3Num=2
                });



            // eventId 22 has two records, 12 and 13, and both have every slot empty.
            AdvFightDropDic.Add(12, new AdvFightDrop
                {
                    Key = 12, eventId=22, des="弟子外派任务成功", eType=AdvFightDrop.eT_Normal, eJJKu=XmlHelp.XmlToIntArr1("",'_'), eNumKu=XmlHelp.XmlToIntArr1("",'_'),
                    a1Type=0,a1Gl=0,a1Num=0,
                    a2Type=0,a2Gl=0,a2Num=0,
                    a3Type=0,a3Gl=0,a3Num=0
                });

            AdvFightDropDic.Add(13, new AdvFightDrop
                {
                    Key = 13, eventId=22, des="弟子外派任务失败", eType=AdvFightDrop.eT_Normal, eJJKu=XmlHelp.XmlToIntArr1("",'_'), eNumKu=XmlHelp.XmlToIntArr1("",'_'),
                    a1Type=0,a1Gl=0,a1Num=0,
                    a2Type=0,a2Gl=0,a2Num=0,
                    a3Type=0,a3Gl=0,a3Num=0
                });




            // eventId 23 has one eT_BaoWei record with array text "1" (this one, with no rewards)
            // and one with "2_3" (record 15).
            AdvFightDropDic.Add(14, new AdvFightDrop
                {
                    Key = 14, eventId=23, des="与可能的弟子切磋", eType=AdvFightDrop.eT_BaoWei, eJJKu=XmlHelp.XmlToIntArr1("1",'_'), eNumKu=XmlHelp.XmlToIntArr1("1",'_') ,
                    a1Type=0,a1Gl=0,a1Num=0,
                    a2Type=0,a2Gl=0,a2Num=0,
                    a3Type=0,a3Gl=0,a3Num=0
                });

            // Same layout as record 2's arrays, but the only reward is the eT_SpiritStonesLing
            // slot with Gl 100 and Num 0.
            AdvFightDropDic.Add(15, new AdvFightDrop
                {
                    Key = 15, eventId=23, des="与魔门人士战斗", eType=AdvFightDrop.eT_BaoWei, eJJKu=XmlHelp.XmlToIntArr1("2_3",'_'), eNumKu=XmlHelp.XmlToIntArr1("2_3",'_'),
                    a1Type=AdvFightDrop.eT_SpiritStonesLing,a1Gl=100,a1Num=0,
                    a2Type=0,a2Gl=0,a2Num=0,
                    a3Type=0,a3Gl=0,a3Num=0
                });


            // Opens eventId 24, which runs from key 16 to key 22. Records 16 to 20 are eT_Normal
            // with no rewards.
            AdvFightDropDic.Add(16, new AdvFightDrop
                {
                    Key = 16, eventId=24, des="救助弟子", eType=AdvFightDrop.eT_Normal, eJJKu=XmlHelp.XmlToIntArr1("",'_'), eNumKu=XmlHelp.XmlToIntArr1("",'_')  ,
                    a1Type=0,a1Gl=0,a1Num=0,
                    a2Type=0,a2Gl=0,a2Num=0,
                    a3Type=0,a3Gl=0,a3Num=0
                });

            AdvFightDropDic.Add(17, new AdvFightDrop
                {
                    Key = 17, eventId=24, des="不帮助弟子1", eType=AdvFightDrop.eT_Normal, eJJKu=XmlHelp.XmlToIntArr1("",'_'), eNumKu=XmlHelp.XmlToIntArr1("",'_')  ,
                    a1Type=0,a1Gl=0,a1Num=0,
                    a2Type=0,a2Gl=0,a2Num=0,
                    a3Type=0,a3Gl=0,a3Num=0
                });

            AdvFightDropDic.Add(18, new AdvFightDrop
                {
                    Key = 18, eventId=24, des="不帮助弟子2", eType=AdvFightDrop.eT_Normal, eJJKu=XmlHelp.XmlToIntArr1("",'_'), eNumKu=XmlHelp.XmlToIntArr1("",'_')  ,
                    a1Type=0,a1Gl=0,a1Num=0,
                    a2Type=0,a2Gl=0,a2Num=0,
                    a3Type=0,a3Gl=0,a3Num=0
                });

            AdvFightDropDic.Add(19, new AdvFightDrop
                {
                    Key = 19, eventId=24, des="战斗胜利1", eType=AdvFightDrop.eT_Normal, eJJKu=XmlHelp.XmlToIntArr1("",'_'), eNumKu=XmlHelp.XmlToIntArr1("",'_')  ,
                    a1Type=0,a1Gl=0,a1Num=0,
                    a2Type=0,a2Gl=0,a2Num=0,
                    a3Type=0,a3Gl=0,a3Num=0
                });

            AdvFightDropDic.Add(20, new AdvFightDrop
                {
                    Key = 20, eventId=24, des="战斗胜利2", eType=AdvFightDrop.eT_Normal, eJJKu=XmlHelp.XmlToIntArr1("",'_'), eNumKu=XmlHelp.XmlToIntArr1("",'_') ,
                    a1Type=0,a1Gl=0,a1Num=0,
                    a2Type=0,a2Gl=0,a2Num=0,
                    a3Type=0,a3Gl=0,a3Num=0
                });



            // Record 21 repeats record 1's rewards: eT_SpiritStonesLing at Gl 100 and Num 0, then
            // type 11 at Gl 100 and Num 1. Record 22 is added on the same source line right after
            // it. It uses "2_3" and has a second slot of type 8 with Gl 50.
            AdvFightDropDic.Add(21, new AdvFightDrop
                {
                    Key = 21, eventId=24, des="与凶手战斗", eType=AdvFightDrop.eT_BaoWei, eJJKu=XmlHelp.XmlToIntArr1("1",'_'), eNumKu=XmlHelp.XmlToIntArr1("1",'_')  ,
                    a1Type=AdvFightDrop.eT_SpiritStonesLing,a1Gl=100,a1Num=0,
                    a2Type=11,a2Gl=100,a2Num=1,
                    a3Type=0,a3Gl=0,a3Num=0
                });  AdvFightDropDic.Add(22, new AdvFightDrop
                {
                    Key = 22, eventId=24, des="约架战斗", eType=AdvFightDrop.eT_BaoWei, eJJKu=XmlHelp.XmlToIntArr1("2_3",'_'), eNumKu=XmlHelp.XmlToIntArr1("2_3",'_'),
                    a1Type=AdvFightDrop.eT_SpiritStonesLing,a1Gl=100,a1Num=0,
                    a2Type=8,a2Gl=50,a2Num=1,
                    a3Type=0,a3Gl=0,a3Num=0
                });


            // eventId 25 covers keys 23 to 31, nine eT_Normal records that all have empty reward
            // slots. Record 31 is added on the same source line as record 30.
            AdvFightDropDic.Add(23, new AdvFightDrop
                {
                    Key = 23, eventId=25, des="初识'罪之原'", eType=AdvFightDrop.eT_Normal, eJJKu=XmlHelp.XmlToIntArr1("",'_'), eNumKu=XmlHelp.XmlToIntArr1("",'_')  ,
                    a1Type=0,a1Gl=0,a1Num=0,
                    a2Type=0,a2Gl=0,a2Num=0,
                    a3Type=0,a3Gl=0,a3Num=0
                });

            AdvFightDropDic.Add(24, new AdvFightDrop
                {
                    Key = 24, eventId=25, des="解析经文失败", eType=AdvFightDrop.eT_Normal, eJJKu=XmlHelp.XmlToIntArr1("",'_'), eNumKu=XmlHelp.XmlToIntArr1("",'_') ,
                    a1Type=0,a1Gl=0,a1Num=0,
                    a2Type=0,a2Gl=0,a2Num=0,
                    a3Type=0,a3Gl=0,a3Num=0
                });

            AdvFightDropDic.Add(25, new AdvFightDrop
                {
                    Key = 25, eventId=25, des="阻止祈祷失败", eType=AdvFightDrop.eT_Normal, eJJKu=XmlHelp.XmlToIntArr1("",'_'), eNumKu=XmlHelp.XmlToIntArr1("",'_')  ,
                    a1Type=0,a1Gl=0,a1Num=0,
                    a2Type=0,a2Gl=0,a2Num=0,
                    a3Type=0,a3Gl=0,a3Num=0
                });

            AdvFightDropDic.Add(26, new AdvFightDrop
                {
                    Key = 26, eventId=25, des="阻止祈祷成功", eType=AdvFightDrop.eT_Normal, eJJKu=XmlHelp.XmlToIntArr1("",'_'), eNumKu=XmlHelp.XmlToIntArr1("",'_')  ,
                    a1Type=0,a1Gl=0,a1Num=0,
                    a2Type=0,a2Gl=0,a2Num=0,
                    a3Type=0,a3Gl=0,a3Num=0
                });

            AdvFightDropDic.Add(27, new AdvFightDrop
                {
                    Key = 27, eventId=25, des="阻止进贡失败", eType=AdvFightDrop.eT_Normal, eJJKu=XmlHelp.XmlToIntArr1("",'_'), eNumKu=XmlHelp.XmlToIntArr1("",'_') ,
                    a1Type=0,a1Gl=0,a1Num=0,
                    a2Type=0,a2Gl=0,a2Num=0,
                    a3Type=0,a3Gl=0,a3Num=0
                });

            AdvFightDropDic.Add(28, new AdvFightDrop
                {
                    Key = 28, eventId=25, des="阻止进贡成功", eType=AdvFightDrop.eT_Normal, eJJKu=XmlHelp.XmlToIntArr1("",'_'), eNumKu=XmlHelp.XmlToIntArr1("",'_'),
                    a1Type=0,a1Gl=0,a1Num=0,
                    a2Type=0,a2Gl=0,a2Num=0,
                    a3Type=0,a3Gl=0,a3Num=0
                });

            AdvFightDropDic.Add(29, new AdvFightDrop
                {
                    Key = 29, eventId=25, des="漠然离去失败", eType=AdvFightDrop.eT_Normal, eJJKu=XmlHelp.XmlToIntArr1("",'_'), eNumKu=XmlHelp.XmlToIntArr1("",'_') ,
                    a1Type=0,a1Gl=0,a1Num=0,
                    a2Type=0,a2Gl=0,a2Num=0,
                    a3Type=0,a3Gl=0,a3Num=0
                });



            AdvFightDropDic.Add(30, new AdvFightDrop
                {
                    Key = 30, eventId=25, des="漠然离去成功", eType=AdvFightDrop.eT_Normal, eJJKu=XmlHelp.XmlToIntArr1("",'_'), eNumKu=XmlHelp.XmlToIntArr1("",'_') ,
                    a1Type=0,a1Gl=0,a1Num=0,
                    a2Type=0,a2Gl=0,a2Num=0,
                    a3Type=0,a3Gl=0,a3Num=0
                }); AdvFightDropDic.Add(31, new AdvFightDrop
                {
                    Key = 31, eventId=25, des="出手拦截失败", eType=AdvFightDrop.eT_Normal, eJJKu=XmlHelp.XmlToIntArr1("",'_'), eNumKu=XmlHelp.XmlToIntArr1("",'_') ,
                    a1Type=0,a1Gl=0,a1Num=0,
                    a2Type=0,a2Gl=0,a2Num=0,
                    a3Type=0,a3Gl=0,a3Num=0
                });


            // Opens eventId 26, keys 32 to 37. This is the only record that uses type 17, set in
            // slot a1 with Gl 100 and Num 0.
            AdvFightDropDic.Add(32, new AdvFightDrop
                {
                    Key = 32, eventId=26, des="驭气成功", eType=AdvFightDrop.eT_Normal, eJJKu=XmlHelp.XmlToIntArr1("",'_'), eNumKu=XmlHelp.XmlToIntArr1("",'_') ,
                    a1Type=17,a1Gl=100,a1Num=0,
                    a2Type=0,a2Gl=0,a2Num=0,
                    a3Type=0,a3Gl=0,a3Num=0
                });

            AdvFightDropDic.Add(33, new AdvFightDrop
                {
                    Key = 33, eventId=26, des="驭气失败", eType=AdvFightDrop.eT_Normal, eJJKu=XmlHelp.XmlToIntArr1("",'_'), eNumKu=XmlHelp.XmlToIntArr1("",'_') ,
                    a1Type=0,a1Gl=0,a1Num=0,
                    a2Type=0,a2Gl=0,a2Num=0,
                    a3Type=0,a3Gl=0,a3Num=0
                });

            AdvFightDropDic.Add(34, new AdvFightDrop
                {
                    Key = 34, eventId=26, des="御剑失败", eType=AdvFightDrop.eT_Normal, eJJKu=XmlHelp.XmlToIntArr1("",'_'), eNumKu=XmlHelp.XmlToIntArr1("",'_'),
                    a1Type=0,a1Gl=0,a1Num=0,
                    a2Type=0,a2Gl=0,a2Num=0,
                    a3Type=0,a3Gl=0,a3Num=0
                });

            AdvFightDropDic.Add(35, new AdvFightDrop
                {
                    Key = 35, eventId=26, des="缩地城寸成功", eType=AdvFightDrop.eT_Normal, eJJKu=XmlHelp.XmlToIntArr1("",'_'), eNumKu=XmlHelp.XmlToIntArr1("",'_'),
                    a1Type=0,a1Gl=0,a1Num=0,
                    a2Type=0,a2Gl=0,a2Num=0,
                    a3Type=0,a3Gl=0,a3Num=0
                });
            AdvFightDropDic.Add(36, new AdvFightDrop
                {
                    Key = 36, eventId=26, des="缩地城寸失败", eType=AdvFightDrop.eT_Normal, eJJKu=XmlHelp.XmlToIntArr1("",'_'), eNumKu=XmlHelp.XmlToIntArr1("",'_'),
                    a1Type=0,a1Gl=0,a1Num=0,
                    a2Type=0,a2Gl=0,a2Num=0,
                    a3Type=0,a3Gl=0,a3Num=0
                });
            // Closes eventId 26 with its only eT_BaoWei record. It uses array text "1" and has no
            // reward slots filled.
            AdvFightDropDic.Add(37, new AdvFightDrop
                {
                    Key = 37, eventId=26, des="战阵法修士", eType=AdvFightDrop.eT_BaoWei, eJJKu=XmlHelp.XmlToIntArr1("1",'_'), eNumKu=XmlHelp.XmlToIntArr1("1",'_'),
                    a1Type=0,a1Gl=0,a1Num=0,
                    a2Type=0,a2Gl=0,a2Num=0,
                    a3Type=0,a3Gl=0,a3Num=0
                });

            // eventId 27 holds the last two keys, 38 and 39. This one has no rewards.
            AdvFightDropDic.Add(38, new AdvFightDrop
                {
                    Key = 38, eventId=27, des="无视传教老者", eType=AdvFightDrop.eT_Normal, eJJKu=XmlHelp.XmlToIntArr1("",'_'), eNumKu=XmlHelp.XmlToIntArr1("",'_'),
                    a1Type=0,a1Gl=0,a1Num=0,
                    a2Type=0,a2Gl=0,a2Num=0,
                    a3Type=0,a3Gl=0,a3Num=0
                });

            // The final record. Slot a1 has type 2 with Gl 100 and Num 0, the same type and Num
            // that record 11 uses in slot a2 with Gl 15.
            AdvFightDropDic.Add(39, new AdvFightDrop
                {
                    Key = 39, eventId=27, des="完成传教任务", eType=AdvFightDrop.eT_Normal, eJJKu=XmlHelp.XmlToIntArr1("",'_'), eNumKu=XmlHelp.XmlToIntArr1("",'_'),
                    a1Type=2,a1Gl=100,a1Num=0,
                    a2Type=0,a2Gl=0,a2Num=0,
                    a3Type=0,a3Gl=0,a3Num=0
                });

            // Runs only after every Add above has returned, so this log line marks that the whole
            // table has been filled.
            DebugTest.Print("加载配置AdvFightDrop");
        }



        #endregion
    }
}
