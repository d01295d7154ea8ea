/*
 * Runs a per-turn-end passive against the side picked by the owner's position. A persistent
 * counter makes a debuff (id 51) hit every living target on every second call. Once nowChong
 * reaches 5, debuff 58 also goes to one random living target. At 10 or more, each living target
 * also loses 4% of the owner's hp. The fygt flag skips the handler.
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
    public class GT57 : GTBase
    {

        /// <summary>
        /// Counts calls of jlOverHandler across turns; it only goes 0, 1, 2 and is reset to 0 when
        /// it reaches 2.
        /// </summary>
        private int num;
        public override void jlOverHandler()
        {
            // Returning here also skips the counter increment, so calls made while fygt is set do
            // not advance the two-call cycle.
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            List<RoleVO> touList;
            // Positions below 4 target enemyList; every other position targets myList.
            if (roleVO.roleFightVO.POS < 4)
            {
                touList = fightingRunService.enemyList;
            }
            else
            {
                touList = fightingRunService.myList;
            }
            // Example: a counter of 1 becomes 2, the debuffs apply and it resets to 0; on the next
            // call it becomes 1 and nothing applies.
            num++;
            if (num == 2)
            {
                num = 0;
                int touLeng = touList.Count;
                for (int i = 0; i < touLeng; i++)
                {
                    // Null or dead entries are skipped but left in the list, so indices still
                    // match touList.
                    if (touList[i] != null && touList[i].roleFightVO.nowHp > 0)
                    {
                        // creatDebuf can return null, in which case nothing is added, dispatched
                        // or reported for that target.
                        debuf _debuf = fightingRunService.creatDebuf(51, touList[i], roleVO);
                        if (_debuf != null)
                        {
                            _debuf.sfRoleVO = roleVO;
                            _debuf.isShow = true;
                            touList[i].roleFightVO.debufList.Add(_debuf);
                            touList[i].roleFightVO.changeBufAndDebufData();
                            fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_REMOVE_DEBUF, touList[i]);
                            // Uses mybdjnList[0]; the later branches use entries 1 and 2, so the
                            // list needs at least three entries.
                            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，对" + defGetName(touList[i]) + "造成" + setColorRed(_debuf.name) + setColorYellow("负面效果"));
                        }
                    }
                }
            }
            // The thresholds are not exclusive: at nowChong 10 or more, this debuff and the damage
            // below both fire.
            if (nowGT.nowChong >= 5)
            {
                // Only indices of living targets are collected, so the random pick can't land on a
                // dead or null slot; with none alive, touIndex is -1 and _debuf stays null.
                List<int> liveIndexList = Enumerable.Range(0, touList.Count).Where(i => touList[i] != null && touList[i].roleFightVO.nowHp > 0).ToList();
                int touIndex = liveIndexList.Count > 0 ? liveIndexList[UnityEngine.Random.Range(0, liveIndexList.Count)] : -1;
                debuf _debuf = touIndex < 0 ? null : fightingRunService.creatDebuf(58, touList[touIndex], roleVO);
                if (_debuf != null)
                {
                    _debuf.sfRoleVO = roleVO;
                    _debuf.isShow = true;
                    touList[touIndex].roleFightVO.debufList.Add(_debuf);
                    touList[touIndex].roleFightVO.changeBufAndDebufData();
                    fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_REMOVE_DEBUF, touList[touIndex]);
                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，对" + defGetName(touList[touIndex]) + "造成" + setColorRed(_debuf.name) + setColorYellow("负面效果"));
                }
            }
            if (nowGT.nowChong >= 10)
            {
                int touLeng = touList.Count;
                for (int i = 0; i < touLeng; i++)
                {
                    if (touList[i] != null && touList[i].roleFightVO.nowHp > 0)
                        {
                            // Rounds 4% of the owner's hp half up, e.g. hp 1240 gives 49.6 + 0.5 =
                            // 50.1, truncated to 50.
                            int hurtNum = (int)(roleVO.roleFightVO.hp * 0.04f + 0.5f);
                            int _subHp = fightingRunService.subHP(touList[i], hurtNum, roleVO);
                            // A negative result from subHP is reported as healing of hurtNum;
                            // otherwise the event carries the requested amount and the amount
                            // subHP returned.
                            if (_subHp < 0)
                            {
                                AddHpDataVO _AddHpDataVO = new AddHpDataVO();
                                _AddHpDataVO.roleVO = touList[i];
                                _AddHpDataVO.addNum = hurtNum;
                                fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_BUF_ADDHP, _AddHpDataVO);
                                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) + "，对" + defGetName(touList[i]) + "造成" + setColorGreen("" + hurtNum) + "生命回复");
                            }
                            else
                            {
                                SubHpDataVO _subHpDataVO = new SubHpDataVO();
                                _subHpDataVO.roleVO = touList[i];
                                _subHpDataVO.subNum = hurtNum;
                                _subHpDataVO.sjSubNum = _subHp;
                                fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_DEBUF_SUBHP, _subHpDataVO);
                                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) + "，对" + defGetName(touList[i]) + "造成" + setColorRed("" + hurtNum) + "伤害");
                            }

                        }
                }
                // Added once per call after the loop, even when no target was alive.
                getAtbdjnList().Add(mybdjnList[2]);
            }
        }


    }
}
