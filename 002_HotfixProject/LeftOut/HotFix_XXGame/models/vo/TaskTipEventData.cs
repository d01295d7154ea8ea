/*
 * Builds tip event data from a TaskVo: it always copies the task type and state, but only for
 * state 0 parses the task's tonpc into an act type and id and stores the tip flag.
 */
using System;
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.models.vo
{
    public class TaskTipEventData
    {
        public int ActType { set; get; }
        public int ActId { set; get; }
        public int TaskType { set; get; }
        public int TaskStatus { set; get; }
        public bool IsShowTip { set; get; }

        public TaskTipEventData(TaskVo taskVo, bool isShowTip)
        {
            TaskType = taskVo.Task.type;
            TaskStatus = taskVo.TaskState;

            // Any other state returns early, so ActType and ActId stay 0 and IsShowTip stays
            // false.
            if (TaskStatus != 0)
            {
                return;  // 不需要
            }

            // For tonpc "3_15" this gives ActType 3 and ActId 15; a value without '_' or with
            // non-numeric parts throws.
            string[] tonpcs = taskVo.Task.tonpc.Split('_');
            ActType = int.Parse(tonpcs[0]);
            ActId = int.Parse(tonpcs[1]);

            IsShowTip = isShowTip;
        }

        
    }
}
