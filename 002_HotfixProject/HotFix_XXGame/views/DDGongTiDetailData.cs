/*
 * Groups a RoleVO, an ItemVO and a gt into one mutable holder.
 */
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views
{
    public class DDGongTiDetailData
    {
        public RoleVO roleVo;
        public ItemVO itemVo;
        public gt gongti;
    }
}
