/*
 * initType sets gtData.speed to 16. When nowChong is 5 or more and fygt is clear, mzHandler moves
 * 15% of the defender's current nowCDTime over to the attacker.
 */
namespace HotFix_XXGame.services
{
    using HotFix_XXGame;
    using HotFix_XXGame.models.vo;


    using UnityEngine;
	public class GT108 : GTBase
	{
		override public void initType()
		{
            roleVO.roleFightVO.gtData.speed = 16;
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，增加" + setColorGreen("16%") + setColorYellow("速度"));
        }

        override public void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO,HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }

            if (nowGT.nowChong >= 5)
            {
                // Example: defender nowCDTime 10 gives allNum 1.5, so the defender drops to 8.5
                // and the attacker gains 1.5. The attacker's value is capped at its allCDTime.
                float allNum = defRoleDataVO.roleVO.roleFightVO.nowCDTime * 0.15f;

                defRoleDataVO.roleVO.roleFightVO.nowCDTime -= allNum;
                if (defRoleDataVO.roleVO.roleFightVO.nowCDTime < 0)
                {
                    defRoleDataVO.roleVO.roleFightVO.nowCDTime = 0f;
                }

                attRoleDataVO.roleVO.roleFightVO.nowCDTime += allNum;
                if (attRoleDataVO.roleVO.roleFightVO.nowCDTime > attRoleDataVO.roleVO.roleFightVO.allCDTime)
                {
                    attRoleDataVO.roleVO.roleFightVO.nowCDTime = attRoleDataVO.roleVO.roleFightVO.allCDTime;
                }

                // Records the full allNum even when the attacker's cap cuts off part of the gain.
                defRoleDataVO.xlNum = allNum;

                getAtbdjnList().Add(mybdjnList[1]);

                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，对" + defGetName(defRoleDataVO.roleVO) + "造成" + setColorRed("15%") + setColorYellow("吸灵"));
            }
        }
    }
}
