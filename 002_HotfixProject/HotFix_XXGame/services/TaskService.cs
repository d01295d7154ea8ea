/*
 * Runs the task lifecycle on top of TaskModel.TaskVoDic, where each TaskVo is keyed by task id and
 * carries a TaskState that moves from -1 to 0 on receive and from 0 to 1 on complete. ReceiveTask
 * and CompleteTask check that state, change it, report the change to the server through
 * sendTaskMsg, dispatch UI refresh events and then recurse into the task's childid list. The other
 * public methods only read this shared state: cooldowns, readiness for receiving, map marks for
 * cells, special map rules and display text. init must run first, because every method depends on
 * the model references it caches.
 */
using ILRuntimeMVCS;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Google.Protobuf;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using Xiuxian.Zhangmen.Road;
using HotFix_XXGame.unitls;
using HotFix_XXGame.unitls.TimerTask;
using HotFix_XXGame.globals;
using UnityEngine;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// Services in this file are fetched by their NAME field through getService, and the result is
    /// cast with as.
    /// </summary>
    public class TaskService : MVCSService
    {
        public static string NAME = "TaskService";

        /// <summary>
        /// Read and written through the model, so every user of TaskModel sees the same value;
        /// ReceiveTaskUtil sets it and CompleteTask replaces it.
        /// </summary>
        public TaskVo CurrentMainTaskVo => _taskModel.CurrentMainTaskVo;

        public string TaskDest
        {
            // Null when no current main task is set or when it has no Task.
            get { return CurrentMainTaskVo?.Task?.Dest; }
        }

        private TaskModel _taskModel;
        private ConfigModel _configModel;
        private MapItemModel _mapItemModel;
        private MapEventModel _mapEventModel;
        private AdventureModel _adventureModel;
        private GameModel _gameModel;
        private NpcModel _npcModel;

        #region service

        /// <summary>
        /// Resolved again on every access, unlike _newItemService, which is fetched once in init.
        /// </summary>
        private AffairTaskService _affairTaskService => getService(AffairTaskService.NAME) as AffairTaskService;
        private TimerSystemService _timerSystemService => getService(TimerSystemService.NAME) as TimerSystemService;
        private NewItemService _newItemService;

        #endregion

        /// <summary>
        /// Each as cast leaves its field null when the lookup returns something of another type.
        /// </summary>
        protected override void init()
        {
            _taskModel = getModel(TaskModel.NAME) as TaskModel;
            _npcModel = getModel(NpcModel.NAME) as NpcModel;
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _mapEventModel = getModel(MapEventModel.NAME) as MapEventModel;
            _mapItemModel = getModel(MapItemModel.NAME) as MapItemModel;
            _configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _adventureModel = getModel(AdventureModel.NAME) as AdventureModel;
            _newItemService = getService(NewItemService.NAME) as NewItemService;
        }

        /// <summary>
        /// Serializes twice: the TaskInfo bytes become the Body of a Packet tagged CmdSaveTask, and
        /// that whole Packet is what goes over the socket; callers here pass status 0 on receive
        /// and 1 on complete.
        /// </summary>
        public void sendTaskMsg(int task_id, int status, string ex_info)
        {
            // Fetched on each call; a null result would fail at sendMsg.
            var wsService = getService(WebSocketService.NAME) as WebSocketService;

            Packet pkt = new Packet();
            pkt.Command = Command.CmdSaveTask;

            var msg = new TaskInfo();
            msg.TaskId = task_id;
            msg.Status = status;
            msg.ExInfo = ex_info;
            
            byte[] msgBytes = msg.ToByteArray();
            pkt.Body = Google.Protobuf.ByteString.CopyFrom(msgBytes);

            byte[] data = pkt.ToByteArray();
            wsService.sendMsg(data);
        }

        /// <summary>
        /// Gate that decides, per state and completion limit, whether ReceiveTaskUtil runs; it has
        /// no default case, so any state outside -1, 0 and 1 does nothing.
        /// </summary>
        public void ReceiveTask(int taskId)
        {
            // The lookup uses the dictionary indexer, so an unknown id throws before the null
            // check; the check only catches a null stored value.
            TaskVo taskVo = GetTaskVoById(taskId);
            if (taskVo == null)
            {
                return;
            }

            switch (taskVo.TaskState)
            {
                /*
                 * -1未接取，0已接取(未完成)，1已完成
                 */
                case -1:
                    //可重复完成未接取
                    ReceiveTaskUtil(taskVo);
                    break;
                case 0:
                    Debug.Log("任务:" + taskVo.Task.name + "已经接取");
                    break;
                case 1:
                    // Worked cases: MaxCompleteCount 1 refuses, -1 always allows, and 3 with
                    // CompleteCount 2 allows while CompleteCount 3 refuses.
                    if (taskVo.Task.MaxCompleteCount == 1)
                    {
                        Debug.Log("任务:" + taskVo.Task.name + "已经完成,并且不是可重复完成性任务");
                    }
                    /*
                     * MaxCompleteCount==-1可重复无数次
                     * MaxCompleteCount==xx限制次数
                     */
                    else if (taskVo.Task.MaxCompleteCount == -1)
                    {
                        //可重复完成已经接取
                        ReceiveTaskUtil(taskVo);
                    }
                    else if (taskVo.CompleteCount >= taskVo.Task.MaxCompleteCount)
                    {
                        Debug.Log("任务:" + taskVo.Task.name + "已经完成,并且已经达到完成次数上限");
                    }
                    else
                    {
                        //可重复完成已经完成(没达到次数上限)可接取
                        ReceiveTaskUtil(taskVo);
                    }
                    break;
            }
        }

        /// <summary>
        /// Receives without checking state, so callers such as ReceiveTask must do the gating; the
        /// state and follow flag are set before TaskInfoToJson reads the task, but LastReceiveTime
        /// is set only after the message is sent.
        /// </summary>
        public void ReceiveTaskUtil(TaskVo task)
        {
            Debug.Log("接取任务：" + task.Task.name);
            task.TaskState = 0;
            // A shown, top-level task of type 1 is always followed.
            if (task.Task.type == 1 && task.Task.IsShow && !task.Task.IsChild)
                task.IsFollow = true;
            // Any task is also followed while fewer than two are followed, for example when
            // FollowTaskCount is 1.
            if (_taskModel.FollowTaskCount < 2)
                task.IsFollow = true;
            sendTaskMsg(task.Task.Key, 0, _taskModel.TaskInfoToJson(task));
            dispatchEvent(GlobalEvent.REFRESH_OLD_ROLE_UI);
            dispatchEvent(GlobalEvent.REFRESH_TASK_ZZ);
          
            //任务事件提示.
            dispatchEvent(GlobalEvent.TASK_EVENT_TIP, new List<string>() {task.Task.recnpc, task.Task.tonpc});

            //接取时间
            task.LastReceiveTime = _gameModel.CurrentServerTime;
            
            //tcm4 逻辑 单主线只能接一条
            if (task.Task.type == 1 && task.TaskState == 0 && task.Task.childid.Length == 0)
            {
                // Only a type 1 task with no children becomes the current main task; TaskState was
                // just set to 0, so that part of the test always holds here.
                _taskModel.CurrentMainTaskVo = task;
               
            }

            // Children go through ReceiveTask, so each one passes its own state and limit checks,
            // and deeper levels recurse in the same way.
            foreach (int childId in task.Task.childid)
            {
                ReceiveTask(childId);
            }
        }

        /// <summary>
        /// Acts only on a received task (state 0); the other states only log.
        /// </summary>
        public void CompleteTask(int taskId)
        {
            TaskVo taskVo = GetTaskVoById(taskId);
            if (taskVo == null)
            {
                return;
            }

            if (taskVo.TaskState == 0)
            {
                Debug.Log("完成任务：" + taskVo.Task.name);
                taskVo.TaskState = 1;
                // The state is set to 1 before the JSON is built, so the server copy records
                // completion.
                sendTaskMsg(taskId, 1, _taskModel.TaskInfoToJson(taskVo));
               
                //任务提示.
                dispatchEvent(GlobalEvent.TASK_EVENT_TIP, new List<string>() {taskVo.Task.recnpc, taskVo.Task.tonpc});
                //任务完成通知到奇遇
                _adventureModel.InformAdventureAll(101, taskId);

                // Children are completed after the parent; a child that was never received only
                // logs "未接取" and stays as it is.
                foreach (int childId in taskVo.Task.childid)
                {
                    CompleteTask(childId);
                }

                //每日任务dailyask
                
                
                if (taskVo.Task.IsChild == false)
                {
                    if (taskVo.Task.type == 1)
                    {
                        // The daily-task id sent depends on the task type; any other type sends
                        // nothing.
                        dispatchEvent(GlobalEvent.DAILY_TASK_INFO_SEND, 50013);
                    }
                    else if (taskVo.Task.type == 2)
                    {
                        dispatchEvent(GlobalEvent.DAILY_TASK_INFO_SEND, 50014);
                    }
                    
                    // Passes how many of the two tasks checked in GetTaskCountInTcm are completed,
                    // a value from 0 to 2.
                    _affairTaskService.UpdateCount(TargetType.Other, "3600", GetTaskCountInTcm(), false);
                }
                //tcm4 逻辑 单主线只能接一条
                else if (taskVo == _taskModel.CurrentMainTaskVo)
                {
                    // Only reached for child tasks: it picks the first received leaf task of type
                    // 1 in dictionary enumeration order, or null if there is none; taskVo is
                    // already in state 1, so it cannot be picked again.
                    _taskModel.CurrentMainTaskVo = _taskModel.TaskVoDic.Values.FirstOrDefault(q =>
                        q.TaskState == 0 && q.Task.type == 1 && q.Task.childid.Length == 0);
                }


                //完成时间
                taskVo.LastCompleteTime = _gameModel.CurrentServerTime;
                // The completion time is recorded after the message is sent, so it is not part of
                // that JSON.
                dispatchEvent(GlobalEvent.MAP_TASK_SIDEBAR_REFRESH);
                dispatchEvent(GlobalEvent.REFRESH_OLD_ROLE_UI);
            }
            else if (taskVo.TaskState == 1)
            {
                Debug.Log("任务:" + taskVo.Task.name + "已经完成");
            }
            else if (taskVo.TaskState == -1)
            {
                Debug.Log("任务:" + taskVo.Task.name + "未接取");
            }
        }


        /// <summary>
        /// Throws for an id missing from TaskVoDic, and so do IsTaskComplete and the other id-based
        /// queries.
        /// </summary>
        public bool IsTaskReceive(int taskId)
        {
            TaskVo taskVo = GetTaskVoById(taskId);
            if (taskVo.TaskState == 0)
            {
                return true;
            }

            return false;
        }

        public bool IsTaskComplete(int taskId)
        {
            TaskVo taskVo = GetTaskVoById(taskId);
            if (taskVo.TaskState == 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True for states 0 and 1, false only for -1.
        /// </summary>
        public bool IsTaskOk(int taskId)
        {
            return IsTaskReceive(taskId) || IsTaskComplete(taskId);
        }

        /// <summary>
        /// CurMonsterCount holds underscore-separated kill counts in monids order; for example,
        /// "3_5" with monnum [3, 10] fails because 5 &lt; 10.
        /// </summary>
        public bool IsTaskConditionOk(int taskId)
        {
            TaskVo taskVo = GetTaskVoById(taskId);
            if (taskVo.Task.monids.Length == 0)
            {
                return true;
            }
            DebugTest.Error("任务杀怪:"+taskVo.CurMonsterCount);
            
            // An empty count string becomes all zeros, so the check fails unless each required
            // number is 0 or less; a segment that is not a number makes int.Parse throw.
            var tip1 = !string.IsNullOrWhiteSpace(taskVo.CurMonsterCount)
                ? taskVo.CurMonsterCount.Split('_').Select(int.Parse).ToArray()
                : new int[taskVo.Task.monids.Length];

            for (int m = 0; m < taskVo.Task.monids.Length; m++)
            {
                if (tip1[m] < taskVo.Task.monnum[m])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A one-time task is ready only while never received; other tasks use the repeat rules
        /// below, and anything else returns false.
        /// </summary>
        public bool IsTaskReadyReceive(int taskId)
        {
            TaskVo taskVo = GetTaskVoById(taskId);
            if (taskVo.Task.MaxCompleteCount == 1)
            {
                return taskVo.TaskState == -1;
            }

            // Because && binds tighter than ||, this reads (limited and under limit) or unlimited;
            // MaxCompleteCount 0 never qualifies.
            if (taskVo.Task.MaxCompleteCount > 1 && taskVo.CompleteCount < taskVo.Task.MaxCompleteCount ||
                taskVo.Task.MaxCompleteCount == -1)
            {
                if (taskVo.TaskState == 1 || taskVo.TaskState == -1)
                {
                    // A task that has never been completed is ready at once, with no wait.
                    if (taskVo.LastCompleteTime == 0)
                    {
                        return true;
                    }

                    // Otherwise the task waits until server time reaches the time GetNextHourTime
                    // returns for the last completion with argument 8.
                    int lastReceiveNextReceiveTime = TimeUtil.GetNextHourTime(taskVo.LastCompleteTime, 8);
                    if (_gameModel.CurrentServerTime >= lastReceiveNextReceiveTime)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Zero and negative remaining times both count as ready.
        /// </summary>
        public bool TaskCoolDownOk(int taskId)
        {
            return TaskCoolDownTime(taskId) <= 0;
        }

        /// <summary>
        /// Remaining seconds only while the task is received and has a cooldown; for example,
        /// received at 1000 with cooldown 300 at server time 1200 gives 100, and the result turns
        /// negative once the cooldown has passed.
        /// </summary>
        public int TaskCoolDownTime(int taskId)
        {
            TaskVo taskVo = GetTaskVoById(taskId);

            if (taskVo.TaskState != 0)
            {
                return 0;
            }

            if (taskVo.Task.TaskCoolDown == 0)
            {
                return 0;
            }

            return taskVo.LastReceiveTime + taskVo.Task.TaskCoolDown - _gameModel.CurrentServerTime;
        }

        public int GetTaskCompleteTime(int taskId)
        {
            return GetTaskVoById(taskId).LastCompleteTime;
        }

        #region 包装模型的模型方法

        /// <summary>
        /// Uses the indexer, so a missing id throws KeyNotFoundException instead of returning null.
        /// </summary>
        private TaskVo GetTaskVoById(int id)
        {
            return _taskModel.TaskVoDic[id];
        }

        #endregion

        #region 包装服务的通用方法

        /// <summary>
        /// Returns a new empty list for any npcId, and so does GetFinTaskVoByNpcId.
        /// </summary>
        public List<TaskVo> GetRecTaskVoByNpcId(int npcId)
        {
            return new List<TaskVo>();
        }

        public List<TaskVo> GetFinTaskVoByNpcId(int npcId)
        {
            return new List<TaskVo>();
        }
        

        /// <summary>
        /// Each of these filters builds a new list snapshot; later changes to the dictionary do not
        /// show up in it.
        /// </summary>
        public List<TaskVo> GetAllReceivedTaskVos()
        {
            return _taskModel.TaskVoDic.Values.Where(q => q.TaskState == 0).ToList();
        }

        public List<TaskVo> GetAllReceivedMainTaskVos()
        {
            return _taskModel.TaskVoDic.Values.Where(q =>q.TaskState == 0 && q.Task.type == 1 && q.Task.IsShow).ToList();
        }

        public List<TaskVo> GetAllReceivedSubTaskVos()
        {
            return _taskModel.TaskVoDic.Values.Where(q =>q.TaskState == 0 && q.Task.type == 2 && q.Task.IsShow).ToList();
        }

        public List<TaskVo> GetAllCompletedTaskVos()
        {
            return _taskModel.TaskVoDic.Values.Where(q => q.TaskState == 1).ToList();
        }

        /// <summary>
        /// Keeps the childid order and throws if any child id is missing.
        /// </summary>
        public List<TaskVo> GetChildTask(TaskVo taskVo)
        {
            return taskVo.Task.childid.Select(GetTaskVoById).ToList();
        }

        #endregion

        #region 内容显示处理

        /// <summary>
        /// Result is 0, 1 or 2.
        /// </summary>
        private int GetTaskCountInTcm()
        {
            var arr = new int[] {200005, 200006};
            var count = 0;
            foreach (int i in arr)
            {
                if (IsTaskComplete(i))
                    count++;
            }

            return count;
        }
        /// <summary>
        /// 这是事件的标记.
        /// </summary>
        public MarkType HasTask(CellType cellType, int cellId)
        {
            // Priority: a received main task in the completion list returns Main3 if its condition
            // holds and Main2 if not; a valid side task gives Sub3 but scanning goes on; then an
            // unreceived, valid main task returns Main1, and a side task sets Sub1, which
            // overrides an earlier Sub3.
            MarkType markType = MarkType.None;

            // A cell id of zero or less is treated as no cell.
            if (cellId <= 0)
                return markType;

            // Builds the lookup key from the enum's integer and the id, for example "2_15" for
            // enum value 2 and cell 15.
            string key = $"{(int) cellType}_{cellId}";

            if (_taskModel.CompleteTaskVoArr.TryGetValue(key, out List<Task> completeTaskVos))
            {
                //寻找可完成任务列表
                foreach (var task in completeTaskVos)
                {
                    // Only tasks already received can give a completion mark.
                    if (_taskModel.TaskVoDic[task.Key].TaskState != 0)
                        continue;

                    //只有满足完成任务的条件下才会标记
                    if (_mapEventModel.IsValidCondition(task.CompleteCondition))
                    {
                        if (task.type == 1)
                        {
                            markType = MarkType.Main3;
                            return markType;
                        }
                        else if (task.type == 2)
                        {
                            //支线只能接一个
                            markType = MarkType.Sub3;
                        }
                    }
                    else
                    {
                        
                        if (task.type == 1)
                        {
                            //任务事件的主线标记
                            markType = MarkType.Main2;
                            return markType;
                        }
                    }
                }
            }

            if (_taskModel.ReceiveTaskVoArr.TryGetValue(key, out List<Task> receiveTaskVos))
            {
                //寻找可接的任务
                foreach (var task in receiveTaskVos)
                {
                    // Only tasks never received can give a receive mark.
                    if (_taskModel.TaskVoDic[task.Key].TaskState != -1)
                        continue;

                    //只有满足条件的任务才会进行标记
                    if (!_mapEventModel.IsValidCondition(task.ReceiveCondition)) continue;
                    if (task.type == 1)
                    {
                        markType = MarkType.Main1;
                        return markType;
                    }

                    if (task.type == 2)
                    {
                        //支线只能接一个
                        markType = MarkType.Sub1;
                    }
                }
            }
            
            return markType;
        }

        /// <summary>
        /// Hides the item once its interaction count reaches MaxActCount; otherwise the item's
        /// configured ActShowType is used, and a missing id throws.
        /// </summary>
        public ActShowType ActItemShow(int actItemId)
        {
            if (GetActItemActCount(actItemId) >= _mapItemModel.MapItemVoDic[actItemId].MaxActCount)
            {
                return ActShowType.None;
            }

            return _mapItemModel.MapItemVoDic[actItemId].ActShowType;
        }

        private int GetActItemActCount(int id)
        {
            //和对应地图交互物的互动次数
            return _mapItemModel.GetMapItemActNum(id);
        }

        /// <summary>
        /// Both NPC lookups return a new empty list whatever NPC is passed.
        /// </summary>
        private List<TaskJQ> GetFromTaskJqByNpc(NPC npc)
        {
            var FromTaskJQ = new List<TaskJQ>();
            return FromTaskJQ;
        }

        private List<TaskJQ> GetToTaskJqByNpc(NPC npc)
        {
            return new List<TaskJQ>();
        }

        #endregion

        #region 特殊处理各识别表的内容

        /// <summary>
        /// mapId is not read; item 10002 is hidden once task 100013 is complete, item 10004 after
        /// its first interaction, and any other item shows.
        /// </summary>
        public bool IsActItemInMap(int actItemId, int mapId)
        {
            switch (actItemId)
            {
                case 10002:
                    if (IsTaskComplete(100013))
                        return false;
                    break;
                case 10004:
                    if (_mapItemModel.GetMapItemActNum(10004) >= 1)
                        return false;
                    break;
            }

            return true;
        }

        /// <summary>
        /// Only the 100→200 link is gated, open once task 100011 is received or completed; every
        /// other pair is allowed.
        /// </summary>
        public bool IsTeleportInMap(int sourceMapId, int destMapId)
        {
            if (sourceMapId == 100 && destMapId == 200)
            {
                if (IsTaskReceive(100011) || IsTaskComplete(100011))
                    return true;
                else
                    return false;
            }
            
            return true;
        }

        /// <summary>
        /// Only map 100 counts as open.
        /// </summary>
        [System.Obsolete]
        public bool IsMapOpen(int mapId)
        {
            if (mapId == 100)
            {
                return true;
            }

            return false;
        }


        #endregion


        #region 任务动态显示信息

        /// <summary>
        /// Builds progress lines in a fixed order: child tasks, then items, then monsters; each
        /// progress number is wrapped between the highlight prefix and the normal prefix.
        /// </summary>
        public string GetTaskContent(TaskVo taskVoValue, string normalColorPrefix = "",
            string highlightColorPrefix = "")
        {
            //内容
            StringBuilder tip2 = new StringBuilder();
            // The leading newline puts the progress lines under msg1 when GetCdTaskBeforeMsg
            // appends this text.
            tip2.Append("\n");
            //收集子任务
            if (taskVoValue.Task.childid.Length > 0)
            {
                foreach (int id in taskVoValue.Task.childid)
                {
                    TaskVo t = _taskModel.TaskVoDic[id];

                    if (t.Task.childid.Length == 0)
                    {
                        // A leaf child shows its raw TaskState over 1, so it reads -1/1, 0/1 or
                        // 1/1.
                        tip2.Append(
                            $"{t.Task.msg1}   {highlightColorPrefix}{t.TaskState}/1{normalColorPrefix}");
                        tip2.Append("\n");
                    }
                    else
                    {
                        tip2.Append(t.Task.msg1 + "   ");
                        var completeCount = 0;
                        // A child with its own children shows completed grandchildren over their
                        // total, for example 2/3.
                        int count = t.Task.childid.Length;
                        foreach (int childId in t.Task.childid)
                        {
                            if (_taskModel.TaskVoDic[childId].TaskState == 1)
                            {
                                completeCount++;
                            }
                        }

                        tip2.Append($"{highlightColorPrefix}{completeCount}/{count}{normalColorPrefix}");

                        tip2.Append("\n");
                    }
                }
            }

            //收集物品
            for (int i = 0; i < taskVoValue.Task.itemids.Length; i++)
            {
                int itemId = taskVoValue.Task.itemids[i];
                // Item name and owned count come from NewItemService, with the required count
                // taken from itemnum at the same index.
                string itemName = _newItemService.GetNameByItemId(itemId);
                int haveNum = _newItemService.GetCountByItemId(itemId);
                tip2.Append(
                    $"{highlightColorPrefix}{itemName}   {haveNum}/{taskVoValue.Task.itemnum[i]}{normalColorPrefix}");
                tip2.Append("\n");
            }

            //杀怪
            var tip1 = new int[taskVoValue.Task.monids.Length];
            // When the string has fewer segments than monids, the missing counts stay 0.
            if (!string.IsNullOrWhiteSpace(taskVoValue.CurMonsterCount))
            {
                string[] arr = taskVoValue.CurMonsterCount.Split('_');
                for (int i = 0; i < arr.Length; i++)
                {
                    tip1[i] = int.Parse(arr[i]);
                }
            }

            for (int m = 0; m < taskVoValue.Task.monids.Length; m++)
            {
                int monId = taskVoValue.Task.monids[m];
                // A monster id missing from NpcDic throws here.
                string monName = _npcModel.NpcDic[monId].name1;
                int count = tip1[m];
                tip2.Append($"{highlightColorPrefix}{monName}   {count}/{taskVoValue.Task.monnum[m]}{normalColorPrefix}");
                tip2.Append("\n");
            }

            return tip2.ToString();
        }

        /// <summary>
        /// Short version of GetCdTaskBeforeMsg, with text passed through the subString extension
        /// (0, 8, "...").
        /// </summary>
        public string GetCdTaskBeforeMsgDot(TaskVo taskVo)
        {
            string NextTimeStr = string.Empty;
            if (taskVo.Task.TaskCoolDown == 0)
                NextTimeStr = (taskVo.Task.msg1.subString( 0, 8, "...")) ?? "";
            else
            {
                // A task with a cooldown that is not received gets 0 here and so shows Msg1Cd, the
                // same as one whose cooldown has run out.
                int lastTime = TaskCoolDownTime(taskVo.Task.Key);
                if (lastTime <= 0)
                {
                    NextTimeStr = (taskVo.Task.Msg1Cd.subString( 0, 8, "..."));
                }
                else
                {
                    NextTimeStr = (taskVo.Task.msg1.subString( 0, 8, "...") + " " +
                                  TimeNumToStr.getTimeStr(lastTime, false));
                }
            }

            return NextTimeStr;
        }

        /// <summary>
        /// msg2 switches between the second and first texts; the progress lines from GetTaskContent
        /// are added only for tasks without a cooldown when msg2 is false.
        /// </summary>
        public string GetCdTaskBeforeMsg(TaskVo taskVo, bool msg2 = false)
        {
            string NextTimeStr = string.Empty;
            if (taskVo.Task.TaskCoolDown == 0)
                NextTimeStr = msg2 ? taskVo.Task.msg2 : (taskVo.Task.msg1 + GetTaskContent(taskVo, "", ""));
            else
            {
                // As in the short version, a zero or negative result, including for a task that is
                // not received, picks the Cd texts.
                int lastTime = TaskCoolDownTime(taskVo.Task.Key);
                if (lastTime <= 0)
                {
                    NextTimeStr = msg2 ? taskVo.Task.Msg2Cd : taskVo.Task.Msg1Cd;
                }
                else
                {
                    if (msg2)
                        NextTimeStr = taskVo.Task.msg2 + " " + TimeNumToStr.getTimeStr(lastTime, false);
                    else
                        NextTimeStr = taskVo.Task.msg1 + " " + TimeNumToStr.getTimeStr(lastTime, false);
                }
            }

            return NextTimeStr;
        }

        #endregion

      

      

    

        #region 测试代码

        /// <summary>
        /// In test mode, releasing the T key receives task 200999 through the normal ReceiveTask
        /// checks.
        /// </summary>
        protected override void gameUpdate()
        {
            if (Main.IsTest)
            {
                if (Input.GetKeyUp(KeyCode.T))
                {
                    ReceiveTask(200999);
                    DebugTest.Error($"测试接受任务，{200999}");
                }
            }
        }

        #endregion
    }
}
