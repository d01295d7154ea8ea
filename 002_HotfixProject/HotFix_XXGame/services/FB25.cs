/*
 * Gives a role a limited healing trigger. On each timeHandler call, it checks three conditions:
 * the role is alive, num still has charges, and its displayed HP is at most 15% of its maximum. If
 * all hold, the role raises its current HP to match the highest nowHp/hp ratio among the other
 * living roles on its side. It then dispatches a heal event and an effect event and posts a
 * battle-log line.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ILRuntimeMVCS;
using UnityEngine.EventSystems;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.services
{
    public class FB25:GTBase
    {
        /// <summary>
        /// Remaining activations. It is decremented only when a target ratio is found, so one
        /// instance fires at most three times.
        /// </summary>
        private int num = 3;

        public override void timeHandler()
        {           
            // The threshold is tested on showHp, while the gain below is computed from nowHp, so
            // the two values can differ.
            if (roleVO.roleFightVO.nowHp > 0 && num > 0 && ((float)roleVO.roleFightVO.showHp / (float)roleVO.roleFightVO.hp) <= 0.15f)
            {
                List<RoleVO> rvoList;
                if (roleVO.roleFightVO.POS < 4)
                {
                    rvoList = fightingRunService.getDonotDeathRoleVOButNotMy(fightingRunService.myList, roleVO);
                }
                else
                {
                    rvoList = fightingRunService.getDonotDeathRoleVOButNotMy(fightingRunService.enemyList, roleVO);
                }
                int len = rvoList.Count;
                if (len > 0)
                {
                    // index stays -1 when every candidate's ratio is 0, which skips the heal and
                    // keeps the charge for a later call.
                    int index = -1;
                    float max = 0;
                    for (int i = 0; i < len; ++i)
                    {
                        float val = (float)rvoList[i].roleFightVO.nowHp / (float)rvoList[i].roleFightVO.hp;
                        if (val > max)
                        {
                            max = val;
                            index = i;
                        }
                    }
                    if(index >= 0)
                    {
                        num--;
                        // Example: hp 1000, nowHp 100 and a best ally ratio of 0.8 give
                        // (int)(800.5 - 100) = 700, so nowHp becomes 800. A result below 1 is
                        // raised to 1, and the total is capped at hp.
                        int addNum = (int)((roleVO.roleFightVO.hp * max) + 0.5f - roleVO.roleFightVO.nowHp);                        
                        AddHpDataVO addHpDataVO = new AddHpDataVO();
                        addHpDataVO.roleVO = roleVO;
                        addHpDataVO.addNum = addNum;
                        if (addHpDataVO.addNum < 1)
                        {
                            addHpDataVO.addNum = 1;
                        }
                        roleVO.roleFightVO.nowHp += addHpDataVO.addNum;
                        if (roleVO.roleFightVO.nowHp > roleVO.roleFightVO.hp)
                        {
                            roleVO.roleFightVO.nowHp = roleVO.roleFightVO.hp;
                        }
                        fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_BUF_ADDHP, addHpDataVO);
                        isShowFBName = true;
                        fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_PALY_FB_EFF, roleVO);
                        sendSetMsg(atGetName(roleVO) + "的" + setColorYellow("法宝") + setColorBlue(fbName) + "发动，造成" + setColorGreen(addHpDataVO.addNum + "") + "生命回复");
                    }
                }
            }               
        }       
    }
}
