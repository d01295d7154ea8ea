/*
 * Builds the task window with three tabs: story tasks (main and side), daily tasks and weekly
 * tasks, each row created by dispatching CREAT_GAME_OBJ with a prefab path, parent grid and row
 * data. init fetches models and services and fills all three lists; OnRegister binds chest buttons
 * and global events. Claimable activity chests play a Spine opening animation, and a FIFO queue of
 * (type, index) pairs links each finished animation back to its chest, whose award is then claimed
 * in the model and sent through the daily task service. gameUpdate keeps the reset countdowns
 * current.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace HotFix_XXGame.views.task
{
    public class TaskMainUIView : MVCSView
    {
        public static string NAME = "TaskMainUIView";
        private TaskModel _taskModel;
        private TaskService _taskService;
        private DailyTaskModel _dayTaskModel;
        private GameModel gameModel;
        private DailyTaskService _dailyTaskService;
        /// <summary>
        /// Carries the entry value that GenerateDayTask and GenerateWeekTask copy onto each
        /// DailyTaskVo.FromTo.
        /// </summary>
        private MapToTask mapToTaskUI;
        /// <summary>
        /// Latest activity totals read from the model; the progress bars show them divided by 100.
        /// </summary>
        public int _dayActivityCount;
        public int _weekActivityCount;

        // 队列用于存储正在播放的动画的信息
        private Queue<KeyValuePair<string,int>> openingChests;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<TaskMainUIView>();
        }

        public override void init()
        {
            mapToTaskUI = data as MapToTask;       
            _taskModel = getModel(TaskModel.NAME) as TaskModel;
            _dayTaskModel = getModel(DailyTaskModel.NAME) as DailyTaskModel;
            gameModel = getModel(GameModel.NAME) as GameModel;
            _taskService = getService(TaskService.NAME) as TaskService;
            _dailyTaskService = getService(DailyTaskService.NAME) as DailyTaskService;
            // -1 matches no tab index, so the first pressGroupHandler call for any tab goes
            // through.
            curSelectIndex = -1;
            _dailyTaskService.InitFirstGameTaskData();
            // Must exist before any chest click, since ShowSpineAnimation enqueues into it and
            // onSpineAnimationFinished dequeues from it.
            openingChests = new Queue<KeyValuePair<string, int>>();

            GenerateJQTask();
            GenerateDayTask();
            GenerateWeekTask();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = Close;           
            // The debug buttons are wired only when running in the Windows editor; everywhere else
            // the debug panel stays hidden.
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                objDic["obj_debug"].SetActive(true);
                UIEventListener.Get(objDic["obj_test_clear"]).onClick = DefaultTask;
                UIEventListener.Get(objDic["obj_test_debug"]).onClick = PrintDebug;
                UIEventListener.Get(objDic["obj_debug_changeTask"]).onClick = DebugChangeTask;
            }else
            {
                objDic["obj_debug"].SetActive(false);
            }

            // One chest button per activity entry: obj_daychest_0, obj_daychest_1 and so on must
            // exist in objDic for every index, and all of them share GetActivityAward, which tells
            // them apart by name.
            for (int i = 0; i < _dayTaskModel.dayActivityVos.Count; i++)
            {
                UIEventListener.Get(objDic[$"obj_daychest_{i}"]).onClick = GetActivityAward;
            }
            for (int i = 0; i < _dayTaskModel.weekActivityVos.Count; i++)
            {
                UIEventListener.Get(objDic[$"obj_weekchest_{i}"]).onClick = GetActivityAward;
            }

            addEventListener(GlobalEvent.REFRESH_TASK, RefreshTask);
            addEventListener(GlobalEvent.REFRESH_TASK_STYLE, RefreshJqTaskUITable);
            addEventListener(GlobalEvent.TASK_GETAWARD_UPDATE, GetAwardUpdteUI);
            // CLOSE_TASKUI goes to the GEvent overload of Close and the mask click to the
            // GameObject one; both do the same work.
            addEventListener(GlobalEvent.CLOSE_TASKUI, Close);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.REFRESH_TASK, RefreshTask);
            removeEventListener(GlobalEvent.REFRESH_TASK_STYLE, RefreshJqTaskUITable);
            removeEventListener(GlobalEvent.TASK_GETAWARD_UPDATE, GetAwardUpdteUI);
            removeEventListener(GlobalEvent.CLOSE_TASKUI, Close);
        }

        public override int depth()
        {
            return 50;
        }

        /// <summary>
        /// Re-enables map touches and clears MainUIView.doNotMove, then hands the window to
        /// DestroyService for removal.
        /// </summary>
        private void Close(GameObject go)
        {
            // 关闭任务窗口后恢复地图点击
            dispatchEvent(GlobalEvent.MAP_TOUCH, true);
            MainUIView.doNotMove = false;
            ((DestroyService)getService(DestroyService.NAME)).DestroyObj(gameObject);
        }
        private void Close(GEvent go)
        {
            // 关闭任务窗口后恢复地图点击
            dispatchEvent(GlobalEvent.MAP_TOUCH, true);
            MainUIView.doNotMove = false;
            ((DestroyService)getService(DestroyService.NAME)).DestroyObj(gameObject);
        }

        private void RefreshJqTaskUITable(GEvent gEvent)
        {
            // Only repositions the existing story rows; RefreshTask is the one that rebuilds them.
            objDic["obj_jqgrid"].GetComponent<UITable>().Reposition();
        }

        /// <summary>
        /// 领取进度条奖励，刷新进度条UI
        /// </summary>
        private void GetAwardUpdteUI(GEvent gEvent)
        {
            DailyTaskVo ataskvo = gEvent.data as DailyTaskVo;
            // Keys of 50000 and above count as weekly entries, so a key of 50003 refreshes the
            // weekly bar and a key of 10003 the daily one.
            if (ataskvo.Key >= 50000)
            {
                weekActivityInfo();
            }
            else
            {
                dayActivityInfo();
            }
        }

        private void GetActivityAward(GameObject go)
        {
            // The index is the last character of the button name, so obj_weekchest_3 gives 3; only
            // one digit is read, so indices run from 0 to 9.
            int index = Convert.ToInt32(go.name.Last().ToString());
            // Status -1 means not finished and 1 means already claimed, and both only log; only
            // status 0 starts the opening animation.
            if (go.name.Contains("weekchest"))
            {
                if (_dayTaskModel.weekActivityVos[index].m_status == -1)
                {
                    Debug.Log("未完成");
                    return;
                }
                else if (_dayTaskModel.weekActivityVos[index].m_status == 1)
                {
                    Debug.Log("已领取");
                    return;
                }
                else
                {
                    ShowSpineAnimation(go, "weekchest", index);

                }


            }
            else if (go.name.Contains("daychest"))
            {
                if (_dayTaskModel.dayActivityVos[index].m_status == -1)
                {
                    Debug.Log("未完成");
                    return;
                }
                else if (_dayTaskModel.dayActivityVos[index].m_status == 1)
                {
                    Debug.Log("已领取");
                    return;
                }
                else
                {
                    ShowSpineAnimation(go, "daychest", index);
                }

            }
            else
            {
                Debug.Log("领取活跃度奖励出错了" + go.name); return;
            }

        }

        /// <summary>
        /// 按下宝箱，播放宝箱打开动画
        /// </summary>
        /// <param name="go"></param>
        /// <param name="type"></param>
        /// <param name="index"></param>
        private void ShowSpineAnimation(GameObject go, string type, int index )
        {
            // Queued before the animation starts so the Complete handler can find which chest
            // finished; entries come out in FIFO order, so completions are matched to clicks in
            // the order the clicks were made.
            openingChests.Enqueue(new KeyValuePair<string, int>(type, index));
            // The Spine object is chosen by index alone, so day and week chests with the same
            // index share one animation object.
            var skeletonAnimation = objDic[$"obj_chestSpine_{index}"].GetComponent<Spine.Unity.SkeletonAnimation>();
            objDic[$"obj_chestSpine_{index}"].SetActive(true);
            // Plays animation "1" once on track 0 and subscribes onSpineAnimationFinished to that
            // entry's Complete event.
            skeletonAnimation.state.SetAnimation(0, "1", false).Complete += onSpineAnimationFinished;
            // The chest button stays hidden while the animation plays; onSpineAnimationFinished
            // shows it again.
            go.SetActive(false);
        }

        /// <summary>
        /// 活跃度奖励领取完成，刷新UI状态
        /// </summary>
        /// <param name="trackEntry"></param>
        private void onSpineAnimationFinished(Spine.TrackEntry trackEntry)
        {
            // An empty queue means no chest is waiting, so the call is logged and ignored.
            if (openingChests.Count == 0)
            {
                Debug.LogError("openingChests 队列长度为0");
                return;
            }

            // The trackEntry argument is not read; the oldest queued chest is taken instead, which
            // also lets ResetAllChestSpine call this with null.
            KeyValuePair<string, int> kp = openingChests.Dequeue();
            
            if (kp.Key == "weekchest")
            {
                // The model is updated before the service call and before the bar refresh, so
                // weekActivityInfo redraws from the model after the claim.
                _dayTaskModel.GetWeekActivityAward(_dayTaskModel.weekActivityVos[kp.Value]);
                _dailyTaskService.GetActivityAward(_dayTaskModel.weekActivityVos[kp.Value]);
                weekActivityInfo();
            }
            else if (kp.Key == "daychest")
            {
                _dayTaskModel.GetDayActivityAward(_dayTaskModel.dayActivityVos[kp.Value]);
                _dailyTaskService.GetActivityAward(_dayTaskModel.dayActivityVos[kp.Value]);
                dayActivityInfo();
            }

            // Rebuilds the button name from the queued pair, for example ("daychest", 2) gives
            // obj_daychest_2, and swaps the button back in for the Spine object.
            objDic[$"obj_{kp.Key}_{kp.Value}"].SetActive(true);
            objDic[$"obj_chestSpine_{kp.Value}"].SetActive(false);
        }

        private void GenerateJQTask()
        {
            // The first main task row is created with type 1 and the rest with 0; the side task
            // rows below follow with type 2 for the first and 0 for the rest, all under
            // obj_jqgrid.
            List<TaskVo> mainVos = _taskService.GetAllReceivedMainTaskVos();
            if (mainVos.Count > 0)
            {
                TaskVo taskVo = mainVos[0];

                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/taskNew/jq/JqTaskItem", objDic["obj_jqgrid"].transform, JQTaskItem.NAME, new JQTaskItemUtil(taskVo, 1)));
                if (mainVos.Count > 1)
                {
                    for (int i = 1; i < mainVos.Count; i++)
                    {
                        TaskVo item = mainVos[i];
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/taskNew/jq/JqTaskItem", objDic["obj_jqgrid"].transform, JQTaskItem.NAME, new JQTaskItemUtil(item, 0)));

                    }
                }

                // The table is repositioned once per non-empty group, after all of that group's
                // rows have been requested.
                objDic["obj_jqgrid"].GetComponent<UITable>().Reposition();
            }

            // 任务剧情中显示已接取的支线任务
            List<TaskVo> targetVos = _taskService.GetAllReceivedSubTaskVos();
            DebugTest.Print($"支线数量:{targetVos.Count}");
            if (targetVos.Count > 0)
            {
                TaskVo taskVo = targetVos[0];
                // 获得已经接取的任务vo后，创建之

                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/taskNew/jq/JqTaskItem", objDic["obj_jqgrid"].transform, JQTaskItem.NAME, new JQTaskItemUtil(taskVo, 2)));
                // 依次创建列表中的其他任务条
                if (targetVos.Count > 1)
                {
                    for (int i = 1; i < targetVos.Count; i++)
                    {
                        TaskVo item = targetVos[i];
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/taskNew/jq/JqTaskItem", objDic["obj_jqgrid"].transform, JQTaskItem.NAME, new JQTaskItemUtil(item, 0)));

                    }
                }

                objDic["obj_jqgrid"].GetComponent<UITable>().Reposition();

            }
        }

        /// <summary>
        /// 已经接取的任务（主支线都是已接取的，未完成的任务）就执行刷新任务进度后的操作
        /// </summary>
        /// <param name="gEvent"></param>
        private void RefreshTask(GEvent gEvent)
        {
            // All rows are destroyed first; without this, GenerateJQTask would append a second
            // copy of every row.
            NGUITools.DestroyChildren(objDic["obj_jqgrid"].transform);
            // 清空重绘
            GenerateJQTask();
        }
        /// <summary>
        /// 任务面板日常任务数据
        /// </summary>
        private void GenerateDayTask()
        {
            // Puts unfinished tasks (done count below the target) ahead of finished ones: an
            // unfinished task keys to 0 and a finished one to 1. List.Sort is not stable, so order
            // within each group is not kept.
            _dayTaskModel.dailyTaskVos.Sort((DailyTaskVo x, DailyTaskVo y) =>
            {
                return (x.m_dailyTaskTimeNum < x.m_finashTaskNum ? 0 : 1).CompareTo(y.m_dailyTaskTimeNum < y.m_finashTaskNum ? 0 : 1);

            });
            _dailyTaskService.checkIsUpdate(_dayTaskModel.dailyTaskVos);
            foreach (DailyTaskVo dailyTaskVo in _dayTaskModel.dailyTaskVos)
            {
                // Once the count reaches the target, status becomes 0 unless it is already 1; for
                // example, 5 of 5 with status -1 becomes 0, while 5 of 5 with status 1 stays 1.
                if (dailyTaskVo.m_dailyTaskTimeNum >= dailyTaskVo.m_finashTaskNum && dailyTaskVo.m_status != 1)
                {
                    dailyTaskVo.m_status = 0;
                }
                dailyTaskVo.FromTo = mapToTaskUI.m_fromToTask;
                // Each row gets its DailyTaskVo directly as view data, unlike the story rows,
                // which get a JQTaskItemUtil.
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/taskNew/DayTaskItem", objDic["obj_dailygrid"].transform, DayTaskItem.NAME, dailyTaskVo));
            }
            objDic["obj_dailygrid"].GetComponent<UIGrid>().Reposition();
            // Chest states and the progress bar are drawn after the rows are laid out.
            dayActivityInfo();
        }
        /// <summary>
        /// 任务面板周常任务数据
        /// </summary>
        private void GenerateWeekTask()
        {
            // Weekly tasks are not sorted; otherwise they go through the same status rule and row
            // creation as the daily ones, into obj_weekgrid.
            _dailyTaskService.checkIsUpdate(_dayTaskModel.weekTaskVos);
            foreach (DailyTaskVo dailyTaskVo in _dayTaskModel.weekTaskVos)
            {
                if (dailyTaskVo.m_dailyTaskTimeNum >= dailyTaskVo.m_finashTaskNum && dailyTaskVo.m_status != 1)
                {
                    dailyTaskVo.m_status = 0;
                }
                dailyTaskVo.FromTo = mapToTaskUI.m_fromToTask;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/taskNew/DayTaskItem", objDic["obj_weekgrid"].transform, DayTaskItem.NAME, dailyTaskVo));
            }
            objDic["obj_weekgrid"].GetComponent<UIGrid>().Reposition();
            weekActivityInfo();
        }

        /// <summary>
        /// 按下剧情任务按钮事件
        /// </summary>
        /// <param name="go"></param>
        private void OnJQTask(GameObject go = null)
        {
            // Any chest animation still running is stopped and its award settled before the tab
            // switches; the other two tab handlers do the same.
            ResetAllChestSpine();
            objDic["obj_jq"].SetActive(true);
            objDic["obj_day"].SetActive(false);
            objDic["obj_week"].SetActive(false);
        }
        /// <summary>
        /// 按下日常任务按钮事件
        /// </summary>
        /// <param name="go"></param>
        private void OnDayTask(GameObject go = null)
        {
            ResetAllChestSpine();
            objDic["obj_jq"].SetActive(false);
            objDic["obj_week"].SetActive(false);
            objDic["obj_day"].SetActive(true);
        }
        /// <summary>
        /// 按下周常任务按钮事件
        /// </summary>
        private void OnWeekTask()
        {
            ResetAllChestSpine();
            objDic["obj_jq"].SetActive(false);
            objDic["obj_day"].SetActive(false);
            objDic["obj_week"].SetActive(true);
        }
        /// <summary>
        /// 当前选中的任务分页
        /// </summary>
        public int curSelectIndex;
        protected override void pressGroupHandler(string key, int index)
        {
            // Pressing the tab that is already selected does nothing; the index is stored even
            // when key is not "task".
            if (curSelectIndex == index)
                return;
            curSelectIndex = index;
            if (key == "task")
            {
                switch (index)
                {
                    case 0:
                        OnJQTask();
                        break;
                    case 1:
                        OnDayTask();
                        break;
                    case 2:
                        OnWeekTask();
                        break;
                }
            }
        }
        /// <summary>
        /// 切换任务类型时候，重置活动奖励宝箱动画与状态
        /// </summary>
        private void ResetAllChestSpine()
        {
            // Checks the five Spine objects obj_chestSpine_0 to obj_chestSpine_4, and clears the
            // tracks of each active one and hides it.
            for (int i = 0; i < 5; i++)
            {
            if (objDic[$"obj_chestSpine_{i}"].activeSelf && objDic[$"obj_chestSpine_{i}"].GetComponent<Spine.Unity.SkeletonAnimation>())
            {
                objDic[$"obj_chestSpine_{i}"].GetComponent<Spine.Unity.SkeletonAnimation>().state.ClearTracks();
                    objDic[$"obj_chestSpine_{i}"].SetActive(false);

                }
            }
            // Each chest still in the queue is then finished by hand, so its award is claimed and
            // its button shown again even though the animation was stopped.
            while(openingChests.Count>0)
            {
                onSpineAnimationFinished(null);
            }
        }

        #region debu代码
        private void DefaultTask(GameObject go = null)
        {
            // Affects tasks whose key is below 30000 or at least 100000 (for example 20001 and
            // 100005, but not 40000): each is set to state -1, unmarked and sent to the server
            // with that state.
            var taskVos = _taskModel.TaskVoDic.Values.Where(q => q.Task.Key < 30000 || q.Task.Key >= 100000);
            foreach (TaskVo item in taskVos)
            {
                item.TaskState = -1;
                item.IsMark = false;
                _taskService.sendTaskMsg(item.Task.Key, item.TaskState, "");
            }
            ((MapItemModel)getModel(MapItemModel.NAME)).ClearData();
            Debug.Log("清除所有任务成功!");
            // After the map item data is cleared, side tasks are received again and the story list
            // is redrawn; RefreshTask ignores its argument, so null is passed.
            _taskModel.ReceiveSubTasks();
            RefreshTask(null);
            dispatchEvent(GlobalEvent.MAP_TASK_SIDEBAR_REFRESH);
        }

        private void PrintDebug(GameObject go = null)
        {
            Debug.LogError("所有已完成的任务：");
            var taskVos = _taskService.GetAllCompletedTaskVos();
            foreach (TaskVo item in taskVos)
            {
                Debug.LogError($"{item.Task.Key},");
            }

            Debug.LogError("所有已接收未完成的任务：");
            var taskVos2 = _taskService.GetAllReceivedTaskVos();
            foreach (TaskVo item in taskVos2)
            {
                Debug.LogError($"{item.Task.Key},");
            }
        }

        private void DebugChangeTask(GameObject go)
        {
            DefaultTask();
            // The target id is read from the debug label after all tasks are reset; int.Parse
            // throws if the text is not a whole number.
            ReceiveTaskDebug(int.Parse(objDic["obj_debugTaskId"].GetComponent<UILabel>().text));
        }

        private void ReceiveTaskDebug(int taskId)
        {
            foreach (var item in _taskModel.TaskDic)
            {
                // Every task from 100000 up to but not including taskId is received and then
                // completed; taskId itself is only received.
                if(item.Key<taskId && item.Key>= 100000)
                {
                    _taskService.ReceiveTask(item.Key);
                    _taskService.CompleteTask(item.Key);
                }
            }
            _taskService.ReceiveTask(taskId);
          
        }

        #endregion

        #region 计算活动度
        /// <summary>
        /// 刷新每日任务进度
        /// </summary>
        public void dayActivityInfo()
        {
            _dayActivityCount = _dayTaskModel.GetDayActivityCount();
            objDic["obj_day_activity"].GetComponent<UILabel>().text = _dayActivityCount + "";
            // The bar value is the count divided by 100, so a count of 45 gives 0.45.
            objDic["obj_day_progress"].GetComponent<UIProgressBar>().value = _dayActivityCount / 100f;
            for (int i = 0; i < _dayTaskModel.dayActivityVos.Count; i++)
            {
                Debug.LogError($"活跃度状态{_dayTaskModel.dayActivityVos[i].m_status}");
                // Status -1 shows baoxiang_3 with the collider off, 0 shows baoxiang_2 with it on,
                // and 1 shows baoxiang_1 with it off, so only status 0 chests take clicks.
                if (_dayTaskModel.dayActivityVos[i].m_status == -1)
                {
                    objDic[$"obj_daychest_{i}"].GetComponent<UISprite>().spriteName = "baoxiang_3";
                    objDic[$"obj_daychest_{i}"].GetComponent<BoxCollider>().enabled = false;
                }else
                if (_dayTaskModel.dayActivityVos[i].m_status == 0)
                {
                    objDic[$"obj_daychest_{i}"].GetComponent<UISprite>().spriteName = "baoxiang_2";
                    objDic[$"obj_daychest_{i}"].GetComponent<BoxCollider>().enabled = true;
                }else
                if (_dayTaskModel.dayActivityVos[i].m_status == 1)
                {
                    objDic[$"obj_daychest_{i}"].GetComponent<UISprite>().spriteName = "baoxiang_1";
                    objDic[$"obj_daychest_{i}"].GetComponent<BoxCollider>().enabled = false;
                }


            }
        }
        /// <summary>
        /// 刷新周常活动进度
        /// </summary>
        public void weekActivityInfo()
        {
            _weekActivityCount = _dayTaskModel.GetWeekActivityCount();
            objDic["obj_week_activity"].GetComponent<UILabel>().text = _weekActivityCount + "";
            objDic["obj_week_progress"].GetComponent<UIProgressBar>().value = _weekActivityCount / 100f;
            // Uses the same status-to-sprite and collider mapping as dayActivityInfo, applied to
            // the weekly chests.
            for (int i = 0; i < _dayTaskModel.weekActivityVos.Count; i++)
            {
                if (_dayTaskModel.weekActivityVos[i].m_status == -1)
                {
                    objDic[$"obj_weekchest_{i}"].GetComponent<UISprite>().spriteName = "baoxiang_3";
                    objDic[$"obj_weekchest_{i}"].GetComponent<BoxCollider>().enabled = false;
                }
                else
                if (_dayTaskModel.weekActivityVos[i].m_status == 0)
                {
                    objDic[$"obj_weekchest_{i}"].GetComponent<UISprite>().spriteName = "baoxiang_2";
                    objDic[$"obj_weekchest_{i}"].GetComponent<BoxCollider>().enabled = true;
                }
                else
                if (_dayTaskModel.weekActivityVos[i].m_status == 1)
                {
                    objDic[$"obj_weekchest_{i}"].GetComponent<UISprite>().spriteName = "baoxiang_1";
                    objDic[$"obj_weekchest_{i}"].GetComponent<BoxCollider>().enabled = false;
                }

            }
        }
        #endregion
        /// <summary>
        /// 刷新任务刷新倒计时
        /// </summary>
        protected override void gameUpdate()
        {
            // Each countdown is the first task's update time minus the server time, for example
            // 1000 minus 400 gives 600; both lists must have at least one entry.
            int dTaskTime = _dayTaskModel.dailyTaskVos[0].m_TaskUpdateTime - (int)gameModel.serverTime;
            int weektTaskTime = _dayTaskModel.weekTaskVos[0].m_TaskUpdateTime - (int)gameModel.serverTime;
            objDic["obj_day_time"].GetComponent<UILabel>().text = TimeNumToStr.getTimeStr(dTaskTime);
            // The weekly label passes true to getTimeStr, while the daily one uses the default.
            objDic["obj_week_time"].GetComponent<UILabel>().text = TimeNumToStr.getTimeStr(weektTaskTime, true);
        }


    }

    /// <summary>
    /// Row data for story tasks: the TaskVo plus a Type, which GenerateJQTask sets to 1 for the
    /// first main task, 2 for the first side task and 0 for every other row.
    /// </summary>
    public class JQTaskItemUtil
    {
        public TaskVo TaskVo { get; set; }
        public int Type { get; set; }

        public JQTaskItemUtil(TaskVo taskVo, int type = 0)
        {
            Type = type;
            TaskVo = taskVo;
        }

    }

    /// <summary>
    /// 大厅之间传参
    /// </summary>
    public class MapToTask
    {
        /// <summary>
        /// Entry value passed into the task window; it is copied onto the FromTo field of each
        /// daily and weekly DailyTaskVo.
        /// </summary>
        public int m_fromToTask;

        public MapToTask(int mapfromToTask)
        {
            m_fromToTask = mapfromToTask;
        }
    }
}
