/*
 * Turns the last value passed to xxHandler into a periodic damage bonus. initType sets gtData.xx
 * to 16. timeHandler sets addOK after 4 seconds of frame time. When nowChong is 5 or more,
 * mzHandler spends addOK to add half of xxNum, rounded, to the hit's hurtNum. The timer is paused
 * while addOK is already set, so at most one bonus comes in each 4-second window.
 */
namespace HotFix_XXGame.services
{
    using HotFix_XXGame;
    using HotFix_XXGame.models.vo;


    using UnityEngine;
	public class GT106 : GTBase
	{
		private float time = 4f;
		private int xxNum;
		private bool addOK;
		override public void initType()
		{
            roleVO.roleFightVO.gtData.xx = 16;
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，增加" + setColorGreen("16%") + setColorYellow("吸血"));
        }

		override public void xxHandler(int num)
		{
			xxNum = num;
		}

		override public void timeHandler()
		{
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }

            if (!addOK)
            {
                time -= Time.deltaTime;

                if (time<=0)
                {
                    addOK = true;
                    time = 4;
                }
            }
		}


        override public void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO,HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }

            if (nowGT.nowChong >= 5 && xxNum > 0 && addOK)
            {
                // Rounds half up: xxNum 7 gives (int)(3.5 + 0.5) = 4, and xxNum 1 gives 1.
                int zf = (int)(xxNum / 2f + 0.5f);

                hurtVO.hurtNum+= zf;

                defRoleDataVO.sjBDJN = mybdjnList[0];

                addOK = false;

                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，对" + defGetName(defRoleDataVO.roleVO) + "增加" + setColorRed(zf+"") + "伤害");
            }
        }
	}
}
