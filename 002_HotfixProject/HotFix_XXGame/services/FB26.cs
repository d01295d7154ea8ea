/*
 * Every five seconds of accumulated frame time, a low-health role swaps HP ratios with the
 * healthiest other living role on its side. The swap needs the role's displayed HP to be at most
 * 15% of its maximum and some ally's nowHp/hp ratio to beat the role's own. The role is healed up
 * to that ally's ratio, and the ally is damaged down to the role's old ratio through subHP. Both
 * changes are announced as events, followed by a battle-log line. There is no charge limit, only
 * the timer.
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
    public class FB26:GTBase
    {
        /// <summary>
        /// Countdown in seconds. It resets to 5 on every expiry even when no swap happens, so a
        /// failed check waits a full interval before the next try.
        /// </summary>
        float time = 5;

        public override void timeHandler()
        {
            time -= Time.deltaTime;
            if (time <= 0)
            {
                time = 5;
                if (roleVO.roleFightVO.nowHp > 0)
                {
                    float rate = (float)roleVO.roleFightVO.showHp / (float)roleVO.roleFightVO.hp;
                    if (rate <= 0.15f)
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
                            int index = -1;
                            // Starting max at the role's own rate means only an ally strictly
                            // better off qualifies; otherwise index stays -1 and nothing changes.
                            float max = rate;
                            for (int i = 0; i < len; ++i)
                            {
                                float val = (float)rvoList[i].roleFightVO.nowHp / (float)rvoList[i].roleFightVO.hp;
                                if (val > max)
                                {
                                    max = val;
                                    index = i;
                                }
                            }
                            if (index >= 0)
                            {
                                // Example: own hp 1000, nowHp and showHp 100 (rate 0.1), and an
                                // ally at 600/2000 (0.3). Then addNum = (int)(300.5 - 100) = 200,
                                // which raises the role's nowHp to 300.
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

                                // Continuing the example, cz = 600 - (int)(200.5) = 400, which
                                // takes the ally to 200/2000, the role's old 0.1. If rounding
                                // makes the target 0 or less, cz is cut to nowHp - 1, so the
                                // requested loss leaves the ally at 1 HP.
                                int cz = rvoList[index].roleFightVO.nowHp - (int)(rvoList[index].roleFightVO.hp * rate + 0.5f);
                                if (cz >= rvoList[index].roleFightVO.nowHp)
                                {
                                    cz = rvoList[index].roleFightVO.nowHp - 1;
                                }
                                // subHP's return value chooses the event. A negative value is
                                // reported as a heal of cz on the ally; otherwise a sub-HP event
                                // carries both the requested cz and the returned amount.
                                int sjsunnum = fightingRunService.subHP(rvoList[index], cz, roleVO);
                                if (sjsunnum < 0)
                                {
                                    AddHpDataVO addHpDataV2 = new AddHpDataVO();
                                    addHpDataV2.roleVO = rvoList[index];
                                    addHpDataV2.addNum = cz;
                                    fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_BUF_ADDHP, addHpDataV2);
                                }
                                else
                                {
                                    SubHpDataVO subHpDataVO = new SubHpDataVO();
                                    subHpDataVO.roleVO = rvoList[index];
                                    subHpDataVO.subNum = cz;
                                    subHpDataVO.sjSubNum = sjsunnum;
                                    fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_DEBUF_SUBHP, subHpDataVO);
                                }
                                isShowFBName = true;
                                fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_PALY_FB_EFF, roleVO);
                                sendSetMsg(atGetName(roleVO) + "的" + setColorYellow("法宝") + setColorBlue(fbName) + "发动，与" + atGetName(rvoList[index]) +setColorYellow( "交换生命比例"));
                            }
                        }
                    }
                }
            }
        }
    }
}
