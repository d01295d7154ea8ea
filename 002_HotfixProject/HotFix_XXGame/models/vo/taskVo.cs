/*
 * Wraps a Task table row with the player's progress on it: state, monster count text, follow and
 * mark flags, last receive and complete times, and a completion count. Every value arrives through
 * the single constructor. The setters are public, so callers can update progress afterwards.
 */
using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    public class TaskVo
    {
        /// <summary>
        /// 任务
        /// </summary>
        public Task Task { get; set; }
        /// <summary>
        /// 状态 （0，未开启，1：可接取，2：进行中，3：已完成）
        /// </summary>
        public int TaskState { get; set; }
        /// <summary>
        /// 当前怪物数量（2/3）
        /// </summary>
        public string CurMonsterCount { get; set; }
        /// <summary>
        /// 是否跟随
        /// </summary>
        public bool IsFollow { get; set; }
        /// <summary>
        /// 是否收藏
        /// </summary>
        public bool IsMark { get; set; }

        public int LastReceiveTime { get; set; }

        public int LastCompleteTime { get; set; }

        /// <summary>
        /// 完成次数
        /// </summary>
        public int CompleteCount { get; set; }

        /// <summary>
        /// Stores the task reference exactly as passed, without copying it. A null task is accepted
        /// because no argument is checked.
        /// </summary>
        public TaskVo(Task task, int taskState, string curMonsterCount, bool isFollow, bool isMark,int lastReceiveTime,int lastCompleteTime,int completeCount)
        {
            Task = task;
            TaskState = taskState;
            CurMonsterCount = curMonsterCount;
            IsFollow = isFollow;
            IsMark = isMark;
            LastReceiveTime = lastReceiveTime;
            LastCompleteTime = lastCompleteTime;
            CompleteCount = completeCount;
        }
    }
}
