/*
 * Applies debuff 17 to targets on hit and, from nowChong 10, scales damage by how much HP the
 * target is missing. initType sets gtData.coo to 30 once, and only at nowChong 5 or higher.
 * mzHandler rolls the debuff chance first and then applies the missing-HP bonus to hurtVO. Both
 * steps are skipped while fygt is true.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.views;
using System;
using UnityEngine;
namespace HotFix_XXGame.services
{
    /*
     * 友军专攻
     */
    public class GT6 : GTBase
    {
        public override void initType()
        {
            if (nowGT.nowChong >= 5)
            {
                roleVO.roleFightVO.gtData.coo = 30f;
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) +
                           "，增加" + setColorGreen("30%") + setColorYellow("协同攻击"));
            }
        }
        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            // The chance is a percentage: 100 for hits without a skill or with most skills, and 40
            // for useType 2 or 6. Random.Range with int arguments returns 0 to 99, so a chance of
            // 100 always succeeds.
            int gl = 100;
            if (attRoleDataVO.skillVO != null)
            {
                if (attRoleDataVO.skillVO.useType == 2 || attRoleDataVO.skillVO.useType == 6)
                {
                    gl = 40;
                }
            }
            if (UnityEngine.Random.Range(0, 100) < gl)
            {
                // When creatDebuf returns null, nothing is added. Otherwise the debuff goes into
                // both the defender's per-hit list and the role's own list, and
                // changeBufAndDebufData runs after both adds.
                debuf db = fightingRunService.creatDebuf(17, defRoleDataVO.roleVO, roleVO);
                if (db != null)
                {
                    defRoleDataVO.debufList.Add(db);
                    defRoleDataVO.roleVO.roleFightVO.debufList.Add(db);
                    defRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();
                    defRoleDataVO.sjBDJN = mybdjnList[0];
                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) +
                             "，对" + defGetName(defRoleDataVO.roleVO) + "造成" + setColorRed(db.name) + setColorYellow("负面效果"));
                }
            }
            if (nowGT.nowChong >= 10)
            {
                int nowHp = defRoleDataVO.roleVO.roleFightVO.nowHp;
                int maxHp = defRoleDataVO.roleVO.roleFightVO.hp;
               
                // Counts one step for each full 10% of max HP the target is missing, capped at 7,
                // with each step worth 5%. For example, max 1000 and now 450 is 55% missing, which
                // gives 5 steps, so 100 damage becomes (int)(125.5)=125.
                int jyN = (int)((maxHp-nowHp)*1f / maxHp*100/10);
                if (jyN > 7)
                {
                    jyN = 7;
                }
                int strcpyNum = hurtVO.hurtNum;
                hurtVO.hurtNum = (int)(hurtVO.hurtNum * ( 1 + jyN * 0.05f) + 0.5f);
                getAtbdjnList().Add(mybdjnList[2]);
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) +
                           "，对" + defGetName(defRoleDataVO.roleVO) + "增加" + setColorRed((hurtVO.hurtNum- strcpyNum)+"") + "伤害");
            }

        }
    }
}
