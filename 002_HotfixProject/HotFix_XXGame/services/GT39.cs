/*
 * initType sets gtData.lj to 50 and sets isNotSkill. From nowChong 5, when a 50-in-100 roll
 * passes, sbHandler fills nowCDTime to allCDTime and inserts the role at index 0 of
 * fightingRunService.attList. From nowChong 8, mzHandler puts one new buf 111 object into both the
 * role's bufList and the per-hit attacker list.
 */
using System;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using UnityEngine;
using HotFix_XXGame.services;

namespace HotFix_XXGame.services
{
    public class GT39 : GTBase
    {
        public override void initType()
        {
            roleVO.roleFightVO.gtData.lj = 50;
            roleVO.roleFightVO.isNotSkill = true;
            sendSetMsg(atGetName(roleVO)+"发动" + "功体".setColorYellow() + mybdjnList[0].name.setColorBlue()+"，增加"+ "50%".setColorGreen()+ "连击".setColorYellow()+"，但"+ "无法使用法决".setColorYellow());
        }

        public override void sbHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            // Random.Range(0, 100) returns 0 to 99, so results 0 to 49 pass, a 50% chance.
            // nowChong is checked first, so below 5 no roll is made.
            if (nowGT.nowChong >= 5 && UnityEngine.Random.Range(0, 100) < 50)
            {
                roleVO.roleFightVO.nowCDTime = roleVO.roleFightVO.allCDTime;
                fightingRunService.attList.Insert(0, roleVO);
                getDefbdjnList().Add(mybdjnList[1]);
                sendSetMsg(atGetName(roleVO) + "发动" + "功体".setColorYellow() + mybdjnList[1].name.setColorBlue() + "，" + "完成本次聚灵".setColorYellow());
            }
        }
        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            if (nowGT.nowChong >= 8)
            {
                buf bufVO = configModel.creatNewBuf(111, 0);
                bufVO.sfRoleVO = roleVO;
                roleVO.roleFightVO.bufList.Add(bufVO);
                attRoleDataVO.bufList.Add(bufVO);
                getAtbdjnList().Add(mybdjnList[2]);
                sendSetMsg(atGetName(roleVO) + "发动" + "功体".setColorYellow() + mybdjnList[2].name.setColorBlue() + "，对" + defGetName(roleVO) + "造成" + bufVO.name.setColorGreen() + "增益效果".setColorYellow());
            }
        }
    }
}
