/*
 * Tracks daily and weekly task progress in DailyTaskModel and reports each task's state to the
 * server through TaskService.sendTaskMsg. Progress arrives as events. A plain id adds one to a
 * task's count; an (id, string) pair adds a distinct string, and the count becomes the number of
 * distinct strings. Task ids below 50000 are looked up among daily tasks and the rest among weekly
 * tasks. Status -1 marks a reset task, 0 a task ready to claim, and 1 a claimed task. Claiming
 * hands out the reward, raises activity tiers that are now reached, and re-sends their states.
 */
using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using Xiuxian.Zhangmen.Road;
using LitJson;
using UnityEngine;
using System.Linq;
using System.Text.RegularExpressions;


namespace HotFix_XXGame.services
{
    public class DailyTaskService : MVCSService
    {
        public static string NAME = "DailyTaskService";
        public DailyTaskModel model;
        public GameModel gameModel;
        public TaskService taskService;
        NewItemService _newItemService;
        protected override void init()
        {
            model = getModel(DailyTaskModel.NAME) as DailyTaskModel;
            gameModel = getModel(GameModel.NAME) as GameModel;
            taskService = getService(TaskService.NAME) as TaskService;
            _newItemService = getService(NewItemService.NAME) as NewItemService;
            addEventListener(GlobalEvent.DAILY_TASK_INFO_SEND, ReceiveDayTaskEvents);
            addEventListener(GlobalEvent.DAILY_SPETASK_INFO_SEND, SpeciacTaskEvents);
        }

        public void ReceiveDayTaskEvents(GEvent gEvent)
        {
            if (gEvent.data == null)
                return;

            sendMsgTask((int)gEvent.data);
            Debug.Log(string.Format("发送任务信息{0}", gEvent.data));
        }

        /// <summary>
        /// The payload is a boxed (int, string) tuple, so it unboxes into a nullable tuple whose
        /// Value holds the task id and the tag.
        /// </summary>
        public void SpeciacTaskEvents(GEvent gEvent)
        {
            if (gEvent.data == null)
                return;
            var target = gEvent.data as (int, string)?;
            sendSpeMsgTask(target.Value.Item1, target.Value.Item2);
            Debug.Log(string.Format("发送特殊任务{0}, {1}", target.Value.Item1, target.Value.Item2));

        }

        /// <summary>
        /// Adds one to the count even when the task is already claimed. The status moves to 0 only
        /// from -1 or 0, so a claimed task stays at 1. Example: need 3, count goes 2 to 3, status
        /// -1 becomes 0.
        /// </summary>
        public void sendMsgTask(int dtId)
        {
            JsonData jsonData = new JsonData();
            DailyTaskVo dailyTask;
            if (dtId < 50000)
            {
                dailyTask = model.dailyTaskVos.FirstOrDefault(q => q.Key == dtId);
            }
            else
            {
                dailyTask = model.weekTaskVos.FirstOrDefault(q => q.Key == dtId);
            }

            if (dailyTask != null)
            {
                if (dailyTask.m_status == 1)
                {
                    Debug.Log("该任务完成并领取过奖励：【"+dailyTask.m_des+"】");
                }
                ++dailyTask.m_dailyTaskTimeNum;
                if (dailyTask.m_dailyTaskTimeNum >= dailyTask.m_finashTaskNum && dailyTask.m_status <= 0)
                {
                    dailyTask.m_status = 0;
                }
                jsonData["dtn"] = dailyTask.m_dailyTaskTimeNum;
                jsonData["sts"] = dailyTask.m_status;
                jsonData["upt"] = dailyTask.m_TaskUpdateTime;

                // Turns escape sequences in the serialized JSON back into plain characters before
                // the text is sent.
                string s = System.Text.RegularExpressions.Regex.Unescape(jsonData.ToJson());
                taskService.sendTaskMsg(dtId, 0, s);
            }
            else
            {
                Debug.LogWarning(string.Format("此任务id{0}未找到", dtId));
            }
        }

