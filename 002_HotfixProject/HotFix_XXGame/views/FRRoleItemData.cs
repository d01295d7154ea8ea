/*
 * Pairs a role with a fight type as view data; FREnemyItem reads the role.
 */
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views
{
    public class FRRoleItemData
    {
        public int fightType;
        public RoleVO role;
        public FRRoleItemData(RoleVO role, int fightType)
        {
            this.role = role;
            this.fightType = fightType;
        }
    }
}
