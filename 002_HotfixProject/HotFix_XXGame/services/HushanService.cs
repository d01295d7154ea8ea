/*
 * Runs the Hushan building: levelling it up, opening it for a number of hours, counting its
 * remaining time down each frame, and closing it. UI listeners added through register are notified
 * on open, on each frame tick, on close and on level-up. Open, close and level-up also save the
 * level and the open-time fields to the server through sendBuildMsg. OpenHuShan sets the
 * countdown, then CalcExpend charges the upkeep or closes again. gameUpdate counts down only while
 * isRun is true and time remains.
 */
using System.Collections.Generic;
using Google.Protobuf;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using LitJson;
using UnityEngine;
using Xiuxian.Zhangmen.Road;
using Command = Xiuxian.Zhangmen.Road.Command;
using ReasonId = Xiuxian.Zhangmen.Road.ReasonId;

namespace HotFix_XXGame.services
{
    public class HushanService : MVCSService
    {
        public static string NAME = "HushanService";

        /// <summary>
        /// Mirrors iList.Count and is refreshed by register and logout; the notification loops run
        /// up to this value.
        /// </summary>
        private int iListLen = 0;

        private YaoyuanModel yaoyuanModel;
        private ConfigModel configModel;
        private GJGModel gjgModel;
        private HushanModel model;
        private GameModel gameModel;
        private WebSocketService socketService;
        private NewItemService _newItemService;
        private MDService mdService;

        /// <summary>
        /// Listeners are kept as object and cast to IHushanBackHandlerToUI when notified; Add does
        /// no duplicate check, so a listener registered twice is notified twice.
        /// </summary>
        private List<object> iList = new List<object>();

        /// <summary>
        /// Gates the countdown in gameUpdate; nothing in this class sets it.
        /// </summary>
        public bool isRun;

        /// <summary>
        /// Resolves the models and services by name; the other methods dereference these fields, so
        /// this must run first.
        /// </summary>
        protected override void init()
        {
            model = (HushanModel)getModel(HushanModel.NAME);
            yaoyuanModel = (YaoyuanModel)getModel(YaoyuanModel.NAME);
            configModel = (ConfigModel)getModel(ConfigModel.NAME);
            gjgModel = (GJGModel)getModel(GJGModel.NAME);
            gameModel = (GameModel)getModel(GameModel.NAME);
            socketService = (WebSocketService)getService(WebSocketService.NAME);
            _newItemService = (NewItemService)getService(NewItemService.NAME);
            mdService = (MDService)getService(MDService.NAME);
            iListLen = 0;
        }

        public void register(IHushanBackHandlerToUI iHushan)
        {
            iList.Add(iHushan);
            iListLen = iList.Count;
        }

        public void logout(IHushanBackHandlerToUI iHushan)
        {
            iList.Remove(iHushan);
            iListLen = iList.Count;
        }

        /// <summary>
        /// The type picks the payment: 0 lowers the item counts in gjgModel.proDic directly, 1
        /// spends needVO.rmb diamonds, and 2 spends bq_rmb diamonds and removes items through
        /// NewItemService. Any other type pays nothing but still levels up.
        /// </summary>
        public void buildLvup(int type)
        {
            if (model.lv >= configModel.hushanMaxLv)
            {
                Debug.Log("超过等级上限");
                return;
            } 
            LvupNeedVO needVO = model.needBuildLvup();
            int num = needVO.proIdArr.Length;
            switch (type)
            {
                case 0:
                    for (int i = 0; i < num; ++i)
                    {
                        int proid = needVO.proIdArr[i];
                        ItemVO proVO = gjgModel.proDic()[proid];
                        proVO.num -= needVO.proNumArr[i];
                    }
                    break;
                case 1:
                    gameModel.rmb -= needVO.rmb;
                    // The amount is negated so that the reported wealth change is a spend.
                    mdService.sendMDWealth(WealthType.WealthDiamond, 0 - needVO.rmb, ReasonId.ReasonBuildingUpgrade, 10);
                    break;
                case 2:
                    gameModel.rmb -= needVO.bq_rmb;
                    mdService.sendMDWealth(WealthType.WealthDiamond, 0 - needVO.bq_rmb, ReasonId.ReasonBuildingUpgrade, 10);
                    for (int i = 0; i < num; ++i)
                    {
                        int proid = needVO.proIdArr[i];
                        // Removes no more than the player holds; for example, holding 3 when 5 are
                        // needed removes 3.
                        _newItemService.ReduceItemByItemId(gjgModel.proDic()[proid].itemId, Mathf.Min(gjgModel.proDic()[proid].num, needVO.proNumArr[i]));
                    }
                    break;
            }
            model.lv = model.lv + 1;
            // Loads the upkeep and pro_pow for the new level, so HuShanLvupVODic must have an
            // entry for lv + 1.
            model.expend = configModel.HuShanLvupVODic[model.lv].expendNumArr;
            model.pro_pow = configModel.HuShanLvupVODic[model.lv].pro_pow;
            buildLvupHandler();
        }
       

