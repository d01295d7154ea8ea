/*
 * Plain reward row that pairs an id with two reward counts.
 */
namespace HotFix_XXGame.models
{
    public class DayTaskAward
    {
        public int id;//id
        public int lsCount;//铃铛
        public int xyCount;//行愿点
    }
}
