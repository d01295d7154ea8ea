/*
 * Keeps the main hall's state in the shared DaDianModel and saves it to the server. Each change
 * goes through SendBuildMsg, which packs the hall level and a JSON summary into one
 * CmdSaveMainHall message. Changes arrive three ways: global events wired in init, public calls
 * from UI and other services, and a per-frame timer in gameUpdate that clears expired sect
 * countdowns. UI objects that register are told the new level after each hall upgrade. Upgrades,
 * newly obtained techniques and sect unlocks also ask BuildUnlockModel for changed unlock states
 * and queue a popup for each one.
 */
using System;
using System.Collections.Generic;
using ILRuntimeMVCS;
using Google.Protobuf;
using LitJson;
using UnityEngine;
using Xiuxian.Zhangmen.Road;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.views;

namespace HotFix_XXGame.services
{
    public class DaDianService : MVCSService
    {
        /// <summary>
        /// Registered UI listeners for upgrade callbacks. They are held as object and cast back to
        /// IDaDianBackHandlerToUI when notified.
        /// </summary>
        List<object> iList = new List<object>();
        /// <summary>
        /// Cached copy of iList.Count. register and logout refresh it, and buildLvupHandler uses it
        /// as its loop bound.
        /// </summary>
        int iListLen = 0;
        public static string NAME = "DaDianService";

        ConfigModel _configModel;

        GJGModel gjgModel;

        DaDianModel model;
        GameModel _gameModel;
        AdventureModel _adventureModel;
        NewRoleModel _newRoleModel;
        AffairTaskService _affairTaskService => getService(AffairTaskService.NAME) as AffairTaskService;
        MDService mdService;
        WebSocketService socketService;
        NewItemService _newItemService;

        /// <summary>
        /// Resolves the models and services this class keeps, then subscribes to the hall events.
        /// MPstateChange, learnGtGf, getGtGf and getTianfu all end in a server save.
        /// </summary>
        protected override void init()
        {
            model = getModel(DaDianModel.NAME) as DaDianModel;
            _adventureModel = getModel(AdventureModel.NAME) as AdventureModel;
            _configModel = getModel(ConfigModel.NAME) as ConfigModel;
            gjgModel = getModel(GJGModel.NAME) as GJGModel;
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _newRoleModel = getModel(NewRoleModel.NAME) as NewRoleModel;
            socketService = getService(WebSocketService.NAME) as WebSocketService;
            mdService = getService(MDService.NAME) as MDService;
            _newItemService= getService(NewItemService.NAME) as NewItemService;
            iListLen = 0;
            addEventListener(GlobalEvent.DD_MP_STATE_CHANGE, MPstateChange);
            addEventListener(GlobalEvent.DD_LEARN_GTGF,learnGtGf );
            addEventListener(GlobalEvent.DD_GET_GTGF, getGtGf);
            addEventListener(GlobalEvent.DD_GET_TIANFU, getTianfu);
        }
        /// <summary>
        /// gameUpdate does nothing until another caller sets this to true.
        /// </summary>
        public bool isRun = false;
        /// <summary>
        /// Runs every frame and clears each sect countdown that has run out. Example: MPWodiEndTime
        /// 1000 with mpWodiCountdown 300 expires once serverTime reaches 1300. Each expiry
        /// dispatches DD_MP_STATE_CHANGE, so two expiries in one frame send two saves.
        /// </summary>
        protected override void gameUpdate()
        {

            if(!isRun) return;
            foreach (var item in model.MPVODic.Values)
            {
                if(item.MPWodiEndTime>0 && item.MPWodiEndTime+ _configModel.mpWodiCountdown <= _gameModel.serverTime)
                {
                    item.MPWodiEndTime=0;
                    dispatchEvent(GlobalEvent.DD_MP_STATE_CHANGE);
                }
            }
        }


        void MPstateChange(GEvent gEvent)
        {
            SendBuildMsg();
        }

