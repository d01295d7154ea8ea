/*
 * initType only posts a message, and only when nowChong is 5 or more. jlOverHandler heals every
 * living member of one side by 2% of each member's hp, whatever fygt is. From nowChong 5 on,
 * defHandler keeps each incoming hit between 30% and 170% of the previous hit, which is stored in
 * hurtNum.
 */
namespace HotFix_XXGame.services
{
    using HotFix_XXGame;
    using HotFix_XXGame.globals;
    using HotFix_XXGame.models.vo;
    using System.Collections.Generic;


    using UnityEngine;
	public class GT113 : GTBase
	{
		override public void initType()
		{
            if (nowGT.nowChong >= 5)
            {
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name));
            }
        }

		override public void jlOverHandler()
		{
            List <RoleVO> list;
            // A POS below 4 selects myList, otherwise enemyList, so the role's own POS decides
            // which side is healed.
            if (roleVO.roleFightVO.POS < 4)
            {
                list = fightingRunService.getDonotDeathRoleVO(fightingRunService.myList);
            }
            else
            {
                list = fightingRunService.getDonotDeathRoleVO(fightingRunService.enemyList);
            }

            for (int i = list.Count,j=0;j<i;j++)
            {
                // Rounded half up, with a floor of 1. Example: hp 30 gives 1, hp 20 gives 0.9,
                // which the floor raises to 1, and hp 500 gives 10. nowHp is then capped at hp,
                // but addNum still reports the full amount.
                int num = (int)(list[j].roleFightVO.hp * 0.02f + 0.5f);
                if(num<1)
                {
                    num = 1;
                }

                list[j].roleFightVO.nowHp += num;
                if (list[j].roleFightVO.nowHp > list[j].roleFightVO.hp)
                {
                    list[j].roleFightVO.nowHp = list[j].roleFightVO.hp;
                }

                AddHpDataVO addHpDataVO = new AddHpDataVO();
                addHpDataVO.roleVO = list[j];
                addHpDataVO.addNum = num;

                fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_BUF_ADDHP, addHpDataVO);

                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，对" + defGetName(list[j]) + "造成" + setColorGreen(num+"") + "生命回复");
            }

            getAtbdjnList().Add(mybdjnList[0]);
        }

        override public void defHandler(AttRoleDataVO attRoleDataVO,DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }

            if (nowGT.nowChong >= 5 && hurtVO.hurtNum > 0)
            {
                // hurtNum starts at 0, so the first positive hit passes unchanged and only sets
                // the reference for later hits.
                if(hurtNum>0)
                {
                    // Example: a previous hit of 100 gives bounds 30 and 170, so a hit of 20
                    // becomes 30 and a hit of 250 becomes 170.
                    int low = (int)(hurtNum * 0.3f + 0.5f);
                    int hight = (int)(hurtNum * 1.7f + 0.5f);

                    if (hurtVO.hurtNum < low)
                    {
                        hurtVO.hurtNum = low;
                    }
                    else if (hurtVO.hurtNum > hight)
                    {
                        hurtVO.hurtNum = hight;
                    }
                }

                // Stores the value after clamping, so each hit's bounds come from the adjusted
                // previous hit.
                hurtNum = hurtVO.hurtNum;
            }
        }
        private int hurtNum;

    }
}
