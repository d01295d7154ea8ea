using System;
using System.Collections.Generic;
using ILRuntimeMVCS;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.globals;
using HotFix_XXGame.unitls;
using UnityEngine;

namespace HotFix_XXGame.services
{
    public class FightingRunService : MVCSService
    {
        /// <summary>
        /// Key for this service, following the same pattern creatRoleFS uses when it looks up
        /// NewRoleService.NAME in MVCSBaseData.serviceDic.
        /// </summary>
        public static string NAME = typeof(FightingRunService).Name;

        private GameModel gameModel;
        /// <summary>
        /// Supplies the buff and debuff factories and the lookup tables (jjxsDic, skillDataNum)
        /// that every damage, heal, crit and resist formula below reads.
        /// </summary>
        private ConfigModel configModel;
        /// <summary>
        /// Holds the battle clock in time and, in test mode, the per-slot data that initData builds
        /// each fighter from.
        /// </summary>
        private FightModel fightModel;

        /// <summary>
        /// All eight fighters indexed by POS: slots 0–3 are the own side and 4–7 the enemy side,
        /// with null kept in empty slots so a list index always equals a position.
        /// </summary>
        public List<RoleVO> roleList = new List<RoleVO>();
        /// <summary>
        /// Four-slot views of each side holding the same RoleVO objects as roleList, so
        /// enemyList[i] is the fighter at POS i+4; creatRoleFS writes both a side list and roleList
        /// when a summon takes a slot.
        /// </summary>
        public List<RoleVO> myList = new List<RoleVO>();
        public List<RoleVO> enemyList = new List<RoleVO>();
        /// <summary>
        /// Queue of fighters whose gauge has filled, in the order they filled; runJLT adds each one
        /// at most once and getAttRole takes from the front, re-checking every entry.
        /// </summary>
        public List<RoleVO> attList = new List<RoleVO>();
        /// <summary>
        /// Gates the per-frame battle loop: fightStart sets it, run clears it through fightStop as
        /// soon as a turn is produced, and fightGoon, a targetless turn or the stall watchdog set
        /// it again.
        /// </summary>
        public bool isRun;
        /// <summary>
        /// Set by initData when explicit roles are passed in; dispatchGameOver then raises
        /// FIGHT_OVER_TEST_AGAIN instead of FIGHT_OVER.
        /// </summary>
        public bool isTest;
        public bool isTurnRun;
        /// <summary>
        /// Starts true so gameUpdate does nothing before initData clears it; once fightingOver or
        /// isTimeUp sets it, fightingOver returns early, so a result is dispatched only once per
        /// battle.
        /// </summary>
        public bool isOver = true;

        /// <summary>
        /// Formats fighter names and coloured numbers for the battle-log text sent with
        /// FIGHTING_SET_MSG.
        /// </summary>
        private FightMsgColor fightMsgColor = new FightMsgColor();

        public RoleVO maxLvRoleVO;

        /// <summary>
        /// Point at the turn record and strike record that getFightTurnData most recently started,
        /// replaced each time a new one is built; being public, they stay readable from outside
        /// while a turn is assembled.
        /// </summary>
        public FightTurnDataVO tempFightTurnDataVO;
        public AttRoleDataVO nowAttRoleDataVO;
        public DefRoleDataVO nowDefRoleDataVO;

        private int traNum = 0;

        /// <summary>
        /// Runs once for the service: caches the fight and config models that every battle reuses
        /// and routes FIGHT_GOON to fightGoon; gameModel is fetched again in each initData instead.
        /// </summary>
        protected override void init()
        {
            fightModel = getModel(FightModel.NAME) as FightModel;
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            addEventListener(GlobalEvent.FIGHT_GOON, fightGoon);
        }

        /// <summary>
        /// Prepares a new battle and must come before fightStart. With no argument it reads the
        /// ready formation and enemies from FightReadyModel, keeping own fighters' carried-over HP;
        /// with a list it enters test mode, uses that list as roleList and rebuilds each fighter
        /// from fightModel's slot data at ten times normal max HP. Either way myList and enemyList
        /// end with exactly four entries each, null where a slot is empty.
        /// </summary>
        public void initData(List<RoleVO> roleVOs = null)
        {
            // Battle clock in seconds: isTimeUp subtracts each running frame's Time.deltaTime and
            // declares a loss at zero, so 300 allows five minutes of running time, paused frames
            // not counted.
            fightModel.time = 300;
            // These counters are static on FightModel and outlive a battle, so they are cleared
            // here; a position of -1 matches no fighter because POS always lies between 0 and 7.
            FightModel.BUFORDEBUFINDEX = 0;
            FightModel.mySrzj = 0;
            FightModel.enemySrzj = 0;
            FightModel.mySrzjPos = -1;
            FightModel.enemySrzjPos = -1;
            maxLvRoleVO = null;
            gameModel = getModel(GameModel.NAME) as GameModel;
            // Fresh lists each battle, so nothing queued in attList or held in the slot lists
            // carries over from the previous fight.
            roleList = new List<RoleVO>();
            myList = new List<RoleVO>();
            enemyList = new List<RoleVO>();
            attList = new List<RoleVO>();
            if (roleVOs == null)
            {
                isTest = false;
                FightReadyModel fightReadyModel = getModel(FightReadyModel.NAME) as FightReadyModel;
                Dictionary<int, RoleVO> fightRoleDic = fightReadyModel.GetFightRoleDic();

                // Own side, slots 0–3: fightRoleDic must hold keys 0 to 3 because a Dictionary
                // indexer throws for a missing key, while a null value marks an empty slot.
                for (int i = 0; i < 4; i++)
                {
                    RoleVO roleVO = fightRoleDic[i];
                    if (roleVO != null)
                    {
                        roleVO.isFight = true;
                        roleVO.initFightData();
                        // CHZ holds one targeting weight per opposing slot, and fightingToCHZ adds
                        // it to each target's score; a 1 in the fighter's own column makes it
                        // favour the opponent directly across. Example: an own fighter in slot 2
                        // starts with {0,0,1,0}.
                        roleVO.roleFightVO.POS = i;
                        roleVO.roleFightVO.CHZ = new int[] { 0, 0, 0, 0 };
                        roleVO.roleFightVO.CHZ[i] = 1;
                        // Own fighters keep the HP they entered with, only cut down to the current
                        // max; showHp is re-synced only in that case, and jiaoduiHP realigns any
                        // other mismatch before the first turn.
                        if (roleVO.roleFightVO.nowHp > roleVO.roleFightVO.hp)
                        {
                            roleVO.roleFightVO.nowHp = roleVO.roleFightVO.hp;
                            roleVO.roleFightVO.showHp = roleVO.roleFightVO.nowHp;
                        }
                        // Seed the four HP snapshots with the starting HP; the saveHpFor methods
                        // refresh them every 3, 8, 2 and 5 seconds, and a timeBack skill restores
                        // hpFor3Miao.
                        roleVO.roleFightVO.hpFor3Miao = roleVO.roleFightVO.nowHp;
                        roleVO.roleFightVO.hpFor8Miao = roleVO.roleFightVO.nowHp;

                        roleVO.roleFightVO.hpFor5Miao = roleVO.roleFightVO.nowHp;
                        roleVO.roleFightVO.hpFor2Miao = roleVO.roleFightVO.nowHp;

                        // The same object goes into roleList and myList, so both views always see
                        // identical fighter state.
                        roleList.Add(roleVO);
                        myList.Add(roleVO);
                    }
                    else
                    {
                        // A null placeholder keeps every later slot at the index that equals its
                        // POS.
                        roleList.Add(null);
                        myList.Add(null);
                    }
                }

                // Enemy side: EnemyDic also needs keys 0 to 3; enemies take POS i+4 but CHZ index
                // i, because CHZ is indexed within the opposing four-slot list.
                for (int i = 0; i < 4; i++)
                {
                    RoleVO roleVO = fightReadyModel.EnemyDic[i];
                    if (roleVO != null)
                    {
                        roleVO.isFight = true;
                        roleVO.initFightData();
                        roleVO.roleFightVO.POS = i + 4;
                        roleVO.roleFightVO.CHZ = new int[] { 0, 0, 0, 0 };
                        roleVO.roleFightVO.CHZ[i] = 1;
                        // Unlike own fighters, enemies always start at full HP.
                        roleVO.roleFightVO.nowHp = roleVO.roleFightVO.hp;
                        roleVO.roleFightVO.showHp = roleVO.roleFightVO.nowHp;
                        roleVO.roleFightVO.hpFor3Miao = roleVO.roleFightVO.nowHp;
                        roleVO.roleFightVO.hpFor8Miao = roleVO.roleFightVO.nowHp;

                        roleVO.roleFightVO.hpFor5Miao = roleVO.roleFightVO.nowHp;
                        roleVO.roleFightVO.hpFor2Miao = roleVO.roleFightVO.nowHp;

                        roleList.Add(roleVO);
                        enemyList.Add(roleVO);
                    }
                    else
                    {
                        roleList.Add(null);
                        enemyList.Add(null);
                    }
                }
            }
            else
            {
                // Test mode: the caller's list becomes roleList itself, not a copy, and must hold
                // at least eight entries because slots 0 to 7 are read directly; creatRoleFS may
                // later overwrite its entries.
                isTest = true;
                roleList = roleVOs;
                for (int i = 0; i < 4; i++)
                {
                    RoleVO roleVO = roleList[i];
                    if (roleVO != null)
                    {
                        roleVO.isFight = true;
                        roleVO.initBDJN();

                        // Each fighter's RoleFightVO is rebuilt from the role plus the
                        // addOrSubData fightModel stores for the same slot index, so every filled
                        // slot needs matching slot data there.
                        RoleFightDataVo roleFightDataVo = fightModel.getroleFightDataVoDicvalue(i);
                        roleVO.roleFightVO = new RoleFightVO(roleVO, roleFightDataVo.addOrSubData);
                        // The three initNew calls follow the new RoleFightVO, so whatever they set
                        // up is attached to the object the battle will use.
                        roleVO.initNewGT();
                        roleVO.initNewTF();
                        roleVO.initNewFB();
                        roleVO.roleFightVO.POS = i;
                        roleVO.roleFightVO.CHZ = new int[] { 0, 0, 0, 0 };
                        roleVO.roleFightVO.CHZ[i] = 1;

                        //测试调试
                        roleVO.roleFightVO.hp = roleVO.roleFightVO.hp * 10;

                        // Current, shown and snapshot HP are filled from hp only after it was
                        // multiplied, so test fighters start full at ten times their normal
                        // maximum.
                        roleVO.roleFightVO.nowHp = roleVO.roleFightVO.hp;
                        roleVO.roleFightVO.showHp = roleVO.roleFightVO.nowHp;
                        roleVO.roleFightVO.hpFor3Miao = roleVO.roleFightVO.nowHp;
                        roleVO.roleFightVO.hpFor8Miao = roleVO.roleFightVO.nowHp;

                        roleVO.roleFightVO.hpFor5Miao = roleVO.roleFightVO.nowHp;
                        roleVO.roleFightVO.hpFor2Miao = roleVO.roleFightVO.nowHp;
                        myList.Add(roleVO);
                    }
                    else
                    {
                        myList.Add(null);
                    }
                }

                // Enemy test slots 4–7 read slot data by the same index i and use CHZ index i-4
                // within the opposing list.
                for (int i = 4; i < 8; i++)
                {
                    RoleVO roleVO = roleList[i];
                    if (roleVO != null)
                    {
                        roleVO.isFight = true;
                        roleVO.initBDJN();

                        RoleFightDataVo roleFightDataVo = fightModel.getroleFightDataVoDicvalue(i);
                        roleVO.roleFightVO = new RoleFightVO(roleVO, roleFightDataVo.addOrSubData);
                        roleVO.initNewGT();
                        roleVO.initNewTF();
                        roleVO.initNewFB();
                        roleVO.roleFightVO.POS = i;
                        roleVO.roleFightVO.CHZ = new int[] { 0, 0, 0, 0 };
                        roleVO.roleFightVO.CHZ[i - 4] = 1;

                        //测试调试
                        roleVO.roleFightVO.hp = roleVO.roleFightVO.hp * 10;

                        roleVO.roleFightVO.nowHp = roleVO.roleFightVO.hp;
                        roleVO.roleFightVO.showHp = roleVO.roleFightVO.nowHp;
                        roleVO.roleFightVO.hpFor3Miao = roleVO.roleFightVO.nowHp;
                        roleVO.roleFightVO.hpFor8Miao = roleVO.roleFightVO.nowHp;

                        roleVO.roleFightVO.hpFor5Miao = roleVO.roleFightVO.nowHp;
                        roleVO.roleFightVO.hpFor2Miao = roleVO.roleFightVO.nowHp;
                        enemyList.Add(roleVO);
                    }
                    else
                    {
                        enemyList.Add(null);
                    }
                }
            }
            // Clearing isOver enables the end check and the stall watchdog in gameUpdate; if isRun
            // then stays false for 20 seconds without fightStart, stopReBack sets it and the
            // battle starts anyway.
            isOver = false;
        }

        /// <summary>
        /// Arms the prepared battle: for each living fighter in slot order, its three fight objects
        /// get initType and then startHandler, so an earlier slot's startHandler runs before a
        /// later slot's initType. startDutiao then seeds the gauges and isRun lets gameUpdate begin
        /// filling them.
        /// </summary>
        public void fightStart()
        {
            int len = roleList.Count;
            for (int i = 0; i < len; i++)
            {
                if (roleList[i] != null && roleList[i].roleFightVO.nowHp > 0)
                {
                    roleList[i].roleFightVO.iGTFight.initType();
                    roleList[i].roleFightVO.iTFFight.initType();
                    roleList[i].roleFightVO.iFBFight.initType();

                    roleList[i].roleFightVO.iGTFight.startHandler();
                    roleList[i].roleFightVO.iTFFight.startHandler();
                    roleList[i].roleFightVO.iFBFight.startHandler();
                }
            }

            startDutiao();
            isRun = true;
        }

        /// <summary>
        /// Handler for FIGHT_GOON. It normally arrives while run has paused the loop, so run
        /// returns false at once and isRun is set to resume; if isRun is already true, run takes a
        /// turn immediately and, when one is taken, the stall counter is cleared.
        /// </summary>
        public void fightGoon(GEvent evt)
        {
            if (!run())
            {
                isRun = true;
            }
            else
            {
                stopTime = 0;
            }
        }

        /// <summary>
        /// Pauses the frame loop; run calls it before building a turn, so from the next frame on
        /// gauges, buffs and the clock stand still until FIGHT_GOON resumes them.
        /// </summary>
        public void fightStop()
        {
            isRun = false;
        }

        /// <summary>
        /// Seeds each living fighter's gauge half full, so the first turns come after half of a
        /// normal wait.
        /// </summary>
        private void startDutiao()
        {
            int len = roleList.Count;
            for (int i = 0; i < len; i++)
            {
                if (roleList[i] != null && roleList[i].roleFightVO.nowHp > 0)
                {
                    float bf = 0;
                    // Gauge length is 0.45 plus 200 divided by speed. Example: speed 100 gives
                    // 2.45, so the gauge starts at 1.225 and, at changeSpeed 1, fills after about
                    // 1.225 seconds of running time.
                    roleList[i].roleFightVO.allCDTime = 0.45f + 200 / roleList[i].roleFightVO.speed + bf;

                    roleList[i].roleFightVO.nowCDTime = roleList[i].roleFightVO.allCDTime * 0.5f;
                    roleList[i].roleFightVO.showCDTime = roleList[i].roleFightVO.nowCDTime;

                }
            }
        }

        /// <summary>
        /// Fills gauges: each living fighter that is not stopped gains the frame time scaled by its
        /// changeSpeed, and a full gauge is clamped to exactly allCDTime and queued in attList.
        /// </summary>
        private void runJLT(float time)
        {
            int len = roleList.Count;
            for (int i = 0; i < len; i++)
            {
                // isStop freezes a gauge where it stands, and dead or empty slots are skipped.
                if (roleList[i] != null && roleList[i].roleFightVO.nowHp > 0 && !roleList[i].roleFightVO.isStop)
                {
                    // Example: changeSpeed 0.5 halves the fill rate, so a remaining 1.225 seconds
                    // of gauge takes 2.45 seconds.
                    roleList[i].roleFightVO.nowCDTime += time * roleList[i].roleFightVO.changeSpeed;

                    // Clamping to exactly allCDTime is what getAttRole's equality test relies on;
                    // a gauge later pushed back by jlzDefRoleDataVO fails that test and its queue
                    // entry is dropped.
                    if (roleList[i].roleFightVO.nowCDTime >= roleList[i].roleFightVO.allCDTime)
                    {
                        roleList[i].roleFightVO.nowCDTime = roleList[i].roleFightVO.allCDTime;
                        // The Contains check keeps a full fighter from being queued again on every
                        // frame while it waits.
                        if (!attList.Contains(roleList[i]))
                        {
                            attList.Add(roleList[i]);
                        }
                    }

                    roleList[i].roleFightVO.showCDTime = roleList[i].roleFightVO.nowCDTime;
                }
            }
        }

        /// <summary>
        /// Takes the next fighter able to act, or null once the queue is empty. Each entry is
        /// removed before it is checked and is re-validated, because HP, gauge or status may have
        /// changed since it was queued; runJLT re-queues a still-full fighter on the next frame.
        /// zdRun applies per-turn debuff damage first, and a fighter killed by it loses its turn.
        /// </summary>
        private RoleVO getAttRole()
        {
            while (attList.Count > 0)
            {
                RoleVO roleVO = attList[0];
                attList.RemoveAt(0);
                // Requires a gauge exactly at allCDTime, HP above zero, and neither isStop nor
                // isFz; a failed entry is simply discarded.
                if (roleVO.roleFightVO.nowHp > 0 && roleVO.roleFightVO.nowCDTime == roleVO.roleFightVO.allCDTime
                    && !roleVO.roleFightVO.isStop && !roleVO.roleFightVO.isFz)
                {
                    // zdRun returns true when the fighter is still alive after its per-turn debuff
                    // damage.
                    if (zdRun(roleVO))
                    {
                        return roleVO;
                    }
                    else
                    {
                        // The fighter died from that damage, so every living fighter on both sides
                        // is told through duDeathHandler and the loop moves on to the next queued
                        // entry.
                        int len = roleList.Count;
                        for (int i = 0; i < len; i++)
                        {
                            if (roleList[i] != null && roleList[i].roleFightVO.nowHp > 0)
                            {
                                roleList[i].roleFightVO.iGTFight.duDeathHandler(roleVO);
                                roleList[i].roleFightVO.iTFFight.duDeathHandler(roleVO);
                                roleList[i].roleFightVO.iFBFight.duDeathHandler(roleVO);
                            }
                        }
                    }
                }
            }

            return null;
        }

        private gt useGT(RoleVO roleVO)
        {
            return null;
        }

        /// <summary>
        /// Chooses this turn's skill from a four-slot rotation, where null means a basic attack.
        /// The rotation index advances before any rejection, so a blocked slot still uses up its
        /// turn. The blocking flags below apply in order; fygt lifts the isNotAtSkill, isNotSkill
        /// and isXYYS blocks but not isStopGf.
        /// </summary>
        private skill useGF(RoleVO roleVO)
        {
            int index = roleVO.roleFightVO.useSkillIndex;

            skill skillVO = roleVO.skillArr[index];

            // skillArr needs at least four entries since indexes 0 to 3 are read. Example:
            // useSkillIndex 3 reads skillArr[3] and wraps the index to 0.
            roleVO.roleFightVO.useSkillIndex++;
            if (roleVO.roleFightVO.useSkillIndex >= 4)
            {
                roleVO.roleFightVO.useSkillIndex = 0;
            }

            // The slot numbered touSkillIndex never casts; its turn is always a basic attack.
            if (index == roleVO.roleFightVO.touSkillIndex)
            {
                return null;
            }

            // A skill whose Key is 10000 is treated like an empty slot.
            if (skillVO != null && skillVO.Key == 10000)
            {
                return null;
            }

            // When this slot is touSkillIn and a touSkill is held, that skill replaces the slot's
            // own, and the checks below apply to the replacement.
            if (index == roleVO.roleFightVO.touSkillIn && roleVO.roleFightVO.touSkill != null)
            {
                skillVO = roleVO.roleFightVO.touSkill;
            }

            if (roleVO.roleFightVO.isStopGf)
            {
                return null;
            }

            // isNotAtSkill blocks only hurtType 1, 2 and 6; skills of other hurt types still cast.
            if (roleVO.roleFightVO.isNotAtSkill && !roleVO.roleFightVO.fygt && skillVO != null)
            {
                if (skillVO.hurtType == 1 || skillVO.hurtType == 2 || skillVO.hurtType == 6)
                {
                    return null;
                }
            }

            if (roleVO.roleFightVO.isNotSkill && !roleVO.roleFightVO.fygt)
            {
                return null;
            }

            // isXYYS blocks any skill carrying a buf id from 20 to 23 in buf1 to buf4; buf5 is not
            // checked.
            if (roleVO.roleFightVO.isXYYS && skillVO != null && !roleVO.roleFightVO.fygt)
            {
                if ((skillVO.buf1 >= 20 && skillVO.buf1 <= 23)
                    || (skillVO.buf2 >= 20 && skillVO.buf2 <= 23)
                    || (skillVO.buf3 >= 20 && skillVO.buf3 <= 23)
                    || (skillVO.buf4 >= 20 && skillVO.buf4 <= 23))
                {
                    return null;
                }
            }

            return skillVO;
        }

