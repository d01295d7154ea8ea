/*
 * initType sets isFirendBJCoo. When nowChong is 5 or more and fygt is clear, firendDeathHandler
 * adds half of the fallen ally's bj, rounded half up, to gtData.bj.
 */
namespace HotFix_XXGame.services
{
    using HotFix_XXGame;
    using HotFix_XXGame.models.vo;


    using UnityEngine;
	public class GT112 : GTBase
	{
		override public void initType()
		{
            roleVO.roleFightVO.isFirendBJCoo = true;

            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name));
        }

		override public void firendDeathHandler(RoleVO fRoleVO)
		{
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }

            if (nowGT.nowChong >= 5 )
            {
                // Adds up across deaths: an ally with bj 15 adds 8, so two such deaths raise
                // gtData.bj by 16.
                roleVO.roleFightVO.gtData.bj += (int)(fRoleVO.roleFightVO.bj / 2f + 0.5f);

                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，增加" + setColorGreen(roleVO.roleFightVO.gtData.bj + "%") + setColorYellow("暴击"));
            }
        }
	}
}