        /// <summary>
        /// For example, with 0.01 s left and a deltaTime of 0.016, the remaining time becomes
        /// -0.006. Listeners get that value once through OpeningHandler, then CloseHuShanHandler
        /// resets it to 0.
        /// </summary>
        protected override void gameUpdate()
        {
            if (!isRun)
            {
                return; 
            }
            if (model.GetLessTime <= 0f)
            {
                return;
            }
            model.SetLessTime(model.GetLessTime - Time.deltaTime);
            OpeningHuShanHandler();
            if (model.GetLessTime <= 0f)
            {
                CloseHuShanHandler();
                return;
            }
        }

        /// <summary>
        /// 检查能否开启护山大阵：
        /// 能就开启供奉规则
        /// 不能就关闭护山大阵
        /// </summary>
        private void CalcExpend()
        {
            // The upkeep is charged only when the check passes; otherwise closing zeroes the
            // countdown that OpenHuShan just set.
            if (isEnough())
            {
                DeleteHuShanExpend();
                OpenHuShanHandler();
            }
            else
            {
                CloseHuShanHandler();
            }
        }

        /// <summary>
        /// 供奉检测
        /// </summary>
        /// <returns></returns>
        public bool isEnough()
        {
            HuShanExpendVO hushanei = model.HuShanExpend();
            // Only the first entry of expendNumArr is checked against money, and it is the same
            // amount that DeleteHuShanExpend subtracts.
            if (gameModel.money < hushanei.expendNumArr[0])
            {
                Debug.Log("护山大阵每日维护灵石不足");
                string noexpend = "灵石不足";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, noexpend);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 护山大阵每日供奉
        /// </summary>
        public void DeleteHuShanExpend()
        {
            HuShanExpendVO hushanei = model.HuShanExpend();
            gameModel.subtractMoney(hushanei.expendNumArr[0]);
            mdService.sendMDWealth(WealthType.WealthGold, 0 - hushanei.expendNumArr[0],ReasonId.ReasonUnknown, 10);
        }


        /// <summary>
        /// 开启护山大阵规则
        /// </summary>
        /// <param name="hours"></param>
        public void OpenHuShan(int hours)
        {
            // Zero hours closes the building instead of opening it.
            if (hours == 0)
            {
                CloseHuShanHandler();
                return;
            }
            model.openTimeLong = hours;
            // The server time is truncated to int and saved as "ot" by sendBuildMsg.
            model.openTime = (int)gameModel.serverTime;  
            // Converts the hours to seconds; for example, 2 hours gives 7200.
            model.SetLessTime(hours * 3600); 
            CalcExpend();
            // The open sound plays even when the upkeep check in CalcExpend fails and the building
            // closes.
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOHUSHANOPEN);
        }

        private void OpenHuShanHandler()
        {
            for (int i = 0; i < iListLen; i++)
            {
                if (iList[i] != null)
                {
                    ((IHushanBackHandlerToUI)iList[i]).OpenHuShanHandler(model.openTime, model.openTimeLong);
                }
            }
            // Saves right after opening, so the server holds the new open time and length.
            sendBuildMsg();
        }

        private void CloseHuShanHandler()
        {
            // The fields are reset before listeners are notified, so they receive 0 and the save
            // stores ot = 0 and otl = 0.
            model.SetLessTime(0);
            model.openTime = 0;
            model.openTimeLong = 0;
            for (int i = 0; i < iListLen; i++)
            {
                if (iList[i] != null)
                {
                    ((IHushanBackHandlerToUI)iList[i]).CloseHuShanHandler(model.GetLessTime);
                }
            }
            sendBuildMsg();
        }

        /// <summary>
        /// Runs every frame and sends nothing to the server; only open, close and level-up save.
        /// </summary>
        private void OpeningHuShanHandler()
        {
            for (int i = 0; i < iListLen; i++)
            {
                if (iList[i] != null)
                {
                    ((IHushanBackHandlerToUI)iList[i]).OpeningHandler(model.GetLessTime);
                }
            }
        }

        /// <summary>
        /// Wraps the level and a JSON ExInfo holding "ot" and "otl" in a BuildingCommonInfo,
        /// serializes it as the body of a Packet, and sends the packet bytes over the socket.
        /// </summary>
        public void sendBuildMsg() //opentime要保存到数据库
        {
            Packet packet = new Packet();
            packet.Command = Command.CmdSaveHushanHall;
            BuildingCommonInfo buildingCommonInfo = new BuildingCommonInfo();
            buildingCommonInfo.Lv = model.lv;
            JsonData jsonData = new JsonData();
            jsonData["ot"] = model.openTime;
            jsonData["otl"] = model.openTimeLong;
            buildingCommonInfo.ExInfo = jsonData.ToJson();

            byte[] buildMsg = buildingCommonInfo.ToByteArray();
            packet.Body = Google.Protobuf.ByteString.CopyFrom(buildMsg);
            byte[] msg = packet.ToByteArray();
            socketService.sendMsg(msg);
        }

        private void buildLvupHandler()
        {
            for (int i = 0; i < iListLen; i++)
            {
                if (iList[i] != null)
                {
                    ((IHushanBackHandlerToUI)iList[i]).buildLvupHandler(model.lv, model.pro_pow, model.expend);
                }
            }
            // Saves the new level.
            sendBuildMsg();
        }
    }
}
