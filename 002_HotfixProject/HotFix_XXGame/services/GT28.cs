/*
 * Turns the owner into a poison source. initType sets isMYZD and, from nowChong 5, addZDHurt to
 * 30. From nowChong 10, jlOverHandler tries to put two type 5 debufs on every living role on the
 * opposing side. defHandler answers each hit with positive damage by trying four type 5 debufs on
 * the attacker. defHandler skips while fygt is true; jlOverHandler has no such check.
 */
using System.Collections.Generic;
using HotFix_XXGame.globals;
using UnityEngine;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using HotFix_XXGame.services;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 蛇妖
    /// </summary>
    public class GT28 : GTBase
    {
        public override void initType()
        {
            roleVO.roleFightVO.isMYZD = true;
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name));
            if (nowGT.nowChong >= 5)
            {
                roleVO.roleFightVO.addZDHurt = 30;
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，增加" + setColorGreen("20%") + setColorYellow("中毒伤害"));
            }
        }

        public override void jlOverHandler()
        {
            if (nowGT.nowChong >= 10)
            {
                List<RoleVO> donotDeathRoleVOList = null;
                // The side is chosen by the owner's POS: below 4 targets enemyList, otherwise
                // myList.
                if (roleVO.roleFightVO.POS < 4)
                {
                    donotDeathRoleVOList = fightingRunService.getDonotDeathRoleVO(fightingRunService.enemyList);
                }
                else
                {
                    donotDeathRoleVOList = fightingRunService.getDonotDeathRoleVO(fightingRunService.myList);
                }
                int len = donotDeathRoleVOList.Count;
                for (int i = 0; i < len; i++)
                {
                    for (int j = 0; j < 2; j++)
                    {
                        // creatDebuf may return null; that attempt is skipped, so a target can end
                        // with fewer than two.
                        debuf debufVO = fightingRunService.creatDebuf(5, donotDeathRoleVOList[i], roleVO);
                        if (debufVO != null)
                        {
                            debufVO.isShow = true;
                            donotDeathRoleVOList[i].roleFightVO.debufList.Add(debufVO);
                            // Recomputes the target's buff data after each add, then dispatches
                            // FIGHT_CREAT_DEBUF so listeners see the new debuf.
                            donotDeathRoleVOList[i].roleFightVO.changeBufAndDebufData();
                            fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_CREAT_DEBUF, donotDeathRoleVOList[i]);

                           sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) + "，对" + defGetName(donotDeathRoleVOList[i]) + "造成" + setColorRed(debufVO.name) + setColorYellow("负面效果"));
                        }
                    }
                }
                // Recorded once per call, even when the target list is empty or every creatDebuf
                // returned null.
                getAtbdjnList().Add(mybdjnList[2]);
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
                // Marks on the defence record which skill triggered this response.
                defRoleDataVO.atSJBDJN = mybdjnList[0];
                int num = 4;
                for (int i = 0; i < num; i++)
                {
                    debuf debufVO = fightingRunService.creatDebuf(5, attRoleDataVO.roleVO, roleVO);
                    if (debufVO != null)
                    {
                        // Each debuf goes into both the attack record's list and the attacker's
                        // own roleFightVO list.
                        attRoleDataVO.debufList.Add(debufVO);
                        attRoleDataVO.roleVO.roleFightVO.debufList.Add(debufVO);
                      sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，对" + defGetName(attRoleDataVO.roleVO) + "造成" + setColorRed(debufVO.name) + setColorYellow("负面效果"));
                    }
                }
                // Recomputes once after the loop, even if no debuf was created.
                attRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();
            }
        }
    }
}
