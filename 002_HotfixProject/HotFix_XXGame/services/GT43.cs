/*
 * Applies debuff type 5 from fightingRunService.creatDebuf to the defending role on every hit:
 * four tries per hit, or two when the attacking skill's useType is 4 or 5. From tier 5,
 * startHandler sets addDuTurn to 2. From tier 10, when a non-friendly role dies, duDeathHandler
 * copies onto a random enemy every debuff this role put on it that has subMaxHp above 0. The hit
 * and death handlers stop while roleFightVO.fygt is set; startHandler has no such check.
 */
using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using UnityEngine;
using HotFix_XXGame.services;

namespace HotFix_XXGame.services
{
    public class GT43 : GTBase
    {
        public override void startHandler()
        {
            // addDuTurn is overwritten with 2, not added to.
            if (nowGT.nowChong >= 5)
            {
                roleVO.roleFightVO.addDuTurn = 2;
                sendSetMsg(atGetName(roleVO) + "发动" + "功体".setColorYellow() + mybdjnList[1].name.setColorBlue());
            }
        }
        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            // A null skillVO keeps the default of four tries, so only useType 4 or 5 halves the
            // count.
            int num = 4;
            if (attRoleDataVO.skillVO != null)
            {
                if (attRoleDataVO.skillVO.useType == 4 || attRoleDataVO.skillVO.useType == 5)
                {
                    num = 2;
                }
            }
            for (int i = 0; i < num; i++)
            {
                debuf debufVO = fightingRunService.creatDebuf(5, defRoleDataVO.roleVO, roleVO);
                // creatDebuf may return null, in which case that try adds and logs nothing. sjBDJN
                // is set to mybdjnList[0] on each success.
                if (debufVO != null)
                {
                    debufVO.sfRoleVO = roleVO;
                    debufVO.isShow = true;
                    defRoleDataVO.roleVO.roleFightVO.debufList.Add(debufVO);
                    defRoleDataVO.debufList.Add(debufVO);
                    defRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();
                    defRoleDataVO.sjBDJN = mybdjnList[0];
                    sendSetMsg(atGetName(roleVO) + "发动" + "功体".setColorYellow() + mybdjnList[0].name.setColorBlue() + "，对" + defGetName(defRoleDataVO.roleVO) + "造成" + debufVO.name.setColorRed() + "负面效果".setColorYellow());
                }
            }
        }

        public override void duDeathHandler(RoleVO fRoleVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            if (nowGT.nowChong >= 10 && !isFriend(fRoleVO))
            {
                RoleVO enemyRoleVO = getEnemyRandomRoleVO();
                if (enemyRoleVO != null)
                {
                    // Keeps only non-null entries with subMaxHp > 0 whose sfRoleVO is this role,
                    // so debuffs applied by other roles stay behind.
                    int num = fRoleVO.roleFightVO.debufList.Count;
                    List<debuf> debufList = new List<debuf>();
                    for (int i = 0; i < num; i++)
                    {
                        if (fRoleVO.roleFightVO.debufList[i] != null)
                        {
                            if (fRoleVO.roleFightVO.debufList[i].subMaxHp > 0)
                            {
                                if (fRoleVO.roleFightVO.debufList[i].sfRoleVO == roleVO)
                                {
                                    debufList.Add(fRoleVO.roleFightVO.debufList[i]);
                                }
                            }
                        }
                    }
                    num = debufList.Count;
                    if (num > 0)
                    {
                        for (int i = 0; i < num; i++)
                        {
                            // Each collected debuff is copied and marked shown, then added only to
                            // the enemy's roleFightVO list, since there is no hit data here. Stats
                            // are recomputed once after the loop, and FIGHT_REMOVE_DEBUF is then
                            // dispatched with the receiving enemy.
                            debuf debufVO = configModel.copyDebuf(debufList[i]);
                            debufVO.isShow = true;
                            enemyRoleVO.roleFightVO.debufList.Add(debufVO);
                        }
                        enemyRoleVO.roleFightVO.changeBufAndDebufData();
                        fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_REMOVE_DEBUF, enemyRoleVO);
                        sendSetMsg(atGetName(roleVO) + "发动" + "功体".setColorYellow() + mybdjnList[2].name.setColorBlue() + "，使" + defGetName(enemyRoleVO) + "继承了" + defGetName(fRoleVO) + "所有中毒效果".setColorYellow());
                    }
                }
            }
        }
    }
}