        /// <summary>
        /// Before each turn, forces every fighter's showHp to equal nowHp and logs an error for
        /// each mismatch; fightingOver counts a showHp above zero as alive, so a stale display
        /// value would otherwise keep a side in the fight.
        /// </summary>
        private void jiaoduiHP()
        {
            bool gaibian = false;
            int len = roleList.Count;
            for (int i = 0; i < len; i++)
            {
                if (roleList[i] != null)
                {
                    if (roleList[i].roleFightVO.showHp != roleList[i].roleFightVO.nowHp)
                    {
                        Debug.LogError(roleList[i].roleFightVO.POS + "：" + roleList[i].roleFightVO.showHp + "：显示生命值与实际生命值不等：" + roleList[i].roleFightVO.nowHp);
                        roleList[i].roleFightVO.showHp = roleList[i].roleFightVO.nowHp;
                        gaibian = true;
                    }
                }
            }
        }

        private void useFL(RoleVO roleVO)
        {

        }

        /// <summary>
        /// Builds the target list for a turn, primary target first; getFightTurnData checks only
        /// element 0 for life between strikes. For hostile actions isGjFd turns the attacker on its
        /// own side, picking a random living teammate other than itself and falling back to the CHZ
        /// choice among opponents when none is left; for heal and buff types it sends the effect to
        /// the opposing side instead. A hostile action with no target returns null, and an unknown
        /// useType leaves the list empty.
        /// </summary>
        private List<RoleVO> attTraget(RoleVO roleVO, skill skillVO, bool isGjFd)
        {
            List<RoleVO> list = new List<RoleVO>();
            RoleVO target = null;
            List<RoleVO> tragetList;
            // No skill means a basic attack, targeted the same way as a single-target skill.
            if (skillVO == null)
            {
                if (isGjFd)
                {
                    if (roleVO.roleFightVO.POS < 4)
                    {
                        tragetList = myList;
                    }
                    else
                    {
                        tragetList = enemyList;
                    }

                    // Random living, non-isFz teammate other than the attacker.
                    target = getDonotDeathRandomRoleVOButNotMy(tragetList, roleVO);
                    if (target == null)
                    {
                        if (roleVO.roleFightVO.POS < 4)
                        {
                            tragetList = enemyList;
                        }
                        else
                        {
                            tragetList = myList;
                        }

                        // Nobody else on the own side qualifies, so the attack falls back to the
                        // highest-scoring opponent.
                        target = fightingToCHZ(roleVO.roleFightVO.CHZ, tragetList, roleVO);
                    }
                }
                else
                {
                    if (roleVO.roleFightVO.POS < 4)
                    {
                        tragetList = enemyList;
                    }
                    else
                    {
                        tragetList = myList;
                    }

                    target = fightingToCHZ(roleVO.roleFightVO.CHZ, tragetList, roleVO);
                }

                // null tells getFightTurnData there is nobody to hit, which makes it run the
                // end-of-battle check.
                if (target == null)
                {
                    Debug.Log("无人可打1");
                    return null;
                }
                list.Add(target);

                // gt132dgtoqg widens a basic attack to every other living fighter in the chosen
                // list; these extras skip the isFz filter applied to the primary.
                if (roleVO.roleFightVO.gt132dgtoqg)
                {
                    int len = tragetList.Count;
                    for (int i = 0; i < len; i++)
                    {
                        if (tragetList[i] != null && tragetList[i].roleFightVO.nowHp > 0 && tragetList[i] != target && tragetList[i] != roleVO)
                        {
                            list.Add(tragetList[i]);
                        }
                    }
                }
            }
            else
            {
                int len = 0;
                switch (skillVO.useType)
                {
                    case 1://单攻
                        if (isGjFd)
                        {
                            if (roleVO.roleFightVO.POS < 4)
                            {
                                tragetList = myList;
                            }
                            else
                            {
                                tragetList = enemyList;
                            }

                            target = getDonotDeathRandomRoleVOButNotMy(tragetList, roleVO);
                            if (target == null)
                            {
                                if (roleVO.roleFightVO.POS < 4)
                                {
                                    tragetList = enemyList;
                                }
                                else
                                {
                                    tragetList = myList;
                                }

                                target = fightingToCHZ(roleVO.roleFightVO.CHZ, tragetList, roleVO);
                            }
                        }
                        else
                        {
                            if (roleVO.roleFightVO.POS < 4)
                            {
                                tragetList = enemyList;
                            }
                            else
                            {
                                tragetList = myList;
                            }

                            target = fightingToCHZ(roleVO.roleFightVO.CHZ, tragetList, roleVO);
                        }

                        if (target == null)
                        {
                            Debug.Log("无人可打2");
                            return null;
                        }
                        list.Add(target);

                        // isDTToQT adds one random extra target from the same list, chosen only to
                        // differ from the primary.
                        if (roleVO.roleFightVO.isDTToQT)
                        {
                            RoleVO temp = getDonotDeathRandomRoleVOButNotMy(tragetList, target);
                            if (temp != null)
                            {
                                list.Add(temp);
                            }
                        }
                        break;
                    case 2://群攻
                        if (isGjFd)
                        {
                            if (roleVO.roleFightVO.POS < 4)
                            {
                                tragetList = myList;
                            }
                            else
                            {
                                tragetList = enemyList;
                            }

                            target = getDonotDeathRandomRoleVOButNotMy(tragetList, roleVO);
                            if (target == null)
                            {
                                if (roleVO.roleFightVO.POS < 4)
                                {
                                    tragetList = enemyList;
                                }
                                else
                                {
                                    tragetList = myList;
                                }

                                target = fightingToCHZ(roleVO.roleFightVO.CHZ, tragetList, roleVO);
                            }
                        }
                        else
                        {
                            if (roleVO.roleFightVO.POS < 4)
                            {
                                tragetList = enemyList;
                            }
                            else
                            {
                                tragetList = myList;
                            }

                            target = fightingToCHZ(roleVO.roleFightVO.CHZ, tragetList, roleVO);
                        }

                        if (target == null)
                        {
                            Debug.Log("无人可打3");
                            return null;
                        }
                        list.Add(target);

                        // isQTToDT lists the primary target twice instead of spreading the hit, so
                        // getFightTurnData strikes it twice and nobody else.
                        if (roleVO.roleFightVO.isQTToDT)
                        {
                            list.Add(target);
                        }
                        else
                        {
                            len = tragetList.Count;
                            for (int i = 0; i < len; i++)
                            {
                                if (tragetList[i] != null && tragetList[i].roleFightVO.nowHp > 0 && tragetList[i] != target && tragetList[i] != roleVO)
                                {
                                    list.Add(tragetList[i]);
                                }
                            }
                        }
                        break;
                    case 3://单治
                        if (isGjFd)
                        {
                            if (roleVO.roleFightVO.POS < 4)
                            {
                                tragetList = enemyList;
                            }
                            else
                            {
                                tragetList = myList;
                            }
                        }
                        else
                        {
                            if (roleVO.roleFightVO.POS < 4)
                            {
                                tragetList = myList;
                            }
                            else
                            {
                                tragetList = enemyList;
                            }
                        }

                        // A single heal goes to the fighter with the lowest HP ratio; when none
                        // qualifies a lone null is added, and getFightTurnData's strike loop stops
                        // on a null first element.
                        target = fightingToLessHp(tragetList);
                        list.Add(target);
                        break;
                    case 4://群治
                        if (isGjFd)
                        {
                            if (roleVO.roleFightVO.POS < 4)
                            {
                                tragetList = enemyList;
                            }
                            else
                            {
                                tragetList = myList;
                            }
                        }
                        else
                        {
                            if (roleVO.roleFightVO.POS < 4)
                            {
                                tragetList = myList;
                            }
                            else
                            {
                                tragetList = enemyList;
                            }
                        }

                        // A group heal covers every living, non-isFz fighter of the chosen side.
                        len = tragetList.Count;
                        for (int i = 0; i < len; i++)
                        {
                            if (tragetList[i] != null && tragetList[i].roleFightVO.nowHp > 0 && !tragetList[i].roleFightVO.isFz)
                            {
                                list.Add(tragetList[i]);
                            }
                        }
                        break;
                    case 5://弹射
                        if (isGjFd)
                        {
                            if (roleVO.roleFightVO.POS < 4)
                            {
                                tragetList = enemyList;
                            }
                            else
                            {
                                tragetList = myList;
                            }
                        }
                        else
                        {
                            if (roleVO.roleFightVO.POS < 4)
                            {
                                tragetList = myList;
                            }
                            else
                            {
                                tragetList = enemyList;
                            }
                        }

                        // Primary is the lowest HP ratio, then jumpNum random extra picks from the
                        // same living set, which may repeat the primary or each other.
                        target = fightingToLessHp(tragetList);
                        list.Add(target);

                        List<RoleVO> tragetListDT = getDonotDeathRoleVO(tragetList);
                        int jumpNum = skillVO.jumpNum;
                        len = tragetListDT.Count;
                        for (int i = 0; i < jumpNum; i++)
                        {
                            int tragetIndex = UnityEngine.Random.Range(0, len);
                            list.Add(tragetListDT[tragetIndex]);
                        }

                        break;
                    case 6://穿透
                        if (isGjFd)
                        {
                            if (roleVO.roleFightVO.POS < 4)
                            {
                                tragetList = myList;
                            }
                            else
                            {
                                tragetList = enemyList;
                            }

                            target = getDonotDeathRandomRoleVOButNotMy(tragetList, roleVO);
                            if (target == null)
                            {
                                if (roleVO.roleFightVO.POS < 4)
                                {
                                    tragetList = enemyList;
                                }
                                else
                                {
                                    tragetList = myList;
                                }

                                target = fightingToCHZ(roleVO.roleFightVO.CHZ, tragetList, roleVO);
                            }
                        }
                        else
                        {
                            if (roleVO.roleFightVO.POS < 4)
                            {
                                tragetList = enemyList;
                            }
                            else
                            {
                                tragetList = myList;
                            }

                            target = fightingToCHZ(roleVO.roleFightVO.CHZ, tragetList, roleVO);
                        }

                        if (target == null)
                        {
                            Debug.Log("无人可打4");
                            return null;
                        }
                        list.Add(target);
                        break;
                    case 7://自身
                        list.Add(roleVO);
                        break;
                    // Summon skills choose targets like basic attacks; those targets are only
                    // struck when the summon cannot happen and the turn falls back to a basic
                    // attack.
                    case 8://召唤
                        if (isGjFd)
                        {
                            if (roleVO.roleFightVO.POS < 4)
                            {
                                tragetList = myList;
                            }
                            else
                            {
                                tragetList = enemyList;
                            }

                            target = getDonotDeathRandomRoleVOButNotMy(tragetList, roleVO);
                            if (target == null)
                            {
                                if (roleVO.roleFightVO.POS < 4)
                                {
                                    tragetList = enemyList;
                                }
                                else
                                {
                                    tragetList = myList;
                                }

                                target = fightingToCHZ(roleVO.roleFightVO.CHZ, tragetList, roleVO);
                            }
                        }
                        else
                        {
                            if (roleVO.roleFightVO.POS < 4)
                            {
                                tragetList = enemyList;
                            }
                            else
                            {
                                tragetList = myList;
                            }

                            target = fightingToCHZ(roleVO.roleFightVO.CHZ, tragetList, roleVO);
                        }

                        if (target == null)
                        {
                            Debug.Log("无人可打1");
                            return null;
                        }
                        list.Add(target);

                        if (roleVO.roleFightVO.gt132dgtoqg)
                        {
                            len = tragetList.Count;
                            for (int i = 0; i < len; i++)
                            {
                                if (tragetList[i] != null && tragetList[i].roleFightVO.nowHp > 0 && tragetList[i] != target && tragetList[i] != roleVO)
                                {
                                    list.Add(tragetList[i]);
                                }
                            }
                        }
                        break;
                }
            }
            return list;
        }

        /// <summary>
        /// Chooses the living, non-isFz opponent with the highest score: the attacker's CHZ weight
        /// for that slot plus the target's CFZ and GTCFZ, with CFZ left out when the attacker has
        /// isNotCF and not fygt. Ties keep the lower slot because the comparison is strict.
        /// Example: CHZ {0,1,0,0} with slot 0 at CFZ 3 and slot 1 at CFZ 0 scores 3 against 1, so
        /// slot 0 wins. The list must hold at least as many entries as chzArr.
        /// </summary>
        private RoleVO fightingToCHZ(int[] chzArr, List<RoleVO> tragetList, RoleVO roleVO)
        {
            int len = 0;

            len = chzArr.Length;
            int index = -1;
            // Starting far below zero lets negative scores still produce a choice.
            int max = -1000000;
            for (int i = 0; i < len; i++)
            {
                if (tragetList[i] != null && tragetList[i].roleFightVO.nowHp > 0 && !tragetList[i].roleFightVO.isFz)
                {
                    if (roleVO.roleFightVO.isNotCF && !roleVO.roleFightVO.fygt)
                    {
                        if (max < chzArr[i] + tragetList[i].roleFightVO.GTCFZ)
                        {
                            max = chzArr[i] + tragetList[i].roleFightVO.GTCFZ;
                            index = i;
                        }
                    }
                    else
                    {
                        if (max < chzArr[i] + tragetList[i].roleFightVO.CFZ + tragetList[i].roleFightVO.GTCFZ)
                        {
                            max = chzArr[i] + tragetList[i].roleFightVO.CFZ + tragetList[i].roleFightVO.GTCFZ;
                            index = i;
                        }
                    }
                }
            }
            // -1 means no living, non-isFz fighter was found in those slots.
            if (index == -1)
            {
                return null;
            }
            return tragetList[index];
        }

        /// <summary>
        /// Returns the living, non-isFz fighter with the lowest nowHp/hp ratio, the first one on
        /// ties, or null when none qualifies. Example: 300/1000 = 0.3 beats 50/100 = 0.5. The
        /// starting minimum of 100 is above any ratio where nowHp does not exceed hp, so the first
        /// candidate always sets it.
        /// </summary>
        public RoleVO fightingToLessHp(List<RoleVO> tragetList)
        {
            int len = 0;

            len = tragetList.Count;
            int index = -1;
            float min = 100;
            float bili = 0;
            for (int i = 0; i < len; i++)
            {
                if (tragetList[i] != null && tragetList[i].roleFightVO.nowHp > 0 && !tragetList[i].roleFightVO.isFz)
                {
                    bili = ((float)tragetList[i].roleFightVO.nowHp) / ((float)tragetList[i].roleFightVO.hp);
                    if (bili < min)
                    {
                        min = bili;
                        index = i;
                    }
                }
            }
            if (index == -1)
            {
                return null;
            }
            return tragetList[index];
        }

        /// <summary>
        /// Living, non-isFz fighters of a list in slot order, with nulls dropped.
        /// </summary>
        public List<RoleVO> getDonotDeathRoleVO(List<RoleVO> tragetList)
        {
            List<RoleVO> list = new List<RoleVO>();

            int len = tragetList.Count;
            for (int i = 0; i < len; i++)
            {
                if (tragetList[i] != null && tragetList[i].roleFightVO.nowHp > 0 && !tragetList[i].roleFightVO.isFz)
                {
                    list.Add(tragetList[i]);
                }
            }

            return list;
        }

        /// <summary>
        /// Same filter as getDonotDeathRoleVO, also leaving out the given fighter.
        /// </summary>
        public List<RoleVO> getDonotDeathRoleVOButNotMy(List<RoleVO> tragetList, RoleVO roleVO)
        {
            List<RoleVO> list = new List<RoleVO>();

            int len = tragetList.Count;
            for (int i = 0; i < len; i++)
            {
                if (tragetList[i] != null && tragetList[i].roleFightVO.nowHp > 0 && !tragetList[i].roleFightVO.isFz && tragetList[i] != roleVO)
                {
                    list.Add(tragetList[i]);
                }
            }

            return list;
        }

