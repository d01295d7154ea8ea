/*
 * Runs the undercover flow for disciples sent into other sects: StartWoDi checks and places a
 * role, WodiCaozuo settles one operation against configured rates, and ZhaoHui or Shuhui end the
 * stay or pay to undo a penalty. Each roll combines a ConfigModel row, found by operation type and
 * the role's wodiZhiwei, with the sect relation held in DaDianModel.MPVODic. Results change the
 * RoleVO and MenPaiVO in place and add items through NewItemService. They are then sent out as
 * global events and to the UI listeners registered through registerUI or registerShuhuiUI. A role
 * counts as undercover while its workType is 100, which JudgeMPHasWoDi and GetWDMenpai test for,
 * and every path reads fields that init fills.
 */
using HotFix_XXGame.models;
using HotFix_XXGame.unitls;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.views;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System;
using HotFix_XXGame.globals;
using ILRuntimeMVCS;

namespace HotFix_XXGame.services
{
    public class DDWoDiService : MVCSService
    {
        /// <summary>
        /// Supplies serverTime, used for every timestamp this service writes, and the money balance
        /// checked and reduced by Shuhui.
        /// </summary>
        public GameModel gameModel;

        private ConfigModel configModel;
        private DaDianModel daDianModel;
        private MPRoleService mpRoleService;
        private NewRoleService newRoleService;
        /// <summary>
        /// These two services are looked up through getService on every access instead of being
        /// cached in init like the fields below.
        /// </summary>
        private TaskService _taskService => (TaskService) getService(TaskService.NAME);
        private AffairTaskService _affairTaskService => (AffairTaskService)getService(AffairTaskService.NAME);

        private NewItemService _newItemService;
        private MDService mdService;
        private LotDrawModel lotDrawModel;
        private NewRoleModel newRoleModel;
        private NewItemModel newItemModel;
        private GJGModel gjgModel;
        private YaoyuanModel yaoyuanModel;


        /// <summary>
        /// Caches the models and services that the rest of the class dereferences without null
        /// checks, so no public method here works before this has run.
        /// </summary>
        protected override void init()
        {
            gameModel = (GameModel)this.getModel(GameModel.NAME);
            gjgModel = (GJGModel)this.getModel(GJGModel.NAME);
            yaoyuanModel = (YaoyuanModel)this.getModel(YaoyuanModel.NAME);
            configModel = (ConfigModel)this.getModel(ConfigModel.NAME);
            daDianModel = (DaDianModel)this.getModel(DaDianModel.NAME);
            lotDrawModel = (LotDrawModel)this.getModel(LotDrawModel.NAME);
            newRoleModel = (NewRoleModel)this.getModel(NewRoleModel.NAME);
            newItemModel = (NewItemModel)this.getModel(NewItemModel.NAME);
            mpRoleService = (MPRoleService)this.getService(MPRoleService.NAME);
            newRoleService = (NewRoleService)this.getService(NewRoleService.NAME);
            mdService = (MDService)this.getService(MDService.NAME);
            _newItemService = (NewItemService)this.getService(NewItemService.NAME);
        }

        //----Handler
        List<System.Object> uiList = new List<System.Object>();
        /// <summary>
        /// Listeners are stored as object and cast back in the broadcast loops; uiList holds
        /// IWoDiBackHandlerToUI entries and shuHuiUiList holds IWoDiShuHuiBackHandlerToUI entries,
        /// matching the register methods that fill them.
        /// </summary>
        List<System.Object> shuHuiUiList = new List<System.Object>();
        /// <summary>
        /// Key under which other code looks this service up, as this class does with
        /// getService(X.NAME) for its own dependencies.
        /// </summary>
        public static string NAME = "DDWoDiService";

        /// <summary>
        /// List.Add does not check for duplicates, so a listener registered twice is notified
        /// twice, and each logoutUI call removes only the first occurrence.
        /// </summary>
        public void registerUI(IWoDiBackHandlerToUI i)
        {
            this.uiList.Add(i);
        }

        public void logoutUI(IWoDiBackHandlerToUI i)
        {
            this.uiList.Remove(i);
        }

        public void registerShuhuiUI(IWoDiShuHuiBackHandlerToUI i)
        {
            this.shuHuiUiList.Add(i);
        }

        public void logoutShuhuiUI(IWoDiShuHuiBackHandlerToUI i)
        {
            this.shuHuiUiList.Remove(i);
        }

        /// <summary>
        /// Notifies listeners by index in registration order and skips null slots; startWoDiHandler
        /// and zhaoHuiHandler below use the same loop over uiList.
        /// </summary>
        private void wodiOperateHandler(WoDiEndData data)
        {
            for (var i = 0; i < uiList.Count; i++)
            {
                if (uiList[i] != null)
                {
                    ((IWoDiBackHandlerToUI)uiList[i]).wodiOperateHandler(data);
                }

            }
        }

        private void startWoDiHandler(bool isSuccess, string msg = "")
        {
            for (var i = 0; i < uiList.Count; i++)
            {
                if (uiList[i] != null)
                {
                    ((IWoDiBackHandlerToUI)uiList[i]).startWoDiHandler(isSuccess, msg);
                }

            }
        }

        private void zhaoHuiHandler()
        {
            for (var i = 0; i < uiList.Count; i++)
            {
                if (uiList[i] != null)
                {
                    ((IWoDiBackHandlerToUI)uiList[i]).zhaoHuiHandler();
                }

            }
        }

        /// <summary>
        /// Uses the separate shuHuiUiList, so redeem results reach only listeners registered
        /// through registerShuhuiUI.
        /// </summary>
        private void shuhuiHandler(bool isSuccess)
        {
            for (var i = 0; i < shuHuiUiList.Count; i++)
            {
                if (shuHuiUiList[i] != null)
                {
                    ((IWoDiShuHuiBackHandlerToUI)shuHuiUiList[i]).shuhuiHandler(isSuccess);
                }

            }
        }

