/*
 * Works out what reviving a dead role costs, and applies either a revive or a speed-up to its
 * revive timer. getFuHuoCondition reads the revive config for the role's jj, picks the drug item
 * for that config and counts how many the player holds. fuhuo and JiaSu change the RoleVO's timing
 * fields against the server time in GameModel, consume a drug and record achievements. fuhuo also
 * notifies the UIs added through registerUI.
 */
using UnityEngine;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using System.Collections.Generic;
using HotFix_XXGame.globals;
using ILRuntimeMVCS;

namespace HotFix_XXGame.services
{
    //复活的时候需要的数据
    public class FuHuoData
    {
        /// <summary>
        /// Filled by getFuHuoCondition with the drug's item config, the revive config, and the
        /// number of that drug held.
        /// </summary>
        public ItemVO yao;
        public FuhuoVO fuhuoVo;
        public int totalNum;
    }

    public class FuHuoService : MVCSService
    {

        public static string NAME = "FuHuoService";

        public GameModel gameModel;
        private ConfigModel configModel;

        private List<object> uiList = new List<object>();

        private NewItemService _newItemService;

        protected override void init()
        {
            gameModel = getModel(GameModel.NAME) as GameModel;
            configModel = getModel(ConfigModel.NAME) as ConfigModel;

            _newItemService = getService(NewItemService.NAME) as NewItemService;

        }

        public void registerUI(IFuHuoBackHandlerToUI i)
        {
            uiList.Add(i);
        }

        public void logoutUI(IFuHuoBackHandlerToUI i)
        {
            uiList.Remove(i);
        }

        private void fuhuoHandler(bool isSuccess)
        {
            // Passes the result to each registered UI in list order, skipping null entries.
            for (int i = 0; i < uiList.Count; i++)
            {
                if (uiList[i] != null)
                {
                    ((IFuHuoBackHandlerToUI)uiList[i]).fuhuoHandler(isSuccess);
                }
            }
        }

        public FuHuoData getFuHuoCondition(RoleVO roleVo)
        {
            // An out-of-range jj is only logged; the lookup below still runs with key jj + 1, so
            // jj 0 to 9 reads configs 1 to 10.
            if (roleVo.jj < 0 || roleVo.jj > 9)
            {
                Debug.Log("角色的等阶不在指定范围！！等阶：" + roleVo.jj);
            }

            var fuHuoData = new FuHuoData();
            var fhConfig = configModel.FuhuoVODic[roleVo.jj + 1];
            fuHuoData.fuhuoVo = fhConfig;
            fuHuoData.yao = configModel.ItemVODic[getFuHuoYaoId(fhConfig.yaoLv)];
            fuHuoData.totalNum = _newItemService.GetCountByItemId(getFuHuoYaoId(fhConfig.yaoLv));
            return fuHuoData;
        }

        /// <summary>
        /// Maps drug levels 1 to 5 to item ids 304001 to 304005; any other level gives 0.
        /// </summary>
        public int getFuHuoYaoId(int pj)
        {
            int ret = 0;
            switch (pj)
            {
                case 1:
                    ret = 304001;
                    break;
                case 2:
                    ret = 304002;
                    break;
                case 3:
                    ret = 304003;
                    break;
                case 4:
                    ret = 304004;
                    break;
                case 5:
                    ret = 304005;
                    break;
            }

            return ret;

        }


        public void fuhuo(RoleVO roleVo, int YaoID = 0)
        {
            AchievementService _achievementService = MVCSBaseData.serviceDic[AchievementService.NAME] as AchievementService;
            // Percent cut for each drug, indexed by YaoID - 304001, so a nonzero YaoID must be
            // between 304001 and 304005. For example, a need time of 600 with YaoID 304002 cuts 40
            // percent: 600 * 60 / 100 = 360.
            int[] cutTime = new int[5] { 30, 40, 50, 70, 90 };

            var fhConfig = configModel.FuhuoVODic[roleVo.jj + 1];
            if (YaoID != 0)
            {
                _newItemService.ReduceItemByItemId(YaoID, 1);
                roleVo.reLifeNeedTime = (roleVo.reLifeNeedTime * (100 - cutTime[YaoID - 304001])) / 100;
                _achievementService.EatDanyaoAchievement(getFuHuoYaoId(fhConfig.yaoLv), 1); //加成就
            }

            // The end time becomes the current server time plus the need time, which may have been
            // reduced above.
            roleVo.reLifeTime = gameModel.CurrentServerTime;   //复活的时间
            roleVo.isDeath = 0;
            roleVo.endRelifeTime = roleVo.reLifeTime + roleVo.reLifeNeedTime;

            _achievementService.FuHuoRoleAchievement(roleVo); //复活次数

            dispatchEvent(GlobalEvent.DD_ROLE_STATE_CHANGE, roleVo);
            fuhuoHandler(true);
        }

        public void JiaSu(RoleVO roleVo, int YaoID, int TimeLess)
        {
            var fhConfig = configModel.FuhuoVODic[roleVo.jj + 1];
            int leftTime = roleVo.endRelifeTime - gameModel.CurrentServerTime;
            // Integer division truncates. With 100 left and TimeLess 40 the new need is 60, so the
            // end is now + 60. With 1 left and TimeLess 30 the result is 70 / 100 = 0, so the role
            // revives at once with isDeath -1 and a state-change event.
            if (((leftTime * (100 - TimeLess)) / 100) < 1) //如果减少后的时间小于1，则直接复活
            {
                roleVo.reLifeNeedTime = 0;
                roleVo.isDeath = -1; //复活使用丹药，则立即复活
                dispatchEvent(GlobalEvent.DD_ROLE_STATE_CHANGE, roleVo);
            }
            else
            {
                roleVo.reLifeNeedTime = (leftTime * (100 - TimeLess)) / 100;
            }

            AchievementService _achievementService = MVCSBaseData.serviceDic[AchievementService.NAME] as AchievementService;
            _achievementService.EatDanyaoAchievement(getFuHuoYaoId(fhConfig.yaoLv), 1);  //加成就

            roleVo.reLifeTime = gameModel.CurrentServerTime;   //加速复活的时间
            // The drug is used up in both branches, and the end time is recomputed from now, so it
            // equals now in the instant case.
            _newItemService.ReduceItemByItemId(YaoID, 1);
            roleVo.endRelifeTime = roleVo.reLifeTime + roleVo.reLifeNeedTime;
        }
    }
}
