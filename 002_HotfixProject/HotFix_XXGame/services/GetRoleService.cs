/*
 * Runs the recruit hall for disciples. It rolls candidate roles into the slots of the role
 * dictionary held by GetRoleModel, charges gold or diamonds when the player recruits a role or
 * upgrades the building, and pays out staged rewards. Once isRun is set, a per-frame countdown in
 * gameUpdate triggers automatic refreshes, while refreshRole(0) is the player's own refresh with
 * its own charge rules. Roles are created and deleted through NewRoleService, items go through
 * NewItemService, and spending is reported through MDService. After each change the registered
 * IGetRoleHandler listeners are told, and sendBuildMsg pushes the level, timers, refresh count and
 * reward stage to the server as a protobuf packet.
 */
using Google.Protobuf;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using LitJson;
using System.Collections.Generic;
using System.Linq;
using Xiuxian.Zhangmen.Road;
using BuildingCommonInfo = Xiuxian.Zhangmen.Road.BuildingCommonInfo;

namespace HotFix_XXGame.services
{
    public class GetRoleService : MVCSService
    {
        public static string NAME = "GetRoleService";
        /// <summary>
        /// Cached copy of iList.Count, refreshed by register and logout; every notify loop runs up
        /// to this value.
        /// </summary>
        private int iListLen;
        /// <summary>
        /// Registered IGetRoleHandler listeners, stored as object and cast back when notified; null
        /// entries are skipped.
        /// </summary>
        private List<object> iList = new List<object>();
        private ConfigModel configModel;
        private GJGModel gjgModel;
        private GameModel gameModel;
        private DaDianModel _daDianModel;
        private WebSocketService socketService;
        private GetRoleModel model;
        private MDService mdService;
        private LotDrawModel lotDrawModel;
        private NewRoleModel _newRoleModel;
        private NewRoleService _newRoleService;
        private NewItemService _newItemService;
        private FajueShuDetailData bookData;
        private ConfigModel m_configModel;
        /// <summary>
        /// Gate for gameUpdate: while false, the refresh countdown does not advance and listeners
        /// get no timer updates.
        /// </summary>
        public bool isRun = false;

        /// <summary>
        /// Looks up the models and services by their NAME keys, and every other method relies on
        /// these fields. configModel and m_configModel receive the same ConfigModel lookup.
        /// </summary>
        protected override void init()
        {
            configModel = (ConfigModel)getModel(ConfigModel.NAME);
            gjgModel = (GJGModel)getModel(GJGModel.NAME);
            gameModel = (GameModel)getModel(GameModel.NAME);
            socketService = (WebSocketService)getService(WebSocketService.NAME);
            _newRoleService = (NewRoleService)getService(NewRoleService.NAME);
            _newItemService = (NewItemService)getService(NewItemService.NAME);
            model = (GetRoleModel)getModel(GetRoleModel.NAME);
            mdService = (MDService)getService(MDService.NAME);
            lotDrawModel = (LotDrawModel)getModel(LotDrawModel.NAME);
            _newRoleModel = (NewRoleModel)getModel(NewRoleModel.NAME);
            _daDianModel = (DaDianModel)getModel(DaDianModel.NAME);
            m_configModel = getModel(ConfigModel.NAME) as ConfigModel;
        }

        /// <summary>
        /// Adding the same handler twice makes it receive every notification twice, because List
        /// allows duplicates.
        /// </summary>
        public void register(IGetRoleHandler iGetRole)
        {
            iList.Add(iGetRole);
            iListLen = iList.Count;

        }

        /// <summary>
        /// List.Remove drops only the first matching entry, so a handler registered twice stays
        /// registered once.
        /// </summary>
        public void logout(IGetRoleHandler iGetRole)
        {
            iList.Remove(iGetRole);
            iListLen = iList.Count;
        }


