/*
 * Passive tied to the owner's equipment of type 201. initType caches that item, sets gtData.js to
 * 30 and, from nowChong 10, sets yjlx with gtData.at of -20. From nowChong 5, jlOverHandler
 * strikes one random enemy for 1.5 times the item's fightData.at, unless fygt is set. It reports
 * the result as healing or damage depending on what subHP returns.
 */
using HotFix_XXGame.globals;
using UnityEngine;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using HotFix_XXGame.services;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 无形斩
    /// </summary>
    public class GT35 : GTBase
    {
        /// <summary>
        /// Cached once in initType; if the owner has no type 201 item it stays null and
        /// jlOverHandler does nothing.
        /// </summary>
        private ItemVO itemVO = null;
        public override void initType()
        {
            itemVO = roleVO.getEquipByType(201);
            roleVO.roleFightVO.gtData.js = 30;
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，增加" + setColorGreen("30%") + setColorYellow("溅射"));
            if (nowGT.nowChong >= 10)
            {
                roleVO.roleFightVO.yjlx = true;
                roleVO.roleFightVO.gtData.at = -20;
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) + "，减少" + setColorRed("20%") + setColorYellow("攻击"));
            }
        }

        public override void jlOverHandler()
        {
            if (roleVO.roleFightVO.fygt == true)
            {
                return;
            }
            if (itemVO != null)
            {
                if (nowGT.nowChong >= 5)
                {
                    RoleVO rvo = getEnemyRandomRoleVO();
                    if (rvo != null)
                    {
                        // Rounded half up: an item at of 200 gives 200 × 1.5 + 0.5 = 300.5, cast
                        // to 300.
                        int hurtnum = (int)(itemVO.fightData.at * 1.5f + 0.5f);
                        int roundsHurt = fightingRunService.subHP(rvo, hurtnum, roleVO);
                        // A negative return from subHP is reported as healing by hurtnum.
                        // Otherwise the damage event carries both the requested hurtnum and the
                        // returned roundsHurt.
                        if (roundsHurt < 0)
                        {
                            AddHpDataVO vo = new AddHpDataVO();
                            vo.roleVO = rvo;
                            vo.addNum = hurtnum;
                            fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_BUF_ADDHP, vo);
                            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，对" + defGetName(rvo) + "造成" + setColorGreen(hurtnum + "") + "生命回复");
                        }
                        else
                        {
                            SubHpDataVO vo = new SubHpDataVO();
                            vo.roleVO = rvo;
                            vo.subNum = hurtnum;
                            vo.sjSubNum = roundsHurt;
                            fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_DEBUF_SUBHP, vo);
                            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，对" + defGetName(rvo) + "造成" + setColorRed(hurtnum + "") + "伤害");
                        }
                        // Recorded only when a random enemy was found.
                        getAtbdjnList().Add(mybdjnList[1]);
                    }
                }
            }            
        }
    }
}