        /// <summary>
        /// A tag already in m_StrList returns early with nothing sent. Example: list a and b plus
        /// tag c gives count 3 and spetask "a_b_c".
        /// </summary>
        public void sendSpeMsgTask(int dtId, string msg)
        {
            JsonData jsonData = new JsonData();
            DailyTaskVo dailyTask;
            if (dtId < 50000)
            {
                dailyTask = model.dailyTaskVos.FirstOrDefault(q => q.Key == dtId);
            }
            else
            {
                dailyTask = model.weekTaskVos.FirstOrDefault(q => q.Key == dtId);
            }

            if (dailyTask != null)
            {
                for (int i = 0; i < dailyTask.m_StrList.Count; i++)
                {
                    if (dailyTask.m_StrList[i] == msg)
                        return;
                }
                dailyTask.m_StrList.Add(msg);
                dailyTask.m_dailyTaskTimeNum = dailyTask.m_StrList.Count;
                if (dailyTask.m_dailyTaskTimeNum >= dailyTask.m_finashTaskNum && dailyTask.m_status <= 0)
                {
                    dailyTask.m_status = 0;
                }

                string tempStr = string.Join("_", dailyTask.m_StrList);
                jsonData["dtn"] = dailyTask.m_dailyTaskTimeNum;
                jsonData["sts"] = dailyTask.m_status;
                jsonData["upt"] = dailyTask.m_TaskUpdateTime;
                jsonData["spetask"] = tempStr;

                string s = System.Text.RegularExpressions.Regex.Unescape(jsonData.ToJson());
                taskService.sendTaskMsg(dtId, 0, s);
            }
            else
            {
                Debug.LogWarning(string.Format("此任务id{0}未找到", dtId));
            }
        }

        /// <summary>
        /// Sends the task's current fields unchanged. It is called after GetAward has set the
        /// status to 1.
        /// </summary>
        public void afterGetAwardSend(DailyTaskVo dailyTask)
        {
            JsonData jsonData = new JsonData();
            if (dailyTask != null)
            {
                jsonData["dtn"] = dailyTask.m_dailyTaskTimeNum;
                jsonData["sts"] = dailyTask.m_status;
                jsonData["upt"] = dailyTask.m_TaskUpdateTime;
                string tempStr = string.Join("_", dailyTask.m_StrList);
                jsonData["spetask"] = tempStr;

                string s = System.Text.RegularExpressions.Regex.Unescape(jsonData.ToJson());
                taskService.sendTaskMsg(dailyTask.Key, 0, s);
                Debug.Log("告诉服务器已经领过奖励了");
            }
            else
            {
                Debug.LogWarning("此任务未找到");
            }
        }


        /// <summary>
        /// Sends the stored state as it is, with no progress added. checkIsUpdate uses it after a
        /// reset, and InitFirstGameTaskData uses it for first-time setup.
        /// </summary>
        public void sendInitTask(int dtId)
        {

            Debug.Log("+++++++++++++++++++++" + dtId);
            JsonData jsonData = new JsonData();
            DailyTaskVo dailyTask;
            if (dtId < 50000)
            {
                dailyTask = model.dailyTaskVos.FirstOrDefault(q => q.Key == dtId);
            }
            else
            {
                dailyTask = model.weekTaskVos.FirstOrDefault(q => q.Key == dtId);
            }

            if (dailyTask != null)
            {
                jsonData["dtn"] = dailyTask.m_dailyTaskTimeNum;
                jsonData["sts"] = dailyTask.m_status;
                jsonData["upt"] = dailyTask.m_TaskUpdateTime;
                string tempStr = string.Join("_", dailyTask.m_StrList);
                jsonData["spetask"] = tempStr;

                string s = System.Text.RegularExpressions.Regex.Unescape(jsonData.ToJson());
                taskService.sendTaskMsg(dtId, 0, s);
            }
            else
            {
                Debug.LogWarning(string.Format("此任务id{0}未找到", dtId));
            }
        }

        public void afterGetActivityAwardSend(ActivityVo activityVo)
        {
            JsonData jsonData = new JsonData();
            if (activityVo != null)
            {
                jsonData["sts"] = activityVo.m_status;
                string s = System.Text.RegularExpressions.Regex.Unescape(jsonData.ToJson());
                taskService.sendTaskMsg(activityVo.Key, 0, s);
                Debug.Log("告诉服务器已经活跃度状态");
            }
            else
            {
                Debug.LogWarning("此活跃度未找到");
            }
        }

