/*
 * Drives a production building whose state lives in GJGModel. It assigns roles to the first post
 * and the numbered slots, raises the building level and per-line warehouse levels by paying with
 * stock or diamonds, moves production power between lines, and runs a production countdown each
 * frame while isRun is set. Views implementing IGJGBackHandlerToUI get a full state snapshot when
 * they register and are called back after each change. Level-ups, warehouse upgrades and
 * successful power changes also queue a save packet through WebSocketService, and role changes
 * resync achievements.
 */
using System;
using System.Collections.Generic;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using Google.Protobuf;
using Xiuxian.Zhangmen.Road;
using HotFix_XXGame.models;
using UnityEngine;
using HotFix_XXGame.views;

namespace HotFix_XXGame.services
{
    public  class GJGService : MVCSService
    {
        public static String NAME = "GJGService";

        #region 变量
        /// <summary>
        /// Holds the registered views, stored as object and cast back on each callback; every
        /// notifier skips null entries.
        /// </summary>
        List<object> iList = new List<object>();
        int iListLen;
        #endregion

        #region 常规方法

        GJGModel model;
        ConfigModel configModel;
        GameModel gameModel;

        WebSocketService socketService;
        MDService mdService;

        NewItemService _newItemService;

        protected override void init()
        {
            model = (GJGModel)getModel(GJGModel.NAME);
            configModel = (ConfigModel)getModel(ConfigModel.NAME);
            gameModel = (GameModel)getModel(GameModel.NAME);

            socketService = (WebSocketService)getService(WebSocketService.NAME);
            mdService = (MDService)getService(MDService.NAME);

            _newItemService = (NewItemService)getService(NewItemService.NAME);
        }

        public void register(IGJGBackHandlerToUI iGJG)
        {
            // Pushes the current state at once, so a newly registered view can draw without
            // waiting for the next change.
            iList.Add(iGJG);
            iListLen = iList.Count;

            //提供数据给注册方
            iGJG.setProPowHandler(model.proPow, model.proPowLess, model.proPowDic);
            iGJG.firstRoleHandler(model.firstRole, model.add);
            iGJG.inRoleHandler(model.inRoleDic, model.add);
            iGJG.nextProTimeHandler((int)model.nextTimeLess);
            iGJG.proCompHandler(model.proNumDic(),model.proFullDic);
        }

        public void logout(IGJGBackHandlerToUI iGJG)
        {
            iList.Remove(iGJG);
            iListLen = iList.Count;
        }

        /// <summary>
        /// 设置第一个角色，设置为空表示删除
        /// </summary>
        /// <param name="roleVO"></param>
        public void setFirstRole(RoleVO roleVO = null)
        {
            // The outgoing first role is released: work type 0 and building position -1 mark it as
            // idle.
            if(model.firstRole!=null)
            {
                RoleVO oldRoleVO = model.firstRole;
                oldRoleVO.workType = 0;
                oldRoleVO.workChildType = 0;
                oldRoleVO.inBUILDPos = -1;
            }
            // The new role takes work type 1 at position 0. Passing null only clears the post.
            if(roleVO!=null)
            {
                roleVO.workType = 1;
                roleVO.workChildType = 0;
                roleVO.inBUILDPos = 0;
            }
            // The service only edits the roles' fields. calAdd then recomputes the bonus that
            // views receive as model.add, and SetNextTimeLess may lengthen the countdown if nobody
            // is left working.
            model.calAdd();
            firstRoleHandler();
            inRoleHandler();
            SetNextTimeLess();
        }

        /// <summary>
        /// 设置第pos个角色，设置为空表示删除
        /// </summary>
        /// <param name="pos">位置从0开始，1~4</param>
        /// <param name="roleVO"></param>
        public void setRoleIn(int pos,RoleVO roleVO = null)
        {
            // The ContainsKey and null checks let an empty or never-used slot be filled without
            // touching any previous occupant.
            if (model.inRoleDic.ContainsKey(pos) && model.inRoleDic[pos] !=null)
            {
                RoleVO oldRoleVO = model.inRoleDic[pos];
                oldRoleVO.workType = 0;
                oldRoleVO.workChildType = 0;
                oldRoleVO.inBUILDPos = -1;
            }
            if(roleVO!=null)
            {
                roleVO.workType = 1;
                // The slot number is stored as both the child type and the building position.
                roleVO.workChildType = pos;
                roleVO.inBUILDPos = pos;
            }
            model.calAdd();
            inRoleHandler();
            firstRoleHandler();
            SetNextTimeLess();
        }

