/*
 * Keeps the roles in NewRoleModel's DDRoles, WXGRoles and MPRoles maps up to date and persists
 * them. Once IsRun is true, gameUpdate works every 30 frames: it ticks exp, tili, timed state
 * changes and the automatic tupo of workType 100 roles. SAVE_ROLE_DETAIL_DATA and
 * SAVE_ROLE_BRIEF_DATA events queue DBIds and schedule a 0.5 s one-shot flush; the detail ack in
 * netDataHandler removes confirmed ids or schedules a retry. OffLineAddExp and OffLineAddTili
 * replay the gap since _gameModel.lastTime in bulk. The rest builds roles and monsters from
 * ConfigModel tables, moves roles between maps, fills equipment slots and answers status queries.
 */
using ILRuntimeMVCS;
using System;
using System.Collections.Generic;
using System.Linq;
using Xiuxian.Zhangmen.Road;
using Google.Protobuf;
using HotFix_XXGame.unitls;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls.TimerTask;
using HotFix_XXGame.views;
using LitJson;
using UnityEngine;
using System.Text.RegularExpressions;
using HotFix_XXGame.globals;
using Random = UnityEngine.Random;

namespace HotFix_XXGame.services
{

    /// <summary>
    /// init registers this service with WebSocketService as its INetDataHandler, so netDataHandler
    /// receives the save and delete replies. All role data lives in the shared models; the service
    /// itself holds only the pending id queues, error counters and countdowns declared below.
    /// </summary>
    public class NewRoleService : MVCSService, INetDataHandler
    {
        /// <summary>
        /// Key under which other code looks this service up through getService or
        /// MVCSBaseData.serviceDic.
        /// </summary>
        public static string NAME = "NewRoleService";

        /// <summary>
        /// Static gate for gameUpdate: while it is false, no timed exp, tili, status or tupo
        /// processing runs. init sets it back to false.
        /// </summary>
        public static bool IsRun = false;

        private WebSocketService _webSocketService;
        private TimerSystemService _timerSystemService;
        private NewItemService _newItemService;
        private ConfigModel _configModel;
        private NewRoleModel _newRoleModel;
        private NewItemModel _newItemModel;
        private LotDrawModel _lotDrawModel;
        private JLZModel _jlzModel;
        private GameModel _gameModel;
        private CastingModel _castingModel;
        private AlchemyModel _alchemyModel;

        /// <summary>
        /// Stored on NewRoleModel, so every reader of the model sees the same value. RoleLvUp and
        /// InitCurRolesMaxJj only ever raise it. WodiAutoTupoJudge lets a workType 100 role start
        /// closing only while that role's jj is below this value.
        /// </summary>
        public int CurMaxJJ
        {
            get
            {
                return _newRoleModel.CurMaxJJ;
            }
            set
            {
                _newRoleModel.CurMaxJJ = value;
            }
        }
        /// <summary>
        /// Looked up on each access rather than cached in init, so it resolves whichever
        /// RedPointService is registered at the moment of the call.
        /// </summary>
        RedPointService _redPointService { get { return (RedPointService)getService(RedPointService.NAME); } }

        protected override void init()
        {
            // Services and models are cached before anything else because the timers, event
            // handlers and net handler registered at the end of init all dereference them.
            _webSocketService = (WebSocketService)getService(WebSocketService.NAME);
            _timerSystemService = (TimerSystemService)getService(TimerSystemService.NAME);
            _newItemService = (NewItemService)getService(NewItemService.NAME);

            _configModel = (ConfigModel)getModel(ConfigModel.NAME);
            _newRoleModel = (NewRoleModel)getModel(NewRoleModel.NAME);
            _newItemModel = (NewItemModel)getModel(NewItemModel.NAME);
            _lotDrawModel = (LotDrawModel)getModel(LotDrawModel.NAME);
            _jlzModel = (JLZModel)getModel(JLZModel.NAME);
            _gameModel = (GameModel)getModel(GameModel.NAME);
            _castingModel = (CastingModel)getModel(CastingModel.NAME);
            _alchemyModel = (AlchemyModel)getModel(AlchemyModel.NAME);

            IsRun = false;
            saveNetErrorCount = 0;
            delNetErrorCount = 0;

            // Each countdown starts at a full interval, so the first exp tick fires expUpTime
            // seconds after IsRun turns on, the first tili tick tiliUpTime seconds after, and the
            // first tupo check 5 seconds after. runIndex 0 makes the very first update frame run a
            // batch.
            nowTime = _configModel.expUpTime;
            tiliNowtime = _configModel.tiliUpTime;
            wdTime = 5f;
            runIndex = 0;
            deltaTime = 0;

            // Subscriptions come last so that no reply or save event can arrive before the caches
            // and counters above are ready.
            _webSocketService.register(this);
            addEventListener(GlobalEvent.SAVE_ROLE_DETAIL_DATA, SaveRoleDetailHandler);
            addEventListener(GlobalEvent.SAVE_ROLE_BRIEF_DATA, SaveRoleBriefHandler);
        }

        /// <summary>
        /// DBIds asked for a detail save since the last flush. SaveDiZiDetailAction moves them into
        /// SaveDbIdList and clears this list.
        /// </summary>
        private List<string> WaitSaveDbIdList { get; } = new List<string>();
        /// <summary>
        /// DBIds already sent in a detail request and not yet confirmed. OnSaveDiziDetail removes
        /// only the ids the ack lists, so anything unconfirmed is sent again by the next flush.
        /// </summary>
        private List<string> SaveDbIdList { get; } = new List<string>();
        /// <summary>
        /// DBIds waiting for a brief save. A detail flush removes its own ids from here, because
        /// each detail entry carries the brief. A brief flush clears the whole list, whether or not
        /// each role was found.
        /// </summary>
        private List<string> BriefDataDbIdList { get; } = new List<string>();
        /// <summary>
        /// Roles already removed from their model map and waiting for a delete request, keyed by
        /// DBId. Dictionary.Add throws if the same id is queued twice before DelDiZiAction clears
        /// the map.
        /// </summary>
        private Dictionary<string, RoleVO> WaitDelRoles { get; } = new Dictionary<string, RoleVO>();

        /// <summary>
        /// Consecutive failed detail-save replies. A success resets it to 0. Failures 1 to 3 each
        /// schedule a retry, and the fourth shows the relogin tip instead.
        /// </summary>
        private int saveNetErrorCount;
        /// <summary>
        /// Failed delete replies; reset to 0 on a successful one.
        /// </summary>
        private int delNetErrorCount;


        /// <summary>
        /// Countdowns in seconds, decreased by gameUpdate: nowTime paces the exp ticks, wdTime the
        /// 5-second tupo check, and tiliNowtime the tili ticks.
        /// </summary>
        private float nowTime;
        private float wdTime;
        private float tiliNowtime;
        /// <summary>
        /// Frames left until the next batch. Each batch resets it to 30.
        /// </summary>
        private int runIndex;
        /// <summary>
        /// Time.deltaTime summed since the last batch, so the countdowns lose the real elapsed time
        /// even though they are only updated every 30 frames.
        /// </summary>
        private float deltaTime;
        private int checkRoleIndex;

        /// <summary>
        /// Works once every 30 frames instead of every frame, passing the summed frame time to all
        /// three countdowns. Example at 60 fps: each batch covers about 0.5 s, so with expUpTime 10
        /// AddExpJudge fires roughly every 20 batches.
        /// </summary>
        protected override void gameUpdate()
        {
            if (!IsRun)
            {
                return;
            }

            runIndex--;
            deltaTime += Time.deltaTime;

            // CheckRoleStatus runs on every batch, and before the countdowns are checked, so
            // expired timers are cleared before exp or tili is granted in the same batch.
            if (runIndex <= 0)
            {
                runIndex = 30;

                CheckRoleStatus();

                nowTime -= deltaTime;
                if (nowTime <= 0)
                {
                    // Adding the interval instead of resetting keeps the overshoot: a batch that
                    // passes zero by 0.3 s makes the next tick come 0.3 s sooner. Only one tick
                    // fires per batch, even if the batch covered more than one interval.
                    nowTime += _configModel.expUpTime;
                    AddExpJudge();
                }

                tiliNowtime -= deltaTime;
                if (tiliNowtime <= 0)
                {
                    tiliNowtime += _configModel.tiliUpTime;
                    // A single point of tili per tick. Offline gaps go through OffLineAddTili,
                    // which passes the whole count at once.
                    AddTiliJudge(1);
                }
                
                wdTime -= deltaTime;
                if (wdTime <= 0) {
                    // Fixed 5-second period, not read from config.
                    wdTime += 5f;
                    WodiAutoTupoJudge();
                }

                // Cleared only after all three countdowns have used it, so each of them sees the
                // same elapsed time.
                deltaTime = 0;
            }
        }

        #region 网络回调

        /// <summary>
        /// Routes replies by command. A failed brief save is only logged, never retried.
        /// Detail-save and delete replies go to their own handlers, and any other command is
        /// ignored here.
        /// </summary>
        public void netDataHandler(Packet pkt)
        {
            switch (pkt.Command)
            {

                case Command.CmdSaveDiziBrief:
                {

                    if (pkt.Result != 0)
                    {
                        Debug.LogError($"netDataHandler（NewRoleService）--CMD:{pkt.Command}  ERROR:{pkt.Error}");
                        return;
                    }
                    break;
                }
                case Command.CmdSaveDiziDetail:
                {
                    OnSaveDiziDetail(pkt);
                    break;
                }

                case Command.CmdDelDizi:

                    OnDelDizi(pkt);
                    break;
            }
        }

        #endregion

        #region 属性存储相关

        /// <summary>
        /// The event payload is the role's DBId as text; blank ids are ignored and repeated ids are
        /// queued once. Each event schedules SaveDiZiDetailAction 0.5 s ahead under the
        /// SaveRoleDetailData key. The flush reads the whole queue when it fires, so ids added
        /// within that half second go out in one request.
        /// </summary>
        private void SaveRoleDetailHandler(GEvent gEvent)
        {
            string dbId = gEvent.data.ToString();
            
            if (string.IsNullOrWhiteSpace(dbId))
            {
                return;
            }

            if (!WaitSaveDbIdList.Contains(dbId))
            {
                WaitSaveDbIdList.Add(dbId);
            }

            _timerSystemService.AddTimeTask(TimerTaskKey.SaveRoleDetailData, SaveDiZiDetailAction, null, 0.5f, 1);
        }

        /// <summary>
        /// Same pattern as the detail handler, but for the brief queue and the SaveRoleBriefData
        /// timer key. If a detail save for the same id flushes first, the id is dropped from this
        /// queue there.
        /// </summary>
        private void SaveRoleBriefHandler(GEvent gEvent)
        {
            string dbId = gEvent.data.ToString();

            if (string.IsNullOrWhiteSpace(dbId))
            {
                return;
            }

            if (!BriefDataDbIdList.Contains(dbId))
            {
                BriefDataDbIdList.Add(dbId);
            }

            _timerSystemService.AddTimeTask(TimerTaskKey.SaveRoleBriefData, SaveDiZiBriefAction, null, 0.5f, 1);
        }

        /// <summary>
        /// On success, only the ids listed in the ack leave SaveDbIdList. On failure the whole
        /// flush is retried after saveNetErrorCount seconds: 1 s, then 2 s, then 3 s. The fourth
        /// consecutive failure shows the relogin tip and schedules nothing more.
        /// </summary>
        private void OnSaveDiziDetail(Packet pkt)
        {
            if (pkt.Result == 0)
            {
                // Any success ends a failure streak, so a later failure starts again at a 1 s
                // retry.
                saveNetErrorCount = 0;

                AckSaveDiZiDetail ackSaveDiZiDetail = AckSaveDiZiDetail.Parser.ParseFrom(pkt.Body);

                foreach (var dbid in ackSaveDiZiDetail.DiziIds)
                {
                    SaveDbIdList.Remove(dbid);
                }
            }
            else
            {
                Debug.LogError($"netDataHandler（NewRoleService）--CMD:{pkt.Command}  ERROR:{pkt.Error}");

                saveNetErrorCount++;
                if (saveNetErrorCount > 3)
                {
                    TipNetError("弟子数据异常，请重新登录！");
                    return;
                }
                Debug.Log($"数据异常，尝试发送！发送次数：{saveNetErrorCount}");
                // The retry runs SaveDiZiDetailAction again, which resends everything still in
                // SaveDbIdList together with any ids queued since.
                _timerSystemService.AddTimeTask(TimerTaskKey.SaveRoleDetailData, SaveDiZiDetailAction, null, saveNetErrorCount, 1);
            }
        }

        /// <summary>
        /// Delete replies are never retried. By the time the reply arrives, the roles were already
        /// removed from the model and WaitDelRoles was cleared when the request was sent, so a
        /// failure can only be logged and counted.
        /// </summary>
        private void OnDelDizi(Packet pkt)
        {
            if (pkt.Result == 0)
            {
                delNetErrorCount = 0;

                AckDelDiZi ackDelDiZi = AckDelDiZi.Parser.ParseFrom(pkt.Body);

                foreach (var dbid in ackDelDiZi.DiziIds)
                {
                }
            }
            else
            {
                Debug.LogError($"netDataHandler（NewRoleService）--CMD:{pkt.Command}  ERROR:{pkt.Error}");
                delNetErrorCount++;
            }
        }
        
        /// <summary>
        /// Merges the pending ids into SaveDbIdList without duplicates, removes those ids from the
        /// brief queue, then sends one ReqSaveDiZiDetail with flag 2 for each id found. The lookup
        /// checks DDRoles, then WXGRoles, then MPRoles. SaveDbIdList stays filled until the ack
        /// arrives.
        /// </summary>
        private void SaveDiZiDetailAction(object o)
        {
            // Goes on when only SaveDbIdList has entries. That is the retry case from
            // OnSaveDiziDetail, where no new ids were queued.
            if (WaitSaveDbIdList.Count == 0 && SaveDbIdList.Count == 0)
            {
                return;
            }
            
            Debug.Log($"WaitSaveDbIdList.Count:{WaitSaveDbIdList.Count}, SaveDbIdList.Count:{SaveDbIdList.Count}");
            
            foreach (string dbId in WaitSaveDbIdList)
            {
                if (!SaveDbIdList.Contains(dbId))
                {
                    SaveDbIdList.Add(dbId);
                }
            }
            WaitSaveDbIdList.Clear();
            
            // Each detail entry embeds its brief through RoleVoToDiZiDetail, so a separate brief
            // save for the same id would send the same summary twice.
            foreach (string dbid in SaveDbIdList)
            {
                BriefDataDbIdList.Remove(dbid);
            }

            ReqSaveDiZiDetail reqSaveDiZiDetail = new ReqSaveDiZiDetail();

            // An id found in none of the three maps is logged and skipped. It still stays in
            // SaveDbIdList, so every later flush looks it up again.
            foreach (string dbid in SaveDbIdList)
            {
                if (_newRoleModel.DDRoles.ContainsKey(dbid))
                {
                    DiZiDetail diZiDetail = RoleVoToDiZiDetail(_newRoleModel.DDRoles[dbid], 2);
                    reqSaveDiZiDetail.DiziList.Add(diZiDetail);
                }
                else if (_newRoleModel.WXGRoles.ContainsKey(dbid))
                {
                    DiZiDetail diZiDetail = RoleVoToDiZiDetail(_newRoleModel.WXGRoles[dbid], 2);
                    reqSaveDiZiDetail.DiziList.Add(diZiDetail);
                }
                else if (_newRoleModel.MPRoles.ContainsKey(dbid))
                {
                    DiZiDetail diZiDetail = RoleVoToDiZiDetail(_newRoleModel.MPRoles[dbid], 2);
                    reqSaveDiZiDetail.DiziList.Add(diZiDetail);

                }
                else
                {
                    Debug.LogError("未知的弟子属性变动（详细），dbid：" + dbid);
                }
            }

            // Sent even when no id matched, in which case DiziList is empty.
            _webSocketService.SendMsg(Command.CmdSaveDiziDetail, reqSaveDiZiDetail);
        }

