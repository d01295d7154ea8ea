/*
 * Drives the Yaoyuan building: assigning roles to its slots, levelling the building and its
 * warehouses, refining items, splitting production power, and running a per-frame production
 * timer. Each change is written into YaoyuanModel and then pushed to the registered
 * IYaoyuanBackHandlerToUI listeners through the private *Handler methods. Building and warehouse
 * level-ups and successful power changes also send a save packet over WebSocketService, and role
 * changes refresh the achievement service. init must run before any other call, because it
 * resolves the models and services the other methods use.
 */
using UnityEngine;
using ILRuntimeMVCS;
using System.Collections.Generic;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using Xiuxian.Zhangmen.Road;
using Google.Protobuf;

namespace HotFix_XXGame.services {
    public class YaoyuanService : MVCSService {
        public static string NAME = "YaoyuanService";

        /// <summary>
        /// Cached count of iList, updated by register and logout, and used as the loop bound when
        /// notifying listeners.
        /// </summary>
        private int iListLen;

        private YaoyuanModel model;
        private ConfigModel configModel;
        private WebSocketService socketService;

        /// <summary>
        /// gameUpdate advances the production timer only while this is true.
        /// </summary>
        public bool isRun;
        private GJGModel gjgModel;
        private GameModel gameModel;
        private MDService mdService;
        NewItemService _newItemService;

        protected override void init() {
            this.model = this.getModel(YaoyuanModel.NAME) as YaoyuanModel;
            this.configModel = this.getModel(ConfigModel.NAME) as ConfigModel;
            this.gjgModel = this.getModel(GJGModel.NAME) as GJGModel;
            this.gameModel = this.getModel(GameModel.NAME) as GameModel;
            this.socketService = this.getService(WebSocketService.NAME) as WebSocketService;
            mdService = (MDService)getService(MDService.NAME);
            _newItemService = (NewItemService)getService(NewItemService.NAME);
        }

        /// <summary>
        /// Besides adding the listener, it immediately pushes the current power, role, timer and
        /// production state to it, so a newly opened view starts in sync.
        /// </summary>
        public void register(IYaoyuanBackHandlerToUI iyaoyuan) {
            this.iList.Add(iyaoyuan);
            this.iListLen = this.iList.Count;
            iyaoyuan.setProPowHandler(model.proPow, model.proPowLess, model.proPowDic);
            iyaoyuan.firstRoleHandler(model.firstRole, model.add);
            iyaoyuan.inRoleHandler(model.inRoleDic, model.add);
            iyaoyuan.nextProTimeHandler((int)model.nextTimeLess);
            iyaoyuan.proCompHandler(model.proNumDic(), model.proFullDic);
        }

        public void logout(IYaoyuanBackHandlerToUI iyaoyuan) {
            this.iList.Remove(iyaoyuan);
            this.iListLen = this.iList.Count;
        }

        /// <summary>
        /// The current first role, if any, is released (work type 0, position -1) before the new
        /// one is given work type 2 at position 0; passing null just removes the role. Totals are
        /// recalculated before listeners are notified, and the timer is adjusted because having no
        /// roles doubles the interval.
        /// </summary>
        public void setFirstRole(RoleVO roleVO = null) {
            if (model.firstRole != null) {
                RoleVO firstRole = model.firstRole;
                firstRole.workType = 0;
                firstRole.workChildType = 0;
                firstRole.inBUILDPos = -1;
            }
            //设置新的
            if (roleVO != null) {
                roleVO.workType = 2;
                roleVO.workChildType = 0;
                roleVO.inBUILDPos = 0;
            }
            model.calAdd();
            firstRoleHandler();
            inRoleHandler();
            SetNextTimeLess();
        }

