/*
 * Plain data holder with no logic, bundling an item, a role, two flags and a backpack item type.
 */
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views
{
    public class GongTiShuDetailData
    {
        public ItemVO itemVO;
        public gt gt;
        public RoleVO role;
        public bool isOnlyStudy;
        public bool isSell;
        public BackpackItemType comeType;
    }
}