        /// <summary>
        /// 升级庚金谷
        /// </summary>
        public void buildLvup(int type)
        {
            // At the level cap nothing is charged, nothing is notified and no save is queued.
            if (model.lv >= configModel.gjgMaxLv)
            {
                Debug.Log("超过等级上限");
                return;
            }
            //扣除资源
            LvupNeedVO lvupNeedVO = model.needBuildLvup();
            //扣除资源
            int num = lvupNeedVO.proIdArr.Length;

            
            // type picks the payment. Type 0 subtracts the model's own stock directly and type 1
            // charges rmb diamonds. Type 2 charges bq_rmb diamonds and removes items through
            // NewItemService, each removal capped at the stock held. Diamond spends are reported
            // to mdService as negative amounts. Any other type charges nothing and still levels up
            // below.
            switch (type)
            {
                case 0:
                    //生产力
                    for (int i = 0; i < num; i++)
                    {
                        int proId = lvupNeedVO.proIdArr[i];
                        model.proDic()[proId].num -= lvupNeedVO.proNumArr[i];
                    }
                    break;
                case 1:
                    //钻石
                    gameModel.rmb -= lvupNeedVO.rmb;
                    mdService.sendMDWealth(Xiuxian.Zhangmen.Road.WealthType.WealthDiamond, 0 - lvupNeedVO.rmb, Xiuxian.Zhangmen.Road.ReasonId.ReasonBuildingUpgrade,1);
                    break;
                case 2:
                    //钻石
                    gameModel.rmb -= lvupNeedVO.bq_rmb;
                    mdService.sendMDWealth(Xiuxian.Zhangmen.Road.WealthType.WealthDiamond, 0 - lvupNeedVO.bq_rmb, Xiuxian.Zhangmen.Road.ReasonId.ReasonBuildingUpgrade, 1);
                    //道具
                    for (int i = 0; i < num; i++)
                    {
                        int proId = lvupNeedVO.proIdArr[i];
                        _newItemService.ReduceItemByItemId(model.proDic()[proId].itemId, Mathf.Min(model.proDic()[proId].num, lvupNeedVO.proNumArr[i]));
                    }
                    break;
                default:
                    break;
            }

            // The power from the level table is swapped for the next level's value, and proPowLess
            // grows by the same difference. For example, pro_pow 10 at level 3 and 14 at level 4,
            // with proPowLess 2, gives proPow 14 and proPowLess 6.
            int oldProPow = configModel.GJGLvupVODic[model.lv].pro_pow;
            model.lv++;
            model.proPow = configModel.GJGLvupVODic[model.lv].pro_pow;
            model.proPowLess += model.proPow - oldProPow;
            // openLine is called after lv is raised. buildLvupHandler then sends openLineDic to
            // views and queues a save.
            model.openLine();
            buildLvupHandler();
        }

        /// <summary>
        /// 魂系将魂精炼
        /// </summary>
        public void startJinglian(int id,int num)
        {
            //扣除资源
            JingLianNeedVO jingLianNeedVO = model.needJingLian(id,0);
            //扣除资源
            int len = jingLianNeedVO.id.Length;
            Debug.Log(string.Format("庚金谷精炼扣除道具{0}种",len));
            // The per-unit cost from needJingLian is multiplied by num; for example, needNum 3
            // with num 5 removes 15 of that item. Afterwards num of the recipe's output item are
            // added.
            for (int i = 0; i < len; i++)
            {
                Debug.Log(string.Format("庚金谷精炼扣除道具{0}数量{1}", jingLianNeedVO.id[i],(jingLianNeedVO.needNum[i]* num)));
                _newItemService.ReduceItemByItemId(jingLianNeedVO.id[i], jingLianNeedVO.needNum[i]* num);
                Debug.Log(string.Format("庚金谷精炼后剩余{0}数量{1}", jingLianNeedVO.id[i], _newItemService.GetCountByItemId(jingLianNeedVO.id[i])));
            }
            // The output item id comes from the refining table entry for id. Views are not
            // notified and no save packet is queued here.
            int itemId = configModel.jinglianDic[id].item_id;
            _newItemService.AddItem(itemId, num);
        }

