/*
 * Runs the alchemy building: one assigned disciple, building upgrades paid in materials or
 * currency, and a batch brew that finishes one pill every oneNeedTime seconds with a success roll
 * for each. All state lives in AlchemyModel; the service changes it, pushes it to every registered
 * IAlchemyBackHandlerToUI, and saves it with sendBuildMsg. Live timing runs in gameUpdate while
 * isRun is set, and CalcPeiFang catches up on pills that server time since startTime says are due.
 * For that reason the saved startTime, oneNeedTime and counts must stay consistent with each
 * other.
 */
using System.Collections.Generic;
using Google.Protobuf;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using UnityEngine;
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 炼丹房：入驻弟子、升级、炼丹（逐颗计时，按成功率出丹）、取消、离线结算
    /// </summary>
    public class AlchemyService : MVCSService
    {
        public static string NAME = "AlchemyService";

        /// <summary>
        /// Gate for gameUpdate; while it is false the countdown stops and no pills finish.
        /// </summary>
        public bool isRun;

        /// <summary>
        /// Registered UI listeners; every broadcast iterates a ToArray copy, so a handler can
        /// register or log out during a callback without breaking the loop.
        /// </summary>
        private List<object> iList = new List<object>();

        private AlchemyModel model;
        private ConfigModel configModel;
        private GameModel gameModel;
        private GJGModel gjgModel;
        private WebSocketService socketService;
        private MDService mdService;
        private NewItemService _newItemService;

        protected override void init()
        {
            model = (AlchemyModel)getModel(AlchemyModel.NAME);
            configModel = (ConfigModel)getModel(ConfigModel.NAME);
            gameModel = (GameModel)getModel(GameModel.NAME);
            gjgModel = (GJGModel)getModel(GJGModel.NAME);
            socketService = (WebSocketService)getService(WebSocketService.NAME);
            mdService = (MDService)getService(MDService.NAME);
            _newItemService = (NewItemService)getService(NewItemService.NAME);
        }

        /// <summary>
        /// Sends the current disciple, timers and brew to the new listener at once, so a view
        /// opened mid-brew shows the live state. With no brew running (nowAlchemyId 0) the need
        /// data is null. The third argument here is 0, where startAlchemy passes 1 and
        /// cancelAlchemy passes 2.
        /// </summary>
        public void register(IAlchemyBackHandlerToUI i)
        {
            iList.Add(i);
            i.firstRoleHandler(model.firstRole, model.succ);
            i.lessTimeHandler(model.nextTimeLess, model.nextAllTimeLess);
            AlchemyNeedVO needVO = model.nowAlchemyId == 0 ? null : model.getAlchemySubProNum(model.nowAlchemyId, model.nowAlchemyNum, 0);
            i.startAlchemyHandler(model.nowAlchemyId, model.nowAlchemyNum, needVO, gjgModel.proNumDic(), model.nextAllTimeLess);
        }

        public void logout(IAlchemyBackHandlerToUI i)
        {
            iList.Remove(i);
        }

        /// <summary>
        /// 设置炼丹弟子，为空表示撤出
        /// </summary>
        public void setFirstRole(RoleVO roleVO = null)
        {
            // The previous disciple is freed first; passing the same role as before frees it and
            // then marks it again, so it stays assigned.
            RoleVO oldRole = model.firstRole;
            if (oldRole != null)
            {
                oldRole.workType = 0;
                oldRole.workChildType = 0;
                oldRole.inBUILDPos = -1;
            }
            if (roleVO != null)
            {
                roleVO.workType = 3;
                roleVO.workChildType = 0;
                roleVO.inBUILDPos = 0;
            }
            // Bonus and success rate are recomputed after the role fields change, so listeners
            // receive the values that match the new disciple.
            model.calAdd(model.nowAlchemyId);
            model.calsucc(model.nowAlchemyId);
            foreach (IAlchemyBackHandlerToUI i in iList.ToArray())
            {
                i.firstRoleHandler(model.firstRole, model.succ);
            }
            AchievementService achievementService = MVCSBaseData.serviceDic[AchievementService.NAME] as AchievementService;
            achievementService.SetRoleWorkeTypeAchievement();
        }

        /// <summary>
        /// 升级炼丹房 type 0：材料，1：仙玉，2：材料不足部分用仙玉补
        /// </summary>
        public void buildLvup(int type)
        {
            // At or above alchemyMaxLv nothing is charged, raised or saved.
            if (model.lv >= configModel.alchemyMaxLv)
            {
                Debug.Log("超过等级上限");
                return;
            }
            LvupNeedVO lvupNeedVO = model.needBuildLvup();
            int len = lvupNeedVO.proIdArr.Length;
            switch (type)
            {
                case 0:
                    for (int i = 0; i < len; i++)
                    {
                        gjgModel.proDic()[lvupNeedVO.proIdArr[i]].num -= lvupNeedVO.proNumArr[i];
                    }
                    break;
                case 1:
                    gameModel.rmb -= lvupNeedVO.rmb;
                    mdService.sendMDWealth(WealthType.WealthDiamond, 0 - lvupNeedVO.rmb, ReasonId.ReasonBuildingUpgrade, 3);
                    break;
                case 2:
                    gameModel.rmb -= lvupNeedVO.bq_rmb;
                    mdService.sendMDWealth(WealthType.WealthDiamond, 0 - lvupNeedVO.bq_rmb, ReasonId.ReasonBuildingUpgrade, 3);
                    for (int i = 0; i < len; i++)
                    {
                        int proId = lvupNeedVO.proIdArr[i];
                        // Case 2 removes only what the player holds of each material, the smaller
                        // of held and required: holding 6 of a needed 10 removes 6, and bq_rmb
                        // covers the rest.
                        _newItemService.ReduceItemByItemId(gjgModel.proDic()[proId].itemId, gjgModel.proDic()[proId].num < lvupNeedVO.proNumArr[i] ? gjgModel.proDic()[proId].num : lvupNeedVO.proNumArr[i]);
                    }
                    break;
            }
            // The level rises only after payment; openAlchemy and calsucc then refresh the open
            // recipes and the success rate for the current brew.
            model.lv++;
            model.openAlchemy();
            model.calsucc(model.nowAlchemyId);
            foreach (IAlchemyBackHandlerToUI i in iList.ToArray())
            {
                i.buildLvupHandler(model.lv, model.succ, model.openAlchemyDic);
            }
            sendBuildMsg();
        }

        /// <summary>
        /// 开始炼丹：扣除材料，逐颗计时
        /// </summary>
        public void startAlchemy(int alchemyId, int num)
        {
            // Materials are handled before any timer state is overwritten, using mode 1.
            AlchemyNeedVO needVO = model.getAlchemySubProNum(alchemyId, num, 1);
            model.nowAlchemyId = alchemyId;
            model.nowAlchemyNum = num;
            model.lessNum = num;
            model.successNum = 0;
            model.calAdd(alchemyId);
            model.calsucc(alchemyId);
            // Example: a recipe time of 60 with addSpeed 0.2 gives 48 seconds per pill, and num 3
            // gives nextAllTimeLess 144 and allEndTime of startTime plus 144. addSpeed comes from
            // the calAdd call just above, so that call must come first.
            model.oneNeedTime = configModel.AlchemysVODic[alchemyId].time * (1 - model.addSpeed);
            model.nextTimeLess = model.oneNeedTime;
            model.nextAllTimeLess = model.oneNeedTime * num;
            // startTime is server time truncated to whole seconds; CalcPeiFang measures elapsed
            // time against it.
            model.startTime = (int)gameModel.serverTime;
            model.allEndTime = model.startTime + (int)model.nextAllTimeLess;
            foreach (IAlchemyBackHandlerToUI i in iList.ToArray())
            {
                i.startAlchemyHandler(alchemyId, num, needVO, gjgModel.proNumDic(), model.nextAllTimeLess);
            }
            sendBuildMsg();
        }

        /// <summary>
        /// 取消炼丹：未炼的材料退回
        /// </summary>
        public void cancelAlchemy()
        {
            if (model.nowAlchemyId == 0) return;
            // Only lessNum, the pills not yet finished, is passed, so finished pills are left out
            // of the returned materials. The need data is read before ResetAlchemyStat clears the
            // brew.
            AlchemyNeedVO needVO = model.getAlchemySubProNum(model.nowAlchemyId, model.lessNum, 2);
            model.ResetAlchemyStat();
            foreach (IAlchemyBackHandlerToUI i in iList.ToArray())
            {
                i.cancelAlchemyHandler(needVO, gjgModel.proNumDic());
            }
            sendBuildMsg();
        }

        /// <summary>
        /// 离线期间完成的丹药结算
        /// </summary>
        public void CalcPeiFang()
        {
            // lixianNum is cleared on every call, so it only reports pills that succeeded in this
            // catch-up.
            model.lixianNum = 0;
            if (model.nowAlchemyId == 0 || model.lessNum <= 0 || model.oneNeedTime <= 0) return;
            int alchemyId = model.nowAlchemyId;
            model.lixianName = configModel.ItemVODic[configModel.AlchemysVODic[alchemyId].item_id].name;
            float passed = (float)(gameModel.serverTime - model.startTime);
            // Trace: oneNeedTime 10, nowAlchemyNum 5, lessNum 4 and passed 35 give doneNum 3 and
            // finishNum 3 - 1 = 2. Two rolls run and lessNum drops to 2, then nextTimeLess becomes
            // 40 - 35 = 5 and nextAllTimeLess 50 - 35 = 15. doneNum is capped at the batch size,
            // and a finishNum of zero or less runs no rolls.
            int doneNum = Mathf.Min(model.nowAlchemyNum, (int)(passed / model.oneNeedTime));
            int finishNum = doneNum - (model.nowAlchemyNum - model.lessNum);
            for (int n = 0; n < finishNum; n++)
            {
                if (alchemyOne())
                {
                    model.lixianNum++;
                }
            }
            if (model.lessNum <= 0)
            {
                model.ResetAlchemyStat();
            }
            else
            {
                model.nextTimeLess = model.oneNeedTime * (doneNum + 1) - passed;
                model.nextAllTimeLess = model.oneNeedTime * model.nowAlchemyNum - passed;
            }
            sendBuildMsg();
        }

        /// <summary>
        /// 炼成一颗，按成功率出丹
        /// </summary>
        private bool alchemyOne()
        {
            model.lessNum--;
            // Random.Range with ints returns 0 to 99, so succ acts as a percentage: 70 passes for
            // 70 of the 100 values, 100 or more always passes, and 0 or less never does.
            bool isSucc = Random.Range(0, 100) < model.succ;
            if (isSucc)
            {
                model.successNum++;
                // Only a successful roll adds the pill item; a failed roll still uses up one of
                // lessNum.
                _newItemService.AddItem(configModel.AlchemysVODic[model.nowAlchemyId].item_id, 1);
            }
            return isSucc;
        }

        protected override void gameUpdate()
        {
            // Unlike CalcPeiFang, this counts down with frame time, not server time.
            if (!isRun || model.lessNum <= 0) return;
            model.nextTimeLess -= Time.deltaTime;
            model.nextAllTimeLess -= Time.deltaTime;
            if (model.nextTimeLess <= 0)
            {
                int alchemyId = model.nowAlchemyId;
                bool isSucc = alchemyOne();
                foreach (IAlchemyBackHandlerToUI i in iList.ToArray())
                {
                    i.alchemyCompleteHandler(isSucc, model.lessNum, alchemyId);
                }
                if (model.lessNum > 0)
                {
                    // Adding instead of resetting keeps the overshoot, so a timer at -0.02 with a
                    // 48 second cycle becomes 47.98. At most one pill finishes per frame.
                    model.nextTimeLess += model.oneNeedTime;
                }
                else
                {
                    // alchemyId was captured before alchemyOne and the reset, so the all-complete
                    // listeners still receive the finished recipe.
                    model.ResetAlchemyStat();
                    foreach (IAlchemyBackHandlerToUI i in iList.ToArray())
                    {
                        i.alchemyAllCompleteHandler(alchemyId);
                    }
                }
                sendBuildMsg();
            }
            // Listeners get the timers every frame while a brew runs, including the frame in which
            // a pill finishes.
            foreach (IAlchemyBackHandlerToUI i in iList.ToArray())
            {
                i.lessTimeHandler(model.nextTimeLess, model.nextAllTimeLess);
            }
        }

        /// <summary>
        /// 发送炼丹房存档
        /// </summary>
        public void sendBuildMsg()
        {
            // The save holds both absolute times and counts; oneNeedTime is written as a string
            // because it is a float.
            LitJson.JsonData jsonData = new LitJson.JsonData();
            jsonData["endt"] = model.allEndTime;
            jsonData["oneNedT"] = model.oneNeedTime.ToString();
            jsonData["st"] = model.startTime;
            jsonData["an"] = model.nowAlchemyNum;
            jsonData["ln"] = model.lessNum;
            jsonData["id"] = model.nowAlchemyId;
            jsonData["sucn"] = model.successNum;
            BuildingCommonInfo info = new BuildingCommonInfo
            {
                Lv = model.lv,
                ExInfo = jsonData.ToJson()
            };
            // The JSON travels in BuildingCommonInfo.ExInfo beside the level, and that message is
            // serialized as the body of a CmdSaveLdf packet.
            Packet pk = new Packet
            {
                Command = Command.CmdSaveLdf,
                Body = ByteString.CopyFrom(info.ToByteArray())
            };
            socketService.sendMsg(pk.ToByteArray());
        }
    }
}
