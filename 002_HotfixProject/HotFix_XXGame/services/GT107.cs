/*
 * initType sets isZSBMZ when nowChong is 5 or more. On each call, unless fygt is set, mzHandler
 * rolls to apply debuf 42 to the defender.
 */
namespace HotFix_XXGame.services
{
    using HotFix_XXGame;
    using HotFix_XXGame.models.vo;


    using UnityEngine;
	public class GT107 : GTBase
	{
		override public void initType()
		{
			if (nowGT.nowChong >= 5)
            {
                roleVO.roleFightVO.isZSBMZ = true;

                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name));
            }
		}

        override public void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }

            // Chance out of 100. At 100, every Random.Range(0, 100) result (0 to 99) passes; a
            // skill with useType 2 or 6 lowers the chance to 40.
            int num = 100;

            if (attRoleDataVO.skillVO != null)
            {
                if (attRoleDataVO.skillVO.useType == 2 || attRoleDataVO.skillVO.useType == 6)
                {
                    num = 40;
                }
            }

            if (Random.Range(0, 100) < num)
            {
                debuf newBuf = (debuf)fightingRunService.creatDebuf(42, defRoleDataVO.roleVO, roleVO);

                // creatDebuf may return null, and then nothing is added or announced. Otherwise
                // the debuf goes into both the per-hit defender list and the defender's
                // roleFightVO list, and then the defender's buff data is recalculated.
                if (newBuf != null)
                {
                    defRoleDataVO.debufList.Add(newBuf);
                    defRoleDataVO.roleVO.roleFightVO.debufList.Add(newBuf);
                    defRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();

                    getAtbdjnList().Add(mybdjnList[0]);

                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，对" + defGetName(defRoleDataVO.roleVO) + "造成" + setColorRed(newBuf.name) + setColorYellow("负面效果"));
                }
            }
        }
    }
}