        /// <summary>
        /// 检查是否过了更新时间，也就是重新刷新时间
        /// </summary>
        /// <param name="list"></param>
        public void checkIsUpdate(List<DailyTaskVo> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].m_TaskUpdateTime <= gameModel.serverTime)
                {
                    list[i].m_dailyTaskTimeNum = 0;
                    list[i].m_status = -1;
                    list[i].m_StrList = new List<string>();
                    sendInitTask(list[i].Key);
                }
            }
        }

        /// <summary>
        /// Keys strictly between 40000 and 50000 go to GetDayTaskInfo; every other key, including
        /// 40000 itself, goes to GetWeekTaskInfo. ItemId 0 gives nothing extra, -1 adds money, -2
        /// adds rmb, and any other id is sent as an item through mail.
        /// </summary>
        public void GetAward(DailyTaskVo dailyTaskVo)
        {
            if (dailyTaskVo.Key < 50000 && dailyTaskVo.Key > 40000)
            {
                model.GetDayTaskInfo(dailyTaskVo);
            }
            else
            {                
                model.GetWeekTaskInfo(dailyTaskVo);
            }
            dailyTaskVo.m_status = 1;


            if (dailyTaskVo.ItemId == 0)
            {
                Debug.Log("没有活跃度经验以外的奖励");
                
            }
            else if (dailyTaskVo.ItemId == -1)
            {
                gameModel.money += dailyTaskVo.ItemCount;

                Debug.Log("获取任务奖励奖励类型为灵石：" + dailyTaskVo.ItemCount);
            }
            else if (dailyTaskVo.ItemId == -2)
            {
                gameModel.rmb += dailyTaskVo.ItemCount;
                Debug.Log("获取任务奖励奖励类型为仙玉：" + dailyTaskVo.ItemCount);
            }
            else
            {
                _newItemService.AddItemWithEmail(dailyTaskVo.ItemId, dailyTaskVo.ItemCount, "任务奖励", "获得奖励:", 1);
            }
            afterGetAwardSend(dailyTaskVo);
            SetActivityStatus();
            dispatchEvent(GlobalEvent.TASK_GETAWARD_UPDATE, dailyTaskVo);
            // The task's liveness value is sent with the event so listeners can add it to the
            // activity total.
            dispatchEvent(GlobalEvent.DAYTASK_CHANGE_VITALITY, dailyTaskVo.m_livenessNum);
        }

        /// <summary>
        /// The status becomes 1 before rewards are handed out. Rewards are skipped when m_awardType
        /// is empty or contains "0". ItemId and ItemCount are parallel arrays read at the same
        /// index. Activity codes differ from task codes: 2 is money and 1 is rmb.
        /// </summary>
        public void GetActivityAward(ActivityVo activityVo)
        {
            activityVo.m_status = 1;
            if (activityVo.m_awardType.Length > 0 && !activityVo.m_awardType.Contains("0"))
            {
                for (int i = 0; i < activityVo.ItemId.Length; i++)
                {
                    if (activityVo.ItemId[i] == 2)
                    {
                        gameModel.money += activityVo.ItemCount[i];
                        Debug.Log("获取活跃度奖励奖励类型为灵石：" + activityVo.ItemCount[i]);
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, string.Format("灵石 +{0}", activityVo.ItemCount[i]));

                    }
                    else if (activityVo.ItemId[i] == 1)
                    {
                        gameModel.rmb += activityVo.ItemCount[i];
                        Debug.Log("获取活跃度奖励奖励类型为仙玉：" + activityVo.ItemCount[i]);
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, string.Format("仙玉 +{0}", activityVo.ItemCount[i]));

                    }
                    else
                    {
                        Debug.Log("获取活跃度奖励Id ：" + activityVo.ItemId[i]);
                        _newItemService.AddItemWithEmail(activityVo.ItemId[i], activityVo.ItemCount[i], "活跃度奖励", "获得奖励:", 1);
                    }
                }
            }
            dispatchEvent(GlobalEvent.TASK_GETACTIVITY_AWARD_UPDATE, activityVo);
            afterGetActivityAwardSend(activityVo);
        }

        /// <summary>
        /// 领取奖励之后设置活跃度可领取领取状态
        /// </summary>
        public void SetActivityStatus()
        {
            int tmpDay = model.GetDayActivityCount();
            int tmpWeek = model.GetWeekActivityCount();
            for (int i = 0; i < 5; i++)
            {
                if (model.dayActivityVos[i].m_activity <= tmpDay && model.dayActivityVos[i].m_status != 1)
                {
                    model.dayActivityVos[i].m_status = 0;
                }
                if (model.weekActivityVos[i].m_activity <= tmpWeek && model.weekActivityVos[i].m_status != 1)
                {
                    model.weekActivityVos[i].m_status = 0;
                }


                afterGetActivityAwardSend(model.dayActivityVos[i]);
                afterGetActivityAwardSend(model.weekActivityVos[i]);
            }
        }


        /// <summary>
        /// A refresh time of 0 on the first entry is taken to mean the whole list was never set up.
        /// Each list must therefore be non-empty when it is not null.
        /// </summary>
        public void InitFirstGameTaskData()
        {
            if (model.dailyTaskVos == null || model.weekTaskVos == null)
            {
                Debug.Log("每日每周任务为空!");
                return;
            }
            if (model.dailyTaskVos[0].m_TaskUpdateTime == 0)
            {
                foreach (var item in model.dailyTaskVos)
                {
                    sendInitTask(item.Key);
                }
            }
            if (model.weekTaskVos[0].m_TaskUpdateTime == 0)
            {
                foreach (var item in model.weekTaskVos)
                {
                    sendInitTask(item.Key);
                }
            }
        }

    }

}
