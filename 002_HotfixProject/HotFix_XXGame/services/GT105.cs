/*
 * Raises two capped counters from combat callbacks, and both callbacks do nothing while fygt is
 * set. sbHandler adds 10 to gtData.at. bjHandler adds 10 to gtAddBjgl, but only once nowChong
 * reaches 5. Each counter is capped at 50, and each trigger adds the matching mybdjnList entry to
 * the list returned by getDefbdjnList.
 */
namespace HotFix_XXGame.services
{
    using HotFix_XXGame;
    using HotFix_XXGame.models.vo;


    using UnityEngine;
	public class GT105 : GTBase
	{
		override public void sbHandler(AttRoleDataVO attRoleDataVO,DefRoleDataVO defRoleDataVO)
		{
           if (roleVO.roleFightVO.fygt)
            {
                return;
            }

            if (roleVO.roleFightVO.gtData.at<50)
            {
                roleVO.roleFightVO.gtData.at += 10;

                // Example: at 45 becomes 55, is clamped to 50 and sends no message. At 40 it
                // becomes exactly 50 and the message shows 50%. Once at reaches 50, the outer
                // check blocks any further trigger.
                if (roleVO.roleFightVO.gtData.at > 50)
                {
                    roleVO.roleFightVO.gtData.at = 50;
                }
                else
                {
                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，增加" + setColorGreen(roleVO.roleFightVO.gtData.at+"%") + setColorYellow("攻击"));
                }

                getDefbdjnList().Add(mybdjnList[0]);
            }
        }

        override public void bjHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }

            if (nowGT.nowChong >= 5 && roleVO.roleFightVO.gtAddBjgl < 50)
            {
                roleVO.roleFightVO.gtAddBjgl += 10;

                if (roleVO.roleFightVO.gtAddBjgl > 50)
                {
                    roleVO.roleFightVO.gtAddBjgl = 50;
                }
                else
                {
                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，增加" + setColorGreen(roleVO.roleFightVO.gtAddBjgl + "%") + setColorYellow("暴击率"));
                }

                getDefbdjnList().Add(mybdjnList[1]);
            }
        }
    }
}
