/*
 * Drives NPC and scripted dialogue as a chain of TaskJQ config entries, each with a type, a
 * condition and a list of successor ids in hxid. A dialog starts in one of two ways. An NPC event
 * clears state and fills the button panel from that NPC's entry lists, followed by an exit entry.
 * A jq event checks a per-id run limit and the entry's condition before queueing it. ExecuteDialog
 * runs a single queued entry by its type or turns two to four entries into choice buttons, and
 * ToNext advances by replacing the queue with the current entry's valid successors while IsTalking
 * is true.
 */
namespace HotFix_XXGame.services
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using ILRuntimeMVCS;
    using HotFix_XXGame.models.vo;
    using HotFix_XXGame.views;
    using HotFix_XXGame.models;
    using HotFix_XXGame.unitls;
    using HotFix_XXGame.globals;

    public class DialogService : MVCSService
    {
        /// <summary>
        /// Key under which this service is registered and looked up through getService.
        /// </summary>
        public static string NAME = "DialogService";
        /// <summary>
        /// Receives the NPC id to display: ExecuteDialog passes -1 for the NPC text type and the
        /// entry's npcid for type 1. It must be assigned before any dialog runs, since init does
        /// not set it.
        /// </summary>
        public IDialogNpcInfoHandler DialogNpcInfoHandler;
        private ConfigModel _configModel;
        private TaskModel _taskModel;
        /// <summary>
        /// The three UI roots are also assigned outside init; StartDialog, ReturnStart and the
        /// button cases call SetActive on them with no null checks.
        /// </summary>
        public GameObject DialogUINpc;
        public GameObject DialogUIMe;
        public GameObject DialogUIBtn;        
        /// <summary>
        /// Holds what is currently on screen: one entry while a line is being read, or nothing once
        /// entries have been turned into buttons.
        /// </summary>
        public Queue<TaskJQ> CurrentJqs;
        /// <summary>
        /// Gates ToNext. StartDialog sets it true; ReturnStart, button steps and ActProgress set it
        /// false so that taps stop advancing.
        /// </summary>
        public bool IsTalking;
        /// <summary>
        /// Counts starts per jq id made through StartDialog(int). The count lives only in this
        /// instance and is compared against JqExecuteMaxCount.
        /// </summary>
        public Dictionary<int, int> JqExecuteCount = new Dictionary<int, int>();
        /// <summary>
        /// NPC id from the last START_DIALOG_NPC event, which ReturnStart reads to rebuild that
        /// NPC's opening menu.
        /// </summary>
        private int _receiveDialogId;
        private MapItemModel _mapItemModel;
        private MapModel _mapModel;
        private GameModel _gameModel;
        private DialogModel _dialogModel;
        private FightReadyModel _fightReadyModel;
        private DZJService _dzjService;
        private MapService _mapService;

        /// <summary>
        /// Resolved on every access rather than cached in init.
        /// </summary>
        private TaskService TaskService => this.getService(TaskService.NAME) as TaskService;

        /// <summary>
        /// Ids missing from this map have no start limit.
        /// </summary>
        Dictionary<int, int> JqExecuteMaxCount => _dialogModel.JqExecuteMaxCount;

        /// <summary>
        /// The entry stored under key 0 is appended as the last button of every NPC menu.
        /// </summary>
        private TaskJQ ExitJq => this._configModel.JqVoArr[0];

        protected override void init()
        {
            this.CurrentJqs = new Queue<TaskJQ>();
            this._configModel = (ConfigModel) this.getModel(ConfigModel.NAME);
            this._fightReadyModel = (FightReadyModel)getModel(FightReadyModel.NAME);
            this._dialogModel = (DialogModel)getModel(DialogModel.NAME);
            this._taskModel = (TaskModel)getModel(TaskModel.NAME);
            this._dzjService = this.getService(DZJService.NAME) as DZJService;
            this._mapService = this.getService(MapService.NAME) as MapService;
            this._mapItemModel = this.getModel(MapItemModel.NAME) as MapItemModel;
            this._mapModel = this.getModel(MapModel.NAME) as MapModel;
            this._gameModel = this.getModel(GameModel.NAME) as GameModel;
            IsTalking = false;
            this.addEventListener(GlobalEvent.START_DIALOG_NPC, StartNpcDialog);
            this.addEventListener(GlobalEvent.START_DIALOG_JQ, StartDialog);
        }

        #region jq


        /// <summary>
        /// Resets the queue to just this entry and runs it, skipping the limit and condition checks
        /// of the event overload. The START_DIALOG_NPC dispatch carries -1, which StartNpcDialog
        /// returns on. The count is added only after ExecuteDialog returns, so steps run
        /// synchronously inside it still see the previous count.
        /// </summary>
        public void StartDialog(int jqId)
        {
            CurrentJqs.Clear();
            IsTalking = true;
            this.DialogUIMe.SetActive(false);
            // GetJqById uses the indexer, so an unknown id throws here.
            TaskJQ jqVo = this.GetJqById(jqId);
            CurrentJqs.Enqueue(jqVo);
            this.ExecuteDialog();
            dispatchEvent(GlobalEvent.START_DIALOG_NPC, -1);
            AddJqCount(jqId);
        }

        public void StartDialog(GEvent gEvent)
        {
            int jqId = (int)gEvent.data;
            // The lookup happens before either check, so an unknown id throws before any refusal
            // path.
            TaskJQ jqVo = this.GetJqById(jqId);
            // Refuses once the count has reached the limit. With a max of 2, the first start
            // passes (no key yet), the second passes (1 <= 2 is false as a block condition), and
            // the third sees 2 <= 2 and is refused. Refused requests re-enable map touch, while a
            // started one disables it.
            if (JqExecuteCount.ContainsKey(jqId) &&
                JqExecuteMaxCount.ContainsKey(jqId) &&
                JqExecuteMaxCount[jqId] <= JqExecuteCount[jqId])
            {
                DebugTest.Print("剧情:" + jqId + " 已经触发 " + JqExecuteCount[jqId] + "次 ，大于触发上限" + JqExecuteMaxCount[jqId]);
                dispatchEvent(GlobalEvent.MAP_TOUCH, true);
                return;
            }
            if (!this.IsValidJq(jqVo))
            {
                DebugTest.Print("剧情:" + jqId + "未满足条件，条件为" + jqVo.condition);
                dispatchEvent(GlobalEvent.MAP_TOUCH, true);
                return;
            }
            this.StartDialog(jqId);
            dispatchEvent(GlobalEvent.MAP_TOUCH, false);
        }

        private void StartNpcDialog(GEvent gEvent)
        {
            if (gEvent.data == null)
            {
                return;
            }
            this._receiveDialogId = (int) gEvent.data;
            // -1 is the value StartDialog(int) sends, so a jq-driven start does not also open an
            // NPC menu.
            if (this._receiveDialogId == -1)
            {
                return;
            }
            this.ReturnStart();
        }

        /// <summary>
        /// Branches only on queue size. Exactly one entry is run by its type, two to four entries
        /// are all shown as choice buttons, and any other size does nothing here.
        /// </summary>
        private void ExecuteDialog()
        {
            if (this.CurrentJqs.Count == 1)
            {
                // Peek leaves the entry queued so that ToNext can dequeue it and look up its
                // successors; only the BTN type dequeues it here.
                var taskJq = this.CurrentJqs.Peek();
                Debug.Log("当前剧情id：" + taskJq.id);

                switch (taskJq.type)
                {
                    case (int) DialogType.EXIT:
                        // 关闭对话
                        this.OnExitDialog();
                        break;
                    case (int) DialogType.START:
                        //返回起始对话
                        this.ReturnStart();
                        break;
                    case (int) DialogType.NPC:
                        //展示npc对话
                        dispatchEvent(GlobalEvent.NPC_UI_SHOW_TEXT, taskJq);
                        // -1 is passed as the NPC id for this type, whereas type 1 below passes
                        // the entry's own npcid.
                        DialogNpcInfoHandler.ShowNpcInfo(-1);
                        break;
                    case 1:
                        dispatchEvent(GlobalEvent.NPC_UI_SHOW_TEXT, taskJq);
                        DialogNpcInfoHandler.ShowNpcInfo(taskJq.npcid);
                        break;
                    case (int) DialogType.ME:
                        //展示自己的对话
                        dispatchEvent(GlobalEvent.ME_UI_SHOW_TEXT, taskJq);
                        break;
                    case (int) DialogType.BTN:
                        //展示二级列表
                        IsTalking = false;
                        this.DialogUIMe.SetActive(false);
                        this.DialogUIBtn.SetActive(true);
                        this.CurrentJqs.Dequeue();
                        dispatchEvent(GlobalEvent.BTN_UI_SHOW_BTN, taskJq);
                        break;
                    case (int) DialogType.TASK_RECEIVE:
                        //接受任务
                        OnReceiveTask(taskJq.taskid);
                        break;
                    case (int) DialogType.TASK_FINISH:
                        //完成任务
                        OnCompleteTask(taskJq.taskid);
                        break;
                    case (int) DialogType.BATTLE:
                        //战斗
                        Battle(taskJq.npcid);
                        break;
                    case (int) DialogType.ACT_PROGRESS:
                        //触发剧情
                        ActProgress(taskJq);
                        break;
                    case (int)DialogType.REMOVE_ELE:
                        OnRemoveEle();
                        break;
                    case (int)DialogType.GAIN_ITEM:
                        GainItem();
                        break;
                    case (int)DialogType.LOST_ITEM:
                        LostItem();
                        break;
                    case 11:
                        ShowNpc(taskJq);
                        break;
                    case 12:
                        OnNpcRemoveEle(taskJq);
                        break;
                    case (int)DialogType.SHOW_TOAST:
                        ShowToast();
                        break;
                    default:
                        Debug.LogError("对话类型不在考虑范围内，请修改配置表,剧情id:" + taskJq.id);
                        break;
                }
            }

            // Reached when GetNextJq yields several valid successors. Each is dequeued and sent as
            // a button, leaving the queue empty and IsTalking false; for example, three successors
            // produce three BTN_UI_SHOW_BTN events in hxid order.
            if (this.CurrentJqs.Count > 1 && this.CurrentJqs.Count < 5)
            {
                while (this.CurrentJqs.Count > 0)
                {
                    IsTalking = false;
                    this.DialogUIMe.SetActive(false);
                    this.DialogUIBtn.SetActive(true);
                    dispatchEvent(GlobalEvent.BTN_UI_SHOW_BTN, this.CurrentJqs.Dequeue());
                }
            }
        }

        /// <summary>
        /// While the DZJ service is running, a tap only stops it. Otherwise the current entry is
        /// replaced by its valid successors, which ExecuteDialog handles. Action steps such as
        /// GainItem call back into this method, so a run of non-visual steps completes within one
        /// call.
        /// </summary>
        public void ToNext()
        {
            if (_dzjService.isRun)
            {
                _dzjService.stop();
                return;
            }

            if (!IsTalking)
            {
                return;
            }
            // Dequeue requires a queued entry; the button paths clear IsTalking at the same time
            // as they empty the queue.
            this.CurrentJqs = this.GetNextJq(this.CurrentJqs.Dequeue());
            this.ExecuteDialog();
        }

        /// <summary>
        /// Rebuilds the opening menu for _receiveDialogId: it shows the NPC info, sends the
        /// greeting entry as text, then lists the NPC's entries as buttons. Any exception is logged
        /// with the id and swallowed, leaving whatever was already dispatched.
        /// </summary>
        private void ReturnStart()
        {
            this.CurrentJqs.Clear();
            IsTalking = false;
            this.DialogUIMe.SetActive(false);
            try
            {
                this.DialogNpcInfoHandler.ShowNpcInfo(this._receiveDialogId);
                // Returns null for an unknown id; the list getters below accept that value.
                NPC npc = this.GetNpcById(this._receiveDialogId);
                TaskJQ fh = this.GetFhByNpc(npc);
                List<TaskJQ> xls = this.GetXlJqByNpc(npc);
                List<TaskJQ> receiveTaskJqs = this.GetFromTaskJqByNpc(npc);
                List<TaskJQ> finishTaskJqs = this.GetToTaskJqByNpc(npc);
                List<TaskJQ> otherJqs = this.GetOtherJqByNpc(npc);
                this.dispatchEvent(GlobalEvent.NPC_UI_SHOW_TEXT, fh);
                InitBtn(xls, receiveTaskJqs, finishTaskJqs, otherJqs);
            }
            catch (Exception e)
            {
                Debug.LogError("初始npc对话出错，npcId:" + this._receiveDialogId + ",错误信息:" + e.Message);
                return;
            }
        }

        private void OnExitDialog()
        {
            Debug.Log("关闭对话");
            
            //引导遮罩结束
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(XSYDEvent.DUI_TASK_FINALITY, uiCanvas.transform.Find("mainUI(Clone)/obj_zsy_bl_bg/obj_l4/obj_btn_setOut")));
            // Closing is signalled by an event; this method does not hide the UI roots itself.
            this.dispatchEvent(GlobalEvent.CLOSE_DIALOG_UI);
        }

        /// <summary>
        /// Merges the lists into one ordered button list with duplicates removed: only the first
        /// xls entry, then receive, finish and other entries, each skipped if Contains already
        /// finds it. The exit entry is always sent last, outside the deduplication.
        /// </summary>
        private void InitBtn(List<TaskJQ> xls, List<TaskJQ> receiveJqs, List<TaskJQ> finishJqs, List<TaskJQ> otherJqs)
        {
            var btnJqs = new List<TaskJQ>();
            if (xls.Count > 0 && !btnJqs.Contains(xls[0]))
            {
                btnJqs.Add(xls[0]);
            }
            foreach (TaskJQ receiveTask in receiveJqs)
            {
                if (!btnJqs.Contains(receiveTask))
                {
                    btnJqs.Add(receiveTask);
                }
            }
            foreach (TaskJQ finishTask in finishJqs)
            {
                if (!btnJqs.Contains(finishTask))
                {
                    btnJqs.Add(finishTask);
                }
            }
            foreach (TaskJQ otherJq in otherJqs)
            {
                if (!btnJqs.Contains(otherJq))
                {
                    btnJqs.Add(otherJq);
                }
            }
            foreach (TaskJQ btnJq in btnJqs)
            {
                this.dispatchEvent(GlobalEvent.BTN_UI_SHOW_BTN, btnJq);
            }
            this.dispatchEvent(GlobalEvent.BTN_UI_SHOW_BTN, this.ExitJq);
        }

        /// <summary>
        /// Hands the entry to DIALOG_PROGRESS listeners and clears IsTalking, so the chain stops
        /// here instead of calling ToNext.
        /// </summary>
        private void ActProgress(TaskJQ taskJq)
        {
            IsTalking = false;
            this.dispatchEvent(GlobalEvent.DIALOG_PROGRESS, taskJq);
        }

        private void OnRemoveEle()
        {
            // Removes the map item under the current map key, then continues the chain.
            _mapService.DeleteItem(_mapModel.GetCurKey());
            ToNext();
        }

        private void OnNpcRemoveEle(TaskJQ taskJq)
        {
            // Both npcid and taskid are used as item ids here, and each is deleted with the same
            // second argument.
            _mapService.DeleteItem(taskJq.npcid,2);
            _mapService.DeleteItem(taskJq.taskid,2);
            ToNext();
        }

        /// <summary>
        /// npcid selects what is gained, and taskid carries the amount for currencies. For example,
        /// npcid 1 with taskid 50 adds 50 money, and npcid 2 adds to rmb instead. npcid 0 gives
        /// nothing, and any other npcid gives one of that prop.
        /// </summary>
        private void GainItem()
        {
            var taskJq = CurrentJqs.Peek();
            if (taskJq.npcid==0)
            {
                DebugTest.Print("什么都没有获得");
            }
            else if (taskJq.npcid == 1)
            {
                _gameModel.money += (int) taskJq.taskid;
            }
            else if (taskJq.npcid == 2)
            {
                _gameModel.rmb += (int) taskJq.taskid;
            }
            else
            {
                _gameModel.GetProps(taskJq.npcid, 1);
            }
            ToNext();
        }

        /// <summary>
        /// npcid selects what is lost. A value of 1 always removes exactly one money regardless of
        /// taskid, and 0 removes nothing. Any other npcid deletes that item, with a count of 20
        /// only for the entry whose id is 20000522.
        /// </summary>
        private void LostItem()
        {
            var taskJq = CurrentJqs.Peek();
            if (taskJq.npcid == 0)
            {
                DebugTest.Print("什么都没有丢失");

            }
            else if (taskJq.npcid == 1)
            {
                _gameModel.money -= 1;
            }
            else if (taskJq.id==20000522)
            {
                _gameModel.deleteItemByItemId(taskJq.npcid, 20);
            }
            else
            {
                _gameModel.deleteItemByItemId(taskJq.npcid);
            }
            ToNext();
        }

        private void ShowNpc(TaskJQ taskJq)
        {
            // Uses the queued entry, which is the same one passed in.
            _mapService.ShowMapItem(this.CurrentJqs.Peek().npcid, 2);
            ToNext();
        }

        private void ShowToast()
        {
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, this.CurrentJqs.Peek().word);
            ToNext();
        }

        /// <summary>
        /// Builds the next queue from hxid in order, skipping ids not found in the config and
        /// entries whose condition fails; a null entry yields an empty queue. The resulting count
        /// decides which ExecuteDialog branch runs.
        /// </summary>
        private Queue<TaskJQ> GetNextJq(TaskJQ taskJq)
        {
            var nextXds = new Queue<TaskJQ>();
            if (taskJq == null)
            {
                return nextXds;
            }
            foreach (var t in taskJq.hxid)
            {
                if (!this._configModel.JqVoArr.ContainsKey(t))
                {
                    continue;
                }
                var nextXd = this._configModel.JqVoArr[t];
                if (!IsValidJq(nextXd))
                {
                    continue;
                }
                nextXds.Enqueue(nextXd);
            }
            return nextXds;
        }

        /// <summary>
        /// The first start stores 1, and each later start adds 1.
        /// </summary>
        private void AddJqCount(int jqId)
        {
            if (JqExecuteCount.ContainsKey(jqId))
            {
                JqExecuteCount[jqId]++;
            }
            else
            {
                JqExecuteCount.Add(jqId,1);
            }
        }

        #endregion

        #region npc

        /// <summary>
        /// Scans the config's NPC entries by key and returns null when the id is absent.
        /// </summary>
        public NPC GetNpcById(int id)
        {
            foreach (var item in _configModel.NpcVoArr)
            {
                if (item.Key == id)
                {
                    return item.Value;
                }
            }
            // 如果没有id为npcId的NPCVO，则返回null
            return null;
        }
        private TaskJQ GetFhByNpc(NPC npc)
        {
            return null;
        }

        private List<TaskJQ> GetXlJqByNpc(NPC npc)
        {
            List<TaskJQ> xls = new List<TaskJQ>();
            return xls;
        }
                
        public List<TaskJQ> GetFromTaskJqByNpc(NPC npc)
        {
            var fromTaskJqs = new List<TaskJQ>();
            return fromTaskJqs;
        }
       
        public List<TaskJQ> GetToTaskJqByNpc(NPC npc)
        {
            var toTaskJqs = new List<TaskJQ>();
            return toTaskJqs;
        }

        private List<TaskJQ> GetOtherJqByNpc(NPC npc)
        {
            var otherTaskJqs = new List<TaskJQ>();
            return otherTaskJqs;
        }
      

        #endregion

        #region jq


        /// <summary>
        /// Throws if the id is not present.
        /// </summary>
        private TaskJQ GetJqById(int id)
        {
            return this._configModel.JqVoArr[id];
        }

        #endregion

        #region task

        private void OnReceiveTask(int taskId)
        {
            // ToNext continues the chain after the task is received.
            this.TaskService.ReceiveTask(taskId);         
            this.ToNext();
        }

        private void OnCompleteTask(int taskId)
        {
            this.TaskService.CompleteTask(taskId);
            // Completion also asks listeners to refresh the task display before the chain
            // continues.
            this.dispatchEvent(GlobalEvent.REFRESH_TASK);
            this.ToNext();
        }

        #endregion

        #region valid

        /// <summary>
        /// Evaluates the condition expression through LogicStringAnalysis, which calls
        /// IsValidJqUtil on the condition parts it checks.
        /// </summary>
        private bool IsValidJq(TaskJQ taskJq)
        {
            return LogicStringAnalysis.Instance.IsValid(taskJq.condition, IsValidJqUtil);
        }

        /// <summary>
        /// A null or empty condition passes. Any other string is split on underscores and passes;
        /// it fails only if the split throws, in which case the string is logged.
        /// </summary>
        public bool IsValidJqUtil(string condition)
        {
            if (string.IsNullOrEmpty(condition))
                return true;

            string[] cArr;
            try
            {
                cArr = condition.Split('_');
                return true;
            }
            catch (Exception e)
            {
                Debug.LogError("对话前置条件判断字符串错误，错误字符串：" + condition + ",错误信息：" + e.Message);
                return false;
            }
        }

        #endregion

        #region BAttle

        /// <summary>
        /// Closes the dialog, disables map touch and opens the fight-ready UI with the id offset by
        /// 1000, so npcid 8 becomes mapMonsterId 1008. No ToNext follows, so the chain ends here.
        /// </summary>
        private void Battle(int id)
        {
            dispatchEvent(GlobalEvent.CLOSE_DIALOG_UI);
            dispatchEvent(GlobalEvent.MAP_TOUCH, false);

            var battleVo = new FightReadyData()
            {
                mapMonsterId = id + 1000
            };
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fightRelated/FightReadyUI", uiCanvas.transform, FightReadyUI.NAME, battleVo));
        }


        /// <summary>
        /// Only result value 2, labelled a win in the log, triggers BattleEndWin with the model's
        /// MapMonsterId; the other listed values and any unlisted ones do nothing.
        /// </summary>
        private void FightOverHandler(GEvent gEvent)
        {
            if (gEvent.data == null)
            {
                return;
            }
            var battleType = (int) gEvent.data;
            Debug.Log("【0平局  1输了  2赢了 3時間到 4逃跑】战斗结果類型:" + battleType);

            switch (battleType)
            {
                case 0:
                case 1:
                case 3:
                case 4:
                    break;
                case 2:
                    this.BattleEndWin(_fightReadyModel.MapMonsterId);
                    break;
            }
        }

        /// <summary>
        /// Records the win first; a few fixed ids then also complete a task. For example, 1008
        /// completes 100002, 2002 completes 200007 and 2003 completes 200008. Other ids only get
        /// the record.
        /// </summary>
        private void BattleEndWin(int id)
        {
            DebugTest.Print($"战斗胜利，{id}");
            this.OnItemAct(id, true);
            switch (id)
            {
                case 1008:
                    this.TaskService.CompleteTask(100002);
                    break;
                case 2002:
                    this.TaskService.CompleteTask(200007);
                    break;
                case 2003:
                    this.TaskService.CompleteTask(200008);
                    break;
                case 1054:
                case 2001:
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Creates a zeroed record for the id on first use, increments its win or loss counter,
        /// then saves that one record.
        /// </summary>
        private void OnItemAct(int id, bool isWin)
        {
            if (!_mapItemModel.DbMapActItems.ContainsKey(id))
            {
                _mapItemModel.DbMapActItems.Add(id, new DbMapActItem(id, 0, 0, 0));
            }
            if (isWin)
            {
                _mapItemModel.DbMapActItems[id].BattleWin++;
            }
            else
            {
                _mapItemModel.DbMapActItems[id].BattleLost++;
            }
            _mapItemModel.SaveData(_mapItemModel.DbMapActItems[id]);
        }
    }
}