        /// <summary>
        /// Brief saves only look in DDRoles; ids from other maps are logged and dropped. The queue
        /// is cleared right after the request is built, whatever each lookup found. Brief saves
        /// have no ack-based retry.
        /// </summary>
        private void SaveDiZiBriefAction(object o)
        {
            if (BriefDataDbIdList.Count == 0)
            {
                return;
            }

            ReqSaveDiZiBrief reqSaveDiZiBrief = new ReqSaveDiZiBrief();

            foreach (string dbId in BriefDataDbIdList)
            {
                if (_newRoleModel.DDRoles.ContainsKey(dbId))
                {
                    DiZiBrief diZiBrief = RoleVoToDiZiBrief(_newRoleModel.DDRoles[dbId]);
                    reqSaveDiZiBrief.DiziList.Add(diZiBrief);
                }
                else
                {
                    Debug.LogError("未知的弟子属性变动（简要），dbid：" + dbId);
                }

            }

            BriefDataDbIdList.Clear();
            
            _webSocketService.SendMsg(Command.CmdSaveDiziBrief, reqSaveDiZiBrief);
        }

        private void DelDiZiAction(object o)
        {
            if (WaitDelRoles.Count == 0)
            {
                return;
            }
            
            // All queued ids go into one request. WaitDelRoles is cleared before sending, so the
            // next DeleteRoles call starts a new batch.
            ReqDelDiZi reqDelDiZI = new ReqDelDiZi();

            foreach (string dbid in WaitDelRoles.Keys)
            {
                reqDelDiZI.DiziIds.Add(dbid);
            }

            WaitDelRoles.Clear();

            _webSocketService.SendMsg(Command.CmdDelDizi, reqDelDiZI);
        }
        
        private static DiZiBrief RoleVoToDiZiBrief(RoleVO role)
        {
            // Packs the summary into integers for the wire. gjgSLD and yaoyuanSLD are scaled by
            // 1000 and truncated, so 1.2345 becomes 1234. exp and alchemySLD are truncated without
            // scaling, so exp 99.9 is sent as 99.
            DiZiBrief diZiBrief = new DiZiBrief
            {
                DiziId = role.DBId,
                Lv = role.lv,
                Exp = (int) role.exp,
                MenpaiId = role.menPaiId,
                SldGjg = (int) (role.gjgSLD * 1000),
                SldYy = (int) (role.yaoyuanSLD * 1000),
                SldLd = (int) (role.alchemySLD),
                SldLqZb = role.castingSLD,
                SldLqFl = role.castingFuLuSLD
            };

            return diZiBrief;
        }

        /**
         * flag:
         * 1：新增
         * 2：直接更新
         * 3：已经锁定
         * 4：锁定异常？
         */
        private static DiZiDetail RoleVoToDiZiDetail(RoleVO role, int flag = 2)
        {
            DiZiBrief briefInfo = RoleVoToDiZiBrief(role);

            DiZiDetail diZiDetail = new DiZiDetail
            {
                BriefInfo = briefInfo,
                RoleId = role.roleId,
                Attrib = Regex.Unescape(GetRoleServiceAttrib(role)),
                Flag = flag
            };

            return diZiDetail;
        }

        /// <summary>
        /// Writes the rest of the role's state as one JSON object with short keys. These keys are
        /// the stored format, so renaming one changes what gets written. Lists and slot arrays are
        /// flattened into comma-joined strings by the helpers below. sklen is always written as 0.
        /// </summary>
        private static string GetRoleServiceAttrib(RoleVO roleVo)
        {
            //要转Json的数据
            JsonData jsonData = new JsonData
            {
                ["roleDataId"] = roleVo.roleDataId,
                ["n"] = roleVo.name,
                ["sex"] = roleVo.sex,
                ["pic"] = roleVo.pic,
                ["lvupT"] = roleVo.lvupType,
                ["zz"] = roleVo.zizhi,
                ["opt"] = roleVo.optuon,
                ["tfid"] = roleVo.tfid,
                ["wt"] = roleVo.workType,
                ["wct"] = roleVo.workChildType,
                ["tili"] = roleVo.tili,
                ["iz"] = roleVo.inZMDZ,
                ["izp"] = roleVo.inZMDZPos,
                ["ibp"] = roleVo.inBUILDPos,
                ["dyExpAdd"] = roleVo.dyExpAdd,

                ["expFull"] = roleVo.expFull,
                ["idh"] = roleVo.isDeath, //-1正常 0复活中 1死亡 2永久死亡
                ["dht"] = roleVo.deathTime,
                ["rlt"] = roleVo.reLifeTime,

                ["rlnt"] = roleVo.reLifeNeedTime,
                ["endRlnt"] = roleVo.endRelifeTime,
                ["rmt"] = roleVo.renmingTime, //任命
                ["rmnt"] = roleVo.renmingNeedTime, //任命

                ["sdfCDt"] = roleVo.startDieForeverCdTime,
                ["sct"] = roleVo.startClosedTime,
                ["ci"] = roleVo.closeIndex,
                ["nct"] = roleVo.closedNeedTime,

                ["ect"] = roleVo.closedEndTime,
                ["yyst"] = roleVo.yunYouStartTime,
                ["yynt"] = roleVo.yunYouNeedTime,
                ["yyet"] = roleVo.yunYouEndTime,

                ["wpst"] = roleVo.weipaiStartTime,
                ["wpnt"] = roleVo.weipaiNeedTime,
                ["gfexp"] = roleVo.gfexp,
                ["zw"] = roleVo.zhiwei,
                ["eat"] = roleVo.expAllTime,

                ["est"] = roleVo.expStartTime,
                ["wdzw"] = roleVo.wodiZhiwei,
                ["wdql"] = roleVo.wodiQianli,
                ["wdmpId"] = roleVo.wodiMenPaiId,
                ["wdczt"] = roleVo.wodiCaoZuoTime,
                ["wdczcd"] = roleVo.wodiCaoZuoCD,
                ["wdet"] = roleVo.roleWodiEndTime,
                ["wdzwjt"] = roleVo.wdZWJudgeTime,
                ["wdsct"] = roleVo.wdStartCloseTime, //卧底开始闭关时间

                ["kyt"] = roleVo.kouyaTime,

                ["nHP"] = roleVo.nowHp,
                //闭关突破
                ["tpGL"] = roleVo.tupoGL,
                ["tpBaseGL"] = roleVo.tupoBaseGL,
                ["tpLowerGL"] = roleVo.tupoLowerGL, //突破概率降低
                //主属性
                ["tipo"] = roleVo.baseRoleDataVO.tipo,
                ["gengu"] = roleVo.baseRoleDataVO.gengu,
                ["speed"] = roleVo.baseRoleDataVO.speed,
                ["shenshi"] = roleVo.baseRoleDataVO.shenshi,
                //生产系
                ["jiyuan"] = roleVo.baseRoleDataVO.jiyuan,
                ["meili"] = roleVo.baseRoleDataVO.meili,
                ["gjg"] = roleVo.baseRoleDataVO.gjg,
                ["yaoyuan"] = roleVo.baseRoleDataVO.yaoyuan,
                ["alchemy"] = roleVo.baseRoleDataVO.alchemy,
                ["casting"] = roleVo.baseRoleDataVO.casting,
                ["addGTHurt"] = roleVo.baseRoleDataVO.addGTHurt,

                ["gtSkillAdd"] = roleVo.gtSkillAdd,
                ["sklen"] = 0,

                ["gjgSCSldLv"] = roleVo.gjgShengChanSldLv,
                ["yySCSldLv"] = roleVo.yaoyuanShengChanSldLv,
                ["castingSldLv"] = roleVo.castingSldLv,
                ["alchemySldLv"] = roleVo.alchemySldLv,
                ["FuluSldLv"] = roleVo.FuluSldLv,
                ["jobtil"] = roleVo.castChenghao,
                ["ldtil"] = roleVo.alchemyChenghao,
                ["fltil"] = roleVo.fuluChenghao,

                ["gtgfIndex"] = roleVo.selectGTGFIndex,
                ["learnGt"] = string.Join(",", GetLearnGtSaveList(roleVo.learnGtList).ToArray()),
                ["learnSkill"] = string.Join(",", GetLearnSkillSaveList(roleVo.learnSkillList).ToArray()),

                ["gtArr"] = string.Join(",", GetGtArrSaveData(roleVo.gtArr)),
                ["skillArr0"] = string.Join(",", GetSkillArrSaveData(roleVo.skillArr0)),
                ["skillArr1"] = string.Join(",", GetSkillArrSaveData(roleVo.skillArr1)),
                ["skillArr2"] = string.Join(",", GetSkillArrSaveData(roleVo.skillArr2)),
                ["zbFbArr"] = string.Join(",",roleVo.ZbFbArr),
            };

            return jsonData.ToJson();
        }

        /// <summary>
        /// Encodes each learned entry as Key_nowChong: Key 12 with nowChong 3 gives 12_3. The
        /// caller joins the entries with commas, for example 12_3,15_1. An empty list gives an
        /// empty string.
        /// </summary>
        private static List<string> GetLearnGtSaveList(List<gt> gtList)
        {
            List<string> list = new List<string>();

            foreach (gt g in gtList)
            {
                string str = g.Key + "_" + g.nowChong;
                list.Add(str);
            }

            return list;
        }

        /// <summary>
        /// Same encoding as the gt list, but with skillLv: Key 40 at level 2 gives 40_2.
        /// </summary>
        private static List<string> GetLearnSkillSaveList(List<skill> skillList)
        {
            List<string> list = new List<string>();

            foreach (skill skill in skillList)
            {
                string str = $"{skill.Key}_{skill.skillLv}";
                list.Add(str);
            }

            return list;
        }

        /// <summary>
        /// Keeps slot positions by writing -1 for an empty slot. Slots holding Keys 7, empty and 9
        /// become 7,-1,9 once joined. Only the Key is stored here; nowChong is kept in the
        /// learned-list string instead.
        /// </summary>
        private static int[] GetGtArrSaveData(gt[] gtArr)
        {
            int[] array = new int[gtArr.Length];

            for (int i = 0; i < gtArr.Length; i++)
            {
                if (gtArr[i] != null)
                {
                    array[i] = gtArr[i].Key;
                }
                else
                {
                    array[i] = -1;
                }
            }

            return array;
        }

        /// <summary>
        /// Same slot encoding for the skill arrays. The three arrays skillArr0, skillArr1 and
        /// skillArr2 are each written under their own key.
        /// </summary>
        private static int[] GetSkillArrSaveData(skill[] skillArr)
        {
            int[] array = new int[skillArr.Length];

            for (int i = 0; i < skillArr.Length; i++)
            {
                if (skillArr[i] != null)
                {
                    array[i] = skillArr[i].Key;
                }
                else
                {
                    array[i] = -1;
                }
            }

            return array;
        }

        /// <summary>
        /// Sent by SetRoleLvUpType when the role's exp does not yet reach its level's all_exp.
        /// </summary>
        private void NoticeRoleExpChange(RoleVO roleVo)
        {
            dispatchEvent(GlobalEvent.ROLE_EXP_CHANG, roleVo);
        }
        
        /// <summary>
        /// Sent when lvupType becomes non-zero, by RoleLvUp, and by the timed death checks through
        /// their own dispatches.
        /// </summary>
        private void NoticeRoleStateChange(RoleVO roleVo)
        {
            dispatchEvent(GlobalEvent.DD_ROLE_STATE_CHANGE, roleVo);
        }
        #endregion
        
        #region 属性的修改

        /// <summary>
        /// 角色升级 
        /// </summary>
        /// <param name="roleVo"></param>
        public void RoleLvUp(RoleVO roleVo)
        {
            
            // RoleLvUpAddData spends the current level's all_exp, raises lv by one and adds random
            // growth. At roleMaxLv it returns null: then no attribute event fires, but the
            // CurMaxJJ check, the lvupType refresh and the state notice still run.
            BaseRoleDataVO baseRoleDataVO = RoleLvUpAddData(roleVo);
            if (baseRoleDataVO != null)
            {
                RoleLvUpData param = new RoleLvUpData() {baseRoleDataVO = baseRoleDataVO, role = roleVo};
                dispatchEvent(GlobalEvent.DD_ROLE_LVUP_SHUXING_CHANGE, param);
            }

            // Compared after the level change, so CurMaxJJ reflects the role's jj as it stands
            // after levelling.
            if (roleVo.jj > CurMaxJJ)
            {
                CurMaxJJ = roleVo.jj;
            }

            //设置升级状态
            SetRoleLvUpType(roleVo);
            // 通知状态更新
            NoticeRoleStateChange(roleVo);
        }


        #endregion

        #region 属性的定时变化

        /// <summary>
        ///开始游戏计算经验增加=
        /// </summary>
        public void OffLineAddExp()
        {
            // A lastTime of 0 or below skips the catch-up, so nothing is replayed when there is no
            // earlier time to measure from.
            if (_gameModel.lastTime <= 0)
            {
                return;
            }

            // Order matters. Exp is granted first, which may auto-level workType 100 roles.
            // CurMaxJJ is rebuilt from DDRoles before WodiAutoTupoJudge compares jj against it.
            // Promotion catch-up runs last.
            AddExpJudge(true);
            
            InitCurRolesMaxJj();
            WodiAutoTupoJudge(true);
            WodiZhiWeiUpJudge();
        }

        /// <summary>
        /// Only ever raises CurMaxJJ. Roles in WXGRoles and MPRoles are not considered.
        /// </summary>
        private void InitCurRolesMaxJj()
        {
            foreach (RoleVO roleVO in _newRoleModel.DDRoles.Values)
            {
                if (roleVO.jj > CurMaxJJ)
                {
                    CurMaxJJ = roleVO.jj;
                }

            }
        }


        /// <summary>
        /// 增加经验判定
        /// </summary>
        /// <param name="bOffLine"> 离线增加 </param>
        private void AddExpJudge(bool bOffLine = false)
        {
            // Living roles (isDeath -1) whose workType is not 200, 300, 400 or 600 gain exp while
            // expFull is 0. A living workType 100 role that is already full gets another
            // JudgeWodiAutoLvup instead. That call levels it again only when lvupType is 1.
            foreach (RoleVO roleVo in _newRoleModel.DDRoles.Values)
            {
                if (roleVo.isDeath == -1 && roleVo.workType != 200 && roleVo.workType != 300 && roleVo.workType != 400 &&
                    roleVo.workType != 600)
                {
                    //满经验后不再增加
                    if (roleVo.expFull == 0)
                    {
                        //修炼判定
                        CalExp(roleVo, bOffLine);
                    }
                }
                
                //卧底满经验判定，头部突破提示
                if (roleVo.isDeath == -1 && roleVo.workType == 100 && roleVo.expFull == 1)
                {
                    JudgeWodiAutoLvup(roleVo);
                }
            }
        }

