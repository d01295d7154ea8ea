/*
 * Combines three per-hit effects in mzHandler, and atOverHandler resets the per-attack flag. On
 * the first hit of each attack, the role gains 20% of its allCDTime in nowCDTime. From nowChong 5,
 * a hit counter sets isMustBJ on the third hit and clears it on the fourth. From nowChong 8, each
 * hit tries to add debuf 43 and raises hurtNum by 10%, but only if an item of type 201 was found
 * in initType. initType also sets isNotCF from nowChong 5.
 */
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using UnityEngine;
using HotFix_XXGame.services;

namespace HotFix_XXGame.services
{
    public class GT37 : GTBase
    {
        /// <summary>
        /// Looked up once, in initType, so the nowChong 8 effect depends on the equipment held when
        /// initType runs.
        /// </summary>
        ItemVO itemVO;
        /// <summary>
        /// Allows one nowCDTime gain per attack; atOverHandler clears it for the next attack.
        /// </summary>
        bool isMZ = false;
        int mzNum = 0;
        public override void initType()
        {
            itemVO = roleVO.getEquipByType(201);
            if (nowGT.nowChong >= 5)
            {
                roleVO.roleFightVO.isNotCF = true;
                sendSetMsg(atGetName(roleVO) + "发动" + "功体".setColorYellow() + mybdjnList[1].name.setColorBlue());
                return;
            }
        }

        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            if (!isMZ)
            {
                // Example: allCDTime 10 gives addNum 2, so nowCDTime 9 becomes 11 and is capped at
                // 10, while xlNum still records 2.
                float addNum = roleVO.roleFightVO.allCDTime * 0.2f;
                roleVO.roleFightVO.nowCDTime += addNum;
                if (roleVO.roleFightVO.nowCDTime > roleVO.roleFightVO.allCDTime)
                {
                    roleVO.roleFightVO.nowCDTime = roleVO.roleFightVO.allCDTime;
                }
                defRoleDataVO.xlNum = addNum;
                isMZ = true;
                getAtbdjnList().Add(mybdjnList[0]);
                sendSetMsg(atGetName(roleVO) + "发动" + "功体".setColorYellow() + mybdjnList[0].name.setColorBlue()+"，增加"+ defGetName(roleVO) + "20%".setColorGreen() + "聚灵值".setColorYellow());
            }
            if (nowGT.nowChong >= 5)
            {
                mzNum++;
                // The counter carries over between attacks. isMustBJ is set on the third counted
                // hit. The fourth clears it, restarts the count at 0 and sends the message.
                if (mzNum == 3)
                {
                    roleVO.roleFightVO.isMustBJ = true;
                }
                if (mzNum == 4)
                {
                    roleVO.roleFightVO.isMustBJ = false;
                    mzNum = 0;
                    getAtbdjnList().Add(mybdjnList[1]);
                    sendSetMsg(atGetName(roleVO) + "发动" + "功体".setColorYellow() + mybdjnList[1].name.setColorBlue() + "，必" + "暴击".setColorYellow());
                }
            }
            if (nowGT.nowChong >= 8 && itemVO != null)
            {
                debuf debufVO = fightingRunService.creatDebuf(43, attRoleDataVO.roleVO, roleVO);
                if (debufVO != null)
                {
                    defRoleDataVO.debufList.Add(debufVO);
                    defRoleDataVO.roleVO.roleFightVO.debufList.Add(debufVO);
                    defRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();
                    sendSetMsg(atGetName(roleVO) + "发动" + "功体".setColorYellow() + mybdjnList[2].name.setColorBlue() + "，对" + defGetName(defRoleDataVO.roleVO) + "造成" + debufVO.name.setColorRed() + "负面效果".setColorYellow());
                }
                // Applies whether or not creatDebuf returned a debuf: hurtNum 95 becomes
                // (int)(104.5 + 0.5) = 105.
                hurtVO.hurtNum = (int)(hurtVO.hurtNum * 1.1f + 0.5f);
                getAtbdjnList().Add(mybdjnList[2]);
                sendSetMsg(atGetName(roleVO) + "发动" + "功体".setColorYellow() + mybdjnList[2].name.setColorBlue() + "，对" + defGetName(defRoleDataVO.roleVO) + "造成额外" + "10%".setColorRed() + "伤害");
            }
        }

        public override void atOverHandler()
        {
            isMZ = false;
        }
    }
}
