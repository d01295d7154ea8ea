/*
 * Rebuilds the client's task state from the server's task list, and tracks the current main task,
 * followed tasks and each task's extra data saved as JSON. init resolves the peer models and must
 * run before initData. initData resets achievement and daily data, rebuilds TaskVoDic from config,
 * then routes each server record by TaskId. Reserved ids feed GameModel or AffairTaskModel; fixed
 * id ranges fill achievement, daily or weekly task and activity entries; the rest update
 * TaskVoDic. Expired daily or weekly entries set flags that trigger resets after the loop.
 * TaskInfoToJson and JsonToTaskInfo write and read a task's extra data.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Google.Protobuf;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;
using Xiuxian.Zhangmen.Road;


namespace HotFix_XXGame.models
{
    public class TaskModel : MVCSModel
    {
        public static string NAME = "TaskModel";

        public Dictionary<string, List<Task>> ReceiveTaskVoArr { get; set; }= new Dictionary<string, List<Task>>();
        public Dictionary<string, List<Task>> CompleteTaskVoArr { get; set; }= new Dictionary<string, List<Task>>();
        
        private ConfigModel _configModel;
        private TaskService _taskService;
        private AchievementModel _achievementModel;
        private NewRoleModel _newRoleModel;
        private NewItemModel _newItemModel;
        private DailyTaskModel _dailyTaskModel;
        /// <summary>
        /// Looked up from the model registry on every access rather than cached in init.
        /// </summary>
        private AffairTaskModel _affairTaskModel => (AffairTaskModel) getModel(AffairTaskModel.NAME);
        /// <summary>
        /// One entry per configured task, keyed by task id; replaced wholesale by InitTask on every
        /// initData call.
        /// </summary>
        public Dictionary<int,TaskVo> TaskVoDic = new Dictionary<int, TaskVo>();
        /// <summary>
        /// Reads through to ConfigModel, so it is only usable after init has assigned _configModel.
        /// </summary>
        public Dictionary<int, Task> TaskDic => _configModel.TaskDic;

        public TaskVo _currentMainTaskVo;

        /// <summary>
        /// The setter dispatches TASK_DEST_CHANGE on every assignment, even when the same task is
        /// assigned again.
        /// </summary>
        public TaskVo CurrentMainTaskVo
        {
            get => _currentMainTaskVo;
            set
            {
                _currentMainTaskVo = value;
                Dispatcher.getInstance().dispatchEvent(GlobalEvent.TASK_DEST_CHANGE);
            }
        }

        /// <summary>
        /// Counts tasks that are in progress (state 0), followed, not a child task and shown; e.g.
        /// two followed in-progress tasks, one of them a child, give 1.
        /// </summary>
        public int FollowTaskCount
        {
            get
            {
                if (TaskVoDic == null)
                    return 0;

                return TaskVoDic.Where(q => q.Value.TaskState == 0 && q.Value.IsFollow && !q.Value.Task.IsChild && q.Value.Task.IsShow).Count();
            }
        }

        GameModel gameModel;
        /// <summary>
        /// Set while reading daily or weekly task records whose refresh time has passed; read after
        /// the loop to reset activity rewards.
        /// </summary>
        private bool _isDayActivityRefresh;
        private bool _isWeekActivityRefresh;

        /// <summary>
        /// Resolves the peer models once; initData depends on all of them being present.
        /// </summary>
        public override void init()
        {
            TaskVoDic = new Dictionary<int, vo.TaskVo>();
            _configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _newRoleModel = getModel(NewRoleModel.NAME) as NewRoleModel;
            gameModel = ((GameModel) getModel(GameModel.NAME));
            _achievementModel = ((AchievementModel) getModel(AchievementModel.NAME));
            _dailyTaskModel = ((DailyTaskModel) getModel(DailyTaskModel.NAME));
            _newItemModel = ((NewItemModel) getModel(NewItemModel.NAME));
        }

        public void initData(Google.Protobuf.Collections.RepeatedField<Xiuxian.Zhangmen.Road.TaskInfo> tasks)
        {
            _isDayActivityRefresh = false;
            _isWeekActivityRefresh = false;
            _achievementModel.InitAchievement();
            _dailyTaskModel.InitDailyTask();
            InitTask();
            // Becomes true only when a record with id 99998 is present; controls the role cleanup
            // after the loop.
            bool IsYD = false;
            for (int i = 0; i < tasks.Count; i++)
            {
                // Reserved id: its ExInfo carries an integer "id" that goes straight into
                // GameModel and is not treated as a task.
                if (tasks[i].TaskId == 99998)
                {
                    JsonData json = JsonMapper.ToObject(tasks[i].ExInfo);
                    gameModel.nowRealYDIndex = (int)json["id"];
                    Debug.LogError("新手引导Index:" + gameModel.nowRealYDIndex);
                    IsYD = true;
                    continue;
                }

                // Reserved id: "id" is an underscore-joined list, e.g. "3_5_7" appends 3, 5 and 7;
                // the list is appended to, not cleared, and an empty piece makes int.Parse throw.
                if (tasks[i].TaskId == 99997)
                {
                    JsonData json = JsonMapper.ToObject(tasks[i].ExInfo);
                    string materialIndexList = (string)json["id"];
                    string[] indexStr = materialIndexList.Split('_');
                    foreach (var a in indexStr)
                    {
                        gameModel.nowYDmaterialIndex.Add(int.Parse(a));
                    }

                    continue;
                }

                if (tasks[i].TaskId == AffairTaskModel.AFFAIR_TASK_ID)
                {
                    _affairTaskModel.LoadData(tasks[i].ExInfo);
                    continue;
                }


                // Ids 20001 to 29999 are achievements; bounds are exclusive, so 20000 and 30000
                // fall through to the ordinary task branch.
                if (tasks[i].TaskId > 20000 && tasks[i].TaskId < 30000)
                {
                    JsonData json = JsonMapper.ToObject(tasks[i].ExInfo);
                    // An id with no configured achievement is ignored.
                    var vo = _achievementModel.achievementVos.FirstOrDefault(q => q.Key == tasks[i].TaskId);
                    if (vo != null)
                    {
                        vo.m_achievementTimeNum = json.Keys.Contains("achNum")
                            ? (int)json["achNum"]
                            : 0; //任务当前进度
                        if (json.Keys.Contains("status") &&
                            json["status"].ToString() != "") //任务状态 达到条件未领取，该条件已领取， 
                        {
                            // "False" entries become -1 before parsing; a status list shorter than
                            // m_status leaves the extra stages unchanged.
                            string[] statuslist = json["status"].ToString().Split('_');
                            for (int j = 0; j < vo.m_status.Count; j++)
                            {
                                if (statuslist.Length != 0 && statuslist.Length > j)
                                {
                                    if (statuslist[j] == "False")
                                    {
                                        statuslist[j] = "-1";
                                    }

                                    int a = int.Parse(statuslist[j]);
                                    vo.m_status[j] = a;
                                }

                                // Progress wins over the stored status: with achNum 5 and stages 3
                                // and 10, a stored "False_False" becomes 0 for stage one and stays
                                // -1 for stage two. When "status" is absent or empty, this loop
                                // does not run at all.
                                if (vo.m_achievementTimeNum < vo.m_achievementStage[j] && vo.m_status[j] != -1)
                                {
                                    vo.m_status[j] = -1;
                                }
                                else if (vo.m_achievementTimeNum >= vo.m_achievementStage[j] && vo.m_status[j] == -1)
                                {
                                    vo.m_status[j] = 0;
                                }
                            }
                        }

                        if (json.Keys.Contains("speCj") &&
                            json["speCj"].ToString() != "") //言灵成就，缓存成就已完成的 id（对应健康值中的text）
                        {
                            string[] spList = json["speCj"].ToString().Split('_');
                            for (var j = 0; j < spList.Length; j++)
                            {
                                vo.m_StrList.Add(spList[j]);
                            }
                        }
                    }
                }
                else if (tasks[i].TaskId > 40000 && tasks[i].TaskId < 60000)
                {
                    //日常任务范围
                    JsonData json = JsonMapper.ToObject(tasks[i].ExInfo);

                    // 40001 to 49999 are looked up as daily tasks, 50000 to 59999 as weekly tasks.
                    var vo = tasks[i].TaskId < 50000
                        ? _dailyTaskModel.dailyTaskVos.FirstOrDefault(q => q.Key == tasks[i].TaskId)
                        : _dailyTaskModel.weekTaskVos.FirstOrDefault(q => q.Key == tasks[i].TaskId);

                    if (vo != null)
                    {
                        vo.m_TaskUpdateTime = json.GetValueInt("upt");
                        // The saved refresh time "upt" has passed, so the saved progress is
                        // discarded instead of restored.
                        if (vo.m_TaskUpdateTime <= (int) gameModel.serverTime)
                        {
                            //过这次调用的刷新时间点
                            if (vo.Key > 50000)
                            {
                                //周任务id在50000以上
                                vo.m_TaskUpdateTime = TimeUtil.GetNextWeekTaskTime(System.Convert.ToInt32(gameModel.serverTime));
                                _isWeekActivityRefresh = true;
                            }
                            else
                            {
                                vo.m_TaskUpdateTime =
                                    TimeUtil.GetNextDayTaskTime(System.Convert.ToInt32(gameModel.serverTime),4);
                                _isDayActivityRefresh = true;
                            }

                            // Progress, status and the special list are reset, and
                            // DailyTaskService is asked to reinitialise the task on the server.
                            vo.m_dailyTaskTimeNum = 0;
                            vo.m_status = -1;
                            vo.m_StrList = new List<string>();
                            //过时间了 调用接口刷新活动数值
                            (MVCSBaseData.serviceDic[DailyTaskService.NAME] as DailyTaskService).sendInitTask(vo.Key);
                        }
                        else
                        {
                            // Still inside the current period: progress defaults to 0 and status
                            // to -1 when their keys are missing.
                            vo.m_dailyTaskTimeNum =
                                json.Keys.Contains("dtn") ? (int) json["dtn"] : 0; //任务当前进度
                            vo.m_status = json.Keys.Contains("sts") ? (int) json["sts"] : -1; //任务当前状态
                            if (json.Keys.Contains("spetask") && json["spetask"].ToString() != "") //特殊任务两个
                            {
                                string[] spList = json["spetask"].ToString().Split('_');
                                for (var j = 0; j < spList.Length; j++)
                                {
                                    vo.m_StrList.Add(spList[j]);
                                }
                            }
                        }
                    }
                }
                else if (tasks[i].TaskId > 60000 && tasks[i].TaskId < 70000)
                {
                    //日常活跃度范围
                    JsonData json = JsonMapper.ToObject(tasks[i].ExInfo);
                    // 60001 to 60999 are day activity entries, 61000 to 69999 week entries; only
                    // their status is restored.
                    var vo = tasks[i].TaskId < 61000
                        ? _dailyTaskModel.dayActivityVos.FirstOrDefault(q => q.Key == tasks[i].TaskId)
                        : _dailyTaskModel.weekActivityVos.FirstOrDefault(q => q.Key == tasks[i].TaskId);
                    if (vo != null)
                    {
                        vo.m_status = json.Keys.Contains("sts") ? (int) json["sts"] : -1; //任务当前状态
                    }
                }

                else
                {
                    // Ids that are not in config are logged and skipped.
                    if (!TaskVoDic.ContainsKey(tasks[i].TaskId))
                    {
                        DebugTest.Error(string.Format("未包含任务id{0}", tasks[i].TaskId));
                        continue;
                    }

                    var task = TaskVoDic[tasks[i].TaskId];
                    if (task != null)
                    {
                        task.TaskState = tasks[i].Status;
                        // An in-progress type 1 task with no child ids becomes the main task; if
                        // several match, the last one in the list wins.
                        if (task.Task.type == 1 && task.TaskState == 0 && task.Task.childid.Length == 0)
                        {
                            CurrentMainTaskVo = task;
                        }
                        if (!string.IsNullOrEmpty(tasks[i].ExInfo))
                        {
                            JsonToTaskInfo(tasks[i].ExInfo, task);
                        }
                    }
                }
            }

            // After a daily reset, items 800029 and 800030 are each topped up by up to 2, never
            // past 99.
            if (_isDayActivityRefresh)
            {
                Debug.Log("日常任务活跃度需要刷新");
                var itemService = (MVCSBaseData.serviceDic[NewItemService.NAME] as NewItemService);

                if (itemService.GetCountByItemId(800029) < 99)
                {
                   // E.g. a count of 98 gives Min(2, 1) = 1, reaching 99; a count of 99 or more
                   // skips the add.
                   var num = Mathf.Min(2,99-itemService.GetCountByItemId(800029));
                    itemService.AddItem(800029,num,false, "-10000");
                }
                if (itemService.GetCountByItemId(800030) < 99)
                {
                   var num = Mathf.Min(2,99-itemService.GetCountByItemId(800030));
                    itemService.AddItem(800030,num, false, "-10000");
                }

                var dailyTaskService = (MVCSBaseData.serviceDic[DailyTaskService.NAME] as DailyTaskService);
                // Every day activity entry is set back to -1 and sent through
                // afterGetActivityAwardSend, whatever its previous state.
                for (int i = 0; i < _dailyTaskModel.dayActivityVos.Count; i++)
                {
                    _dailyTaskModel.dayActivityVos[i].m_status = -1;
                    dailyTaskService.afterGetActivityAwardSend(_dailyTaskModel.dayActivityVos[i]);
                }
            }

            if (_isWeekActivityRefresh)
            {
                Debug.Log("周常任务活跃度需要刷新");

                var dailyTaskService = (MVCSBaseData.serviceDic[DailyTaskService.NAME] as DailyTaskService);
                for (int i = 0; i < _dailyTaskModel.weekActivityVos.Count; i++)
                {
                    _dailyTaskModel.weekActivityVos[i].m_status = -1;
                    dailyTaskService.afterGetActivityAwardSend(_dailyTaskModel.weekActivityVos[i]);
                }
            }

            // With no 99998 record and roles present in NewRoleModel, the roles are removed and
            // reloaded.
            if (!IsYD && _newRoleModel.DDRoles.Count > 0)
            {
                ((NewRoleService) MVCSBaseData.serviceDic[NewRoleService.NAME]).DelDDRoles();
                ((GetRoleService) MVCSBaseData.serviceDic[GetRoleService.NAME]).refreshRole(1);
            }

            _achievementModel.cjRedPoint();
            // Runs on every initData call.
            ReceiveSubTasks();
        }
        /// <summary>
        /// Every configured task starts with state -1, an empty monster count, both flags false and
        /// zeroed counters; Add throws if two config entries share a Key.
        /// </summary>
        void InitTask()
        {
            TaskVoDic = new Dictionary<int, vo.TaskVo>();
            foreach (var item in _configModel.TaskDic.Values)
            {
                TaskVoDic.Add(item.Key,
                    new vo.TaskVo(item, -1, "", false, false, 0, 0, 0));
            }
        }

        /// <summary>
        /// Does nothing when TaskService is not registered; otherwise requests the four fixed task
        /// ids in order.
        /// </summary>
        public void ReceiveSubTasks()
        {
            if (MVCSBaseData.serviceDic.ContainsKey(TaskService.NAME))
            {
                
                var taskService = MVCSBaseData.serviceDic[TaskService.NAME] as TaskService;
                taskService?.ReceiveTask(200001);
                taskService?.ReceiveTask(200002);
                taskService?.ReceiveTask(200007);
                taskService?.ReceiveTask(200008);
            }
        }

        public string TaskInfoToJson(vo.TaskVo taskVo)
        {
            JsonData jsonData = new JsonData();
            jsonData["IsFollow"] = taskVo.IsFollow ? 1 : 0;
            jsonData["IsMark"] = taskVo.IsMark ? 1 : 0;
            jsonData["CurMonsterCount"] = taskVo.CurMonsterCount;
            jsonData["LastReceiveTime"] = taskVo.LastReceiveTime;
            jsonData["LastCompleteTime"] = taskVo.LastCompleteTime;
            jsonData["CompleteCount"] = taskVo.CompleteCount;
            string jsonStr = jsonData.ToJson();
            return Regex.Unescape(jsonStr);
        }

        public void JsonToTaskInfo(string jsonStr, vo.TaskVo task)
        {
            JsonData jsonData = JsonMapper.ToObject(jsonStr);
            // Flags are written as 1 or 0, so a flag reads true only when its value's string form
            // is "1".
            task.IsFollow = (jsonData.GetValueString("IsFollow") == 1.ToString());
            task.IsMark = (jsonData.GetValueString("IsMark") == 1.ToString());
            task.CurMonsterCount = jsonData.GetValueString("CurMonsterCount");
            task.LastReceiveTime = jsonData.GetValueInt("LastReceiveTime");
            task.LastCompleteTime = jsonData.GetValueInt("LastCompleteTime");
            task.CompleteCount = jsonData.GetValueInt("CompleteCount");
        }
    }
}
