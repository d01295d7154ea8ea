/*
 * Holds an ItemVO, a skill, a RoleVO, two bool flags and a BackpackItemType, and has no behaviour.
 */
using HotFix_XXGame.models.vo;


namespace HotFix_XXGame.views
{
    public class FajueShuDetailData
    {
        public ItemVO itemVO;
		public skill skill;

        public RoleVO role;
		public bool isOnlyStudy;
		public bool isSell;
		public BackpackItemType comeType;
    }
}