        /// <summary>
        /// Uniform random pick from that filtered set; the integer Random.Range excludes its upper
        /// bound, so indexes run from 0 to count-1, and an empty set gives null.
        /// </summary>
        private RoleVO getDonotDeathRandomRoleVOButNotMy(List<RoleVO> tragetList, RoleVO roleVO)
        {
            List<RoleVO> list = getDonotDeathRoleVOButNotMy(tragetList, roleVO);
            int tragetNum = list.Count;
            if (tragetNum > 0)
            {
                int tragetIndex = UnityEngine.Random.Range(0, tragetNum);
                return list[tragetIndex];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Rolls up to five buffs from the skill and gives each accepted one to roleVO, the
        /// receiver, adding it both to the returned list and to the receiver's bufList, with
        /// attRoleVO as source. getFightTurnData passes the caster as both for self-buffs, and
        /// getDefRoleDataVO passes the target for support skills. The five slot blocks are
        /// identical apart from the buf and gl fields they read.
        /// </summary>
        private List<buf> getSkillBuf(RoleVO roleVO, skill skillVO, RoleVO attRoleVO)
        {
            List<buf> list = new List<buf>();

            if (skillVO != null)
            {
                // isCF treats gl1 as a percentage chance and an id of zero or less as an empty
                // slot.
                if (isCF(skillVO.buf1, skillVO.gl1))
                {
                    buf BUF = configModel.creatNewBuf(skillVO.buf1);
                    if (attRoleVO.roleFightVO.POS < 4)
                    {
                        // When the source's side counter is 3 and the source is not at that side's
                        // counter position, a buff with chz above zero lasts longer. Example:
                        // getFTAddData 2 turns an 8-second buff into 8 × 1.12 = 8.96 seconds.
                        if (attRoleVO.roleFightVO.POS != FightModel.mySrzjPos)
                        {
                            if (FightModel.mySrzj == 3 && BUF.chz > 0)
                            {
                                BUF.time = BUF.time * (1 + 0.06f * roleVO.getFTAddData());
                            }
                            // The counter is cleared whenever the source is not at the counter
                            // position, whatever its value, so a buff rolled here uses it up
                            // before hurt and getDefRoleDataVO check the same counter for 1 and 2
                            // later in the strike.
                            FightModel.mySrzj = 0;
                        }
                    }
                    else
                    {
                        if (attRoleVO.roleFightVO.POS != FightModel.enemySrzjPos)
                        {
                            if (FightModel.enemySrzj == 3 && BUF.chz > 0)
                            {
                                BUF.time = BUF.time * (1 + 0.06f * roleVO.getFTAddData());
                            }
                            FightModel.enemySrzj = 0;
                        }
                    }

                    // isXYYS on the receiver drops the buff, though the counter above has already
                    // been cleared.
                    if (!roleVO.roleFightVO.isXYYS)
                    {
                        BUF.sfRoleVO = attRoleVO;
                        list.Add(BUF);
                        roleVO.roleFightVO.bufList.Add(BUF);

                        // A positive addhd is a percentage of the receiver's max HP and is turned
                        // into an absolute shield amount. Example: hp 2000 and addhd 15 give
                        // (int)(300 + 0.5) = 300.
                        if (BUF.addhd != 0 && BUF.addhd > 0)
                        {
                            BUF.addhd = (int)(roleVO.roleFightVO.hp * BUF.addhd / 100f + 0.5f);
                        }
                    }
                }
                // Slots 2 to 5 repeat the same steps with their own buf and gl fields.
                if (isCF(skillVO.buf2, skillVO.gl2))
                {
                    buf BUF = configModel.creatNewBuf(skillVO.buf2);
                    if (attRoleVO.roleFightVO.POS < 4)
                    {
                        if (attRoleVO.roleFightVO.POS != FightModel.mySrzjPos)
                        {
                            if (FightModel.mySrzj == 3 && BUF.chz > 0)
                            {
                                BUF.time = BUF.time * (1 + 0.06f * roleVO.getFTAddData());
                            }
                            FightModel.mySrzj = 0;
                        }
                    }
                    else
                    {
                        if (attRoleVO.roleFightVO.POS != FightModel.enemySrzjPos)
                        {
                            if (FightModel.enemySrzj == 3 && BUF.chz > 0)
                            {
                                BUF.time = BUF.time * (1 + 0.06f * roleVO.getFTAddData());
                            }
                            FightModel.enemySrzj = 0;
                        }
                    }

                    if (!roleVO.roleFightVO.isXYYS)
                    {
                        BUF.sfRoleVO = attRoleVO;
                        list.Add(BUF);
                        roleVO.roleFightVO.bufList.Add(BUF);

                        if (BUF.addhd != 0 && BUF.addhd > 0)
                        {
                            BUF.addhd = (int)(roleVO.roleFightVO.hp * BUF.addhd / 100f + 0.5f);
                        }
                    }
                }
                if (isCF(skillVO.buf3, skillVO.gl3))
                {
                    buf BUF = configModel.creatNewBuf(skillVO.buf3);
                    if (attRoleVO.roleFightVO.POS < 4)
                    {
                        if (attRoleVO.roleFightVO.POS != FightModel.mySrzjPos)
                        {
                            if (FightModel.mySrzj == 3 && BUF.chz > 0)
                            {
                                BUF.time = BUF.time * (1 + 0.06f * roleVO.getFTAddData());
                            }
                            FightModel.mySrzj = 0;
                        }
                    }
                    else
                    {
                        if (attRoleVO.roleFightVO.POS != FightModel.enemySrzjPos)
                        {
                            if (FightModel.enemySrzj == 3 && BUF.chz > 0)
                            {
                                BUF.time = BUF.time * (1 + 0.06f * roleVO.getFTAddData());
                            }
                            FightModel.enemySrzj = 0;
                        }
                    }

                    if (!roleVO.roleFightVO.isXYYS)
                    {
                        BUF.sfRoleVO = attRoleVO;
                        list.Add(BUF);
                        roleVO.roleFightVO.bufList.Add(BUF);

                        if (BUF.addhd != 0 && BUF.addhd > 0)
                        {
                            BUF.addhd = (int)(roleVO.roleFightVO.hp * BUF.addhd / 100f + 0.5f);
                        }
                    }
                }
                if (isCF(skillVO.buf4, skillVO.gl4))
                {
                    buf BUF = configModel.creatNewBuf(skillVO.buf4);
                    if (attRoleVO.roleFightVO.POS < 4)
                    {
                        if (attRoleVO.roleFightVO.POS != FightModel.mySrzjPos)
                        {
                            if (FightModel.mySrzj == 3 && BUF.chz > 0)
                            {
                                BUF.time = BUF.time * (1 + 0.06f * roleVO.getFTAddData());
                            }
                            FightModel.mySrzj = 0;
                        }
                    }
                    else
                    {
                        if (attRoleVO.roleFightVO.POS != FightModel.enemySrzjPos)
                        {
                            if (FightModel.enemySrzj == 3 && BUF.chz > 0)
                            {
                                BUF.time = BUF.time * (1 + 0.06f * roleVO.getFTAddData());
                            }
                            FightModel.enemySrzj = 0;
                        }
                    }

                    if (!roleVO.roleFightVO.isXYYS)
                    {
                        BUF.sfRoleVO = attRoleVO;
                        list.Add(BUF);
                        roleVO.roleFightVO.bufList.Add(BUF);

                        if (BUF.addhd != 0 && BUF.addhd > 0)
                        {
                            BUF.addhd = (int)(roleVO.roleFightVO.hp * BUF.addhd / 100f + 0.5f);
                        }
                    }
                }
                if (isCF(skillVO.buf5, skillVO.gl5))
                {
                    buf BUF = configModel.creatNewBuf(skillVO.buf5);
                    if (attRoleVO.roleFightVO.POS < 4)
                    {
                        if (attRoleVO.roleFightVO.POS != FightModel.mySrzjPos)
                        {
                            if (FightModel.mySrzj == 3 && BUF.chz > 0)
                            {
                                BUF.time = BUF.time * (1 + 0.06f * roleVO.getFTAddData());
                            }
                            FightModel.mySrzj = 0;
                        }
                    }
                    else
                    {
                        if (attRoleVO.roleFightVO.POS != FightModel.enemySrzjPos)
                        {
                            if (FightModel.enemySrzj == 3 && BUF.chz > 0)
                            {
                                BUF.time = BUF.time * (1 + 0.06f * roleVO.getFTAddData());
                            }
                            FightModel.enemySrzj = 0;
                        }
                    }

                    if (!roleVO.roleFightVO.isXYYS)
                    {
                        BUF.sfRoleVO = attRoleVO;
                        list.Add(BUF);
                        roleVO.roleFightVO.bufList.Add(BUF);

                        if (BUF.addhd != 0 && BUF.addhd > 0)
                        {
                            BUF.addhd = (int)(roleVO.roleFightVO.hp * BUF.addhd / 100f + 0.5f);
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Rolls up to five debuffs from the skill against roleVO, reusing the same gl1–gl5 chances
        /// as the buff slots; creatDebuf can still reject each one, and accepted debuffs go into
        /// both the returned list and the receiver's debufList.
        /// </summary>
        private List<debuf> getSkillDeBuf(RoleVO roleVO, skill skillVO, RoleVO attRoleVO)
        {
            List<debuf> list = new List<debuf>();

            if (skillVO != null)
            {
                if (isCF(skillVO.debuf1, skillVO.gl1))
                {
                    debuf _debuf = creatDebuf(skillVO.debuf1, roleVO, attRoleVO);
                    if (_debuf != null)
                    {
                        list.Add(_debuf);
                        roleVO.roleFightVO.debufList.Add(_debuf);
                    }
                }
                if (isCF(skillVO.debuf2, skillVO.gl2))
                {
                    debuf _debuf = creatDebuf(skillVO.debuf2, roleVO, attRoleVO);
                    if (_debuf != null)
                    {
                        list.Add(_debuf);
                        roleVO.roleFightVO.debufList.Add(_debuf);
                    }
                }
                if (isCF(skillVO.debuf3, skillVO.gl3))
                {
                    debuf _debuf = creatDebuf(skillVO.debuf3, roleVO, attRoleVO);
                    if (_debuf != null)
                    {
                        list.Add(_debuf);
                        roleVO.roleFightVO.debufList.Add(_debuf);
                    }
                }
                if (isCF(skillVO.debuf4, skillVO.gl4))
                {
                    debuf _debuf = creatDebuf(skillVO.debuf4, roleVO, attRoleVO);
                    if (_debuf != null)
                    {
                        list.Add(_debuf);
                        roleVO.roleFightVO.debufList.Add(_debuf);
                    }
                }
                if (isCF(skillVO.debuf5, skillVO.gl5))
                {
                    debuf _debuf = creatDebuf(skillVO.debuf5, roleVO, attRoleVO);
                    if (_debuf != null)
                    {
                        list.Add(_debuf);
                        roleVO.roleFightVO.debufList.Add(_debuf);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Decides whether one debuff lands on roleVO, the receiver, from attRoleVO, the source,
        /// and returns it or null. Immunity flags are checked first, several of them waived by
        /// fygt, and isNotDefOnce absorbs one debuff and is then spent. A landed debuff is reported
        /// to the receiver's fight objects through debufHandler and to every living fighter of the
        /// receiver's opposing side through enemyDebufHandler; a resisted one calls the receiver's
        /// dkDebufHandler, while immunity rejections report nothing. debufRun also uses this to
        /// spread debuff 51.
        /// </summary>
        public debuf creatDebuf(int debufId, RoleVO roleVO, RoleVO attRoleVO)
        {
            // isBT rejects every debuff, with no fygt exception.
            if (roleVO.roleFightVO.isBT)
            {
                return null;
            }
            if (roleVO.roleFightVO.isNotDefbufAndBj && !roleVO.roleFightVO.fygt)
            {
                return null;
            }

            if (roleVO.roleFightVO.isNotDefOnce && !roleVO.roleFightVO.fygt)
            {
                roleVO.roleFightVO.isNotDefOnce = false;
                return null;
            }

            // rx belongs to the receiver and zx to the source; both are cut to whole numbers
            // before the resist formula.
            int rx = (int)roleVO.roleFightVO.rx;
            int zx = (int)attRoleVO.roleFightVO.zx;
            debuf debufVO = configModel.creatNewDebuf(debufId); ;

            // myzd and isMYZD both reject debuffs with subMaxHp; only isMYZD is waived by fygt.
            if (roleVO.roleFightVO.myzd && debufVO.subMaxHp > 0)
            {
                return null;
            }

            if (roleVO.roleFightVO.isMYZD && debufVO.subMaxHp > 0 && !roleVO.roleFightVO.fygt)
            {
                return null;
            }

            if (roleVO.roleFightVO.isNotSYAndZM)
            {
                if (debufVO.subMz > 0 || debufVO.isStop > 0)
                {
                    if (!roleVO.roleFightVO.fygt)
                    {
                        return null;
                    }
                }
            }

            if (roleVO.roleFightVO.isNotSubSpeedAndZD)
            {
                if (debufVO.subMaxHp > 0 || debufVO.subSpeed > 0)
                {
                    if (!roleVO.roleFightVO.fygt)
                    {
                        return null;
                    }
                }
            }

            if (roleVO.roleFightVO.isNotSubSpeedAndFZ)
            {
                if (debufVO.subHp > 0 || debufVO.subSpeed > 0)
                {
                    if (!roleVO.roleFightVO.fygt)
                    {
                        return null;
                    }
                }
            }

            if (roleVO.roleFightVO.isNotZMAndDH)
            {
                if (debufVO.subMz > 0 || debufVO.subBj > 0)
                {
                    if (!roleVO.roleFightVO.fygt)
                    {
                        return null;
                    }
                }
            }

            // With isXYYS only debuffs with subHp above zero can land.
            if (roleVO.roleFightVO.isXYYS && debufVO.subHp <= 0)
            {
                return null;
            }

            // isNotMHAndFM gives a 20 × getFTAddData percent chance to shrug off debuffs with sjgj
            // or isGjFd. Example: getFTAddData 2 dodges on rolls 0–39, a 40% chance; a dodge sets
            // isShowTFName.
            if (roleVO.roleFightVO.isNotMHAndFM)
            {
                if (debufVO.sjgj > 0 || debufVO.isGjFd > 0)
                {
                    if (UnityEngine.Random.Range(0, 100) < 20 * roleVO.getFTAddData())
                    {
                        roleVO.roleFightVO.iTFFight.isShowTFName = true;
                        return null;
                    }
                }
            }

            if (roleVO.roleFightVO.isTFMZZD && debufVO.subMaxHp > 0)
            {
                roleVO.roleFightVO.iTFFight.isShowTFName = true;
                return null;
            }

            // rxyx on the debuff, isRXJS when the source's rx exceeds the receiver's zx, and
            // isNotRX each zero the receiver's rx before the roll; the last two are waived by
            // fygt.
            if (debufVO.rxyx > 0)
            {
                rx = 0;
            }

            if (roleVO.roleFightVO.isRXJS && !roleVO.roleFightVO.fygt && attRoleVO.roleFightVO.rx > roleVO.roleFightVO.zx)
            {
                rx = 0;
            }

            if (roleVO.roleFightVO.isNotRX && !roleVO.roleFightVO.fygt)
            {
                rx = 0;
            }

            // buzhong is the receiver's chance to resist. With rx at least zx it rises by the gap
            // over 1000 times two jjxsDic[1] factors plus 0.05 per jjxsDic[2] difference; below zx
            // the gap is divided by 2500 times two jjxsDic[3] factors with 0.02 per jjxsDic[4]
            // difference. Example: equal rx and zx at equal jj leave 0.3, so the debuff lands 70%
            // of the time.
            float buzhong = 0;

            if (rx >= zx)
            {
                buzhong = 0.3f + (rx - zx) / (1000f * configModel.jjxsDic[1][roleVO.jj] * configModel.jjxsDic[1][attRoleVO.jj])
                    + (configModel.jjxsDic[2][roleVO.jj] - configModel.jjxsDic[2][attRoleVO.jj]) * 0.05f;
            }
            else
            {
                buzhong = 0.3f + (rx - zx) / (2500f * configModel.jjxsDic[3][roleVO.jj] * configModel.jjxsDic[3][attRoleVO.jj])
                    + (configModel.jjxsDic[4][roleVO.jj] - configModel.jjxsDic[4][attRoleVO.jj]) * 0.02f;
            }

            // Clamped to the range 0 to 1 so it works directly as a probability for the roll
            // below.
            if (buzhong < 0)
            {
                buzhong = 0;
            }

            if (buzhong > 1)
            {
                buzhong = 1;
            }

            // The debuff lands when the roll is at or above buzhong.
            if (UnityEngine.Random.Range(0f, 1f) >= buzhong)
            {
                debufVO.sfRoleVO = attRoleVO;
                if (attRoleVO != null)
                {
                    // The source's addDuTurn extends duTurnNum, the turn count zdRun counts down.
                    debufVO.duTurnNum += attRoleVO.roleFightVO.addDuTurn;
                }
                // A debuff with jyzb needs an equipped item of the receiver: one is picked at
                // random and its fightData attached, and the debuff is dropped when nothing is
                // equipped.
                if (debufVO.jyzb > 0)
                {
                    ItemVO itemVO = jyItem(roleVO);
                    if (itemVO != null)
                    {
                        debufVO.jyItemFightData = itemVO.fightData;

                        // An item whose type is 500 also marks the debuff isFB.
                        if (itemVO.type == 500)
                        {
                            debufVO.isFB = true;
                        }

                        // If the receiver has jyzb, every jyzb debuff it already carries is
                        // removed first, so the new one is its only such debuff.
                        if (roleVO.roleFightVO.jyzb)
                        {
                            int debufLen = roleVO.roleFightVO.debufList.Count;
                            for (int i = 0; i < debufLen; i++)
                            {
                                if (roleVO.roleFightVO.debufList[i].jyzb > 0)
                                {
                                    roleVO.roleFightVO.debufList.RemoveAt(i);
                                    debufLen--;
                                    i--;
                                }
                            }
                        }

                        roleVO.roleFightVO.iGTFight.debufHandler(debufVO);
                        roleVO.roleFightVO.iTFFight.debufHandler(debufVO);
                        roleVO.roleFightVO.iFBFight.debufHandler(debufVO);

                        // Every living fighter of the receiver's opposing side is told about the
                        // debuff.
                        List<RoleVO> tragetList;
                        if (roleVO.roleFightVO.POS < 4)
                        {
                            tragetList = enemyList;
                        }
                        else
                        {
                            tragetList = myList;
                        }

                        int len = tragetList.Count;
                        for (int i = 0; i < len; i++)
                        {
                            if (tragetList[i] != null && tragetList[i].roleFightVO.nowHp > 0)
                            {
                                tragetList[i].roleFightVO.iGTFight.enemyDebufHandler(debufVO);
                                tragetList[i].roleFightVO.iTFFight.enemyDebufHandler(debufVO);
                                tragetList[i].roleFightVO.iFBFight.enemyDebufHandler(debufVO);
                            }
                        }

                        return debufVO;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    // Debuffs without jyzb take the same reporting steps with no item involved.
                    roleVO.roleFightVO.iGTFight.debufHandler(debufVO);
                    roleVO.roleFightVO.iTFFight.debufHandler(debufVO);
                    roleVO.roleFightVO.iFBFight.debufHandler(debufVO);

                    List<RoleVO> tragetList;
                    if (roleVO.roleFightVO.POS < 4)
                    {
                        tragetList = enemyList;
                    }
                    else
                    {
                        tragetList = myList;
                    }

                    int len = tragetList.Count;
                    for (int i = 0; i < len; i++)
                    {
                        if (tragetList[i] != null && tragetList[i].roleFightVO.nowHp > 0)
                        {
                            tragetList[i].roleFightVO.iGTFight.enemyDebufHandler(debufVO);
                            tragetList[i].roleFightVO.iTFFight.enemyDebufHandler(debufVO);
                            tragetList[i].roleFightVO.iFBFight.enemyDebufHandler(debufVO);
                        }
                    }
                    return debufVO;
                }
            }
            // Reached only when the resist roll succeeded; the receiver's three fight objects are
            // told.
            roleVO.roleFightVO.iGTFight.dkDebufHandler();
            roleVO.roleFightVO.iTFFight.dkDebufHandler();
            roleVO.roleFightVO.iFBFight.dkDebufHandler();
            return null;
        }

        /// <summary>
        /// Uniform random equipped item of the fighter, or null when getEquipList is empty.
        /// </summary>
        private ItemVO jyItem(RoleVO roleVO)
        {
            List<ItemVO> itemVOs = roleVO.getEquipList();
            int jyItemNum = itemVOs.Count;
            if (jyItemNum == 0)
            {
                return null;
            }
            int index = UnityEngine.Random.Range(0, jyItemNum);
            return itemVOs[index];
        }

        /// <summary>
        /// Rolls whether an effect slot fires: ids of zero or less mean no effect, and gl is a
        /// whole percentage tested against an integer roll of 0 to 99. Example: gl 35 fires on
        /// rolls 0–34; gl 100 always fires and gl 0 never does.
        /// </summary>
        private bool isCF(int bufOrDebufId, int gl)
        {
            if (bufOrDebufId <= 0)
            {
                return false;
            }
            if (UnityEngine.Random.Range(0, 100) < gl)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Computes one hit's damage and crit flag into a new HurtVO; a miss leaves hurtNum at 0,
        /// which getDefRoleDataVO reports through sbHandler. The steps are hit roll, base damage
        /// roll, defence share js, reduction share jm, crit, and the side counter bonus when that
        /// counter is 1. attType 0 marks a turn's own strikes; counters (1) and co-op strikes (2)
        /// skip the godSeeds forcing.
        /// </summary>
        private HurtVO hurt(RoleVO attRoleVO, RoleVO defRoleVO, skill skillVO, int attType)
        {
            float mz = 0;
            int at = 0;
            float bj = 0;
            bool isWF = true;
            bool isBj = false;

            HurtVO hurtVO = new HurtVO();

            // A skill supplies extra hit chance mz, a flat at from skillDataNum by its lv and
            // skillLv, and extra crit chance bj; single-target skills (useType 1) read at_dt and
            // every other useType at_qt.
            if (skillVO != null)
            {
                mz = skillVO.mz / 100f;
                if (skillVO.useType == 1)
                {
                    at = configModel.skillDataNum[skillVO.lv][skillVO.skillLv].at_dt;
                }
                else
                {
                    at = configModel.skillDataNum[skillVO.lv][skillVO.skillLv].at_qt;
                }
                bj = skillVO.bj / 100f;

                // hurtType 2 is resolved against mf; every other skill uses wf.
                if (skillVO.hurtType == 2)
                {
                    isWF = false;
                }
            }
            else
            {
                // A basic attack follows the attacker's atType: 0 uses wf, 1 uses mf, 2 picks
                // either with equal odds, and any other value keeps wf.
                switch (attRoleVO.atType)
                {
                    case 0:
                        isWF = true;
                        break;
                    case 1:
                        isWF = false;
                        break;
                    case 2:
                        if (UnityEngine.Random.Range(0, 2) == 0)
                        {
                            isWF = true;
                        }
                        else
                        {
                            isWF = false;
                        }
                        break;
                }
            }

            // Hit chance is acc × (1 + mz) / (sb + acc), never below 0.2. Example: acc 300 against
            // sb 300 with mz 0 gives 0.5.
            float mjbzl = attRoleVO.roleFightVO.acc * (1 + mz) / (defRoleVO.roleFightVO.sb + attRoleVO.roleFightVO.acc);
            mjbzl = mjbzl > 0.2f ? mjbzl : 0.2f;
            bool isSB = UnityEngine.Random.Range(0f, 1f) < (mjbzl) ? true : false;

            // The overrides below only turn a miss into a hit: skill Key 193, a receiver with
            // wfsb, isZSBMZ against a receiver carrying any subZl debuff, more than three godSeeds
            // on the attacker's own damaging strike, and isMustMZ unless fygt.
            if (skillVO != null && skillVO.Key == 193)
            {
                isSB = true;
            }

            if (defRoleVO.roleFightVO.wfsb)
            {
                isSB = true;
            }

            if (attRoleVO.roleFightVO.isZSBMZ && !isSB)
            {
                int len = defRoleVO.roleFightVO.debufList.Count;
                for (int i = 0; i < len; i++)
                {
                    if (defRoleVO.roleFightVO.debufList[i].subZl > 0)
                    {
                        isSB = true;
                        break;
                    }
                }
            }

            if (attType == 0 && attRoleVO.roleFightVO.godSeedsNum > 3)
            {
                if (skillVO == null || (skillVO != null && (skillVO.hurtType == 1 || skillVO.hurtType == 2 || skillVO.hurtType == 6)))
                {
                    isSB = true;
                }
            }

            if (attRoleVO.roleFightVO.isMustMZ && !attRoleVO.roleFightVO.fygt)
            {
                isSB = true;
            }

            if (isSB)
            {
                // Base damage starts from the attacker's at, cut to 60% for a gt132dgtoqg basic
                // attack and by the skill's subAt percent, and is never below 1.
                int wf = attRoleVO.roleFightVO.at;
                if (attRoleVO.roleFightVO.gt132dgtoqg && skillVO == null)
                {
                    wf = (int)(wf * 0.6f + 0.5f);
                }
                if (skillVO != null && skillVO.subAt > 0)
                {
                    wf = (int)(wf * (1 - skillVO.subAt / 100f) + 0.5f);
                }

                if (wf < 1)
                {
                    wf = 1;
                }
                // The first roll falls between (0.8 + atDown) and (1.2 + atUp) times the base;
                // jiyuan/99 of a random share of the remaining gap is then added, pushing results
                // upward. Example: base 100, atDown and atUp 0, first roll 90, jiyuan 99 and
                // second roll 0.5 give 90 + 30 × 0.5 = 105.
                float downhf = wf * (0.8f + attRoleVO.roleFightVO.atDown);
                float uphf = wf * (1.2f + attRoleVO.roleFightVO.atUp);
                float rnd = UnityEngine.Random.Range(downhf, uphf);
                float hurtWF = rnd + (uphf - rnd) * UnityEngine.Random.Range(0f, 1f) * (attRoleVO.roleFightVO.jiyuan / 99f);

                float jm = 0;
                float js = 0;
                if (isBj)
                {
                    jm = 0;
                    js = 0;
                }
                else
                {
                    // isDownDef makes the attack meet the lower of the receiver's wf and mf;
                    // otherwise the defence matching isWF is used, and yjlx ignores defence
                    // entirely unless fygt.
                    int fy = 0;
                    if (attRoleVO.roleFightVO.isDownDef)
                    {
                        if (defRoleVO.roleFightVO.wf > defRoleVO.roleFightVO.mf)
                        {
                            fy = defRoleVO.roleFightVO.mf;
                        }
                        else
                        {
                            fy = defRoleVO.roleFightVO.wf;
                        }
                    }
                    else
                    {
                        if (isWF)
                        {
                            fy = defRoleVO.roleFightVO.wf;
                        }
                        else
                        {
                            fy = defRoleVO.roleFightVO.mf;
                        }
                    }

                    if (attRoleVO.roleFightVO.yjlx && !attRoleVO.roleFightVO.fygt)
                    {
                        fy = 0;
                    }

                    // js is the defence's share fy / (damage + at + fy), capped at 0.8. Group
                    // skills scale at by 1/0.4 here and multiply by 0.4 below, which counts at in
                    // full while the rolled damage counts at 40%. Example: damage 100, at 0 and fy
                    // 100 give js 0.5.
                    if (skillVO == null || skillVO.useType == 1)
                    {
                        js = 1 - ((hurtWF + at) / (hurtWF + at + fy));
                    }
                    else
                    {
                        js = 1 - (((hurtWF + at / 0.4f)) / (hurtWF + at / 0.4f + fy));
                    }

                    js = js < 0.8f ? js : 0.8f;

                    // jm compares the receiver's hurtJm with the attacker's addSH, using jjxsDic
                    // tables 5 and 6 when hurtJm is higher and 7 and 8 otherwise; it is clamped to
                    // -2..0.67, so the (1 - jm) factor runs from 0.33 to 3.
                    if (defRoleVO.roleFightVO.hurtJm >= attRoleVO.roleFightVO.addSH)
                    {
                        jm = (defRoleVO.roleFightVO.hurtJm - attRoleVO.roleFightVO.addSH) / (1050 * configModel.jjxsDic[5][defRoleVO.jj] * configModel.jjxsDic[5][attRoleVO.jj]) +
                            (configModel.jjxsDic[6][defRoleVO.jj] - configModel.jjxsDic[6][attRoleVO.jj]) * 0.02f;
                    }
                    else
                    {
                        jm = (defRoleVO.roleFightVO.hurtJm - attRoleVO.roleFightVO.addSH) / (350 * configModel.jjxsDic[7][defRoleVO.jj] * configModel.jjxsDic[7][attRoleVO.jj]) +
                            (configModel.jjxsDic[8][defRoleVO.jj] - configModel.jjxsDic[8][attRoleVO.jj]) * 0.1f;
                    }

                    if (jm > 0.67f)
                    {
                        jm = 0.67f;
                    }

                    if (jm < -2)
                    {
                        jm = -2;
                    }
                }

                // Single-target or basic: (damage + at) × (1 - js) × (1 - jm), rounded. Example:
                // damage 100, at 0, js 0.5 and jm 0 give 50. Group: (0.4 × damage + at) × (1 - js)
                // × (1 - jm).
                if (skillVO == null || skillVO.useType == 1)
                {
                    hurtVO.hurtNum = (int)((hurtWF + at) * (1 - js) * (1 - jm) + 0.5f);
                }
                else
                {
                    hurtVO.hurtNum = (int)(0.4f * (hurtWF + at / 0.4f) * (1 - js) * (1 - jm) + 0.5f);
                }
                // Crit chance is the cube root of the attacker's bj over 75, plus the skill's bj
                // share and the gtAddBjgl and bufAddBjgl percentages, minus debufAddBjgl. Example:
                // bj 1000 gives 10/75, about 0.133.
                float wcl = (float)Math.Pow(attRoleVO.roleFightVO.bj, 1f / 3f) / 75f + bj + attRoleVO.roleFightVO.gtAddBjgl / 100f + attRoleVO.roleFightVO.bufAddBjgl / 100f - attRoleVO.roleFightVO.debufAddBjgl / 100f;

                bool isBJ = UnityEngine.Random.Range(0f, 1f) < wcl ? true : false;

                // Forced crits from wfsb, isMustBJ and isTFMustBJ come first, isNotDefbufAndBj
                // then cancels them, and godSeeds with isBJ on the attacker's own damaging strike
                // is applied last, so it wins over that cancel.
                if (defRoleVO.roleFightVO.wfsb)
                {
                    isBJ = true;
                }

                if (attRoleVO.roleFightVO.isMustBJ)
                {
                    isBJ = true;
                }

                // isTFMustBJ is spent by this hit even if the cancel below removes the crit.
                if (attRoleVO.roleFightVO.isTFMustBJ)
                {
                    isBJ = true;
                    attRoleVO.roleFightVO.isTFMustBJ = false;
                }

                if (defRoleVO.roleFightVO.isNotDefbufAndBj)
                {
                    isBJ = false;
                }

                if (attType == 0 && attRoleVO.roleFightVO.godSeedsNum > 3)
                {
                    if (attRoleVO.roleFightVO.godSeeds.isBJ)
                    {
                        if (skillVO == null || (skillVO != null && (skillVO.hurtType == 1 || skillVO.hurtType == 2 || skillVO.hurtType == 6)))
                        {
                            isBJ = true;
                        }
                    }
                }

                // The crit multiplier is applied before the counter bonus below, so both multiply
                // together.
                if (isBJ)
                {
                    bjHurt(attRoleVO, defRoleVO, hurtVO);
                }

                // When the side counter is 1 and the attacker is not at the counter position,
                // damage gains 6% per getFTAddData point, and the counter is cleared whatever its
                // value. Example: getFTAddData 2 on 500 damage gives 560. A miss never reaches
                // this, so it leaves the counter untouched.
                if (attRoleVO.roleFightVO.POS < 4)
                {
                    if (attRoleVO.roleFightVO.POS != FightModel.mySrzjPos)
                    {
                        if (FightModel.mySrzj == 1)
                        {
                            hurtVO.hurtNum = (int)(hurtVO.hurtNum * (1 + 0.06f * attRoleVO.getFTAddData()) + 0.5f);
                        }
                        FightModel.mySrzj = 0;
                    }
                }
                else
                {
                    if (attRoleVO.roleFightVO.POS != FightModel.enemySrzjPos)
                    {
                        if (FightModel.enemySrzj == 1)
                        {
                            hurtVO.hurtNum = (int)(hurtVO.hurtNum * (1 + 0.06f * attRoleVO.getFTAddData()) + 0.5f);
                        }
                        FightModel.enemySrzj = 0;
                    }
                }

            }
            else
            {
                hurtVO.hurtNum = 0;
            }

            return hurtVO;
        }

        /// <summary>
        /// Turns a hit into a crit by multiplying hurtNum and setting isBJ. The multiplier starts
        /// at 1.75 and moves with the attacker's bjHurt against the receiver's kb, using jjxsDic
        /// tables 11 and 12 when kb is at least bjHurt and 9 and 10 otherwise, then is clamped to
        /// 1.1..5. Example: equal bjHurt and kb at equal jj keep 1.75, so 100 damage becomes 175.
        /// </summary>
        public void bjHurt(RoleVO attRoleVO, RoleVO defRoleVO, HurtVO hurtVO)
        {
            float bjsh = 1;
            if (defRoleVO.roleFightVO.kb >= attRoleVO.roleFightVO.bjHurt)
            {
                bjsh = 1.75f + (attRoleVO.roleFightVO.bjHurt - defRoleVO.roleFightVO.kb) / (1090 * configModel.jjxsDic[11][attRoleVO.jj] * configModel.jjxsDic[11][defRoleVO.jj]) +
                     (configModel.jjxsDic[12][defRoleVO.jj] - configModel.jjxsDic[12][attRoleVO.jj]) * 0.03f;
            }
            else
            {
                bjsh = 1.75f + (attRoleVO.roleFightVO.bjHurt - defRoleVO.roleFightVO.kb) / (217 * configModel.jjxsDic[9][attRoleVO.jj] * configModel.jjxsDic[9][defRoleVO.jj]) +
                    (configModel.jjxsDic[10][defRoleVO.jj] - configModel.jjxsDic[10][attRoleVO.jj]) * 0.16f;
            }

            if (bjsh > 5)
            {
                bjsh = 5;
            }

            if (bjsh < 1.1f)
            {
                bjsh = 1.1f;
            }

            hurtVO.isBJ = true;
            hurtVO.hurtNum = (int)(hurtVO.hurtNum * bjsh + 0.5f);
        }

        /// <summary>
        /// Returns the side-relative index (0–3) of the first slot on the fighter's own side that
        /// is empty or holds a dead fighter, or -1 when all four are alive; callers add 4 to get an
        /// enemy POS.
        /// </summary>
        public int getNullPos(RoleVO roleVO)
        {
            int index = -1;
            List<RoleVO> tragetList;
            if (roleVO.roleFightVO.POS < 4)
            {
                tragetList = myList;
            }
            else
            {
                tragetList = enemyList;
            }
            int len = tragetList.Count;
            for (int i = 0; i < len; i++)
            {
                if (tragetList[i] == null || (tragetList[i] != null && tragetList[i].roleFightVO.nowHp <= 0))
                {
                    return i;
                }
            }
            return index;
        }

        /// <summary>
        /// Creates a summoned copy of roleVO in slot pos and returns it. The new RoleVO comes from
        /// NewRoleService with the summoner's ids, skill lists, gt array and tfid, and builds its
        /// RoleFightVO from the summoner, then takes 30% of that max HP, addSH and hf of -50, isZH
        /// and three zhTurnNum. It overwrites whatever sits in that slot and starts with an empty
        /// gauge rather than startDutiao's half gauge.
        /// </summary>
        private RoleVO creatRoleFS(RoleVO roleVO, int pos)
        {
            RoleVO newRoleVO = (MVCSBaseData.serviceDic[NewRoleService.NAME] as NewRoleService).CreatNewRoleVo(roleVO.roleDataId, roleVO.roleId, -1);
            newRoleVO.name = roleVO.name;
            newRoleVO.skillArr0 = roleVO.skillArr0;
            newRoleVO.skillArr1 = roleVO.skillArr1;
            newRoleVO.skillArr2 = roleVO.skillArr2;
            newRoleVO.selectGTGFIndex = roleVO.selectGTGFIndex;
            newRoleVO.gtArr = roleVO.gtArr;
            newRoleVO.tfid = roleVO.tfid;
            newRoleVO.roleFightVO = new RoleFightVO(roleVO);
            // Example: a summoner with hp 1000 gives a summon with (int)(300 + 0.5) = 300 max and
            // current HP.
            newRoleVO.roleFightVO.hp = (int)(newRoleVO.roleFightVO.hp * 0.3f + 0.5f);
            // hf of -50 halves every heal the summon receives, since donotHurt scales heals by (1
            // + hf/100); addSH enters the jm formula in hurt when it attacks.
            newRoleVO.roleFightVO.addSH = -50;
            newRoleVO.roleFightVO.hf = -50;
            newRoleVO.roleFightVO.nowHp = newRoleVO.roleFightVO.hp;
            newRoleVO.roleFightVO.showHp = newRoleVO.roleFightVO.hp;
            newRoleVO.roleFightVO.isZH = true;
            newRoleVO.roleFightVO.zhTurnNum = 3;

            // The fight objects are set up and given initType before the summon is placed, while
            // startHandler runs only after it is in roleList and its side list.
            newRoleVO.initNewGT();
            newRoleVO.initNewTF();
            newRoleVO.initNewFB();
            newRoleVO.roleFightVO.iGTFight.initType();
            newRoleVO.roleFightVO.iTFFight.initType();
            newRoleVO.roleFightVO.iFBFight.initType();
            newRoleVO.roleFightVO.POS = pos;
            newRoleVO.roleFightVO.CHZ = new int[] { 0, 0, 0, 0 };
            // CHZ is indexed within the opposing side, so an enemy POS subtracts 4.
            newRoleVO.roleFightVO.CHZ[pos < 4 ? pos : pos - 4] = 1;

            newRoleVO.roleFightVO.hpFor3Miao = newRoleVO.roleFightVO.hp;
            newRoleVO.roleFightVO.hpFor8Miao = newRoleVO.roleFightVO.hp;

            newRoleVO.roleFightVO.hpFor5Miao = newRoleVO.roleFightVO.hp;
            newRoleVO.roleFightVO.hpFor2Miao = newRoleVO.roleFightVO.hp;
            // Writing the slot replaces a dead or empty occupant in roleList and in the side list
            // at the side-relative index.
            roleList[pos] = newRoleVO;
            if (pos < 4)
            {
                myList[pos] = newRoleVO;
            }
            else
            {
                enemyList[pos - 4] = newRoleVO;
            }

            newRoleVO.roleFightVO.iGTFight.startHandler();
            newRoleVO.roleFightVO.iTFFight.startHandler();
            newRoleVO.roleFightVO.iFBFight.startHandler();

            // The gauge gets the plain 0.45 + 200/speed length and starts empty.
            newRoleVO.roleFightVO.allCDTime = 0.45f + 200 / newRoleVO.roleFightVO.speed;
            newRoleVO.roleFightVO.nowCDTime = 0;
            newRoleVO.roleFightVO.showCDTime = 0;

            return newRoleVO;
        }

        /// <summary>
        /// Builds one whole turn for a fighter whose gauge is full: skill choice, targets, strikes,
        /// bounce hits, co-op strikes by teammates and counterattacks. It returns null when no
        /// target exists, a record holding only the summon when a summon happens, and otherwise a
        /// FightTurnDataVO with one attRoleDataVOs entry per strike and co-op strikes in
        /// cooRoleDataVOs. HP, buffs, debuffs and gauges change as it goes, so the record describes
        /// effects already applied.
        /// </summary>
        private FightTurnDataVO getFightTurnData(RoleVO attRoleVO)
        {
            FightTurnDataVO fightTurnDataVO = new FightTurnDataVO();
            fightTurnDataVO.attRoleDataVOs = new List<AttRoleDataVO>();
            fightTurnDataVO.cooRoleDataVOs = new List<AttRoleDataVO>();
            tempFightTurnDataVO = fightTurnDataVO;
            skill skillVO = useGF(attRoleVO);
            bool isGjFd = false;
            // isGjFd comes from the fighter's flag, or from a coin flip when sjgj or gtsjgj is
            // active.
            if (attRoleVO.roleFightVO.isGjFd)
            {
                isGjFd = true;
            }
            if (attRoleVO.roleFightVO.sjgj > 0 || attRoleVO.roleFightVO.gtsjgj)
            {
                int rndNum = UnityEngine.Random.Range(0, 2);
                if (rndNum == 0)
                {
                    isGjFd = true;
                }
            }
            // No target: the end check runs at once; if the battle goes on, the skill rotation
            // steps back one slot so the same slot comes up again, and isRun resumes the loop. The
            // gauge is left full, so runJLT re-queues the fighter. Example: useSkillIndex 0 steps
            // back to 3.
            List<RoleVO> tragetList = attTraget(attRoleVO, skillVO, isGjFd);
            if (tragetList == null || tragetList.Count == 0)
            {
                fightingOver();
                if (!isOver)
                {
                    attRoleVO.roleFightVO.useSkillIndex--;
                    if (attRoleVO.roleFightVO.useSkillIndex < 0)
                    {
                        attRoleVO.roleFightVO.useSkillIndex = 3;
                    }
                    isRun = true;
                }
                return null;
            }
            // The strike count is settled before the gauge is reset, and getLJNum may clear
            // addAtNum.
            int num = getLJNum(attRoleVO, skillVO);

            // The gauge empties now, and its new length adds the skill's cd, so a skill turn
            // delays the next one. Example: speed 100 and cd 1.5 give 3.95.
            attRoleVO.roleFightVO.nowCDTime = 0;
            attRoleVO.roleFightVO.showCDTime = 0;

            float attTime = 0;

            if (skillVO != null)
            {
                attTime = skillVO.cd;
            }
            attRoleVO.roleFightVO.iGTFight.jlOverHandler();
            attRoleVO.roleFightVO.iTFFight.jlOverHandler();
            attRoleVO.roleFightVO.iFBFight.jlOverHandler();
            attRoleVO.roleFightVO.allCDTime = 0.45f + 200 / attRoleVO.roleFightVO.speed + attTime;

            // Summons count down zhTurnNum once per turn they take.
            if (attRoleVO.roleFightVO.isZH)
            {
                attRoleVO.roleFightVO.zhTurnNum--;
            }

            // Summoning is refused for a fighter that is itself a summon or when its side has no
            // empty or dead slot; the turn then becomes a single basic attack on the targets
            // already chosen.
            if (skillVO != null && skillVO.useType == 8)
            {
                if (attRoleVO.roleFightVO.isZH)
                {
                    skillVO = null;
                    num = 1;
                }
                else
                {
                    int index = getNullPos(attRoleVO);
                    if (index == -1)
                    {
                        skillVO = null;
                        num = 1;
                    }
                    else
                    {
                        AttRoleDataVO attRoleDataVO = new AttRoleDataVO();
                        nowAttRoleDataVO = attRoleDataVO;
                        attRoleDataVO.isRoleAtt = true;
                        attRoleDataVO.isGjFd = isGjFd;
                        attRoleDataVO.roleVO = attRoleVO;
                        attRoleDataVO.skillVO = skillVO;
                        // getNullPos gives a side-relative index, so enemies add 4 to reach their
                        // POS.
                        attRoleDataVO.creatRoleVO = creatRoleFS(attRoleVO, attRoleVO.roleFightVO.POS < 4 ? index : index + 4);
                        attRoleDataVO.defRoleDataVOList = new List<DefRoleDataVO>();
                        fightTurnDataVO.attRoleDataVOs.Add(attRoleDataVO);

                        // A summon turn returns at once with no strikes, so no damage, counters or
                        // co-op strikes follow.
                        return fightTurnDataVO;
                    }
                }
            }

            // Each strike repeats the whole sequence; the loop stops early once the primary target
            // or the attacker has died, even if other listed targets live.
            for (int i = 0; i < num; i++)
            {
                if (tragetList == null || tragetList.Count < 1 || tragetList[0] == null || tragetList[0].roleFightVO.nowHp <= 0 || attRoleVO.roleFightVO.nowHp <= 0)
                {
                    break;
                }

                // atNum counts every strike this fighter makes.
                attRoleVO.roleFightVO.atNum++;
                AttRoleDataVO attRoleDataVO = new AttRoleDataVO();
                nowAttRoleDataVO = attRoleDataVO;
                attRoleDataVO.isRoleAtt = true;
                attRoleDataVO.isGjFd = isGjFd;
                attRoleDataVO.roleVO = attRoleVO;
                attRoleDataVO.skillVO = skillVO;

                // ljHandler fires on the second strike only, once per turn however many strikes
                // follow.
                if (i == 1)
                {
                    attRoleVO.roleFightVO.iGTFight.ljHandler(attRoleDataVO);
                    attRoleVO.roleFightVO.iTFFight.ljHandler(attRoleDataVO);
                    attRoleVO.roleFightVO.iFBFight.ljHandler(attRoleDataVO);
                }

                attRoleVO.roleFightVO.iGTFight.attHandler(attRoleDataVO);
                attRoleVO.roleFightVO.iTFFight.attHandler(attRoleDataVO);
                attRoleVO.roleFightVO.iFBFight.attHandler(attRoleDataVO);

                //攻击前给自己加BUFF,
                if (skillVO != null)
                {
                    // Self-buffs roll again on every strike; hurtType 1, 2, 3 and 6 give them to
                    // the caster, which is both receiver and source.
                    if (skillVO.hurtType == 1 || skillVO.hurtType == 2 || skillVO.hurtType == 3 || skillVO.hurtType == 6)
                    {
                        attRoleDataVO.bufList = getSkillBuf(attRoleVO, skillVO, attRoleVO);
                    }

                    // xhsm costs a percentage of current HP per strike, skipped at 1 HP or less or
                    // with shmy. Example: 800 HP and xhsm 10 cost 80. A negative subHP result
                    // means the cost was turned into healing, so it is reported as
                    // FIGHT_BUF_ADDHP.
                    if (skillVO.xhsm > 0 && attRoleVO.roleFightVO.nowHp > 1 && !attRoleVO.roleFightVO.shmy)
                    {
                        int subHpNum = (int)(attRoleVO.roleFightVO.nowHp * skillVO.xhsm / 100f);
                        int sjSubHp = subHP(attRoleVO, subHpNum, null);
                        if (sjSubHp < 0)
                        {
                            AddHpDataVO addHpDataVO = new AddHpDataVO();
                            addHpDataVO.roleVO = attRoleVO;
                            addHpDataVO.addNum = subHpNum;
                            dispatchEvent(GlobalEvent.FIGHT_BUF_ADDHP, addHpDataVO);
                        }
                        else
                        {
                            SubHpDataVO subHpDataVO = new SubHpDataVO();
                            subHpDataVO.roleVO = attRoleVO;
                            subHpDataVO.subNum = subHpNum;
                            // The reported amount is at least 1 even when the cost rounds down to
                            // 0.
                            if (subHpDataVO.subNum < 1)
                            {
                                subHpDataVO.subNum = 1;
                            }
                            subHpDataVO.sjSubNum = sjSubHp;
                            dispatchEvent(GlobalEvent.FIGHT_DEBUF_SUBHP, subHpDataVO);
                        }
                    }

                    // timeBack has its percentage chance to reset current and shown HP to the
                    // snapshot taken up to three seconds earlier, which can raise or lower HP.
                    if (skillVO.timeBack > 0 && UnityEngine.Random.Range(0, 100) < skillVO.timeBack)
                    {
                        attRoleVO.roleFightVO.nowHp = attRoleVO.roleFightVO.hpFor3Miao;
                        attRoleVO.roleFightVO.showHp = attRoleVO.roleFightVO.hpFor3Miao;
                    }
                }

                // Stats are recomputed so the buffs just added count for this strike.
                attRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();

                attRoleDataVO.defRoleDataVOList = new List<DefRoleDataVO>();
                int tragetNum = tragetList.Count;
                bool hasMz = false;
                for (int q = 0; q < tragetNum; q++)
                {
                    if (tragetList[q] != null && tragetList[q].roleFightVO.nowHp > 0)
                    {
                        // For hurtType 4 with qsNum, each target carrying debuffs gives the caster
                        // buff 1 with addgj of 10 per debuff for 8 seconds, before that target's
                        // hit is resolved. Example: a target with three debuffs gives addgj 30.
                        if (attRoleDataVO.skillVO != null && attRoleDataVO.skillVO.hurtType == 4 && attRoleDataVO.skillVO.qsNum > 0)
                        {
                            int len = tragetList[q].roleFightVO.debufList.Count;
                            if (len > 0)
                            {
                                buf Buf = configModel.creatNewBuf(1);
                                Buf.sfRoleVO = attRoleVO;
                                Buf.addgj = 10 * len;
                                Buf.time = 8;
                                attRoleDataVO.bufList.Add(Buf);
                                attRoleVO.roleFightVO.bufList.Add(Buf);
                            }
                        }

                        // attType 0 marks a turn's own strike; q, the target's place in the list,
                        // is passed as the index that donotHurt's jumpSub falloff reads.
                        DefRoleDataVO defRoleDataVO = getDefRoleDataVO(attRoleVO, tragetList[q], 0, attRoleDataVO.skillVO, q, 0, attRoleDataVO);
                        // Only the primary hits built in this loop are flagged here as open to
                        // counterattack; the extra records, mhsfRoleVO heal records and bounce
                        // hits are not.
                        defRoleDataVO.isFJ = true;
                        attRoleDataVO.defRoleDataVOList.Add(defRoleDataVO);

                        //攻击附带BUFF
                        int bufNum = defRoleDataVO.addDefRoleDataVOList.Count;
                        // Extra records produced by the hit, such as the caster's gauge gain from
                        // addjl, follow the main record.
                        for (int buf = 0; buf < bufNum; buf++)
                        {
                            attRoleDataVO.defRoleDataVOList.Add(defRoleDataVO.addDefRoleDataVOList[buf]);
                        }

                        // When an attack with mhHurtAddHp lands on the attacker's own side,
                        // mhsfRoleVO is healed by that percentage of the damage, capped at max,
                        // and a negative-hurt record shows it. Example: 200 damage and mhHurtAddHp
                        // 25 heal 50.
                        if (defRoleDataVO.hurtNum > 0 && attRoleDataVO.roleVO.roleFightVO.mhHurtAddHp > 0 && attRoleDataVO.roleVO.roleFightVO.mhsfRoleVO != null)
                        {
                            if ((defRoleDataVO.roleVO.roleFightVO.POS < 4 && attRoleDataVO.roleVO.roleFightVO.POS < 4)
                                || (defRoleDataVO.roleVO.roleFightVO.POS >= 4 && attRoleDataVO.roleVO.roleFightVO.POS >= 4))
                            {
                                DefRoleDataVO defRoleDataVO1 = new DefRoleDataVO();
                                int addHp = (int)(defRoleDataVO.hurtNum * attRoleDataVO.roleVO.roleFightVO.mhHurtAddHp / 100f + 0.5f);
                                defRoleDataVO1.hurtNum = -addHp;
                                defRoleDataVO1.sjHurtNum = -addHp;
                                defRoleDataVO1.roleVO = attRoleDataVO.roleVO.roleFightVO.mhsfRoleVO;
                                attRoleDataVO.roleVO.roleFightVO.mhsfRoleVO.roleFightVO.nowHp += addHp;
                                if (attRoleDataVO.roleVO.roleFightVO.mhsfRoleVO.roleFightVO.nowHp > attRoleDataVO.roleVO.roleFightVO.mhsfRoleVO.roleFightVO.hp)
                                {
                                    attRoleDataVO.roleVO.roleFightVO.mhsfRoleVO.roleFightVO.nowHp = attRoleDataVO.roleVO.roleFightVO.mhsfRoleVO.roleFightVO.hp;
                                }
                                attRoleDataVO.defRoleDataVOList.Add(defRoleDataVO1);
                            }
                        }

                        // hasMz remembers that at least one target took damage this strike, for
                        // hasMZHandler below.
                        if (defRoleDataVO.hurtNum > 0)
                        {
                            hasMz = true;
                        }

                        //随机给目标BUFF
                        if (tragetList[q].roleFightVO.sjDebuf > 0)
                        {
                            //攻击类型，在或者副卡才可以
                            if (skillVO == null || (skillVO != null && (skillVO.hurtType == 1 || skillVO.hurtType == 2 || skillVO.hurtType == 6)))
                            {
                                // A target with sjDebuf sends that debuff onto the attacker with
                                // the target as source; it comes straight from configModel, so
                                // creatDebuf's immunities and resist roll do not apply.
                                debuf Debuf = configModel.creatNewDebuf(tragetList[q].roleFightVO.sjDebuf);
                                Debuf.sfRoleVO = tragetList[q];
                                attRoleDataVO.debufList.Add(Debuf);
                                attRoleVO.roleFightVO.debufList.Add(Debuf);

                                //攻击类型发生BUFF
                                attRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();
                            }
                        }

                        //打爆BUFF
                        if (defRoleDataVO.isBJ)
                        {
                            attRoleDataVO.isBJ = true;
                            // A crit with a skill bjBuf gives the caster that buff; a negative
                            // addhd is replaced by this hit's damage, making a shield equal to the
                            // damage dealt, while a positive addhd stays as configured.
                            if (skillVO != null && skillVO.bjBuf > 0)
                            {
                                buf Buf = configModel.creatNewBuf(skillVO.bjBuf);
                                Buf.sfRoleVO = attRoleVO;
                                if (Buf.addhd != 0 && Buf.addhd < 0)
                                {
                                    Buf.addhd = defRoleDataVO.hurtNum;
                                }
                                attRoleDataVO.bufList.Add(Buf);
                                attRoleVO.roleFightVO.bufList.Add(Buf);

                                //攻击类型发生BUFF
                                attRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();
                            }
                        }
                    }
                }

                // hasMZHandler runs once per strike, not once per target.
                if (hasMz)
                {
                    attRoleVO.roleFightVO.iGTFight.hasMZHandler(attRoleDataVO);
                    attRoleVO.roleFightVO.iTFFight.hasMZHandler(attRoleDataVO);
                    attRoleVO.roleFightVO.iFBFight.hasMZHandler(attRoleDataVO);
                }

                // Bounce skills (useType 6) add jumpNum extra hits on random living, non-isFz
                // opponents, or own-side fighters under isGjFd, never the attacker; each jump
                // picks anew, so repeats happen, and a fighter already among this strike's records
                // takes cfdj percent less. Example: cfdj 30 makes a repeat hit deal 70%.
                if (skillVO != null && skillVO.useType == 6)
                {
                    int jumpNum = skillVO.jumpNum;

                    List<RoleVO> tragetList2;
                    if (isGjFd)
                    {
                        if (attRoleVO.roleFightVO.POS < 4)
                        {
                            tragetList2 = myList;
                        }
                        else
                        {
                            tragetList2 = enemyList;
                        }
                    }
                    else
                    {
                        if (attRoleVO.roleFightVO.POS < 4)
                        {
                            tragetList2 = enemyList;
                        }
                        else
                        {
                            tragetList2 = myList;
                        }
                    }

                    for (int j = 0; j < jumpNum; j++)
                    {
                        List<RoleVO> tragetListDT = getDonotDeathRoleVOButNotMy(tragetList2, attRoleVO);
                        tragetNum = tragetListDT.Count;
                        if (tragetNum == 0)
                        {
                            break;
                        }
                        int tragetIndex = UnityEngine.Random.Range(0, tragetNum);

                        float qfpc = 0;
                        int len = attRoleDataVO.defRoleDataVOList.Count;
                        for (int k = 0; k < len; k++)
                        {
                            if (attRoleDataVO.defRoleDataVOList[k].roleVO == tragetListDT[tragetIndex])
                            {
                                qfpc = skillVO.cfdj / 100f;
                                break;
                            }
                        }

                        // j is passed as the index, so donotHurt's jumpSub falloff grows with each
                        // bounce.
                        DefRoleDataVO defRoleDataVO = getDefRoleDataVO(attRoleVO, tragetListDT[tragetIndex], 0, attRoleDataVO.skillVO, j, qfpc, attRoleDataVO);
                        attRoleDataVO.defRoleDataVOList.Add(defRoleDataVO);
                        if (defRoleDataVO.hurtNum > 0 && attRoleDataVO.roleVO.roleFightVO.mhHurtAddHp > 0 && attRoleDataVO.roleVO.roleFightVO.mhsfRoleVO != null)
                        {
                            if ((defRoleDataVO.roleVO.roleFightVO.POS < 4 && attRoleDataVO.roleVO.roleFightVO.POS < 4)
                                || (defRoleDataVO.roleVO.roleFightVO.POS >= 4 && attRoleDataVO.roleVO.roleFightVO.POS >= 4))
                            {
                                DefRoleDataVO defRoleDataVO1 = new DefRoleDataVO();
                                int addHp = (int)(defRoleDataVO.hurtNum * attRoleDataVO.roleVO.roleFightVO.mhHurtAddHp / 100f + 0.5f);
                                defRoleDataVO1.hurtNum = -addHp;
                                defRoleDataVO1.sjHurtNum = -addHp;
                                defRoleDataVO1.roleVO = attRoleDataVO.roleVO.roleFightVO.mhsfRoleVO;
                                attRoleDataVO.roleVO.roleFightVO.mhsfRoleVO.roleFightVO.nowHp += addHp;
                                if (attRoleDataVO.roleVO.roleFightVO.mhsfRoleVO.roleFightVO.nowHp > attRoleDataVO.roleVO.roleFightVO.mhsfRoleVO.roleFightVO.hp)
                                {
                                    attRoleDataVO.roleVO.roleFightVO.mhsfRoleVO.roleFightVO.nowHp = attRoleDataVO.roleVO.roleFightVO.mhsfRoleVO.roleFightVO.hp;
                                }
                                attRoleDataVO.defRoleDataVOList.Add(defRoleDataVO1);
                            }
                        }
                        // With three or more godSeeds, a damaging bounce pushes every seed debuff
                        // onto the bounced target and then resets the seeds, so only the first
                        // bounce of the strike carries them.
                        if (attRoleVO.roleFightVO.godSeedsNum >= 3)
                        {
                            //攻击类型，在或者副卡才可以
                            if (skillVO == null || (skillVO != null && (skillVO.hurtType == 1 || skillVO.hurtType == 2 || skillVO.hurtType == 6)))
                            {
                                int len3 = attRoleVO.roleFightVO.godSeeds.debufList.Count;
                                for (int q3 = 0; q3 < len3; q3++)
                                {
                                    defRoleDataVO.debufList.Add(attRoleVO.roleFightVO.godSeeds.debufList[q3]);
                                    defRoleDataVO.roleVO.roleFightVO.debufList.Add(attRoleVO.roleFightVO.godSeeds.debufList[q3]);
                                    defRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();
                                }
                                attRoleVO.roleFightVO.godSeeds = new GodSeed();
                                attRoleVO.roleFightVO.godSeedsNum = 0;
                            }
                        }
                    }
                }

                // The strike record is stored before counters are worked out; counters attach to
                // its defender records.
                fightTurnDataVO.attRoleDataVOs.Add(attRoleDataVO);
                // Co-op strikes and counters follow only basic attacks and damaging skills that
                // are not bounces, only when isGjFd is off, and not when isQTToDT has turned a
                // group skill into a double hit.
                if (skillVO == null || (skillVO != null && skillVO.useType != 6 && (skillVO.hurtType == 1 || skillVO.hurtType == 2 || skillVO.hurtType == 6)))
                {
                    if (!isGjFd)
                    {
                        if (!attRoleVO.roleFightVO.isQTToDT || skillVO == null || skillVO.useType != 2)
                        {
                            //反击
                            if (i == 0)
                            {
                                // Co-op strikes are rolled on the first strike only, while the
                                // primary target lives. Each living teammate other than the
                                // attacker that is not stopped or isFz and has no isGjFd, sjgj or
                                // gtsjgj joins on its coo percent chance, isFirendBJCoo forcing it
                                // unless fygt; all of them hit the primary. Example: coo 25 joins
                                // on rolls 0–24.
                                List<RoleVO> tragetList2;
                                if (attRoleVO.roleFightVO.POS < 4)
                                {
                                    tragetList2 = myList;
                                }
                                else
                                {
                                    tragetList2 = enemyList;
                                }
                                //协同攻击
                                int len = tragetList2.Count;
                                for (int c = 0; c < len; c++)
                                {
                                    if (tragetList2[c] != null && tragetList2[c] != attRoleVO && tragetList2[c].roleFightVO.nowHp > 0
                                        && tragetList[0].roleFightVO.nowHp > 0 && !tragetList2[c].roleFightVO.isStop && !tragetList2[c].roleFightVO.isFz
                                        && !tragetList2[c].roleFightVO.isGjFd && tragetList2[c].roleFightVO.sjgj == 0 && !tragetList2[c].roleFightVO.gtsjgj)
                                    {
                                        int rndNum = UnityEngine.Random.Range(0, 100);
                                        if (tragetList2[c].roleFightVO.isFirendBJCoo && !tragetList2[c].roleFightVO.fygt)
                                        {
                                            rndNum = -1;
                                        }

                                        if (rndNum < tragetList2[c].roleFightVO.coo)
                                        {
                                            // Each co-op strike is a basic attack with attType 2
                                            // built by getXTAttRoleDataVO.
                                            AttRoleDataVO attRoleDataVO1 = getXTAttRoleDataVO(tragetList2[c], tragetList[0]);
                                            fightTurnDataVO.cooRoleDataVOs.Add(attRoleDataVO1);
                                        }
                                    }
                                }
                            }

                            // Counters: each flagged record whose attacker and defender are alive,
                            // with a defender that is not stopped, not isFz and has no isGjFd,
                            // sjgj or gtsjgj, gets a fresh list of counter rounds.
                            tragetNum = attRoleDataVO.defRoleDataVOList.Count;
                            for (int t = 0; t < tragetNum; t++)
                            {
                                List<List<DefRoleDataVO>> defRoleDataVOLists = new List<List<DefRoleDataVO>>();
                                attRoleDataVO.defRoleDataVOList[t].defRoleDataVOList = new List<List<DefRoleDataVO>>();
                                if (attRoleDataVO.defRoleDataVOList[t].isFJ
                                    && attRoleDataVO.roleVO.roleFightVO.nowHp > 0 && attRoleDataVO.defRoleDataVOList[t].roleVO.roleFightVO.nowHp > 0
                                    && !attRoleDataVO.defRoleDataVOList[t].roleVO.roleFightVO.isStop && !attRoleDataVO.defRoleDataVOList[t].roleVO.roleFightVO.isFz
                                    && !attRoleDataVO.defRoleDataVOList[t].roleVO.roleFightVO.isGjFd && attRoleDataVO.defRoleDataVOList[t].roleVO.roleFightVO.sjgj == 0
                                    && !attRoleDataVO.defRoleDataVOList[t].roleVO.roleFightVO.gtsjgj)
                                {
                                    // fjAll makes one sweeping basic counter against the attacker
                                    // and every other living fighter of the attacker's side, and
                                    // is then spent.
                                    if (attRoleDataVO.defRoleDataVOList[t].roleVO.roleFightVO.fjAll)
                                    {
                                        List<DefRoleDataVO> fjList = new List<DefRoleDataVO>();
                                        DefRoleDataVO defRoleDataVO = getDefRoleDataVO(attRoleDataVO.defRoleDataVOList[t].roleVO, attRoleVO, 1);
                                        fjList.Add(defRoleDataVO);
                                        List<RoleVO> tragetList2;
                                        if (attRoleDataVO.defRoleDataVOList[t].roleVO.roleFightVO.POS < 4)
                                        {
                                            tragetList2 = enemyList;
                                        }
                                        else
                                        {
                                            tragetList2 = myList;
                                        }
                                        int tragetNum2 = tragetList2.Count;
                                        for (int ft = 0; ft < tragetNum2; ft++)//遍历攻我方或者敌方
                                        {
                                            if (tragetList2[ft] != null && tragetList2[ft].roleFightVO.nowHp > 0 && tragetList2[ft] != attRoleVO)
                                            {
                                                DefRoleDataVO defRoleDataVO1 = getDefRoleDataVO(attRoleDataVO.defRoleDataVOList[t].roleVO, tragetList2[ft], 1);
                                                fjList.Add(defRoleDataVO1);
                                            }
                                        }
                                        attRoleDataVO.defRoleDataVOList[t].defRoleDataVOList.Add(fjList);
                                        attRoleDataVO.defRoleDataVOList[t].roleVO.roleFightVO.fjAll = false;
                                    }
                                    else
                                    {
                                        // xtgflj gives a skill counter: on its percentage roll
                                        // dzHandler fires and xtgfljNum rounds follow, each
                                        // hitting the attacker with the same skill, plus all
                                        // others of that side for a group skill or bounces among
                                        // its living fighters for a bounce skill. With xtgfljNum 0
                                        // isXTGF stays false and ordinary counters still apply.
                                        bool isXTGF = false;
                                        //协同攻防
                                        if (attRoleDataVO.defRoleDataVOList[t].roleVO.roleFightVO.xtgflj > 0 && skillVO != null)
                                        {
                                            //随机数小于攻方增加的概率 
                                            if (UnityEngine.Random.Range(0, 100) < attRoleDataVO.defRoleDataVOList[t].roleVO.roleFightVO.xtgflj)
                                            {
                                                attRoleDataVO.defRoleDataVOList[t].roleVO.roleFightVO.iGTFight.dzHandler();
                                                attRoleDataVO.defRoleDataVOList[t].roleVO.roleFightVO.iFBFight.dzHandler();
                                                attRoleDataVO.defRoleDataVOList[t].roleVO.roleFightVO.iTFFight.dzHandler();
                                                //功防数量
                                                for (int x = 0; x < attRoleDataVO.defRoleDataVOList[t].roleVO.roleFightVO.xtgfljNum; x++)
                                                {
                                                    isXTGF = true;
                                                    List<DefRoleDataVO> fjList = new List<DefRoleDataVO>();
                                                    attRoleDataVO.defRoleDataVOList[t].isXTGFFJ = true;
                                                    // Each round's list starts with the attacker as
                                                    // target, and skillVO is passed so the counter
                                                    // resolves as that skill.
                                                    DefRoleDataVO defRoleDataVO = getDefRoleDataVO(attRoleDataVO.defRoleDataVOList[t].roleVO, attRoleVO, 1, skillVO);
                                                    fjList.Add(defRoleDataVO);
                                                    List<RoleVO> tragetList3;
                                                    if (attRoleDataVO.defRoleDataVOList[t].roleVO.roleFightVO.POS < 4)
                                                    {
                                                        tragetList3 = enemyList;
                                                    }
                                                    else
                                                    {
                                                        tragetList3 = myList;
                                                    }
                                                    int tragetNum2 = tragetList3.Count;
                                                    if (skillVO.useType == 2)
                                                    {
                                                        for (int ft = 0; ft < tragetNum2; ft++)//遍历攻我方或者敌方
                                                        {
                                                            if (tragetList3[ft] != null && tragetList3[ft].roleFightVO.nowHp > 0 && tragetList3[ft] != attRoleVO)
                                                            {
                                                                DefRoleDataVO defRoleDataVO1 = getDefRoleDataVO(attRoleDataVO.defRoleDataVOList[t].roleVO, tragetList3[ft], 1, skillVO);
                                                                fjList.Add(defRoleDataVO1);
                                                            }
                                                        }
                                                    }
                                                    else if (skillVO.useType == 6)
                                                    {
                                                        int jumpNum = skillVO.jumpNum;
                                                        for (int jumpIndex = 0; jumpIndex < jumpNum; jumpIndex++)
                                                        {
                                                            // These bounce picks use getDonotDeathRoleVO, so the
                                                            // original attacker can be chosen again, with the
                                                            // cfdj cut on a repeat.
                                                            List<RoleVO> tragetListDT = getDonotDeathRoleVO(tragetList3);
                                                            tragetNum2 = tragetListDT.Count;
                                                            if (tragetNum2 == 0)
                                                            {
                                                                break;
                                                            }
                                                            int tragetIndex = UnityEngine.Random.Range(0, tragetNum2);

                                                            float qfpc = 0;
                                                            int len = fjList.Count;
                                                            for (int k = 0; k < len; k++)
                                                            {
                                                                if (fjList[k].roleVO == tragetListDT[tragetIndex])
                                                                {
                                                                    qfpc = skillVO.cfdj / 100f;
                                                                    break;
                                                                }
                                                            }

                                                            DefRoleDataVO defRoleDataVO2 = getDefRoleDataVO(attRoleDataVO.defRoleDataVOList[t].roleVO, tragetListDT[tragetIndex], 1, skillVO, jumpIndex, qfpc);
                                                            fjList.Add(defRoleDataVO2);
                                                        }
                                                    }

                                                    attRoleDataVO.defRoleDataVOList[t].defRoleDataVOList.Add(fjList);
                                                }
                                            }
                                        }
                                        // Ordinary counters: getFJNum decides how many single
                                        // basic counters hit the attacker, each as its own round.
                                        if (!isXTGF)
                                        {
                                            int num1 = getFJNum(attRoleDataVO.defRoleDataVOList[t].roleVO, skillVO);
                                            for (int fjIndex = 0; fjIndex < num1; fjIndex++)
                                            {
                                                List<DefRoleDataVO> fjList = new List<DefRoleDataVO>();
                                                DefRoleDataVO defRoleDataVO = getDefRoleDataVO(attRoleDataVO.defRoleDataVOList[t].roleVO, attRoleVO, 1);
                                                fjList.Add(defRoleDataVO);
                                                attRoleDataVO.defRoleDataVOList[t].defRoleDataVOList.Add(fjList);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // atOverHandler closes each strike after its counters and co-op strikes are built.
                attRoleVO.roleFightVO.iGTFight.atOverHandler();
                attRoleVO.roleFightVO.iTFFight.atOverHandler();
                attRoleVO.roleFightVO.iFBFight.atOverHandler();
            }

            return fightTurnDataVO;
        }

        /// <summary>
        /// Builds one co-op strike: attRoleVO, a teammate of the turn's attacker, makes a basic
        /// attack with attType 2 on defRoleVO. Extra records from the hit follow the main one and a
        /// crit marks the whole strike; co-op strikes skip the defHandler call in getDefRoleDataVO
        /// and open no counters.
        /// </summary>
        private AttRoleDataVO getXTAttRoleDataVO(RoleVO attRoleVO, RoleVO defRoleVO)
        {
            AttRoleDataVO atRoleDataVO = new AttRoleDataVO();//第一个ATTROLE 用自己的role和ID，第二个ATTROLE 用攻击者的ID
            atRoleDataVO.isRoleAtt = true;
            atRoleDataVO.roleVO = attRoleVO;
            atRoleDataVO.skillVO = null;
            atRoleDataVO.defRoleDataVOList = new List<DefRoleDataVO>();

            DefRoleDataVO defRoleDataVO = getDefRoleDataVO(attRoleVO, defRoleVO, 2, null, 0, 0, atRoleDataVO);
            atRoleDataVO.defRoleDataVOList.Add(defRoleDataVO);

            //攻击附带BUFF
            int bufNum = defRoleDataVO.addDefRoleDataVOList.Count;
            for (int buf = 0; buf < bufNum; buf++)
            {
                atRoleDataVO.defRoleDataVOList.Add(defRoleDataVO.addDefRoleDataVOList[buf]);
            }

            if (defRoleDataVO.isBJ)
            {
                atRoleDataVO.isBJ = true;
            }
            return atRoleDataVO;
        }

        /// <summary>
        /// Resolves one hit or heal from attRoleVO on defRoleVO, applies it to HP, buffs, debuffs
        /// and gauges, and returns the record. attType is 0 for a turn's own strikes, 1 for
        /// counters and 2 for co-op strikes; index feeds heal falloff and subHurt is a fractional
        /// damage cut for repeat bounces. Fight-object calls that need the strike record are
        /// skipped when attRoleDataVO is null, as it is for counters.
        /// </summary>
        private DefRoleDataVO getDefRoleDataVO(RoleVO attRoleVO, RoleVO defRoleVO, int attType = 0, skill skillVO = null, int index = 0, float subHurt = 0, AttRoleDataVO attRoleDataVO = null)
        {
            DefRoleDataVO defRoleDataVO = new DefRoleDataVO();
            defRoleDataVO.roleVO = defRoleVO;
            defRoleDataVO.attRoleVO = attRoleVO;
            defRoleDataVO.skillVO = skillVO;

            // A defender under isGjFd loses every isGjFd debuff when a basic attack or
            // single-target skill reaches it.
            if (defRoleDataVO.roleVO.roleFightVO.isGjFd)
            {
                if (skillVO == null || (skillVO != null && skillVO.useType == 1))
                {
                    removeMHDebuf(defRoleDataVO.roleVO);
                }
            }

            if (skillVO != null)
            {
                //伤害为零
                if (skillVO.hurtType == 3 || skillVO.hurtType == 4 || skillVO.hurtType == 5)
                {
                    // hurtType 3, 4 and 5 heal instead of damaging and always return from this
                    // branch, so the damage steps below never run for them.
                    int hpNum = donotHurt(attRoleVO, defRoleVO, skillVO, index);
                    // A heal gains 6% per getFTAddData point when the side counter is 2 and the
                    // healer is not at the counter position; the counter is cleared either way.
                    if (attRoleVO.roleFightVO.POS < 4)
                    {
                        if (attRoleVO.roleFightVO.POS != FightModel.mySrzjPos)
                        {
                            if (FightModel.mySrzj == 2)
                            {
                                hpNum = (int)(hpNum * (1 + 0.06f * attRoleVO.getFTAddData()) + 0.5f);
                            }
                            FightModel.mySrzj = 0;
                        }
                    }
                    else
                    {
                        if (attRoleVO.roleFightVO.POS != FightModel.enemySrzjPos)
                        {
                            if (FightModel.enemySrzj == 2)
                            {
                                hpNum = (int)(hpNum * (1 + 0.06f * attRoleVO.getFTAddData()) + 0.5f);
                            }
                            FightModel.enemySrzj = 0;
                        }
                    }

                    // hfsh turns that percentage of the heal into damage to the receiver and
                    // returns without the heal handlers; a negative subHP result means that damage
                    // was turned back into healing. Example: heal 400 with hfsh 50 deals 200.
                    if (defRoleDataVO.roleVO.roleFightVO.hfsh > 0)
                    {
                        int hfsh = (int)(hpNum * defRoleDataVO.roleVO.roleFightVO.hfsh / 100f);
                        int sjHurtNum = subHP(defRoleVO, hfsh, null);
                        if (sjHurtNum < 0)
                        {
                            defRoleDataVO.hurtNum = sjHurtNum;
                            defRoleDataVO.sjHurtNum = sjHurtNum;
                            return jlzDefRoleDataVO(attRoleVO, defRoleVO, attType, skillVO, defRoleDataVO);
                        }
                        else
                        {
                            defRoleDataVO.hurtNum = hfsh;
                            defRoleDataVO.sjHurtNum = sjHurtNum;
                            return jlzDefRoleDataVO(attRoleVO, defRoleVO, attType, skillVO, defRoleDataVO);
                        }
                    }

                    // The heal passes through the receiver's and the healer's fight objects, then
                    // every living fighter of the receiver's opposing side, each returning the
                    // amount the next one receives.
                    if (attRoleDataVO != null)
                    {
                        hpNum = defRoleVO.roleFightVO.iGTFight.defAddHpHandler(attRoleDataVO, defRoleDataVO, hpNum);
                        hpNum = defRoleVO.roleFightVO.iTFFight.defAddHpHandler(attRoleDataVO, defRoleDataVO, hpNum);
                        hpNum = defRoleVO.roleFightVO.iFBFight.defAddHpHandler(attRoleDataVO, defRoleDataVO, hpNum);

                        hpNum = defRoleVO.roleFightVO.iFBFight.tyFBDefAddHpHandler(attRoleDataVO, defRoleDataVO, hpNum);
                        hpNum = attRoleVO.roleFightVO.iGTFight.atAddHpHandler(attRoleDataVO, defRoleDataVO, hpNum);
                        hpNum = attRoleVO.roleFightVO.iTFFight.atAddHpHandler(attRoleDataVO, defRoleDataVO, hpNum);
                        hpNum = attRoleVO.roleFightVO.iFBFight.atAddHpHandler(attRoleDataVO, defRoleDataVO, hpNum);
                        List<RoleVO> tragetList;
                        if (defRoleVO.roleFightVO.POS < 4)
                        {
                            tragetList = enemyList;
                        }
                        else
                        {
                            tragetList = myList;
                        }
                        int len = tragetList.Count;
                        for (int i = 0; i < len; i++)
                        {
                            if (tragetList[i] != null && tragetList[i].roleFightVO.nowHp > 0)
                            {
                                hpNum = tragetList[i].roleFightVO.iFBFight.direnAddHpHandler(attRoleDataVO, defRoleDataVO, hpNum);
                            }
                        }
                    }

                    // Heals are recorded as negative hurt and capped at max HP.
                    defRoleDataVO.hurtNum = -hpNum;
                    defRoleDataVO.sjHurtNum = -hpNum;
                    defRoleVO.roleFightVO.nowHp += hpNum;
                    if (defRoleVO.roleFightVO.nowHp > defRoleVO.roleFightVO.hp)
                    {
                        defRoleVO.roleFightVO.nowHp = defRoleVO.roleFightVO.hp;
                    }
                    return jlzDefRoleDataVO(attRoleVO, defRoleVO, attType, skillVO, defRoleDataVO);
                }
            }


            // fmsl replaces normal damage with the receiver's debuff count × (30 × skillLv + 3 ×
            // attacker lv) and clears those debuffs; it skips hurt, so it cannot miss or crit.
            // Example: 2 debuffs, skillLv 5 and lv 20 give 2 × 210 = 420; no debuffs give 0.
            HurtVO hurtVO = new HurtVO();
            if (skillVO != null && skillVO.fmsl > 0)
            {
                int num = defRoleVO.roleFightVO.debufList.Count;
                hurtVO.hurtNum = num * (30 * skillVO.skillLv + 3 * attRoleVO.lv);
                defRoleVO.roleFightVO.debufList = new List<debuf>();
            }
            else
            {
                hurtVO = hurt(attRoleVO, defRoleVO, skillVO, attType);

                // subHurt cuts repeat bounce hits. Example: subHurt 0.3 on 200 gives 140.
                hurtVO.hurtNum = (int)((1 - subHurt) * hurtVO.hurtNum + 0.5f);

                if (skillVO != null)
                {
                    // hpAndHurt multiplies by 1 + 2 × the missing share of max HP. Example: a
                    // target at half HP takes double.
                    if (skillVO.hpAndHurt > 0)
                    {
                        int lostHp = defRoleVO.roleFightVO.hp - defRoleVO.roleFightVO.nowHp;
                        float hurtBili = 1f + (float)lostHp / (float)defRoleVO.roleFightVO.hp * 2f;
                        hurtVO.hurtNum = (int)(hurtVO.hurtNum * hurtBili);
                    }

                    // ewsh adds 8% of the receiver's current HP on a 30% roll.
                    if (skillVO.ewsh > 0 && UnityEngine.Random.Range(0, 100) < 30)
                    {
                        int ewHurt = (int)(defRoleVO.roleFightVO.nowHp * 0.08f);
                        hurtVO.hurtNum += ewHurt;
                    }
                }
            }

            // sjgj raises all damage from this attacker by its percentage, fmsl damage included.
            if (attRoleVO.roleFightVO.sjgj > 0)
            {
                hurtVO.hurtNum = (int)(hurtVO.hurtNum * (1f + attRoleVO.roleFightVO.sjgj / 100f));
            }

            // Use types 3, 4, 5 and 7 roll the skill's buffs onto the receiver; other skills roll
            // debuffs only when damage is above zero and the receiver has no isBT.
            if (skillVO != null)
            {
                if (skillVO.useType == 3 || skillVO.useType == 4 || skillVO.useType == 5 || skillVO.useType == 7)//加BUFF的
                {
                    defRoleDataVO.bufList = getSkillBuf(defRoleVO, skillVO, attRoleVO);
                }
                else if (hurtVO.hurtNum > 0 && !defRoleVO.roleFightVO.isBT)
                {
                    defRoleDataVO.debufList = getSkillDeBuf(defRoleVO, skillVO, attRoleVO);
                }
            }

            if (skillVO != null)
            {
                if (skillVO.hurtType == 4)
                {
                    defRoleVO.roleFightVO.debufList = new List<debuf>();
                    if (attRoleDataVO != null)
                    {
                        defRoleVO.roleFightVO.iGTFight.qsDebufHandler(attRoleDataVO, defRoleDataVO);
                        defRoleVO.roleFightVO.iTFFight.qsDebufHandler(attRoleDataVO, defRoleDataVO);
                        defRoleVO.roleFightVO.iFBFight.qsDebufHandler(attRoleDataVO, defRoleDataVO);
                    }
                }
                else if (skillVO.hurtType == 5)
                {
                    defRoleVO.roleFightVO.bufList = new List<buf>();

                    if (attRoleDataVO != null)
                    {
                        defRoleVO.roleFightVO.iGTFight.qsBufHandler(attRoleDataVO, defRoleDataVO);
                        defRoleVO.roleFightVO.iTFFight.qsBufHandler(attRoleDataVO, defRoleDataVO);
                        defRoleVO.roleFightVO.iFBFight.qsBufHandler(attRoleDataVO, defRoleDataVO);
                    }
                }
            }

            // Stats are recomputed so new buffs and debuffs count from here on.
            defRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();

            defRoleDataVO.hurtNum = hurtVO.hurtNum;
            defRoleDataVO.isBJ = hurtVO.isBJ;

            // On a crit the receiver's fight objects get bjHandler together with hurtVO before the
            // damage is applied to HP.
            if (defRoleDataVO.isBJ && attRoleDataVO != null)
            {
                defRoleVO.roleFightVO.iGTFight.bjHandler(attRoleDataVO, defRoleDataVO, hurtVO);
                defRoleVO.roleFightVO.iTFFight.bjHandler(attRoleDataVO, defRoleDataVO, hurtVO);
                defRoleVO.roleFightVO.iFBFight.bjHandler(attRoleDataVO, defRoleDataVO, hurtVO);
            }

            // A hit across sides adds 2 to the receiver's CHZ weight for the attacker's column,
            // steering its own attacks toward whoever hit it. Example: a fighter at {0,0,1,0} hit
            // once by the enemy at POS 5 gets {0,2,1,0} and now scores enemy slot 1 highest.
            if (hurtVO.hurtNum > 0)
            {
                if ((attRoleVO.roleFightVO.POS < 4 && defRoleVO.roleFightVO.POS >= 4)
                    || (attRoleVO.roleFightVO.POS >= 4 && defRoleVO.roleFightVO.POS < 4))
                {
                    if (attRoleVO.roleFightVO.POS >= 4)
                    {
                        defRoleVO.roleFightVO.CHZ[attRoleVO.roleFightVO.POS - 4] += 2;
                    }
                    else
                    {
                        defRoleVO.roleFightVO.CHZ[attRoleVO.roleFightVO.POS] += 2;
                    }
                }

                // mzHandler tells the attacker's fight objects that damage landed.
                if (attRoleDataVO != null)
                {
                    attRoleVO.roleFightVO.iGTFight.mzHandler(attRoleDataVO, defRoleDataVO, hurtVO);
                    attRoleVO.roleFightVO.iTFFight.mzHandler(attRoleDataVO, defRoleDataVO, hurtVO);
                    attRoleVO.roleFightVO.iFBFight.mzHandler(attRoleDataVO, defRoleDataVO, hurtVO);
                }
            }

            // Zero damage counts as a miss for the receiver's sbHandler, including fmsl with no
            // debuffs.
            if (hurtVO.hurtNum == 0 && attRoleDataVO != null)
            {
                defRoleVO.roleFightVO.iGTFight.sbHandler(attRoleDataVO, defRoleDataVO);
                defRoleVO.roleFightVO.iTFFight.sbHandler(attRoleDataVO, defRoleDataVO);
                defRoleVO.roleFightVO.iFBFight.sbHandler(attRoleDataVO, defRoleDataVO);
            }

            // shmy zeroes the amount applied to HP from here on, while the record keeps the
            // hurtNum copied above.
            if (defRoleVO.roleFightVO.shmy)
            {
                hurtVO.hurtNum = 0;
            }

            //伤害发生类型的BUFF
            if (defRoleDataVO.debufList.Count > 0)
            {
                defRoleVO.roleFightVO.iGTFight.sfDebufHandler(defRoleDataVO.debufList, defRoleDataVO, hurtVO);
                defRoleVO.roleFightVO.iTFFight.sfDebufHandler(defRoleDataVO.debufList, defRoleDataVO, hurtVO);
                defRoleVO.roleFightVO.iFBFight.sfDebufHandler(defRoleDataVO.debufList, defRoleDataVO, hurtVO);
            }

            if (attRoleDataVO != null)
            {
                // defHandler runs only for a turn's own damaging strikes, not for counters or
                // co-op strikes.
                if (attType == 0 && hurtVO.hurtNum > 0)
                {
                    defRoleVO.roleFightVO.iGTFight.defHandler(attRoleDataVO, defRoleDataVO, hurtVO);
                    defRoleVO.roleFightVO.iTFFight.defHandler(attRoleDataVO, defRoleDataVO, hurtVO);
                    defRoleVO.roleFightVO.iFBFight.defHandler(attRoleDataVO, defRoleDataVO, hurtVO);

                    defRoleVO.roleFightVO.iFBFight.tyFBDefHandler(attRoleDataVO, defRoleDataVO, hurtVO);
                }
            }

            // subHP returns the HP actually lost after shields; a negative value means the damage
            // was turned into healing, so the record's sign flips.
            defRoleDataVO.sjHurtNum = subHP(defRoleVO, hurtVO.hurtNum, attRoleVO);
            if (defRoleDataVO.sjHurtNum < 0)
            {
                hurtVO.hurtNum = -hurtVO.hurtNum;
                defRoleDataVO.hurtNum = hurtVO.hurtNum;
            }
            // hurt never fills addHp itself; any positive value found there at this point heals
            // the receiver, capped at max.
            if (hurtVO.addHp > 0)
            {
                defRoleDataVO.addHpNum = hurtVO.addHp;
            }
            if (defRoleDataVO.addHpNum > 0)
            {
                defRoleVO.roleFightVO.nowHp += defRoleDataVO.addHpNum;
                if (defRoleVO.roleFightVO.nowHp > defRoleVO.roleFightVO.hp)
                {
                    defRoleVO.roleFightVO.nowHp = defRoleVO.roleFightVO.hp;
                }
            }

            // Lifesteal, reflection, self-cost and splash apply only for damage between 1 and
            // 99,999.
            if (hurtVO.hurtNum > 0 && hurtVO.hurtNum < 100000)
            {
                // A skill adds its xx on an xxgl percentage roll.
                float xxsjgl = 0;
                if (skillVO != null)
                {
                    if (UnityEngine.Random.Range(0, 100) < skillVO.xxgl)
                    {
                        xxsjgl = skillVO.xx;
                    }

                }

                if (attRoleVO.roleFightVO.xx + xxsjgl > 0)
                {
                    int hurtNum = hurtVO.hurtNum;
                    if (hurtNum < 0)
                    {
                        hurtNum = -hurtNum;
                    }
                    // Example: 300 damage with total xx 10 heals the attacker 30; any positive
                    // total heals at least 1.
                    defRoleDataVO.xxNum += (int)(hurtNum * (attRoleVO.roleFightVO.xx + xxsjgl) / 100f);
                    if (defRoleDataVO.xxNum < 1)
                    {
                        defRoleDataVO.xxNum = 1;
                    }
                    attRoleVO.roleFightVO.iGTFight.xxHandler(defRoleDataVO.xxNum);
                    attRoleVO.roleFightVO.iTFFight.xxHandler(defRoleDataVO.xxNum);
                    attRoleVO.roleFightVO.iFBFight.xxHandler(defRoleDataVO.xxNum);
                }

                if (defRoleDataVO.xxNum > 0)
                {
                    attRoleVO.roleFightVO.nowHp += defRoleDataVO.xxNum;
                    if (attRoleVO.roleFightVO.nowHp > attRoleVO.roleFightVO.hp)
                    {
                        attRoleVO.roleFightVO.nowHp = attRoleVO.roleFightVO.hp;
                    }
                }

                // ft reflects a percentage of the damage onto a living attacker without shmy, cut
                // by an fsSubNum below 1 unless fygt, at least 1, and applied through subHP with
                // the receiver as source. Example: 400 damage, ft 10 and fsSubNum 0.5 reflect 20.
                if (defRoleDataVO.roleVO.roleFightVO.ft > 0 && !attRoleVO.roleFightVO.shmy && attRoleVO.roleFightVO.nowHp > 0)
                {
                    defRoleDataVO.ftNum = (int)(hurtVO.hurtNum * defRoleDataVO.roleVO.roleFightVO.ft / 100f + 0.5f);

                    if (attRoleVO.roleFightVO.fsSubNum < 1 && !attRoleVO.roleFightVO.fygt)
                    {
                        defRoleDataVO.ftNum = (int)(defRoleDataVO.ftNum * attRoleVO.roleFightVO.fsSubNum + 0.5f);
                    }

                    defRoleDataVO.roleVO.roleFightVO.iGTFight.ftHandler(defRoleDataVO);
                    defRoleDataVO.roleVO.roleFightVO.iTFFight.ftHandler(defRoleDataVO);
                    defRoleDataVO.roleVO.roleFightVO.iFBFight.ftHandler(defRoleDataVO);

                    if (defRoleDataVO.ftNum < 1)
                    {
                        defRoleDataVO.ftNum = 1;
                    }
                    defRoleDataVO.sjFTNum = subHP(attRoleVO, defRoleDataVO.ftNum, defRoleDataVO.roleVO);
                    if (defRoleDataVO.sjFTNum < 0)
                    {
                        defRoleDataVO.ftNum = defRoleDataVO.sjFTNum;
                    }
                }

                // fs costs the attacker a percentage of its own max HP per hit. Example: hp 2000
                // and fs 2 cost 40.
                if (attRoleVO.roleFightVO.fs > 0 && !attRoleVO.roleFightVO.shmy && attRoleVO.roleFightVO.nowHp > 0)
                {
                    defRoleDataVO.fsNum += (int)(attRoleVO.roleFightVO.hp * attRoleVO.roleFightVO.fs / 100f + 0.5f);
                    defRoleDataVO.sjFSNum = subHP(attRoleVO, defRoleDataVO.fsNum, defRoleDataVO.roleVO);
                    if (defRoleDataVO.sjFSNum < 0)
                    {
                        defRoleDataVO.fsNum = defRoleDataVO.sjFSNum;
                    }
                }

                // js splashes every other living, non-shmy, non-isFz fighter on the receiver's
                // side, only for a turn's own basic or single-target strikes and not under
                // isDTToQT. Example: 300 damage and js 20 splash 60 each, at least 1.
                if (attType == 0 && attRoleVO.roleFightVO.js > 0)
                {
                    if (skillVO == null || (skillVO != null && skillVO.useType == 1))
                    {
                        if (skillVO == null || (skillVO != null && skillVO.useType == 1 && !attRoleVO.roleFightVO.isDTToQT))
                        {
                            int jsHurt = (int)(hurtVO.hurtNum * attRoleVO.roleFightVO.js / 100f);
                            if (jsHurt < 1)
                            {
                                jsHurt = 1;
                            }

                            // For an own-side attacker jsHandler runs before the splash reaches
                            // HP; for an enemy attacker it runs after, once sjHurtNum is known.
                            if (attRoleVO.roleFightVO.POS < 4)
                            {
                                int len = enemyList.Count;
                                for (int i = 0; i < len; i++)
                                {
                                    if (enemyList[i] != null && enemyList[i] != defRoleVO && enemyList[i].roleFightVO.nowHp > 0 && !enemyList[i].roleFightVO.shmy && !enemyList[i].roleFightVO.isFz)
                                    {
                                        JSDataVO jSDataVO = new JSDataVO();
                                        jSDataVO.roleVO = enemyList[i];
                                        jSDataVO.hurtNum = jsHurt;
                                        attRoleVO.roleFightVO.iGTFight.jsHandler(defRoleDataVO, jSDataVO);
                                        attRoleVO.roleFightVO.iTFFight.jsHandler(defRoleDataVO, jSDataVO);
                                        attRoleVO.roleFightVO.iFBFight.jsHandler(defRoleDataVO, jSDataVO);

                                        jSDataVO.sjHurtNum = subHP(enemyList[i], jsHurt, attRoleVO);
                                        if (jSDataVO.sjHurtNum < 0)
                                        {
                                            jSDataVO.hurtNum = jSDataVO.sjHurtNum;
                                        }
                                        defRoleDataVO.jsDataVOList.Add(jSDataVO);
                                    }
                                }
                            }
                            else
                            {
                                int len = myList.Count;
                                for (int i = 0; i < len; i++)
                                {
                                    if (myList[i] != null && myList[i] != defRoleVO && myList[i].roleFightVO.nowHp > 0 && !myList[i].roleFightVO.shmy && !myList[i].roleFightVO.isFz)
                                    {
                                        JSDataVO jSDataVO = new JSDataVO();
                                        jSDataVO.roleVO = myList[i];
                                        jSDataVO.hurtNum = jsHurt;
                                        jSDataVO.sjHurtNum = subHP(myList[i], jsHurt, attRoleVO);
                                        if (jSDataVO.sjHurtNum < 0)
                                        {
                                            jSDataVO.hurtNum = jSDataVO.sjHurtNum;
                                        }
                                        attRoleVO.roleFightVO.iGTFight.jsHandler(defRoleDataVO, jSDataVO);
                                        attRoleVO.roleFightVO.iTFFight.jsHandler(defRoleDataVO, jSDataVO);
                                        attRoleVO.roleFightVO.iFBFight.jsHandler(defRoleDataVO, jSDataVO);

                                        defRoleDataVO.jsDataVOList.Add(jSDataVO);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Final clamp: notdeath holds the receiver at 1 HP, otherwise negative HP becomes 0.
            if (defRoleVO.roleFightVO.nowHp <= 0)
            {
                if (defRoleVO.roleFightVO.notdeath)
                {
                    defRoleVO.roleFightVO.nowHp = 1;
                }
                else
                {
                    defRoleVO.roleFightVO.nowHp = 0;
                }
            }

            return jlzDefRoleDataVO(attRoleVO, defRoleVO, attType, skillVO, defRoleDataVO);
        }

        /// <summary>
        /// Applies a skill's gauge effect and returns the same record. jdjl pushes the receiver's
        /// gauge back by a share of its length, addjl advances the receiver's gauge for use types
        /// 3, 4, 5 and 7 or else the caster's own as an extra record, and jlzh moves gauge time
        /// from receiver to caster; only the first present applies. Advances are recorded as
        /// negative jlzNum, and a pushed-back fighter fails getAttRole's full-gauge test.
        /// </summary>
        private DefRoleDataVO jlzDefRoleDataVO(RoleVO attRoleVO, RoleVO defRoleVO, int attType, skill skillVO, DefRoleDataVO defRoleDataVO)
        {
            if (skillVO != null)
            {
                if (skillVO.jdjl > 0)
                {
                    // Example: allCDTime 2.45 and jdjl 20 push the gauge back 0.49 seconds, never
                    // below 0.
                    defRoleDataVO.jlzNum = defRoleVO.roleFightVO.allCDTime * skillVO.jdjl / 100f;
                    defRoleVO.roleFightVO.nowCDTime -= defRoleDataVO.jlzNum;
                    if (defRoleVO.roleFightVO.nowCDTime < 0)
                    {
                        defRoleVO.roleFightVO.nowCDTime = 0;
                    }
                }
                else if (skillVO.addjl > 0)
                {
                    if (skillVO.useType == 3 || skillVO.useType == 4 || skillVO.useType == 5 || skillVO.useType == 7)
                    {
                        defRoleDataVO.jlzNum = -defRoleVO.roleFightVO.allCDTime * skillVO.addjl / 100f;
                        defRoleVO.roleFightVO.nowCDTime -= defRoleDataVO.jlzNum;
                        if (defRoleVO.roleFightVO.nowCDTime > defRoleVO.roleFightVO.allCDTime)
                        {
                            defRoleVO.roleFightVO.nowCDTime = defRoleVO.roleFightVO.allCDTime;
                        }
                    }
                    else
                    {
                        DefRoleDataVO defRoleDataVO1 = new DefRoleDataVO();
                        defRoleDataVO1.jlzNum = -attRoleVO.roleFightVO.allCDTime * skillVO.addjl / 100f;
                        defRoleDataVO1.roleVO = attRoleVO;
                        attRoleVO.roleFightVO.nowCDTime -= defRoleDataVO1.jlzNum;
                        if (attRoleVO.roleFightVO.nowCDTime > attRoleVO.roleFightVO.allCDTime)
                        {
                            attRoleVO.roleFightVO.nowCDTime = attRoleVO.roleFightVO.allCDTime;
                        }
                        defRoleDataVO.addDefRoleDataVOList.Add(defRoleDataVO1);
                    }
                }
                else if (skillVO.jlzh > 0)
                {
                    // The caster gains the full jlzNum even when the receiver had less gauge than
                    // that to lose.
                    defRoleDataVO.jlzNum = defRoleVO.roleFightVO.allCDTime * skillVO.jlzh / 100f;
                    defRoleVO.roleFightVO.nowCDTime -= defRoleDataVO.jlzNum;
                    if (defRoleVO.roleFightVO.nowCDTime < 0)
                    {
                        defRoleVO.roleFightVO.nowCDTime = 0;
                    }

                    defRoleDataVO.xlNum += defRoleDataVO.jlzNum;
                    attRoleVO.roleFightVO.nowCDTime += defRoleDataVO.jlzNum;
                    if (attRoleVO.roleFightVO.nowCDTime > attRoleVO.roleFightVO.allCDTime)
                    {
                        attRoleVO.roleFightVO.nowCDTime = attRoleVO.roleFightVO.allCDTime;
                    }
                }
            }

            //反击后
            if (attType == 1)
            {
                // Counters (attType 1) are reported to the countering fighter's fight objects
                // through fjHandler.
                attRoleVO.roleFightVO.iGTFight.fjHandler(defRoleDataVO);
                attRoleVO.roleFightVO.iTFFight.fjHandler(defRoleDataVO);
                attRoleVO.roleFightVO.iFBFight.fjHandler(defRoleDataVO);
            }

            return defRoleDataVO;
        }

        /// <summary>
        /// Applies damage to roleVO and returns the HP it lost after shields, or the negated amount
        /// when iGTFight.subHpHandler turns the damage into healing. Order: fight objects, shield
        /// buffs with addhd in list order, the elAddHD pool, then HP. Death handling follows:
        /// teammates are told, isRelife revives once, notdeath holds at 1, or the fighter dies at 0
        /// and the opposing side and the attacker, when given, are told. roleVO.nowHp is synced at
        /// the end.
        /// </summary>
        public int subHP(RoleVO roleVO, int _hurtNum, RoleVO atRoleVO)
        {
            int hurtNum = _hurtNum;
            // iFBFight sees the raw damage before any shield, whatever happens next.
            roleVO.roleFightVO.iFBFight.subHpHandler(_hurtNum);
            // A true result reverses the whole hit into healing of the same size, capped at max
            // HP.
            if (roleVO.roleFightVO.iGTFight.subHpHandler(_hurtNum))
            {
                roleVO.roleFightVO.nowHp += hurtNum;
                if (roleVO.roleFightVO.nowHp > roleVO.roleFightVO.hp)
                {
                    roleVO.roleFightVO.nowHp = roleVO.roleFightVO.hp;
                }
                roleVO.nowHp = roleVO.roleFightVO.nowHp;
                return -hurtNum;
            }

            // Shields absorb in list order and an emptied shield buff is removed. Example: shields
            // of 50 and 100 against 120 damage remove the first, leave 30 on the second, and
            // nothing reaches HP.
            int len1 = roleVO.roleFightVO.bufList.Count;
            for (int i = 0; i < len1; i++)
            {
                if (roleVO.roleFightVO.bufList[i] != null && roleVO.roleFightVO.bufList[i].addhd > 0)
                {
                    if (roleVO.roleFightVO.bufList[i].addhd > hurtNum)
                    {
                        roleVO.roleFightVO.bufList[i].addhd -= hurtNum;
                        hurtNum = 0;
                    }
                    else
                    {
                        hurtNum -= roleVO.roleFightVO.bufList[i].addhd;
                        roleVO.roleFightVO.bufList[i].addhd = 0;
                    }

                    if (roleVO.roleFightVO.bufList[i].addhd <= 0)
                    {
                        roleVO.roleFightVO.bufList.RemoveAt(i);
                        i--;
                        len1--;
                    }
                }
            }

            // elAddHD is a separate pool after buff shields; breaking it calls elDeathHandler with
            // the attacker.
            if (roleVO.roleFightVO.elAddHD > 0)
            {
                if (roleVO.roleFightVO.elAddHD > hurtNum)
                {
                    roleVO.roleFightVO.elAddHD -= hurtNum;
                    hurtNum = 0;
                }
                else
                {
                    hurtNum -= roleVO.roleFightVO.elAddHD;
                    roleVO.roleFightVO.elAddHD = 0;
                    roleVO.roleFightVO.iGTFight.elDeathHandler(atRoleVO);
                    roleVO.roleFightVO.iTFFight.elDeathHandler(atRoleVO);
                    roleVO.roleFightVO.iFBFight.elDeathHandler(atRoleVO);
                }
            }

            roleVO.roleFightVO.nowHp -= hurtNum;
            // deathHandler may be followed by a change in HP, so the check is repeated below
            // before anyone else is told.
            if (roleVO.roleFightVO.nowHp <= 0)
            {
                roleVO.roleFightVO.iGTFight.deathHandler();
                roleVO.roleFightVO.iTFFight.deathHandler();
                roleVO.roleFightVO.iFBFight.deathHandler();
            }

            if (roleVO.roleFightVO.nowHp <= 0)
            {
                List<RoleVO> temp;
                if (roleVO.roleFightVO.POS < 4)
                {
                    temp = myList;
                }
                else
                {
                    temp = enemyList;
                }

                // Teammates hear firendDeathHandler before revival is decided, so they are told
                // even when the fighter comes back.
                int len = temp.Count;
                for (int i = 0; i < len; i++)
                {
                    if (temp[i] != null && temp[i].roleFightVO.nowHp > 0 && (roleVO != temp[i]))
                    {
                        temp[i].roleFightVO.iGTFight.firendDeathHandler(roleVO);
                        temp[i].roleFightVO.iTFFight.firendDeathHandler(roleVO);
                        temp[i].roleFightVO.iFBFight.firendDeathHandler(roleVO);
                    }
                }

                // isRelife revives once: buffs and debuffs are cleared and HP set to 8% ×
                // getFTAddData of max. Example: hp 1000 and getFTAddData 1 give 80.
                if (roleVO.roleFightVO.isRelife)
                {
                    roleVO.roleFightVO.isRelife = false;
                    roleVO.roleFightVO.isRelifeShow = true;
                    roleVO.roleFightVO.iTFFight.isShowTFName = true;
                    roleVO.roleFightVO.debufList.Clear();
                    roleVO.roleFightVO.bufList.Clear();
                    roleVO.roleFightVO.nowHp = (int)(roleVO.roleFightVO.hp * 0.08f * roleVO.getFTAddData() + 0.5f);
                }
                else
                {
                    if (roleVO.roleFightVO.notdeath)
                    {
                        roleVO.roleFightVO.nowHp = 1;
                    }
                    else
                    {
                        // A real death tells every living fighter of the opposing side and, when
                        // known, the killer through killHandler; zdRun passes null, so its damage
                        // credits no killer.
                        roleVO.roleFightVO.nowHp = 0;
                        if (roleVO.roleFightVO.POS < 4)
                        {
                            temp = enemyList;
                        }
                        else
                        {
                            temp = myList;
                        }


                        len = temp.Count;
                        for (int i = 0; i < len; i++)
                        {
                            if (temp[i] != null && temp[i].roleFightVO.nowHp > 0)
                            {
                                temp[i].roleFightVO.iGTFight.enemyDeathHandler(roleVO);
                                temp[i].roleFightVO.iTFFight.enemyDeathHandler(roleVO);
                                temp[i].roleFightVO.iFBFight.enemyDeathHandler(roleVO);
                            }
                        }

                        if (atRoleVO != null)
                        {
                            atRoleVO.roleFightVO.iGTFight.killHandler(roleVO);
                            atRoleVO.roleFightVO.iTFFight.killHandler(roleVO);
                            atRoleVO.roleFightVO.iFBFight.killHandler(roleVO);
                        }
                    }
                }
            }

            // Keeps the RoleVO's own nowHp in step with the fight value.
            roleVO.nowHp = roleVO.roleFightVO.nowHp;
            return hurtNum;
        }

        private int getSkillFJNum(RoleVO roleVO, skill skillVO)
        {
            int rndNum = UnityEngine.Random.Range(0, 100);
            //是否是仙术
            if (isFZSkill(skillVO))
            {
                switch (skillVO.lv)
                {
                    case 1:
                        if (roleVO.jj >= 2 && rndNum < 20)
                        {
                            return 1;
                        }
                        break;
                    case 2:
                        if (roleVO.jj >= 3 && rndNum < 20)
                        {
                            return 1;
                        }
                        if (roleVO.jj >= 6 && rndNum >= 20 && rndNum < 40)
                        {
                            return 2;
                        }
                        break;
                    case 3:
                        if (roleVO.jj >= 2 && rndNum < 20)
                        {
                            return 1;
                        }
                        if (roleVO.jj >= 5 && rndNum >= 20 && rndNum < 40)
                        {
                            return 2;
                        }
                        if (roleVO.jj >= 8 && rndNum >= 40 && rndNum < 70)
                        {
                            return 3;
                        }
                        break;
                    case 4:
                        if (roleVO.jj >= 3 && rndNum < 30)
                        {
                            return 1;
                        }
                        if (roleVO.jj >= 5 && rndNum >= 30 && rndNum < 60)
                        {
                            return 2;
                        }
                        if (roleVO.jj >= 9 && rndNum >= 60 && rndNum < 100)
                        {
                            return 3;
                        }
                        break;
                }
            }
            else
            {
                switch (skillVO.lv)
                {
                    case 1:
                        if (roleVO.jj >= 2 && rndNum < 20 && skillVO.skillLv >= 20)
                        {
                            return 1;
                        }
                        break;
                    case 2:
                        if (roleVO.jj >= 3 && rndNum < 20 && skillVO.skillLv >= 30)
                        {
                            return 1;
                        }
                        if (roleVO.jj >= 6 && rndNum >= 20 && rndNum < 40 && skillVO.skillLv >= 60)
                        {
                            return 2;
                        }
                        break;
                    case 3:
                        if (roleVO.jj >= 2 && rndNum < 20 && skillVO.skillLv >= 20)
                        {
                            return 1;
                        }
                        if (roleVO.jj >= 5 && rndNum >= 20 && rndNum < 40 && skillVO.skillLv >= 50)
                        {
                            return 2;
                        }
                        if (roleVO.jj >= 8 && rndNum >= 40 && rndNum < 70 && skillVO.skillLv >= 80)
                        {
                            return 3;
                        }
                        break;
                    case 4:
                        if (roleVO.jj >= 3 && rndNum < 30 && skillVO.skillLv >= 30)
                        {
                            return 1;
                        }
                        if (roleVO.jj >= 5 && rndNum >= 30 && rndNum < 60 && skillVO.skillLv >= 50)
                        {
                            return 2;
                        }
                        if (roleVO.jj >= 9 && rndNum >= 60 && rndNum < 100 && skillVO.skillLv >= 99)
                        {
                            return 3;
                        }
                        break;
                }
            }
            return 0;
        }

        private bool isFZSkill(skill skillVO)
        {
            if (skillVO.hurtType == 4 || skillVO.hurtType == 5)
            {
                return true;
            }
            else if (skillVO.hurtType == 3)
            {
                if (skillVO.num > 0 || skillVO.zlMax > 0 || skillVO.mbsssmz > 0 || skillVO.mbgj > 0
                    || skillVO.mbfy > 0 || skillVO.zsgj > 0 || skillVO.zsfy > 0 || skillVO.mbgg > 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Works out a heal amount as the sum of every component the skill has, each rounded and
        /// each scaled by (1 + hf/100) of the receiver. Components come from the skillDataNum
        /// table, the receiver's max HP, missing HP, at, defences and gengu, and the caster's
        /// current HP, at and defences. Example: zlMax 20 on a receiver with 1000 max HP and hf 0
        /// gives 200.
        /// </summary>
        private int donotHurt(RoleVO attRoleVO, RoleVO defRoleVO, skill skillVO, int index)
        {
            int num = 0;
            // The table amount uses zl_dt for useType 3 and zl_qt for useType 4; other use types
            // add 0 here.
            if (skillVO.num > 0)
            {
                float zl = 0;
                if (skillVO.useType == 3)
                {
                    zl = configModel.skillDataNum[skillVO.lv][skillVO.skillLv].zl_dt * (1f + defRoleVO.roleFightVO.hf / 100f);
                }
                else if (skillVO.useType == 4)
                {
                    zl = configModel.skillDataNum[skillVO.lv][skillVO.skillLv].zl_qt * (1f + defRoleVO.roleFightVO.hf / 100f);
                }

                num += (int)(zl + 0.5f);
            }

            if (skillVO.zlMax > 0)
            {
                int zlmax = skillVO.zlMax;

                // Each bounce lowers the percentage by jumpSub. Example: zlMax 20, jumpSub 5 and
                // index 2 give 10%, so 100 on 1000 max HP.
                if (skillVO.jumpNum > 0 && skillVO.jumpSub > 0)
                {
                    zlmax -= skillVO.jumpSub * index;
                }

                float zl139 = zlmax / 100f;
                num += (int)(defRoleVO.roleFightVO.hp * zl139 * (1f + defRoleVO.roleFightVO.hf / 100f) + 0.5f);
            }

            if (skillVO.mbsssmz > 0)
            {
                float mbsssmz = skillVO.mbsssmz / 100f;
                num += (int)((defRoleVO.roleFightVO.hp - defRoleVO.roleFightVO.nowHp) * mbsssmz * (1f + defRoleVO.roleFightVO.hf / 100f) + 0.5f);
            }

            if (skillVO.zsdqsmz > 0)
            {
                float mbsssmz = skillVO.zsdqsmz / 100f;
                num += (int)(attRoleVO.roleFightVO.nowHp * mbsssmz * (1f + defRoleVO.roleFightVO.hf / 100f) + 0.5f);
            }

            // mbgj, mbfy, zsgj, zsfy and mbgg multiply their stats directly, unlike the percentage
            // fields above.
            if (skillVO.mbgj > 0)
            {
                float mbgj = skillVO.mbgj * defRoleVO.roleFightVO.at * (1f + defRoleVO.roleFightVO.hf / 100f);
                num += (int)(mbgj + 0.5f);
            }
            if (skillVO.mbfy > 0)
            {
                float mbfy = skillVO.mbfy * (defRoleVO.roleFightVO.wf + defRoleVO.roleFightVO.mf) * (1f + defRoleVO.roleFightVO.hf / 100f);
                num += (int)(mbfy + 0.5f);
            }
            if (skillVO.zsgj > 0)
            {
                float zsgj = skillVO.zsgj * attRoleVO.roleFightVO.at * (1f + defRoleVO.roleFightVO.hf / 100f);
                num += (int)(zsgj + 0.5f);
            }
            if (skillVO.zsfy > 0)
            {
                float zsfy = skillVO.zsfy * (attRoleVO.roleFightVO.wf + attRoleVO.roleFightVO.mf) * (1f + defRoleVO.roleFightVO.hf / 100f);
                num += (int)(zsfy + 0.5f);
            }
            if (skillVO.mbgg > 0)
            {
                float mbgg = skillVO.mbgg * defRoleVO.roleFightVO.gengu * (1f + defRoleVO.roleFightVO.hf / 100f);
                num += (int)(mbgg + 0.5f);
            }

            return num;
        }

        /// <summary>
        /// Hands the finished turn to listeners as FIGHT_TURN_DATA_MSG.
        /// </summary>
        private void dataDispatch(FightTurnDataVO fightTurnDataVO)
        {
            dispatchEvent(GlobalEvent.FIGHT_TURN_DATA_MSG, fightTurnDataVO);
        }

        private float stopTime = 0;
        private float maxStopTime = 0;
        /// <summary>
        /// Stall watchdog: while the loop is paused and the battle not over, paused time
        /// accumulates, and at 20 seconds FIGHT_STOP_REBACK is raised and the loop forced to
        /// resume; any running or finished frame resets the count.
        /// </summary>
        private void stopReBack()
        {
            if (!isRun && !isOver)
            {
                stopTime += Time.deltaTime;
                if (stopTime > maxStopTime)
                {
                    maxStopTime = stopTime;
                }

                // Example: at 60 frames per second the reset comes after about 1200 paused frames.
                if (stopTime >= 20)
                {
                    Debug.LogError("*****************战斗卡死强制重置*****************");
                    dispatchEvent(GlobalEvent.FIGHT_STOP_REBACK);
                    isTurnRun = false;
                    isRun = true;
                    stopTime = 0;
                }
            }
            else
            {
                stopTime = 0;
            }
        }

        /// <summary>
        /// Per-frame driver. The watchdog and end check run even while paused; everything else
        /// needs isRun and a battle not yet over. Gauges fill before run looks for an attacker, and
        /// the buff, debuff, snapshot and timer steps still finish this frame after run has paused
        /// the loop.
        /// </summary>
        protected override void gameUpdate()
        {
            stopReBack();
            fightingOver();
            if (!isRun || isOver)
            {
                return;
            }

            // A timed-out battle stops here, and isOver keeps every later frame from getting this
            // far.
            if (isTimeUp())
            {
                return;
            }

            runJLT(Time.deltaTime);
            touDataRun();
            run();
            bufRun();
            debufRun();
            saveHpFor3Miao();
            saveHpFor8Miao();

            saveHpFor2Miao();
            saveHpFor5Miao();

            gtTimeHandler();
        }

        /// <summary>
        /// Counts down the timed entries in each living fighter's four tou lists.
        /// </summary>
        private void touDataRun()
        {
            int len = roleList.Count;
            for (int i = 0; i < len; i++)
            {
                if (roleList[i] != null && roleList[i].roleFightVO.nowHp > 0)
                {
                    touDataTime(roleList[i].roleFightVO.touAtList);
                    touDataTime(roleList[i].roleFightVO.touSpeedList);
                    touDataTime(roleList[i].roleFightVO.beiTouAtList);
                    touDataTime(roleList[i].roleFightVO.beiTouSpeedList);
                }
            }
        }

        /// <summary>
        /// Entries whose time has run out are removed in place, with the index stepped back so the
        /// next entry is not skipped.
        /// </summary>
        private void touDataTime(List<TouData> list)
        {
            int len = list.Count;
            for (int i = 0; i < len; i++)
            {
                if (list[i] != null)
                {
                    list[i].time -= Time.deltaTime;
                    if (list[i].time <= 0)
                    {
                        list.RemoveAt(i);
                        i--;
                        len--;
                    }
                }
            }
        }

        /// <summary>
        /// Subtracts running time from the battle clock; at zero the battle is over and counted as
        /// a loss, state 1, the same result as losing every fighter.
        /// </summary>
        private bool isTimeUp()
        {
            fightModel.time -= Time.deltaTime;
            if (fightModel.time <= 0)
            {
                fightModel.time = 0;
                isOver = true;
                Debug.Log("时间到输了");
                DoInvoke(dispatchGameOver, 0.5F, 1);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Lets every living fighter's three fight objects run their per-frame timeHandler.
        /// </summary>
        private void gtTimeHandler()
        {

            int len = roleList.Count;
            for (int i = 0; i < len; i++)
            {
                if (roleList[i] != null && roleList[i].roleFightVO.nowHp > 0)
                {
                    roleList[i].roleFightVO.iGTFight.timeHandler();
                    roleList[i].roleFightVO.iTFFight.timeHandler();
                    roleList[i].roleFightVO.iFBFight.timeHandler();
                }
            }
        }
        /// <summary>
        /// Snapshot timers are fields initData does not reset, so their phase carries over between
        /// battles; adding the period back instead of setting it keeps the cadence when a frame
        /// overshoots. Example: -0.02 becomes 2.98.
        /// </summary>
        private float miao = 3;
        private void saveHpFor3Miao()
        {
            miao -= Time.deltaTime;
            if (miao <= 0)
            {
                miao += 3;
                int len = roleList.Count;
                for (int i = 0; i < len; i++)
                {
                    if (roleList[i] != null && roleList[i].roleFightVO.nowHp > 0)
                    {
                        roleList[i].roleFightVO.hpFor3Miao = roleList[i].roleFightVO.nowHp;
                    }
                }
            }
        }

        private float nigmiao = 8;
        private void saveHpFor8Miao()
        {
            nigmiao -= Time.deltaTime;
            if (nigmiao <= 0)
            {
                nigmiao += 8;
                int len = roleList.Count;
                for (int i = 0; i < len; i++)
                {
                    if (roleList[i] != null && roleList[i].roleFightVO.nowHp > 0)
                    {
                        roleList[i].roleFightVO.hpFor8Miao = roleList[i].roleFightVO.nowHp;
                    }
                }
            }
        }

        private float tmiao = 2;
        private void saveHpFor2Miao()
        {
            tmiao -= Time.deltaTime;
            if (tmiao <= 0)
            {
                tmiao += 2;
                int len = roleList.Count;
                for (int i = 0; i < len; i++)
                {
                    if (roleList[i] != null && roleList[i].roleFightVO.nowHp > 0)
                    {
                        roleList[i].roleFightVO.hpFor2Miao = roleList[i].roleFightVO.nowHp;
                    }
                }
            }
        }

        private float fmiao = 5;
        private void saveHpFor5Miao()
        {
            fmiao -= Time.deltaTime;
            if (fmiao <= 0)
            {
                fmiao += 5;
                int len = roleList.Count;
                for (int i = 0; i < len; i++)
                {
                    if (roleList[i] != null && roleList[i].roleFightVO.nowHp > 0)
                    {
                        roleList[i].roleFightVO.hpFor5Miao = roleList[i].roleFightVO.nowHp;
                    }
                }
            }
        }

        /// <summary>
        /// Ages the buffs of living fighters. Each whole second, a buff with hf heals hf percent of
        /// max HP, at least 1 and capped, unless the fighter is isFz; a buff expires when its age
        /// reaches time plus the fighter's addBufTime, and stats are then recomputed. Example: hp
        /// 1500 and hf 2 heal 30 per second. Buffs with remove set never age or expire here.
        /// </summary>
        private void bufRun()
        {
            int len = roleList.Count;
            for (int i = 0; i < len; i++)
            {
                if (roleList[i] != null && roleList[i].roleFightVO.nowHp > 0)
                {
                    // j advances only when nothing was removed, so removing a buff does not skip
                    // the next one.
                    for (int j = 0; j < roleList[i].roleFightVO.bufList.Count;)
                    {
                        buf BUF = roleList[i].roleFightVO.bufList[j];
                        if (BUF.remove == 0)
                        {
                            BUF.nowTime += Time.deltaTime;

                            BUF.nowTimeMiao += Time.deltaTime;
                            if (BUF.nowTimeMiao >= 1)
                            {
                                BUF.nowTimeMiao--;
                                if (BUF.hf > 0 && !roleList[i].roleFightVO.isFz)//每秒回复
                                {
                                    AddHpDataVO addHpDataVO = new AddHpDataVO();
                                    addHpDataVO.roleVO = roleList[i];
                                    addHpDataVO.addNum = (int)(roleList[i].roleFightVO.hp * BUF.hf / 100f);
                                    if (addHpDataVO.addNum < 1)
                                    {
                                        addHpDataVO.addNum = 1;
                                    }
                                    roleList[i].roleFightVO.nowHp += addHpDataVO.addNum;
                                    if (roleList[i].roleFightVO.nowHp > roleList[i].roleFightVO.hp)
                                    {
                                        roleList[i].roleFightVO.nowHp = roleList[i].roleFightVO.hp;
                                    }

                                    dispatchEvent(GlobalEvent.FIGHT_BUF_ADDHP, addHpDataVO);
                                    dispatchEvent(GlobalEvent.FIGHTING_SET_MSG, fightMsgColor.getName(roleList[i]) + "增加" + fightMsgColor.setColorGreen("" + addHpDataVO.addNum) + "生命回复\n");
                                }
                            }

                            // addBufTime lengthens every buff on this fighter by the same number
                            // of seconds.
                            if (BUF.nowTime >= BUF.time + roleList[i].roleFightVO.addBufTime)
                            {
                                roleList[i].roleFightVO.bufList.RemoveAt(j);
                                roleList[i].roleFightVO.changeBufAndDebufData();
                                dispatchEvent(GlobalEvent.FIGHT_REMOVE_BUF, roleList[i]);
                            }
                            else
                            {
                                j++;
                            }
                        }
                        else
                        {
                            j++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ages the debuffs of living fighters. A debuff with cr spreads debuff 51 every cr seconds
        /// to a random living teammate of its carrier, through creatDebuf with the original source,
        /// so immunities and the resist roll still apply. Each whole second a subHp debuff deals
        /// subHp percent of current HP plus the flat subHpGd, at least 1, unless shmy or isFz.
        /// </summary>
        private void debufRun()
        {
            int len = roleList.Count;
            for (int i = 0; i < len; i++)
            {
                if (roleList[i] != null && roleList[i].roleFightVO.nowHp > 0)
                {
                    for (int j = 0; j < roleList[i].roleFightVO.debufList.Count;)
                    {
                        debuf DEBUF = roleList[i].roleFightVO.debufList[j];
                        if (DEBUF.remove == 0)
                        {
                            DEBUF.nowTime += Time.deltaTime;

                            DEBUF.nowTimeMiao += Time.deltaTime;

                            if (DEBUF.cr > 0)
                            {
                                DEBUF.crNowTimeMiao += Time.deltaTime;
                                if (DEBUF.crNowTimeMiao >= DEBUF.cr)
                                {
                                    DEBUF.crNowTimeMiao -= DEBUF.cr;

                                    List<RoleVO> tempList;
                                    if (roleList[i].roleFightVO.POS < 4)
                                    {
                                        tempList = getDonotDeathRoleVOButNotMy(myList, roleList[i]);
                                    }
                                    else
                                    {
                                        tempList = getDonotDeathRoleVOButNotMy(enemyList, roleList[i]);
                                    }

                                    int len2 = tempList.Count;

                                    if (len2 > 0)
                                    {
                                        int index = UnityEngine.Random.Range(0, len2);

                                        debuf debufVO1 = creatDebuf(51, tempList[index], DEBUF.sfRoleVO);

                                        if (debufVO1 != null)
                                        {
                                            tempList[index].roleFightVO.debufList.Add(debufVO1);
                                            tempList[index].roleFightVO.changeBufAndDebufData();
                                            dispatchEvent(GlobalEvent.FIGHT_CREAT_DEBUF, tempList[index]);
                                        }
                                    }
                                }
                            }

                            if (DEBUF.nowTimeMiao >= 1)
                            {
                                DEBUF.nowTimeMiao--;

                                if (DEBUF.subHp > 0 && !roleList[i].roleFightVO.shmy && !roleList[i].roleFightVO.isFz)//每秒减少
                                {
                                    int dif = DEBUF.subHpGd;
                                    // Example: nowHp 1000, subHp 3 and subHpGd 10 deal (int)(30 +
                                    // 10) = 40.
                                    int subHpNum = (int)(roleList[i].roleFightVO.nowHp * DEBUF.subHp / 100f + dif);
                                    if (subHpNum < 1)
                                    {
                                        subHpNum = 1;
                                    }
                                    // The debuff's source is passed so a kill credits it; a
                                    // negative result means the damage was turned into healing and
                                    // is shown as such.
                                    int sjSubHp = subHP(roleList[i], subHpNum, DEBUF.sfRoleVO);

                                    if (sjSubHp < 0)
                                    {
                                        AddHpDataVO addHpDataVO = new AddHpDataVO();
                                        addHpDataVO.roleVO = roleList[i];
                                        addHpDataVO.addNum = subHpNum;
                                        dispatchEvent(GlobalEvent.FIGHT_BUF_ADDHP, addHpDataVO);
                                        dispatchEvent(GlobalEvent.FIGHTING_SET_MSG, fightMsgColor.getName(roleList[i]) + "增加" + fightMsgColor.setColorGreen(subHpNum + "") + "生命回复\n");
                                    }
                                    else
                                    {
                                        SubHpDataVO subHpDataVO = new SubHpDataVO();
                                        subHpDataVO.roleVO = roleList[i];
                                        subHpDataVO.subNum = subHpNum;
                                        subHpDataVO.sjSubNum = sjSubHp;
                                        dispatchEvent(GlobalEvent.FIGHT_DEBUF_SUBHP, subHpDataVO);
                                        dispatchEvent(GlobalEvent.FIGHTING_SET_MSG, fightMsgColor.getName(roleList[i]) + "减少" + fightMsgColor.setColorRed(subHpNum + "") + "生命\n");
                                    }
                                }
                            }

                            // Debuffs end at their own time; addBufTime does not extend them.
                            if (DEBUF.nowTime >= DEBUF.time)
                            {
                                roleList[i].roleFightVO.debufList.RemoveAt(j);
                                roleList[i].roleFightVO.changeBufAndDebufData();
                                dispatchEvent(GlobalEvent.FIGHT_REMOVE_DEBUF, roleList[i]);
                            }
                            else
                            {
                                j++;
                            }
                        }
                        else
                        {
                            j++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lets other code raise an event through this service.
        /// </summary>
        public void dispatchEventRun(object type, object obj)
        {
            dispatchEvent(type, obj);
        }

        /// <summary>
        /// Removes every debuff with isGjFd above zero from the fighter and recomputes its stats.
        /// </summary>
        private void removeMHDebuf(RoleVO roleVO)
        {
            int len = roleVO.roleFightVO.debufList.Count;
            List<debuf> tempDebuff = new List<debuf>();
            for (int j = 0; j < len; j++)
            {
                if (roleVO.roleFightVO.debufList[j] != null && roleVO.roleFightVO.debufList[j].isGjFd > 0)
                {
                    roleVO.roleFightVO.debufList.RemoveAt(j);
                    j--;
                    len--;
                }
            }
            roleVO.roleFightVO.changeBufAndDebufData();
        }

        /// <summary>
        /// Applies per-turn damage from debuffs with subMaxHp when the fighter's turn comes, and
        /// returns whether it is still alive. Each such debuff deals 1.5% of max HP, raised by its
        /// source's addZDHurt percent unless that source has fygt, then loses one duTurnNum and is
        /// removed at 0 after dealing damage. Example: hp 2000 and two stacks, one from a source
        /// with addZDHurt 50, deal 45 + 30 = 75 in one subHP call.
        /// </summary>
        private bool zdRun(RoleVO roleVO)
        {
            int len = roleVO.roleFightVO.debufList.Count;
            List<debuf> tempDebuff = new List<debuf>();

            int zdesNum = 0;
            bool isRemove = false;
            int zdesHurt = 0;
            for (int j = 0; j < len; j++)
            {
                if (roleVO.roleFightVO.debufList[j] != null && roleVO.roleFightVO.debufList[j].subMaxHp > 0)
                {
                    int zdHurt = (int)(roleVO.roleFightVO.hp * 1.5f / 100f + 0.5f);
                    if (roleVO.roleFightVO.debufList[j].sfRoleVO != null
                        && roleVO.roleFightVO.debufList[j].sfRoleVO.roleFightVO.addZDHurt > 0
                        && !roleVO.roleFightVO.debufList[j].sfRoleVO.roleFightVO.fygt)
                    {
                        zdHurt = (int)(zdHurt * (1 + roleVO.roleFightVO.debufList[j].sfRoleVO.roleFightVO.addZDHurt / 100f) + 0.5f);
                    }
                    zdesHurt += zdHurt;

                    zdesNum++;

                    roleVO.roleFightVO.debufList[j].duTurnNum--;
                    if (roleVO.roleFightVO.debufList[j].duTurnNum <= 0)
                    {
                        isRemove = true;
                        roleVO.roleFightVO.debufList.RemoveAt(j);
                        j--;
                        len--;
                    }
                }
            }

            if (isRemove)
            {
                roleVO.roleFightVO.changeBufAndDebufData();
                dispatchEvent(GlobalEvent.FIGHT_REMOVE_DEBUF, roleVO);
            }

            // isFz skips the damage, though the turn counts above were already used up.
            if (zdesNum > 0 && !roleVO.roleFightVO.isFz)
            {
                int sundNum = zdesHurt;
                if (sundNum < 1)
                {
                    sundNum = 1;
                }

                int sjSubHp = subHP(roleVO, sundNum, null);

                if (sjSubHp < 0)
                {
                    AddHpDataVO addHpDataVO = new AddHpDataVO();
                    addHpDataVO.roleVO = roleVO;
                    addHpDataVO.addNum = sundNum;
                    dispatchEvent(GlobalEvent.FIGHT_BUF_ADDHP, addHpDataVO);
                    dispatchEvent(GlobalEvent.FIGHTING_SET_MSG, fightMsgColor.getName(roleVO) + "增加" + fightMsgColor.setColorGreen(sundNum + "") + "生命回复\n");
                }
                else
                {
                    SubHpDataVO subHpDataVO = new SubHpDataVO();
                    subHpDataVO.roleVO = roleVO;
                    subHpDataVO.subNum = sundNum;
                    subHpDataVO.sjSubNum = sjSubHp;
                    dispatchEvent(GlobalEvent.FIGHT_DEBUF_SUBHP, subHpDataVO);
                    dispatchEvent(GlobalEvent.FIGHTING_SET_MSG, fightMsgColor.getName(roleVO) + "减少" + fightMsgColor.setColorRed(sundNum + "") + "生命\n");
                }
            }

            if (roleVO.roleFightVO.nowHp > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns how many strikes this turn makes: 1 plus the stored addAtNum. Fighters under
        /// isGjFd, sjgj or gtsjgj get no more; a skill with ljNum adds that many; otherwise a roll
        /// below lj plus the skill's lj and addgflj adds one, and failing that a skill with Key 248
        /// has a 50% chance of adding two. Example: lj 20 and skill lj 10 give a 30% chance of two
        /// strikes.
        /// </summary>
        private int getLJNum(RoleVO roleVO, skill skillVO)
        {
            int num = 1 + roleVO.roleFightVO.addAtNum;
            if (roleVO.roleFightVO.isGjFd || roleVO.roleFightVO.sjgj > 0 || roleVO.roleFightVO.gtsjgj)
            {
                roleVO.roleFightVO.addAtNum = 0;
                return num;
            }
            if (skillVO != null && skillVO.ljNum > 0)
            {

                return skillVO.ljNum + num;
            }

            float rndNum = UnityEngine.Random.Range(0, 100);
            float addMj = 0;
            if (skillVO != null)
            {
                addMj += skillVO.lj;

                if (roleVO.roleFightVO.addgflj > 0)
                {
                    addMj += roleVO.roleFightVO.addgflj;
                }
            }

            // More than three godSeeds with isLJ force the extra strike on basic attacks and
            // damaging skills.
            if (roleVO.roleFightVO.godSeedsNum > 3)
            {
                if (roleVO.roleFightVO.godSeeds.isLJ)
                {
                    if (skillVO == null || (skillVO != null && (skillVO.hurtType == 1 || skillVO.hurtType == 2 || skillVO.hurtType == 6)))
                    {
                        rndNum = -1;
                    }
                }
            }

            if (rndNum < roleVO.roleFightVO.lj + addMj)
            {
                roleVO.roleFightVO.addAtNum = 0;
                return num + 1;
            }
            if (skillVO != null && skillVO.Key == 248)
            {
                rndNum = UnityEngine.Random.Range(0, 100);
                if (rndNum < 50)
                {
                    roleVO.roleFightVO.addAtNum = 0;
                    return num + 2;
                }
            }
            roleVO.roleFightVO.addAtNum = 0;
            return num;
        }

        /// <summary>
        /// Returns the number of ordinary counters: isMustFJ grants exactly one and is spent;
        /// otherwise fj is the percentage chance, halved against group skills, and success gives 1
        /// + gtfjNum. Example: fj 30 against a group skill succeeds on rolls 0–14.
        /// </summary>
        private int getFJNum(RoleVO roleVO, skill skillVO)
        {
            if (roleVO.roleFightVO.isMustFJ)
            {
                roleVO.roleFightVO.isMustFJ = false;
                return 1;
            }

            int rndNum = UnityEngine.Random.Range(0, 100);


            if (skillVO != null && skillVO.useType == 2 && rndNum < roleVO.roleFightVO.fj / 2f)
            {
                return 1 + roleVO.roleFightVO.gtfjNum;
            }
            else if ((skillVO == null || skillVO.useType != 2) && rndNum < roleVO.roleFightVO.fj)
            {
                return 1 + roleVO.roleFightVO.gtfjNum;
            }
            return 0;
        }

        /// <summary>
        /// Takes at most one turn per call: when a fighter can act, the loop is paused, shown HP
        /// aligned, the turn built and, if it holds strikes, dispatched. Returns true whenever a
        /// fighter was found, even if its turn came back empty.
        /// </summary>
        private bool run()
        {
            // A paused loop takes no turn; fightGoon relies on this false result to resume.
            if (!isRun)
            {
                return false;
            }
            RoleVO roleVO = getAttRole();
            if (roleVO != null)
            {
                fightStop();
                jiaoduiHP();
                FightTurnDataVO fightTurnDataVO = getFightTurnData(roleVO);
                // A summon-only turn still holds one strike record, so it is dispatched; a null
                // turn is not.
                if (fightTurnDataVO != null && fightTurnDataVO.attRoleDataVOs != null && fightTurnDataVO.attRoleDataVOs.Count > 0)
                {
                    dataDispatch(fightTurnDataVO);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Ends the battle once a side has nobody with shown or current HP above zero; counting
        /// showHp keeps a side alive while its display still shows HP. Both sides down is a draw
        /// (0), only the own side a loss (1), only the enemy side a win (2), and a side of only
        /// empty slots counts as down. The isOver check makes later calls do nothing.
        /// </summary>
        public void fightingOver()
        {
            if (isOver)
            {
                return;
            }

            // myOver and enemyOver are true while that side still has a fighter with HP.
            bool myOver = false;
            bool enemyOver = false;

            int len = myList.Count;
            for (int i = 0; i < len; i++)
            {
                if (myList[i] != null)
                {
                    if (myList[i].roleFightVO.showHp > 0 || myList[i].roleFightVO.nowHp > 0)
                    {
                        myOver = true;
                        break;
                    }
                }
            }
            len = enemyList.Count;
            for (int i = 0; i < len; i++)
            {
                if (enemyList[i] != null)
                {
                    if (enemyList[i].roleFightVO.showHp > 0 || enemyList[i].roleFightVO.nowHp > 0)
                    {
                        enemyOver = true;
                        break;
                    }
                }
            }

            if (!myOver && !enemyOver)
            {
                isOver = true;
                Debug.Log("平局");
                DoInvoke(dispatchGameOver, 0.5F, 0);
            }
            else if (!myOver)
            {
                isOver = true;
                Debug.Log("输了");
                DoInvoke(dispatchGameOver, 0.5F, 1);
            }
            else if (!enemyOver)
            {
                isOver = true;
                Debug.Log("赢了");
                DoInvoke(dispatchGameOver, 0.5F, 2);
            }
        }

        /// <summary>
        /// Receives the state passed through DoInvoke; test battles raise FIGHT_OVER_TEST_AGAIN
        /// without it, while real ones raise FIGHT_OVER with 0, 1 or 2.
        /// </summary>
        private void dispatchGameOver(object obj)
        {
            int state = (int)obj;

            if (isTest)
            {
                dispatchEvent(GlobalEvent.FIGHT_OVER_TEST_AGAIN);
            }
            else
            {
                dispatchEvent(GlobalEvent.FIGHT_OVER, state);
            }
        }
    }
}