        //------卧底
        public void StartWoDi(RoleVO roleVo, int menpaiId)
        {
            // The checks run in order and the first one that fails reports its message through
            // startWoDiHandler(false, msg) and returns, before any state is changed.
            if (roleVo.jj > 3)
            {
                var msg = "卧底失败，派出卧底的弟子境界最大为金丹境界。";
                Debug.Log("WD---" + msg);
                this.startWoDiHandler(false, msg);
                return;
            }

            // JudgeMPHasWoDi scans for a role with workType 100 in this sect, so a sect can hold
            // at most one active undercover at a time.
            if (this.JudgeMPHasWoDi(menpaiId) != null)
            {
                var msg = "卧底失败，已有其他弟子卧底中";
                Debug.Log("WD---" + msg);
                this.startWoDiHandler(false, msg);
                return;
            }

            // ZhaoHui and failed operations set roleWodiEndTime to the server time, so any
            // positive value keeps this role from being sent again.
            if (roleVo.roleWodiEndTime > 0)
            {
                var msg = "卧底失败，弟子处于卧底间隔中。";
                Debug.Log("WD---" + msg);
                this.startWoDiHandler(false, msg);
                return;
            }

            // MPWodiEndTime is stamped by the same paths, so any nonzero value blocks the whole
            // sect; menpaiId must already be a key in MPVODic.
            if (daDianModel.MPVODic[menpaiId].MPWodiEndTime != 0)
            {
                var msg = "卧底失败，向同一门派卧底时，有24小时的卧底间隔";
                Debug.Log("WD---" + msg);
                this.startWoDiHandler(false, msg);
                return;
            }

            // hasWoDiRoleDbId keeps every DBId ever sent to this sect and is added to below before
            // any other state changes.
            if (daDianModel.MPVODic[menpaiId].hasWoDiRoleDbId.Contains(roleVo.DBId))
            {
                var msg = "卧底失败，同一门派每位弟子仅能卧底一次";
                Debug.Log("WD---" + msg);
                this.startWoDiHandler(false, msg);
                return;
            }



            //设置卧底角色状态
            daDianModel.MPVODic[menpaiId].hasWoDiRoleDbId.Add(roleVo.DBId);
            roleVo.wodiMenPaiId = menpaiId;
            // Setting workType to 100 is what makes JudgeMPHasWoDi and GetWDMenpai treat the role
            // as undercover from now on.
            roleVo.workType = 100;
            // Reset to 0 first because WodiZwJudge only increments it in one branch and returns
            // early when jj is below 1.
            roleVo.wodiZhiwei = 0;
            roleVo.wodiCaoZuoTime = (int)gameModel.serverTime; //刷新操作时间
            // The first operation's cooldown comes from the global wdFirstCZCD value; later ones
            // come from the matched WodiActionVO row in opSuccess or opFail.
            roleVo.wodiCaoZuoCD = this.configModel.wdFirstCZCD; //刷新操作CD
            WodiZwJudge(roleVo);                      //初始化卧底职位

            mdService.sendMDWoDi(roleVo.DBId, menpaiId);

            PianDianItemData pianDianItemData = new PianDianItemData();
            pianDianItemData.mpid = menpaiId;
            pianDianItemData.hasWodi = true;
            dispatchEvent(GlobalEvent.WODI_UPDATE_PIANDIAN, pianDianItemData);

            // The as cast plus the null-conditional calls below skip achievement updates when the
            // entry is not an AchievementService.
            var acService = MVCSBaseData.serviceDic[AchievementService.NAME] as AchievementService;

            //开始卧底门派成就
            acService?.StartWodiAchievement(menpaiId);
            //开始卧底最高职位成就
            acService?.WodiZhiweiAchievement(roleVo);

            dispatchEvent(GlobalEvent.DD_ROLE_STATE_CHANGE, roleVo);
            dispatchEvent(GlobalEvent.DD_MP_STATE_CHANGE);
            this.startWoDiHandler(true, "卧底成功");

            _affairTaskService.UpdateCount(TargetType.Undercover, "", -1, true);
        }

        /// <summary>
        /// Sets the starting wodiZhiwei from jj and wodiQianli; any wodiQianli other than 1, 2 or 3
        /// leaves it at the 0 set by StartWoDi.
        /// </summary>
        private void WodiZwJudge(RoleVO roleVo)
        {
            if (roleVo.jj < 1) return;

            //长老之下 均有概率获取更高职位
            //掌门职位的判定，取决于玩家的选择
            switch (roleVo.wodiQianli)
            {
                case 1:
                    // Up to jj rolls, each success adding one step; for jj 3 with results success,
                    // success, fail the role ends at wodiZhiwei 2.
                    for (int i = 0; i < roleVo.jj; i++)
                    {
                        if (newRoleService.JudgeWdsz(roleVo))
                        {
                            roleVo.wodiZhiwei++;
                        }
                        else
                        {
                            // The -1 marks the role after its first failed roll in this branch.
                            roleVo.wdZWJudgeTime = -1;
                            Debug.Log("WD ZW---"+roleVo.name + ":不成器型弟子失败后不再具备晋级可能");
                            break;
                        }
                    }
                    break;
                case 2:
                case 3:
                    // Starts one below jj and one roll may add a step; for jj 3 the result is 2 or
                    // 3.
                    roleVo.wodiZhiwei = roleVo.jj - 1;
                    if (newRoleService.JudgeWdsz(roleVo))
                    {
                        roleVo.wodiZhiwei++;
                    }
                    break;
            }

            Debug.Log($"WD ZW---卧底弟子：{roleVo.name}，开始卧底的卧底职位：{roleVo.wodiZhiwei}");
        }


        //被跟踪找会
        public void ZhaoHui(RoleVO roleVo)
        {
            // Stamping both end times with the server time is what the roleWodiEndTime and
            // MPWodiEndTime checks in StartWoDi later reject.
            daDianModel.MPVODic[roleVo.wodiMenPaiId].MPWodiEndTime = (int)gameModel.serverTime;
            roleVo.roleWodiEndTime = (int)gameModel.serverTime;
            roleVo.resetWoDiStatus();
            PianDianItemData pianDianItemData = new PianDianItemData();
            pianDianItemData.mpid = roleVo.wodiMenPaiId;
            pianDianItemData.hasWodi = false;
            dispatchEvent(GlobalEvent.WODI_UPDATE_PIANDIAN, pianDianItemData);

            dispatchEvent(GlobalEvent.DD_ROLE_STATE_CHANGE, roleVo);
            dispatchEvent(GlobalEvent.DD_MP_STATE_CHANGE);

            zhaoHuiHandler();

        }

