/*
 * Builds the map table: InitData_MapConfig adds thirty-one MapConfig rows to MapConfigDic, each
 * under the number it also stores in Key. A row carries a name, canFly and canScale flags, a fogId
 * and a CanTriggerMonster flag. It also holds a flyDropPos string and a related array, parsed from
 * an underscore-joined key list by XmlHelp.XmlToIntArr1 with '_' as the separator. The related
 * lists tie maps together by key, and every key named in any list is itself added in this method.
 * Every row takes ssCost from the djNum member, so changing djNum changes all of them at once,
 * along with the djNum-keyed rows elsewhere in ConfigModel.
 */
using ILRuntimeMVCS;
using HotFix_XXGame.models.vo;
using UnityEngine;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.models
{
    /// <summary>
    /// 配置表
    /// </summary>
    public partial class ConfigModel : MVCSModel
    {
        /// <summary>
        /// 地图配置
        /// </summary>
        public void InitData_MapConfig()
        {
            // Key 100 is the only row with a non-empty flyDropPos; that string keeps two numbers
            // joined by '_' and is stored unparsed, unlike related. It is also one of the four
            // rows with fogId 2, which are 100, 200, 300 and 400. It links to 101, 102 and 200.
            MapConfigDic.Add(100, new MapConfig()
            {
                Key = 100,
                mapName = "凛云谷",
                canFly = 1,
                canScale = 1,
                flyDropPos = "76_35",
                fogId = 2,
                related = XmlHelp.XmlToIntArr1("101_102_200", '_'),
                CanTriggerMonster = 1,
                ssCost = djNum,
            });

            // 101 and 102 list only 100 in related, matching 100's own list, so these links are
            // recorded on both sides.
            MapConfigDic.Add(101, new MapConfig()
            {
                Key = 101,
                mapName = "牛家村",
                canFly = 1,
                canScale = 1,
                flyDropPos = "",
                fogId = 0,
                related = XmlHelp.XmlToIntArr1("100", '_'),
                CanTriggerMonster = 0,
                ssCost = djNum,
            });

            // 102 turns off both canFly and canScale yet keeps CanTriggerMonster at 1. Only 100,
            // 102, 200 and 208 set that flag.
            MapConfigDic.Add(102, new MapConfig()
            {
                Key = 102,
                mapName = "聪明洞",
                canFly = 0,
                canScale = 0,
                flyDropPos = "",
                fogId = 1,
                related = XmlHelp.XmlToIntArr1("100", '_'),
                CanTriggerMonster = 1,
                ssCost = djNum,
            });

            // 200 has the longest related list, nine keys. Key 202 is never added and no list
            // references it, so the gap in numbering breaks no lookup here.
            MapConfigDic.Add(200, new MapConfig()
            {
                Key = 200,
                mapName = "始梦州",
                canFly = 1,
                canScale = 1,
                flyDropPos = "",
                fogId = 2,
                related = XmlHelp.XmlToIntArr1("100_300_201_203_204_205_206_207_400", '_'),
                CanTriggerMonster = 1,
                ssCost = djNum,
            });

            // 201 is the only listed neighbour of 200 in the 2xx range with canFly 0; 203 to 207
            // keep both canFly and canScale at 1.
            MapConfigDic.Add(201, new MapConfig()
            {
                Key = 201,
                mapName = "东安城",
                canFly = 0,
                canScale = 1,
                flyDropPos = "",
                fogId = 0,
                related = XmlHelp.XmlToIntArr1("200", '_'),
                CanTriggerMonster = 0,
                ssCost = djNum,
            });

            MapConfigDic.Add(203, new MapConfig()
            {
                Key = 203,
                mapName = "太初门",
                canFly = 1,
                canScale = 1,
                flyDropPos = "",
                fogId = 0,
                related = XmlHelp.XmlToIntArr1("200", '_'),
                CanTriggerMonster = 0,
                ssCost = djNum,
            });

            MapConfigDic.Add(204, new MapConfig()
            {
                Key = 204,
                mapName = "紫阳魔宗",
                canFly = 1,
                canScale = 1,
                flyDropPos = "",
                fogId = 0,
                related = XmlHelp.XmlToIntArr1("200", '_'),
                CanTriggerMonster = 0,
                ssCost = djNum,
            });

            MapConfigDic.Add(205, new MapConfig()
            {
                Key = 205,
                mapName = "后裔宗",
                canFly = 1,
                canScale = 1,
                flyDropPos = "",
                fogId = 0,
                related = XmlHelp.XmlToIntArr1("200", '_'),
                CanTriggerMonster = 0,
                ssCost = djNum,
            });

            MapConfigDic.Add(206, new MapConfig()
            {
                Key = 206,
                mapName = "小山村",
                canFly = 1,
                canScale = 1,
                flyDropPos = "",
                fogId = 0,
                related = XmlHelp.XmlToIntArr1("200", '_'),
                CanTriggerMonster = 0,
                ssCost = djNum,
            });

            // 207 differs from 203 to 206 only in its name and in fogId 1.
            MapConfigDic.Add(207, new MapConfig()
            {
                Key = 207,
                mapName = "天羽观",
                canFly = 1,
                canScale = 1,
                flyDropPos = "",
                fogId = 1,
                related = XmlHelp.XmlToIntArr1("200", '_'),
                CanTriggerMonster = 0,
                ssCost = djNum,
            });

            // 208 to 211 form a chain in which each row names its neighbours: 208 lists 400 and
            // 209, 209 lists 208 and 210, 210 lists 209 and 211, and 211 lists only 210, which
            // makes 211 the end of the chain.
            MapConfigDic.Add(208, new MapConfig()
            {
                Key = 208,
                mapName = "剑冢",
                canFly = 0,
                canScale = 1,
                flyDropPos = "",
                fogId = 1,
                related = XmlHelp.XmlToIntArr1("400_209", '_'),
                CanTriggerMonster = 1,
                ssCost = djNum,
            });

            // 209 and 210 are the middle links of the chain, each with canFly 0 but canScale 1.
            MapConfigDic.Add(209, new MapConfig()
            {
                Key = 209,
                mapName = "小楼1层",
                canFly = 0,
                canScale = 1,
                flyDropPos = "",
                fogId = 0,
                related = XmlHelp.XmlToIntArr1("208_210", '_'),
                CanTriggerMonster = 0,
                ssCost = djNum,
            });

            MapConfigDic.Add(210, new MapConfig()
            {
                Key = 210,
                mapName = "小楼2层",
                canFly = 0,
                canScale = 1,
                flyDropPos = "",
                fogId = 0,
                related = XmlHelp.XmlToIntArr1("209_211", '_'),
                CanTriggerMonster = 0,
                ssCost = djNum,
            });

            // canScale is 0 here, as it is for 102, 300 and every row from 10001 on.
            MapConfigDic.Add(211, new MapConfig()
            {
                Key = 211,
                mapName = "空间裂缝",
                canFly = 0,
                canScale = 0,
                flyDropPos = "",
                fogId = 0,
                related = XmlHelp.XmlToIntArr1("210", '_'),
                CanTriggerMonster = 0,
                ssCost = djNum,
            });

            // 300 keeps canFly at 1 but sets canScale to 0. It links back to 200 and to its own
            // children 301 to 303, each of which lists 300 alone.
            MapConfigDic.Add(300, new MapConfig()
            {
                Key = 300,
                mapName = "悬雾山",
                canFly = 1,
                canScale = 0,
                flyDropPos = "",
                fogId = 2,
                related = XmlHelp.XmlToIntArr1("200_301_302_303", '_'),
                CanTriggerMonster = 0,
                ssCost = djNum,
            });

            MapConfigDic.Add(301, new MapConfig()
            {
                Key = 301,
                mapName = "天乐散工厂",
                canFly = 1,
                canScale = 1,
                flyDropPos = "",
                fogId = 0,
                related = XmlHelp.XmlToIntArr1("300", '_'),
                CanTriggerMonster = 0,
                ssCost = djNum,
            });

            MapConfigDic.Add(302, new MapConfig()
            {
                Key = 302,
                mapName = "祖坟",
                canFly = 1,
                canScale = 1,
                flyDropPos = "",
                fogId = 0,
                related = XmlHelp.XmlToIntArr1("300", '_'),
                CanTriggerMonster = 0,
                ssCost = djNum,
            });

            MapConfigDic.Add(303, new MapConfig()
            {
                Key = 303,
                mapName = "怪物聚集地1",
                canFly = 1,
                canScale = 1,
                flyDropPos = "",
                fogId = 0,
                related = XmlHelp.XmlToIntArr1("300", '_'),
                CanTriggerMonster = 0,
                ssCost = djNum,
            });

            // 400 is the fourth fogId 2 row. Its related holds only 208, which leads into the 208
            // to 211 chain.
            MapConfigDic.Add(400, new MapConfig()
            {
                Key = 400,
                mapName = "三毒沙漠",
                canFly = 1,
                canScale = 1,
                flyDropPos = "",
                fogId = 2,
                related = XmlHelp.XmlToIntArr1("208", '_'),
                CanTriggerMonster = 0,
                ssCost = djNum,
            });

            // Rows 10001 to 10008 and 20001 to 20004 share one pattern: no flying or scaling,
            // fogId 1, no monster trigger and an empty related string. No other row lists these
            // keys, so related links never lead to them. Whatever XmlToIntArr1 yields for the
            // empty string becomes related here, and nothing in this method checks it.
            MapConfigDic.Add(10001, new MapConfig()
            {
                Key = 10001,
                mapName = "万毒蛇谷",
                canFly = 0,
                canScale = 0,
                flyDropPos = "",
                fogId = 1,
                related = XmlHelp.XmlToIntArr1("", '_'),
                CanTriggerMonster = 0,
                ssCost = djNum,
            });

            MapConfigDic.Add(10002, new MapConfig()
            {
                Key = 10002,
                mapName = "乱葬水岗",
                canFly = 0,
                canScale = 0,
                flyDropPos = "",
                fogId = 1,
                related = XmlHelp.XmlToIntArr1("", '_'),
                CanTriggerMonster = 0,
                ssCost = djNum,
            });

            MapConfigDic.Add(10003, new MapConfig()
            {
                Key = 10003,
                mapName = "悬颠无日林",
                canFly = 0,
                canScale = 0,
                flyDropPos = "",
                fogId = 1,
                related = XmlHelp.XmlToIntArr1("", '_'),
                CanTriggerMonster = 0,
                ssCost = djNum,
            });

            MapConfigDic.Add(10004, new MapConfig()
            {
                Key = 10004,
                mapName = "邪教分坛",
                canFly = 0,
                canScale = 0,
                flyDropPos = "",
                fogId = 1,
                related = XmlHelp.XmlToIntArr1("", '_'),
                CanTriggerMonster = 0,
                ssCost = djNum,
            });

            MapConfigDic.Add(10005, new MapConfig()
            {
                Key = 10005,
                mapName = "永寂海眼",
                canFly = 0,
                canScale = 0,
                flyDropPos = "",
                fogId = 1,
                related = XmlHelp.XmlToIntArr1("", '_'),
                CanTriggerMonster = 0,
                ssCost = djNum,
            });

            MapConfigDic.Add(10006, new MapConfig()
            {
                Key = 10006,
                mapName = "凶傀栖尸地",
                canFly = 0,
                canScale = 0,
                flyDropPos = "",
                fogId = 1,
                related = XmlHelp.XmlToIntArr1("", '_'),
                CanTriggerMonster = 0,
                ssCost = djNum,
            });

            MapConfigDic.Add(10007, new MapConfig()
            {
                Key = 10007,
                mapName = "冰极神宫",
                canFly = 0,
                canScale = 0,
                flyDropPos = "",
                fogId = 1,
                related = XmlHelp.XmlToIntArr1("", '_'),
                CanTriggerMonster = 0,
                ssCost = djNum,
            });

            MapConfigDic.Add(10008, new MapConfig()
            {
                Key = 10008,
                mapName = "堕生殿赤刹天",
                canFly = 0,
                canScale = 0,
                flyDropPos = "",
                fogId = 1,
                related = XmlHelp.XmlToIntArr1("", '_'),
                CanTriggerMonster = 0,
                ssCost = djNum,
            });

            // The 20001 block repeats the 10001 settings; only the key range and mapName tell the
            // two groups apart.
            MapConfigDic.Add(20001, new MapConfig()
            {
                Key = 20001,
                mapName = "阐道楼",
                canFly = 0,
                canScale = 0,
                flyDropPos = "",
                fogId = 1,
                related = XmlHelp.XmlToIntArr1("", '_'),
                CanTriggerMonster = 0,
                ssCost = djNum,
            });

            MapConfigDic.Add(20002, new MapConfig()
            {
                Key = 20002,
                mapName = "静思院",
                canFly = 0,
                canScale = 0,
                flyDropPos = "",
                fogId = 1,
                related = XmlHelp.XmlToIntArr1("", '_'),
                CanTriggerMonster = 0,
                ssCost = djNum,
            });

            MapConfigDic.Add(20003, new MapConfig()
            {
                Key = 20003,
                mapName = "万妖堡遗迹",
                canFly = 0,
                canScale = 0,
                flyDropPos = "",
                fogId = 1,
                related = XmlHelp.XmlToIntArr1("", '_'),
                CanTriggerMonster = 0,
                ssCost = djNum,
            });

            MapConfigDic.Add(20004, new MapConfig()
            {
                Key = 20004,
                mapName = "碧落黄泉十二重天",
                canFly = 0,
                canScale = 0,
                flyDropPos = "",
                fogId = 1,
                related = XmlHelp.XmlToIntArr1("", '_'),
                CanTriggerMonster = 0,
                ssCost = djNum,
            });

            // The log line runs only after all thirty-one Adds have returned. If MapConfigDic is a
            // standard Dictionary, calling this method again on the same instance would throw at
            // key 100 before any row is replaced.
            DebugTest.Print("加载配置MapConfig");
        }
    }
}
