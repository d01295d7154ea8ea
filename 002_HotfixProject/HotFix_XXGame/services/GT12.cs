/*
 * Gives one role an attack bonus that builds over time and is lost when the role is hit, plus a
 * mark-based burst at higher tiers. From nowChong 5, timeHandler counts down the time field and
 * adds 10 to gtData.at each second, up to 80. At the same tier, defHandler resets gtData.at to 0
 * on a hit with no skill or with useType 1. From nowChong 8, mzHandler marks the target and turns
 * every third mark into extra damage. All three handlers do nothing while fygt is true.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.views;
using UnityEngine;
namespace HotFix_XXGame.services
{
    /*
     * 冲锋船1
     */
    public class GT12 : GTBase
    {
        /// <summary>
        /// Seconds left before the next gtData.at step. Each instance keeps its own countdown,
        /// which is refilled to 1 after each step.
        /// </summary>
        float time = 1f;
        public override void initType()
        {
            roleVO.roleFightVO.GTCFZ= -1000;
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name));
        }

        public override void timeHandler()
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            if (nowGT.nowChong >= 5)
            {
                time -= Time.deltaTime;
                if (time <= 0)
                {
                    roleVO.roleFightVO.gtData.at += 10;
                    // A step from 70 reaches 80 and is announced. The next step makes 90, which is
                    // clamped back to 80 with no message, so announcements stop once the cap is
                    // reached.
                    if (roleVO.roleFightVO.gtData.at > 80)
                    {
                        roleVO.roleFightVO.gtData.at = 80;
                    }
                    else
                    {
                        sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) +
                            "，增加" + setColorGreen(roleVO.roleFightVO.gtData.at+"%") + setColorYellow("攻击"));
                    }


                    time = 1f;
                }
            }
        }

        public override void defHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            if (nowGT.nowChong >= 5)
            {
                if(attRoleDataVO.skillVO==null|| (attRoleDataVO.skillVO != null && attRoleDataVO.skillVO.useType == 1)){
                    // Only gtData.at is cleared; the time field is untouched, so the rebuild
                    // carries on from the current countdown.
                    roleVO.roleFightVO.gtData.at = 0;
                }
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
                defRoleDataVO.roleVO.roleFightVO.yjNum++;
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) +
                           "，对" + defGetName(defRoleDataVO.roleVO) + "增加一个"+setColorGreen("印记"));
                // yjNum is stored on the target's roleFightVO, so marks persist between hits until
                // the third one triggers. For example, an attacker with at 200 deals
                // 200*200*3/10000+0.5, which truncates to 12 extra damage, and the marks then
                // reset to 0.
                if (defRoleDataVO.roleVO.roleFightVO.yjNum >= 3)
                {
                    int hurtNum = (int)(attRoleDataVO.roleVO.roleFightVO.at * attRoleDataVO.roleVO.roleFightVO.at *3f / 10000 + 0.5f);
                    hurtVO.hurtNum += hurtNum;
                    defRoleDataVO.roleVO.roleFightVO.yjNum = 0;
                    getAtbdjnList().Add(mybdjnList[2]);
                    sendSetMsg(defGetName(defRoleDataVO.roleVO) +"满三个" + setColorGreen("印记") + "，造成" + setColorRed(hurtNum+"")+"额外伤害");
                }
            }
        }
    }
}