        //根据卧底弟子之职位  操作类型，魅力值，当前门派关系  获取操作成功概率
        public float GetStealZiYuanSuccGL(RoleVO roleVo, int opType)
        {
            //跟踪没有成功率
            if (opType == 3)
            {
                // getCFGL returns a 0..1 chance, scaled here to the percent scale the other branch
                // returns.
                return getCFGL(roleVo) * 100;
            }
            int successGL = 0;
            // Takes the first row matching both operation and wodiZhiwei; with no match successGL
            // stays 0, which is logged and makes the charm term below 0.
            foreach (WodiActionVO vo in configModel.WodiActionVODic.Values)
            {
                if (vo.op == opType && vo.zhiwei == roleVo.wodiZhiwei)
                {
                    successGL = vo.successGL;
                    break;
                }
            }
            if (successGL == 0)
            {
                Debug.Log($"WD---卧底操作成功概率获取异常!  卧底职位：{roleVo.wodiZhiwei} ,操作类型：{opType}");            //抓取全输出结果 
            }
            int MPGXGl = 0;
            var curMPGx = this.daDianModel.MPVODic[roleVo.wodiMenPaiId].curRs;
            // Relation bonus row is matched by operation type and the rank getRSRank gives the
            // sect's current relation value; no match leaves a bonus of 0.
            foreach (WodiMenpaiVO vo in configModel.WodiMenpaiVODic.Values)
            {
                if (vo.actionType == opType && vo.relationship == getRSRank(curMPGx))
                {
                    MPGXGl = vo.GLAdd;
                    break;
                }
            }
            // Percent result; for example successGL 50 and meili 80 give 50*80/100 = 40, plus an
            // MPGXGl of 5 gives 45.
            float gl = (successGL * roleVo.baseRoleDataVO.meili) / 100f + MPGXGl;
            Debug.Log($"WD:{roleVo.name},操作类型：{opType} ---基础成功概率：{successGL}, 魅力值{roleVo.baseRoleDataVO.meili}, 门派关系加成概率：{MPGXGl}, 总概率：{gl}");
            // Only negative values are clamped, so a large meili or bonus can return more than
            // 100.
            return (gl < 0) ? 0 : gl;
        }

        /// <summary>
        /// Rate used for resource theft (opType 0), built from the role's jj against the item's
        /// level instead of charm, capped at 95 percent.
        /// </summary>
        public float GetStealZiYuanSuccGLByItemId(RoleVO roleVo, int opType, int itemId)
        {
            int successGL = 0;
            foreach (WodiActionVO vo in configModel.WodiActionVODic.Values)
            {
                if (vo.op == opType && vo.zhiwei == roleVo.wodiZhiwei)
                {
                    successGL = vo.successGL;
                    break;
                }
            }
            if (successGL == 0)
            {
                Debug.Log($"WD---卧底操作成功概率获取异常!  卧底职位：{roleVo.wodiZhiwei} ,操作类型：{opType}");            //抓取全输出结果 
            }
            int MPGXGl = 0;
            int curMPGx = this.daDianModel.MPVODic[roleVo.wodiMenPaiId].curRs;
            foreach (WodiMenpaiVO vo in configModel.WodiMenpaiVODic.Values)
            {
                if (vo.actionType == opType && vo.relationship == getRSRank(curMPGx))
                {
                    MPGXGl = vo.GLAdd;
                    break;
                }
            }
            // For example successGL 30, MPGXGl 5, jj 3 and item lv 1 give 30+5+(3-2)*18 = 53; jj 1
            // with lv 2 gives 30+5-54 = -19, returned as 0. itemId must be a key of ItemVODic.
            float gl = Mathf.Min(successGL + MPGXGl + ((roleVo.jj - (configModel.ItemVODic[itemId].lv * 2)) * 18f), 95f);
            Debug.Log($"WD---基础成功概率:{successGL},门派关系加成概率：{MPGXGl},卧底弟子境界{roleVo.jj},资源等阶{configModel.ItemVODic[itemId].lv}, 总概率：{gl}");
            return (gl < 0) ? 0 : gl;
        }



        //卧底操作
        public void WodiCaozuo(RoleVO roleVo, int opType, int ItemID=-1)
        {
            // The action row for this operation and the role's current wodiZhiwei supplies
            // cooldowns, reward amount, doubling divisor and failure weights for the rest of this
            // flow.
            WodiActionVO curVO = null;
            foreach (WodiActionVO vo in configModel.WodiActionVODic.Values)
            {
                if (vo.op == opType && vo.zhiwei == roleVo.wodiZhiwei)
                {
                    curVO = vo;
                    break;
                }
            }
            if (curVO == null)
            {
                Debug.Log($"WD---1卧底数据获取异常! 卧底职位：{roleVo.wodiZhiwei} ,操作类型：{opType}");
                // With no matching row the call returns before any event, cooldown or result is
                // produced, so listeners get no wodiOperateHandler callback.
                return;
            }
            dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20076);

            // opType 3 goes through the per-target rolls in wodiCefanJudge and never uses the
            // single roll below.
            if (opType == 3)
            {

                //策反
                wodiCefanJudge(roleVo, opType, curVO);
                return;
            }
            float gl = GetStealZiYuanSuccGL(roleVo, opType);
            if (opType == 0)
            {
                // For resource theft the item-based rate replaces the general one computed just
                // above.
                gl = GetStealZiYuanSuccGLByItemId(roleVo, opType,ItemID);
            }
            // Converts the percent into hundredths of a percent so the roll has 0.01 precision; a
            // gl of 37.5 becomes 3750 and succeeds for r from 1 to 3750 out of 10000.
            int successGL = Math.Round(gl * 100).ToInt32();
            // Unity's integer Random.Range excludes the upper bound, so r runs from 1 to 10000.
            int r = UnityEngine.Random.Range(1, 10001);
            Debug.Log($"WD---操作【{opType}】的成功概率：{successGL}, Range：{r}");
            if (r <= successGL)
            {
                opSuccess(roleVo, opType, curVO,null,ItemID);
            }
            else
            {
                opFail(roleVo, opType, curVO);
            }
        }


