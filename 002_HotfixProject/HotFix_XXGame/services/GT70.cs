/*
 * On mzHandler, unless fygt is set, creates debuf 5 on the defender with this role as its source
 * and, if one is returned, adds it to the defender, recomputes the defender's stats and records
 * the technique in sjBDJN.
 */
using HotFix_XXGame.models.vo;
using UnityEngine;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 焚影嗜魂反击时敌降攻10%持续3回合
    /// </summary>
    public class GT70 : GTBase
    {
        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            debuf debuf1 = fightingRunService.creatDebuf(5, defRoleDataVO.roleVO, roleVO);
            // creatDebuf can return null, and then nothing is applied or announced.
            if (debuf1 != null)
            {

                defRoleDataVO.debufList.Add(debuf1);
                defRoleDataVO.roleVO.roleFightVO.debufList.Add(debuf1);
                defRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();
                defRoleDataVO.sjBDJN = mybdjnList[0];
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，对" + defGetName(defRoleDataVO.roleVO) + "造成" + setColorRed(debuf1.name) + setColorYellow("负面效果"));
            }
        }
    }
}