        /// <summary>
        /// Works like setFirstRole for slot pos: the occupant, if any, is released, and the new
        /// role gets work type 2 with child type and position both equal to pos.
        /// </summary>
        public void setRoleIn(int pos, RoleVO roleVO = null) {
            //设置老的
            if (model.inRoleDic.ContainsKey(pos) && model.inRoleDic[pos] != null) {
                RoleVO role = model.inRoleDic[pos];
                role.workType = 0;
                role.workChildType = 0;
                role.inBUILDPos = -1;
            }
            //设置新的
            if (roleVO != null) {
                roleVO.workType = 2;
                roleVO.workChildType = pos;
                roleVO.inBUILDPos = pos;
            }
            model.calAdd();
            inRoleHandler();
            firstRoleHandler();
            SetNextTimeLess();
        }

        public void buildLvup(int type) {
            // Returns without charging anything when the building is already at yaoyuanMaxLv.
            if (this.model.lv >= this.configModel.yaoyuanMaxLv) {
                Debug.Log("超过等级上限");
                return;
            }
            LvupNeedVO lvupNeedVO = this.model.needBuildLvup();
            int len = lvupNeedVO.proIdArr.Length;
            // Type 0 subtracts the listed items straight from the GJGModel counts. Type 1 charges
            // only rmb. Type 2 charges bq_rmb and removes at most the owned amount of each item.
            // Any other type charges nothing but still levels up.
            switch (type) {
                case 0://直接消耗道具
                    for (int i = 0; i < len; i++) {
                        int itemName = lvupNeedVO.proIdArr[i];
                        gjgModel.proDic()[itemName].num -= lvupNeedVO.proNumArr[i];
                    }
                    break;
                case 1://消耗仙玉
                    gameModel.rmb -= lvupNeedVO.rmb;
                    mdService.sendMDWealth(WealthType.WealthDiamond, 0 - lvupNeedVO.rmb, ReasonId.ReasonBuildingUpgrade, 2);
                    break;
                case 2://将宝券
                    gameModel.rmb -= lvupNeedVO.bq_rmb;
                    mdService.sendMDWealth(WealthType.WealthDiamond, 0 - lvupNeedVO.bq_rmb, ReasonId.ReasonBuildingUpgrade, 2);
                    for (int i = 0; i < len; i++) {
                        int itemName = lvupNeedVO.proIdArr[i];

                        _newItemService.ReduceItemByItemId(gjgModel.proDic()[itemName].itemId, Mathf.Min(gjgModel.proDic()[itemName].num, lvupNeedVO.proNumArr[i]));
                    }
                    break;
            }
            // Free power rises by the difference between the new and old level's pro_pow, so power
            // already assigned to lines stays as it is. Example: pro_pow 10 at the old level and
            // 15 at the new one adds 5 to proPowLess.
            int pro_pow_pre = configModel.YaoyuanLvupVODic[model.lv].pro_pow;
            model.lv++;
            model.proPow = configModel.YaoyuanLvupVODic[model.lv].pro_pow;
            model.proPowLess += model.proPow - pro_pow_pre;
            model.openLine();
            buildLvupHandler();
        }

        //精炼
        public void startJinglian(int id, int num) {
            //处理材料扣除
            JingLianNeedVO jingLianNeedVO = this.model.needJingLian(id, 0);
            int len = jingLianNeedVO.id.Length;
            Debug.Log(string.Format("药园精炼扣除道具{0}种", len));
            for (int i = 0; i < len; i++) {
                Debug.Log(string.Format("药园精炼扣除道具{0}数量{1}", jingLianNeedVO.id[i], jingLianNeedVO.needNum[i] * num));
                _newItemService.ReduceItemByItemId(jingLianNeedVO.id[i], jingLianNeedVO.needNum[i] * num);
                Debug.Log(string.Format("药园精炼后剩余{0}数量{1}", jingLianNeedVO.id[i], _newItemService.GetCountByItemId(jingLianNeedVO.id[i])));
            }
            //得到新道具
            int resId = configModel.jinglianDic[id].item_id;
            _newItemService.AddItem(resId, num, false, "-10000");
        }

