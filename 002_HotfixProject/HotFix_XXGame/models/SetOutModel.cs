/*
 * Holds the state for choosing and preparing a departure team. teamIndex comes from the ExInfo
 * JSON, and the team table is rebuilt from TeamModel's type 1 teams on each read. Members are
 * resolved against NewRoleModel.DDRoles, so init must run before any role lookup. The class also
 * prices the next backpack level from config and owned items, and decides whether a role can be
 * picked from its isDeath and workType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ILRuntimeMVCS;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using LitJson;
using UnityEngine;
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.models
{
    public class SetOutModel : MVCSModel
    {
        public static string NAME = "SetOutModel";

        public TeamModel teamModel;
        private NewItemModel _newItemModel;
        private NewRoleModel _newRoleModel;

        private NewItemService NewItemService =>
            MVCSBaseData.serviceDic[NewItemService.NAME] as NewItemService;

        private NewRoleService _newRoleService => MVCSBaseData.serviceDic[NewRoleService.NAME] as NewRoleService;

        public int teamIndex;

        /// <summary>
        /// Rebuilt on every read, fetching TeamModel again; it includes only teams with Type 1,
        /// keyed as TeamUtil.ToDic decides. CurrentTeamData and getTeamRole index it directly, so a
        /// missing key throws KeyNotFoundException.
        /// </summary>
        public Dictionary<int, TeamData> SetOutTeamDataDic
        {
            get
            {
                teamModel = getModel(TeamModel.NAME) as TeamModel;
                return TeamUtil.ToDic(teamModel.TeamDatas.Where(q => q.Type == 1).ToList());
            }
        }

        // 当前队伍数据
        public TeamData CurrentTeamData => SetOutTeamDataDic[teamIndex];

        /// <summary>
        /// backpackLv is the current level, and needBackpackLvup prices backpackLv + 1.
        /// </summary>
        public int backpackLv = 1;
        public int jiezihuanLv = 1;

        public override void init()
        {
            _newItemModel = (NewItemModel) getModel(NewItemModel.NAME);
            _newRoleModel = (NewRoleModel) getModel(NewRoleModel.NAME);
        }

        /// <summary>
        /// Null or empty ExInfo, or JSON without "teamIndex", selects team 1. The value is read
        /// through ToString and int.Parse, so it may be stored as a JSON number or as a numeric
        /// string.
        /// </summary>
        public void InitData(string ExInfo)
        {
            if (string.IsNullOrEmpty(ExInfo))
            {
                teamIndex = 1; //初始队伍 从1开始
                return;
            }

            JsonData partJson = JsonMapper.ToObject(ExInfo);
            teamIndex = partJson.Keys.Contains("teamIndex") ? int.Parse(partJson["teamIndex"].ToString()) : 1; //初始队伍
        }

        /// <summary>
        /// Excludes only roles whose isDeath is 2; every other isDeath value, not just -1, is kept.
        /// </summary>
        public List<RoleVO> GetRoleVOs()
        {
            List<RoleVO> tempList = new List<RoleVO>();
            foreach (var roleVO in _newRoleModel.DDRoles.Values)
            {
                //弟子死亡，则不显示
                if (roleVO.isDeath != 2)
                {
                    tempList.Add(roleVO);
                }
            }

            return tempList;
        }


        /// <summary>
        /// 找到某队当前队员列表
        /// </summary>
        /// <param name="team">第几队</param>
        /// <returns></returns>
        public List<RoleVO> getTeamRole(int team)
        {
            GameModel gameModel = (GameModel) getModel(GameModel.NAME);
            List<RoleVO> roleVOs = new List<RoleVO>();

            List<TeamRoleData> teamRoleDatas =
                SetOutTeamDataDic[team].TeamRoleDatas;

            // Uses the DDRoles indexer, so a team member missing from DDRoles throws
            // KeyNotFoundException instead of being skipped.
            for (int i = 0; i < teamRoleDatas.Count; i++)
            {
                roleVOs.Add(_newRoleModel.DDRoles[teamRoleDatas[i].RoleId]);
            }

            return roleVOs;
        }

        /// <summary>
        /// 技能背包需要的资源
        /// </summary>
        /// <returns></returns>
        public LvupNeedVO needBackpackLvup()
        {
            GameModel gameModel = (GameModel) getModel(GameModel.NAME);
            ConfigModel configModel = (ConfigModel) getModel(ConfigModel.NAME);
            GJGModel _gjgModel = (GJGModel) getModel(GJGModel.NAME);
            // At or above configModel.backpackMaxLv the method returns null, so callers must
            // handle a null result.
            if (backpackLv >= configModel.backpackMaxLv)
            {
                Debug.Log("超出等级上限");
                return null;
            }

            LvupNeedVO vo = new LvupNeedVO();
            vo.proIdArr = _gjgModel.getProIdArr(configModel.BackpackLvupVODic[backpackLv + 1].proIdArr); //配表配的是可能的道具seltype，需要找具体的道具
            vo.proNumArr = configModel.BackpackLvupVODic[backpackLv + 1].proNumArr;
            vo.rmb = configModel.BackpackLvupVODic[backpackLv + 1].rmb;

            int length = vo.proIdArr.Length;
            vo.hasProNumArr = new int[length];
            int totalNum = 0;
            int has = 0; //-----比如元气帕：需要3个，目前有1000个，则当前是需要3个，优惠3个，has记录为3
            // has sums min(owned, needed) for each item, so surplus stock earns no extra discount.
            for (int i = 0; i < length; i++)
            {
                totalNum += vo.proNumArr[i];
                // Each resolved item id must exist in proDic, or this lookup throws.
                vo.hasProNumArr[i] = _gjgModel.proDic()[vo.proIdArr[i]].num;
                if (vo.hasProNumArr[i] < vo.proNumArr[i])
                {
                    has += vo.hasProNumArr[i];
                }
                else
                {
                    has += vo.proNumArr[i];
                }
            }

            // The price is rmb scaled by the unmet share of the total item count, rounded half up
            // by adding 0.5 before truncation. For example, with needs of 3 and 2 (total 5) and
            // owned counts of 1000 and 0, has is 3; with rmb 100 the result is (1 - 0.6) * 100 +
            // 0.5 = 40.5, which truncates to 40.
            vo.bq_rmb = (int) ((1d - (float) has / totalNum) * vo.rmb + 0.5);
            vo.has_rmb = gameModel.rmb;

            return vo;
        }

        public BackpackLvupVO getBackpackConfig(int lv)
        {
            ConfigModel configModel = (ConfigModel) getModel(ConfigModel.NAME);
            return configModel.BackpackLvupVODic[lv];
        }


        public int getAllItemInBackpackVolume()
        {
            return NewItemService.GetCurrentSlotCount();
        }

        /// <summary>
        /// 设置灰色
        /// </summary>
        /// <param name="roleVO"></param>
        /// <returns></returns>
        public bool SetGray(RoleVO roleVO)
        {
            // Returns true when the role can be selected. It returns false if isDeath is not -1 or
            // workType is 5, 100, 300, 400 or 600. It also returns false for workType 3 while
            // AlchemyModel.nextAllTimeLess is positive, and for workType 4 while
            // CastingModel.CastLessTime is positive.
            bool canSelect = true;
            if (roleVO.isDeath != -1 || roleVO.workType == 5 || roleVO.workType == 300 || roleVO.workType == 100 ||
                roleVO.workType == 400 || roleVO.workType == 600)
            {
                canSelect = false;
            }

            //炼药中 AlchemyModel
            if (roleVO.workType == 3)
            {
                AlchemyModel alchemyModel = (AlchemyModel) getModel(AlchemyModel.NAME);
                if (alchemyModel.nextAllTimeLess > 0)
                {
                    canSelect = false;
                }
            }

            //铸造中 CastingModel
            if (roleVO.workType == 4)
            {
                CastingModel castingModel = (CastingModel) getModel(CastingModel.NAME);
                if (castingModel.CastLessTime > 0)
                {
                    canSelect = false;
                }
            }

            return canSelect;
        }

        /// <summary>
        /// 能否被选
        /// </summary>
        /// <param name="roleVO"></param>
        /// <returns></returns>
        public bool isCanSetOutNoSetRoleGray(RoleVO roleVO)
        {
            // workType 0 passes whatever isDeath holds, while workType 200 passes only when
            // isDeath is -1.
            return roleVO.workType == 0 || (roleVO.workType == 200 && roleVO.isDeath == -1);
        }

        public bool judgeRoleCanDoOthersSetout(RoleVO roleVo)
        {
            AlchemyModel _alchemyModel = (AlchemyModel) getModel(AlchemyModel.NAME);
            CastingModel _castingModel = (CastingModel) getModel(CastingModel.NAME);
            // Only a role with isDeath -1 and workType 0 passes; otherwise the status text from
            // NewRoleService is logged and false is returned.
            if (roleVo.isDeath == -1 && roleVo.workType == 0)
            {
                return true;
            }
            else
            {
                Debug.Log("该弟子 " + _newRoleService.getRoleStatus(roleVo) + " 无法进行其他操作。");
                return false;
            }
        }
    }
}
