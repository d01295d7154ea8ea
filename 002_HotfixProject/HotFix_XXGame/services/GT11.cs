/*
 * Applies tiered passive effects, gated by nowGT.nowChong, to roleVO's fight data and to the hit
 * and heal numbers passed through the GTBase handler overrides. initType assigns gtData.rx, and at
 * tier 10 or more also assigns bj and speed. From tier 5, mzHandler and atAddHpHandler scale
 * damage and outgoing healing by 1.6 for skills whose gfType is 1, and record mybdjnList[1] in the
 * attacker list. From tier 10, defAddHpHandler blocks incoming healing. Each handler does nothing,
 * or returns its input unchanged, while fygt is set.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.views;
using UnityEngine;
namespace HotFix_XXGame.services
{
    /*
     * 防护船
     */
    public class GT11 : GTBase
    {
        public override void initType()
        {
            // Assigned, not added, so calling initType again leaves rx at 10 instead of stacking.
            roleVO.roleFightVO.gtData.rx = 10f;
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) +
                           "，增加" + setColorGreen("10%") + setColorYellow("韧性"));
            // Tier 10 also reads mybdjnList[2], so the list must hold at least three entries from
            // this tier up.
            if (nowGT.nowChong >= 10)
            {
                roleVO.roleFightVO.gtData.bj = 100f;
                roleVO.roleFightVO.gtData.speed = 50;
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) +
                           "，增加" + setColorGreen("100%") + setColorYellow("暴击")+ "与" + setColorGreen("50%") + setColorYellow("速度"));
            }

        }
        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            if (nowGT.nowChong >= 5)
            {
                if (attRoleDataVO.skillVO != null && attRoleDataVO.skillVO.gfType == 1)
                {
                    // The pre-boost value is kept only to report the gain: 33 damage becomes
                    // (int)(52.8 + 0.5) = 53, so the message shows 20.
                    int strcpyNum = hurtVO.hurtNum;
                    hurtVO.hurtNum = (int)(hurtVO.hurtNum * 1.6f + 0.5f);
                    getAtbdjnList().Add(mybdjnList[1]);
                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) +
                               "，对" + defGetName(defRoleDataVO.roleVO) + "增加" + setColorRed((hurtVO.hurtNum - strcpyNum) + "") + "伤害");
                }
            }
        }

        public override int atAddHpHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, int addNum)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return addNum;
            }
            if (nowGT.nowChong >= 5)
            {
                if (attRoleDataVO.skillVO != null && attRoleDataVO.skillVO.gfType == 1)
                {
                    int strcpyNum = addNum;
                    // Same round-half-up 1.6x scaling as damage, applied to the heal amount the
                    // caller passes in and handed back to it: 10 becomes 16.
                    addNum = (int)(addNum * 1.6f + 0.5f);
                    getAtbdjnList().Add(mybdjnList[1]);
                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) +
                               "，对" + defGetName(defRoleDataVO.roleVO) + "增加" + setColorGreen((addNum - strcpyNum) + "") + "生命回复");
                }
            }
            return addNum;
        }


        /*
     * 治疗类防御
     */
        public override int defAddHpHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, int addNum)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return addNum;
            }
            if (nowGT.nowChong >= 10)
            {
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) +
                        "，" + setColorYellow("无法回复生命"));
                // Any incoming heal is cancelled by returning 0, and the message is sent on every
                // such call, even when addNum is already 0.
                return 0;
            }
            return addNum;
        }
    }
}