        /// <summary>
        /// Event entry for a learned technique. The payload must be a DDMPResData; a null payload
        /// or one of another type is ignored.
        /// </summary>
        void learnGtGf(GEvent gEvent)
        {
            if (gEvent.data == null) return;
            DDMPResData info = gEvent.data as DDMPResData;
            if (info == null) return;
            addLearnedGTorGF(info._type, info._id);
        }
        void getGtGf(GEvent gEvent)
        {
            if (gEvent.data == null) return;
            DDMPResData info = gEvent.data as DDMPResData;
            if (info == null) return;
            AddGetGTorGf(info._type, info._id);
        }
        /// <summary>
        /// The payload is unboxed straight to int. A tianfu id that is already in the list is
        /// ignored, so no extra save is sent for it.
        /// </summary>
        void getTianfu(GEvent gEvent)
        {
            if (gEvent.data == null) return;
            int tfId = (int)gEvent.data;
            if (!model.collectTianfuList.Contains(tfId))
            {
                model.collectTianfuList.Add(tfId);
                SendBuildMsg();
            }

        }

        /// <summary>
        /// The listener is not checked for duplicates, so registering the same listener twice makes
        /// it receive each callback twice.
        /// </summary>
        public void register(IDaDianBackHandlerToUI iDaDian)
        {

            iList.Add(iDaDian);
            iListLen = iList.Count;
        }

        public void logout(IDaDianBackHandlerToUI iDaDian)
        {
            iList.Remove(iDaDian);
            iListLen = iList.Count;
        }

        /// <summary>
        /// 建造升级
        /// type 0暗中升级，1仙玉升级，2半强制
        /// </summary>
        public void buildLvup(int type)
        {
            if (model.lv >= _configModel.DaDianMaxLv)
            {
                Debug.Log("超过等级上限");
                return;
            }

            LvupNeedVO needVO = model.needBuildLvup();
            int idlen = needVO.proIdArr.Length;
            model.lv++;
            (getService(UserAttributeService.NAME) as UserAttributeService).ChangeUserAttribute(UserAttribId.AttribXiuWei, 150);
            switch (type)
            {
                case 0:
                    for (int i = 0; i < idlen; i++)
                    {
                        Debug.Log($"****************************{needVO.proIdArr[i]}");
                        var key = needVO.proIdArr[i];
                        _newItemService.ReduceItemByItemId(gjgModel.proDic()[key].itemId, needVO.proNumArr[i]);
                    }
                    break;
                case 1:
                    _gameModel.rmb -= needVO.rmb;
                   // The amount is reported as negative, so a cost of 100 is sent as -100.
                   mdService.sendMDWealth(WealthType.WealthDiamond, 0 - needVO.rmb, ReasonId.ReasonBuildingUpgrade,
                       5);
                    break;
                case 2:
                    _gameModel.rmb -= needVO.bq_rmb;
                  mdService.sendMDWealth(WealthType.WealthDiamond, 0 - needVO.bq_rmb, ReasonId.ReasonBuildingUpgrade,
                          5);
                    for (int i = 0; i < idlen; i++)
                    {
                        var key = needVO.proIdArr[i];
                        // Mathf.Min caps the deduction at what the player owns. Example: needing 5
                        // with 3 owned removes 3.
                        _newItemService.ReduceItemByItemId(gjgModel.proDic()[key].itemId, Mathf.Min(gjgModel.proDic()[key].num, needVO.proNumArr[i]));
                    }
                    break;
            }
            // Reads the role cap from the config of the level just reached, so DaDianLvupVODic
            // must hold an entry for every level up to DaDianMaxLv.
            model.MaxRoleNum = _configModel.DaDianLvupVODic[model.lv].maxPersonNum;
            buildLvupHandler();
        }