        /// <summary>
        /// 增加的经验
        /// </summary>
        public float GetRoleExpAdd(RoleVO roleVo, bool needDyAdd = true)
        {
            // Returns a multiplier that AddExp applies to the level's per-tick exp, not an
            // absolute amount.
            float exp;
            if (roleVo.workType == 100)//卧底增加的修为
            {
                // workType 100 ignores every other bonus. With tfxltp[0] 20 and wodiExpPer 0.5,
                // the multiplier is 1.2 × 0.5 = 0.6.
                exp = (1 + roleVo.tfxltp[0] / 100f) * _configModel.wodiExpPer;
            }
            else
            {
                float lvAdd = 0;
                float tfAdd = 0;
                // Roles working in types 1 to 4 lose 0.4 from the base of 1.
                if (roleVo.workType == 1 || roleVo.workType == 2 || roleVo.workType == 3 || roleVo.workType == 4)
                {
                    lvAdd = 0.4f;
                }

                // jobXiulianAdd is indexed from zhiwei 3, so zhiwei 3 reads entry 0. Lower zhiwei
                // values add nothing.
                if (roleVo.zhiwei >= 3)
                {
                    tfAdd = _configModel.jobXiulianAdd[roleVo.zhiwei - 3];
                }

                float othertfAdd = _lotDrawModel.GetLotDrawDataDefaultZero(6, new int[] {70001});

                // Example: JLZ bonus 0, zhiwei 1, tfxltp[0] 20, workType 2 and no lot-draw bonus
                // give 1 + 0.2 − 0.4 = 0.8. With needDyAdd and dyExpAdd 50 that becomes 0.8 × 1.5
                // = 1.2.
                exp = 1 + _jlzModel.Currentexpadd + tfAdd + 0 + roleVo.tfxltp[0] / 100f - lvAdd  + othertfAdd;
                if (needDyAdd)
                {
                    exp *= ((float) roleVo.dyExpAdd) / 100 + 1;
                }

                // A negative total is replaced by 1, not 0. A total of exactly 0 stays 0.
                exp = exp < 0 ? 1 : exp;
            }

            return  exp;

        }

        /// <summary>
        /// 给角色加经验
        /// </summary>
        /// <param name="roleVo"></param>
        /// <param name="bOffLine"> 离线增加 </param>
        private void CalExp(RoleVO roleVo, bool bOffLine = false)
        {
            // Online: one tick at the full multiplier. Offline: the gap since lastTime is cut into
            // whole expUpTime ticks, each paid at OffLineExpPer of the online rate. The gap is
            // split at the end of the dyExpAdd window when that window closed during the time
            // away.
            float expAdd = 0;

            float offTime = _gameModel.CurrentServerTime - _gameModel.lastTime;

            if (!bOffLine)
            {
                expAdd = GetRoleExpAdd(roleVo);
                AddExp(roleVo, expAdd);
            }
            else
            {
                // surTime is how far the window's end lies past now. Zero or more means the window
                // covers the whole gap. A zero start or length means no window at all. In either
                // case one multiplier applies to the whole gap.
                int surTime = roleVo.expStartTime + roleVo.expAllTime - _gameModel.CurrentServerTime;
                if (roleVo.expStartTime == 0 || roleVo.expAllTime == 0 || surTime >= 0)
                {

                    Debug.Log(roleVo.name + " 离线经验加成 ##### 全程丹药加成 ---：" + $"开始：{TimeUtil.GetTime(roleVo.expStartTime)}，" +
                                            $"需要：{roleVo.expAllTime}，" +
                                            $"当前：{TimeUtil.GetTime(_gameModel.CurrentServerTime)}，" +
                                            $"离线：{TimeUtil.GetTime(_gameModel.lastTime)}");
                    // Whole missed ticks, truncated. A 3600 s gap with expUpTime 10 gives bei 360.
                    int bei = (int) (offTime / _configModel.expUpTime);
                    expAdd = GetRoleExpAdd(roleVo);

                    //离线按90%算，现阶段不做判断，全部假设为相对于在线增加少的效率。
                    expAdd *= _configModel.OffLineExpPer;
                    //更新最大境界
                    AddExp(roleVo, expAdd, bei);

                    Debug.Log(roleVo.name + " 离线经验加成 ##### 丹药加成，时间：" + (_gameModel.CurrentServerTime - _gameModel.lastTime) + ", 倍数：" + bei);
                }
                else
                {

                    Debug.Log(roleVo.name + " 离线经验加成 ##### 丹药加成 + 无丹药加成 ---：" + $"开始：{TimeUtil.GetTime(roleVo.expStartTime)}，需要：{roleVo.expAllTime}，" +
                                            $"当前：{TimeUtil.GetTime(_gameModel.CurrentServerTime)}，离线：{TimeUtil.GetTime(_gameModel.lastTime)}");
                    //先算有丹药的时间
                    int danyTime = roleVo.expStartTime + roleVo.expAllTime - _gameModel.lastTime;
                    // Only the part of the gap before the window closed gets the dyExpAdd factor.
                    // A window ending 600 s after lastTime, with expUpTime 10, gives 60 boosted
                    // ticks. If the window had already closed before lastTime, danyTime is
                    // negative, bei is 0 or less and no exp is added for this part.
                    int bei = (int) (danyTime / _configModel.expUpTime);
                    expAdd = GetRoleExpAdd(roleVo);
                    //离线按90%算，现阶段不做判断，全部假设为相对于在线增加少的效率。
                    expAdd *= _configModel.OffLineExpPer;
                    //更新最大境界
                    AddExp(roleVo, expAdd, bei);
                    Debug.Log($"{roleVo.name} 离线经验加成 ##### 丹药加成，" +
                                            $"时间：{danyTime}, " +
                                            $"倍数：{bei}");
                    //先算无丹药的时间
                    int offTime_wu = _gameModel.CurrentServerTime - roleVo.expStartTime - roleVo.expAllTime;
                    // The rest of the gap, from the window's end to now, is paid without the
                    // dyExpAdd factor, because needDyAdd is false.
                    int bei_wu = (int)(offTime_wu / _configModel.expUpTime);
                    expAdd = GetRoleExpAdd(roleVo, false);
                    //离线按90%算，现阶段不做判断，全部假设为相对于在线增加少的效率。
                    expAdd *= _configModel.OffLineExpPer;
                    //更新最大境界
                    AddExp(roleVo, expAdd, bei_wu);
                    Debug.Log($"{roleVo.name} 离线经验加成 ##### 无丹药加成，" +
                                            $"时间：{offTime_wu}, " +
                                            $"倍数：{bei_wu}");

                }
            }


        }

        /// <summary>
        /// 给角色添加经验
        /// </summary>
        public int AddExp(RoleVO roleVo, float expAdd = 1, int bei = 1)
        {

            // Adds the current level's per-tick exp × expAdd, bei times, and stops as soon as the
            // GetExpMax cap is reached. lv is not changed here; surplus exp stays on the role
            // until RoleLvUpAddData spends it. Example: per-tick 10, expAdd 1.2, start 40, cap
            // 300. Twenty-two passes reach 304, so exp becomes 300, expFull 1, and 260 is
            // returned.
            Debug.Log($"EXP-增加经验,name:{roleVo.name}, 经验加成:{expAdd}, 倍数:{bei}");
            
            float startExp = roleVo.exp;
            var workType = roleVo.workType;

            int expMax = GetExpMax(roleVo);
            float curExp = roleVo.exp;
            for (int j = 0; j < bei; j++)
            {

                // 计算经验
                // 用策划结算公式
                curExp += (_configModel.ExpVODic[roleVo.lv].exp*expAdd);
                
                if (curExp >= expMax)
                {
                    break;
                }
                // 如果经验超出，则直接跳出循环

            }

            

            // Hitting the cap sets exp to exactly the cap and sets expFull. AddExpJudge then stops
            // calling CalExp for this role until a level-up clears expFull.
            if (curExp >= expMax)
            {
                roleVo.exp = ((int) expMax).ToFloat();
                roleVo.expFull = 1;
            }
            else
            {
                roleVo.exp = curExp;
                roleVo.expFull = 0;
            }

            // Recomputes lvupType from the new exp; this also sends either the state-change or the
            // exp-change notice.
            SetRoleLvUpType(roleVo);
            
            // workType 100 roles level up automatically for as long as lvupType is 1.
            if (roleVo.workType == 100)
            {
                JudgeWodiAutoLvup(roleVo);
            }
            
            // 计算有用的经验
            int addExp = (int) (roleVo.exp - startExp);
            return addExp;
        }

        //当发生规模等符合升级条件的情况下， 设置升级状态
        private void SetRoleLvUpType(RoleVO roleVo)
        {
            // lvupType rules: 3 at roleMaxLv (which also sets expFull), 2 at a multiple of 10, 1
            // at any other level with enough exp, and 0 otherwise. Example: lv 20 with enough exp
            // gets 2, which JudgeWodiAutoLvup ignores, so it waits for WodiAutoTupoJudge. lv 23
            // gets 1.
            if (roleVo.exp >= _configModel.ExpVODic[roleVo.lv].all_exp)
            {
                if (roleVo.lv == _configModel.roleMaxLv)
                {
                    roleVo.lvupType = 3;
                    roleVo.expFull = 1;
                }
                else if (roleVo.lv % 10 == 0 )
                {
                    roleVo.lvupType = 2;
                }
                else
                {
                    roleVo.lvupType = 1;
                }
                NoticeRoleStateChange(roleVo);
            }
            else
            {
                roleVo.lvupType = 0;
                NoticeRoleExpChange(roleVo);
            }
            
        }
        
        // 包括等级最大值
        public int GetExpMax(RoleVO roleVo)
        {
            // Sums all_exp from the current level up to the next multiple of 10, inclusive, over
            // at most 3 levels, or 10 for workType 100. lv 18 sums 18, 19 and 20; lv 19 sums 19
            // and 20; lv 20 sums only 20. A workType 100 role at lv 11 sums 11 through 20.
            int all_exp = 0;
            int CeilingType = roleVo.workType == 100 ? 10 : 3;
            for (int i = 0; i < CeilingType; i++)
            {
                all_exp += _configModel.ExpVODic[roleVo.lv + i].all_exp;
                if ((roleVo.lv + i) % 10 == 0)
                {
                    break;
                }
            }

            return all_exp;
        }

        #endregion

        #region 体力的定时变化

        public void OffLineAddTili()
        {
            if (_gameModel.lastTime <= 0)
            {
                return;
            }

            // Whole tiliUpTime intervals since lastTime: a 1800 s gap with tiliUpTime 300 gives 6.
            // A gap shorter than one interval adds nothing.
            int bei = (int) ((_gameModel.serverTime - _gameModel.lastTime) / _configModel.tiliUpTime);
            if (bei > 0)
            {
                AddTiliJudge(bei);
            }
        }

        /// <summary>
        /// 增加体力
        /// </summary>
        /// <param name="bei"> 增加体力的倍数 </param>
        private void AddTiliJudge(int bei = 1)
        {
            // Same living and not-busy filter as for exp, except that workType 100 is excluded
            // too. Adds bei and clamps at maxTili: tili 95 with bei 10 and maxTili 100 ends at
            // 100. A role already at or above the maximum is left unchanged.
            int maxTili = _configModel.maxTili;
            foreach (RoleVO roleVo in _newRoleModel.DDRoles.Values)
            {
                if (roleVo.isDeath == -1 && roleVo.workType != 200 && roleVo.workType != 300 && roleVo.workType != 400&& roleVo.workType!= 100 && roleVo.workType != 600)
                {
                    if (roleVo.tili < maxTili)
                    {
                        roleVo.tili += bei;
                        roleVo.tili = Math.Min(roleVo.tili, maxTili);
                    }
                }
            }
        }

       

        #endregion
        
        #region 卧底相关
        
        private void JudgeWodiAutoLvup(RoleVO roleVo)
        {
            // Each RoleLvUp spends one level's all_exp and recomputes lvupType, so the recursion
            // stops once lvupType is no longer 1. A role holding exp for several ordinary levels
            // climbs them in one call. It stops at a multiple of 10 (type 2), at the maximum level
            // (type 3) or when exp runs short (type 0).
            if (roleVo.lvupType == 1)
            {
                RoleLvUp(roleVo);
                Debug.Log("wd----卧底自动升级，变成：【" + roleVo.lv + "】级。");
                // 再次判断，循环
                JudgeWodiAutoLvup(roleVo);
            }
        }
        
        /// <summary>
        ///卧底自动突破判定
        /// </summary>
        /// <param name="bOffLine"> 离线增加 </param>
        private void WodiAutoTupoJudge(bool bOffLine = false)
        {
            // Works in two phases across calls, for living workType 100 roles at lvupType 2 with
            // jj below 9. The first pass stamps wdStartCloseTime, but only while jj is below
            // CurMaxJJ. A later pass rolls the tupo once TupoVODic[jj].time × 60 has passed since
            // the stamp; a time of 2 gives 120.
            foreach (RoleVO roleVo in _newRoleModel.DDRoles.Values)
            {
                if (roleVo.isDeath == -1 && roleVo.workType == 100 && roleVo.lvupType == 2 && roleVo.jj < 9)
                {
                    // 计算突破需要分钟
                    int costMinutes = _configModel.TupoVODic[roleVo.jj].time * 60;
                    // 当前境界是新境界，且还没开始过时
                    if (roleVo.wdStartCloseTime <= 0 && roleVo.jj < CurMaxJJ)
                    {
                        roleVo.wdStartCloseTime = _gameModel.CurrentServerTime;
                        Debug.Log("wd----卧底开始闭关");
                    }
                    else if (roleVo.wdStartCloseTime > 0 &&
                             roleVo.wdStartCloseTime + costMinutes <=
                             _gameModel.serverTime)
                    {
                        // 已经开始过，且已经结束了
                        WodiAutoTupo(roleVo, bOffLine);
                    }
                }
                
            }
            
        }

        /**
         * 开始突破
         */
        private void WodiAutoTupo(RoleVO roleVo, bool bOffLine = false)
        {
            // Clears the closing stamp first, so the next judge can start a new cycle. Success
            // levels the role up once and tries a promotion. Failure removes 1 to 3 levels. Each
            // removed level leaves exp at exactly that level's all_exp, so the RoleLvUp that
            // follows climbs one back: lv 20 losing 3 reaches 17, then ends at 18.
            Debug.Log("wd----卧底开始突破----");
            roleVo.wdStartCloseTime = 0;
            if (IsTupoSucess(roleVo))
            {
                RoleLvUp(roleVo);
                WodiAutoZhiWeiUp(roleVo);
                Debug.Log("wd----卧底突破成功，变成：【" + roleVo.lv + "】级。");
            }
            else
            {
                // Integer Random.Range excludes its upper bound, so this gives 1, 2 or 3.
                int rdlvDown = Random.Range(1, 4); //降级随机数1到3

                for (int i = 0; i < rdlvDown; i++)
                {
                    RoleLvDownReduceData(roleVo);
                }

                Debug.Log("wd----卧底突破失败 降了【" + rdlvDown + "】级，变成：【" + roleVo.lv + "】级。");
                // 降级之后，然后执行自动晋升逻辑
                RoleLvUp(roleVo);
                Debug.Log("wd----卧底降级后执行自动升级逻辑");
            }
        }
        
        /**
        * 是否库突破成功
        */
        private bool IsTupoSucess(RoleVO roleVo)
        {
            // Success chance in percent: a base rolled from baseGLArr[0] to baseGLArr[1]
            // inclusive, reduced by tupoLowerGL percent, plus tfxltp[1] and a flat 5, then
            // rounded. Example: base 60, tupoLowerGL 25 and tfxltp[1] 10 give 45 + 10 + 5 = 60.
            // The 1–100 roll must be strictly below that, so 59 rolls out of 100 succeed.
            TupoVO tupoVo = _configModel.TupoVODic[roleVo.jj];

            int baGL = Random.Range(tupoVo.baseGLArr[0], tupoVo.baseGLArr[1]+1);
            int alGL = roleVo.tfxltp[1];
            int otGL = 5;
            int alGL1 = Mathf.RoundToInt(baGL * (100-roleVo.tupoLowerGL) / 100f + alGL + otGL);
            int rdNum = Random.Range(1, 101);

            Debug.Log($"wd----卧底突破-- 基础概率{baGL}，降低概率{roleVo.tupoLowerGL}，" +
                                    $"天赋加成{alGL}，另加的概率{otGL}，总概率{alGL1}，随机数{rdNum}");
            Debug.Log($"wd----卧底突破-- 突破概率：弟子基础概率*(1-突破概率降低总概率)+天赋加成+5%");
            if (rdNum < alGL1)
            {
                return true;
            }

            return false;
        }
        
