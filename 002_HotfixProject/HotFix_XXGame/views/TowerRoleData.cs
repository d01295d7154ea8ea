/*
 * Plain holder pairing a RoleVO with a tower type and an index.
 */
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views
{
    public class TowerRoleData
    {
        public int TowerType;
        public RoleVO roleVo;
        public int index;
    }
}