        /// <summary>
        /// 获得角色
        /// </summary>
        public int getRole(int inZMDZPos)
        {
            var data = model.getRoleDic();
            // Scans slots 0..maxGetRoleNum-1 for the role whose inZMDZPos matches and buys only
            // that one. It returns 2 when gold or diamonds fall short, after showing a toast, and
            // 1 otherwise, including when no slot matches, so 1 does not prove a recruit happened.
            for (int i = 0; i < configModel.maxGetRoleNum; i++)
            {
                if (data.ContainsKey(i) && data[i] != null && data[i].inZMDZPos == inZMDZPos)
                {
                    //type=0使用金币;type=1使用钻石
                    if (data[i].moneyType == 0)
                    {
                        // moneyType 0 spends gold through subtractMoney; any other value spends
                        // diamonds from rmb.
                        if (data[i].money <= gameModel.money)
                        {
                            gameModel.subtractMoney(data[i].money);
                            //招募弟子->消耗金币
                            mdService.sendMDWealth(WealthType.WealthGold, -data[i].money, ReasonId.ReasonRecruitDizi, data[i].roleDataId);
                        }
                        else
                        {
                            UnityEngine.Debug.Log("金币不足");
                            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "灵石不足，无法招募");
                            return 2;
                        }
                    }
                    else
                    {
                        if (data[i].money <= gameModel.rmb)
                        {
                            gameModel.rmb -= data[i].money;
                            //招募弟子->消耗钻石
                            mdService.sendMDWealth(WealthType.WealthDiamond, -data[i].money, ReasonId.ReasonRecruitDizi, data[i].roleDataId);
                        }
                        else
                        {
                            UnityEngine.Debug.Log("仙玉不足+现在有仙玉" + gameModel.rmb);
                            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "仙玉不足，无法招募");
                            return 2;
                        }
                    }
                    // The charge and its analytics report come first, and only then is the role
                    // handed to NewRoleService.
                    _newRoleService.ZhaoMuDiZi(data[i]);

                    //处理技能
                    var skillVo0 = m_configModel.creatNewSkill(18);
                    var skillVo1 = m_configModel.creatNewSkill(15);
                    data[i].learnSkillList.Add(skillVo0);
                    data[i].learnSkillList.Add(skillVo1);
                    var tempDestryList = new List<skill>() { skillVo0 , skillVo1 };
                    var destryArrIndex = 0;
                    // Places the new skills into the first empty slots of skillArr0, in order.
                    // Example: slots [A, null, B, null] become [A, s18, B, s15]; with only one
                    // empty slot, s15 stays only in learnSkillList.
                    while (destryArrIndex < data[i].skillArr0.Length && tempDestryList.Count > 0)
                    {
                        if (data[i].skillArr0[destryArrIndex] == null)
                        {
                            data[i].skillArr0[destryArrIndex] = tempDestryList[0];
                            tempDestryList.RemoveAt(0);
                        }
                        destryArrIndex++;
                    }


                    // Listeners receive the recruited role together with the price that was
                    // charged.
                    data[i].DetailChange();
                    getRoleHandler(data[i], data[i].moneyType, data[i].money);
                    break;
                }

            }
            return 1;
        }


        /// <summary>
        /// 建筑升级
        /// </summary>
        public void buildLvup(int type)
        {
            // The upgrade is refused at yaoyuanMaxLv; below it, the cost comes from needBuildLvup
            // for the current level.
            if (model.lv >= configModel.yaoyuanMaxLv)
            {
                UnityEngine.Debug.Log("超过等级上限");
                return;
            }

            LvupNeedVO yaoyuanlvData = model.needBuildLvup();
            int len = yaoyuanlvData.proIdArr.Length;
            // type 0 deducts each material count straight from gjgModel.proDic; type 1 pays the
            // rmb diamonds only; type 2 pays the bq_rmb diamonds and removes the materials through
            // NewItemService. Other values deduct nothing but still reach the level increment.
            switch (type)
            {
                case 0:
                    for (int i = 0; i < len; i++)
                    {
                        int proId = yaoyuanlvData.proIdArr[i];
                        gjgModel.proDic()[proId].num -= yaoyuanlvData.proNumArr[i];
                    }
                    break;
                case 1:
                    gameModel.rmb -= yaoyuanlvData.rmb;
                    //建筑升级->消耗钻石
                    mdService.sendMDWealth(WealthType.WealthDiamond, -yaoyuanlvData.rmb, ReasonId.ReasonBuildingUpgrade, 8);
                    break;
                case 2:
                    gameModel.rmb -= yaoyuanlvData.bq_rmb;
                    //建筑升级->消耗钻石
                    mdService.sendMDWealth(WealthType.WealthDiamond, -yaoyuanlvData.bq_rmb, ReasonId.ReasonBuildingUpgrade, 8);
                    for (int i = 0; i < len; i++)
                    {
                        int proId = yaoyuanlvData.proIdArr[i];
                        // Math.Min keeps the removal within the held count. Example: holding 3 of
                        // a material when 5 are required removes 3.
                        _newItemService.ReduceItemByItemId(gjgModel.proDic()[proId].itemId, System.Math.Min(gjgModel.proDic()[proId].num, yaoyuanlvData.proNumArr[i]));
                    }
                    break;

            }
            // The level rises before listeners are told, so buildLvupHandler passes and saves the
            // new level.
            model.lv++;

            buildLvupHandler();
        }

        protected override void gameUpdate()
        {
            if (isRun == false)
            {
                return;
            }
            // Counts down in seconds each frame and reports the remaining time to listeners every
            // frame.
            model.nextTimeLess -= UnityEngine.Time.deltaTime;
            nextRefreshTimeHandler();
            if (model.nextTimeLess <= 0)
            {
                // On expiry the timer resets to a full period, lastTime records the server time,
                // and an automatic refresh (type 1) runs, which skips every charge and the refresh
                // counter.
                model.nextTimeLess = configModel.getRoleRefreshTime;
                model.lastTime = (int)gameModel.serverTime;
                refreshRole(1);
            }

        }

        /// <summary>
        /// 请求刷新
        /// </summary>
        /// <param name="type">0为主动刷新；1为自动刷新</param>
        public void refreshRole(int type = 0)
        {
            // Manual refresh: the first is free, the second is the ad refresh, and later ones cost
            // 50 + (refreshNum + 1) * 30 gold, so refreshNum 2 costs 50 + 3*30 = 140. At 100
            // refreshes, or when gold is short, nothing happens.
            if (type == 0)
            {
                if (model.refreshNum >= 100)
                {
                    UnityEngine.Debug.Log("刷新次数上限");
                    return;
                }

                if (model.refreshNum == 0)
                {
                    model.refreshNum++;
                    UnityEngine.Debug.Log("免费刷新");
                }
                else if (model.refreshNum == 1)
                {
                    model.refreshNum++;
                    UnityEngine.Debug.Log("广告刷新");
                }
                else if (model.refreshNum < 100)
                {
                    int cost = 50 + (model.refreshNum + 1) * 30;
                    if (cost <= gameModel.money)
                    {
                        UnityEngine.Debug.Log("金币刷新 -" + cost);
                        gameModel.subtractMoney(cost);
                        mdService.sendMDWealth(WealthType.WealthGold, -cost, ReasonId.ReasonRecruitDizi, 8);
                        model.refreshNum++;
                    }
                    else
                    {
                        UnityEngine.Debug.Log("金币不足");
                        return;
                    }
                }
                // Only manual refreshes stamp sLastTime and send the achievement and daily-task
                // events.
                model.sLastTime = (int)gameModel.serverTime;
                dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20032);
                dispatchEvent(GlobalEvent.DAILY_TASK_INFO_SEND, 40009);
            }
            // Both paths then delete the existing candidates, roll new ones, notify listeners and
            // save. The bare refreshRole() call binds to the private parameterless overload,
            // because C# prefers the candidate that needs no default argument.
            _newRoleService.DelWXGRoles();
            refreshRole();
            refreshHandler();
        }

        //有一定几率根据资质等级创建5命令
        public void RefreshOneRoleWithZizhi(int Zhizhi)
        {
            // The parameter is one below the zizhi tier actually used: passing 3 draws from tier
            // 4.
            var zhizhi = Zhizhi + 1;
            var roleDic = model.getRoleDic();
            var configList = configModel.getRoleVOListByZizhi(zhizhi);
            var index = UnityEngine.Random.Range(0, configList.Count);
            var roleVo = _newRoleService.CreatNewRoleVo(configList[index].roleDataId, configModel.getRolePicForZizhi(zhizhi), -1);
            roleVo.inZMDZ = 1;
            // With three candidates present, the first one holding the lowest zizhi is deleted and
            // the new role takes its slot. Otherwise the new role takes the lowest slot index that
            // no candidate occupies.
            if (roleDic.Count == 3)//如果是三个 需要更替资质最低的
            {
                var minzizhi = roleDic.Values.Min(q => q.zizhi);
                var minzizhiitem = roleDic.Values.FirstOrDefault(q => q.zizhi == minzizhi);
                var pos = minzizhiitem.inZMDZPos;
                _newRoleService.DeleteRoles(new List<string>() { minzizhiitem.DBId }, 1);
                roleVo.inZMDZPos = pos;
            }
            else
            {
                for (int i = 0, ci = configModel.maxGetRoleNum; i < ci; i++)
                {
                    if (!roleDic.Values.Any(q => q != null && q.inZMDZPos == i))
                    {
                        roleVo.inZMDZPos = i;
                        break;
                    }
                }
            }
            _newRoleService.AddDiZi(new List<RoleVO>() { roleVo });
        }





        /// <summary>
        /// 请求刷新数据
        /// </summary>
        private void refreshRole()
        {
            List<int> zizhiList = new List<int>();
            List<int> yinsList = new List<int>();
            List<RoleVO> list;
            for (int i = 0; i < configModel.maxGetRoleNum; i++)
            {
                // Rolls each slot's zizhi from the current level's randomArr weights over
                // 1..100000. The tier starts at 5 and drops by one for each weight band the roll
                // passes, never below 1. Example: weights [1000, 9000, ...] and roll 5000 pass the
                // first band (sum 1000) and stop in the second (sum 10000), giving zizhi 4.
                int leng = configModel.GetRoleLvupVODic[model.lv].randomArr.Length;
                int rValue = UnityEngine.Random.Range(1, 100001);
                int zizhi = 5;
                int sumNum = 0;
                for (int j = 0; j < leng; j++)
                {
                    sumNum += configModel.GetRoleLvupVODic[model.lv].randomArr[j];
                    if (rValue <= sumNum)
                    {
                        break;
                    }
                    else
                    {
                        zizhi--;
                        if (zizhi < 1)
                        {
                            zizhi = 1;
                        }
                    }
                }
                zizhiList.Add(zizhi);
                int yins = UnityEngine.Random.Range(1, 28);

                yinsList.Add(yins);
            }

            // When a lot-draw entry exists, it can override the first slot. On the last remaining
            // count, types 90000 and 90001 force zizhi 5 or 4 if no slot already has it, and while
            // counts remain the other listed types do the same for yinsList. The count drops once
            // per refresh whenever an entry exists.
            var times = lotDrawModel.GetCurrentLotValue(9);

            if (times != null)
            {
                if (lotDrawModel.LeftCountLot == 1)
                {
                    if (times.type == 90000)
                    {
                        if (!zizhiList.Contains(5))
                            zizhiList[0] = 5;
                    }

                    if (times.type == 90001)
                    {
                        if (!zizhiList.Contains(4))
                            zizhiList[0] = 4;
                    }
                }


                if (lotDrawModel.LeftCountLot > 0)
                {
                    if (times.type == 90002)
                    {
                        if (!yinsList.Contains(16))
                            yinsList[0] = 16;
                    }

                    if (times.type == 90003)
                    {
                        if (!yinsList.Contains(17))
                            yinsList[0] = 17;
                    }

                    if (times.type == 90004)
                    {
                        if (!yinsList.Contains(6))
                            yinsList[0] = 6;
                    }

                    if (times.type == 90005)
                    {
                        if (!yinsList.Contains(8))
                            yinsList[0] = 8;
                    }

                    if (times.type == 90006)
                    {
                        if (!yinsList.Contains(19))
                            yinsList[0] = 19;
                    }
                }
                lotDrawModel.LeftCountLot--;
            }

            list = new List<RoleVO>();
            for (int i = 0, ci = zizhiList.Count; i < ci; i++)
            {
                var zizhi = zizhiList[i];
                var configList = configModel.getRoleVOListByZizhi(zizhi);
                var index = UnityEngine.Random.Range(0, configList.Count);

                DebugTest.Error(string.Format("角色index:{0}，角色数量：{1}，zizhi：{2}", index, configList.Count, zizhi));

                // Each slot gets a uniformly random config role from its own tier, created as a
                // candidate in the hall.
                var roleVo = _newRoleService.CreatNewRoleVo(configList[index].roleDataId, configModel.getRolePicForZizhi(zizhi), 0);
                roleVo.inZMDZ = 1;
                roleVo.inZMDZPos = i;
                list.Add(roleVo);
            }
            // Sorted by zizhi in descending order, then repositioned so the best candidate sits in
            // slot 1, the next in slot 0 and the third in slot 2. This indexing needs at least
            // three rolled roles.
            list = list.OrderByDescending(i => i.zizhi).ToList();
            list[0].inZMDZPos = 1;
            list[1].inZMDZPos = 0;
            list[2].inZMDZPos = 2;
            _newRoleService.AddDiZi(list);
        }

        /// <summary>
        /// 请求收获奖励
        /// </summary>
        public void CollectReward()
        {
            // Looks up the award for the next stage; when none exists, nothing changes and nothing
            // is saved.
            var tfaward = model.GetTfAward(model.CollectStage + 1);
            if (tfaward == null)
            {
                return;
            }
            if (tfaward.item != 0)
            {
                // The first returned ItemVO decides the expansion. childType 1000 and 1100 turn
                // into itemCount random entries from gtDic or skillDic whose lv equals the item's
                // kind, each added with the granting item's DBId.
                ItemVO itemvo = _newItemService.AddItem(tfaward.item, 1, false, "-10000")[0];
                if (itemvo.childType == 1000)//功体卷
                {

                    var gtArr = new List<int>();
                    foreach (var kv in configModel.gtDic)
                    {
                        if (kv.Value.lv == itemvo.kind)
                        {
                            gtArr.Add(kv.Value.Key);
                        }
                    }
                    for (var i = 0; i < tfaward.itemCount; i++)
                    {
                        int index = UnityEngine.Random.Range(0, gtArr.Count);
                        var gtitem = m_configModel.GetGtGfItemById(1000, gtArr[index]);
                        _newItemService.AddItem(gtitem.itemId, 1, false, itemvo.DBId);

                    }
                }
                else if (itemvo.childType == 1100)//法决
                {
                    var gfArr = new List<int>();
                    foreach (var kv in configModel.skillDic)
                    {
                        if (kv.Value.lv == itemvo.kind)
                        {
                            gfArr.Add(kv.Value.Key);
                        }
                    }
                    for (var i = 0; i < tfaward.itemCount; i++)
                    {
                        int index = UnityEngine.Random.Range(0, gfArr.Count);
                        var gfitem = m_configModel.GetGtGfItemById(1100, gfArr[index]);
                        _newItemService.AddItem(gfitem.itemId, 1, false, itemvo.DBId);
                    }
                }

            }
            if (tfaward.tfid != 0)
            {
                dispatchEvent(GlobalEvent.DD_GET_TIANFU, tfaward.tfid);
            }
            if (tfaward.moneyType != 0)
            {
                // moneyType 1 credits rmb diamonds and 2 credits gold; other values credit
                // nothing.
                switch (tfaward.moneyType)
                {
                    case 1:
                        gameModel.rmb += tfaward.moneyCount;
                        break;
                    case 2:
                        gameModel.addMoney(tfaward.moneyCount);
                        break;

                }
            }
            // The stage advances only after every grant, and then the new stage is saved.
            model.CollectStage++;

            sendBuildMsg();
        }

        /// <summary>
        /// Serializes BuildingCommonInfo into the packet body, with the level in Lv and the timers,
        /// refresh count, reward stage and zmdz tianfu usage as a JSON string under short keys,
        /// then sends it over the socket.
        /// </summary>
        public void sendBuildMsg()
        {
            var msg = new Packet();
            msg.Command = Command.CmdSaveRecruitHall;
            BuildingCommonInfo msgs = new BuildingCommonInfo();
            msgs.Lv = model.lv;
            JsonData exinfojd = new JsonData();
            exinfojd["lt"] = model.lastTime;
            exinfojd["slt"] = model.sLastTime;
            exinfojd["rn"] = model.refreshNum;
            exinfojd["collect"] = model.CollectStage;
            exinfojd["zmUseTf"] = model.zmdzUseTianfuCount;
            exinfojd["zmUseTfTime"] = model.zmdzUseTianfuTime;
            msgs.ExInfo = exinfojd.ToJson();
            byte[] dadata = msgs.ToByteArray();
            msg.Body = ByteString.CopyFrom(dadata);
            byte[] data = msg.ToByteArray();
            socketService.sendMsg(data);
        }

        private void buildLvupHandler()
        {
            // Tells each listener the new level, then saves the building state.
            for (int i = 0; i < iListLen; i++)
            {
                if (iList[i] != null)
                {
                    ((IGetRoleHandler)iList[i]).buildLvupHandler(model.lv);
                }
            }
            sendBuildMsg();
        }

        private void refreshHandler()
        {
            // Listeners get the full role dictionary; after the save, a UI sound event fires.
            for (int i = 0; i < iListLen; i++)
            {
                if (iList[i] != null)
                {
                    ((IGetRoleHandler)iList[i]).refreshHandler(model.getRoleDic());
                }
            }
            sendBuildMsg();
            var redPointService = MVCSBaseData.serviceDic[RedPointService.NAME];
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOREFRESHSUC);
        }

        private void getRoleHandler(RoleVO roleVO, int moneyType, int money)
        {
            for (int i = 0; i < iListLen; i++)
            {
                if (iList[i] != null)
                {
                    ((IGetRoleHandler)iList[i]).getRoleHandler(roleVO, moneyType, money, model.getRoleDic());
                }
            }
        }

        /// <summary>
        /// Runs every frame while isRun holds, passing the remaining seconds and the full refresh
        /// period.
        /// </summary>
        private void nextRefreshTimeHandler()
        {
            for (int i = 0; i < iListLen; i++)
            {
                if (iList[i] != null)
                {
                    ((IGetRoleHandler)iList[i]).nextRefreshTimeHandler(model.nextTimeLess, configModel.getRoleRefreshTime);
                }
            }
        }


    }
}
