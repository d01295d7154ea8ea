/*
 * A treasure that strikes one enemy chosen by getEnemyRandomRoleVO every 7 seconds of battle, for
 * damage equal to the owner's shenshi with a minimum of 1. Besides the usual FIGHT_DEBUF_SUBHP
 * event and battle line, it dispatches FIGHT_PALY_FB_EFF with the owner.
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
    public class FB24:GTBase
    {
        /// <summary>
        /// Seconds until the next strike, counted down by frame time in timeHandler.
        /// </summary>
        float time = 7;
        public override void timeHandler()
        {
            time -= Time.deltaTime;
            if (time <= 0)
            {
                // The timer is reset to a full 7 instead of added to, so frame overshoot is
                // dropped. The reset also happens when no target is found, so a null pick skips a
                // whole cycle.
                time = 7;
                RoleVO rvo = getEnemyRandomRoleVO();
                if (rvo != null)
                {
                    int gjz = roleVO.roleFightVO.shenshi ;
                    if (gjz < 1)
                    {
                        gjz = 1;
                    }
                    int sjSubNum = fightingRunService.subHP(rvo, gjz, roleVO);
                    SubHpDataVO subHpDataVO = new SubHpDataVO();
                    subHpDataVO.roleVO = rvo;
                    subHpDataVO.subNum = gjz;
                    subHpDataVO.sjSubNum = sjSubNum;
                    fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_DEBUF_SUBHP, subHpDataVO);
                    isShowFBName = true;
                    fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_PALY_FB_EFF, roleVO);
                    sendSetMsg(atGetName(roleVO) + "的" + setColorYellow("法宝") + setColorBlue(fbName) + "发动，对" + atGetName(rvo) + "造成" + setColorRed(gjz + "") + "伤害");
                }
            }
        }
        
    }
}
