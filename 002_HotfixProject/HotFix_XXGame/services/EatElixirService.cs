/*
 * Applies the effect of eating elixir items and removes the eaten items from the bag. Each eat
 * method reads the elixir's row in ConfigModel.danyaoDataDic by dyId. It then changes a role or
 * user attribute, capping the gain where the method computes a cap. It calls
 * NewItemService.ReduceItemByItemId to take num items and reports the use to AchievementService.
 * Some methods also advance an affair task or refresh the map bag. init must have run first,
 * because every eat method reads the ConfigModel and NewItemService cached there.
 */
using System;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.services
{
    public class EatElixirService : MVCSService
    {
        public static String NAME = "EatElixirService";

        private GameModel m_gameModel;
        private ConfigModel m_configModel;

        private NewItemService _newItemService;

        private NewRoleService _newRoleService;

        UserAttributeModel m_userAttributeModel;
        /// <summary>
        /// These three services are fetched from the registry on every access instead of being
        /// cached in init.
        /// </summary>
        private TaskService _taskService
        {
            get { return (TaskService) getService(TaskService.NAME); }
        }

        private AffairTaskService _affairTaskService
        {
            get { return (AffairTaskService) getService(AffairTaskService.NAME); }
        }

        private UserAttributeService UserAttributeService
        {
            get { return getService(HotFix_XXGame.services.UserAttributeService.NAME) as HotFix_XXGame.services.UserAttributeService; }
        }

        /// <summary>
        /// Caches the models and the item and role services that the eat methods read.
        /// </summary>
        protected override void init()
        {
            m_gameModel = (GameModel) getModel(GameModel.NAME);
            m_configModel = (ConfigModel) getModel(ConfigModel.NAME);
            m_userAttributeModel =
                 (UserAttributeModel) getModel(HotFix_XXGame.models.UserAttributeModel.NAME);

            _newItemService = (NewItemService) getService(NewItemService.NAME);
            _newRoleService = (NewRoleService) getService(NewRoleService.NAME);
        }

        /// <summary>
        /// 吃加体力的丹药
        /// </summary>
        /// <param name="dyId"></param>
        /// <param name="num"></param>
        /// <param name="roleVO"></param>
        /// <returns></returns>
        public bool eatAddStrength(int dyId, int num, RoleVO roleVO)
        {
            // A null role is rejected before any attribute changes or item is removed.
            if (roleVO == null)
            {
                return false;
            }
            else
            {
                // The gain is capped so tili does not pass 100. For example, tili 85, addNum 10
                // and num 2 give stillEat 15 and LastAdd min(20, 15) = 15, so tili ends at 100.
                int stillEat = 100 - roleVO.tili;
                int LastAdd = Mathf.Min(m_configModel.danyaoDataDic[dyId].addNum * num, stillEat);
                roleVO.tili += LastAdd;
               
                Debug.Log(dyId + "之前有多少个" + _newItemService.GetCountByItemId(dyId));
                // Items are taken after the attribute change; the two log calls only report the
                // counts before and after.
                _newItemService.ReduceItemByItemId(dyId, num);
                   
                    Debug.Log(
                        dyId + "之后有多少个" + _newItemService.GetCountByItemId(dyId));

                (MVCSBaseData.serviceDic[AchievementService.NAME] as  AchievementService).EatDanyaoAchievement(dyId,num);
                return true;
            }
        }

        /// <summary>
        /// 吃加基础修炼时间的丹药
        /// </summary>
        /// <param name="dyId"></param>
        /// <param name="num"></param>
        /// <param name="roleVO"></param>
        /// <returns></returns>
        public bool eatAddExpSpeed(int dyId, int num, RoleVO roleVO)
        {
            if (roleVO == null)
            {
                return false;
            }
            else
            {
                // The role's jj must equal the first fyjj entry of this elixir; otherwise nothing
                // changes and no item is removed.
                if (roleVO.jj != m_configModel.danyaoDataDic[dyId].fyjj[0])
                {
                    DebugTest.Error("弟子境界不符合要求");
                    return false;
                }
                //重置时间

                roleVO.dyExpAdd = m_configModel.danyaoDataDic[dyId].addNum;
                // The running boost is overwritten rather than extended. expAllTime is 7200 per
                // item, so num 3 gives 21600, counted from the server time stored next.
                roleVO.expAllTime = 7200 * num;
                roleVO.expStartTime = (int) m_gameModel.serverTime;
                Debug.Log(dyId + "之前有多少个" + _newItemService.GetCountByItemId(dyId));
                _newItemService.ReduceItemByItemId(dyId, num);
     
                    Debug.Log(
                        dyId + "之后有多少个" + _newItemService.GetCountByItemId(dyId));

                (MVCSBaseData.serviceDic[AchievementService.NAME] as  AchievementService).EatDanyaoAchievement(dyId,num);

                // Ids 303001 to 303008 also add one to the affair task count keyed "3400", by 1
                // however large num is.
                if (dyId >= 303001 && dyId <= 303008)
                {
                    //吃经验丹/经验酒
                    _affairTaskService.UpdateCount(TargetType.Other, "3400", 1, true);
                }

                return true;
            }
        }

        /// <summary>
        /// 吃加直接获得弟子经验的丹药
        /// </summary>
        /// <param name="dyId"></param>
        /// <param name="num"></param>
        /// <param name="roleVO"></param>
        /// <returns></returns>
        public bool eatAddExp(int dyId, int num, RoleVO roleVO)
        {
            if (roleVO == null)
            {
                return false;
            }

            // A role whose workType is 100 is refused before the jj check.
            if (roleVO.workType == 100)
            {
                return false;
            }

            if (roleVO.jj != m_configModel.danyaoDataDic[dyId].fyjj[0])
            {
                DebugTest.Error("弟子境界不符合要求");
                return false;
            }


            // Exp is capped at GetExpMax. For example, exp 900, addNum 50, num 3 and max 1000 give
            // newExp 1050, so exp becomes 1000 and expFull 1.
            float newExp = m_configModel.danyaoDataDic[dyId].addNum * num + roleVO.exp;
            int MaxExp = _newRoleService.GetExpMax(roleVO);
            if (newExp >= MaxExp)
            {
                roleVO.exp = MaxExp.ToFloat();
                roleVO.expFull = 1;
            }
            else
            {
                roleVO.exp = newExp;
                roleVO.expFull = 0;
            }

           
                Debug.Log(dyId + "之前有多少个" + _newItemService.GetCountByItemId(dyId));
                _newItemService.ReduceItemByItemId(dyId, num);
                
                    Debug.Log(
                        dyId + "之后有多少个" + _newItemService.GetCountByItemId(dyId));
                (MVCSBaseData.serviceDic[AchievementService.NAME] as  AchievementService).EatDanyaoAchievement(dyId,num);

                // Same affair-task step as in eatAddExpSpeed.
                if (dyId >= 303001 && dyId <= 303008)
                {
                    //吃经验丹/经验酒
                    _affairTaskService.UpdateCount(TargetType.Other, "3400", 1, true);
                }

               
            
            return true;
        }


        /// <summary>
        /// 吃加战斗中血量的丹药
        /// </summary>
        /// <param name="dyId"></param>
        /// <param name="num"></param>
        public void eatBackHP(int dyId, int num)
        {
            // Heals each slot 0 to teamMaxRole - 1 of FightRoleDic that holds a non-null role;
            // missing or null slots are skipped.
            FightReadyModel model = getModel(FightReadyModel.NAME) as FightReadyModel;
            // Each member gains addNum once; num only sets how many items are removed. For
            // example, nowHp 80, hp 100 and addNum 30 give 110, which is clamped back to 100.
            int AddNum = m_configModel.danyaoDataDic[dyId].addNum;
            for (int i = 0; i < m_configModel.teamMaxRole; i++)
            {
                if (model.FightRoleDic.ContainsKey(i) && model.FightRoleDic[i] != null)
                {
                    RoleVO roleVO = model.FightRoleDic[i];
                    roleVO.nowHp += AddNum;
                    if (roleVO.nowHp > roleVO.hp)
                    {
                        roleVO.nowHp = roleVO.hp;
                    }
                }
            }
         
            Debug.Log(
                dyId + "之前有多少个" + _newItemService.GetCountByItemId(dyId));
            _newItemService.ReduceItemByItemId(dyId, num);
               
                Debug.Log(
                    dyId + "之后有多少个" +
                    _newItemService.GetCountByItemId(dyId));
                // The map bag is refreshed with the first item VO still held for dyId, looked up
                // after the reduction.
                dispatchEvent(GlobalEvent.REFRESH_MAPBAG1,
                _newItemService.GetFirstItemVoByItemId(dyId, "-10000"));

            (MVCSBaseData.serviceDic[AchievementService.NAME] as  AchievementService).EatDanyaoAchievement(dyId,num);
        }

        /// <summary>
        /// 吃加神识的丹药
        /// </summary>
        /// <param name="dyId"></param>
        /// <param name="num"></param>
        public bool eatAddShenshi(int dyId, int num)
        {
            MapService mapService = (MapService) getService(MapService.NAME);


            // Works only while ShenShi is below TopShenShi, and the gain is capped at the gap. For
            // example, TopShenShi 50, ShenShi 45, addNum 3 and num 4 give min(12, 5) = 5.
            if (m_userAttributeModel.BaseUserAttrib.TopShenShi - m_userAttributeModel.BaseUserAttrib.ShenShi > 0)
            {
                int stillEat = m_userAttributeModel.BaseUserAttrib.TopShenShi -
                               m_userAttributeModel.BaseUserAttrib.ShenShi;
                int lastAdd = Mathf.Min(m_configModel.danyaoDataDic[dyId].addNum * num, stillEat);
                // The change goes through UserAttributeService instead of writing BaseUserAttrib
                // directly.
                UserAttributeService.ChangeUserAttribute(UserAttribId.AttribShenShi, lastAdd);

                _newItemService.ReduceItemByItemId(dyId, num);

                (MVCSBaseData.serviceDic[AchievementService.NAME] as  AchievementService).EatDanyaoAchievement(dyId,num);
                return true;
            }
            else
            {
                // At the cap nothing is consumed and a toast is shown instead.
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "神识达到上限");
                return false;
            }
        }

        //吃加功法经验的丹药
        public bool eatAddFajueExp(int dyId, int num, RoleVO roleVO)
        {
            if (roleVO == null)
            {
                return false;
            }
            else
            {
             
                // The cap comes from gfMaxExp indexed by the role's jj. For example, cap 500,
                // gfexp 480, addNum 30 and num 1 add min(30, 20) = 20.
                int Max = m_configModel.gfMaxExp[roleVO.jj];
                int stillEat = Max - roleVO.gfexp;
                int LastAdd = Mathf.Min(m_configModel.danyaoDataDic[dyId].addNum * num, stillEat);
                roleVO.gfexp += LastAdd;
               
                Debug.Log(dyId + "之前有多少个" + _newItemService.GetCountByItemId(dyId));
                _newItemService.ReduceItemByItemId(dyId, num);
                   
                    Debug.Log(
                        dyId + "之后有多少个" + _newItemService.GetCountByItemId(dyId));
                (MVCSBaseData.serviceDic[AchievementService.NAME] as  AchievementService).EatDanyaoAchievement(dyId,num);
            }

            // Any non-null role leads here, so the method returns true for it.
            return true;
        }
    }
}