        /// <summary>
        /// 庚金谷仓库扩容
        /// </summary>
        public void whLvup(int id,int type)
        {
            // Each line id has its own warehouse level, capped by gjgMaxWhLv.
            if (model.whLvDic[id] >= configModel.gjgMaxWhLv)
            {
                Debug.Log("超过仓库扩容上限");
                return;
            }
            
            LvupNeedVO lvupNeedVO = model.needWhLvup(id);
            int num = lvupNeedVO.proIdArr.Length;

            // The payment types match buildLvup: 0 uses the model's own stock, 1 charges rmb
            // diamonds, and 2 charges bq_rmb diamonds plus capped item removal.
            switch (type)
            {
                case 0:
                    // 道具
                    for (int i = 0; i < num; i++)
                    {
                        int proId = lvupNeedVO.proIdArr[i];
                        model.proDic()[proId].num -= lvupNeedVO.proNumArr[i];
                    }
                    break;
                case 1:
                    //钻石
                    gameModel.rmb -= lvupNeedVO.rmb;
                    mdService.sendMDWealth(Xiuxian.Zhangmen.Road.WealthType.WealthDiamond, 0 - lvupNeedVO.rmb, Xiuxian.Zhangmen.Road.ReasonId.ReasonBuildingUpgrade, 1);
                    break;
                case 2:
                    //钻石
                    gameModel.rmb -= lvupNeedVO.bq_rmb;
                    mdService.sendMDWealth(Xiuxian.Zhangmen.Road.WealthType.WealthDiamond, 0 - lvupNeedVO.bq_rmb, Xiuxian.Zhangmen.Road.ReasonId.ReasonBuildingUpgrade, 1);
                    //扣除资源
                    //道具
                    for (int i = 0; i < num; i++)
                    {
                        int proId = lvupNeedVO.proIdArr[i];
                        _newItemService.ReduceItemByItemId(model.proDic()[proId].itemId, Mathf.Min(model.proDic()[proId].num, lvupNeedVO.proNumArr[i]));
                    }
                    break;

                default:
                    break;
            }
            

           

            model.whLvDic[id]++;
            // The line's capacity is read from the upgrade table at the new level, so the
            // increment must come first.
            model.proFullDic[id] = configModel.GJGWhLvupVODicDic[id][model.whLvDic[id]].res;

            whLvupHandler();
        }

        /// <summary>
        /// 设置生产力
        /// </summary>
        /// <param name="id">生产线id</param>
        /// <param name="num">对生产线生产力的加减量</param>
        public bool setProPow(int id,int num)
        {
            // changeProPow returns a status code, and only 3 makes this method return false. Codes
            // 1 and 2 are logged and still return true. Only 0 notifies views and queues a save.
            switch(model.changeProPow(id, num))
            {
                case 0:
                    setProPowHandler();
                    break;
                case 1:
                    Debug.Log("生产力不可小于0");
                    break;
                case 2:
                    Debug.Log("生产力不足");
                    break;
                case 3:
                    Debug.Log("生产力大于总量");
                    return false;
            }
            return true;
        }
        #endregion


        #region 数据
        public bool isRun = false;
        protected override void gameUpdate()
        {
            if (!isRun)
            {
                return;
            }
            // Counts down in scaled seconds, so a Time.timeScale of 0 also stops production.
            model.nextTimeLess -= UnityEngine.Time.deltaTime;
            if (model.nextTimeLess <= 0)
            {
                //无人操作双倍
                if (model.firstRole == null && !model.isHasRole())
                {
                    // With no first role and no slot role, the next cycle lasts twice as long; for
                    // example, gjgNextTime 60 gives 120 seconds. The reset discards any overshoot
                    // below zero.
                    model.nextTimeLess = configModel.gjgNextTime * 2;
                    model.isNormal = false;
                }
                else
                {
                    model.nextTimeLess = configModel.gjgNextTime;
                    model.isNormal = true;
                }

                // Production is granted once per expiry, then calAdd recomputes the bonus and
                // views get the new stock and capacity. No save packet is queued here.
                model.timeUpGetPro();
                model.calAdd();
                proCompHandler();
            }
            // Runs every frame while isRun is set, with the remaining time truncated to whole
            // seconds.
            nextProTimeHandler();
        }

        void sendProMsg()
        {
        }
        #endregion

