/*
 * Plain holder pairing a RoleVO with its PickRoleType.
 */
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views
{
    public class PickRoleItemData
    {
        public RoleVO RoleVo;
        public PickRoleType _PickRoleType;
    }
}
