/*
 * Pairs an ItemVO with an integer count, both set by callers.
 */
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.services
{
    public class ItemGt
    {
        public ItemVO itemGt;
        public int ItemwNum;

        /// <summary>
        /// Leaves itemGt null and ItemwNum zero.
        /// </summary>
        public ItemGt()
        {
        }
    }
}
