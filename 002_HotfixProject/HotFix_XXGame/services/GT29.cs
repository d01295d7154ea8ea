/*
 * Poison passive like the other defensive poison handlers. initType sets isMYZD and, from nowChong
 * 5, addZDHurt to 20. Each hit with positive damage on the owner tries to put type 5 debufs on the
 * attacker: 3 tries, or 6 from nowChong 8. defHandler does nothing while fygt is true.
 */
using HotFix_XXGame.globals;
using UnityEngine;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using HotFix_XXGame.services;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 蛊婆
    /// </summary>
    public class GT29 : GTBase
    {
        public override void initType()
        {
            roleVO.roleFightVO.isMYZD = true;
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name));
            if (nowGT.nowChong >= 5)
            {
                roleVO.roleFightVO.addZDHurt = 20;
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，增加" + setColorGreen("20%") + setColorYellow("中毒伤害"));
            }
        }

        public override void defHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt == true)
            {
                return;
            }
            //叠加中毒
            if (hurtVO.hurtNum > 0)
            {
                defRoleDataVO.atSJBDJN = mybdjnList[0];
                int num = 3;
                // Example: nowChong 8 gives 6 tries and nowChong 7 gives 3. mybdjnList[2] is
                // recorded before the loop, whether or not any debuf is created.
                if (nowGT.nowChong >= 8)
                {
                    num = 6;
                    getAtbdjnList().Add(mybdjnList[2]);
                }
                for (int i = 0; i < num; i++)
                {
                    debuf debufVO = fightingRunService.creatDebuf(5, attRoleDataVO.roleVO, roleVO);
                    if (debufVO != null)
                    {
                        attRoleDataVO.debufList.Add(debufVO);
                        attRoleDataVO.roleVO.roleFightVO.debufList.Add(debufVO);
                        sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，对" + defGetName(attRoleDataVO.roleVO) + "造成" + setColorRed(debufVO.name) + setColorYellow("负面效果"));
                    }
                }
                // One recompute after all adds; it runs even when every creatDebuf returned null.
                attRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();
            }
        }
    }

}