        #region 视图接口
        public void sendBuildMsg()
        {
            Packet pk = new Packet();
            pk.Command = Command.CmdSaveGjg;
            BuildingProductInfo info = new BuildingProductInfo();
            //被动升级时，客户端时间也会改变，应使用服务器时间
            info.Lv = model.lv;
            info.LastProductTime = (int)gameModel.serverTime;

            // Lines are numbered from 1 to gjgMaxLine, so proPowDic and whLvDic are read at each
            // of those keys.
            for (int i=1;i<= configModel.gjgMaxLine;i++)
            {
                ProductLine pl = new ProductLine();
                pl.Pid = i;
                pl.Power = model.proPowDic[i];
                pl.Lv = model.whLvDic[i];
                info.ProductLines.Add(pl);
            }

            byte[] reqHeartbeatBytes = info.ToByteArray();
            pk.Body = ByteString.CopyFrom(reqHeartbeatBytes);
            byte[] bytes = pk.ToByteArray();
            // Only queued: WebSocketService sends one queued packet per frame while it is
            // connected.
            socketService.sendMsg(bytes);
        }

        void buildLvupHandler()
        {
            // The count is read once before the loop, and null entries are skipped; the other
            // notifiers follow the same pattern.
            int len = iList.Count;
            for (int i = 0; i < len; i++)
            {
                if (iList[i] != null)
                {
                    ((IGJGBackHandlerToUI)iList[i]).buildLvupHandler(model.lv, model.proPow, model.proPowLess, model.openLineDic);
                }
            }
            sendBuildMsg();
        }

        void whLvupHandler()
        {
            int len = iList.Count;
            for (int i = 0; i < len; i++)
            {
                if (iList[i] != null)
                {
                    ((IGJGBackHandlerToUI)iList[i]).whLvupHandler(model.whLvDic, model.proNumDic(), model.proFullDic);
                }
            }
            sendBuildMsg();
        }

        void setProPowHandler()
        {
            int len = iList.Count;
            for (int i = 0; i < len; i++)
            {
                if (iList[i] != null)
                {
                    ((IGJGBackHandlerToUI)iList[i]).setProPowHandler(model.proPow, model.proPowLess, model.proPowDic);
                }
            }
            sendBuildMsg();
        }

        void nextProTimeHandler()
        {
            int len = iList.Count;
            for (int i = 0; i < len; i++)
            {
                if (iList[i] != null)
                {
                    ((IGJGBackHandlerToUI)iList[i]).nextProTimeHandler( (int)model.nextTimeLess);
                }
            }
        }

        void firstRoleHandler()
        {
            int len = iList.Count;
            for (int i = 0; i < len; i++)
            {
                if (iList[i] != null)
                {
                    ((IGJGBackHandlerToUI)iList[i]).firstRoleHandler(model.firstRole, model.add);
                }
            }
            //成就数据同步
            AchievementService achievementService = ILRuntimeMVCS.MVCSBaseData.serviceDic[AchievementService.NAME] as AchievementService;
            // Both role notifiers finish by resyncing work-type achievements, fetching the service
            // straight from the shared service dictionary.
            achievementService.SetRoleWorkeTypeAchievement();
        }

        void inRoleHandler()
        {
            int len = iList.Count;
            for (int i = 0; i < len; i++)
            {
                if (iList[i] != null)
                {
                    ((IGJGBackHandlerToUI)iList[i]).inRoleHandler(model.inRoleDic, model.add);
                }
            }
            //成就数据同步
            AchievementService achievementService = ILRuntimeMVCS.MVCSBaseData.serviceDic[AchievementService.NAME] as AchievementService;
            achievementService.SetRoleWorkeTypeAchievement();
        }

        void proCompHandler()
        {
            int len = iList.Count;
            for (int i = 0; i < len; i++)
            {
                if (iList[i] != null)
                {
                    ((IGJGBackHandlerToUI)iList[i]).proCompHandler(model.proNumDic(), model.proFullDic);
                }
            }
        }

        public void SetNextTimeLess()
        {
            // Exactly 0 means no countdown is running, so a full cycle starts, doubled when no
            // role is working.
            if (model.nextTimeLess == 0)
            {
                //无人操作双倍
                if (model.firstRole == null && !model.isHasRole())
                {
                    model.nextTimeLess = configModel.gjgNextTime * 2;
                    model.isNormal = false;
                }
                else
                {
                    model.nextTimeLess = configModel.gjgNextTime;
                    model.isNormal = true;
                }
            }
            else
            {
                //无人操作双倍
                if (model.firstRole == null && !model.isHasRole())
                {
                    // While counting, the timer is only ever lengthened. Losing every worker jumps
                    // it to double the full cycle, so 30 s left becomes 120 with gjgNextTime 60.
                    // Gaining workers leaves the remaining time as it is.
                    model.nextTimeLess = configModel.gjgNextTime * 2;
                    model.isNormal = false;
                }
            }
        }
        #endregion
    }
}
