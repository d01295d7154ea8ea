/*
 * Boosts skills with gfType 4, debuffs the opposing side on a timer and buffs dying friends.
 * mzHandler and atAddHpHandler multiply damage or healing by 1.8 for such skills, and
 * atAddHpHandler returns the amount unchanged when fygt is set. At nowChong 5 or more, timeHandler
 * counts the time field down by the frame deltaTime and, each time it reaches 0, puts debuf 43 on
 * each living role of the other side. At nowChong 10 or more, firendDeathHandler gives buf 105
 * once per dead friend, tracked in deathRoleVOList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.services;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using HotFix_XXGame.globals;


namespace HotFix_XXGame.services
{
    public class GT56 : GTBase
    {
        public override void initType()
        {

        }
        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            if (attRoleDataVO.skillVO != null && attRoleDataVO.skillVO.gfType == 4)
            {
                // Rounded to nearest: 100 gives 180.5, cast to 180.
                hurtVO.hurtNum = (int)(hurtVO.hurtNum * 1.8f + 0.5f);
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，增加" + defGetName(attRoleDataVO.roleVO) + "增加" + setColorGreen("80%") + "伤害");
            }
        }


        /// <summary>
        /// Unlike the void hooks, this one returns the healing amount to use, so every path returns
        /// addNum, scaled or not.
        /// </summary>
        public override int atAddHpHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, int addNum)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return addNum;
            }
            if (attRoleDataVO.skillVO != null && attRoleDataVO.skillVO.gfType == 4)
            {
                addNum = (int)(addNum * 1.8f + 0.5f);
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，增加" + defGetName(attRoleDataVO.roleVO) + "增加" + setColorGreen("80%") + "生命回复");
            }
            return addNum;
        }

        /// <summary>
        /// Countdown in seconds, starting at 5 and reset to 5 after each pulse; it stays put while
        /// fygt is set or nowChong is under 5.
        /// </summary>
        private float time = 5f;
        public override void timeHandler()
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            if (nowGT.nowChong >= 5)
            {
                // Subtracts Unity's frame time, so the countdown tracks seconds only when
                // timeHandler runs once per frame.
                time -= UnityEngine.Time.deltaTime;
                if (time <= 0)
                {
                    List<RoleVO> touList;
                    // POS under 4 targets enemyList, otherwise myList, the same side rule GT50
                    // uses.
                    if (roleVO.roleFightVO.POS < 4)
                    {
                        touList = fightingRunService.enemyList;
                    }
                    else
                    {
                        touList = fightingRunService.myList;
                    }
                    int touLeng = touList.Count;
                    for (int i = 0; i < touLeng; i++)
                    {
                        // Null entries and roles with nowHp 0 or less get no debuf.
                        if (touList[i] != null && touList[i].roleFightVO.nowHp > 0)
                        {
                                debuf _debuf = fightingRunService.creatDebuf(43, touList[i], roleVO);
                                if (_debuf != null)
                                {
                                    _debuf.sfRoleVO = roleVO;
                                    _debuf.isShow = true;
                                    touList[i].roleFightVO.debufList.Add(_debuf);
                                    touList[i].roleFightVO.changeBufAndDebufData();
                                    fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_REMOVE_DEBUF, touList[i]);
                                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，对" + defGetName(touList[i]) + "造成" + setColorRed(_debuf.name) + setColorYellow("负面效果"));
                                }

                        }
                    }
                    // Reset to a fresh 5 rather than adding 5, so any overshoot below 0 is
                    // dropped: -0.02 becomes 5.
                    time = 5;
                }
            }
        }
        /// <summary>
        /// Records friends already buffed; it is never cleared here, so a role is buffed at most
        /// once per instance.
        /// </summary>
        List<RoleVO> deathRoleVOList = new List<RoleVO>();
        public override void firendDeathHandler(RoleVO fRoleVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            if (nowGT.nowChong >= 10)
            {
                // Contains uses the list's equality check on RoleVO, so a repeated death call for
                // the same role grants nothing.
                if (!deathRoleVOList.Contains(fRoleVO))
                {
                    buf _buf = configModel.creatNewBuf(105, 0);
                    _buf.sfRoleVO = roleVO;
                    _buf.isShow = true;
                    fRoleVO.roleFightVO.bufList.Add(_buf);
                    fRoleVO.roleFightVO.changeBufAndDebufData();
                    deathRoleVOList.Add(fRoleVO);
                    fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_REMOVE_BUF, fRoleVO);
                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，对" + defGetName(fRoleVO) + "造成" + setColorGreen(_buf.name) + setColorYellow("增益效果"));
                }
            }
        }
    }
}