        /**
         * 判断 卧底等级是否增加
         */
        void WodiZhiWeiUpJudge()
        {
            // Promotion catch-up for roles with wodiQianli 2 or 3 and a positive wdZWJudgeTime.
            // The time since the last judge is divided by that qianli's CD (wdZWJudgeCD1 for 2,
            // wdZWJudgeCD2 for 3), and one attempt is made per full CD. Example: 7000 elapsed with
            // a CD of 3000 gives 2 attempts and a remainder of 1000.
            foreach (RoleVO roleVo in _newRoleModel.DDRoles.Values)
            {
                if (roleVo.isDeath == -1 && roleVo.workType == 100 &&  roleVo.wdZWJudgeTime > 0)
                {
                    if (roleVo.wodiQianli==2 || roleVo.wodiQianli == 3)
                    {
                        // 间隔时间内一共还有多少
                        int leftTime = _gameModel.CurrentServerTime - roleVo.wdZWJudgeTime;
                        int wdZWJudgeCD = _configModel.wdZWJudgeCD1;
                        switch (roleVo.wodiQianli)
                        {
                            case 2:
                                wdZWJudgeCD = _configModel.wdZWJudgeCD1;
                                break;
                            case 3:
                                wdZWJudgeCD = _configModel.wdZWJudgeCD2;
                                break;
                        }
                        // 判断多少次
                        int times = leftTime / wdZWJudgeCD;

                        int remainTime = leftTime % wdZWJudgeCD;
                        bool updFlag = false;
                        // Stops at the first false, which means the position can no longer rise,
                        // so the remaining attempts are skipped.
                        for (int i = 0; i < times; i++)
                        {
                            updFlag = true;
                            if (!WodiAutoZhiWeiUp(roleVo))
                            {
                                break;
                            }
                        }

                        if (updFlag)
                        {
                            if (roleVo.wdZWJudgeTime > 0)
                            {
                                // Each attempt resets the stamp to now. Pulling it back by the
                                // remainder lets the unused part of the interval count: with a
                                // remainder of 1000 and a CD of 3000, the next attempt is due 2000
                                // later. A stamp set to 0 by reaching the cap stays 0.
                                roleVo.wdZWJudgeTime -= remainTime;
                            }
                        }
                    }
                    
                }
            }
        }

        /**
         * 计算是否升职
         */
        bool WodiAutoZhiWeiUp(RoleVO roleVo)
        {
            // Returns false only when no more attempts should be made. That is when wodiZhiwei is
            // 9 or not below jj, which also zeroes the stamp, or for qianli 1 with a negative
            // stamp. A qianli 1 role that fails its roll gets stamp -1 and never rolls again.
            // Qianli 2 and 3 roles that fail restart the interval and return true.
            Debug.Log($"卧底：{roleVo.name}, 卧底潜力：{roleVo.wodiQianli}, 卧底职位：{roleVo.wodiZhiwei}");
            
            if (roleVo.wodiZhiwei == 9 || roleVo.wodiZhiwei >= roleVo.jj)
            {
                roleVo.wdZWJudgeTime = 0;
                return false;
            }
            if (roleVo.wodiQianli == 1 && roleVo.wdZWJudgeTime < 0)
            {
                return false;
            }
            if (JudgeWdsz(roleVo))
            {
                roleVo.wodiZhiwei++;
                roleVo.wdZWJudgeTime = _gameModel.CurrentServerTime;
                Debug.Log(roleVo.name + ": -- 卧底职位提升 -- :" + roleVo.wodiZhiwei);

                // Looked up at call time and skipped when no AchievementService is registered
                // under that name.
                AchievementService achievementService =
                    (ILRuntimeMVCS.MVCSBaseData.serviceDic[AchievementService.NAME] as AchievementService);
                if (achievementService != null)
                {
                    achievementService.WodiZhiweiAchievement(roleVo);
                }
               
                return true;
            }
            if (roleVo.wodiQianli == 1)
            {
                roleVo.wdZWJudgeTime = -1;
                return false;
            }
            roleVo.wdZWJudgeTime = _gameModel.CurrentServerTime;
            return true;
        }

        //判断卧底升职
        public bool JudgeWdsz(RoleVO roleVo)
        {
            //目标等级
            int targetZhiwei = roleVo.wodiZhiwei + 1;
            //判断升职的位置概率
            int rate = (System.Math.Round((getWodiSZGl(targetZhiwei, roleVo.zizhi, roleVo.wodiQianli)*100), 0)).ToInt32();
            //随机数
            int randomNum = Random.Range(1, 10001);
            
            Debug.Log($"WD---卧底升职判定--name:{roleVo.name}, jj:{roleVo.jj}, zizhi:{roleVo.zizhi}, " +
                                    $"wodiQianli:{roleVo.wodiQianli}, wodiZhiwei:{roleVo.wodiZhiwei}, 晋升概率:{rate}, 随机数：{randomNum}");

            // The chance from getWodiSZGl is multiplied by 100 and rounded, giving a value out of
            // 10000. 12.34 becomes 1234 and succeeds on rolls up to 1234, which is 12.34% of the
            // time.
            if (randomNum <= rate)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //获取卧底升职的位置概率
        public float getWodiSZGl(int wodiSZZW, int zizhi, int wdQianli)
        {
            //wodiSZZW 卧底升职的职位   1——9
            //zizhi 资质
            //wdQianli 潜力
            
            WodiZhiweiVO wz = null;
            // Linear search for the first entry whose zhiwei matches; the dictionary keys are not
            // used. A position outside 1 to 9, or no match, returns 0, which makes JudgeWdsz fail
            // because the roll is always at least 1.
            foreach (WodiZhiweiVO item in _configModel.WodiZhiweiVODic.Values)
            {
                if (item.zhiwei == wodiSZZW)
                {
                    wz = item;
                    break;
                }
            }

            if (wodiSZZW <= 0 || wodiSZZW > 9 || wz == null)
            {
                Debug.Log("WD---卧底升职的概率  获取异常！！ --- 卧底升职的职位 = " + wodiSZZW);
                return 0;
            }

            float gl = 0f;

            // Picks the column for the zizhi and qianli pair. Pairs not listed here, such as zizhi
            // 1 with qianli 3, zizhi 5 with qianli 1, or any other zizhi, leave the chance at 0.
            if (zizhi == 1 && wdQianli == 1)
            {
                gl = wz.N_1;
            }
            else if (zizhi == 1 && wdQianli == 2)
            {
                gl = wz.N_2;
            }
            else if (zizhi == 2 && wdQianli == 1)
            {
                gl = wz.R_1;
            }
            else if (zizhi == 2 && wdQianli == 2)
            {
                gl = wz.R_2;
            }
            else if (zizhi == 2 && wdQianli == 3)
            {
                gl = wz.R_3;
            }
            else if (zizhi == 3 && wdQianli == 1)
            {
                gl = wz.SR_1;
            }
            else if (zizhi == 3 && wdQianli == 2)
            {
                gl = wz.SR_2;
            }
            else if (zizhi == 3 && wdQianli == 3)
            {
                gl = wz.SR_3;
            }
            else if (zizhi == 4 && wdQianli == 1)
            {
                gl = wz.SSR_1;
            }
            else if (zizhi == 4 && wdQianli == 2)
            {
                gl = wz.SSR_2;
            }
            else if (zizhi == 4 && wdQianli == 3)
            {
                gl = wz.SSR_3;
            }
            else if (zizhi == 5 && wdQianli == 2)
            {
                gl = wz.SP_2;
            }
            else if (zizhi == 5 && wdQianli == 3)
            {
                gl = wz.SP_3;
            }

            Debug.Log("WD---获取卧底升职的概率 --- 卧底升职的职位 = " + wodiSZZW + ", zizhi = " + zizhi + ", wdQianli = " + wdQianli + ", gl = " + gl);

            return gl;
        }

        #endregion

        #region 卡定时器相关执行的属性变化

        /// <summary>
        /// 定时检测的属性变化
        /// </summary>
        private void CheckRoleStatus()
        {
            // Runs on every gameUpdate batch for each DDRoles entry. It first expires the dyExpAdd
            // window. Then either isDeath 1 moves to 2 after dieForeverCDTime, or the remaining
            // timers are checked. A reviving role that finishes skips the rest for this pass. The
            // later timers are checked in else-if chains, so at most one of their branches fires
            // per role per pass.
            foreach (RoleVO roleVO in _newRoleModel.DDRoles.Values)
            {
                // Clearing the window also zeroes dyExpAdd, so GetRoleExpAdd stops applying the
                // multiplier from the next tick on.
                if (roleVO.expAllTime != 0 && roleVO.expStartTime != 0 &&
                    roleVO.expAllTime + roleVO.expStartTime <= _gameModel.serverTime)
                {
                    //清算一次后，将数据重置
                    roleVO.expAllTime = 0;
                    roleVO.expStartTime = 0;
                    roleVO.dyExpAdd = 0;
                }

                // Needs both isDeath 1 and a nonzero startDieForeverCdTime. A dead role without
                // that stamp stays at 1 and goes on to the other checks in the else branch.
                if (roleVO.isDeath == 1 && roleVO.startDieForeverCdTime != 0 &&
                    roleVO.startDieForeverCdTime + _configModel.dieForeverCDTime <= _gameModel.serverTime)
                {
                    roleVO.isDeath = 2;
                    dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20084);
                    dispatchEvent(GlobalEvent.DD_ROLE_STATE_CHANGE, roleVO);
                    dispatchEvent(GlobalEvent.DD_ROLE_STATE_CHANGE, roleVO);
                }
                else
                {
                    if (roleVO.isDeath == 0 && roleVO.reLifeTime != 0 && roleVO.reLifeNeedTime != 0)
                    {
                        //销毁一次后，将数据重置
                        if (roleVO.reLifeTime + roleVO.reLifeNeedTime <= _gameModel.serverTime ||
                            (roleVO.endRelifeTime != 0 && roleVO.endRelifeTime <= _gameModel.CurrentServerTime))
                        {
                            roleVO.isDeath = -1;
                            roleVO.deathTime = 0;
                            roleVO.reLifeTime = 0;
                            roleVO.reLifeNeedTime = 0;
                            roleVO.endRelifeTime = 0;
                            roleVO.startDieForeverCdTime = 0;
                            dispatchEvent(GlobalEvent.DD_ROLE_STATE_CHANGE, roleVO);
                            continue;
                        }
                    }

                    // From here one else-if chain runs: renming expiry, then the end of workType
                    // 300's yunyou, then the yunyou cooldown, then closing. Only the first branch
                    // that matches fires in a pass.
                    if (roleVO.renmingTime != 0 && roleVO.renmingNeedTime != 0 &&
                        (roleVO.renmingTime + roleVO.renmingNeedTime <= _gameModel.serverTime))
                    {
                        roleVO.renmingTime = 0;
                        roleVO.renmingNeedTime = 0;
                    }
                    else if (roleVO.workType == 300 && roleVO.yunYouStartTime != 0 && roleVO.yunYouNeedTime != 0 &&
                             roleVO.yunYouStartTime + roleVO.yunYouNeedTime <= _gameModel.serverTime)
                    {
                        YunYouEndJudge param = new YunYouEndJudge() { roleVo = roleVO, IsShrinkTime = false };
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                            new CreatObjVO("ui/dadian/DDYunYouEndUI", uiCanvas.transform,
                                DDYunYouEndUIView.NAME, param, false));
                    }
                    else if (roleVO.yunYouEndTime != 0 && roleVO.yunYouEndTime + _configModel.yunYouCountdown <= _gameModel.serverTime)
                    {
                        roleVO.yunYouEndTime = 0;
                        dispatchEvent(GlobalEvent.YUNYOU_CD_END, roleVO);
                    }
                    else if (roleVO.startClosedTime != 0 && roleVO.closedEndTime <= _gameModel.serverTime)
                    {
                        dispatchEvent(GlobalEvent.DD_ROLE_STATE_CHANGE, roleVO);
                        dispatchEvent(GlobalEvent.JLZ_TIAOXI_END, roleVO);
                    }
                    else
                    {
                        // Runs only when none of the chain above matched. The events for a
                        // finished workType 600 task fire before workType is reset to 0, so
                        // listeners still see 600. Below, the operation cooldown, the role
                        // cooldown and the kouya timeout share another else-if chain.
                        if (roleVO.workType == 600 && roleVO.weipaiStartTime != 0 && roleVO.weipaiNeedTime != 0 &&
                            roleVO.weipaiStartTime + roleVO.weipaiNeedTime <=
                            _gameModel.CurrentServerTime)
                        {
                            dispatchEvent(GlobalEvent.RENWU_WEIPAI_STATUS_CHANGE, roleVO);
                            dispatchEvent(GlobalEvent.DD_ROLE_STATE_CHANGE, roleVO);
                            roleVO.workType = 0;
                            roleVO.workChildType = 0;
                        }

                        //卧底弟子出现CD
                        if (roleVO.workType == 100 && roleVO.wodiCaoZuoTime != 0 && roleVO.wodiCaoZuoCD != 0 &&
                            roleVO.wodiCaoZuoTime + roleVO.wodiCaoZuoCD * 3600 <= _gameModel.serverTime)
                        {
                            roleVO.wodiCaoZuoTime = 0;
                            roleVO.wodiCaoZuoCD = 0;
                            dispatchEvent(GlobalEvent.WODI_OPCD_END, roleVO);
                        }
                        //角色卧底CD结束
                        else if (roleVO.roleWodiEndTime != 0 &&
                                 roleVO.roleWodiEndTime + _configModel.roleWodiCD <= _gameModel.serverTime)
                        {
                            roleVO.roleWodiEndTime = 0;
                            dispatchEvent(GlobalEvent.WODI_ROLE_CD_END, roleVO);
                        }
                        else if (roleVO.workType == 400 && roleVO.kouyaTime != 0 &&
                                 roleVO.kouyaTime + _configModel.kouyaDieCDTime <= _gameModel.serverTime)
                        {
                            //扣押后然后死掉
                            roleVO.isDeath = 1;
                            // A workType 400 role becomes isDeath 1 once kouyaDieCDTime has
                            // passed. The later step to isDeath 2 also needs a nonzero
                            // startDieForeverCdTime.
                            dispatchEvent(GlobalEvent.DD_ROLE_STATE_CHANGE, roleVO);
                        }
                    }
                }
            }
        }

        #endregion

        #region 系统提示属性修改异常

        void CheckAndJuBao()
        {
            if (_gameModel.isJubao)
            {
                // 如果当前已经检测到过非法操作，则不再进行属性检测，也不再进行举报
                return;
            }
        }

