/*
 * Sets isGXHurt on the holder and on one other unit from getMyRandomRoleVONotMy, if there is one.
 * deathHandler clears the flag on the same two units.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.views;
using ILRuntimeMVCS;

using Spine.Unity;
using UnityEngine;

namespace HotFix_XXGame.services
{
    public class FB15 : GTBase
    {
        /// <summary>
        /// Keeps the partner picked at start, so deathHandler clears the same unit and not a new
        /// random pick.
        /// </summary>
        private RoleVO fRoleVO;
        public override void startHandler()
        {
            fRoleVO = getMyRandomRoleVONotMy();
            if (fRoleVO != null)
            {
                fRoleVO.roleFightVO.isGXHurt = true;
            }
            roleVO.roleFightVO.isGXHurt = true;
            sendSetMsg(atGetName(roleVO) + "的" + setColorYellow("法宝") + setColorBlue(fbName) + "发动");
        }
        public override void deathHandler()
        {
            if (fRoleVO != null)
            {
                fRoleVO.roleFightVO.isGXHurt = false;
            }
            roleVO.roleFightVO.isGXHurt = false;
        }
    }
}