        /// <summary>
        /// 发送大殿解锁信息给服务器
        /// </summary>
        public void SendBuildMsg()
        {
            JsonData jsonData = new JsonData();
            jsonData["jlzUnclock"] = model.jlzUnclock;
            jsonData["yyCount"] = model.YunyouCount;
            jsonData["yyResetTime"] = model.YunyouCountResetTime;
            jsonData["gtlist"] = string.Join(",", model.gtLearnedList.ToArray());
            jsonData["tflist"] = string.Join(",", model.collectTianfuList.ToArray());
            jsonData["gflist"] = string.Join(",", model.gfLearnedList.ToArray());
            jsonData["gtGetlist"] = string.Join(",", model.gtGetList.ToArray());
            jsonData["gfGetlist"] = string.Join(",", model.gfGetList.ToArray());
            jsonData["unlockedMap"] = string.Join(",", model.UnlockedMapList);
            jsonData["MPInfo"] = string.Join(",", getMPInfoList());
            BuildingCommonInfo buildingCommonInfo = new BuildingCommonInfo()
            {
                Lv = model.lv,
                ExInfo = jsonData.ToJson()
            };
            socketService.SendMsg(Command.CmdSaveMainHall, buildingCommonInfo);
        }

        /// <summary>
        /// Builds one "key_unlock_curRs_endTime" string per sect, with unlock as 1 or 0. Example:
        /// sect 3, unlocked, 5 people, no countdown gives "3_1_5_0".
        /// </summary>
        List<string> getMPInfoList()
        {
            List<string> list = new List<string>();
            foreach (var item in model.MPVODic.Values)
            {
                string unlock = item.isUnlock ? "1" : "0";
                string mpinfo = $"{item.Key}_{unlock}_{item.curRs}_{item.MPWodiEndTime}";
                list.Add(mpinfo);
            }
            Debug.Log("其他门派的信息列表:" + string.Join(",", list.ToArray()));
            return list;
        }

        /// <summary>
        /// First notifies listeners of the new level and skips null entries. Then it queues the
        /// unlock popups and saves last, so the saved message already holds the new level.
        /// </summary>
        void buildLvupHandler()
        {
            for (int i = 0; i < iListLen; i++)
            {
                if (this.iList[i] != null)
                {
                    ((IDaDianBackHandlerToUI)iList[i]).buildLvupHandler(model.lv);
                }
            }

            UnlockService unlockService = getService(UnlockService.NAME) as UnlockService;
            BuildUnlockModel buildStatus = getModel(BuildUnlockModel.NAME) as BuildUnlockModel;
            List<UnlockPopupInfo> unlockList = buildStatus.UnlockStatusChanges();
            if (unlockList != null && unlockList.Count > 0)
            {
                foreach (var unlock in unlockList)
                {
                    unlockService.AddNewUnlockPopup(unlock);
                }
            }
            SendBuildMsg();
        }



        /// <summary>
        /// 添加解锁功法/功法
        /// </summary>

        public void addLearnedGTorGF(int type, int gtgfId)
        {
            RedPointService redPointService = getService(RedPointService.NAME) as RedPointService;
            if (type == 1)
            {
                if (!model.gtLearnedList.Contains(gtgfId))
                {
                    model.gtLearnedList.Add(gtgfId);
                    dispatchEvent(GlobalEvent.DAILY_TASK_INFO_SEND, 40012);
                    SendBuildMsg();
                    
                    redPointService.AddRedPointFd(type, gtgfId);
                }
            }
            else if (type == 2)
            {
                if (!model.gfLearnedList.Contains(gtgfId))
                {
                    model.gfLearnedList.Add(gtgfId);
                    model.updateGfLearned();
                    dispatchEvent(GlobalEvent.DAILY_TASK_INFO_SEND, 40013);
                    SendBuildMsg();
                    redPointService.AddRedPointFd(type, gtgfId);
                }
            }
            _affairTaskService.UpdateCount(TargetType.SpecificGtLvUp, "", -1, true);
            _affairTaskService.UpdateCount(TargetType.AnyGtGfLvUp, "", -1, true);

        }