        /// <summary>
        /// Builds the highest total growth over levels 0 to 99 for a template. Index 0 and every
        /// non-multiple of 10 add maxGrowRoleDataVOArr[i / 10]; each multiple of 10 from 10 up adds
        /// maxDJGrowRoleDataVOArr[i / 10 − 1]. So 91 ordinary and 9 DJ steps count, reading 10 and
        /// 9 array entries. Only tipo, gengu, speed and shenshi are summed.
        /// </summary>
        private void setRoleMaxData(int roleID)
        {
            RoleVO rvo = _configModel.RoleVoDic[roleID];

            BaseRoleDataVO data = new BaseRoleDataVO();
            data.tipo = 0;
            data.gengu = 0;
            data.speed = 0;
            data.shenshi = 0;
            data.jiyuan = 0;
            data.meili = 0;
            data.gjg = 0;
            data.yaoyuan = 0;
            data.alchemy = 0;
            data.casting = 0;

            BaseRoleDataVO[] maxGrowRoleDataVOArr = rvo.maxGrowRoleDataVOArr;
            BaseRoleDataVO[] maxDJGrowRoleDataVOArr = rvo.maxDJGrowRoleDataVOArr;

            for (int i = 0; i < 100; i++)
            {
                if (i % 10 == 0 && i != 0)
                {
                    data.tipo += maxDJGrowRoleDataVOArr[i / 10 - 1].tipo;
                    data.gengu += maxDJGrowRoleDataVOArr[i / 10 - 1].gengu;
                    data.speed += maxDJGrowRoleDataVOArr[i / 10 - 1].speed;
                    data.shenshi += maxDJGrowRoleDataVOArr[i / 10 - 1].shenshi;
                }
                else
                {
                    data.tipo += maxGrowRoleDataVOArr[i / 10].tipo;
                    data.gengu += maxGrowRoleDataVOArr[i / 10].gengu;
                    data.speed += maxGrowRoleDataVOArr[i / 10].speed;
                    data.shenshi += maxGrowRoleDataVOArr[i / 10].shenshi;
                }
            }

            // 赋值
            maxRoleData[roleID] = data;
        }

        /// <summary>
        /// Growth ceilings keyed by roleDataId, filled on first use by checkRoleData.
        /// </summary>
        public Dictionary<int, BaseRoleDataVO> maxRoleData = new Dictionary<int, BaseRoleDataVO>();

        private void checkRoleData(RoleVO roleVo)
        {
            Dictionary<string, int> dic = new Dictionary<string, int>();
            BaseRoleDataVO bvo = roleVo.baseRoleDataVO;

            // Returns early while RoleVoDic is empty, before setRoleMaxData would read a template
            // from it.
            if (_configModel.RoleVoDic.Count == 0) return;

            if (!maxRoleData.ContainsKey(roleVo.roleDataId))
            {
                setRoleMaxData(roleVo.roleDataId);
            }


            // A stat counts as over the limit when it exceeds the template's maxBaseRoleDataVO
            // plus the cached growth ceiling.
            if (bvo.tipo > roleVo.maxBaseRoleDataVO.tipo + maxRoleData[roleVo.roleDataId].tipo)
            {
                dic["tipo"] = bvo.tipo;
            }

            if (bvo.gengu > roleVo.maxBaseRoleDataVO.gengu + maxRoleData[roleVo.roleDataId].gengu)
            {
                dic["gengu"] = bvo.gengu;
            }

            if (bvo.speed > roleVo.maxBaseRoleDataVO.speed + maxRoleData[roleVo.roleDataId].speed)
            {
                dic["speed"] = bvo.speed;
            }

            if (bvo.shenshi > roleVo.maxBaseRoleDataVO.shenshi + maxRoleData[roleVo.roleDataId].shenshi)
            {
                dic["shenshi"] = bvo.shenshi;
            }


            // Any stat over the limit sets isJubao and builds a report of type 2. Its memo is the
            // role name followed by " key:value " pairs: a role A with tipo 500 gives "A tipo:500
            // ".
            if (dic.Count != 0)
            {
                _gameModel.isJubao = true;

                string str = "";
                string name = roleVo.name;
                foreach (var keyVo in dic)
                {
                    string s = " {0}:{1} ";
                    s = string.Format(s, keyVo.Key, keyVo.Value);
                    str += s;
                }

                str = name + str;
                Debug.Log("角色属性异常------" + str);
                Packet packet = new Packet
                {
                    Command = Command.CmdCheatReport
                };
                byte[] bytes = new CheatReport
                {
                    Type = 2,
                    Memo = str
                }.ToByteArray();

                packet.Body = ByteString.CopyFrom(bytes);
                packet.ToByteArray();
            }

        }

        #endregion
        
        #region 增加弟子相关

        public void AddDiZi(List<RoleVO> roleVos)
        {
            // New roles are sent right away in one request with flag 1, not through the timed
            // queues. Their ids are not added to SaveDbIdList, so a failed reply retries only what
            // those queues hold.
            ReqSaveDiZiDetail reqSaveDiZiDetail = new ReqSaveDiZiDetail();
            
            foreach (var role in roleVos)
            {
                // A role without a DBId gets guid, and that id is copied onto its baseRoleDataVO.
                // A role that already has one is logged but still sent and classified.
                if (string.IsNullOrEmpty(role.DBId))
                {
                    role.DBId = guid;
                    role.baseRoleDataVO.DBId = role.DBId;
                }
                else
                {
                    Debug.LogError("新增弟子 异常，已经存在 dbid！！！name：" + role.name);
                }
                
                // 添加到保存队列，用于保存至服务器
                DiZiDetail diZiDetail = RoleVoToDiZiDetail(role, 1);
                
                reqSaveDiZiDetail.DiziList.Add(diZiDetail);
                
                // RoleClassify runs after the detail entry is built, so the entry reflects the
                // role as it was passed in.
                _newRoleModel.RoleClassify(role);
            }

            _webSocketService.SendMsg(Command.CmdSaveDiziDetail, reqSaveDiZiDetail);

        }

        public void DelWXGRoles()
        {
            // Keys are copied first because DeleteRoles removes entries from WXGRoles, and a
            // Dictionary cannot be changed while it is being enumerated.
            List<string> list = new List<string>();
            foreach (var vo in _newRoleModel.WXGRoles)
            {
                list.Add(vo.Key);
            }

            Debug.Log(string.Format("删除闻贤阁弟子数量：{0}", list.Count));
            DeleteRoles(list, 1);
        }

        public void DelDDRoles()
        {
            // Copied for the same reason as in DelWXGRoles; roleType 0 targets DDRoles.
            List<string> list = new List<string>();
            foreach (var vo in _newRoleModel.DDRoles)
            {
                list.Add(vo.Key);
            }

            Debug.Log(string.Format("删除大殿弟子数量：{0}", list.Count));
            DeleteRoles(list, 0);
        }

        /// <summary>
        /// 批量删除弟子
        /// </summary>
        /// <param name="dbIds">数据库ID列表</param>
        /// <param name="roleType">修士类型 大殿，闻贤阁，等</param>
        public void DeleteRoles(List<string> dbIds, int roleType)
        {
            // roleType 0 means DDRoles, 1 means WXGRoles and 2 means MPRoles; any other value
            // skips every id. Each role found moves from its map into WaitDelRoles, and missing
            // ids are logged. One delete request then goes out with everything queued.
            Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@ 删除弟子 @@@@@@@@@@@@@@@@@@@@@@@@，" + $"弟子类型：【{roleType}】，" + $"{string.Join(",",dbIds)}");

            foreach (var dbid in dbIds)
            {
                switch (roleType)
                {
                    case 0:
                        if (_newRoleModel.DDRoles.ContainsKey(dbid))
                        {
                            WaitDelRoles.Add(dbid, _newRoleModel.DDRoles[dbid]);
                            _newRoleModel.DDRoles.Remove(dbid);
                        }
                        else
                        {
                            Debug.LogError($"找不到要删除的 大殿 弟子 ！dbId：{dbid}");
                        }

                        break;
                    case 1:
                        if (_newRoleModel.WXGRoles.ContainsKey(dbid))
                        {
                            WaitDelRoles.Add(dbid, _newRoleModel.WXGRoles[dbid]);
                            _newRoleModel.WXGRoles.Remove(dbid);
                        }
                        else
                        {
                            Debug.LogError($"找不到要删除的 闻贤阁 弟子 ！dbId：{dbid}");
                        }

                        break;
                    case 2:
                        if (_newRoleModel.MPRoles.ContainsKey(dbid))
                        {
                            WaitDelRoles.Add(dbid, _newRoleModel.MPRoles[dbid]);
                            _newRoleModel.MPRoles.Remove(dbid);
                        }
                        else
                        {
                            Debug.LogError($"找不到要删除的 门派 弟子 ！dbId：{dbid}");
                        }

                        break;
                }
            }

            DelDiZiAction(null);
        }

        #endregion


        #region 大殿相关

        /// <summary>
        /// 归入大殿 招募弟子
        /// </summary>
        public void ZhaoMuDiZi(RoleVO roleVo)
        {
            // The role is added to DDRoles before it is removed from WXGRoles. If its DBId is
            // already in DDRoles, Dictionary.Add throws and the role stays in WXGRoles.
            roleVo.inZMDZ = 0;
            roleVo.inZMDZPos = 0;
            _newRoleModel.DDRoles.Add(roleVo.DBId, roleVo);

            _newRoleModel.WXGRoles.Remove(roleVo.DBId);
        }

        /// <summary>
        /// 归入大殿 恰饭
        /// </summary>
        /// <param name="roleVo">角色</param>
        public void CeFanDiZi(RoleVO roleVo)
        {
            // Clears workType and menPaiId, sets zhiwei to -1 and inZMDZ to 0, then moves the role
            // from MPRoles to DDRoles. The add comes first, so a duplicate id throws before the
            // remove.
            roleVo.workType = 0;
            roleVo.menPaiId = 0;
            roleVo.zhiwei = -1;
            roleVo.inZMDZ = 0;
            _newRoleModel.DDRoles.Add(roleVo.DBId, roleVo);

            _newRoleModel.MPRoles.Remove(roleVo.DBId);
        }

        /// <summary>
        /// 归入大殿 叛变
        /// </summary>
        /// <param name="roleVo">角色</param>
        public void PanBianDiZi(RoleVO roleVo, int panBianMpId)
        {
            // The reverse move, from DDRoles to MPRoles, with workType 500, inZMDZ 2 and the given
            // menPaiId.
            roleVo.workType = 500;
            roleVo.inZMDZ = 2;
            roleVo.menPaiId = panBianMpId;
            _newRoleModel.MPRoles.Add(roleVo.DBId, roleVo);
            _newRoleModel.DDRoles.Remove(roleVo.DBId);
        }

        #endregion

        #region 装备相关

        /// <summary>
        /// 穿装备
        /// </summary>
        /// <param name="roleVo">要穿装备的弟子</param>
        /// <param name="itemVo"></param>
        public void EquipItem(RoleVO roleVo, ItemVO itemVo)
        {
            // The slot comes from ItemTypeToEquipType; -1 leaves everything unchanged.
            int equipType = ItemTypeToEquipType(itemVo);
            if (equipType == -1)
            {
                return;
            }

            // 脱下旧装备
            if (!string.IsNullOrEmpty(roleVo.ZbFbArr[equipType]))
            {
                // The item leaving the slot gets Owner "-10000", the same value RemoveRoleEquip
                // writes. It must be a key in AllItemVos, or the indexer throws.
                _newItemModel.AllItemVos[roleVo.ZbFbArr[equipType]].Owner = "-10000";             
            }
            // 穿上新装备
            roleVo.ZbFbArr[equipType] = itemVo.DBId;                       
            itemVo.Owner = roleVo.DBId;
            
            // DetailChange and initFightData run after the swap, so both see the new slot.
            roleVo.DetailChange();

            roleVo.initFightData();
        }

        /// <summary>
        /// 卸下装备
        /// </summary>
        /// <param name="roleVo">要卸下装备的弟子</param>
        /// <param name="itemVo"></param>
        public void RemoveRoleEquip(RoleVO roleVo, ItemVO itemVo)
        {
            // Clears the slot only when the equipped item's DBId matches itemVo. A different item
            // or an empty slot logs an error and changes nothing. Unlike EquipItem, a successful
            // removal also refreshes the equipment red points.
            int equipType = ItemTypeToEquipType(itemVo);
            if (equipType == -1)
            {
                return;
            }

            if (!string.IsNullOrEmpty(roleVo.ZbFbArr[equipType]))
            {
                ItemVO roleEquipedItemVo = _newItemModel.AllItemVos[roleVo.ZbFbArr[equipType]];

                if (roleEquipedItemVo.DBId == itemVo.DBId)
                {
                    roleEquipedItemVo.Owner = "-10000";
                    roleVo.ZbFbArr[equipType] = "";
                    roleVo.DetailChange();
                    _redPointService.RefreshRedPointEquip();
                    dispatchEvent(GlobalEvent.REFRESH_RED_POINT_ROLE_DETAIL);
                    roleVo.initFightData();
                }
                else
                {
                    Debug.LogError("卸下装备失败，穿着的装备 和 要卸下的装备，不是同一个装备！请检查！！");
                }
            }
            else
            {
                Debug.LogError($"卸下装备失败，弟子未穿戴该装备：【{itemVo.name}】,【{itemVo.DBId}】！");
            }
        }

        /// <summary>
        /// 道具类型转装备类型
        /// </summary>
        /// <param name="itemVo"></param>
        /// <returns></returns>
        public int ItemTypeToEquipType(ItemVO itemVo)
        {
            // Types 201 to 230 share slot 0; 231, 241, 261 and 500 map to slots 1 to 4. Any other
            // type logs and returns -1, which both callers treat as a no-op.
            int i;
            if (itemVo.type >= 201 && itemVo.type <= 230)
            {
                i = 0;
            }
            else if (itemVo.type == 231)
            {
                i = 1;
            }
            else if (itemVo.type == 241)
            {
                i = 2;
            }
            else if (itemVo.type == 261)
            {
                i = 3;
            }
            else if (itemVo.type == 500)
            {
                i = 4;
            }
            else
            {
                i = -1;
                Debug.LogError(" 未知的道具类型！" + $"道具名称:{itemVo.name}，type: {itemVo.type}，dbId: {itemVo.DBId}, ");
            }

            return i;
        }

       

        public ItemVO GetRoleEquipByType(RoleVO roleVo, int type)
        {
            // Here the argument values 1, 2, 3, 5 and 500 map to slots 0 to 4. This differs from
            // ItemTypeToEquipType's item types. Type 4, any other value or an empty slot returns
            // null.
            switch (type)
            {
                case 1:
                    if (!string.IsNullOrEmpty(roleVo.ZbFbArr[0]))
                    {
                        return _newItemModel.AllItemVos[roleVo.ZbFbArr[0]];
                    }

                    break;
                case 2:
                    if (!string.IsNullOrEmpty(roleVo.ZbFbArr[1]))
                    {
                        return _newItemModel.AllItemVos[roleVo.ZbFbArr[1]];
                    }

                    break;
                case 3:
                    if (!string.IsNullOrEmpty(roleVo.ZbFbArr[2]))
                    {
                        return _newItemModel.AllItemVos[roleVo.ZbFbArr[2]];
                    }

                    break;
                case 5:
                    if (!string.IsNullOrEmpty(roleVo.ZbFbArr[3]))
                    {
                        return _newItemModel.AllItemVos[roleVo.ZbFbArr[3]];
                    }

                    break;
                case 500:
                    if (!string.IsNullOrEmpty(roleVo.ZbFbArr[4]))
                    {
                        return _newItemModel.AllItemVos[roleVo.ZbFbArr[4]];
                    }

                    break;
            }

            return null;
        }
        
        
        /// <summary>
        /// 修仙弟子 装备等级 -1代表没装备
        /// </summary>
        public int[] GetRoleEquipLv(RoleVO roleVo)
        {
            // Six levels, one per index of ZbFbArrModify. Empty ids and ids missing from
            // EquipItemVos stay at -1.
            int[] array = new int[] {-1,-1,-1,-1,-1,-1};
            
            for (var index = 0; index < roleVo.ZbFbArrModify.Length; index++)
            {
                var dbId = roleVo.ZbFbArrModify[index];
                if (!string.IsNullOrWhiteSpace(dbId))
                {
                    if (_newItemModel.EquipItemVos.ContainsKey(dbId))
                    {
                        var _itemVO = _newItemModel.EquipItemVos[dbId];
                        array[index] = _itemVO.lv;
                    }
                    else
                    {
                        DebugTest.Error("未找到此装备,dbId:" + dbId);
                    }
                }
            }
            
            return array;
        }
        #endregion

