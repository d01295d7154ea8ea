/*
 * A treasure effect that deals damage equal to the owner's shenshi, at least 1, whenever one of
 * its three handlers runs for an attack with no skill or a useType 1 skill. defHandler and
 * sbHandler strike attRoleDataVO.roleVO, while mzHandler strikes defRoleDataVO.roleVO. Each
 * applies the damage through fightingRunService.subHP and dispatches FIGHT_DEBUF_SUBHP with the
 * requested and returned amounts. It then sets isShowFBName and posts a colored battle line.
 */
using UnityEngine;
using UnityEngine.UI;
using ILRuntimeMVCS;
using UnityEngine.EventSystems;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.services
{
    public class FB23:GTBase
    {
        public override void defHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            // The effect fires only when the attack has no skill or a skill with useType 1.
            if (attRoleDataVO.skillVO == null || (attRoleDataVO.skillVO != null && attRoleDataVO.skillVO.useType == 1))
            {
                // Damage is shenshi itself with no multiplier: shenshi 5 deals 5, and 0 or less is
                // raised to 1.
                int gjz = roleVO.roleFightVO.shenshi ;
                if (gjz < 1)
                {
                    gjz = 1;
                }
                // subNum carries the requested damage and sjSubNum carries whatever subHP returns.
                int sjSubNum = fightingRunService.subHP(attRoleDataVO.roleVO, gjz, roleVO);
                SubHpDataVO subHpDataVO = new SubHpDataVO();
                subHpDataVO.roleVO = attRoleDataVO.roleVO;
                subHpDataVO.subNum = gjz;
                subHpDataVO.sjSubNum = sjSubNum;
                fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_DEBUF_SUBHP, subHpDataVO);
                isShowFBName = true;
                sendSetMsg(atGetName(roleVO) + "的" + setColorYellow("法宝") + setColorBlue(fbName) + "发动，对" + atGetName(attRoleDataVO.roleVO) + "造成" + setColorRed(gjz + "") + "伤害");
            }
        }
        public override void sbHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO)
        {
            if (attRoleDataVO.skillVO == null || (attRoleDataVO.skillVO != null && attRoleDataVO.skillVO.useType == 1))
            {
                int gjz = roleVO.roleFightVO.shenshi ;
                if (gjz < 1)
                {
                    gjz = 1;
                }
                int sjSubNum = fightingRunService.subHP(attRoleDataVO.roleVO, gjz, roleVO);
                SubHpDataVO subHpDataVO = new SubHpDataVO();
                subHpDataVO.roleVO = attRoleDataVO.roleVO;
                subHpDataVO.subNum = gjz;
                subHpDataVO.sjSubNum = sjSubNum;
                fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_DEBUF_SUBHP, subHpDataVO);
                isShowFBName = true;
                sendSetMsg(atGetName(roleVO) + "的" + setColorYellow("法宝") + setColorBlue(fbName) + "发动，对" + atGetName(attRoleDataVO.roleVO) + "造成" + setColorRed(gjz + "") + "伤害");
            }
        }
        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (attRoleDataVO.skillVO == null || (attRoleDataVO.skillVO != null && attRoleDataVO.skillVO.useType == 1))
            {
                int gjz = roleVO.roleFightVO.shenshi ;
                if (gjz < 1)
                {
                    gjz = 1;
                }
                // This handler targets the defending role instead of the attacker.
                int sjSubNum = fightingRunService.subHP(defRoleDataVO.roleVO, gjz, roleVO);
                SubHpDataVO subHpDataVO = new SubHpDataVO();
                subHpDataVO.roleVO = defRoleDataVO.roleVO;
                subHpDataVO.subNum = gjz;
                subHpDataVO.sjSubNum = sjSubNum;
                fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_DEBUF_SUBHP, subHpDataVO);
                isShowFBName = true;
                sendSetMsg(atGetName(roleVO) + "的" + setColorYellow("法宝") + setColorBlue(fbName) + "发动，对" + atGetName(defRoleDataVO.roleVO) + "造成" + setColorRed(gjz + "") + "伤害");
            }
        }
    }
}
