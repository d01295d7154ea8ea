/*
 * Holds the recruitment building's state: its level, refresh count and timing, achievement stage
 * and talent-use counter, which initFirstData restores from the building's ExInfo JSON. init must
 * run first so that getRoleDic can read the recruitable roles from NewRoleModel. initFirstData and
 * needBuildLvup fetch GameModel and ConfigModel on every call, so they read the current server
 * time and refresh period. needBuildLvup prices the next level's materials and charges currency
 * for any shortfall, and GetTfAward returns the configured reward for an achievement stage.
 */
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.models
{
    public class GetRoleModel : MVCSModel
    {

        public static string NAME = "GetRoleModel";

        public float nextTimeLess = 0;//下一次刷新剩余时间
        public int refreshNum = 0;//刷新次
        public int lastTime = 0;//上一次刷新时间
        public int sLastTime = 0;//上一次刷新次数时间

        public int lv = 1;//招募阁建筑等级

        public int CollectStage = 0;//招募阁成就阶段

        public int zmdzUseTianfuCount = 0;//招募的弟子里在宗门对战里天赋使用次数
        public int zmdzUseTianfuTime = 0;//招募的弟子里在宗门对战里天赋使用时间

        /// <summary>
        /// Cached in init; getRoleDic reads its WXGRoles, so init must run before that call.
        /// </summary>
        private NewRoleModel _newRoleModel;//现有弟子

        public bool isRefresh = false;//下次进界面是否刷新

		public override void init()
		{
            _newRoleModel = getModel(NewRoleModel.NAME) as NewRoleModel;
        }

        public void initFirstData(BuildingCommonInfo toClient_LQFInfo)
        {

            GameModel gameModel = (GameModel)getModel(GameModel.NAME);
            ConfigModel configModel = (ConfigModel)getModel(ConfigModel.NAME);
            lv = toClient_LQFInfo.Lv;

            // An empty string and an empty JSON object both mean no refresh has been recorded;
            // this branch leaves sLastTime, CollectStage and isRefresh unchanged.
            if (toClient_LQFInfo.ExInfo == "{}" || toClient_LQFInfo.ExInfo == "")
            {
                UnityEngine.Debug.Log("没有刷新招募数据");
                refreshNum = 0; lastTime = 0; nextTimeLess = 0;
                zmdzUseTianfuCount = 0; zmdzUseTianfuTime = 0;
            }
            else
            {
                //info 7  {"lt":1586439375,"rn":0,"slt":1586438344}

                JsonData jsonData = JsonMapper.ToObject(toClient_LQFInfo.ExInfo);

                // lt, slt and rn are read without a key check, so a non-empty ExInfo is expected
                // to carry all three; the three later keys fall back to 0 when absent.
                lastTime = (int)jsonData["lt"];
                sLastTime = (int)jsonData["slt"];
                refreshNum = (int)jsonData["rn"];

                CollectStage = jsonData.Keys.Contains("collect") ? (int)jsonData["collect"] : 0;
                zmdzUseTianfuCount = jsonData.Keys.Contains("zmUseTf") ? (int)jsonData["zmUseTf"] : 0;
                zmdzUseTianfuTime = jsonData.Keys.Contains("zmUseTfTime") ? (int)jsonData["zmUseTfTime"] : 0;

                // More than one full refresh period since the last refresh means the list is due
                // to refresh on the next visit.
                if (gameModel.serverTime - lastTime > configModel.getRoleRefreshTime)
                {
                    isRefresh = true;
                }

                // Time left in the current cycle: with a period of 3600 and 5000 seconds elapsed,
                // 5000 % 3600 = 1400, so 2200 seconds remain.
                nextTimeLess = configModel.getRoleRefreshTime - (((int)gameModel.serverTime - lastTime) % configModel.getRoleRefreshTime);

                // lastTime moves to the start of the current cycle: serverTime - (3600 - 2200) =
                // serverTime - 1400, so later elapsed-time math counts from that cycle instead of
                // the stored stamp.
                lastTime = (int)(gameModel.serverTime - (configModel.getRoleRefreshTime - nextTimeLess));
                //招募天赋 用掉的刷新换取的天赋 消除
                if (refreshNum != 0 && TimeUtil.GetToadyEndTime(sLastTime, 24) < gameModel.serverTime)
                {
                    // Refreshes are counted per day: once the server time passes the day end that
                    // TimeUtil.GetToadyEndTime computes from sLastTime, the count starts over.
                    refreshNum = 0;
                }

                if (zmdzUseTianfuCount != 0 && TimeUtil.GetToadyEndTime(zmdzUseTianfuTime, 24) < gameModel.CurrentServerTime)
                {
                    // The talent-use counter resets the same way, keyed on zmdzUseTianfuTime and
                    // compared with CurrentServerTime.
                    zmdzUseTianfuCount = 0;
                }
            }

            // The free-refresh red point is raised in both branches while fewer than two refreshes
            // have been used.
            if (refreshNum < 2)
            {
                (MVCSBaseData.serviceDic[RedPointService.NAME] as RedPointService).AddRedPoint(RedPointType.WXGFree, "-1");
            }
        }

        //向前端传入数据的字典
        public Dictionary<int, RoleVO> getRoleDic()
        {
            Dictionary<int, RoleVO> dic = new Dictionary<int, RoleVO>();

            foreach (RoleVO role in _newRoleModel.WXGRoles.Values)
            {
                // Keyed by inZMDZPos; when two roles share a position, only the one enumerated
                // last remains.
                dic[role.inZMDZPos] = role;
            }
            return dic;
        }

        //计算建造所需材料
        public LvupNeedVO needBuildLvup()
        {

            GameModel gameModel = (GameModel)getModel(GameModel.NAME);
            ConfigModel configModel = (ConfigModel)getModel(ConfigModel.NAME);
            GJGModel gjgModel = (GJGModel)getModel(GJGModel.NAME);

            // At or above the configured cap there is no next level, so callers get null instead
            // of costs.
            if (lv >= configModel.getRoleMaxLv)
            {
                UnityEngine.Debug.Log("超出等级上限");
                return null;
            }
            LvupNeedVO vo = new LvupNeedVO();
            // Every cost comes from the config entry for lv + 1, the level being built toward.
            vo.proIdArr = gjgModel.getProIdArr(configModel.GetRoleLvupVODic[lv + 1].proIdArr);
            vo.proNumArr = configModel.GetRoleLvupVODic[lv + 1].proNumArr;
            vo.rmb = configModel.GetRoleLvupVODic[lv + 1].rmb;

            int parNum = vo.proIdArr.Length;
            vo.hasProNumArr = new int[parNum];
            int allNum = 0;
            int hasNum = 0;
            for (int i = 0; i < parNum; i++)
            {
                allNum = allNum + vo.proNumArr[i];
                vo.hasProNumArr[i] = gjgModel.proDic()[vo.proIdArr[i]].num;
                if (vo.hasProNumArr[i] < vo.proNumArr[i])
                {
                    // Owned amounts are capped at the requirement, so a surplus of one material
                    // cannot cover a shortage of another.
                    hasNum = hasNum + vo.hasProNumArr[i];
                }
                else
                {
                    hasNum = hasNum + vo.proNumArr[i];
                }

            }
            // Currency covers the missing share: needing 10 and 20 (30 in total) while owning 4
            // and 25 counts 4 + 20 = 24, so 1 - 24/30 = 0.2 of an rmb cost of 100 gives 20.
            vo.bq_rmb = (int)Math.Round((1 - ((float)hasNum) / ((float)allNum)) * vo.rmb);
            vo.has_rmb = gameModel.rmb;
            return vo;

        }


        //获取此等级可以领取奖励数据  stage->进度
        public TianfuCollectVO GetTfAward(int stage)
        {
            // Stages above 10 return null; any other stage is looked up directly in the config.
            if (stage > 10)
                return null;

            ConfigModel configModel = (ConfigModel)getModel(ConfigModel.NAME);

            return configModel.TianfuCollectVODic[stage];
        }

    }
}
