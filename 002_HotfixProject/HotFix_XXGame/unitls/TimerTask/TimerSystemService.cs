/*
 * Runs delayed or repeating callbacks keyed by TimerTaskKey, driven by gameUpdate once per frame.
 * A task counts down seconds by Time.deltaTime or frames by one. When its countdown reaches zero
 * it fires, then either leaves the table or rewinds for its next run. Registering a key that
 * already exists replaces the old task together with its remaining time and count.
 */
using System;
using System.Collections.Generic;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.unitls.TimerTask
{
    /// <summary>
    /// 定时任务服务：按键登记的时间任务和帧任务，随帧推进
    /// </summary>
    public class TimerSystemService : MVCSService
    {
        public static string NAME = "TimerSystemService";

        private class TimerTaskVO
        {
            public Action<object> callBack;
            public object arg;
            public bool isFrame;
            public float interval;
            /// <summary>
            /// Countdown to the next firing, in seconds or in frames; interval is added back to it
            /// after each firing.
            /// </summary>
            public float left;
            /// <summary>
            /// 剩余次数，-1为无限
            /// </summary>
            public int count;
        }

        private Dictionary<TimerTaskKey, TimerTaskVO> taskDic = new Dictionary<TimerTaskKey, TimerTaskVO>();

        /// <summary>
        /// 添加时间任务，同键的任务被替换
        /// </summary>
        /// <param name="count">执行次数，-1为无限</param>
        public void AddTimeTask(TimerTaskKey key, Action<object> callBack, object arg, float delay, int count = 1, PeTimerUnit unit = PeTimerUnit.Second)
        {
            float seconds = delay;
            switch (unit)
            {
                case PeTimerUnit.Millisecond: seconds = delay / 1000f; break;
                case PeTimerUnit.Minute: seconds = delay * 60f; break;
                case PeTimerUnit.Hour: seconds = delay * 3600f; break;
                case PeTimerUnit.Day: seconds = delay * 86400f; break;
            }
            // The delay is converted to seconds so gameUpdate works in one unit: 500 Millisecond
            // becomes 0.5 s and 2 Minute becomes 120 s. Second, the default, leaves the delay as
            // it is.
            taskDic[key] = new TimerTaskVO { callBack = callBack, arg = arg, interval = seconds, left = seconds, count = count };
        }

        /// <summary>
        /// 添加帧任务，同键的任务被替换
        /// </summary>
        public void AddFrameTask(TimerTaskKey key, Action<object> callBack, object arg, int frames, int count = 1)
        {
            taskDic[key] = new TimerTaskVO { callBack = callBack, arg = arg, isFrame = true, interval = frames, left = frames, count = count };
        }

        public void DeleteTimeTask(TimerTaskKey key)
        {
            taskDic.Remove(key);
        }

        public bool HasTimerTask(TimerTaskKey key)
        {
            return taskDic.ContainsKey(key);
        }

        protected override void gameUpdate()
        {
            if (taskDic.Count == 0) return;
            // Loops over a copy of the keys so callbacks can add or delete tasks during the pass;
            // a task deleted earlier in the same pass is skipped by TryGetValue.
            foreach (TimerTaskKey key in new List<TimerTaskKey>(taskDic.Keys))
            {
                TimerTaskVO task;
                if (!taskDic.TryGetValue(key, out task)) continue;
                task.left -= task.isFrame ? 1f : Time.deltaTime;
                if (task.left > 0) continue;
                // A count of 1 drops to 0 and removes the task. A count of -1 is never
                // decremented, so the task repeats forever. A count of 0 passed at registration
                // behaves like 1.
                if (task.count > 0) task.count--;
                if (task.count == 0)
                {
                    taskDic.Remove(key);
                }
                else
                {
                    // Adding the interval, rather than resetting to it, carries over the overshoot
                    // of a long frame: a 1 s task that fires at -0.2 waits 0.8 s next time. At
                    // most one firing happens per task per frame.
                    task.left += task.interval;
                }
                // The callback runs after the table has been updated, so a callback that re-adds
                // its own key is not undone by this pass.
                if (task.callBack != null)
                {
                    task.callBack(task.arg);
                }
            }
        }
    }
}
