/*
 * Passive built around hits landed by the owner. initType caches the type 201 equipment, sets
 * isNotCF and, from nowChong 10, isMustMZ. mzHandler grants 25% of allCDTime to nowCDTime on the
 * first hit of each attack. From nowChong 5 it cycles a guaranteed crit every third hit, and from
 * nowChong 10 it adds debuf 43 plus 15% damage when the item exists. atOverHandler must run after
 * each attack to clear isMZ, or the grant happens only once.
 */
using HotFix_XXGame.globals;
using UnityEngine;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using HotFix_XXGame.services;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 独狼轮回
    /// </summary>
    public class GT36 : GTBase
    {
        private ItemVO itemVO = null;
        /// <summary>
        /// Set on the first hit of an attack so later hits in the same attack do not grant the
        /// bonus again; cleared by atOverHandler.
        /// </summary>
        private bool isMZ = false;
        /// <summary>
        /// Hit counter for the crit cycle; it carries across attacks and returns to 0 after every
        /// third hit.
        /// </summary>
        private int mzNum = 0;
        public override void initType()
        {
            itemVO = roleVO.getEquipByType(201);
            roleVO.roleFightVO.isNotCF = true;
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name));

            if (nowGT.nowChong >= 10)
            {
                roleVO.roleFightVO.isMustMZ = true;
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name));
            }
        }

        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt == true)
            {
                return;
            }
            if (isMZ == false)
            {
                //增加25聚灵
                float addNum = roleVO.roleFightVO.allCDTime * 0.25f;
                roleVO.roleFightVO.nowCDTime += addNum;
                if (roleVO.roleFightVO.nowCDTime > roleVO.roleFightVO.allCDTime)
                {
                    roleVO.roleFightVO.nowCDTime = roleVO.roleFightVO.allCDTime;
                }
                defRoleDataVO.xlNum = addNum;
                isMZ = true;
                getAtbdjnList().Add(mybdjnList[0]);
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，增加" + defGetName(roleVO) + setColorGreen("25%") + setColorYellow("聚灵值"));
            }

            if (nowGT.nowChong >= 5)
            {
                mzNum++;
                // Trace: hit 1 only counts, hit 2 sets isMustBJ, hit 3 clears it, resets the count
                // and announces. The flag is therefore set between the second and third hits.
                if (mzNum == 2)
                {
                    roleVO.roleFightVO.isMustBJ = true;
                }
                if (mzNum == 3)
                {
                    roleVO.roleFightVO.isMustBJ = false;
                    mzNum = 0;
                    getAtbdjnList().Add(mybdjnList[1]);
                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，必" + setColorYellow("暴击"));
                }
            }           

            if (nowGT.nowChong >= 10)
            {
                debuf debufVO = fightingRunService.creatDebuf(43, attRoleDataVO.roleVO, roleVO);
                if (debufVO != null)
                {
                    defRoleDataVO.debufList.Add(debufVO);
                    defRoleDataVO.roleVO.roleFightVO.debufList.Add(debufVO);
                    defRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();
                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) + "，对" + defGetName(defRoleDataVO.roleVO) + "造成" + setColorRed(debufVO.name) + setColorYellow("负面效果"));
                }
                if (itemVO != null)
                {
                    // Rounded half up, so 200 becomes 230.5 and then 230. Only applies when the
                    // type 201 item was cached at init.
                    hurtVO.hurtNum = (int)(hurtVO.hurtNum * 1.15f + 0.5f);
                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) + "，对" + defGetName(defRoleDataVO.roleVO) + "造成额外" + setColorRed("15%") + "伤害");
                }
                // Recorded whenever nowChong is at least 10, whether or not a debuf or the extra
                // damage was applied.
                getAtbdjnList().Add(mybdjnList[2]);
            }
        }

        public override void atOverHandler()
        {
            // Re-arms the per-attack cooldown grant for the next attack's first hit.
            isMZ = false;
        }
    }
}
