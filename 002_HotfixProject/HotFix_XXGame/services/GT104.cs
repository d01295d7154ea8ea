/*
 * Sets fixed gtData values once, in initType. hurtJm always becomes 16, and addSH also becomes 16
 * when nowChong is 5 or more; each step posts a message naming the matching mybdjnList entry.
 */
namespace HotFix_XXGame.services
{
    using HotFix_XXGame;
    using HotFix_XXGame.models.vo;


    using UnityEngine;
	public class GT104 : GTBase
	{
		override public void initType()
		{
            roleVO.roleFightVO.gtData.hurtJm = 16;
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，增加" + setColorGreen("16%") + setColorYellow("伤害减免"));

            if (nowGT.nowChong>=5)
            {
                roleVO.roleFightVO.gtData.addSH = 16;
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，增加" + setColorGreen("16%") + setColorYellow("伤害"));
            }
        }
	}
}
