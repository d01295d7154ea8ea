
/*
 * Holds an affair task's id and its target progress text; ToString joins the two with a comma.
 */
namespace HotFix_XXGame.models.vo
{
    public class AffairTaskData
    {
        /// <summary>
        /// 事务Id
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 目标描述
        /// </summary>
        public string TargetCurrentCountStr { get; set; }
        public override string ToString()
        {
            return Id+ "," + TargetCurrentCountStr;
        }
    }
}