        /// <summary>
        /// Follows the same charging rules as buildLvup, but for warehouse id. Afterwards, that
        /// warehouse's capacity in proFullDic is read from the config row for its new level.
        /// </summary>
        public void whLvup(int id, int type) {
            if (this.model.whLvDic[id] >= this.configModel.yaoyuanMaxWhLv) {
                Debug.Log("超过仓库扩容上限");
                return;
            }
            LvupNeedVO lvupNeedVO = this.model.needWhLvup(id);
            int len = lvupNeedVO.proIdArr.Length;
            switch (type) {
                case 0://直接消耗道具
                    for (int i = 0; i < len; i++) {
                        int itemName = lvupNeedVO.proIdArr[i];
                        gjgModel.proDic()[itemName].num -= lvupNeedVO.proNumArr[i];
                    }
                    break;
                case 1://消耗仙玉
                    gameModel.rmb -= lvupNeedVO.rmb;
                    mdService.sendMDWealth(WealthType.WealthDiamond, 0 - lvupNeedVO.rmb, ReasonId.ReasonBuildingUpgrade, 2);
                    break;
                case 2://将宝券
                    gameModel.rmb -= lvupNeedVO.bq_rmb;
                    mdService.sendMDWealth(WealthType.WealthDiamond, 0 - lvupNeedVO.bq_rmb, ReasonId.ReasonBuildingUpgrade, 2);
                    for (int i = 0; i < len; i++) {
                        int itemName = lvupNeedVO.proIdArr[i];
                        _newItemService.ReduceItemByItemId(gjgModel.proDic()[itemName].itemId, Mathf.Min(gjgModel.proDic()[itemName].num, lvupNeedVO.proNumArr[i]));
                    }
                    break;
            }
            this.model.whLvDic[id]++;
            this.model.proFullDic[id] = configModel.YaoyuanWhLvupVODicDic[id][this.model.whLvDic[id]].res;
            whLvupHandler();
        }

