/*
 * initType starts gtData.at at 50. While fygt is clear, timeHandler lowers at by 10 every 5
 * seconds of frame time until it reaches 0. When nowChong is 5 or more, killHandler adds 10
 * seconds to the running countdown, which delays the next drop.
 */
namespace HotFix_XXGame.services
{
    using HotFix_XXGame;
    using HotFix_XXGame.models.vo;


    using UnityEngine;
	public class GT111 : GTBase
	{
		private float time = 5f;
		override public void initType()
		{
            roleVO.roleFightVO.gtData.at = 50;
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，增加" + setColorGreen("50%") + setColorYellow("攻击"));
        }



		override public void timeHandler()
		{
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }

            // Once at reaches 0 the timer stops. Without kills, the decay ends after five drops
            // (50 to 0), about 25 seconds in.
            if (roleVO.roleFightVO.gtData.at>0)
            {
                time -= Time.deltaTime;
                if (time <= 0)
                {
                    roleVO.roleFightVO.gtData.at -= 10;
                    if (roleVO.roleFightVO.gtData.at < 0)
                    {
                        roleVO.roleFightVO.gtData.at = 0;
                    }

                    time = 5;
                }
            }
		}


        override public void killHandler(RoleVO kRoleVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }

            if (nowGT.nowChong >= 5)
            {
                time += 10;
            }
        }
    }
}
