/*
 * Holds one map event row: its key, action target and event fields, condition text, and the ids of
 * the events that may follow.
 */
namespace HotFix_XXGame.models.vo
{
    public class MapEventVo
    {
        /// <summary>
        /// 事件vo的key 
        /// </summary>
        public string Id;

        public int ActTargetType;
        public string ActTarget;
        public int ActEventType;
        public int ActEventId;
        public float ActEventNum;
        public string Content;
        public string Condition;
        public string[] NextIds;
        public int IsAutoNext;
        public int HasNextImg;//有无可进入下一剧情冈    0:无。1:有
        public int MutexGroup;
        public int ProbType;
        public string MutexProb;
        public string ActExtraInfo { get; set; }


        /// <summary>
        /// Turns the HasNextImg flag into a bool, so any nonzero value counts as true.
        /// </summary>
        public bool HasNextImg1
        {
            get { return HasNextImg != 0; }
        }
    }
}