        /// <summary>
        /// Returns true on code 0, after notifying listeners and saving, and false on codes 1 to 3.
        /// Any other code returns true without notifying.
        /// </summary>
        public bool setProPow(int id, int num) {
            switch (model.changeProPow(id, num)) {
                case 0:
                    setProPowHandler();
                    break;
                case 1:
                    Debug.Log("生产力不可小于0");
                    return false;
                case 2:
                    Debug.Log("生产力不足");
                    return false;
                case 3:
                    Debug.Log("生产力大于总量");
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Counts down by frame time. On reaching zero, the next interval is yaoyuanNextTime, or
        /// twice that when no role is assigned (for example 30 becomes 60), and one production tick
        /// is applied. While running, listeners get the remaining whole seconds every frame.
        /// </summary>
        protected override void gameUpdate() {
            if (isRun) {
                model.nextTimeLess -= Time.deltaTime;
                if (model.nextTimeLess <= 0) {
                    if (model.firstRole == null && !model.isHasRole()) {
                        model.nextTimeLess = configModel.yaoyuanNextTime * 2;
                        model.isNormal = false;
                    }
                    else {
                        model.nextTimeLess = configModel.yaoyuanNextTime;
                        model.isNormal = true;
                    }
                    model.timeUpGetPro(1);
                    model.calAdd();
                    proCompHandler();
                }
                nextProTimeHandler();
            }
        }

        private void sendProMsg() {
        }

        //发送药园建筑存档请求 0
        public void sendBuildMsg() {
            // Builds a save packet with the building level, the server time and one ProductLine
            // for each line id from 1 to yaoyuanMaxLine. proPowDic and whLvDic need an entry for
            // each of those ids, or the lookup throws.
            Packet packet = new Packet();
            packet.Command = Command.CmdSaveYy;
            BuildingProductInfo bpi = new BuildingProductInfo();
            bpi.Lv = this.model.lv;
            bpi.LastProductTime = (int)gameModel.serverTime;
            for (int i = 1; i <= configModel.yaoyuanMaxLine; i++) {
                ProductLine pl = new ProductLine();
                pl.Pid = i;
                pl.Power = model.proPowDic[i];
                pl.Lv = model.whLvDic[i];
                bpi.ProductLines.Add(pl);
            }
            // The line info is serialized into the packet body, and then the whole packet is
            // serialized and sent.
            byte[] bpiData = bpi.ToByteArray();
            packet.Body = ByteString.CopyFrom(bpiData);
            byte[] arrAll = packet.ToByteArray();
            socketService.sendMsg(arrAll);
        }

        /// <summary>
        /// Each iList entry is cast to IYaoyuanBackHandlerToUI and null entries are skipped; the
        /// same loop shape repeats in the handlers below.
        /// </summary>
        private void buildLvupHandler() {
            for (int i = 0; i < this.iListLen; i++) {
                if (this.iList[i] != null) {
                    (this.iList[i] as IYaoyuanBackHandlerToUI).buildLvupHandler(model.lv, model.proPow, model.proPowLess, model.openLineDic);
                }
            }
            sendBuildMsg();
        }

        private void whLvupHandler() {
            for (int i = 0; i < this.iListLen; i++) {
                if (this.iList[i] != null) {
                    (this.iList[i] as IYaoyuanBackHandlerToUI).whLvupHandler(model.whLvDic, model.proNumDic(), model.proFullDic);
                }
            }
            sendBuildMsg();
        }

        private void setProPowHandler() {
            for (int i = 0; i < this.iListLen; i++) {
                if (this.iList[i] != null) {
                    (this.iList[i] as IYaoyuanBackHandlerToUI).setProPowHandler(model.proPow, model.proPowLess, model.proPowDic);
                }
            }
            sendBuildMsg();
        }

        private void nextProTimeHandler() {
            for (int i = 0; i < this.iListLen; i++) {
                if (this.iList[i] != null) {
                    (this.iList[i] as IYaoyuanBackHandlerToUI).nextProTimeHandler((int)model.nextTimeLess);
                }
            }
        }

        private void firstRoleHandler() {
            for (int i = 0; i < this.iListLen; i++) {
                if (this.iList[i] != null) {
                    (this.iList[i] as IYaoyuanBackHandlerToUI).firstRoleHandler(model.firstRole, model.add);
                }
            }
            // Role changes also make the achievement service re-evaluate achievements tied to role
            // work types.
            AchievementService _achievementService = MVCSBaseData.serviceDic[AchievementService.NAME] as AchievementService;
            _achievementService.SetRoleWorkeTypeAchievement();
        }

        private void inRoleHandler() {
            for (int i = 0; i < this.iListLen; i++) {
                if (this.iList[i] != null) {
                    (this.iList[i] as IYaoyuanBackHandlerToUI).inRoleHandler(model.inRoleDic, model.add);
                }
            }
            AchievementService _achievementService = MVCSBaseData.serviceDic[AchievementService.NAME] as AchievementService;
            _achievementService.SetRoleWorkeTypeAchievement();
        }

        private void proCompHandler() {
            for (int i = 0; i < this.iListLen; i++) {
                if (this.iList[i] != null) {
                    (this.iList[i] as IYaoyuanBackHandlerToUI).proCompHandler(model.proNumDic(), model.proFullDic);
                }
            }
        }

        /// <summary>
        /// When the timer is exactly 0, it starts a new interval, doubled if no role is assigned.
        /// Otherwise a running timer is reset, to the doubled interval, only when no role remains.
        /// Example: with yaoyuanNextTime 60 and 20 seconds left, removing the last role sets 120,
        /// while adding a role leaves 20.
        /// </summary>
        public void SetNextTimeLess() {
            if (model.nextTimeLess == 0)
            {
                if (model.firstRole == null && !model.isHasRole()) {
                    model.nextTimeLess = configModel.yaoyuanNextTime * 2;
                    model.isNormal = false;
                }
                else {
                    model.nextTimeLess = configModel.yaoyuanNextTime;
                    model.isNormal = true;
                }
            }
            else
            {
                if (model.firstRole == null && !model.isHasRole()) {
                    model.nextTimeLess = configModel.yaoyuanNextTime * 2;
                    model.isNormal = false;
                }
            }
        }

        /// <summary>
        /// Registered UI listeners, stored as object and cast when notified.
        /// </summary>
        List<object> iList = new List<object>();
    }
}
