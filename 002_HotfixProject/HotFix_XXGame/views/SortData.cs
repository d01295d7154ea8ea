/*
 * Pairs a role with an integer weight, which starts at zero.
 */
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views
{
    public class SortData
    {
        public RoleVO roleVO;
        public int weight = 0;
    }
}