        #region 杂项 5

        /// <summary>
        /// 根据境界创建一个不重名弟子
        /// </summary>
        /// <param name="jj">境界</param>
        /// <param name="mbid"></param>
        /// <returns></returns>
        public RoleVO CreatAdvRole(int jj, int mbid)
        {
            //随机找定义表里的弟子
            int[] list = new int[]
            {
                1112, 1116, 1120, 1126, 1133, 1141, 1151, 1163, 1176, 1189
            };
            // list[jj] picks one of ten template ids, so jj has to be 0 to 9. The random 1–10
            // value is passed as roleId. Because it is below 1000, isYC comes from roleAtTypeDic.
            // mon_name is then replaced by the generated name.
            int maleFemaleRate = UnityEngine.Random.Range(1, 11);

            RoleVO roleVO = CreatNewRoleVo(list[jj], maleFemaleRate);
            roleVO.mon_name = roleVO.name;
            return roleVO;
        }
        
        /// <summary>
        /// 创建新的弟子
        /// </summary>
        /// <param name="id">弟子定义表的id</param>
        /// <param name="roleId">弟子形象 具体人物的id</param>
        /// <param name="tfid">天赋ID</param>
        /// <returns></returns>
        public RoleVO CreatNewRoleVo(int id, int roleId, int tfid = -1)
        {
            // Copies fixed data from the RoleVoDic[id] template and randomises sex, tfid, name,
            // wodiQianli and base stats. roleId above 1000 takes isYC from the template; any other
            // roleId reads roleAtTypeDic with roleId as the key.
            ConfigModel configModel = (ConfigModel)getModel(ConfigModel.NAME);

            RoleVO roleVo = new RoleVO();
            RoleVO tempVO = configModel.RoleVoDic[id];

            roleVo.roleId = roleId;
            roleVo.roleDataId = id;
            
            if (roleId > 1000)
            {
                roleVo.lv = roleVo.mon_lv;
                roleVo.isYC = tempVO.isYC;
            }
            else
            {
                roleVo.isYC = configModel.roleAtTypeDic[roleId];
            }
            roleVo.moneyType = configModel.RoleVoDic[id].moneyType;
            roleVo.money = configModel.RoleVoDic[id].money;
            // Drawn from {0, 1, 1}: 0 in one case out of three, 1 in two.
            int[] array = new int[] {0, 1, 1};
            int index2 = Random.Range(0, array.Length);
            roleVo.sex = array[index2];
            // tfid −1 means a random talent from 1 to 27. Any other value is used as given.
            roleVo.tfid = tfid == -1 ? Random.Range(1, 28) : tfid;
            roleVo.zizhi = tempVO.zizhi;
            roleVo.optuon = 1;
            roleVo.actType = tempVO.actType;
            roleVo._height = tempVO._height;

            //生成卧底潜力
            roleVo.wodiQianli = GetWodiQianli(roleVo.zizhi);

            roleVo.name = "";

            int num9 = Random.Range(0, configModel.surnameArr.Length);
            roleVo.name += configModel.surnameArr[num9];

            int[] array2 = new int[]
            {
                1, 2, 2
            };
            // The name is a surname plus one given-name part with chance 1/3, or two parts with
            // chance 2/3. The parts come from the male list for sex 0 and the female list
            // otherwise.
            int num10 = Random.Range(0, array2.Length);
            if (roleVo.sex == 0)
            {
                int num11 = Random.Range(1, configModel.maxManPicNum + 1);
                for (int j = 0; j < array2[num10]; j++)
                {
                    int num12 = Random.Range(0, configModel.name_manArr.Length);
                    roleVo.name += configModel.name_manArr[num12];
                }
            }
            else
            {
                int num13 = Random.Range(1, configModel.maxWomanPicNum + 1);
                for (int l = 0; l < array2[num10]; l++)
                {
                    int num14 = Random.Range(0, configModel.name_womanArr.Length);
                    roleVo.name += configModel.name_womanArr[num14];
                }
            }


            // These arrays and VOs are shared references to the template's objects, so changing
            // them on this role also changes the template.
            roleVo.minBaseRoleDataVO = tempVO.minBaseRoleDataVO;
            roleVo.maxBaseRoleDataVO = tempVO.maxBaseRoleDataVO;
            roleVo.minGrowRoleDataVOArr = tempVO.minGrowRoleDataVOArr;
            roleVo.maxGrowRoleDataVOArr = tempVO.maxGrowRoleDataVOArr;
            roleVo.minDJGrowRoleDataVOArr = tempVO.minDJGrowRoleDataVOArr;
            roleVo.maxDJGrowRoleDataVOArr = tempVO.maxDJGrowRoleDataVOArr;

            // Must come after the min and max VOs are copied, because RandomRoleFightData draws
            // between them.
            roleVo.baseRoleDataVO = RandomRoleFightData(roleVo);
            roleVo.typeid = tempVO.typeid;
            roleVo.atType = tempVO.atType;


            roleVo.mon_name = tempVO.mon_name;
            roleVo.mon_tf = tempVO.mon_tf;
            roleVo.mon_gt = tempVO.mon_gt;
            roleVo.mon_gtlv = tempVO.mon_gtlv;

            roleVo.mon_gfids = tempVO.mon_gfids;
            roleVo.mon_gflv = tempVO.mon_gflv;
            roleVo.mon_hp = tempVO.mon_hp;
            roleVo.mon_at = tempVO.mon_at;
            roleVo.mon_speed = tempVO.mon_speed;

            if (tempVO.mon_jy == 100)
            {
                // A template mon_jy of 100 means a random value from 1 to 99, since the upper
                // bound is exclusive.
                int mon_jy0 = Random.Range(1, 100);
                roleVo.mon_jy = mon_jy0;
            }
            else
            {
                roleVo.mon_jy = tempVO.mon_jy;
            }


            roleVo.mon_mz = tempVO.mon_mz;
            roleVo.mon_wf = tempVO.mon_wf;
            roleVo.mon_ff = tempVO.mon_ff;
            roleVo.mon_bj = tempVO.mon_bj;
            roleVo.mon_sb = tempVO.mon_sb;
            roleVo.mon_rx = tempVO.mon_rx;
            roleVo.mon_xx = tempVO.mon_xx;
            roleVo.mon_hf = tempVO.mon_hf;
            roleVo.mon_js = tempVO.mon_js;
            roleVo.mon_lj = tempVO.mon_lj;
            roleVo.mon_fj = tempVO.mon_fj;
            roleVo.mon_fs = tempVO.mon_fs;
            roleVo.mon_dz = tempVO.mon_dz;
            roleVo.mon_xtgj = tempVO.mon_xtgj;
            roleVo.mon_bjhurt = tempVO.mon_bjhurt;
            roleVo.mon_addhurt = tempVO.mon_addhurt;
            roleVo.mon_subhurt = tempVO.mon_subhurt;

            roleVo.mon_lv = tempVO.mon_lv;
            roleVo.mon_type = tempVO.mon_type;

            // typeid 1 gets the prefix r_ and typeid 2 gets n_; any other typeid gets an empty
            // pic.
            if (roleVo.typeid == 1)
            {
                roleVo.pic = "r_" + roleId;
            }
            else if (roleVo.typeid == 2)
            {
                roleVo.pic = "n_" + roleId;
            }
            else
            {
                roleVo.pic = "";
            }


            roleVo.fightTempDataVO.roleVO = roleVo;

            return roleVo;
        }

        /// <summary>
        /// 随机角色的最大属性
        /// </summary>
        public BaseRoleDataVO RandomRoleFightData(RoleVO roleVo)
        {
            // roleId 1000 or above gets an all-default BaseRoleDataVO. Otherwise tipo, gengu,
            // shenshi and speed are uniform between the template's min and max, both inclusive.
            // jiyuan uses the number getListNum returns from jyNumList[zizhi − 1] as a tens
            // bucket: bucket 4 gives 41 to 50.
            ConfigModel configModel = (ConfigModel)getModel(ConfigModel.NAME);
            BaseRoleDataVO baseRoleDataVO = new BaseRoleDataVO();

            if (roleVo.roleId >= 1000)
            {
                return baseRoleDataVO;
            }

            baseRoleDataVO.tipo = Random.Range(roleVo.minBaseRoleDataVO.tipo, roleVo.maxBaseRoleDataVO.tipo + 1);
            baseRoleDataVO.gengu = Random.Range(roleVo.minBaseRoleDataVO.gengu, roleVo.maxBaseRoleDataVO.gengu + 1);
            baseRoleDataVO.shenshi = Random.Range(roleVo.minBaseRoleDataVO.shenshi, roleVo.maxBaseRoleDataVO.shenshi + 1);
            baseRoleDataVO.speed = Random.Range(roleVo.minBaseRoleDataVO.speed, roleVo.maxBaseRoleDataVO.speed + 1);
            //处理机缘
            int jiyuanNum = configModel.getListNum(configModel.jyNumList[roleVo.zizhi - 1], 101);
            baseRoleDataVO.jiyuan = Random.Range(jiyuanNum * 10 + 1, jiyuanNum * 10 + 11);
            if (roleVo.tfid == 17)
            {
                // For tfid 17 the value is scaled by 1 + 0.03 × getFTAddData, rounded, and clamped
                // to 50–99. Example: 45 with getFTAddData 2 gives 47.7 + 0.5, truncated to 48,
                // then raised to 50.
                baseRoleDataVO.jiyuan = (int) (baseRoleDataVO.jiyuan * (1f + 0.03f * roleVo.getFTAddData()) + 0.5f);
                if (baseRoleDataVO.jiyuan < 50)
                {
                    baseRoleDataVO.jiyuan = 50;
                }
                else if (baseRoleDataVO.jiyuan > 99)
                {
                    baseRoleDataVO.jiyuan = 99;
                }
            }

            // One RNumData is shared by all five production stats, so each draw sees the budget
            // and high-roll counts left by the earlier ones. The order is gjg, yaoyuan, alchemy,
            // casting, meili.
            RNumData rNumData = new RNumData();
            baseRoleDataVO.gjg = RandomScDataNum(rNumData, configModel.jyNumList[roleVo.zizhi - 1]);
            baseRoleDataVO.yaoyuan = RandomScDataNum(rNumData, configModel.jyNumList[roleVo.zizhi - 1]);
            baseRoleDataVO.alchemy = RandomScDataNum(rNumData, configModel.jyNumList[roleVo.zizhi - 1]);
            baseRoleDataVO.casting = RandomScDataNum(rNumData, configModel.jyNumList[roleVo.zizhi - 1]);
            baseRoleDataVO.meili = RandomScDataNum(rNumData, configModel.jyNumList[roleVo.zizhi - 1]);

            return baseRoleDataVO;
        }

        /// <summary>
        /// 随机一个产生数据的属性
        /// </summary>
        /// <param name="rNumData">随机数据生成器</param>
        /// <param name="list">随机范围</param>
        /// <returns></returns>
        private int RandomScDataNum(RNumData rNumData, List<int> list)
        {
            ConfigModel configModel = (ConfigModel)getModel(ConfigModel.NAME);

            // The bound passed to getListNum starts at 101. It drops to 90 after any earlier draw
            // of 90 or more, to 80 after two draws of 80 or more, and never exceeds the remaining
            // budget. Example: draws of 92 and 85 leave budget 173, has90Num 1 and has80Num 2, so
            // the third bound is 80.
            int randomMax = 101;
            if (rNumData.has90Num >= 1)
            {
                randomMax = 90;
            }

            if (rNumData.has80Num >= 2)
            {
                randomMax = 80;
            }

            if (rNumData.maxAllNum < randomMax)
            {
                randomMax = rNumData.maxAllNum;
            }

            int jiyuanNum = configModel.getListNum(list, randomMax);
            int randomNum = Random.Range(jiyuanNum * 10 + 1, jiyuanNum * 10 + 11);
            rNumData.maxAllNum -= randomNum;
            if (randomNum >= 90)
            {
                rNumData.has90Num++;
            }

            if (randomNum >= 80)
            {
                rNumData.has80Num++;
            }

            return randomNum;
        }

        /// <summary>
        /// 随机卧底
        /// </summary>
        /// <param name="zizhi">资质</param>
        /// <returns></returns>
        private int GetWodiQianli(int zizhi)
        {
            ConfigModel configModel = (ConfigModel)getModel(ConfigModel.NAME);

            //随机卧底潜力
            int length = configModel.WodiQianliDic[zizhi].randomArr.Length;
            // Walks the cumulative weights in randomArr against a 1–100 roll; the result is 1 plus
            // the number of weights passed. With weights 50, 30, 20 and roll 65: 65 is above 50,
            // so 2; 65 is at most 80, so it stops at qianli 2. The result is capped at 3.
            int randomNum = Random.Range(1, 101);
            int result = 1; //生成的潜力，默认为1

            int ranNum = 0;
            for (int i = 0; i < length; i++)
            {
                ranNum += configModel.WodiQianliDic[zizhi].randomArr[i];
                if (randomNum <= ranNum)
                {
                    break;
                }
                else
                {
                    result++;
                }
            }

            if (result > 3)
            {
                result = 3; //防止取值异常
            }


            return result;
        }