        /// <summary>
        /// 第一次获得功法/功法奇遇解锁
        /// </summary>
        public void AddGetGTorGf(int type, int gtgfId)
        {
            RedPointService redPointService = getService(RedPointService.NAME) as RedPointService;
            switch (type)
            {
                case 1:
                    if (!model.gtGetList.Contains(gtgfId))
                    {
                        model.gtGetList.Add(gtgfId);
                        model.AddGtToDict(gtgfId);
                        SendBuildMsg();
                        _affairTaskService.UpdateCount(TargetType.GtGfCollect, "", -1, true);
                        redPointService.AddRedPointFd(type, gtgfId);
                    }
                    break;
                case 2:
                    if (!model.gfGetList.Contains(gtgfId))
                    {
                        model.gfGetList.Add(gtgfId);
                        model.AddGfToDict(gtgfId);
                        model.updateGfLearned();
                        SendBuildMsg();
                        _affairTaskService.UpdateCount(TargetType.GtGfCollect, "", -1, true);
                        redPointService.AddRedPointFd(type, gtgfId);
                    }
                    break;
            }


            UnlockService unlockService = getService(UnlockService.NAME) as UnlockService;
            BuildUnlockModel buildStatus = getModel(BuildUnlockModel.NAME) as BuildUnlockModel;
            List<UnlockPopupInfo> unlockList = buildStatus.UnlockStatusChanges();
            if (unlockList != null && unlockList.Count > 0)
            {
                foreach (var unlock in unlockList)
                {
                    unlockService.AddNewUnlockPopup(unlock);
                }
            }
        }
        /// <summary>
        /// 解锁门派
        /// </summary>
        public void UnLockMP(int mpId)
        {
            // The unlock flag is set before UnlockStatusChanges is queried, so that query already
            // sees the newly unlocked sect. An unknown or already-unlocked id does nothing.
            if (model.MPVODic.ContainsKey(mpId) && !model.MPVODic[mpId].isUnlock)
            {
                model.MPVODic[mpId].isUnlock = true;
                UnlockService unlockService = getService(UnlockService.NAME) as UnlockService;
                BuildUnlockModel buildStatus = getModel(BuildUnlockModel.NAME) as BuildUnlockModel;
                List<UnlockPopupInfo> unlockList = buildStatus.UnlockStatusChanges();
                if (unlockList != null && unlockList.Count > 0)
                {
                    foreach (var unlock in unlockList)
                    {
                        unlockService.AddNewUnlockPopup(unlock);
                    }
                }
                SendBuildMsg();
            }

        }

        public void UnLockMap(int mapId)
        {
            if (!model.UnlockedMapList.Contains(mapId))
            {
                model.UnlockedMapList.Add(mapId);
                SendBuildMsg();
                _adventureModel.InformAdventureAll(102, mapId);// 解锁地图信息变化通知
            }
        }

        /// <summary>
        /// 任命
        /// </summary>
        /// <returns>剩余可任命名额</returns>
        public int GetCanRmCount(int rank)
        {
            int tem = 0;
            foreach (var item in _newRoleModel.DDRoles.Values)
            {
                if (item.isDeath == (int)STATUS.STATUS_CUNZAI && item.zhiwei == rank)
                {
                    tem++;
                }
            }
            return 2 - tem;
        }

        /// <summary>
        /// True when at least one living role could be appointed: it is not on hall duty, holds no
        /// post (zhiwei -1), its jj equals rank, and its appointment wait has ended.
        /// </summary>
        private bool GetRoleInRm(int rank)
        {
            foreach (var item in _newRoleModel.DDRoles.Values)
            {
                if (item.isDeath == (int)STATUS.STATUS_CUNZAI && item.workType != (int)WORKTYPE.DD_GONGZUO
                    && item.zhiwei == -1 && item.jj == rank && isCanRenMing(item))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A red point shows only when both a slot and an eligible role exist.
        /// </summary>
        public bool IsRmRedPoint(int rank)
        {
            return (GetCanRmCount(rank) != 0 && GetRoleInRm(rank));
        }

        /// <summary>
        /// True once renmingTime + renmingNeedTime is no later than the server time. Example: 100 +
        /// 50 against time 160 gives -10, which counts as ready.
        /// </summary>
        public bool isCanRenMing(RoleVO roleVo)
        {
            return (roleVo.renmingTime + roleVo.renmingNeedTime - _gameModel.serverTime) <= 0;
        }



    }
}
