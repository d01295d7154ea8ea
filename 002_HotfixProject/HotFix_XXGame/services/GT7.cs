/*
 * Applies debuff 17 on hit with the same chance rules as GT6 and, from nowChong 10, grows a damage
 * bonus from kills. initType sets gtData.lj to 20 at nowChong 5 or higher. killHandler adds to
 * baseRoleDataVO.addGTHurt according to the killed role's jj. mzHandler then multiplies hits that
 * carry a skillVO by that stored value. mzHandler skips everything while fygt is true, but
 * killHandler does not check fygt.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.views;
using System;
using UnityEngine;
namespace HotFix_XXGame.services
{
    /*
     * 连击
     */
    public class GT7 : GTBase
    {
        public override void initType()
        {
            if (nowGT.nowChong >= 5)
            {
                roleVO.roleFightVO.gtData.lj = 20f;
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) +
                           "，增加" + setColorGreen("20%") + setColorYellow("连击"));
            }
        }
        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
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
                if (attRoleDataVO.skillVO != null)
                {
                    // addGTHurt is in thousandths: 40 means +4%, so 100 damage becomes
                    // (int)(104.5)=104. At the 2000 cap the multiplier is 3. Each boosted hit also
                    // appends mybdjnList[2] to getAtbdjnList.
                    hurtVO.hurtNum = (int)(hurtVO.hurtNum * (1 + roleVO.baseRoleDataVO.addGTHurt / 1000f) + 0.5f);
                    getAtbdjnList().Add(mybdjnList[2]);
                }
            }
        }
        public override void killHandler(RoleVO kRoleVO)
        {
            if (nowGT.nowChong >= 10)
            {
                // Gains stop once addGTHurt reaches 2000. A gain that crosses 2000 is clamped back
                // to it, but the message still shows the full jj.
                if (roleVO.baseRoleDataVO.addGTHurt < 2000)
                {
                    int jj= 0;
                    // The gain per kill depends on kRoleVO.jj: 9 gives 40, 8 gives 20, 7 gives 10,
                    // and anything else gives 2. The message shows it as jj/10 percent, so 40 is
                    // shown as 4%.
                    switch (kRoleVO.jj) {
                        case 9:
                            jj = 40;
                            break;
                        case 8:
                            jj = 20;
                            break;
                        case 7:
                            jj = 10;
                            break;
                        default:
                            jj = 2;
                            break;
                    }
                    roleVO.baseRoleDataVO.addGTHurt += jj;
                    if (roleVO.baseRoleDataVO.addGTHurt > 2000) {
                        roleVO.baseRoleDataVO.addGTHurt = 2000;
                    }
                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) +
                           "，永久增加" + setColorRed(jj/10f + "%") + "法决伤害");
                }
            }
        }
    }
}
