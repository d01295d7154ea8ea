/*
 * Bundles a skill object and a role object into one value, both set by the constructor.
 */
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views
{
    public class ShowSkillNameVO
    {
        public skill skillVO;
        public RoleVO roleVO;
        
        public ShowSkillNameVO(skill skillVO,RoleVO roleVO)
        {
            this.skillVO = skillVO;
            this.roleVO = roleVO;
        }
    }
}
