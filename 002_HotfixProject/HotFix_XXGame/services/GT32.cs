/*
 * Retaliates only from defHandler. Each hit with positive damage on the owner puts debufs on the
 * attacker, and the set grows with nowChong. Type 10 is always tried. From nowChong 5 a chance
 * roll tries types 58 and 43 together, and from nowChong 10 type 61 is added. Buff data is
 * recomputed once at the end, and nothing happens while fygt is true.
 */
using System;
using HotFix_XXGame.globals;
using UnityEngine;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using HotFix_XXGame.services;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 紧箍咒
    /// </summary>
    public class GT32 : GTBase
    {
        public override void defHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt == true)
            {
                return;
            }
            if (hurtVO.hurtNum > 0)
            {
                debuf debufVO = fightingRunService.creatDebuf(10, attRoleDataVO.roleVO, roleVO);
                if (debufVO != null)
                {
                    attRoleDataVO.debufList.Add(debufVO);
                    attRoleDataVO.roleVO.roleFightVO.debufList.Add(debufVO);
                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，对" + defGetName(attRoleDataVO.roleVO) + "造成" + setColorRed(debufVO.name) + setColorYellow("负面效果"));
                }

                if (nowGT.nowChong >= 5)
                {
                    //负面2技能封印与行动封印
                    int gl = 60;
                    // The chance is 60% by default and drops to 35% when the attacker used a skill
                    // whose useType is 4 or 5. A normal attack, with null skillVO, keeps 60%.
                    if (attRoleDataVO.skillVO != null)
                    {
                        if (attRoleDataVO.skillVO.useType == 4 || attRoleDataVO.skillVO.useType == 5)
                        {
                            gl = 35;
                        }
                    }
                    // UnityEngine.Random.Range with int arguments excludes the upper bound, so it
                    // yields 0 to 99 and "< gl" succeeds gl times in 100.
                    if (UnityEngine.Random.Range(0, 100) < gl)
                    {
                        // Collects the names of the debufs actually created so one message lists
                        // both. If both creatDebuf calls return null it stays empty and no message
                        // is sent.
                        string txt = "";
                        debuf debufVO2 = fightingRunService.creatDebuf(58, attRoleDataVO.roleVO, roleVO);
                        if (debufVO2 != null)
                        {
                            attRoleDataVO.debufList.Add(debufVO2);
                            attRoleDataVO.roleVO.roleFightVO.debufList.Add(debufVO2);
                            txt += setColorRed(debufVO2.name);
                        }

                        debuf debufVO3 = fightingRunService.creatDebuf(43, attRoleDataVO.roleVO, roleVO);
                        if (debufVO3 != null)
                        {
                            attRoleDataVO.debufList.Add(debufVO3);
                            attRoleDataVO.roleVO.roleFightVO.debufList.Add(debufVO3);
                            // A comma separator goes in only when the first name is already
                            // present.
                            if (txt == "")
                            {
                                txt += setColorRed(debufVO3.name);
                            }
                            else
                            {
                                txt += "，" + setColorRed(debufVO3.name);
                            }
                        }
                        if (txt != "")
                        {
                            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，对" + defGetName(attRoleDataVO.roleVO) + "造成" + txt + setColorYellow("负面效果"));
                        }
                    }
                }

                if (nowGT.nowChong >= 10)
                {
                    debuf debufVO4 = fightingRunService.creatDebuf(61, attRoleDataVO.roleVO, roleVO);
                    if (debufVO4 != null)
                    {
                        attRoleDataVO.debufList.Add(debufVO4);
                        attRoleDataVO.roleVO.roleFightVO.debufList.Add(debufVO4);
                        sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) + "，对" + defGetName(attRoleDataVO.roleVO) + "造成" + setColorRed(debufVO4.name) + setColorYellow("负面效果"));
                    }
                }
                // Recomputes once after every branch, so all debufs added above take effect
                // together.
                attRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();
            }
        }
    }
}
