/*
 * Applies three passive effects to roleVO, each skipped while fygt is set. mzHandler puts debuf
 * 102 with fixed values on every target hit. From tier 5 of nowGT.nowChong, defHandler has a 10%
 * chance per damaging hit to move the defender's tracked debufs to the attacker and pass the hit's
 * damage to fightingRunService.subHP for the attacker's role. From tier 10, timeHandler deals 100
 * damage to a random enemy every two seconds and dispatches events for the HP change and two
 * visual objects. mybdjnList must hold at least three entries, one index per effect.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.views;
using System;
using UnityEngine;
namespace HotFix_XXGame.services
{
    public class GT5 : GTBase
    {
        /// <summary>
        /// Seconds until the next tier-10 strike in timeHandler; refilled to 2 after each strike,
        /// whether or not an enemy was found.
        /// </summary>
        float time = 2f;
        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            // No tier check here: whenever fygt is unset, every call creates debuf 102 on the
            // target.
            debuf db = fightingRunService.creatDebuf(102, defRoleDataVO.roleVO, roleVO);
           
            if (db != null)
            {
                // These assignments overwrite whatever creatDebuf set, fixing subSb and subBj at
                // 10 and time at 3 for this debuf.
                db.subSb = 10;
                db.subBj = 10;
                db.time = 3;
                defRoleDataVO.debufList.Add(db);
                defRoleDataVO.roleVO.roleFightVO.debufList.Add(db);
                defRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();
                defRoleDataVO.sjBDJN = mybdjnList[0];
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) +
                         "，对" + defGetName(defRoleDataVO.roleVO) + "造成" + setColorRed(db.name) + setColorYellow("负面效果"));
            }
        }

        public override void defHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            { 
                return; 
            }
            if (nowGT.nowChong >= 5 && hurtVO.hurtNum > 0)
            {
                // Random.Range with int arguments excludes 100, so the roll is 0..99 and values
                // 0..9 pass: a 10% chance.
                if (UnityEngine.Random.Range(0, 100) < 10)
                {

                   
                    // For each debuf in the DefRoleDataVO list, the entry matching it by reference
                    // is removed from the role's own list and added to both attacker lists; an
                    // entry with no match is not transferred and is lost when the list is cleared
                    // below.
                    int count = defRoleDataVO.debufList.Count;
                    for (int i = 0; i < count; i++)
                    {
                        // Re-read on every outer pass because RemoveAt shrinks the list; the break
                        // stops after the first match, so each debuf removes at most one entry.
                        int coun1 = defRoleDataVO.roleVO.roleFightVO.debufList.Count;
                        for (int jj = 0; jj < coun1; jj++)
                        {
                            if (defRoleDataVO.debufList[i] == defRoleDataVO.roleVO.roleFightVO.debufList[jj])
                            {
                                defRoleDataVO.roleVO.roleFightVO.debufList.RemoveAt(jj);
                                attRoleDataVO.debufList.Add(defRoleDataVO.debufList[i]);
                                attRoleDataVO.roleVO.roleFightVO.debufList.Add(defRoleDataVO.debufList[i]);
                                break;
                            }
                        }

                    }
                    defRoleDataVO.debufList.Clear();
                    // Both sides are refreshed only after all moves, so each recalculation sees
                    // the final lists.
                    defRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();
                    attRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();

                    


                    // fsNum keeps the original damage before hurtNum is zeroed; sjFSNum holds what
                    // subHP returns for the attacker's role, which may differ from the requested
                    // amount.
                    defRoleDataVO.fsNum = hurtVO.hurtNum;
                    defRoleDataVO.sjFSNum = fightingRunService.subHP(attRoleDataVO.roleVO, hurtVO.hurtNum, defRoleDataVO.roleVO);
                    // Setting hurtNum to 0 leaves nothing of this hit in hurtVO for later
                    // processing.
                    hurtVO.hurtNum = 0;
                    getDefbdjnList().Add(mybdjnList[1]);

                    
                       
                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) +
                        "，将" + setColorYellow("伤害转移") + "到" + defGetName(defRoleDataVO.roleVO) + "身上");
                }
            }
        }


        public override void timeHandler()
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            if (nowGT.nowChong >= 10)
            {
                time -= Time.deltaTime;
                if (time <= 0)
                {
                    // getEnemyRandomRoleVO may return null; then nothing happens this tick, but
                    // the timer still refills.
                    RoleVO evr = getEnemyRandomRoleVO();
                    if (evr != null)
                    {
                        // A fixed 100 is requested; SubHpDataVO carries both that value and the
                        // amount subHP returns for the FIGHT_DEBUF_SUBHP event.
                        int sunmHp = 100;
                        int sjnum = fightingRunService.subHP(evr, sunmHp,roleVO);
                        SubHpDataVO subHpDataVO = new SubHpDataVO();
                        subHpDataVO.roleVO = evr;
                        subHpDataVO.subNum = sunmHp;
                        subHpDataVO.sjSubNum = sjnum;
                        fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_DEBUF_SUBHP, subHpDataVO);

                        // Two objects are requested: an effect on the struck enemy whose path is
                        // built from mybdjnList[2].Key and showNum, and a name label on this role
                        // carrying mybdjnList[2] as its data.
                        fightingRunService.dispatchEventRun(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO(
                                "bd/obj/bd_" + mybdjnList[2].Key + "_" + mybdjnList[2].showNum,
                                evr.roleFightVO.obj.transform,
                                NewBDDefView.NAME,
                                null,
                                true));
                        fightingRunService.dispatchEventRun(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO(
                                "ui/fighting/fightingnew/typeobj/gtName",
                                roleVO.roleFightVO.obj.transform,
                                NewGTNameView.NAME,
                                mybdjnList[2],
                                true));

                        sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) +
                        "，对" + defGetName(evr) + "造成" + setColorRed(sunmHp + "") + setColorYellow("伤害"));
                    }


                    time = 2f;
                }
            }
        }
    }
}
