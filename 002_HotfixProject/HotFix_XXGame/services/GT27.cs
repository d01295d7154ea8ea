/*
 * Implements a combat passive whose handlers the fight loop calls at fixed points. initType sets
 * isXYYS on the owner. jlOverHandler heals the owner by 10% of the missing HP of every living,
 * wounded role in fightingRunService.roleList. timeHandler scales gtData.addSH with the owner's
 * lost HP once nowChong reaches 5. mzHandler raises damage on each repeated hit against the same
 * slot, and defHandler cuts incoming damage from nowChong 10. Every handler except initType does
 * nothing while fygt is true.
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
    /// 嗜血
    /// </summary>
    public class GT27 : GTBase
    {
        /// <summary>
        /// Last lost-HP step written by timeHandler; it starts at -1 so the first tick always sets
        /// addSH, since a step is never negative.
        /// </summary>
        private int subNum = -1;
        /// <summary>
        /// Hit counters indexed by the defender's roleFightVO.POS, so POS must be 0 to 7 or the
        /// index throws. Nothing here resets them, so the bonus per target keeps growing for the
        /// whole fight.
        /// </summary>
        private List<int> atNumList = new List<int>() { 0, 0, 0, 0, 0, 0, 0, 0 };
        public override void initType()
        {
            roleVO.roleFightVO.isXYYS = true;
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name));
        }

        public override void jlOverHandler()
        {
            if (roleVO.roleFightVO.fygt == true)
            {
                return;
            }
            int num = 0;
            int len = fightingRunService.roleList.Count;
            for (int i = 0; i < len; i++)
            {
                if (fightingRunService.roleList[i] != null)
                { 
                    if (fightingRunService.roleList[i].roleFightVO.nowHp > 0 && fightingRunService.roleList[i].roleFightVO.nowHp < fightingRunService.roleList[i].roleFightVO.hp)
                    {
                        // Missing HP of this role. Only roles with nowHp between 1 and hp-1 count,
                        // so dead and full-health roles add nothing.
                        int addHp = fightingRunService.roleList[i].roleFightVO.hp - fightingRunService.roleList[i].roleFightVO.nowHp;
                        // Adding 0.5 before the int cast rounds half up: with hp 1000 and nowHp
                        // 645, missing 355 gives 35.5 + 0.5, which is 36.
                        num += (int)(addHp * 0.1f + 0.5f);
                    }
                }
            }
            // Floor of 1, so the heal still fires and reports 1 when nobody is wounded.
            if (num < 1)
            {
                num = 1;
            }
            AddHpDataVO addHpDataVO = new AddHpDataVO();
            addHpDataVO.roleVO = roleVO;
            addHpDataVO.addNum = num;
            // The heal is clamped to max HP, but addNum and the message keep the unclamped sum.
            roleVO.roleFightVO.nowHp += addHpDataVO.addNum;
            if (roleVO.roleFightVO.nowHp > roleVO.roleFightVO.hp)
            {
                roleVO.roleFightVO.nowHp = roleVO.roleFightVO.hp;
            }
            fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_BUF_ADDHP, addHpDataVO);
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，对" + defGetName(roleVO) + "造成" + setColorGreen(num + "") + "生命回复");
        }

        public override void timeHandler()
        {
            if (roleVO.roleFightVO.fygt == true)
            {
                return;
            }

            //增加攻击
            if (nowGT.nowChong >= 5)
            {
                int gl = 30;
                int nowHP = roleVO.roleFightVO.showHp;
                int hp = roleVO.roleFightVO.hp;

                // Uses showHp, not nowHp. Example: showHp 430 of 1000 gives 0.43, cast to 4, so
                // num is 6 and gl is 30 + 30 = 60. At full HP num is 0 and the bonus stays 30.
                float bl = (float)nowHP / (float)hp;
                int num = 10 - (int)(bl * 10f);
                // Writes and announces only when the 10% step changes, so each tick does not
                // repeat the message.
                if (subNum != num)
                {
                    subNum = num;
                    gl += (num * 5);
                    roleVO.roleFightVO.gtData.addSH = gl;
                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，增加" + setColorGreen(roleVO.roleFightVO.gtData.addSH + "") + "伤害");
                }
            }
        }

        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt == true)
            {
                return;
            }
            if (nowGT.nowChong >= 5)
            {
                int pos = defRoleDataVO.roleVO.roleFightVO.POS;
                if (hurtVO.hurtNum > 0)
                {
                    // The counter rises before scaling, so the first hit already gains 5%. On the
                    // third hit against slot 2, 200 becomes 200 × 1.15 + 0.5 = 230.5, cast to 230.
                    atNumList[pos]++;
                    int sh = hurtVO.hurtNum;
                    hurtVO.hurtNum = (int)(hurtVO.hurtNum * (1 + atNumList[pos] * 0.05f) + 0.5f);
                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，对" + defGetName(defRoleDataVO.roleVO) + "增加" + setColorRed(((hurtVO.hurtNum - sh)+"")) + "伤害");
                }
                // Records the skill as triggered even when the hit did no positive damage.
                getAtbdjnList().Add(mybdjnList[1]);
            }
        }

        public override void defHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt == true)
            {
                return;
            }
            //减少受到伤害
            if ((nowGT.nowChong >= 10 && hurtVO.hurtNum > 0))
            {
                // A null skillVO counts as a normal attack and is halved, so 200 becomes 100. A
                // skill with hurtType 1 keeps 70%, so 200 becomes 140. Other skills pass
                // unchanged.
                if (attRoleDataVO.skillVO == null)
                {
                    hurtVO.hurtNum = (int)(hurtVO.hurtNum * 0.5f + 0.5f);
                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) + "，降低" + setColorGreen("50%") + "普通攻击伤害");
                }
                else if (attRoleDataVO.skillVO != null && attRoleDataVO.skillVO.hurtType == 1)
                {
                    hurtVO.hurtNum = (int)(hurtVO.hurtNum * 0.7f + 0.5f);
                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) + "，降低" + setColorGreen("30%") + "法决伤害");
                }
            }
        }
    }
}
