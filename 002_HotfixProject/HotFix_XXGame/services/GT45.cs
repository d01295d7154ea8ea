/*
 * From tier 10, each hit applies debuff type 60 to the defending role and registers mybdjnList[2]
 * on the defending-side list. Skills with useType 2 or 6 must first pass a 60% roll. Nothing
 * happens while roleFightVO.fygt is set, and a null from creatDebuf ends the effect silently.
 */
using System;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using UnityEngine;
using HotFix_XXGame.services;

namespace HotFix_XXGame.services
{
    public class GT45 : GTBase
    {
        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            if (nowGT.nowChong >= 10)
            {
                if (attRoleDataVO.skillVO != null)
                {
                    if (attRoleDataVO.skillVO.useType == 2 || attRoleDataVO.skillVO.useType == 6)
                    {
                        // Random.Range with int bounds excludes the upper bound, so bfb runs from
                        // 0 to 99. Values 60 to 99, which is 40% of rolls, cancel the effect.
                        int bfb = UnityEngine.Random.Range(0, 100);
                        if (bfb >= 60)
                        {
                            return;
                        }
                    }
                }
                debuf debufVO = fightingRunService.creatDebuf(60, defRoleDataVO.roleVO, roleVO);
                if (debufVO != null)
                {
                    debufVO.sfRoleVO = roleVO;
                    defRoleDataVO.roleVO.roleFightVO.debufList.Add(debufVO);
                    defRoleDataVO.debufList.Add(debufVO);
                    defRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();
                    getDefbdjnList().Add(mybdjnList[2]);
                    sendSetMsg(atGetName(roleVO) + "发动" + "功体".setColorYellow() + mybdjnList[2].name.setColorBlue() + "，对" + defGetName(defRoleDataVO.roleVO) + "造成" + debufVO.name.setColorRed() + "负面效果".setColorYellow());
                }
            }
        }
    }
}
