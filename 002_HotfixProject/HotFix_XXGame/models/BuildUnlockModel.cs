/*
 * Tracks which buildings are unlocked and builds unlock popups when that state changes. Each
 * building has a fixed unlock level plus a display title and description. IsUnclock decides
 * unlocking by comparing the DaDianModel level with that threshold, except for three buildings
 * that read other DaDianModel state. initData refreshes every stored flag without reporting, while
 * UnlockStatusChanges flips only newly unlocked entries to true and returns a popup for each.
 * GetBuildLv fetches a level from the model that belongs to each build index.
 */
using System.Collections.Generic;
using HotFix_XXGame.unitls;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.models
{
    /// <summary>
    /// Unlock record for one building: its level threshold and its last computed unlock flag, which
    /// the model changes in place.
    /// </summary>
    public class BuildUnlockVo
    {
        public BuildName BuildName;
        public int UnlockLv;
        public bool IsUnlock;

        public BuildUnlockVo(BuildName buildName, int unlockLv, bool isUnlock)
        {
            BuildName = buildName;
            UnlockLv = unlockLv;
            IsUnlock = isUnlock;
        }
    }

    /// <summary>
    /// Title and description text shown in a building's unlock popup.
    /// </summary>
    public class BuildMsg
    {
        public string BuildName;
        public string Msg;

        public BuildMsg(string buildName, string msg)
        {
            BuildName = buildName;
            Msg = msg;
        }
    }

    public class BuildUnlockModel : MVCSModel
    {
        public static string NAME = "BuildUnclockModel";

        /// <summary>
        /// Thresholds are compared with the DaDianModel level using &lt;=, so YY at 3 unlocks once
        /// that level reaches 3. Jlz, Fudian and Piandian hold 0, but IsUnclock never reads their
        /// threshold. Every entry starts locked.
        /// </summary>
        public Dictionary<BuildName, BuildUnlockVo> UnclockDic = new Dictionary<BuildName, BuildUnlockVo>()
        {
            {BuildName.YY, new BuildUnlockVo(BuildName.YY, 3, false)},
            {BuildName.GJG, new BuildUnlockVo(BuildName.GJG, 2, false)},
            {BuildName.Slot, new BuildUnlockVo(BuildName.Slot, 2, false)},
            {BuildName.DL, new BuildUnlockVo(BuildName.DL, 6, false)},
            {BuildName.Friend, new BuildUnlockVo(BuildName.Friend, 8, false)},
            {BuildName.SetOut, new BuildUnlockVo(BuildName.SetOut, 4, false)},
            {BuildName.YHG, new BuildUnlockVo(BuildName.YHG, 5, false)},
            {BuildName.Chat, new BuildUnlockVo(BuildName.Chat, 7, false)},
            {BuildName.Tower, new BuildUnlockVo(BuildName.Tower, 9, false)},
            {BuildName.LeagueTables, new BuildUnlockVo(BuildName.LeagueTables, 10, false)},
            {BuildName.PVP, new BuildUnlockVo(BuildName.PVP, 11, false)},
            {BuildName.HSDZ, new BuildUnlockVo(BuildName.HSDZ, 15, false)},
            {BuildName.Guild, new BuildUnlockVo(BuildName.Guild, 20, false)},
            {BuildName.Jlz, new BuildUnlockVo(BuildName.Jlz, 0, false)},
            {BuildName.Fudian, new BuildUnlockVo(BuildName.Fudian, 0, false)},
            {BuildName.Piandian, new BuildUnlockVo(BuildName.Piandian, 0, false)},
        };
        /// <summary>
        /// Has the same keys as UnclockDic. UnlockStatusChanges indexes this dictionary for every
        /// building it reports, so a building added there needs an entry here too.
        /// </summary>
        public Dictionary<BuildName, BuildMsg> BuildMessage = new Dictionary<BuildName, BuildMsg>()
        {
            {BuildName.YY,new BuildMsg("药园","采集灵植，并精炼作为炼丹的原料")},
            {BuildName.GJG,new BuildMsg("庚金谷","产出矿产，并精炼作为炼器的原料")},
            {BuildName.Slot,new BuildMsg("仓库","存放门派资源、装备、功法等")},
            {BuildName.DL,new BuildMsg("丹炉","炼制丹药")},
            {BuildName.Friend,new BuildMsg("好友","结交其他位面道友")},
            {BuildName.SetOut,new BuildMsg("传送门","通往修真界的大门")},
            {BuildName.YHG,new BuildMsg("渊火阁","可炼制装备、法宝、神器，并进行附魔")},
            {BuildName.Chat,new BuildMsg("聊天","和其他位面道友进行交流")},
            {BuildName.LeagueTables,new BuildMsg("排行榜","")},
            {BuildName.PVP,new BuildMsg("异步PVP","")},
            {BuildName.Tower,new BuildMsg("爬塔","")},
            {BuildName.HSDZ,new BuildMsg("护山大阵","")},
            {BuildName.Guild,new BuildMsg("公会","加入修真联盟，征战各界")},
            {BuildName.Jlz,new BuildMsg("聚灵阵","弟子闭关破境的场所，并提高所有弟子修炼速度")},
            {BuildName.Fudian,new BuildMsg("副殿","可收集此界神功法门，提升法决威力")},
            {BuildName.Piandian,new BuildMsg("偏殿","收集其他门派信息，派驻卧底")},
        };

        /// <summary>
        /// 每关卡后检测解锁状态自动修改UI
        /// </summary>
        public void initData()
        {
            foreach (var variable in UnclockDic)
            {
                // Sets the flag in either direction and creates no popups, so changes already
                // present at this point are never reported by UnlockStatusChanges.
                variable.Value.IsUnlock = IsUnclock(variable.Key);
                if (!variable.Value.IsUnlock)
                {
                    DebugTest.Print($"-----初始化没解锁建筑{variable.Key}");
                }
            }
        }

        public bool IsUnclock(BuildName buildName)
        {
            // The DaDianModel is looked up on each call, so every check reflects its current
            // state.
            var daDianModel = (DaDianModel) getModel(DaDianModel.NAME);
            if (buildName == BuildName.Jlz)
            {
                // Unlocked only when the flag equals exactly 1.
                return daDianModel.jlzUnclock == 1;
            }
            if (buildName==BuildName.Fudian)
            {
                // Unlocked as soon as either list holds at least one item.
                return (daDianModel.gfGetList.Count>0||daDianModel.gtGetList.Count>0);
            }

            if (buildName==BuildName.Piandian)
            {
                bool result = false;
                // Unlocked if any MPVODic entry is unlocked; an empty dictionary means locked.
                foreach (var variable in daDianModel.MPVODic)
                {
                    if (variable.Value.isUnlock)
                    {
                        result = true;
                        break;
                    }
                }
                return result;
            }
            // A building missing from UnclockDic throws KeyNotFoundException here.
            return UnclockDic[buildName].UnlockLv <= daDianModel.lv;
        }

        public List<UnlockPopupInfo> UnlockStatusChanges()
        {
            var temp = new List<UnlockPopupInfo>();
            foreach (var variable in UnclockDic)
            {
                // This amounts to "stored as locked but now computed as unlocked". Entries that
                // would compute as locked again are left alone, so here a flag only ever moves
                // from false to true.
                if (variable.Value.IsUnlock == false && variable.Value.IsUnlock != IsUnclock(variable.Key))
                {
                    variable.Value.IsUnlock = true;
                    DebugTest.Error("解锁新功能" + variable.Key.ToString());
  

                    string title = BuildMessage[variable.Key].BuildName;
                    string content = BuildMessage[variable.Key].Msg;
                    // The popup text comes from BuildMessage. For example, a level rise to 8 with
                    // Friend still stored as locked adds a Friend popup, plus one for any other
                    // still-locked building whose threshold is 8 or less.
                    temp.Add(new UnlockPopupInfo(UnlockPopupType.Building, title, content));
                    
                    
                }
            }
            return temp;
        }

        /// <summary>
        /// 获取建筑等级
        /// </summary>
        /// <param name="globalBuildIndex"></param>
        /// <returns></returns>
        public int GetBuildLv(GlobalBuildIndex globalBuildIndex)
        {
            // A build index with no case below returns 0.
            int lv = 0;
            switch (globalBuildIndex)
            {
                case GlobalBuildIndex.ZDMAIN:
                    lv = (getModel(DaDianModel.NAME) as DaDianModel).lv;
                    break;
                case GlobalBuildIndex.GJG:
                    lv = (getModel(GJGModel.NAME) as GJGModel).lv;
                    break;
                case GlobalBuildIndex.YAOYUAN:
                    lv = (getModel(YaoyuanModel.NAME) as YaoyuanModel).lv;
                    break;
                case GlobalBuildIndex.ALCHEMY:
                    lv = (getModel(AlchemyModel.NAME) as AlchemyModel).lv;
                    break;
                case GlobalBuildIndex.CASTING:
                    lv = (getModel(CastingModel.NAME) as CastingModel).lv;
                    break;
                case GlobalBuildIndex.GETROLE:
                    lv = (getModel(GetRoleModel.NAME) as GetRoleModel).lv;
                    break;
                case GlobalBuildIndex.JLZ:
                    lv = (getModel(JLZModel.NAME) as JLZModel).lv;
                    break;
                case GlobalBuildIndex.HSDZ:
                    lv = (getModel(HushanModel.NAME) as HushanModel).lv;
                    break;
                case GlobalBuildIndex.BACKPACK:
                    // BACKPACK reads SetOutModel's backpackLv instead of a lv field.
                    lv = (getModel(SetOutModel.NAME) as SetOutModel).backpackLv;
                    break;
            }
            return lv;
        }
    }
}