        /// <summary>
        /// 获得弟子升级一级后随机要增加的属性
        /// </summary>
        /// <param name="roleVo"></param>
        public BaseRoleDataVO RoleLvUpAddData(RoleVO roleVo)
        {
            // At or above roleMaxLv it returns null and leaves the role untouched. Otherwise it
            // spends the current level's all_exp (never going below 0), clears expFull, raises lv,
            // and rolls one level of growth. That growth is added to baseRoleDataVO and returned
            // for the attribute-change event.
            ConfigModel configModel = (ConfigModel)getModel(ConfigModel.NAME);

            BaseRoleDataVO baseRoleDataVo = new BaseRoleDataVO();

            if (roleVo.lv >= configModel.roleMaxLv)
            {
                Debug.Log("角色已经是最大等级");
                return null;
            }
           
            roleVo.exp -= (configModel.ExpVODic[roleVo.lv].all_exp).ToFloat();
            roleVo.exp = roleVo.exp < 0 ? 0 : roleVo.exp;
            roleVo.expFull = 0;
            // lv is raised before the branch test. Reaching a level that ends in 1, such as 20 to
            // 21, draws from the DJ arrays at index jj − 1. Every other step draws from the
            // ordinary arrays at index jj.
            roleVo.lv++;

            //属性增加的范围取得最小最大值的较大的值，然后一级增加
            // 如果境界大于0，最大境界->境界部分，其他则用常规境界
            if (roleVo.lv % 10 == 1 )
            {
                //增加体魄属性
                baseRoleDataVo.tipo = Random.Range(roleVo.minDJGrowRoleDataVOArr[roleVo.jj - 1].tipo, roleVo.maxDJGrowRoleDataVOArr[roleVo.jj - 1].tipo + 1);
                //增加根骨属性
                baseRoleDataVo.gengu = Random.Range(roleVo.minDJGrowRoleDataVOArr[roleVo.jj - 1].gengu, roleVo.maxDJGrowRoleDataVOArr[roleVo.jj - 1].gengu + 1);


                //增加神识属性
                baseRoleDataVo.shenshi = Random.Range(roleVo.minDJGrowRoleDataVOArr[roleVo.jj - 1].shenshi, roleVo.maxDJGrowRoleDataVOArr[roleVo.jj - 1].shenshi + 1);
                //增加风速属性
                baseRoleDataVo.speed = Random.Range(roleVo.minDJGrowRoleDataVOArr[roleVo.jj - 1].speed, roleVo.maxDJGrowRoleDataVOArr[roleVo.jj - 1].speed + 1);


                //增加机缘
                baseRoleDataVo.jiyuan = Random.Range(roleVo.minDJGrowRoleDataVOArr[roleVo.jj - 1].jiyuan, roleVo.maxDJGrowRoleDataVOArr[roleVo.jj - 1].jiyuan + 1);

                //生产系的4个技能
                baseRoleDataVo.gjg = Random.Range(roleVo.minDJGrowRoleDataVOArr[roleVo.jj - 1].gjg, roleVo.maxDJGrowRoleDataVOArr[roleVo.jj-1].gjg + 1);
                baseRoleDataVo.yaoyuan = Random.Range(roleVo.minDJGrowRoleDataVOArr[roleVo.jj - 1].yaoyuan, roleVo.maxDJGrowRoleDataVOArr[roleVo.jj - 1].yaoyuan + 1);
                baseRoleDataVo.meili = Random.Range(roleVo.minDJGrowRoleDataVOArr[roleVo.jj - 1].meili, roleVo.maxDJGrowRoleDataVOArr[roleVo.jj - 1].meili + 1);
                baseRoleDataVo.alchemy = Random.Range(roleVo.minDJGrowRoleDataVOArr[roleVo.jj - 1].alchemy, roleVo.maxDJGrowRoleDataVOArr[roleVo.jj - 1].alchemy + 1);
                baseRoleDataVo.casting = Random.Range(roleVo.minDJGrowRoleDataVOArr[roleVo.jj - 1].casting, roleVo.maxDJGrowRoleDataVOArr[roleVo.jj - 1].casting + 1);
            }
            else
            {
                //增加体魄属性
                baseRoleDataVo.tipo = Random.Range(roleVo.minGrowRoleDataVOArr[roleVo.jj].tipo, roleVo.maxGrowRoleDataVOArr[roleVo.jj].tipo + 1);
                //增加根骨属性
                baseRoleDataVo.gengu = Random.Range(roleVo.minGrowRoleDataVOArr[roleVo.jj].gengu, roleVo.maxGrowRoleDataVOArr[roleVo.jj].gengu + 1);

                //增加神识属性
                baseRoleDataVo.shenshi = Random.Range(roleVo.minGrowRoleDataVOArr[roleVo.jj].shenshi, roleVo.maxGrowRoleDataVOArr[roleVo.jj].shenshi + 1);
                //增加风速属性
                baseRoleDataVo.speed = Random.Range(roleVo.minGrowRoleDataVOArr[roleVo.jj].speed, roleVo.maxGrowRoleDataVOArr[roleVo.jj].speed + 1);

                //增加机缘
                baseRoleDataVo.jiyuan = Random.Range(roleVo.minGrowRoleDataVOArr[roleVo.jj].jiyuan, roleVo.maxGrowRoleDataVOArr[roleVo.jj].jiyuan + 1);

                //生产系的4个技能
                baseRoleDataVo.gjg = Random.Range(roleVo.minGrowRoleDataVOArr[roleVo.jj].gjg, roleVo.maxGrowRoleDataVOArr[roleVo.jj].gjg + 1);
                baseRoleDataVo.yaoyuan = Random.Range(roleVo.minGrowRoleDataVOArr[roleVo.jj].yaoyuan, roleVo.maxGrowRoleDataVOArr[roleVo.jj].yaoyuan + 1);
                baseRoleDataVo.meili = Random.Range(roleVo.minGrowRoleDataVOArr[roleVo.jj].meili, roleVo.maxGrowRoleDataVOArr[roleVo.jj].meili + 1);
                baseRoleDataVo.alchemy = Random.Range(roleVo.minGrowRoleDataVOArr[roleVo.jj].alchemy, roleVo.maxGrowRoleDataVOArr[roleVo.jj].alchemy + 1);
                baseRoleDataVo.casting = Random.Range(roleVo.minGrowRoleDataVOArr[roleVo.jj].casting, roleVo.maxGrowRoleDataVOArr[roleVo.jj].casting + 1);
            }


            roleVo.baseRoleDataVO.tipo += baseRoleDataVo.tipo;
            roleVo.baseRoleDataVO.gengu += baseRoleDataVo.gengu;
            roleVo.baseRoleDataVO.speed += baseRoleDataVo.speed;
            roleVo.baseRoleDataVO.shenshi += baseRoleDataVo.shenshi;
            roleVo.baseRoleDataVO.jiyuan += baseRoleDataVo.jiyuan;

            roleVo.baseRoleDataVO.gjg += baseRoleDataVo.gjg;
            roleVo.baseRoleDataVO.yaoyuan += baseRoleDataVo.yaoyuan;
            roleVo.baseRoleDataVO.meili += baseRoleDataVo.meili;
            roleVo.baseRoleDataVO.alchemy += baseRoleDataVo.alchemy;
            roleVo.baseRoleDataVO.casting += baseRoleDataVo.casting;

            return baseRoleDataVo;
        }

        /// <summary>
        /// 属性降级减少属性 做法为实质添加负属性
        /// 因为考虑降级负属性可能为额外计算，所以做法添加负属性，计算基础属性的方式不变
        /// </summary>
        /// <param name="roleVo"></param>
        public void RoleLvDownReduceData(RoleVO roleVo)
        {
            // Undoes one level: lv 1 or lower is left as is. The branch tests lv before lowering
            // it, so dropping from 21 to 20 subtracts a DJ draw at index jj; other drops subtract
            // an ordinary draw at index jj. The amounts are fresh random draws. Afterwards exp
            // equals the new level's all_exp and lvupType is 1.
            ConfigModel configModel = (ConfigModel)getModel(ConfigModel.NAME);

            if (roleVo.lv <= 1)
            {
                Debug.Log("角色已经是最小等级");
                return;
            }

            //属性增加的范围取得最小最大值的较大的值，然后一级增加
            if (roleVo.lv % 10 == 1 ) //境界部分
            {
                //增加体魄属性
                roleVo.baseRoleDataVO.tipo -= Random.Range(roleVo.minDJGrowRoleDataVOArr[roleVo.jj].tipo, roleVo.maxDJGrowRoleDataVOArr[roleVo.jj].tipo + 1);
                //增加根骨属性
                roleVo.baseRoleDataVO.gengu -= Random.Range(roleVo.minDJGrowRoleDataVOArr[roleVo.jj].gengu, roleVo.maxDJGrowRoleDataVOArr[roleVo.jj].gengu + 1);
                //增加神识属性
                roleVo.baseRoleDataVO.shenshi -= Random.Range(roleVo.minDJGrowRoleDataVOArr[roleVo.jj].shenshi, roleVo.maxDJGrowRoleDataVOArr[roleVo.jj].shenshi + 1);
                //增加风速属性
                roleVo.baseRoleDataVO.speed -= Random.Range(roleVo.minDJGrowRoleDataVOArr[roleVo.jj].speed, roleVo.maxDJGrowRoleDataVOArr[roleVo.jj].speed + 1);

                //增加机缘
                roleVo.baseRoleDataVO.jiyuan -= Random.Range(roleVo.minDJGrowRoleDataVOArr[roleVo.jj].jiyuan, roleVo.maxDJGrowRoleDataVOArr[roleVo.jj].jiyuan + 1);
                //生产系的4个技能
                roleVo.baseRoleDataVO.gjg -= Random.Range(roleVo.minDJGrowRoleDataVOArr[roleVo.jj].gjg, roleVo.maxDJGrowRoleDataVOArr[roleVo.jj].gjg + 1);
                roleVo.baseRoleDataVO.yaoyuan -= Random.Range(roleVo.minDJGrowRoleDataVOArr[roleVo.jj].yaoyuan, roleVo.maxDJGrowRoleDataVOArr[roleVo.jj].yaoyuan + 1);
                roleVo.baseRoleDataVO.meili -= Random.Range(roleVo.minDJGrowRoleDataVOArr[roleVo.jj].meili, roleVo.maxDJGrowRoleDataVOArr[roleVo.jj].meili + 1);
                roleVo.baseRoleDataVO.alchemy -= Random.Range(roleVo.minDJGrowRoleDataVOArr[roleVo.jj].alchemy, roleVo.maxDJGrowRoleDataVOArr[roleVo.jj].alchemy + 1);
                roleVo.baseRoleDataVO.casting -= Random.Range(roleVo.minDJGrowRoleDataVOArr[roleVo.jj].casting, roleVo.maxDJGrowRoleDataVOArr[roleVo.jj].casting + 1);
            }
            else
            {
                //增加体魄属性
                roleVo.baseRoleDataVO.tipo -= Random.Range(roleVo.minGrowRoleDataVOArr[roleVo.jj].tipo, roleVo.maxGrowRoleDataVOArr[roleVo.jj].tipo + 1);
                //增加根骨属性
                roleVo.baseRoleDataVO.gengu -= Random.Range(roleVo.minGrowRoleDataVOArr[roleVo.jj].gengu, roleVo.maxGrowRoleDataVOArr[roleVo.jj].gengu + 1);
                //增加神识属性
                roleVo.baseRoleDataVO.shenshi -= Random.Range(roleVo.minGrowRoleDataVOArr[roleVo.jj].shenshi, roleVo.maxGrowRoleDataVOArr[roleVo.jj].shenshi + 1);
                //增加风速属性
                roleVo.baseRoleDataVO.speed -= Random.Range(roleVo.minGrowRoleDataVOArr[roleVo.jj].speed, roleVo.maxGrowRoleDataVOArr[roleVo.jj].speed + 1);

                //增加机缘
                roleVo.baseRoleDataVO.jiyuan -= Random.Range(roleVo.minGrowRoleDataVOArr[roleVo.jj].jiyuan, roleVo.maxGrowRoleDataVOArr[roleVo.jj].jiyuan + 1);

                //生产系的4个技能
                roleVo.baseRoleDataVO.gjg -= Random.Range(roleVo.minGrowRoleDataVOArr[roleVo.jj].gjg, roleVo.maxGrowRoleDataVOArr[roleVo.jj].gjg + 1);
                roleVo.baseRoleDataVO.yaoyuan -= Random.Range(roleVo.minGrowRoleDataVOArr[roleVo.jj].yaoyuan, roleVo.maxGrowRoleDataVOArr[roleVo.jj].yaoyuan + 1);
                roleVo.baseRoleDataVO.meili -= Random.Range(roleVo.minGrowRoleDataVOArr[roleVo.jj].meili, roleVo.maxGrowRoleDataVOArr[roleVo.jj].meili + 1);
                roleVo.baseRoleDataVO.alchemy -= Random.Range(roleVo.minGrowRoleDataVOArr[roleVo.jj].alchemy, roleVo.maxGrowRoleDataVOArr[roleVo.jj].alchemy + 1);
                roleVo.baseRoleDataVO.casting -= Random.Range(roleVo.minGrowRoleDataVOArr[roleVo.jj].casting, roleVo.maxGrowRoleDataVOArr[roleVo.jj].casting + 1);
            }

            roleVo.lv--;
            roleVo.exp = (configModel.ExpVODic[roleVo.lv].all_exp).ToFloat();
            roleVo.lvupType = 1;
            roleVo.expFull = 0;
        }

        /// <summary>
        /// 返回随机的id 1叶子 (101-1400) 2.金丹 (1401-2700) 3.元婴(2701-4000) 4.化神(4001-5000)
        /// </summary>
        /// <param name="roleVo"></param>
        /// <returns></returns>
        public int GetRoleDengjie(RoleVO roleVo)
        {
            // jj 0–2 gives 1, 3–5 gives 2, 6–7 gives 3 and 8–9 gives 4. Any other jj is logged and
            // treated as 1.
            if (roleVo.jj >= 0 && roleVo.jj <= 2)
            {
                return 1;
            }

            if (roleVo.jj >= 3 && roleVo.jj <= 5)
            {
                return 2;
            }

            if (roleVo.jj >= 6 && roleVo.jj <= 7)
            {
                return 3;
            }

            if (roleVo.jj >= 8 && roleVo.jj <= 9)
            {
                return 4;
            }

            Debug.Log("境界已经超过预定义境界！境界為：" + roleVo.jj);
            return 1;
        }

        /// <summary>
        /// 弟子状态
        /// </summary>
        /// <param name="roleVo"></param>
        /// <returns></returns>
        public string getRoleStatus(RoleVO roleVo)
        {
            //先判断永久是否死亡
            if (roleVo.isDeath == 2)
            {
                // Death states are checked before workType, so a dead role never reports its job.
                // workType 4 with a child type other than 100 or 102, or any unlisted workType,
                // returns an empty string.
                return "已永久死亡";
            }
            else if (roleVo.isDeath == 0)
            {
                return "复活中";
            }
            else if (roleVo.isDeath == 1)
            {
                return "已死亡";
            }
            
            string str = "";
            switch (roleVo.workType)
            {
                case 0:
                    str = "修炼中";
                    break;
                case 1:
                    str = "采矿中";
                    break;
                case 2:
                    str = "采药中";
                    break;
                case 3:
                    str = "炼丹中";
                    break;
                case 4:
                    if (roleVo.workChildType == 100)
                    {
                        str = "炼器中";
                    }
                    else if (roleVo.workChildType == 102)
                    {
                        str = "炼符箓中";
                    }
                    break;
                case 5:
                    str = "闭关中";
                    break;
                case 100:
                    str = "卧底中";
                    break;
                case 200:
                    str = "队伍中";
                    break;
                case 300:
                    str = "云游中";
                    break;
                case 400:
                    str = "被扣押";
                    break;
                case 600:
                    str = "历练中";
                    break;
            }

            return str;
        }

        /// <summary>
        /// 获取弟子当前选中的功体 可能为空
        /// </summary>
        /// <returns></returns>
        public gt getRoleCurSelectGt(RoleVO roleVo)
        {
            var gtArrLen = roleVo.gtArr.Length;
            // Null for an empty gtArr, an index at or past its end, or an empty slot.
            if (gtArrLen > 0 && roleVo.selectGTGFIndex < gtArrLen)
            {
                var gt = roleVo.gtArr[roleVo.selectGTGFIndex];
                if (gt != null)
                {
                    return gt;
                }
            }

            return null;
        }

        /// <summary>
        /// 获取弟子当前选中的功法 可能为空
        /// </summary>
        /// <returns></returns>
        public List<skill> getRoleCurSelectSkill(RoleVO roleVo)
        {
            // Empty skillArr slots are left out, so the list may be empty.
            List<skill> list = new List<skill>();
            foreach (skill skill in roleVo.skillArr)
            {
                if (skill != null)
                {
                    list.Add(skill);
                }
            }

            return list;
        }

        /// <summary>
        /// 根据Id获取所学的功体
        /// </summary>
        /// <returns></returns>
        public gt getLearnGtById(RoleVO roleVo, int gtId)
        {
            // Returns null when the role has not learned that id.
            return roleVo.learnGtList.FirstOrDefault((q) => q.Key == gtId);
        }

        /// <summary>
        /// 根据Id获取所学的功法
        /// </summary>
        /// <returns></returns>
        public skill getLearnGfById(RoleVO roleVo, int gfId)
        {
            return roleVo.learnSkillList.FirstOrDefault((q) => q.Key == gfId);
        }

        /// <summary>
        ///  是否能学习该功体
        /// </summary>
        /// <returns></returns>
        public bool canLearnGt(RoleVO roleVo, int gtDJ)
        {
            //弟子阶级为4 或者 阶级不低于功体要求的阶级 则可以
            int djInt = GetRoleDengjie(roleVo);
            // The role's tier from GetRoleDengjie must be at least the required tier. Tier 4
            // passes any requirement.
            if (djInt == 4)
            {
                return true;
            }

            if (djInt >= gtDJ)
            {
                return true;
            }

            return false;
        }
        
        /// <summary>
        /// 是否能学习该功法
        /// </summary>
        /// <returns></returns>
        public bool CanLearnGf(RoleVO roleVo, skill gf)
        {
            // Uses the skill's lv as the required tier, and also refuses a skill the role has
            // already learned.
            return canLearnGt(roleVo, gf.lv) && !HasLearnedGf(roleVo, gf.Key);
        }

