/*
 * Shifts the opposing role's nowCDTime and jlzNum and strips its debuff or buff list at random.
 * defAddHpHandler (with no nowChong gate) and mzHandler (from nowChong 5) each roll a chance,
 * replace the target's debufList or bufList, then call qsDebufHandler or qsBufHandler, and finally
 * call changeBufAndDebufData on the target. The two qs handlers only act at nowChong 10 or more,
 * so below that the chained call does nothing. Every entry point returns early while this role's
 * fygt is set.
 */
using System;
using System.Collections.Generic;
using HotFix_XXGame.models.vo;
using UnityEngine;
/// <summary>
/// 功体第17个被动效果
/// </summary>
namespace HotFix_XXGame.services
{
    public class GT17:GTBase
    {
        //一开始
        public override void qsBufHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            //判断人物是否进阶过功体
            if (nowGT.nowChong >= 10)
            {
                // Moves the target by 30% of allCDTime. With allCDTime 10 and nowCDTime 2, the
                // result is 2 - 3 = -1, which is clamped to 0, while jlzNum still rises by the
                // full 3 with no clamp.
                float addJLZ = defRoleDataVO.roleVO.roleFightVO.allCDTime * 0.3f;
                defRoleDataVO.roleVO.roleFightVO.nowCDTime -= addJLZ;
                if (defRoleDataVO.roleVO.roleFightVO.nowCDTime < 0)
                {
                    defRoleDataVO.roleVO.roleFightVO.nowCDTime = 0;
                }
                defRoleDataVO.jlzNum += addJLZ;
                getAtbdjnList().Add(mybdjnList[2]);
                //发送战报
                sendSetMsg(atGetName(roleVO)+"发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) + "，降低" + defGetName(defRoleDataVO.roleVO) + setColorRed("30%") + setColorYellow("聚灵值"));
            }
        }
        //一开始
        public override void qsDebufHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            //判断人物是否进阶过功体
            if (nowGT.nowChong >= 10)
            {
                float addJLZ = defRoleDataVO.roleVO.roleFightVO.allCDTime * 0.3f;
                // The mirror of qsBufHandler: nowCDTime rises by 30% of allCDTime and is capped at
                // allCDTime. jlzNum falls by the full amount even when the cap cut the rise short.
                defRoleDataVO.roleVO.roleFightVO.nowCDTime += addJLZ;
                if (defRoleDataVO.roleVO.roleFightVO.nowCDTime > defRoleDataVO.roleVO.roleFightVO.allCDTime)
                {
                    defRoleDataVO.roleVO.roleFightVO.nowCDTime = defRoleDataVO.roleVO.roleFightVO.allCDTime;
                }
                defRoleDataVO.jlzNum -= addJLZ;
                getAtbdjnList().Add(mybdjnList[2]);
                //发送战报
                sendSetMsg(atGetName(roleVO)+"发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) + "，增加" + defGetName(defRoleDataVO.roleVO) + setColorGreen("30%") + setColorYellow("聚灵值"));
            }
        }
        //防御方增加状态标志
        public override int defAddHpHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, int addNum)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return addNum;
            }
            // The chance defaults to 50 in 100. Skills with useType 4 or 5 lower it to 30, and a
            // null skillVO keeps 50. Random.Range(0, 100) on ints returns 0 to 99, so lv is
            // exactly the percentage.
            int lv = 50;
            if (attRoleDataVO.skillVO != null)
            {
                if (attRoleDataVO.skillVO.useType == 4 || attRoleDataVO.skillVO.useType == 5)
                {
                    lv = 30;
                }
            }

            if (UnityEngine.Random.Range(0, 100) < lv)
            {
                // A new list replaces debufList rather than clearing it, so a list object still
                // held elsewhere keeps its entries.
                defRoleDataVO.roleVO.roleFightVO.debufList = new List<debuf>();
                getAtbdjnList().Add(mybdjnList[0]);
                qsDebufHandler(attRoleDataVO, defRoleDataVO);
                defRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();
                //发送战报
                sendSetMsg(atGetName(roleVO)+"发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，" + setColorYellow("驱散") + defGetName(defRoleDataVO.roleVO) + setColorYellow("所有负面效果"));
            }
            // addNum is returned unchanged on every path. This handler only adds side effects.
            return addNum;
        }
        //伤害增加状态标志
        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            //判断人物是否进阶过功体
            if (nowGT.nowChong >= 5)
            {
                // Same chance rule as defAddHpHandler, but gated on nowChong 5 and acting on the
                // target's bufList.
                int lv = 50;
                if (attRoleDataVO.skillVO != null)
                {
                    if (attRoleDataVO.skillVO.useType == 4 || attRoleDataVO.skillVO.useType == 5)
                    {
                        lv = 30;
                    }
                }

                if (UnityEngine.Random.Range(0, 100) < lv)
                {
                    defRoleDataVO.roleVO.roleFightVO.bufList = new List<buf>();
                    getAtbdjnList().Add(mybdjnList[1]);
                    qsBufHandler(attRoleDataVO, defRoleDataVO);
                    defRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();
                    //发送战报
                    sendSetMsg(atGetName(roleVO)+"发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，" + setColorYellow("驱散") + defGetName(defRoleDataVO.roleVO) + setColorYellow("所有增益效果"));
                }
            }
        }
    }
}
