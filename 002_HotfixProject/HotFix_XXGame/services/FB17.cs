/*
 * Each time the holder takes damage above 0, debuf 62 is created against the attacker. Its time is
 * set to 3, and it is added to both the attack record and the attacker's fight state.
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
    public class FB17 : GTBase
    {
        public override void defHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (hurtVO.hurtNum > 0)
            {
                debuf d = fightingRunService.creatDebuf(62, attRoleDataVO.roleVO, roleVO);
                // creatDebuf may return null; then nothing is added and no message is sent.
                if (d != null)
                {
                    d.time = 3;
                    attRoleDataVO.debufList.Add(d);
                    attRoleDataVO.roleVO.roleFightVO.debufList.Add(d);
                    isShowFBName = true;
                    sendSetMsg(atGetName(roleVO) + "的" + setColorYellow("法宝") + setColorBlue(fbName) + "发动，对" + atGetName(attRoleDataVO.roleVO) + "造成" + setColorRed(d.name) + setColorYellow("负面效果"));
                }
            }
        }
    }
}