        //卧底失败
        private void opFail(RoleVO roleVo, int opType, WodiActionVO curVO)
        {
            // The five weights map in order to failType 0 to 4, the values switched on below.
            int failType = GLRand.Rand(new int[] { curVO.dingGL, curVO.kouyaGL, curVO.dieGL, curVO.panbianGL,curVO.dieForeverGL });
            Debug.Log($"WD---卧底操作失败! opType = {opType} ,failType = {failType}");
            MenPaiVO mpVo = daDianModel.MPVODic[roleVo.wodiMenPaiId];
            // Read before resetWoDiStatus runs, so the betrayal case uses the sect the role was in
            // when the operation started.
            int wodiMpId = roleVo.wodiMenPaiId;

            //操作冷却 0默认失败 curVO.cd + curVO.extraCd > 0无CD 冷却
            if (failType == 0)
            {
                // Failure type 0 keeps the role undercover and only sets a longer cooldown, the
                // row's cd plus extraCd.
                roleVo.wodiCaoZuoTime = (int)gameModel.serverTime;
                roleVo.wodiCaoZuoCD = curVO.cd + curVO.extraCd;
            }

            //判定成功   判断成功率是否成功 不成功则默认为0 ，否则执行判定   
            if (failType != 0)
            {
                //门派关系掉落
                mpVo.curRs -= curVO.guanxiFall;
                // Relation is kept at or above 0, and the two end times stamped next block both
                // this role and this sect in StartWoDi.
                mpVo.curRs = Math.Max(0, mpVo.curRs);
                mpVo.MPWodiEndTime = (int)gameModel.serverTime;
                roleVo.roleWodiEndTime = (int)gameModel.serverTime;

                //重置弟子卧底状态
                roleVo.resetWoDiStatus();
              
            }

            // Each case runs after resetWoDiStatus, so the values it writes are not overwritten by
            // that reset.
            switch (failType)
            {
                //不作为
                case 0:
                    break;
                //定住
                case 1:
                    // kouyaTime stamped here, together with workType 400, is cleared again by
                    // Shuhui when the player pays to redeem the role.
                    roleVo.workType = 400;//将每日势力产出结算1次，冷却时间6小时
                    roleVo.kouyaTime = (int)gameModel.serverTime; //刷新操作时间
                    break;
                //被抓
                case 2:
                    // Case 2 sets isDeath to 1 and case 4 sets it to 2, so later code can tell the
                    // two outcomes apart; both record deathTime.
                    roleVo.isDeath = 1;//在明面上的所有弟子库界面不可见，冷却时间边身口俱灭，停止提供所有收益
                    roleVo.deathTime = (int)gameModel.serverTime; //刷新操作时间
                    break;
                //判变
                case 3:
                    //判变双方需在5km以内，5km集结号意味着无法第三方探查，判变角色前往投敌门派，在面板上消失也不可见
                    rolePanbian(roleVo, wodiMpId);
                    // The sect id captured before the reset is passed so the role is moved to the
                    // sect it was spying on.
                    break;
                //死亡
                case 4:
                    roleVo.isDeath = 2;//在明面上的所有弟子库界面不可见，冷却时间边身口俱灭，停止提供所有收益
                    //灭身图标
                    dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20084);
                    roleVo.deathTime = (int)gameModel.serverTime; //刷新操作时间
                    break;
            }


            dispatchEvent(GlobalEvent.DD_ROLE_STATE_CHANGE, roleVo);
            dispatchEvent(GlobalEvent.DD_MP_STATE_CHANGE);

            //抛出结果
            WoDiEndData data = new WoDiEndData();
            // Listeners get the operation, the chosen failType and extraCd, which is nonzero only
            // when the row defines extra cooldown.
            data.opType = opType;
            data.failType = failType;
            data.isSuccess = false;
            data.roleVo = roleVo;
            data.extraCd = curVO.extraCd;