        /// <summary>
        /// 获取角色已装备功法的最低等级
        /// </summary>
        /// <param name="roleVo"></param>
        /// <returns></returns>
        public int GetMinGfLvInRole(RoleVO roleVo)
        {
            // Any empty slot forces -1, because -1 beats every later Mathf.Min. Slots at lv 3,
            // empty and lv 5 give 3, then -1, then Min(5, −1) = −1. An empty skillArr, or only
            // levels of 10 or more, also gives -1.
            int mini = 10;

            foreach (skill skill in roleVo.skillArr)
            {
                if (skill == null)
                {
                    mini = -1;
                }
                else
                {
                    mini = Mathf.Min(skill.lv, mini);
                }
            }

            if (mini == 10)
            {
                mini = -1;
            }

            return mini;
        }

        /// <summary>
        /// 是否学过该功法
        /// </summary>
        /// <param name="roleVo"></param>
        /// <param name="gfId"></param>
        /// <returns></returns>
        public bool HasLearnedGf(RoleVO roleVo, int gfId)
        {
            // Linear search by Key; false for an empty list.
            foreach (skill item in roleVo.learnSkillList)
            {
                if (item.Key == gfId)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 是否学过该功体
        /// </summary>
        /// <param name="roleVo"></param>
        /// <param name="gtId"></param>
        /// <returns></returns>
        public bool HasLearnedGt(RoleVO roleVo, int gtId)
        {
            foreach (gt item in roleVo.learnGtList)
            {
                if (item.Key == gtId)
                {
                    return true;
                }
            }

            return false;
        }
        

        /// <summary>
        /// 弟子离开设施后做的检查
        /// </summary>
        /// <param name="roleVo"></param>
        public void roleOutBiliding(RoleVO roleVo)
        {
            // Picks the building service by workType. For types 1 and 2, workChildType 0 calls
            // setFirstRole and any other value calls setRoleIn with it. Type 3 acts only when
            // nextAllTimeLess is 0 or less. Type 4 clears the role for child type 100 or 102.
            AlchemyModel _lianDanModel = getModel(AlchemyModel.NAME) as AlchemyModel;

            if (roleVo.workType == 1) //GJG
            {
                GJGService gjgservice = ILRuntimeMVCS.MVCSBaseData.serviceDic[GJGService.NAME] as GJGService;
                if (roleVo.workChildType == 0)
                {
                    //小地图--首席
                    gjgservice.setFirstRole();
                }
                else
                {
                    gjgservice.setRoleIn(roleVo.workChildType);
                }
            }
            else if (roleVo.workType == 2) //YY
            {
                YaoyuanService yaoyuanservice = ILRuntimeMVCS.MVCSBaseData.serviceDic[YaoyuanService.NAME] as YaoyuanService;
                if (roleVo.workChildType == 0)
                {
                    yaoyuanservice.setFirstRole();
                }
                else
                {
                    yaoyuanservice.setRoleIn(roleVo.workChildType);
                }
            }
            else if (roleVo.workType == 3) //ALC
            {
                if (_lianDanModel.nextAllTimeLess <= 0)
                {
                    AlchemyService LianDanService = ILRuntimeMVCS.MVCSBaseData.serviceDic[AlchemyService.NAME] as AlchemyService;
                    LianDanService.setFirstRole();
                }
            }
            else if (roleVo.workType == 4) //XUE
            {
                CastingService xueService = ILRuntimeMVCS.MVCSBaseData.serviceDic[CastingService.NAME] as CastingService;
                if (roleVo.workChildType == 100)
                {
                    xueService.setRole(null, 100);
                }
                else if (roleVo.workChildType == 102)
                {
                    xueService.setRole(null, 102);
                }
            }
        }

        /// <summary>
        /// 开始做某事前判断下能否
        /// </summary>
        /// <param name="roleVo"></param>
        /// <returns></returns>
        public bool judgeRoleCanDoOthers(RoleVO roleVo)
        {
            AlchemyModel _lianDanModel = getModel(AlchemyModel.NAME) as AlchemyModel;
            CastingModel _xueModel = getModel(CastingModel.NAME) as CastingModel;
            if (roleVo.isDeath == -1) //正常
            {
                // && binds tighter than ||. workTypes 0, 1, 2 and 200 always pass; 3 only when
                // AlchemyModel exists with nextAllTimeLess of 0 or less; 4 only when CastingModel
                // exists with CastLessTime of 0 or less. Dead or reviving roles and any other
                // workType log their status and return false.
                if (roleVo.workType == 0 || roleVo.workType == 1 || roleVo.workType == 2 || roleVo.workType == 3 && _lianDanModel != null && _lianDanModel.nextAllTimeLess <= 0 ||
                    roleVo.workType == 4 && _xueModel != null && _xueModel.CastLessTime <= 0 || roleVo.workType == 200)
                {
                    return true;
                }
            }

            Debug.Log("该弟子 " + getRoleStatus(roleVo) + " 无法进行其他操作。");
            return false;
        }

        /// <summary>
        /// 获取怪物角色VO
        /// </summary>
        /// <param name="rolesId"></param>
        /// <returns></returns>
        public RoleVO CreateMon(int rolesId)
        {
            Debug.Log($"----创建怪物:{rolesId}");

            // The template id is also used as roleId, so ids above 1000 take the template's isYC
            // and ids of 1000 or more get default base stats. Talent, gt and skills are then
            // filled from the mon_ fields.
            RoleVO monVO = CreatNewRoleVo(rolesId, rolesId);
            MonTf(monVO);
            MonGt(monVO);
            MonGf(monVO);
            return monVO;
        }

        /// <summary>
        /// 怪物功法
        /// </summary>
        /// <param name="mon"></param>
        private void MonGf(RoleVO mon)
        {
            // One slot per mon_gfids entry. 10000 leaves the slot empty; 20001–20004 and
            // 20006–20010 each draw a random id from their gfKu pool; any other value is used as a
            // skill id. Levels come from mon_gflv at the same index, so mon_gflv and skillArr0
            // need at least as many entries as mon_gfids.
            int count = mon.mon_gfids.Length;
            for (int i = 0; i < count; ++i)
            {
                if (mon.mon_gfids[i] == 10000) //随机青锋剑法系列001 001
                {
                    mon.skillArr0[i] = null;
                }
                else if (mon.mon_gfids[i] == 20001) //随机攻击型功法
                {
                    int rdnnum1 = UnityEngine.Random.Range(0, _configModel.gfKu1.Length);
                    mon.skillArr0[i] = _configModel.creatNewSkill(_configModel.gfKu1[rdnnum1]);
                    mon.skillArr0[i].skillLv = mon.mon_gflv[i];
                }
                else if (mon.mon_gfids[i] == 20002) //随机辅助型功法
                {
                    int rdnnum2 = UnityEngine.Random.Range(0, _configModel.gfKu2.Length);
                    mon.skillArr0[i] = _configModel.creatNewSkill(_configModel.gfKu2[rdnnum2]);
                    mon.skillArr0[i].skillLv = mon.mon_gflv[i];
                }
                else if (mon.mon_gfids[i] == 20003) //随机恢复型功法
                {
                    int rdnnum3 = UnityEngine.Random.Range(0, _configModel.gfKu3.Length);
                    mon.skillArr0[i] = _configModel.creatNewSkill(_configModel.gfKu3[rdnnum3]);
                    mon.skillArr0[i].skillLv = mon.mon_gflv[i];
                }
                else if (mon.mon_gfids[i] == 20004) //随机控制型功法
                {
                    int rdnnum4 = UnityEngine.Random.Range(0, _configModel.gfKu4.Length);
                    mon.skillArr0[i] = _configModel.creatNewSkill(_configModel.gfKu4[rdnnum4]);
                    mon.skillArr0[i].skillLv = mon.mon_gflv[i];
                }
                else if (mon.mon_gfids[i] == 20006) //随机熊猫剑法系列017 336
                {
                    int rdnnum5 = UnityEngine.Random.Range(0, _configModel.gfKu1xms.Length);
                    mon.skillArr0[i] = _configModel.creatNewSkill(_configModel.gfKu1xms[rdnnum5]);
                    mon.skillArr0[i].skillLv = mon.mon_gflv[i];
                }
                else if (mon.mon_gfids[i] == 20007) //随机毛虫剑法系列018 367
                {
                    int rdnnum6 = UnityEngine.Random.Range(0, _configModel.gfKu1mm.Length);
                    mon.skillArr0[i] = _configModel.creatNewSkill(_configModel.gfKu1mm[rdnnum6]);
                    mon.skillArr0[i].skillLv = mon.mon_gflv[i];
                }
                else if (mon.mon_gfids[i] == 20008) //随机米虫剑法系列019 401
                {
                    int rdnnum7 = UnityEngine.Random.Range(0, _configModel.gfKu2m.Length);
                    mon.skillArr0[i] = _configModel.creatNewSkill(_configModel.gfKu2m[rdnnum7]);
                    mon.skillArr0[i].skillLv = mon.mon_gflv[i];
                }
                else if (mon.mon_gfids[i] == 20009) //随机蚂蚁剑法系列020 434
                {
                    int rdnnum8 = UnityEngine.Random.Range(0, _configModel.gfKu1m.Length);
                    mon.skillArr0[i] = _configModel.creatNewSkill(_configModel.gfKu1m[rdnnum8]);
                    mon.skillArr0[i].skillLv = mon.mon_gflv[i];
                }
                else if (mon.mon_gfids[i] == 20010) //随机螃蟹剑法系列021 465
                {
                    int rdnnum9 = UnityEngine.Random.Range(0, _configModel.gfKu1xs.Length);
                    mon.skillArr0[i] = _configModel.creatNewSkill(_configModel.gfKu1xs[rdnnum9]);
                    mon.skillArr0[i].skillLv = mon.mon_gflv[i];
                }
                else
                {
                    mon.skillArr0[i] = _configModel.creatNewSkill(mon.mon_gfids[i]);
                    mon.skillArr0[i].skillLv = mon.mon_gflv[i];
                }
            }
        }

        /// <summary>
        /// 怪物功体
        /// </summary>
        /// <param name="mon"></param>
        private void MonGt(RoleVO mon)
        {
            // Fills only the slot at selectGTGFIndex. 0 empties it; 10000–10002 and 10004–10008
            // draw from their gtKu pools; other values are used as the id. nowChong takes mon_gtlv
            // only when the slot ends up non-null.
            if (mon.mon_gt == 0)
            {
                mon.gtArr[mon.selectGTGFIndex] = null;
            }
            else if (mon.mon_gt == 10000) //随机青锋剑体系列002 002
            {
                int rdnnum1 = UnityEngine.Random.Range(0, _configModel.gtKu1.Length);
                mon.gtArr[mon.selectGTGFIndex] = _configModel.creatNewGT(_configModel.gtKu1[rdnnum1]);
            }
            else if (mon.mon_gt == 10001) //随机毛虫剑体系列022 369
            {
                int rdnnum2 = UnityEngine.Random.Range(0, _configModel.gtKu1mm.Length);
                mon.gtArr[mon.selectGTGFIndex] = _configModel.creatNewGT(_configModel.gtKu1mm[rdnnum2]);
            }
            else if (mon.mon_gt == 10002) //随机蚂蚁剑体系列023 399
            {
                int rdnnum3 = UnityEngine.Random.Range(0, _configModel.gtKu1m.Length);
                mon.gtArr[mon.selectGTGFIndex] = _configModel.creatNewGT(_configModel.gtKu1m[rdnnum3]);
            }
            else if (mon.mon_gt == 10004) //随机猴子毒体系列024 434
            {
                int rdnnum4 = UnityEngine.Random.Range(0, _configModel.gtKu1h.Length);
                mon.gtArr[mon.selectGTGFIndex] = _configModel.creatNewGT(_configModel.gtKu1h[rdnnum4]);
            }
            else if (mon.mon_gt == 10005) //随机乡村走尸体系列025  465
            {
                int rdnnum5 = UnityEngine.Random.Range(0, _configModel.gtKu1x.Length);
                mon.gtArr[mon.selectGTGFIndex] = _configModel.creatNewGT(_configModel.gtKu1x[rdnnum5]);
            }
            else if (mon.mon_gt == 10006) //随机丁丁狗体系列026  476
            {
                int rdnnum6 = UnityEngine.Random.Range(0, _configModel.gtKu1d.Length);
                mon.gtArr[mon.selectGTGFIndex] = _configModel.creatNewGT(_configModel.gtKu1d[rdnnum6]);
            }
            else if (mon.mon_gt == 10007) //随机秃秃鹰体系列027 540
            {
                int rdnnum7 = UnityEngine.Random.Range(0, _configModel.gtKu1t.Length);
                mon.gtArr[mon.selectGTGFIndex] = _configModel.creatNewGT(_configModel.gtKu1t[rdnnum7]);
            }
            else if (mon.mon_gt == 10008) //随机螃蟹体系列028 591
            {
                int rdnnum8 = UnityEngine.Random.Range(0, _configModel.gtKu1xs.Length);
                mon.gtArr[mon.selectGTGFIndex] = _configModel.creatNewGT(_configModel.gtKu1xs[rdnnum8]);
            }
            else
            {
                mon.gtArr[mon.selectGTGFIndex] = _configModel.creatNewGT(mon.mon_gt);
            }

            if (mon.gtArr[mon.selectGTGFIndex] != null)
            {
                mon.gtArr[mon.selectGTGFIndex].nowChong = mon.mon_gtlv;
            }
        }

        /// <summary>
        /// 怪物天赋
        /// </summary>
        /// <param name="mon"></param>
        private void MonTf(RoleVO mon)
        {
            // 10000 and 20000 draw a random tfid from tfKu1 and tfKu2. Any other mon_tf is used as
            // the tfid directly.
            if (mon.mon_tf == 10000) //随机青锋剑法天赋38-42
            {
                int rdnnum = UnityEngine.Random.Range(0, _configModel.tfKu1.Length);
                mon.tfid = _configModel.tfKu1[rdnnum];
            }
            else if (mon.mon_tf == 20000) //随机妖修天赋 43-48
            {
                int rdnnum = UnityEngine.Random.Range(0, _configModel.tfKu2.Length);
                mon.tfid = _configModel.tfKu2[rdnnum];
            }
            else
            {
                mon.tfid = mon.mon_tf;
            }
        }

        #endregion

        #region 排行

        /// <summary>
        /// 单个成就值数据
        /// </summary>
        /// <param name="proficiencyType">值类型</param>
        /// <param name="proficiencyLv">最低等级</param>
        /// <returns>count</returns>
        public int GetProficiency(ProficiencyType proficiencyType, int proficiencyLv)
        {
            // Counts DDRoles whose casting or alchemy id from ReturnID is at least proficiencyLv.
            // Any other ProficiencyType returns 0.
            int count = 0;
            foreach (KeyValuePair<string, RoleVO> entry in _newRoleModel.DDRoles)
            {
                switch (proficiencyType)
                {
                    case ProficiencyType.炼器:
                        if ( _castingModel.ReturnID(entry.Value.castChenghao,entry.Value.castingSldLv) >= proficiencyLv)
                        {
                            count++;
                        }
                        break;
                    case ProficiencyType.炼丹:
                        if (_alchemyModel.ReturnID(entry.Value.alchemyChenghao,entry.Value.alchemySldLv) >= proficiencyLv)
                        {
                            count++;
                        }
                        break;
                }
            }

            return count;
        }
        
        #endregion

        /// <summary>
        /// Draw state shared across one role's five production stats: how many draws reached 90 and
        /// 80, and the budget left from 350.
        /// </summary>
        private class RNumData
        {
            public int has90Num;
            public int has80Num;
            public int maxAllNum = 350;
        }
    }
}
