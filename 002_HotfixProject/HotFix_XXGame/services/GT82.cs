/*
 * Overrides mzHandler with only a fygt check that returns early; either way the method changes no
 * state and sends no message.
 */
using HotFix_XXGame.models.vo;
using UnityEngine;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 杀影未定
    /// </summary>
    public class GT82 : GTBase
    {
        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
        }

    }
}
