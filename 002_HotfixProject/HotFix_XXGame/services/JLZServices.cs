/*
 * Runs the cultivation array: disciples sit in closed-door slots held in model.ClosedRoleDic by
 * slot index, the service rolls and combines breakthrough chances, settles success or failure, and
 * upgrades the building level. The service changes JLZModel and the RoleVO objects directly, then
 * reports each change to every registered IJLZBackHandlerToUI through small fan-out methods that
 * loop over iList. init must run first, because every other method reads the models and services
 * it fills in. Discipleretreat starts or forcibly ends a session. initdata and the JLZ_TIAOXI_END
 * event report finished sessions. buildLvup spends resources and saves the new level to the
 * server.
 */
using Google.Protobuf;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using System;
using System.Collections.Generic;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 聚灵阵的智能化，完全处理聚灵阵的弟子闭关数据及升级数据
    /// </summary>
    class JLZServices : MVCSService
    {
        /// <summary>
        /// Holds UI listeners as plain objects. Entries arrive only through register, which takes
        /// IJLZBackHandlerToUI, so the casts in the notify loops hold.
        /// </summary>
        List<object> iList = new List<object>();
        public static string NAME = "JLZServices";
        public JLZModel model;
        ConfigModel configModel;
        GameModel gameModel;
        GJGModel gjgModel;

        public LotDrawModel lotDrawModel;
        NewRoleService _newRoleService;
        NewItemService _newItemService;
        UserAttributeModel _userAttributeModel;
        WebSocketService socketService;
        MDService mdService;
        /// <summary>
        /// Set to false in init and at the end of StartTuPo; nothing in this class sets it to true.
        /// </summary>
        public bool isRun = false;
        float nowTime = 1f;
        protected override void init()
        {
            model = (JLZModel)getModel(JLZModel.NAME);
            _userAttributeModel = (UserAttributeModel)getModel(UserAttributeModel.NAME);
            gjgModel = (GJGModel)getModel(GJGModel.NAME);
            configModel = (ConfigModel)getModel(ConfigModel.NAME);
            gameModel = (GameModel)getModel(GameModel.NAME);
            lotDrawModel = (LotDrawModel)getModel(LotDrawModel.NAME);
            _newItemService = (NewItemService)getService(NewItemService.NAME);
            socketService = (WebSocketService)getService(WebSocketService.NAME);
            mdService = (MDService)getService(MDService.NAME);
            _newRoleService = (NewRoleService)getService(NewRoleService.NAME);
            isRun = false;
            // The event's data is expected to be a RoleVO; TiaoxiEndHandler relies on that.
            addEventListener(GlobalEvent.JLZ_TIAOXI_END, TiaoxiEndHandler);
        }

        public void TiaoxiEndHandler(GEvent evt)
        {
            // The as-cast yields null for any other payload, and TiaoXiEnd then passes that null
            // on to the listeners.
            var data = evt.data as RoleVO;
            TiaoXiEnd(data);
        }

        #region 对外接口
        /// <summary>
        /// Reports every occupied slot whose session has expired, but leaves the slot filled.
        /// Clearing the slot is left to whatever the listeners do.
        /// </summary>
        public void initdata()
        {
            foreach (var item in model.ClosedRoleDic)
            {
                if (item.Value != null)
                {
                    // Uses >=, so a session ending at 1600 counts as finished when the server time
                    // is exactly 1600.
                    if (gameModel.CurrentServerTime >= item.Value.closedEndTime)
                    {
                        TiaoXiEnd(item.Value);
                    }
                }
            }
        }


        public void register(IJLZBackHandlerToUI jLZBackHandlerToUI)
        {
            // No duplicate check: a listener registered twice gets every callback twice, and one
            // logout call removes only its first entry.
            iList.Add(jLZBackHandlerToUI);
        }

        public void logout(IJLZBackHandlerToUI iGJG)
        {
            iList.Remove(iGJG);
        }

        #endregion


        #region 内部调用及服务端回调方法抽离
        /// <summary>
        /// 聚灵阵建造成功回调
        /// </summary>
        void buildLvupHandler()
        {
            // Runs after model.lv++ in buildLvup, so it reads the new level. JlzLvupVODic must
            // have an entry for that level, or the lookup throws.
            for (int i = 0; i < iList.Count; i++)
            {
                if (iList[i] != null)
                {
                    ((IJLZBackHandlerToUI)iList[i]).buildLvupHandler(model.lv, configModel.JlzLvupVODic[model.lv].expadd);
                }
            }
            // Saves the level only after the listeners have been told.
            sendBuildMsg();
        }

        void TiaoXiEnd(RoleVO roleVo)
        {
            for (int i = 0; i < iList.Count; i++)
            {
                if (iList[i] != null)
                {
                    ((IJLZBackHandlerToUI)iList[i]).TiaoXiEnd(roleVo);
                }
            }
        }

        void StartTiaoxi(int index, RoleVO roleVo)
        {
            for (int i = 0; i < iList.Count; i++)
            {
                if (iList[i] != null)
                {
                    ((IJLZBackHandlerToUI)iList[i]).StartTiaoxi(index, roleVo);
                }
            }
        }

        void ThroughHandler(BaseRoleDataVO baseRoleDataVo)
        {
            for (int i = 0; i < iList.Count; i++)
            {
                if (iList[i] != null)
                {
                    ((IJLZBackHandlerToUI)iList[i]).ThroughHandler(baseRoleDataVo);
                }
            }
        }


        void Throughfailure(int number, BaseRoleDataVO baseRoleDataVo, bool isForcedOut = false)
        {
            for (int i = 0; i < iList.Count; i++)
            {
                if (iList[i] != null)
                {
                    ((IJLZBackHandlerToUI)iList[i]).Throughfailure(number, baseRoleDataVo,isForcedOut);
                }
            }
        }

        /// <summary>
        /// 建造聚灵阵升级
        /// </summary>
        /// <param name="type">建造方式 0  消耗材料  1 消耗充值灵石  2 材料补齐</param>
        public void buildLvup(int type)
        {
            // At or above the configured maximum it returns before any cost is taken or the level
            // changes.
            if (model.lv >= configModel.jlzMaxLv)
            {
                UnityEngine.Debug.Log("超过等级上限");
                return;
            }
            // Read before model.lv++, so the cost is the one for the level being left.
            LvupNeedVO lvupNeedVO = model.needBuildLvup();

            int num = lvupNeedVO.proIdArr.Length;
            switch (type)
            {
                // Materials only: proIdArr and proNumArr are paired by index, and each count is
                // subtracted straight from the matching proDic entry.
                case 0:
                    for (int j = 0; j < num; j++)
                    {
                        int id = lvupNeedVO.proIdArr[j];
                        gjgModel.proDic()[id].num -= lvupNeedVO.proNumArr[j];
                    }
                    break;
                // Pays the full rmb price and reports the spend to mdService as a negative amount.
                case 1:
                    gameModel.rmb = gameModel.rmb - lvupNeedVO.rmb;
                    mdService.sendMDWealth(Xiuxian.Zhangmen.Road.WealthType.WealthDiamond, 0 - lvupNeedVO.rmb, Xiuxian.Zhangmen.Road.ReasonId.ReasonBuildingUpgrade, (int)BuildType.BUILD_GJG);
                    break;
                // Pays bq_rmb and removes only what the player owns of each material. Example: 10
                // needed, 4 held, so Math.Min removes 4 and the rmb covers the rest.
                case 2:
                    gameModel.rmb = gameModel.rmb - lvupNeedVO.bq_rmb;
                    mdService.sendMDWealth(Xiuxian.Zhangmen.Road.WealthType.WealthDiamond, 0 - lvupNeedVO.bq_rmb, Xiuxian.Zhangmen.Road.ReasonId.ReasonBuildingUpgrade, (int)BuildType.BUILD_GJG);
                    for (int j = 0; j < num; j++)
                    {
                        int id = lvupNeedVO.proIdArr[j];

                        _newItemService.ReduceItemByItemId(gjgModel.proDic()[id].itemId, Math.Min(gjgModel.proDic()[id].num, lvupNeedVO.proNumArr[j]));
                    }
                    break;
            }

            // The level goes up before buildLvupHandler, so the listeners and the saved message
            // both carry the new level.
            model.lv++;
            buildLvupHandler();
            model.InitCuurentexpadd();

        }

        public void sendBuildMsg()
        {
            // Wraps a protobuf BuildingCommonInfo with the current level in a Packet under
            // CmdSaveJvlingHall, and sends the serialized bytes through sendMsg.
            Xiuxian.Zhangmen.Road.Packet packet = new Xiuxian.Zhangmen.Road.Packet();
            packet.Command = Xiuxian.Zhangmen.Road.Command.CmdSaveJvlingHall;
            Xiuxian.Zhangmen.Road.BuildingCommonInfo buidPkg = new Xiuxian.Zhangmen.Road.BuildingCommonInfo();
            buidPkg.Lv = model.lv;
            var buildbyte = buidPkg.ToByteArray();
            packet.Body = Google.Protobuf.ByteString.CopyFrom(buildbyte);

            var sendpkt = packet.ToByteArray();
            socketService.sendMsg(sendpkt);
        }

        #endregion

        #region 破境过程
        /// <summary>
        /// 获取弟子实际的基础概率
        /// </summary>
        /// <returns></returns>
        public int getBaseTupoGL(RoleVO roleVo)
        {
            // The base chance is rolled once per disciple and cached; 0 means not rolled yet. Only
            // a successful breakthrough resets it (ResetJLZModel with isTPSuccess), so after a
            // failure the same base is reused.
            if(roleVo.tupoBaseGL == 0)
            {
                TupoVO tupoVo = configModel.TupoVODic[roleVo.jj];
                // Unity's int Random.Range excludes its maximum, so the +1 makes baseGLArr[1]
                // reachable. Example: [20,40] gives 20 to 40.
                roleVo.tupoBaseGL = UnityEngine.Random.Range(tupoVo.baseGLArr[0], tupoVo.baseGLArr[1] + 1);
            }
            return roleVo.tupoBaseGL;
        }

        /// <summary>
        /// 获取突破概率
        /// </summary>
        /// <param name="roleVo"></param>
        /// <param name="yaoNum">丹药数量</param>
        /// <returns></returns>
        public int getTupoFinalGL(RoleVO roleVo,int yaoNum = 0)
        {
            TupoVO tupoVo = configModel.TupoVODic[roleVo.jj];
            int GL = getBaseTupoGL(roleVo); //基础概率
            
            int jobGL = roleVo.tfxltp[1];   //天赋增加概率
            int wheelGL = 0;                //气运转盘增加概率       
            // The lot-draw value is scaled by 100 and rounded, so 0.05 becomes 5 points.
            wheelGL = UnityEngine.Mathf.RoundToInt(lotDrawModel.GetLotDrawDataDefaultZero(6, new int[] { 70000 }) * 100);
            DebugTest.Print(string.Format("基础概率:{0}, 降低总概率:{1}, 丹药数量：{2}, 天赋加成:{3}, 气运转盘:{4}, 概率上限：{5}", GL, roleVo.tupoLowerGL, yaoNum, jobGL, wheelGL, tupoVo.realGLUp));
            // First cuts the base by tupoLowerGL percent, then adds the flat bonuses. Example:
            // base 40, cut 25, wheel 5, talent 10 gives 40*75/100 + 15 = 45.
            GL = UnityEngine.Mathf.RoundToInt(GL * (100 - roleVo.tupoLowerGL) / 100f + wheelGL + jobGL);

            // Each pill adds geDaYaoAdd's amount, which is 30 whenever the realm config names a
            // pill. Example: 45 with 2 pills becomes 105.
            for (int i = 0; i < yaoNum; i++)
            {
                GL += geDaYaoAdd(roleVo, GL);
            }

            // The total is capped at realGLUp. Example: 105 with a cap of 80 returns 80.
            return Math.Min(GL, tupoVo.realGLUp);           
        }       
      
        /// <summary>
        /// 用于界面显示
        /// </summary>
        /// <param name="roleVo"></param>
        /// <param name="yaoNum"></param>
        /// <returns>0 基础概率 1 天赋 2 气运转盘</returns>
        public int[] getShowGl(RoleVO roleVo, int yaoNum = 0)
        {        
            // Uses the same parts as getTupoFinalGL but returns them separately and adds no pills
            // or cap. Only the reduced base is rounded here, whereas getTupoFinalGL rounds the
            // whole sum once.
            TupoVO tupoVo = configModel.TupoVODic[roleVo.jj];
            int GL = getBaseTupoGL(roleVo); //基础概率
            int jobGL = roleVo.tfxltp[1];   //天赋增加概率
            int wheelGL = 0;                //气运转盘增加概率  
            wheelGL = UnityEngine.Mathf.RoundToInt(lotDrawModel.GetLotDrawDataDefaultZero(6, new int[] { 70000 }) * 100);
            int c = UnityEngine.Mathf.RoundToInt(GL * (100 - roleVo.tupoLowerGL) / 100f);
            return new int[] { c, jobGL, wheelGL };
        }
     
        /// <summary>
        /// 计算一颗丹药增加的概率，废弃
        /// </summary>
        /// <param name="roleVo"></param>
        /// <param name="gl"></param>
        /// <returns></returns>
        int geDaYaoAdd(RoleVO roleVo,int gl)
        {
            // Gives the flat per-pill amount when the realm's yaoPJ is non-zero, and 0 otherwise.
            TupoVO tupoVo = configModel.TupoVODic[roleVo.jj];
            if (tupoVo.yaoPJ != 0)
            {
                return getTupoYaoAddGl(tupoVo.yaoPJ);
            }

            return 0;
        }

        /// <summary>
        /// 获取该弟子破境需要的丹药，废弃
        /// </summary>
        /// <param name="roleVo"></param>
        /// <returns></returns>
        public ItemVO getTupoYao(RoleVO roleVo)
        {
            // Returns null when the realm has no pill; otherwise yaoPJ is used as the item id for
            // the config lookup.
            TupoVO tupoVo = configModel.TupoVODic[roleVo.jj];
            if(tupoVo.yaoPJ == 0)
            {
                return null;
            }
            return configModel.ItemVODic[tupoVo.yaoPJ];
        }
       
        /// <summary>
        /// 根据丹药ID获取该丹药增加的概率
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public int getTupoYaoAddGl(int itemId)
        {
            // Gives the same 30 for any item id.
            return 30;
        }
        #endregion

        #region 调息逻辑   
        /// <summary>
        /// 获取该弟子调息需要的丹药
        /// </summary>
        /// <param name="roleVo"></param>
        /// <returns></returns>
        public ItemVO getTiaoxiYao(RoleVO roleVo)
        {
            // Returns the same configured item for every disciple.
            return configModel.ItemVODic[308001];
        }
     
        /// <summary>
        /// 弟子退出调息过程
        /// </summary>
        /// <param name="index"></param>
        /// <param name="roleVO"></param>
        /// <param name="tupoGL"></param>
        /// <param name="hasDanyao"></param>
        public void Discipleretreat(int index,RoleVO roleVO = null, int tupoGL = 0,bool hasDanyao = false)
        {
            // A non-null roleVO puts that disciple into slot index; a null roleVO forcibly ends
            // the session in that slot. In both cases the key must already exist in ClosedRoleDic,
            // and a free slot is a key whose value is null.
            RoleVO role;
            if (roleVO != null)
            {
                if (model.ClosedRoleDic.TryGetValue(index, out role))
                {
                    if (role == null)
                    {
                        // Stamps the session. Example: serverTime 1000 and ClosedNeedtime 600 give
                        // closedEndTime 1600, which initdata later checks. closeIndex records the
                        // slot.
                        model.ClosedRoleDic[index] = roleVO;
                        roleVO.workType = 5;
                        roleVO.tupoGL = tupoGL;
                        roleVO.startClosedTime = (int)gameModel.serverTime;
                        roleVO.closedNeedTime = model.ClosedNeedtime(index, hasDanyao);
                        roleVO.closedEndTime = roleVO.startClosedTime + roleVO.closedNeedTime;
                        roleVO.closeIndex = index;
                        // Listeners are told only after all the fields are set.
                        StartTiaoxi(index, roleVO);
                    }
                    else
                    {
                        DebugTest.Error("数据错了，该坑位弟子闭关结束没清除，弟子名字" + role.name);
                    }
                }
                else
                {
                    DebugTest.Error(string.Format("该坑位未解锁{0}", index));
                }
            } 
            else //强行退出调息过程
            {
                if(model.ClosedRoleDic.TryGetValue(index, out role))
                {
                    if (role != null)
                    {
                        // Copies the five base stats before SetDownLv, so listeners get the values
                        // from before the demotion.
                        BaseRoleDataVO baseRoleDataVO = new BaseRoleDataVO();
                        baseRoleDataVO.tipo = role.baseRoleDataVO.tipo;
                        baseRoleDataVO.jiyuan = role.baseRoleDataVO.jiyuan;
                        baseRoleDataVO.gengu = role.baseRoleDataVO.gengu;
                        baseRoleDataVO.shenshi = role.baseRoleDataVO.shenshi;
                        baseRoleDataVO.speed = role.baseRoleDataVO.speed;
                        int minNum = SetDownLv(role);
                        // Listeners hear of the failure, with isForcedOut true, before
                        // ResetJLZModel empties the slot.
                        Throughfailure(minNum, baseRoleDataVO, true);
                        ResetJLZModel(index);
                    }
                    else
                    {
                        DebugTest.Error("强制出关错误，该坑位没底子" + index);
                    }                  
                }              
                else
                {
                    DebugTest.Error("数据错了，没有该弟子闭关数据");
                }
            }
            
        }
        #endregion

        #region 突破失败后的回调
        //废弃
        public void StartTuPo(int index)
        {
            // Copies the base stats before any level change, the same way the forced exit does.
            BaseRoleDataVO baseRoleDataVo = new BaseRoleDataVO();
            baseRoleDataVo.tipo = model.ClosedRoleDic[index].baseRoleDataVO.tipo;
            baseRoleDataVo.jiyuan = model.ClosedRoleDic[index].baseRoleDataVO.jiyuan;
            baseRoleDataVo.gengu = model.ClosedRoleDic[index].baseRoleDataVO.gengu;
            baseRoleDataVo.shenshi = model.ClosedRoleDic[index].baseRoleDataVO.shenshi;
            baseRoleDataVo.speed = model.ClosedRoleDic[index].baseRoleDataVO.speed;
            if (WhetherSuccessfulorNot(model.ClosedRoleDic[index]))
            {
                var _userAttrurServices = getService(UserAttributeService.NAME) as UserAttributeService;
                // Only when the disciple's realm is higher than the user's recorded top (checked
                // before RoleLvUp is called) does it raise the top and grant 800 to 1199 XiuWei,
                // since the upper bound is exclusive.
                if ( model.ClosedRoleDic[index].jj > _userAttributeModel.BaseUserAttrib.TopJingJie)
                {
                    _userAttrurServices.ChangeUserAttribute(Xiuxian.Zhangmen.Road.UserAttribId.AttribTopJj, model.ClosedRoleDic[index].jj, 0); 
                    int RandomNum = UnityEngine.Random.Range(800, 1200);
                    _userAttrurServices.ChangeUserAttribute(Xiuxian.Zhangmen.Road.UserAttribId.AttribXiuWei, RandomNum, 0);
                  
                }

                _newRoleService.RoleLvUp(model.ClosedRoleDic[index]);
                var achievementService = ILRuntimeMVCS.MVCSBaseData.serviceDic[AchievementService.NAME] as AchievementService;
                achievementService.RoleLvUpAchievement(model.ClosedRoleDic[index]);
                dispatchEvent(GlobalEvent.DAILY_TASK_INFO_SEND, 40011);    
                // Passing true clears the cached base chance, so the next realm rolls a fresh one.
                // This runs after RoleLvUp and the achievement call, which still read the role
                // from the slot.
                ResetJLZModel(index,true);
                ThroughHandler(baseRoleDataVo);
            }
            else
            {        
                dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20042);
                // On failure the slot is cleared before the listeners are told, which is the
                // opposite order from the forced exit.
                int minNum = SetDownLv(model.ClosedRoleDic[index]);
                ResetJLZModel(index);   
                Throughfailure(minNum, baseRoleDataVo);
            }
            isRun = false;
        }

        //重置该弟子聚灵阵数据
        void ResetJLZModel(int index,bool isTPSuccess = false)
        {
            // Clears every session field and sets the slot's value to null. The key stays, so
            // Discipleretreat still treats the slot as unlocked and free.
            RoleVO role;
            if (model.ClosedRoleDic.TryGetValue(index, out role))
            {          
                if (role != null)
                {
                    if (isTPSuccess)
                        role.tupoBaseGL = 0;

                    role.workType = 0;
                    role.tupoGL = 0;
                    role.startClosedTime = 0;
                    role.closedNeedTime = 0;
                    role.closeIndex = 0;
                    role.closedEndTime = 0;

                    model.ClosedRoleDic[index] = null;
                }
                else
                {
                    DebugTest.Error(string.Format("{0}该坑位没有弟子",index));
                }
            }
            else
            {
                DebugTest.Error("重置该弟子闭关数据时错误,没有该弟子数据");
            }
        }

        /// <summary>
        /// 突破掉阶
        /// </summary>
        /// <param name="roleVO">需要降级的弟子模型</param>
        /// <returns></returns>
        int SetDownLv(RoleVO roleVO)
        {    
            if (roleVO != null)
            {
                // The int overload excludes 4, so the role drops 1, 2 or 3 levels.
                var randomdowns = UnityEngine.Random.Range(1, 4);
                for (int i = 0; i < randomdowns; i++)
                {
                    _newRoleService.RoleLvDownReduceData(roleVO);
                }
                dispatchEvent(GlobalEvent.DD_ROLE_STATE_CHANGE, roleVO);
                // Returns the number of levels dropped. For a null role it returns 0 and raises no
                // event.
                return randomdowns;
            }
            return 0;      
        }

        bool WhetherSuccessfulorNot(RoleVO roleVO)
        {
            // A chance of 100 or more always succeeds; below that, a roll from 1 to 100 must not
            // exceed it. Example: 45 succeeds on 45 of 100 rolls, and 0 never succeeds.
            int number = roleVO.tupoGL;
            if(number >= 100)
            {
                return true;
            }
            if(UnityEngine.Random.Range(1, 101) <= number)
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
