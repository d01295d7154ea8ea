/*
 * Runs a role's yunyou trip from start to settlement. startYunYou draws a trip length from the
 * weighted config table, marks the role busy and stamps its start time and needed seconds on the
 * RoleVO. yunYouEnd later reads those fields, clears them, and settles the trip: a death roll,
 * stones scaled by how much of the trip elapsed, and sometimes an extra item bag. Objects added
 * through registerUI hear about both events through the two private broadcast helpers. init must
 * run before either call so the models and services are fetched.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using System;
using System.Collections.Generic;
using UnityEngine;
namespace HotFix_XXGame.services
{
    public class DDYunYouService : MVCSService
    {
        public static string NAME = "DDYunYouService";
        public GameModel gameModel;
        private ConfigModel configModel;
        private NewItemModel _newItemModel;
        private NewItemService _newItemService;
        private AdventureModel _adventureModel;
        private MDService mdService;
        /// <summary>
        /// Entries are stored as object and cast to IYunYouBackHandlerToUI only when broadcasting,
        /// and null entries are skipped. Add does not check for duplicates, so a UI registered
        /// twice is notified twice, while Remove drops only one copy.
        /// </summary>
        private List<object> uiList = new List<object>();
        private readonly int Hour2Second = 3600;
        /// <summary>
        /// 此处主要完成数据的初始化
        /// </summary>
        override protected void init()
        {
            gameModel = (GameModel)getModel(GameModel.NAME);
            _newItemModel = (NewItemModel)getModel(NewItemModel.NAME);
            configModel = (ConfigModel)getModel(ConfigModel.NAME);
            _adventureModel = (AdventureModel)getModel(AdventureModel.NAME);
            mdService = (MDService)getService(MDService.NAME);
            _newItemService = (NewItemService)getService(NewItemService.NAME);
        }
        /// <summary>
        /// UI层 - 注册 1
        /// </summary>
        /// <param name="i"></param>
        public void registerUI(IYunYouBackHandlerToUI i)
        {
            uiList.Add(i);
        }

        /// <summary>
        /// UI层 - 注销 1
        /// </summary>
        /// <param name="i"></param>
        public void logoutUI(IYunYouBackHandlerToUI i)
        {
            uiList.Remove(i);
        }

        /// <summary>
        /// needTime here is in hours (the caller's time or the config time), not the seconds stored
        /// on the role.
        /// </summary>
        private void startYunYouHandler(int needTime)
        {
            for (int i = 0; i < uiList.Count; i++)
            {
                if (uiList[i] != null)
                {
                    ((IYunYouBackHandlerToUI)uiList[i]).startYunYouHandler(needTime);
                }
            }
        }
        private void yunYouEndHandler(YunYouEndData yunYouEndData)
        {
            for (int i = 0; i < uiList.Count; i++)
            {
                if (uiList[i] != null)
                {
                    ((IYunYouBackHandlerToUI)uiList[i]).yunYouEndHandler(yunYouEndData);
                }
            }
        }

        //主要处理 - 开始云游（传入界面中需要云游的角色）
        /// <param name="roleVo">弟子角色的VO</param>
        public void startYunYou(RoleVO roleVo, int time = 0)
        {
            //这里根据概率产生随机的时间

            int[] probability = new int[configModel.YunyouVODic.Count];
            int rateTotal = 0;
            foreach (KeyValuePair<int, YunyouVO> kvp in configModel.YunyouVODic)
            {
                // This assumes the config keys run 1..Count with no gaps, since key k fills slot
                // k-1. With keys 1,2,3 weighted 50,30,20 the array is [50,30,20] and rateTotal is
                // 100.
                probability[kvp.Key - 1] = kvp.Value.timeGL;
                rateTotal += kvp.Value.timeGL;
            }
            // Rand returns a slot index, so +1 maps it back to a config key. A roll of 65 passes
            // the cumulative 50 and stops at 80, giving index 1 and therefore key 2.
            int randomIndex = Rand(probability, rateTotal);
            var yyVo = configModel.YunyouVODic[randomIndex + 1];

            Debug.Log("随机到的时间为：" + yyVo.time);

            // workType 300 marks the role as away; yunYouEnd sets it back to 0.
            roleVo.workType = 300;

            roleVo.yunYouStartTime = (int)gameModel.serverTime;
            // A nonzero time in hours overrides the random draw, but the draw above still happens.
            // For example, time 2 stores 7200 seconds.
            if (time != 0)
            {
                roleVo.yunYouNeedTime = time * Hour2Second;
            }
            else
            {
                roleVo.yunYouNeedTime = yyVo.time * Hour2Second;
            }
            roleVo.yunYouEndTime = 0;
            //排队同步
            mdService.sendMDYunYou(roleVo.DBId);

            //服务器获取基础信息
            dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20065);

            dispatchEvent(GlobalEvent.DAILY_TASK_INFO_SEND, 40016);

            //更新界面状态
            dispatchEvent(GlobalEvent.DD_ROLE_STATE_CHANGE, roleVo);

            //通知数据
            startYunYouHandler(time != 0 ? time : yyVo.time);
        }
        //结束云游
        public void yunYouEnd(RoleVO roleVo, bool IsShrinkTime = false)
        {
            var startTime = roleVo.yunYouStartTime;
            var needTime = roleVo.yunYouNeedTime;

            YunYouEndData yunYouEndData = new YunYouEndData();
            // The trip counts as finished once start plus needed seconds is at or before server
            // time. Only then are adventure hooks fired: 1, 2, 3 and 6 hours each map to their own
            // code, other lengths inform nothing, and the map event is started in every finished
            // case.
            if (startTime + needTime - (int)gameModel.serverTime <= 0)
            {
                int length = needTime / 3600;
                switch (length)
                {
                    case 1:
                        _adventureModel.InformAdventureAll(601);
                        break;
                    case 2:
                        _adventureModel.InformAdventureAll(602);
                        break;
                    case 3:
                        _adventureModel.InformAdventureAll(603);
                        break;
                    case 6:
                        _adventureModel.InformAdventureAll(604);
                        break;
                }

                _adventureModel.StartAdventureMapEvent(900001);
            }

            // The role is reset before any rewards are rolled, while startTime and needTime keep
            // the old values in locals for the rest of the method.
            roleVo.workType = 0;
            roleVo.yunYouStartTime = 0;
            roleVo.yunYouNeedTime = 0;
            roleVo.yunYouEndTime = (int)gameModel.serverTime;

            YunyouVO curYYVo = null;
            foreach (KeyValuePair<int, YunyouVO> kvp in configModel.YunyouVODic)
            {
                // Integer division matches the config by whole hours, so a need of 5400 seconds is
                // treated as 1 hour.
                if (needTime / Hour2Second == kvp.Value.time)
                {
                    curYYVo = kvp.Value;
                    break;
                }
            }
            // With no matching entry, the UI gets end data with no award, and DD_ROLE_STATE_CHANGE
            // is not dispatched even though the role was already reset.
            if (curYYVo == null)
            {
                Debug.Log(" 异常！ curYYVo == null 云游时间 为 " + needTime / Hour2Second);
                yunYouEndHandler(yunYouEndData);
                return;
            }

            // A shrink-time end skips the death roll. Otherwise Range(1, 101) yields 1..100, so
            // rolls of 10 or less (10%) kill the role and end the method with no stones.
            if (!IsShrinkTime)
            {
                var randomNum = UnityEngine.Random.Range(1, 100 + 1);
                Debug.Log("云游--死亡随机数:" + randomNum + ", 死亡概率：" + 10);
                if (randomNum <= 10)
                {
                    roleVo.isDeath = 1;
                    roleVo.deathTime = (int)gameModel.serverTime;
                    dispatchEvent(GlobalEvent.DD_ROLE_STATE_CHANGE, roleVo);

                    yunYouEndData.isDeath = true;
                    yunYouEndHandler(yunYouEndData);

                    return;
                }
            }

            //更新界面状态
            dispatchEvent(GlobalEvent.DD_ROLE_STATE_CHANGE, roleVo);

            // This branch is an early end that is not a shrink. proportion is the elapsed fraction
            // times 0.3, so 3600 of 7200 seconds gives 0.15. Stones are the realm factor × hours ×
            // baseAward × proportion × a random factor between range[0] and range[1], rounded up.
            // Early ends never reach the extra-item roll.
            if (!IsShrinkTime && startTime + needTime - (int)gameModel.serverTime > 0)
            {
                var proportion = ((int)gameModel.serverTime - startTime) / (float)needTime * 0.3f;
                var randFloatNum = UnityEngine.Random.Range(curYYVo.range[0], curYYVo.range[1]);
                Debug.Log("云游--灵石数量 =  proportion：" + proportion + " ,randFloatNum:" + randFloatNum + " ,境界系数" + configModel.yunyouJJXS[roleVo.jj] + " ,time:" + curYYVo.time + " ,baseAward" + curYYVo.baseAward);
                var baseLingShiNum = Mathf.CeilToInt(configModel.yunyouJJXS[roleVo.jj] * curYYVo.time * curYYVo.baseAward * proportion * randFloatNum);
                gameModel.addMoney(baseLingShiNum);
                yunYouEndData.baseAwardNum = baseLingShiNum;

                yunYouEndHandler(yunYouEndData);
            }
            else
            {
                // This branch covers finished trips and every shrink-time end, paying the full
                // formula with no proportion factor.
                var randFloatNum = UnityEngine.Random.Range(curYYVo.range[0], curYYVo.range[1]);
                Debug.Log("云游--灵石数量 =   randFloatNum:" + randFloatNum + " ,境界系数" + configModel.yunyouJJXS[roleVo.jj] + " ,time:" + curYYVo.time + " ,baseAward" + curYYVo.baseAward);
                var baseLingShiNum = Mathf.CeilToInt(configModel.yunyouJJXS[roleVo.jj] * curYYVo.time * curYYVo.baseAward * randFloatNum);
                gameModel.addMoney(baseLingShiNum);
                yunYouEndData.baseAwardNum = baseLingShiNum;

                #region  前端添加的额外奖励，服务器添加的额外奖励
                var randomNum = UnityEngine.Random.Range(1, 100 + 1);
                // The extra-item chance in percent is ceil(meili / 200 × 100), so meili 100 gives
                // 50, and meili 200 or more passes every roll of 1..100.
                var baseProbability = Mathf.CeilToInt(roleVo.baseRoleDataVO.meili / 200.0f * 100);
                Debug.Log("云游--额外奖励随机数:" + randomNum + ", 额外奖励概率：" + baseProbability + " ,魅力值：" + roleVo.baseRoleDataVO.meili);
                if (randomNum > baseProbability)
                {
                    DebugTest.Error("未获得 额外奖励");

                    yunYouEndHandler(yunYouEndData);

                    return;
                }

                var itmeVoArray = getAwardItem(curYYVo.time, roleVo.jj);
                var itemVO = _newItemModel.InitItemVo(itmeVoArray[0], itmeVoArray[1], false);//随机道具
                Debug.Log("添加云游背囊");
                // A bag item 800017 is created first. The random item is then added with the bag's
                // DBId as its last argument. exAward reports the bag, not the random item inside
                // it.
                var itemVo = _newItemService.AddItem(800017, 1, false, "-10000")[0];
                _newItemService.AddItem(itemVO.itemId, itemVO.num, false, itemVo.DBId);
                Debug.Log(string.Format("创建云游奖励道具{0}数量{1}", itemVO.name, itemVO.num));
                yunYouEndData.exAward = itemVo;
                #endregion

                yunYouEndHandler(yunYouEndData);
            }
        }

        /// <summary>
        /// Picks one reward slot from the realm's row using weights that are assumed to total 100.
        /// The count is drawn from min..max inclusive (the +1 offsets Unity's exclusive int max)
        /// and then multiplied by the trip hours, so min 2, max 4 and 3 hours gives 6..12.
        /// </summary>
        private int[] getAwardItem(int yyTime, int jj)
        {
            var curYYJLVo = configModel.YunyouJLVODic[jj];
            int randGL = Rand(curYYJLVo.glArr, 100);   //随机概率

            int randNum = UnityEngine.Random.Range(curYYJLVo.minCountArr[randGL], curYYJLVo.maxCountArr[randGL] + 1);
            randNum *= yyTime;

            return new int[] { curYYJLVo.IdArr[randGL], randNum };
        }
        /// <summary>
        /// 这个函数传入一个数组，和概率总和
        /// 将对应的概率与下标放入数组
        /// 最后返回命中的下标
        /// </summary>
        /// <param name="rate"></param>
        /// <param name="total"></param>
        /// <returns></returns>
        public int Rand(int[] rate, int total)
        {
            // Rolls 1..total and walks the cumulative weights, returning the first slot whose
            // running sum reaches the roll. If total exceeds the sum of rate, a roll past the sum
            // falls through to index 0.
            int rand = UnityEngine.Random.Range(1, total + 1);
            int temp = 0;
            for (int i = 0; i < rate.Length; i++)
            {
                temp += rate[i];
                if (rand <= temp)
                {
                    return i;
                }
            }
            return 0;
        }

    }
}
