/*
 * A passive that evens out attack counts among the owner's living teammates, excluding the owner,
 * every 15 seconds of battle. When the teammate with the fewest attacks is behind the owner, it
 * gains the gap minus one as addAtNum and has its charge timer set to full. At nowChong 5 or more,
 * the owner does the same against the teammate with the most attacks. Nothing runs, and the timer
 * does not move, while fygt is set.
 */
namespace HotFix_XXGame.services
{
    using HotFix_XXGame;
    using HotFix_XXGame.models.vo;
    using System.Collections.Generic;


    using UnityEngine;
    public class GT101 : GTBase
	{
		private float time = 15f;
		override public void timeHandler()
		{
            // Returning before the decrement freezes the timer while fygt is set.
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            time -= Time.deltaTime;

            if (time <= 0)
            {
                int atNum = roleVO.roleFightVO.atNum;
                List<RoleVO> list;
                // POS below 4 selects myList and any other POS selects enemyList, so the scan
                // covers the owner's own side.
                if (roleVO.roleFightVO.POS < 4)
                {
                    list = fightingRunService.myList;
                }
                else
                {
                    list = fightingRunService.enemyList;
                }

                List<RoleVO> roleListV01 = fightingRunService.getDonotDeathRoleVOButNotMy(list, roleVO);
                // Sentinels: a teammate with 1000 or more attacks is never picked as the minimum,
                // and one with 0 is never the maximum. The strict comparisons keep the first of
                // several tied teammates.
                int minAtNum = 1000;
                int maxAtNum = 0;
                RoleVO minRoleVO=null;
                RoleVO maxRoleVO=null;

                for(int i=roleListV01.Count,j=0;j<i;j++)
                {
                    if(roleListV01[j].roleFightVO.atNum>maxAtNum)
                    {
                        maxAtNum = roleListV01[j].roleFightVO.atNum;
                        maxRoleVO = roleListV01[j];
                    }

                    if (roleListV01[j].roleFightVO.atNum < minAtNum)
                    {
                        minAtNum = roleListV01[j].roleFightVO.atNum;
                        minRoleVO = roleListV01[j];
                    }
                }

                if (minRoleVO!=null && minAtNum<atNum)
                {
                    // Example: owner atNum 5 and minimum 2 gives 2 extra attacks; the minAtNum <
                    // atNum check keeps the result at 0 or more.
                    minRoleVO.roleFightVO.addAtNum = (atNum - minAtNum - 1);
                    // The cooldown counter is set to its full value, and showCDTime is copied from
                    // it; the battle line reports this as finishing the current charge.
                    minRoleVO.roleFightVO.nowCDTime = minRoleVO.roleFightVO.allCDTime;
                    minRoleVO.roleFightVO.showCDTime = minRoleVO.roleFightVO.nowCDTime;

                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，" + setColorYellow("完成本次聚灵") + "并" + setColorYellow("增加" + minRoleVO.roleFightVO.addAtNum + "次攻击"));

                }

                if (nowGT.nowChong >= 5 && maxRoleVO != null && maxAtNum > atNum)
                {
                    // Example: maximum 8 and owner atNum 5 gives the owner 2 extra attacks.
                    roleVO.roleFightVO.addAtNum = (maxAtNum - atNum- 1);
                    roleVO.roleFightVO.nowCDTime = roleVO.roleFightVO.allCDTime;
                    roleVO.roleFightVO.showCDTime = roleVO.roleFightVO.nowCDTime;

                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，" + setColorYellow("完成本次聚灵") + "并" + setColorYellow("增加" + roleVO.roleFightVO.addAtNum + "次攻击"));
                }

                // The timer resets to 15 only after a pass runs, so frame overshoot is dropped.
                time = 15f;
            }
        }
    }
}
