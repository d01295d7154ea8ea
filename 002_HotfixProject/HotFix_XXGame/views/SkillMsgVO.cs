/*
 * Holds a skill and a role together; the constructor stores both as given, with no checks.
 */
using Spine.Unity;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class SkillMsgVO
    {
        /// <summary>
        /// 技能
        /// </summary>
        public HotFix_XXGame.models.vo.skill skillVO;

        /// <summary>
        /// 弟子
        /// </summary>
        public HotFix_XXGame.models.vo.RoleVO roleVO;

        public SkillMsgVO(HotFix_XXGame.models.vo.skill skillVO, HotFix_XXGame.models.vo.RoleVO roleVO)
        {
            this.roleVO = roleVO;

            this.skillVO = skillVO;
        }
    }
}
