/*
 * Carries one gt, its RoleVO and an optional xiuxi gt between views.
 */
using HotFix_XXGame.models.vo;


namespace HotFix_XXGame.views
{
    public class ChangeGtData
    {
        public gt gt;
        public RoleVO role;
		public gt xiuxi;
	}
}