            wodiOperateHandler(data);
        }



        //卧底成功
        private void opSuccess(RoleVO roleVo, int opType, WodiActionVO curVO, RoleVO cfRole = null,int itemId = -1)
        {
            
            Debug.Log($"WD---卧底操作成功! opType = {opType}");
            // On success the cooldown is the row's cd alone, while failure type 0 adds extraCd.
            roleVo.wodiCaoZuoTime = (int)gameModel.serverTime; //刷新操作时间
            roleVo.wodiCaoZuoCD = curVO.cd; //刷新操作CD
            //抛出结果
            WoDiEndData data = new WoDiEndData();
            data.opType = opType;
            // -1 marks success; failure results carry failType 0 to 4 from opFail.
            data.failType = -1;
            data.isSuccess = true;
            data.roleVo = roleVo;
            data.roleList = new List<RoleVO>();
            data.resDic = new Dictionary<int, int>();
            data.gtDic = new Dictionary<int, int>();
            data.gfDic = new Dictionary<int, int>();
            data.roleList = new List<RoleVO>();
            switch (opType)
            {
                //偷资源
                case 0:
                    // Each theft helper fills the dictionaries of the data object it is given and
                    // returns that same object.
                    data = touResJudge(roleVo, curVO, data,itemId);            //data会修改,并包含随机物品
                    break;
                //偷功体
                case 1:
                    data = touGtGfJudge(roleVo, curVO, data, 0);                //data会修改,并包含随机物品
                    break;
                //偷功法
                case 2:
                    data = touGtGfJudge(roleVo, curVO, data, 1);                //data会修改,并包含随机物品
                    break;
                //策反
                case 3:
                    // cfRole is non-null only when cefanEnd calls this after a successful
                    // conversion, so the result lists the converted role.
                    if (cfRole != null)
                    {
                        data.roleList.Add(cfRole);
                    }
                    break;
            }


            wodiOperateHandler(data);
        }

        //判定偷资源
        private WoDiEndData touResJudge(RoleVO roleVo, WodiActionVO curVO, WoDiEndData data,int itemid)
        {
            // Adds the chosen item once, then with a charm-based chance adds it a second time,
            // recording the total in resDic.
            MenPaiVO wodiMP = daDianModel.MPVODic[roleVo.wodiMenPaiId];
            int resId = itemid;
            int count;
            int outXS;
            // The amount comes from the sect's configured list for itemid, not from a random
            // choice.
            getRandMPResId(wodiMP,itemid, out count);           //可本次获取的资源中随机选取
            outXS = count;
            _newItemService.AddItem(resId, outXS, false, "-10000"); //将资源加入
            data.resDic[resId] = outXS;

            //计算是否翻倍的概率，等于比例/Wodi表的翻倍除数*100
            int successL = Mathf.RoundToInt(roleVo.baseRoleDataVO.meili / curVO.doubleValue.ToFloat() * 100f);
            //随机概率并判定
            int r = UnityEngine.Random.Range(1, 101);
            var acService = MVCSBaseData.serviceDic[AchievementService.NAME] as AchievementService;
            acService?.WodiAchievement(null,2); //资源成就
            Debug.Log($"WD---偷取的资源id:{resId}, 数量：{outXS}, 翻倍几率：{successL}, 翻倍随机数：{r}");
            // Doubling chance is round(meili / doubleValue * 100) percent against a roll of 1 to
            // 100; meili 40 with doubleValue 200 gives 20.
            if (r <= successL)
            {
                //偷取到的资源数量翻倍
                getRandMPResId(wodiMP,itemid, out count);
                int resId2 = itemid;
                int count2 = count;
                _newItemService.AddItem(resId2, count2, false, "-10000");

                if (data.resDic.ContainsKey(resId2))
                {
                    data.resDic[resId2] += count2;
                }
                else
                {
                    data.resDic[resId2] = count2;
                }
                acService?.WodiAchievement(null,2); //资源成就
                Debug.Log($"WD---奖励翻倍--偷取的资源id:{resId2}, 数量：{count2}");
            }
            return data;
        }

        //获取可偷资源的随机数量


        private void getRandMPResId(MenPaiVO wodiMP,int itemId ,out int outXs)
        {
            // Gives the amount at the first index where resArr equals itemId, reading resXSArr at
            // that same index, so the two arrays must line up.
            var resList = new List<int>();
            
            foreach (var item in wodiMP.resArr)
            {
                resList.Add(item);
            }

            for (var i = 0; i < wodiMP.resArr.Length; i++)
            {
                if (wodiMP.resArr[i] == itemId)
                {
                    outXs = wodiMP.resXSArr[i];
                    return;
                }
            }
            // An item absent from the sect's resArr yields an amount of 1.
            outXs = 1;
        }

        //判定偷功体或者功法
        private WoDiEndData touGtGfJudge(RoleVO roleVo, WodiActionVO curVO, WoDiEndData data, int gtOrgf)
        {
            // Same pattern as touResJudge for skill items: one grant of curVO.award, then a
            // charm-based chance of a second grant; gtOrgf 0 records into gtDic and 1 into gfDic.
            MenPaiVO wodiMP = daDianModel.MPVODic[roleVo.wodiMenPaiId];
            int id = getRandomGtBookOrGfSPId(wodiMP, gtOrgf, roleVo);               //可本次获取的功体/功法中随机选取

            _newItemService.AddItem(id, curVO.award, false, "-10000");
            var acService = MVCSBaseData.serviceDic[AchievementService.NAME] as AchievementService;
            acService?.WodiAchievement(null, 1, id); //获得物品成就
            if (gtOrgf == 0)
            {
                data.gtDic[id] = curVO.award;
            }
            else if (gtOrgf == 1)
            {
                data.gfDic[id] = curVO.award;
            }

            // Same doubling formula as touResJudge; meili 60 with doubleValue 300 gives a 20
            // percent chance.
            int successL = Mathf.RoundToInt(roleVo.baseRoleDataVO.meili / curVO.doubleValue.ToFloat() * 100f);
            //随机概率并判定
            int r = UnityEngine.Random.Range(1, 101);
            Debug.Log($"WD---获取到的功体/功法类型: {gtOrgf}, 功体/功法id:{id}, 翻倍几率：{successL}, 翻倍随机数：{r}");
            if (r <= successL)
            {
                //偷取到的资源数量翻倍
                id = getRandomGtBookOrGfSPId(wodiMP, gtOrgf, roleVo);
                _newItemService.AddItem(id, curVO.award, false, "-10000");
                acService?.WodiAchievement(null, 1, id); //获得物品成就
                if (gtOrgf == 0)
                {
                    if (data.gtDic.ContainsKey(id))
                    {
                        data.gtDic[id] += curVO.award;
                    }
                    else
                    {
                        data.gtDic[id] = curVO.award;
                    }
                }
                else if (gtOrgf == 1)
                {
                    if (data.gfDic.ContainsKey(id))
                    {
                        data.gfDic[id] += curVO.award;
                    }
                    else
                    {
                        data.gfDic[id] = curVO.award;
                    }
                }

                Debug.Log($"WD---奖励翻倍--获取到的功体/功法类型: {gtOrgf}, 功体/功法id:{id}");
            }
            return data;
        }

        //获取可偷功体或者功法的随机数量
        private int getRandomGtBookOrGfSPId(MenPaiVO wodiMP, int gtOrgf, RoleVO roleVo)
        {
            // Level weights come from the MPRolesDic row for the role's wodiZhiwei, so a higher
            // post can shift which item levels are drawn.
            var xsArr = gtOrgf == 0 ? this.configModel.MPRolesDic[roleVo.wodiZhiwei].gtGL : this.configModel.MPRolesDic[roleVo.wodiZhiwei].gfGL;
            Debug.Log($"WD---可偷取到的功体/功法:{gtOrgf} ,概率列表：{string.Join(",", xsArr.ToArray())}");
            int r = GLRand.Rand(xsArr);
            // The drawn value plus one is compared against item levels; a draw of 1 selects items
            // with lv 2.
            r += 1;

            var gtList = new List<int>();
            if (gtOrgf == 0)
            {
                // Keeps only the sect's items whose configured level equals the drawn level.
                foreach (var item in wodiMP.gtArr)
                {
                    if (configModel.ItemVODic[item].lv == r)
                    {
                        gtList.Add(item);
                    }
                }
            }
            else if (gtOrgf == 1)
            {
                foreach (var item in wodiMP.gfArr)
                {
                    if (configModel.ItemVODic[item].lv == r)
                    {
                        gtList.Add(item);
                    }
                }
            }
            Debug.Log($"WD---可偷取到的功体/功法:{gtOrgf} ,列表：{string.Join(",", gtList.ToArray())}");
            // When the sect has no item of the drawn level, any item from its full gt or gf array
            // is picked instead, ignoring the level.
            if (gtList.Count == 0)
            {
                Debug.Log($"WD---可偷取到的功体/功法:{gtOrgf} ,列表为空！！！");
                if (gtOrgf != 0)
                {
                    return wodiMP.gfArr[UnityEngine.Random.Range(0, wodiMP.gfArr.Length)];
                }
                else
                {
                   return wodiMP.gtArr[UnityEngine.Random.Range(0, wodiMP.gtArr.Length)];
                }
                
            }
            // Uniform pick among the items of the drawn level.
            return gtList[UnityEngine.Random.Range(0, gtList.Count)];

        }



        //判变
        private void rolePanbian(RoleVO roleVo, int panbianMPId)
        {
            // Moves the role to the target sect, then lets MPRoleService update that sect's roster
            // and removes the role from player-side views.
            newRoleService.PanBianDiZi(roleVo, panbianMPId);
            mpRoleService.CheckMPRole(panbianMPId);
            dispatchEvent(GlobalEvent.DELETE_ONE_ROLE, roleVo);
        }


        //赎回
        public void Shuhui(RoleVO roleVo)
        {
            // Only jj 0 to 9 is accepted because the cost row used is jj + 1.
            if (roleVo.jj < 0 || roleVo.jj > 9)
            {
                Debug.Log("WD---赎回--角色的等阶不在指定范围！！等阶：" + roleVo.jj);
                return;
            }

            // For jj 2 the cost is read from WodiShuhuiVODic[3]; a cost exactly equal to the
            // current money is accepted.
            int needMoney = configModel.WodiShuhuiVODic[roleVo.jj + 1].money;
            if (needMoney <= gameModel.money)
            {
                gameModel.subtractMoney(needMoney);

                // Clears the workType 400 and kouyaTime set by failure type 1 in opFail.
                roleVo.workType = 0;
                roleVo.kouyaTime = 0;
                dispatchEvent(GlobalEvent.DD_ROLE_STATE_CHANGE, roleVo);

                shuhuiHandler(true);
            }
            else
            {
                // No money is taken and no role event fires; only the redeem listeners hear of the
                // failure.
                shuhuiHandler(false);
            }
        }
        //赎回显示
        public string GetShuHuiMoneyCount(RoleVO roleVo)
        {
            // Returns "cost/current money", for example "500/1200"; out-of-range jj shows a cost
            // of 0.
            if (roleVo.jj < 0 || roleVo.jj > 9)
            {
                Debug.Log("WD---赎回-角色的等阶不在指定范围！！等阶：" + roleVo.jj);
                return "0/" + gameModel.money;
            }
            return configModel.WodiShuhuiVODic[roleVo.jj + 1].money + "/" + gameModel.money;
        }

        //判断指定门派是否有弟子正在卧底
        public RoleVO JudgeMPHasWoDi(int mpId)
        {
            // Returns the first undercover role found in this sect; StartWoDi allows at most one.
            foreach (var item in newRoleModel.DDRoles.Values)
            {
                if (item.workType == 100 && item.wodiMenPaiId == mpId)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Integer form of the same test: 1 when a role is undercover in the sect, otherwise 0.
        /// </summary>
        public int JudgeMpHasWoDiUtil(int mpId)
        {
            if (JudgeMPHasWoDi(mpId) != null)
                return 1;
            return 0;
        }

        //获取有弟子正在卧底的门派列表
        public List<int> GetWDMenpai()
        {
            // Each sect id appears once, in the order roles are enumerated from DDRoles.
            List<int> ids = new List<int>();
            foreach (var item in newRoleModel.DDRoles.Values)
            {
                if (item.workType == 100)
                {
                    int mpid = item.wodiMenPaiId;
                    if (!ids.Contains(mpid))
                        ids.Add(mpid);
                }
            }

            return ids;
        }

        //获取当前门派关系在 Descrb[1].x 的区间
        private int getRSRank(int rs)
        {
            // mpGxArr holds six inclusive upper bounds; if it starts 10, 20, then a value of 15
            // gets rank 1 and anything above mpGxArr[5] gets rank 6.
            int rank = 0;
            if (rs <= configModel.mpGxArr[0])
            {
                rank = 0;
            }
            else if (rs <= configModel.mpGxArr[1])
            {
                rank = 1;
            }
            else if (rs <= configModel.mpGxArr[2])
            {
                rank = 2;
            }
            else if (rs <= configModel.mpGxArr[3])
            {
                rank = 3;
            }
            else if (rs <= configModel.mpGxArr[4])
            {
                rank = 4;
            }
            else if (rs <= configModel.mpGxArr[5])
            {
                rank = 5;
            }
            else
            {
                rank = 6;
            }
            return rank;
        }


        //跟踪成功率
        private float getCFGL(RoleVO roleVo)
        {
            // Chance that the multi-target flow in wodiCefanJudge succeeds: one attempt on each of
            // the top three sorted targets plus one on a random target among the rest, combined as
            // 1 minus the product of the failure chances.
            List<float> glList = new List<float>();
            MenPaiVO wodiMP = daDianModel.MPVODic[roleVo.wodiMenPaiId];
            // Candidates are chosen by MPRoleService from the spy's sect using the spy's jj.
            List<RoleVO> cfRolesList = mpRoleService.GetCanCFRolesList(wodiMP.Key, roleVo.jj);

            //日志
            for (int i = 0; i < cfRolesList.Count; i++)
            {
                string str = $"n:{cfRolesList[i].name} jj:{cfRolesList[i].jj} sex:{cfRolesList[i].sex} zw:{cfRolesList[i].zhiwei}, sortWeight：{cfRolesList[i].sortWeight}";
                Debug.Log("WD---能策反的弟子: " + str);
            }

            // sortMPRoles sorts the given list in place and returns it, so the second log loop
            // over cfRolesList prints the sorted order.
            var cfLIst = sortMPRoles(cfRolesList);
            Debug.Log("WD---------------------------------------");
            //日志
            for (int i = 0; i < cfRolesList.Count; i++)
            {
                string str = $"n:{cfRolesList[i].name} jj:{cfRolesList[i].jj} sex:{cfRolesList[i].sex} zw:{cfRolesList[i].zhiwei}, sortWeight：{cfRolesList[i].sortWeight}";
                Debug.Log("WD---排序后的弟子: " + str);
            }

            //遍历前3个门派弟子
            for (int i = 0; i < 3 && i < cfLIst.Count; i++)
            {
                // The position 0 to 2 chooses the coefficient from cefanGLXS, the same index
                // cefanJudge uses.
                float gl = getCefanGL(roleVo, cfLIst[i], i);
                glList.Add(1.0f - gl);
            }

            //从剩余的门派弟子中随机抽取
            List<RoleVO> randomRoleList = new List<RoleVO>();
            for (int i = 3; i < cfLIst.Count; i++)
            {
                randomRoleList.Add(cfLIst[i]);
            }
            if (randomRoleList.Count > 0)
            {
                // This random target is picked separately from the one wodiCefanJudge picks, so
                // the shown chance and the real roll can use different targets.
                var randomRole = randomRoleList[UnityEngine.Random.Range(0, randomRoleList.Count)];
                float gl1 = getCefanGL(roleVo, randomRole, 3);
                glList.Add(1.0f - gl1);
            }

            // Chances 0.2 and 0.1 give 1 - 0.8*0.9 = 0.28; with no candidates the product stays 1
            // and the chance is 0.
            float finalGl = 1f;
            foreach (var item in glList)
            {
                finalGl *= item;
            }
            return 1f - finalGl;
        }



        /// <summary>
        /// Tries the top three targets in sorted order and stops at the first success; otherwise
        /// one random target from the rest gets a final roll at index 3, and if all fail the
        /// operation fails.
        /// </summary>
        private void wodiCefanJudge(RoleVO roleVo, int opType, WodiActionVO curVO)
        {
            MenPaiVO wodiMP = daDianModel.MPVODic[roleVo.wodiMenPaiId];

            List<RoleVO> cfRolesList = mpRoleService.GetCanCFRolesList(wodiMP.Key, roleVo.jj);
            var cfLIst = sortMPRoles(cfRolesList);                              //对跟踪名单进行排序

            RoleVO wddzVo = null;
            //遍 历门派
            for (int i = 0; i < 3 && i < cfLIst.Count; i++)
            {
                // cefanJudge returns the target only when its roll succeeds, otherwise null.
                wddzVo = cefanJudge(roleVo, cfLIst[i], i);
                if (wddzVo != null)
                {
                    cefanEnd(roleVo, opType, curVO, wddzVo);
                    return;
                }
            }

            List<RoleVO> randomRoleList = new List<RoleVO>();                   //除前三个弟子以外的次级弟子，在次级弟子总随机抽取

            for (int i = 3; i < cfLIst.Count; i++)
            {
                randomRoleList.Add(cfLIst[i]);
            }
            if (randomRoleList.Count > 0)
            {
                var randomRole = randomRoleList[UnityEngine.Random.Range(0, randomRoleList.Count)];

                // The random target uses index 3, which makes getCefanGL take the fourth
                // coefficient and skip the sex and post factors.
                wddzVo = cefanJudge(roleVo, randomRole, 3);
            }

            if (wddzVo != null)
            {
                cefanEnd(roleVo, opType, curVO, wddzVo);
                return;
            }
            // Reached when every attempt failed, sending the operation through opFail with this
            // row's failure weights.
            cefanEnd(roleVo, opType, curVO, null);
        }

        /// <summary>
        /// Success converts the target, then reports it through opSuccess, and only after that
        /// re-checks the spied sect's roster.
        /// </summary>
        private void cefanEnd(RoleVO roleVo, int opType, WodiActionVO curVO, RoleVO cfRole = null)
        {
            if (cfRole == null)
            {
                opFail(roleVo, opType, curVO);
            }
            else
            {
                newRoleService.CeFanDiZi(cfRole);
                var acService = MVCSBaseData.serviceDic[AchievementService.NAME] as AchievementService;
                acService?.WodiAchievement(cfRole, 0); //策反成就
                dispatchEvent(GlobalEvent.ADD_ROLE);
                opSuccess(roleVo, opType, curVO, cfRole);
                MenPaiVO wodiMP = daDianModel.MPVODic[roleVo.wodiMenPaiId];
                // wodiMP is read again from the role's current wodiMenPaiId, which opSuccess does
                // not change.
                mpRoleService.judgeMPRoleNum(wodiMP.Key);
            }
        }

        //门派弟子排序
        private List<RoleVO> sortMPRoles(List<RoleVO> mpRoles)
        {
            // Scores each role with JudgeScore, then sorts the same list descending by sortWeight.
            for (int i=0;i<mpRoles.Count;i++)
            {
                JudgeScore(mpRoles[i]);
            }
            mpRoles.Sort(new Comparison<RoleVO>(
                delegate (RoleVO x, RoleVO y)
                    {
                        // Negating CompareTo puts higher weights first; List.Sort is not stable,
                        // so equal weights may come in any order.
                        return -x.sortWeight.CompareTo(y.sortWeight);
                    }
                ));
            return mpRoles;
        }

        /// <summary>
        /// Builds sortWeight from talent, body technique level, skill levels, jj above the player's
        /// maximum and the item in slot 4; for example zizhi 4, a lv 4 body technique, two lv 4
        /// skills, jj two above CurMaxJJ and a kind 3 item give 2+2+3+2+3 = 12.
        /// </summary>
        private void JudgeScore(RoleVO roleVo)
        {
            // Reset first so repeated sorting does not add onto an older score.
            roleVo.sortWeight = 0;
            if (roleVo.zizhi == 3)
            {
                roleVo.sortWeight++;
            }
            else if (roleVo.zizhi == 4)
            {
                roleVo.sortWeight+=2;
            }
            else if(roleVo.zizhi == 5)
            {
                roleVo.sortWeight+=4;
            }

            //判定功体加分
            if (roleVo.learnGtList.Count != 0 && roleVo.learnGtList[0] != null)
            {
                gt roleGt = roleVo.learnGtList[0];//功体目前只有一个，所以只有装备位置0才有功体
                if (roleGt.lv == 3)
                {
                    roleVo.sortWeight ++;
                }
                else if(roleGt.lv == 4)
                {
                    roleVo.sortWeight +=2;
                }
            }
            //判定技能加分
            int skill4Count = 0;
            // Only the best skill tier counts: two or more lv 4 skills give 3, one gives 2,
            // otherwise any lv 3 skill gives 1.
            int skill3Count = 0;
            for (int i = 0; i < roleVo.learnSkillList.Count; i++)
            {
                if (roleVo.learnSkillList[i] != null)
                {
                    skill roleSkill = roleVo.learnSkillList[i];
                    if (roleSkill.lv == 3)
                    {
                        skill3Count++;
                    }
                    else if (roleSkill.lv == 4)
                    {
                        skill4Count++;
                    }
                }
            }
            if (skill4Count >= 2)
            {
                roleVo.sortWeight +=3;
            }
            else if (skill4Count>0)
            {
                roleVo.sortWeight +=2;
            }
            else if (skill3Count > 0)
            {
                roleVo.sortWeight +=  1;
            }
             
            //判定境界
            int zdjj = roleVo.jj - newRoleService.CurMaxJJ;
            if (zdjj>1)
            {
                roleVo.sortWeight += 2;
            }else if (zdjj>0)
            {
                roleVo.sortWeight += 1;
            }

            //判定装备灵宝
            string id = roleVo.ZbFbArr[4];
            // An empty slot adds nothing; a filled one must be a key of AllItemVos and adds its
            // kind value from 1 to 4.
            if (!string.IsNullOrEmpty(id))
            {
                ItemVO wstItem = newItemModel.AllItemVos[id];
                if (wstItem.kind==1)
                {
                    roleVo.sortWeight += 1;
                }
                else if (wstItem.kind == 2)
                {
                    roleVo.sortWeight += 2;
                }
                else if (wstItem.kind == 3)
                {
                    roleVo.sortWeight += 3;
                }
                else if (wstItem.kind == 4)
                {
                    roleVo.sortWeight += 4;
                }
            }
        }


        //判定单次策反
        private RoleVO cefanJudge(RoleVO wdRoleVo, RoleVO cfRoleVo, int index)
        {
            // Rolls a single conversion attempt at per-mille precision and returns the target on
            // success, otherwise null.
            float gl = getCefanGL(wdRoleVo, cfRoleVo, index);
            // A chance of 0.25 becomes 250 and succeeds for r from 1 to 250 out of 1000.
            int successGL = Math.Round((gl * 1000)).ToInt32();
            int r = UnityEngine.Random.Range(1, 1001);
            Debug.Log($"WD---策反概率 gl：{gl}, successGL：{successGL}, r：{r}");
            if (r <= successGL)
            {
                return cfRoleVo;
            }
            return null;
        }

        /// <summary>
        /// Chance to convert one target: the spy's charm times the sex and post factors, divided by
        /// a per-position coefficient; index 3 and above use cefanGLXS[3] with both factors set to
        /// 1.
        /// </summary>
        private float getCefanGL(RoleVO wdRoleVo, RoleVO cfRoleVo, int index)
        {
            //计算策反概率
            //以前三名策反弟子计算，后面随机 随机的是cfRoleVo 
            var cfXS = index >= 3 ? configModel.cefanGLXS[3] : configModel.cefanGLXS[index];
            //第4次弟子用卧底弟子魅力与性别 系数为1，不做计算
            float SexXS = index >= 3 ? 1 : getSexXS(wdRoleVo, cfRoleVo);
            //第4次弟子用卧底弟子魅力与职位 系数为1，不做计算
            float zwXS = index >= 3 ? 1 : getZhiWeiXS(wdRoleVo, cfRoleVo);
            // For example meili 60, sex factor 1.2, post factor 1 and coefficient 300 give
            // 60*1.2/300 = 0.24.
            float gl = (wdRoleVo.baseRoleDataVO.meili * SexXS * zwXS) / cfXS;
            Debug.Log($"WD---策反概率 --> 卧底：【{wdRoleVo.name}】, 策反：【{cfRoleVo.name}】的概率为：【{gl}】" +
                      $"魅力：{wdRoleVo.baseRoleDataVO.meili}, 性别系数：{SexXS}, 职位系数：{zwXS}, 策反系数：{cfXS}");
            return gl;
        }

        //计算性别系数
        private float getSexXS(RoleVO wdRoleVo, RoleVO cfRoleVo)
        {
            // Picks one of four cefanSexXS values by the sex pair and multiplies it by a value
            // from LotDrawModel; sex values other than 0 or 1 leave the factor at 1.
            float xs = 1;
            if (wdRoleVo.sex == 1 && cfRoleVo.sex == 1)//卧底男，策反男
            {
                xs = configModel.cefanSexXS[0];
                float lotSex = lotDrawModel.GetLotDrawDataDefaultOne(0, new int[] { 10002, 10000 });
                xs *= lotSex;
            }
            else if (wdRoleVo.sex == 1 && cfRoleVo.sex == 0)//卧底男，策反女
            {
                xs = configModel.cefanSexXS[1];
                float lotSex = lotDrawModel.GetLotDrawDataDefaultOne(0, new int[] { 10001, 10000 });
                xs *= lotSex;
            }
            else if (wdRoleVo.sex == 0 && cfRoleVo.sex == 1)//卧底女，策反男
            {
                xs = configModel.cefanSexXS[2];
                float lotSex = lotDrawModel.GetLotDrawDataDefaultOne(0, new int[] { 10002, 10000 });
                xs *= lotSex;
            }
            else if (wdRoleVo.sex == 0 && cfRoleVo.sex == 0)//卧底女，策反女
            {
                xs = configModel.cefanSexXS[3];
                float lotSex = lotDrawModel.GetLotDrawDataDefaultOne(0, new int[] { 10002, 10000 });
                xs *= lotSex;
            }
            return xs;
        }

        //计算职位系数
        private float getZhiWeiXS(RoleVO wdRoleVo, RoleVO cfRoleVo)
        {
            // Chooses one of five cefanZWXS values by how far the spy's wodiZhiwei sits above or
            // below the target's zhiwei; the ranges cover every integer, so the starting 1 is
            // always replaced.
            float xs = 1;

            // A spy at wodiZhiwei 2 against a target at zhiwei 4 gives -2, which selects
            // cefanZWXS[1].
            int zw = wdRoleVo.wodiZhiwei - cfRoleVo.zhiwei;

            if (zw <= -3)
            {
                xs = configModel.cefanZWXS[0];
            }
            else if (zw >= -2 && zw <= -1)
            {
                xs = configModel.cefanZWXS[1];
            }
            else if (zw == 0)
            {
                xs = configModel.cefanZWXS[2];
            }
            else if (zw >= 1 && zw <= 2)
            {
                xs = configModel.cefanZWXS[3];
            }
            else if (zw >= 3)
            {
                xs = configModel.cefanZWXS[4];
            }
            return xs;
        }

    }
}
