/*
 * Pairs a role with a position number for a warehouse role list.
 */
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views.setout
{
    public class CangkuRolesData
    {
        public int pos;
        public RoleVO role;
    }
}
