/*
 * Runs the trigger logic of bdjn entries during a fight. It applies buf and debuf stacks with
 * immunity checks and resistance rolls, advances timed item and bdjn effects in runTypeTime, and
 * reacts to hits, crits, hurts, deaths and debuf application through the runType* hooks. Most
 * hooks merge a role's mybdjnList and lsbdjnList into one temporary list, filter it by runType and
 * isRun, and dispatch FIGHT_SHOW_BDJN with an Sjshow for display. They then either call
 * addBufforDebuff or write amounts into the per-ID hurt and hurt-type dictionaries through
 * fightingService.setHurtAndTypeDic. The state they touch is each role's fightTempDataVO,
 * fightingService's roleList, myList, enemyList and attack queues, and the hurtDic and hurtTypeDic
 * the caller passes in for the current strike. init must run first, and in most branches roles
 * whose fightTempDataVO.ID is below 4 are treated as the myList side and the rest as the enemyList
 * side.
 */
using System;
using System.Collections.Generic;
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;

namespace HotFix_XXGame.services
{
    public class FightingRunTypeService : MVCSService
    {
        /// <summary>
        /// Lookup key in the same style as GameModel.NAME, FightingService.NAME and
        /// ConfigModel.NAME, which init passes to getModel and getService.
        /// </summary>
        public static string NAME = "FightingRunTypeService";
        /// <summary>
        /// Resolved in init. It supplies roleList, myList and enemyList, the hurt recorder
        /// setHurtAndTypeDic, the attack-order helpers changeGJsx and attList, and debuf and buf
        /// clearing. Almost every method here reads or writes through it.
        /// </summary>
        public FightingService fightingService;

        public GameModel gameModel;

        /// <summary>
        /// Resolved in init. It builds every new buf and debuf instance through creatNewBuf and
        /// creatNewDebuf, and its bufDic is the pool random bufs are drawn from.
        /// </summary>
        public ConfigModel configModel;

        private float timer;

        /// <summary>
        /// Per-slot timed item state read by runTypeTime, which indexes it with the same position i
        /// it uses for fightingService.roleList. The eight inner lists therefore pair with the
        /// first eight roleList slots. Each ItemVO keeps its own nowTime, number, hfbnum and isft
        /// from one call to the next.
        /// </summary>
        private List<List<ItemVO>> itemVOss = new List<List<ItemVO>>()
        {
            new List<ItemVO>(){
               new ItemVO(){ id=500040}
            },
            new List<ItemVO>(){
               new ItemVO(){ id=500040}
            },
            new List<ItemVO>(){
               new ItemVO(){ id=500040}
            },
            new List<ItemVO>(){
               new ItemVO(){ id=500040}
            },
            new List<ItemVO>(){
               new ItemVO(){ id=500040}
            },
            new List<ItemVO>(){
               new ItemVO(){ id=500040}
            },
            new List<ItemVO>(){
               new ItemVO(){ id=500040}
            },
            new List<ItemVO>(){
               new ItemVO(){ id=500040}
            }
        };
        /// <summary>
        /// 初始化
        /// </summary>
        protected override void init()
        {
            // Collaborators are looked up here, not in field initialisers. Until init runs,
            // fightingService and configModel are null and every trigger method below would fail
            // on first use.
            gameModel = (GameModel)getModel(GameModel.NAME);
            fightingService = (FightingService)getService(FightingService.NAME);
            configModel = (ConfigModel)getModel(ConfigModel.NAME);
        }

        /// <summary>
        /// 添加Buf和Debuf触发事件
        /// </summary>
        public void addBufforDebuff(RoleVO atRoleVO, RoleVO defRoleVO, bdjn _bdjn, bool isSJBD = true, bool isAOE = false)
        {
            // Applies one bdjn's buf part and then its debuf part. The target depends on toDW: 0
            // puts effects on the second argument defRoleVO, and any other value puts them on the
            // first argument atRoleVO. Callers that pass (target, source) therefore reach the
            // first argument only for a non-zero toDW. The stack count comes from ceng and is
            // halved by integer division under isAOE: ceng 5 becomes 2, and ceng 1 becomes 0,
            // which adds nothing. isSJBD changes which role's flags the gates consult on each
            // branch.
            if (_bdjn.buf > 0)
            {
                // The buf is created once, and the loop below adds this same reference on every
                // pass. Repeated stacks in the lists therefore share one object, including its
                // nowTime, addhd and _ID.
                buf buf = configModel.creatNewBuf(_bdjn.buf, 0);
                // Back reference from the buf to the bdjn that produced it. debufs get the same
                // link below.
                buf.bd = _bdjn;
                int bufCeng = _bdjn.ceng;
                if (isAOE)
                {
                    bufCeng = (int)(bufCeng / 2);
                }
                if (_bdjn.toDW == 0)
                {
                    // When isSJBD is true the buf always passes this gate. When it is false, the
                    // target's isMYBUF flag blocks it.
                    if (isSJBD || defRoleVO.isMYBUF == false)
                    {
                        for (int i = 0; i < bufCeng; i++)
                        {
                            // bufAdd returns false when the target already holds a buf with the
                            // same Key and isAdd is not 1; it refreshes that buf and nothing is
                            // appended here. Because the first pass appends the buf itself, a
                            // non-stacking buf adds at most one entry per call whatever the stack
                            // count.
                            if (bufAdd(defRoleVO, buf))//是否允许叠加相同技能
                            {
                                // bufList is the active set that bufAdd searches. allbuflist and
                                // slfaddbuflist receive the same instance, and changeCHZ reads
                                // slfaddbuflist to build its multiplier.
                                defRoleVO.fightTempDataVO.bufList.Add(buf);
                                defRoleVO.fightTempDataVO.allbuflist.Add(buf);
                                defRoleVO.fightTempDataVO.slfaddbuflist.Add(buf);
                                // _ID records the holder. It is set after the list adds and before
                                // the event, so FIGHT_BUF_ADD listeners see the owner.
                                buf._ID = defRoleVO.fightTempDataVO.ID;
                                // Dispatched once for each stack actually appended. Refreshed
                                // duplicates send no event.
                                dispatchEvent(GlobalEvent.FIGHT_BUF_ADD, buf);
                                // A buf with mydebuf above zero clears the target's debufs through
                                // fightingService.clearDebuf, once for each stack appended.
                                if (buf.mydebuf > 0)
                                {
                                    fightingService.clearDebuf(defRoleVO);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Mirror of the toDW 0 gate with isSJBD inverted. Here a false isSJBD always
                    // passes, and a true one defers to atRoleVO.isMYBUF.
                    if (isSJBD == false || atRoleVO.isMYBUF == false)
                    {
                        for (int i = 0; i < bufCeng; i++)
                        {
                            // bufAdd searches atRoleVO's bufList here, the same list the buf is
                            // appended to below.
                            if (bufAdd(atRoleVO, buf))
                            {
                                atRoleVO.fightTempDataVO.bufList.Add(buf);
                                atRoleVO.fightTempDataVO.allbuflist.Add(buf);
                                    // The buf goes onto atRoleVO's bufList and allbuflist, but
                                    // this slfaddbuflist entry goes to defRoleVO. changeCHZ reads
                                    // that list on defRoleVO.
                                    defRoleVO.fightTempDataVO.slfaddbuflist.Add(buf);
                                 buf._ID = atRoleVO.fightTempDataVO.ID;
                                dispatchEvent(GlobalEvent.FIGHT_BUF_ADD, buf);
                            }
                        }
                    }

                }
            }

            // The buf part has already run by this point. The early returns in this block only cut
            // short the debuf part; any buf already applied stays.
            if (_bdjn.debuf > 0)
            {
                // As with the buf, one debuf instance is created and shared by every stack the
                // loop below adds.
                debuf debuf = configModel.creatNewDebuf(_bdjn.debuf);
                debuf.bd = _bdjn;
                // Same stack rule as the buf part: ceng, halved by integer division for area hits.
                int debufCeng = _bdjn.ceng;

                if (isAOE)
                {
                    debufCeng = (int)(debufCeng / 2);
                }

                if (_bdjn.toDW == 0)
                {
                    // Outer gate: a target with isMYDebuf set is skipped unless the debuf has rxyx
                    // above zero. An rxyx above zero also bypasses the isSJBD check and the
                    // resistance roll below.
                    if (defRoleVO.isMYDebuf == false || debuf.rxyx > 0)
                    {
                        // When isSJBD is true this gate passes; otherwise the target's isMYDEBUF
                        // flag must be false. An rxyx above zero overrides this gate as well.
                        if (isSJBD == true || defRoleVO.isMYDEBUF == false || debuf.rxyx > 0)
                        {
                            //判断免疫技能
                            if (debuf.Key > 0 && debuf.Key < 6 && defRoleVO.isMYZD == true)
                            {
                                // The chain tests six disjoint Key ranges, 1–5, 6–10, 11–14,
                                // 34–36, 21–25 and 47–49, each against its own immunity flag. Any
                                // match logs, hands the pair to runTypeDKDebuf and returns, so no
                                // stack is applied. Keys outside all six ranges go straight to the
                                // resistance roll.
                                Debug.Log("中毒被免疫了");
                                //替身技能
                                runTypeDKDebuf(atRoleVO, defRoleVO);
                                return;
                            }
                            else if (defRoleVO.isMYFZ == true && debuf.Key > 5 && debuf.Key < 11)
                            {
                                Debug.Log("焚炽被免疫了");
                                runTypeDKDebuf(atRoleVO, defRoleVO);
                                return;
                            }
                            else if (atRoleVO.isMYBD == true && debuf.Key > 10 && debuf.Key < 15)
                            {
                                Debug.Log("冰冻被免疫了");
                                runTypeDKDebuf(atRoleVO, defRoleVO);
                                return;
                            }
                            else if (atRoleVO.isMYSY == true && debuf.Key > 33 && debuf.Key < 37)
                            {
                                Debug.Log("神游被免疫了");
                                runTypeDKDebuf(atRoleVO, defRoleVO);
                                return;
                            }
                            else if (atRoleVO.isMYZM == true && debuf.Key > 20 && debuf.Key < 26)
                            {
                                Debug.Log("障目被免疫了");
                                runTypeDKDebuf(atRoleVO, defRoleVO);
                                return;
                            }
                            else if (atRoleVO.isMYDH == true && debuf.Key > 46 && debuf.Key < 50)
                            {
                                Debug.Log("钝化被免疫了");
                                runTypeDKDebuf(atRoleVO, defRoleVO);
                                return;
                            }
                            else if (UnityEngine.Random.Range(0, 100) >= defRoleVO.rx || debuf.rxyx > 0 || defRoleVO.iswsRX)
                            {
                                // Resistance roll: Random.Range(0, 100) yields 0 to 99, and the
                                // debuf lands when the roll is at least rx. So rx 30 gives a 70%
                                // chance, rx 0 always lands, and rx 100 or more never lands unless
                                // rxyx is above zero or iswsRX is set. One roll decides every
                                // stack. debufAdd then refuses a same-Key repeat unless isAdd is
                                // 1, so a non-stacking debuf lands at most once per call.
                                for (int i = 0; i < debufCeng; i++)//叠加Debuf
                                {
                                    if (debufAdd(defRoleVO, debuf))
                                    {
                                        // debufList is the active set that debufAdd searches.
                                        // alldebuflist and slfadddebuflist get the same instance,
                                        // and changeCHZ reads slfadddebuflist.
                                        defRoleVO.fightTempDataVO.debufList.Add(debuf);
                                        defRoleVO.fightTempDataVO.alldebuflist.Add(debuf);
                                        defRoleVO.fightTempDataVO.slfadddebuflist.Add(debuf);

                                        // On this branch _ID and _deID are both the target's ID,
                                        // and _deroleVO points at the target too.
                                        debuf._ID = defRoleVO.fightTempDataVO.ID;
                                        debuf._deID = defRoleVO.fightTempDataVO.ID;
                                        debuf._deroleVO = defRoleVO;
                                        // Debuf-reaction triggers run before the add event is
                                        // dispatched, so anything runTypeSDDebuf records is
                                        // already in place for FIGHT_DEBUF_ADD listeners. The
                                        // target is passed in both positions.
                                        runTypeSDDebuf(defRoleVO, defRoleVO, debuf);
                                        // One FIGHT_DEBUF_ADD per stack actually appended.
                                        dispatchEvent(GlobalEvent.FIGHT_DEBUF_ADD, debuf);
                                    }
                                }
                            }
                            else
                            {
                                //替身技能
                                runTypeDKDebuf(atRoleVO, defRoleVO);
                                // A failed resistance roll counts as a blocked debuf and fires
                                // runTypeDKDebuf, just like an immunity match.
                                return;
                            }
                        }
                        else
                        {
                            // Blocked by the isSJBD and isMYDEBUF gate.
                            runTypeDKDebuf(atRoleVO, defRoleVO);
                            return;
                        }
                    }
                    else
                    {
                        // Blocked by isMYDebuf with no rxyx override.
                        runTypeDKDebuf(atRoleVO, defRoleVO);
                        return;
                    }
                }
                else
                {
                    // Branch for a non-zero toDW: the debuf goes onto atRoleVO, so the gates read
                    // atRoleVO's flags. isSJBD works inverted here and passes when false.
                    if (atRoleVO.isMYDebuf == false || debuf.rxyx > 0)
                    {
                        if (isSJBD == false || atRoleVO.isMYDEBUF == false || debuf.rxyx > 0)
                        {
                            // Same six Key ranges as the toDW 0 branch. Any match routes to
                            // runTypeDKDebuf and ends the method.
                            if (debuf.Key > 0 && debuf.Key < 6 && atRoleVO.isMYZD == true)
                            {
                                Debug.Log("中毒被免疫了");
                                //替身技能
                                runTypeDKDebuf(atRoleVO, defRoleVO);
                                return;
                            }
                            else if (atRoleVO.isMYFZ == true && debuf.Key > 5 && debuf.Key < 11)
                            {
                                Debug.Log("焚炽被免疫了");
                                runTypeDKDebuf(atRoleVO, defRoleVO);
                                return;
                            }
                            else if (atRoleVO.isMYBD == true && debuf.Key > 10 && debuf.Key < 15)
                            {
                                Debug.Log("冰冻被免疫了");
                                runTypeDKDebuf(atRoleVO, defRoleVO);
                                return;
                            }
                            else if (atRoleVO.isMYSY == true && debuf.Key > 33 && debuf.Key < 37)
                            {
                                Debug.Log("神游被免疫了");
                                runTypeDKDebuf(atRoleVO, defRoleVO);
                                return;
                            }
                            else if (atRoleVO.isMYZM == true && debuf.Key > 20 && debuf.Key < 26)
                            {
                                Debug.Log("障目被免疫了");
                                runTypeDKDebuf(atRoleVO, defRoleVO);
                                return;
                            }
                            else if (atRoleVO.isMYDH == true && debuf.Key > 46 && debuf.Key < 50)
                            {
                                Debug.Log("钝化被免疫了");
                                runTypeDKDebuf(atRoleVO, defRoleVO);
                                return;
                            }

                            else if (UnityEngine.Random.Range(0, 100) >= atRoleVO.rx || debuf.rxyx > 0 || defRoleVO.iswsRX)
                            {
                                // Same roll as the toDW 0 branch but against atRoleVO.rx. Each
                                // stack is checked against atRoleVO's debufList by debufAdd.
                                for (int i = 0; i < debufCeng; i++)
                                {
                                    if (debufAdd(atRoleVO, debuf))
                                    {
                                        atRoleVO.fightTempDataVO.debufList.Add(debuf);
                                        atRoleVO.fightTempDataVO.alldebuflist.Add(debuf);
                                        // The debuf sits on atRoleVO, yet defRoleVO is recorded as
                                        // its source. defRoleVO's slfadddebuflist gets the entry,
                                        // and its ID and reference go into _deID and _deroleVO.
                                        defRoleVO.fightTempDataVO.slfadddebuflist.Add(debuf);
                                        debuf._ID = atRoleVO.fightTempDataVO.ID;
                                        debuf._deID = defRoleVO.fightTempDataVO.ID;
                                        debuf._deroleVO = defRoleVO;
                                        // Source first, holder second. runTypeSDDebuf reads the
                                        // holder's Debuff entries and the source's seyd entries.
                                        runTypeSDDebuf(defRoleVO, atRoleVO, debuf);
                                        dispatchEvent(GlobalEvent.FIGHT_DEBUF_ADD, debuf);
                                    }
                                }
                            }
                            else
                            {
                                //替身技能
                                runTypeDKDebuf(atRoleVO, defRoleVO);
                                // Failed resistance roll on the atRoleVO branch, treated as a
                                // blocked debuf.
                                return;
                            }
                        }
                        else
                        {
                            runTypeDKDebuf(atRoleVO, defRoleVO);
                            // Blocked by the inverted isSJBD gate or atRoleVO.isMYDEBUF.
                            return;
                        }
                    }
                    else
                    {
                        runTypeDKDebuf(atRoleVO, defRoleVO);
                        // Blocked by atRoleVO.isMYDebuf without an rxyx override.
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 添加debuf
        /// </summary>
        public void tfAdddebuf(RoleVO atRoleVO, RoleVO defRoleVO, int inder, int fbinder = 0)
        {
            // Single-stack debuf application by Key. It is called here from the item timers in
            // runTypeTime and from the fbfq step of runTypeHurt. It uses the same gates, immunity
            // chain and resistance roll as addBufforDebuff's toDW 0 branch, with two differences.
            // The self check compares the two role references instead of reading isSJBD, and
            // fbinder is stored on the debuf as fbly; runTypeHurt looks for fbly 500033. Any
            // blocked application calls runTypeDKDebuf.
            debuf debuf = configModel.creatNewDebuf(inder);
            if (defRoleVO.isMYDebuf == false || debuf.rxyx > 0)
            {

                // When a role applies the debuf to itself, as the 500034 to 500036 item branches
                // do, isMYDEBUF can block it. Applying it to another role skips this flag; rxyx
                // overrides both cases.
                if (defRoleVO != atRoleVO || defRoleVO.isMYDEBUF == false || debuf.rxyx > 0)
                {

                    // Immunity chain identical to addBufforDebuff's toDW 0 branch; a match ends
                    // the method after runTypeDKDebuf.
                    if (debuf.Key > 0 && debuf.Key < 6 && defRoleVO.isMYZD == true)
                    {
                        Debug.Log("中毒被免疫了");
                        //替身技能
                        runTypeDKDebuf(atRoleVO, defRoleVO);
                        return;
                    }
                    else if (defRoleVO.isMYFZ == true && debuf.Key > 5 && debuf.Key < 11)
                    {
                        Debug.Log("焚炽被免疫了");
                        runTypeDKDebuf(atRoleVO, defRoleVO);
                        return;
                    }
                    else if (atRoleVO.isMYBD == true && debuf.Key > 10 && debuf.Key < 15)
                    {
                        Debug.Log("冰冻被免疫了");
                        runTypeDKDebuf(atRoleVO, defRoleVO);
                        return;
                    }
                    else if (atRoleVO.isMYSY == true && debuf.Key > 33 && debuf.Key < 37)
                    {
                        Debug.Log("神游被免疫了");
                        runTypeDKDebuf(atRoleVO, defRoleVO);
                        return;
                    }
                    else if (atRoleVO.isMYZM == true && debuf.Key > 20 && debuf.Key < 26)
                    {
                        Debug.Log("障目被免疫了");
                        runTypeDKDebuf(atRoleVO, defRoleVO);
                        return;
                    }
                    else if (atRoleVO.isMYDH == true && debuf.Key > 46 && debuf.Key < 50)
                    {
                        Debug.Log("钝化被免疫了");
                        runTypeDKDebuf(atRoleVO, defRoleVO);
                        return;
                    }
                    else if (UnityEngine.Random.Range(0, 100) >= defRoleVO.rx || debuf.rxyx > 0 || defRoleVO.iswsRX)
                    {

                        // Only one stack. debufAdd refreshes a same-Key debuf already on the
                        // target instead of adding another, unless isAdd is 1.
                        if (debufAdd(defRoleVO, debuf))
                        {
                            // The holder's debufList and alldebuflist get the debuf.
                            defRoleVO.fightTempDataVO.debufList.Add(debuf);
                            defRoleVO.fightTempDataVO.alldebuflist.Add(debuf);
                            // The applier's slfadddebuflist gets the entry, so changeCHZ on the
                            // applier counts it. _deID below is also the applier's ID, and
                            // runTypeHurt uses it to route the 500033 share of damage back.
                            atRoleVO.fightTempDataVO.slfadddebuflist.Add(debuf);

                            debuf._ID = defRoleVO.fightTempDataVO.ID;
                            debuf._deID = atRoleVO.fightTempDataVO.ID;
                            // fbly keeps the fbinder passed in. Its default 0 marks a debuf not
                            // tied to any item.
                            debuf.fbly = fbinder;
                            // Triggers run with the applier first and the holder second, before
                            // FIGHT_DEBUF_ADD is sent.
                            runTypeSDDebuf(atRoleVO, defRoleVO, debuf);

                            // Sent only when the debuf was actually appended, not when it
                            // refreshed an existing one.
                            dispatchEvent(GlobalEvent.FIGHT_DEBUF_ADD, debuf);
                        }
                    }
                    else
                    {
                        //替身技能
                        runTypeDKDebuf(atRoleVO, defRoleVO);
                        // Failed resistance roll, handled like an immunity match.
                        return;
                    }
                }
                else
                {
                    // Self-application blocked by isMYDEBUF.
                    runTypeDKDebuf(atRoleVO, defRoleVO);
                    return;
                }

            }
            else
            {
                // Blocked by isMYDebuf. This is the last statement, so no return is needed.
                runTypeDKDebuf(atRoleVO, defRoleVO);
            }

        }



        /// <summary>
        /// Bu是否允许叠加
        /// </summary>
        public bool bufAdd(RoleVO roleVO, buf _buf)
        {
            // Decides whether a new buf may be appended. isAdd 1 allows stacking and returns true
            // at once. Otherwise the first buf in bufList with the same Key is refreshed in place
            // and false is returned: its nowTime goes back to 0, its time is replaced by the new
            // one, and its addhd grows by the new addhd. A buf with addhd 10 that is re-applied
            // with addhd 5 ends at 15.
            if (_buf.isAdd == 1)
            {
                return true;
            }
            // bufList is not changed inside the loop, so the cached count stays valid.
            var count = roleVO.fightTempDataVO.bufList.Count;
            for (int i = 0; i < count; i++)
            {
                buf buf2 = roleVO.fightTempDataVO.bufList[i];

                // Only the first same-Key match is refreshed; the method returns on it.
                if (buf2.Key == _buf.Key)
                {
                    buf2.nowTime = 0;
                    buf2.addhd += _buf.addhd;
                    buf2.time = _buf.time;
                    return false;
                }
            }
            // No same-Key buf exists, so the caller appends the new one.
            return true;
        }

        //debuf是否允许叠加
        public bool debufAdd(RoleVO roleVO, debuf _debuf)
        {
            // Same rule for debufs, but a refresh only resets nowTime. The existing debuf keeps
            // its own time and every other value, unlike bufAdd, which also copies time and sums
            // addhd.
            if (_debuf.isAdd == 1)
            {
                return true;
            }
            var count = roleVO.fightTempDataVO.debufList.Count;
            for (int i = 0; i < count; i++)
            {
                debuf debuf = roleVO.fightTempDataVO.debufList[i];

                // First same-Key match wins, and the caller skips the append.
                if (debuf.Key == _debuf.Key)
                {
                    debuf.nowTime = 0;
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 添加Debuf和Buf
        /// </summary>
        public void addYjBufforDebuff(RoleVO atRoleVO, RoleVO defRoleVO, bdjn _bdjn, bool isSJBD = true)
        {
            // Applies the bdjn's yjDebuf as a single stack. It is reached from runTypeMZ when the
            // target's bzyjNumber reaches yjMax. There is only a toDW 0 branch, so for any other
            // toDW the debuf is created and linked to the bdjn but never applied. The gates,
            // immunity chain and resistance roll match addBufforDebuff's toDW 0 branch.
            debuf _debuf = configModel.creatNewDebuf(_bdjn.yjDebuf);
            _debuf.bd = _bdjn;
            if (_bdjn.toDW == 0)
            {
                // A target with isMYDebuf set is skipped unless rxyx is above zero.
                if (defRoleVO.isMYDebuf == false || _debuf.rxyx > 0)
                {
                    // isSJBD true passes this gate; otherwise isMYDEBUF must be false, with rxyx
                    // again overriding.
                    if (isSJBD || defRoleVO.isMYDEBUF == false || _debuf.rxyx > 0)
                    {

                        // Same six Key ranges as addBufforDebuff. A match sends the pair to
                        // runTypeDKDebuf and returns.
                        if (_debuf.Key > 0 && _debuf.Key < 6 && defRoleVO.isMYZD == true)
                        {
                            Debug.Log("中毒被免疫了");
                            //替身技能
                            runTypeDKDebuf(atRoleVO, defRoleVO);
                            return;
                        }
                        else if (defRoleVO.isMYFZ == true && _debuf.Key > 5 && _debuf.Key < 11)
                        {
                            Debug.Log("焚炽被免疫了");
                            runTypeDKDebuf(atRoleVO, defRoleVO);
                            return;
                        }
                        else if (atRoleVO.isMYBD == true && _debuf.Key > 10 && _debuf.Key < 15)
                        {
                            Debug.Log("冰冻被免疫了");
                            runTypeDKDebuf(atRoleVO, defRoleVO);
                            return;
                        }
                        else if (atRoleVO.isMYSY == true && _debuf.Key > 33 && _debuf.Key < 37)
                        {
                            Debug.Log("神游被免疫了");
                            runTypeDKDebuf(atRoleVO, defRoleVO);
                            return;
                        }
                        else if (atRoleVO.isMYZM == true && _debuf.Key > 20 && _debuf.Key < 26)
                        {
                            Debug.Log("障目被免疫了");
                            runTypeDKDebuf(atRoleVO, defRoleVO);
                            return;
                        }
                        else if (atRoleVO.isMYDH == true && _debuf.Key > 46 && _debuf.Key < 50)
                        {
                            Debug.Log("钝化被免疫了");
                            runTypeDKDebuf(atRoleVO, defRoleVO);
                            return;
                        }
                        else if (UnityEngine.Random.Range(0, 100) >= defRoleVO.rx || _debuf.rxyx > 0 || defRoleVO.iswsRX)
                        {

                            // At most one stack: debufAdd refreshes a same-Key debuf already on
                            // the target instead of adding another.
                            if (debufAdd(defRoleVO, _debuf))
                            {
                                defRoleVO.fightTempDataVO.debufList.Add(_debuf);
                                defRoleVO.fightTempDataVO.alldebuflist.Add(_debuf);
                                defRoleVO.fightTempDataVO.slfadddebuflist.Add(_debuf);
                                _debuf._ID = defRoleVO.fightTempDataVO.ID;
                                _debuf._deID = defRoleVO.fightTempDataVO.ID;
                                _debuf._deroleVO = defRoleVO;
                                // Here the caller's attacker is passed first to runTypeSDDebuf.
                                // addBufforDebuff's toDW 0 branch passes the target twice instead.
                                runTypeSDDebuf(atRoleVO, defRoleVO, _debuf);
                                dispatchEvent(GlobalEvent.FIGHT_DEBUF_ADD, _debuf);
                            }
                        }
                        else
                        {
                            //替身技能
                            runTypeDKDebuf(atRoleVO, defRoleVO);
                            // Failed resistance roll, handled like an immunity match.
                            return;
                        }
                    }
                    else
                    {
                        // Blocked by the isSJBD and isMYDEBUF gate.
                        runTypeDKDebuf(atRoleVO, defRoleVO);
                        return;
                    }
                }
                else
                {
                    // Blocked by isMYDebuf. This is the end of the method, so no return is needed.
                    runTypeDKDebuf(atRoleVO, defRoleVO);
                }
            }
        }




        #region 每秒触发事件

        /// <summary>
        /// 每秒触发事件
        /// </summary>
        public void runTypeTime()
        {

            // Advances every time-based effect by Time.deltaTime, so the timers count seconds of
            // frame time and move only as often as this method is called. The first loop drives
            // per-slot item effects from itemVOss. The second loop drives bdjn entries whose
            // runType is FightingHitType.Time. Null roleList slots are skipped in both loops.
            for (int i = 0; i < fightingService.roleList.Count; i++)
            {
                // Only null slots are skipped in this first loop; isTCZD is not checked here.
                if (fightingService.roleList[i] != null)
                {

                    // Slot i of itemVOss pairs with roleList[i], the role that receives heals and
                    // applies debufs below.
                    List<ItemVO> itemList = itemVOss[i];
                    for (int j = 0; j < itemList.Count; j++)
                    {
                        // Simple timers for ids 500005, 500006, 500007, 500016, 500021 to 500024
                        // and 500026. Elapsed time grows until it passes 12, 6, 20, 30, 7 or 2
                        // seconds respectively, and then isft is set. This loop never clears isft
                        // or resets nowTime for these ids, so once set the flag stays set as far
                        // as this method is concerned.
                        if (itemList[j].id == 500005)
                        {
                            itemList[j].nowTime += Time.deltaTime;
                            if (itemList[j].nowTime >= 12)
                            {
                                itemList[j].isft = true;
                            }
                        }
                        if (itemList[j].id == 500006)
                        {
                            itemList[j].nowTime += Time.deltaTime;
                            if (itemList[j].nowTime >= 6)
                            {
                                itemList[j].isft = true;
                            }
                        }
                        if (itemList[j].id == 500007)
                        {
                            itemList[j].nowTime += Time.deltaTime;
                            if (itemList[j].nowTime >= 20)
                            {
                                itemList[j].isft = true;
                            }
                        }
                        if (itemList[j].id == 500007)
                        {
                            itemList[j].nowTime += Time.deltaTime;
                            if (itemList[j].nowTime >= 20)
                            {
                                itemList[j].isft = true;
                            }
                        }
                        if (itemList[j].id == 500016)
                        {
                            itemList[j].nowTime += Time.deltaTime;
                            if (itemList[j].nowTime >= 30)
                            {
                                itemList[j].isft = true;
                            }
                        }
                        if (itemList[j].id == 500021 || itemList[j].id == 500022 || itemList[j].id == 500023 || itemList[j].id == 500024)
                        {
                            itemList[j].nowTime += Time.deltaTime;
                            if (itemList[j].nowTime >= 7)
                            {
                                itemList[j].isft = true;
                            }
                        }
                        if (itemList[j].id == 500026)
                        {
                            itemList[j].nowTime += Time.deltaTime;
                            if (itemList[j].nowTime >= 2)
                            {
                                itemList[j].isft = true;
                            }
                        }

                        // Two-phase heal for ids 500029 and 500030. While number is 0 the item
                        // waits 10 seconds, then heals a fifth of the missing HP, rounded half up,
                        // and stores that amount in hfbnum. After that, each full second adds
                        // hfbnum again until number reaches 5, giving five equal heals in all.
                        // Example: allHp 1000 and nowHp 397 give 603 / 5 + 0.5 = 121.1, so each
                        // heal is 121.
                        if (itemList[j].id == 500029 || itemList[j].id == 500030)
                        {
                            itemList[j].nowTime += Time.deltaTime;
                            // number counts heals already given; 0 means the first heal has not
                            // happened yet.
                            if (itemList[j].number == 0)
                            {
                                if (itemList[j].nowTime >= 10)
                                {
                                    itemList[j].number++;
                                    itemList[j].nowTime = 0;
                                    // The amount is fixed at the first heal and reused for the
                                    // four follow-ups, even if HP changes in between.
                                    int hpnum = (int)((fightingService.roleList[i].fightTempDataVO.allHp - fightingService.roleList[i].fightTempDataVO.nowHp) / 5f + 0.5f);
                                    itemList[j].hfbnum = hpnum;
                                    // hfbnum holds the amount the follow-up ticks repeat.
                                    if (hpnum != 0)
                                    {
                                        // The heal goes straight onto nowHp with no cap at allHp.
                                        // The popup is type 4 with a leading plus.
                                        fightingService.roleList[i].fightTempDataVO.nowHp += hpnum;
                                        RoleTop _roleTop = new RoleTop();
                                        _roleTop.content = "+" + hpnum;
                                        _roleTop.id = fightingService.roleList[i].fightTempDataVO.ID;
                                        _roleTop.Ismove = false;
                                        _roleTop.type = 4;
                                        dispatchEvent(GlobalEvent.FIGHT_HURT_OR_ADDHP, _roleTop);
                                        // Passes the healed role as both sides, with zero hurt and
                                        // the heal as zlnum, so changeCHZ spreads the heal over
                                        // chzArr slots.
                                        changeCHZ(fightingService.roleList[i], fightingService.roleList[i], 0, hpnum);
                                    }
                                    //补充debuf
                                    if (itemList[j].id == 500030)
                                    {
                                        //禁锢
                                        tfAdddebuf(fightingService.roleList[i], fightingService.roleList[i], 59, 500030);
                                    }
                                }
                            }
                            else if (itemList[j].number < 5 && itemList[j].nowTime >= 1)
                            {
                                // Follow-up heal. nowTime restarts at 0 after each one, so the
                                // heals come one second apart.
                                itemList[j].number++;
                                itemList[j].nowTime = 0;
                                if (itemList[j].hfbnum != 0)
                                {
                                    fightingService.roleList[i].fightTempDataVO.nowHp += itemList[j].hfbnum;
                                    RoleTop _roleTop = new RoleTop();
                                    _roleTop.content = "+" + itemList[j].hfbnum;
                                    _roleTop.id = fightingService.roleList[i].fightTempDataVO.ID;
                                    _roleTop.Ismove = false;
                                    _roleTop.type = 4;
                                    dispatchEvent(GlobalEvent.FIGHT_HURT_OR_ADDHP, _roleTop);
                                }
                                // isft is set on each follow-up heal, not on the first one.
                                itemList[j].isft = true;
                            }
                        }
                        // Same scheme as 500029 with a 5 second first delay, no changeCHZ call and
                        // no debuf.
                        if (itemList[j].id == 500031)
                        {
                            itemList[j].nowTime += Time.deltaTime;
                            if (itemList[j].number == 0)
                            {
                                if (itemList[j].nowTime >= 5)
                                {
                                    itemList[j].number++;
                                    itemList[j].nowTime = 0;
                                    int hpnum = (int)((fightingService.roleList[i].fightTempDataVO.allHp - fightingService.roleList[i].fightTempDataVO.nowHp) / 5f + 0.5f);
                                    itemList[j].hfbnum = hpnum;
                                    if (hpnum != 0)
                                    {
                                        fightingService.roleList[i].fightTempDataVO.nowHp += hpnum;
                                        RoleTop _roleTop = new RoleTop();
                                        _roleTop.content = "+" + hpnum;
                                        _roleTop.id = fightingService.roleList[i].fightTempDataVO.ID;
                                        _roleTop.Ismove = false;
                                        _roleTop.type = 4;
                                        dispatchEvent(GlobalEvent.FIGHT_HURT_OR_ADDHP, _roleTop);
                                    }
                                }
                            }
                            else if (itemList[j].number < 5 && itemList[j].nowTime >= 1)
                            {
                                itemList[j].number++;
                                itemList[j].nowTime = 0;
                                if (itemList[j].hfbnum != 0)
                                {
                                    fightingService.roleList[i].fightTempDataVO.nowHp += itemList[j].hfbnum;
                                    RoleTop _roleTop = new RoleTop();
                                    _roleTop.content = "+" + itemList[j].hfbnum;
                                    _roleTop.id = fightingService.roleList[i].fightTempDataVO.ID;
                                    _roleTop.Ismove = false;
                                    _roleTop.type = 4;
                                    dispatchEvent(GlobalEvent.FIGHT_HURT_OR_ADDHP, _roleTop);
                                }
                                itemList[j].isft = true;
                            }
                        }
                        if (itemList[j].id == 500032)
                        {
                            // Adds 10 to tempxx on every call while the item is present, with no
                            // timer, so the total depends on how often this method runs.
                            fightingService.roleList[i].fightTempDataVO.tempxx += 10;
                        }
                        if (itemList[j].id == 500033)
                        {
                            // After 10 seconds, picks a random live role from the opposite side
                            // and applies debuf 57 from this role, tagged 500033. Nothing in this
                            // branch resets nowTime, so once past 10 seconds it runs on every
                            // later call.
                            itemList[j].nowTime += Time.deltaTime;

                            if (itemList[j].nowTime >= 10)
                            {
                                List<RoleVO> roleVOs = new List<RoleVO>();
                                // IDs 0 to 3 are the myList side, so their targets come from
                                // enemyList; other IDs draw from myList.
                                if (fightingService.roleList[i].fightTempDataVO.ID < 4)
                                {
                                    // isTCZD roles are left out of the pool.
                                    for (int e = 0; e < fightingService.enemyList.Count; e++)
                                    {
                                        if (fightingService.enemyList[e] != null && fightingService.enemyList[e].fightTempDataVO.isTCZD == false)
                                        {
                                            roleVOs.Add(fightingService.enemyList[e]);
                                        }
                                    }
                                }
                                else
                                {
                                    for (int e = 0; e < fightingService.myList.Count; e++)
                                    {
                                        if (fightingService.myList[e] != null && fightingService.myList[e].fightTempDataVO.isTCZD == false)
                                        {
                                            roleVOs.Add(fightingService.myList[e]);
                                        }
                                    }
                                }
                                // Random.Range(0, Count) gives a uniform index. The Count check
                                // below skips the debuf when no live role is found.
                                int num = UnityEngine.Random.Range(0, roleVOs.Count);
                                if (roleVOs.Count > 0)
                                {
                                    tfAdddebuf(fightingService.roleList[i], roleVOs[num], 57, 500033);
                                }
                            }
                        }
                        // After 10 seconds, applies debuf 59 to a random live opposing role, with
                        // that role as both applier and holder, so tfAdddebuf's self gate applies.
                        if (itemList[j].id == 500034)
                        {
                            itemList[j].nowTime += Time.deltaTime;

                            if (itemList[j].nowTime >= 10)
                            {
                                List<RoleVO> roleVOs = new List<RoleVO>();
                                if (fightingService.roleList[i].fightTempDataVO.ID < 4)
                                {
                                    for (int e = 0; e < fightingService.enemyList.Count; e++)
                                    {
                                        if (fightingService.enemyList[e] != null && fightingService.enemyList[e].fightTempDataVO.isTCZD == false)
                                        {
                                            roleVOs.Add(fightingService.enemyList[e]);
                                        }
                                    }
                                }
                                else
                                {
                                    for (int e = 0; e < fightingService.myList.Count; e++)
                                    {
                                        if (fightingService.myList[e] != null && fightingService.myList[e].fightTempDataVO.isTCZD == false)
                                        {
                                            roleVOs.Add(fightingService.myList[e]);
                                        }
                                    }
                                }
                                int num = UnityEngine.Random.Range(0, roleVOs.Count);
                                tfAdddebuf(roleVOs[num], roleVOs[num], 59, 500034);
                            }
                        }
                        // Like 500034, with a 15 second delay and debuf 57.
                        if (itemList[j].id == 500035)
                        {
                            itemList[j].nowTime += Time.deltaTime;

                            if (itemList[j].nowTime >= 15)
                            {
                                List<RoleVO> roleVOs = new List<RoleVO>();
                                if (fightingService.roleList[i].fightTempDataVO.ID < 4)
                                {
                                    for (int e = 0; e < fightingService.enemyList.Count; e++)
                                    {
                                        if (fightingService.enemyList[e] != null && fightingService.enemyList[e].fightTempDataVO.isTCZD == false)
                                        {
                                            roleVOs.Add(fightingService.enemyList[e]);
                                        }
                                    }
                                }
                                else
                                {
                                    for (int e = 0; e < fightingService.myList.Count; e++)
                                    {
                                        if (fightingService.myList[e] != null && fightingService.myList[e].fightTempDataVO.isTCZD == false)
                                        {
                                            roleVOs.Add(fightingService.myList[e]);
                                        }
                                    }
                                }
                                int num = UnityEngine.Random.Range(0, roleVOs.Count);
                                tfAdddebuf(roleVOs[num], roleVOs[num], 57, 500035);
                            }
                        }

                        // Like 500034, with a 15 second delay and debuf 34.
                        if (itemList[j].id == 500036)
                        {
                            itemList[j].nowTime += Time.deltaTime;

                            if (itemList[j].nowTime >= 15)
                            {
                                List<RoleVO> roleVOs = new List<RoleVO>();
                                if (fightingService.roleList[i].fightTempDataVO.ID < 4)
                                {
                                    for (int e = 0; e < fightingService.enemyList.Count; e++)
                                    {
                                        if (fightingService.enemyList[e] != null && fightingService.enemyList[e].fightTempDataVO.isTCZD == false)
                                        {
                                            roleVOs.Add(fightingService.enemyList[e]);
                                        }
                                    }
                                }
                                else
                                {
                                    for (int e = 0; e < fightingService.myList.Count; e++)
                                    {
                                        if (fightingService.myList[e] != null && fightingService.myList[e].fightTempDataVO.isTCZD == false)
                                        {
                                            roleVOs.Add(fightingService.myList[e]);
                                        }
                                    }
                                }
                                int num = UnityEngine.Random.Range(0, roleVOs.Count);
                                tfAdddebuf(roleVOs[num], roleVOs[num], 34, 500036);
                            }
                        }
                    }
                }
            }
            // Second pass: bdjn entries whose runType is Time, for live roles only (isTCZD false).
            int count = fightingService.roleList.Count;
            for (int i = 0; i < count; i++)
            {
                if (fightingService.roleList[i] != null && fightingService.roleList[i].fightTempDataVO.isTCZD == false)
                {
                    // mybdjnList and lsbdjnList are merged into a fresh list on each call. Entries
                    // that the effects below add to either list are not visited until the next
                    // call.
                    List<bdjn> bdjnlist = new List<bdjn>();
                    RoleVO roleVO = fightingService.roleList[i];
                    // Own entries come before temporary ones, which fixes the firing order within
                    // a call.
                    bdjnlist.AddRange(fightingService.roleList[i].fightTempDataVO.mybdjnList);
                    bdjnlist.AddRange(fightingService.roleList[i].fightTempDataVO.lsbdjnList);
                    var bdCount = bdjnlist.Count;
                    for (int j = 0; j < bdCount; j++)
                    {
                        if (bdjnlist[j] != null && bdjnlist[j].runType == (int)FightingHitType.Time && bdjnlist[j].isRun == true)
                        {
                            // maxBDadd 0 means no limit; otherwise the entry fires only while cfcs
                            // is below maxBDadd. In this loop only the mwlzt branch raises cfcs.
                            if (bdjnlist[j].maxBDadd == 0 || bdjnlist[j].cfcs < bdjnlist[j].maxBDadd)
                            {
                                // Entries with dcm set have isfirst raised from 0 to 1 the first
                                // time they tick.
                                if (bdjnlist[j].dcm > 0 && bdjnlist[j].isfirst == 0)
                                {
                                    bdjnlist[j].isfirst++;
                                }
                                // nowTime accumulates and is reset to 0 when it reaches time,
                                // which drops any overshoot. An entry with time 5 fires roughly
                                // every 5 seconds.
                                bdjnlist[j].nowTime += Time.deltaTime;
                                if (bdjnlist[j].nowTime >= bdjnlist[j].time)
                                {
                                    bdjnlist[j].nowTime = 0;
                                    // Each firing is announced with FIGHT_SHOW_BDJN before any
                                    // effect is applied.
                                    Sjshow sj = new Sjshow();
                                    sj.bdjn = bdjnlist[j];
                                    dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj);
                                    // toDW 0: with onePlayer 1 the effect applies to the owning
                                    // role itself. Otherwise each non-null role in the bdjn
                                    // owner's dyroleVOs gets a call, with that role first and the
                                    // owner second.
                                    if (bdjnlist[j].toDW == 0)
                                    {
                                        //自己
                                        if (bdjnlist[j].onePlayer == 1)
                                        {
                                            // The role is passed in both positions, so the target
                                            // is the same whatever toDW selects.
                                            addBufforDebuff(fightingService.roleList[i], fightingService.roleList[i], bdjnlist[j], true, false);
                                        }
                                        else
                                        {
                                            // The group comes from the bdjn's own roleVO, not from
                                            // roleList[i].
                                            int ss = bdjnlist[j].roleVO.fightTempDataVO.dyroleVOs.Count;
                                            List<RoleVO> roleVOs = bdjnlist[j].roleVO.fightTempDataVO.dyroleVOs;
                                            for (int s = 0; s < ss; s++)
                                            {
                                                if (roleVOs[s] != null)
                                                {
                                                    addBufforDebuff(roleVOs[s], bdjnlist[j].roleVO, bdjnlist[j], true, false);
                                                }
                                            }
                                        }
                                    }
                                    else if (bdjnlist[j].toDW == 1)
                                    {
                                        //敌人
                                        if (bdjnlist[j].onePlayer == 1)
                                        {
                                            addBufforDebuff(fightingService.roleList[i], fightingService.roleList[i], bdjnlist[j], true, false);
                                        }
                                        else
                                        {
                                            // toDW 1 group case: each non-null role in the owner's
                                            // enemyVOs is passed first and the owner second, so
                                            // the non-zero toDW puts the effect on each enemy.
                                            Debug.Log("敌方群体");
                                            int ss = bdjnlist[j].roleVO.fightTempDataVO.enemyVOs.Count;
                                            List<RoleVO> roleVOs = bdjnlist[j].roleVO.fightTempDataVO.enemyVOs;
                                            for (int s = 0; s < ss; s++)
                                            {
                                                if (roleVOs[s] != null)
                                                {
                                                    addBufforDebuff(roleVOs[s], bdjnlist[j].roleVO, bdjnlist[j], true, false);
                                                }
                                            }
                                        }
                                    }
                                    // toDW 2 picks one random non-null ally from the owner's
                                    // dyroleVOs; toDW 3 below does the same over enemyVOs. Once
                                    // the list is non-empty, inder is always a valid index.
                                    if (bdjnlist[j].toDW == 2)
                                    {
                                        int inder = -1;
                                        List<RoleVO> roleVOs = new List<RoleVO>();
                                        int ss = bdjnlist[j].roleVO.fightTempDataVO.dyroleVOs.Count;
                                        List<RoleVO> roleVOs1 = bdjnlist[j].roleVO.fightTempDataVO.dyroleVOs;
                                        for (int s = 0; s < ss; s++)
                                        {
                                            if (roleVOs1[s] != null)
                                            {
                                                roleVOs.Add(roleVOs1[s]);
                                            }
                                        }
                                        if (roleVOs.Count > 0)
                                        {
                                            inder = UnityEngine.Random.Range(0, roleVOs.Count);
                                            if (inder > -1)
                                            {
                                                addBufforDebuff(roleVOs[inder], bdjnlist[j].roleVO, bdjnlist[j], true, false);

                                            }
                                        }
                                    }

                                    if (bdjnlist[j].toDW == 3)
                                    {
                                        int inder = -1;
                                        List<RoleVO> roleVOs = new List<RoleVO>();
                                        int ss = bdjnlist[j].roleVO.fightTempDataVO.enemyVOs.Count;
                                        List<RoleVO> roleVOs1 = bdjnlist[j].roleVO.fightTempDataVO.enemyVOs;
                                        for (int s = 0; s < ss; s++)
                                        {
                                            if (roleVOs1[s] != null)
                                            {
                                                roleVOs.Add(roleVOs1[s]);
                                            }
                                        }
                                        if (roleVOs.Count > 0)
                                        {
                                            inder = UnityEngine.Random.Range(0, roleVOs.Count);
                                            if (inder > -1)
                                            {
                                                addBufforDebuff(roleVOs[inder], bdjnlist[j].roleVO, bdjnlist[j], true, false);
                                            }
                                        }
                                    }
                                    //机缘差值伤害随机敌人
                                    if (bdjnlist[j].dm > 0)
                                    {
                                        // dm: picks a random live enemy of this role and deals
                                        // damage from the jiyuan gap, but only when this role's
                                        // jiyuan is the higher one.
                                        List<RoleVO> roleVOs = new List<RoleVO>();
                                        for (int e = 0; e < fightingService.roleList[i].fightTempDataVO.enemyVOs.Count; e++)
                                        {
                                            RoleVO enemyVO = fightingService.roleList[i].fightTempDataVO.enemyVOs[e];
                                            if (enemyVO != null && enemyVO.fightTempDataVO.isTCZD == false)
                                            {
                                                roleVOs.Add(enemyVO);
                                            }
                                        }
                                        if (roleVOs.Count > 0)
                                        {
                                            // One uniform pick among the live enemies collected
                                            // above.
                                            int inder = UnityEngine.Random.Range(0, roleVOs.Count);
                                            int hurtNum = 0;
                                            if (bdjnlist[j].dm == 1)
                                            {
                                                Sjshow sjDm = new Sjshow();
                                                sjDm.bdjn = bdjnlist[j];
                                                sjDm.devoID = roleVOs[inder].fightTempDataVO.ID;
                                                dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sjDm);
                                                if (fightingService.roleList[i].jiyuan > roleVOs[inder].jiyuan)
                                                {
                                                    // The gap times 0.8 times lv, plus 0.5 and
                                                    // truncated. A gap of 10 at lv 3 gives 24 + 0.5, so
                                                    // 24. dm 1 also announces the target through devoID;
                                                    // other dm values skip that display.
                                                    hurtNum = (int)((fightingService.roleList[i].jiyuan - roleVOs[inder].jiyuan) * 0.8f * fightingService.roleList[i].lv + 0.5f);
                                                }
                                            }
                                            else if (fightingService.roleList[i].jiyuan > roleVOs[inder].jiyuan)
                                            {
                                                hurtNum = (int)((fightingService.roleList[i].jiyuan - roleVOs[inder].jiyuan) * 0.8f * fightingService.roleList[i].lv + 0.5f);
                                            }
                                            if (hurtNum > 0)
                                            {
                                                // The target's ID is added to tempDefIDList next to
                                                // the recorded Normal hurt.
                                                fightingService.tempDefIDList.Add(roleVOs[inder].fightTempDataVO.ID);
                                                fightingService.setHurtAndTypeDic(roleVOs[inder].fightTempDataVO.ID, hurtNum, (int)HurtType.Normal, 0);
                                            }
                                        }
                                    }
                                    // dcm entries raise bei and isfirst by one per firing while
                                    // bei is below maxBDadd.
                                    if (bdjnlist[j].dcm > 0 && bdjnlist[j].bei < bdjnlist[j].maxBDadd)
                                    {
                                        bdjnlist[j].bei++;
                                        bdjnlist[j].isfirst++;
                                        Debug.Log("大聪明触发");
                                    }
                                    //清楚debuff
                                    if (bdjnlist[j].qsyzdebuf > 0)
                                    {
                                        // qsyzdebuf: for each non-null ally in this role's
                                        // dyroleVOs that carries debufs, one random debuf is
                                        // removed by name through randomclerdebuf, with one show
                                        // event per ally cleaned.
                                        var de = roleVO.fightTempDataVO.dyroleVOs.Count;
                                        for (int a = 0; a < de; a++)
                                        {
                                            RoleVO roleVO1 = roleVO.fightTempDataVO.dyroleVOs[a];
                                            if (roleVO1 != null)
                                            {
                                                int debuflength = roleVO1.fightTempDataVO.debufList.Count;
                                                if (debuflength > 0)
                                                {
                                                    // The index is uniform over the ally's current
                                                    // debufList.
                                                    int ind = UnityEngine.Random.Range(0, debuflength);
                                                    Sjshow sj1 = new Sjshow();
                                                    sj1.bdjn = bdjnlist[j];
                                                    dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj1);
                                                    fightingService.randomclerdebuf(roleVO1, roleVO1.fightTempDataVO.debufList[ind].name);
                                                }
                                            }
                                        }

                                    }
                                    //群体、加达最高3个人攻击次数
                                    if (bdjnlist[j].ydzb > 0)
                                    {
                                        // ydzb: among this role's live allies, finds the lowest
                                        // and highest gjcshu and grants the lowest ally extra
                                        // turns.
                                        List<RoleVO> roleVOList = new List<RoleVO>();
                                        for (int a = 0; a < fightingService.roleList[i].fightTempDataVO.dyroleVOs.Count; a++)
                                        {
                                            RoleVO roleVO1 = fightingService.roleList[i].fightTempDataVO.dyroleVOs[a];
                                            if (roleVO1 != null && roleVO1.fightTempDataVO.isTCZD == false)
                                            {
                                                roleVOList.Add(roleVO1);
                                            }
                                        }
                                        if (roleVOList.Count > 0)
                                        {
                                            // Both indices start at 0 and strict comparisons keep
                                            // the earlier index on ties.
                                            int maxValue = 0;
                                            int minValue = 0;
                                            for (int a = 1; a < roleVOList.Count; a++)
                                            {
                                                if (roleVOList[a].fightTempDataVO.gjcshu > roleVOList[maxValue].fightTempDataVO.gjcshu)
                                                {
                                                    maxValue = a;
                                                }
                                                if (roleVOList[a].fightTempDataVO.gjcshu < roleVOList[minValue].fightTempDataVO.gjcshu)
                                                {
                                                    minValue = a;
                                                }
                                            }

                                            // ydzb 1 uses this role's own gjcshu minus the lowest;
                                            // ydzb 2 uses the highest minus the lowest. With
                                            // allies at 5, 2 and 4 and ydzb 2, num is 3. A result
                                            // of 0 or less grants nothing.
                                            int num = 0;
                                            //攻击次数同步自身
                                            if (bdjnlist[j].ydzb == 1)
                                            {
                                                num = fightingService.roleList[i].fightTempDataVO.gjcshu - roleVOList[minValue].fightTempDataVO.gjcshu;
                                            }
                                            //攻击次数同步最高者
                                            if (bdjnlist[j].ydzb == 2)
                                            {
                                                num = roleVOList[maxValue].fightTempDataVO.gjcshu - roleVOList[minValue].fightTempDataVO.gjcshu;
                                            }
                                            Debug.Log("攻击次数" + num);
                                            // One pass per granted turn.
                                            for (int a = 0; a < num; a++)
                                            {
                                                // Each granted turn fills the ally's nowCDTime and
                                                // calls changeGJsx with its ID, unless the ally is
                                                // already isReayFight.
                                                roleVOList[minValue].fightTempDataVO.nowCDTime = roleVOList[minValue].fightTempDataVO.allCDTime;
                                                if (roleVOList[minValue].fightTempDataVO.isReayFight == false)
                                                {
                                                    fightingService.changeGJsx(roleVOList[minValue].fightTempDataVO.ID);
                                                }

                                            }
                                        }
                                        if (bdjnlist[j].ydzb > 0)
                                        {
                                            // timeorrun 1 is the flag that runTypeMZ checks
                                            // together with tzl before adding its follow-up hurt.
                                            bdjnlist[j].timeorrun = 1;
                                        }
                                    }

                                    // mwlzt: each firing counts toward maxBDadd and lowers bei by
                                    // 0.2. runTypeYRSW can push these entries' time back by 10.
                                    if (bdjnlist[j].mwlzt > 0)
                                    {
                                        bdjnlist[j].cfcs++;
                                        bdjnlist[j].bei -= 0.2f;
                                    }
                                }
                            }
                            else
                            {
                                // Entries whose cfcs has reached maxBDadd are marked showType 2 on
                                // every later call.
                                bdjnlist[j].showType = 2;
                            }

                        }
                    }
                }

            }

        }

        #endregion

        /// <summary>
        /// 吃伤害转化为炽红值
        /// </summary>
        /// <param name="hurtnum">伤害值</param>
        private void changeCHZ(RoleVO atRoleVO,RoleVO defRoleVO, int hurtnum, int zlnum)
        {
            // Adds a value to one chzArr slot. The multiplier num sums lv × 0.1 × nowTime /
            // fightingService.temptime, truncated per entry, over defRoleVO's slfaddbuflist and
            // slfadddebuflist; lv 5, nowTime 10 and temptime 2 give 2.5, so 2. The value is
            // (hurtnum + zlnum / ally count) × (1 + num), with integer division for the share:
            // hurtnum 0, zlnum 30, three allies and num 2 give 30. Nothing happens when
            // fightingService.isDY reports the pair.
            int num = 0;
            if(fightingService.isDY(atRoleVO,defRoleVO))
            {
                return;
            }
            var count = defRoleVO.fightTempDataVO.slfaddbuflist.Count;
            for (int i = 0; i < count; i++)
            {
                if (defRoleVO.fightTempDataVO.slfaddbuflist[i] != null)
                {
                    buf buf = defRoleVO.fightTempDataVO.slfaddbuflist[i];
                    // Truncated per entry, so small contributions below 1 add nothing.
                    num += (int)(buf.lv * 0.1f * buf.nowTime / fightingService.temptime);

                }
            }
            var count2 = defRoleVO.fightTempDataVO.slfadddebuflist.Count;
            for (int i = 0; i < count2; i++)
            {
                if (defRoleVO.fightTempDataVO.slfadddebuflist[i] != null)
                {
                    debuf buf = defRoleVO.fightTempDataVO.slfadddebuflist[i];
                    num += (int)(buf.lv * 0.1f * buf.nowTime / fightingService.temptime);

                }
            }
            // The slot is the defender's ID modulo 4, so IDs 1 and 5 share slot 1.
            int chcindex = defRoleVO.fightTempDataVO.ID % 4;
            int num1 = (int)(hurtnum + zlnum / atRoleVO.fightTempDataVO.dyroleVOs.Count) * (1 + num);
            // With zlnum above zero, every non-null enemy of atRoleVO gets the value in that slot;
            // otherwise only atRoleVO does.
            if (zlnum > 0)
            {
                for (int i = 0; i < atRoleVO.fightTempDataVO.enemyVOs.Count; i++)
                {
                    if (atRoleVO.fightTempDataVO.enemyVOs[i] != null)
                        atRoleVO.fightTempDataVO.enemyVOs[i].fightTempDataVO.chzArr[chcindex] += num1;
                }
            }
            else
            {
                atRoleVO.fightTempDataVO.chzArr[chcindex] += num1;
            }
        }
        /// <summary>
        /// 伤害转火触发
        /// </summary>
        public void runTypeHurt(RoleVO atRoleVO, RoleVO defRoleVO, List<int> defIDList, Dictionary<int, List<int>> hurtDic, Dictionary<int, List<int>> hurtTypeDic, int gjType, BufAndDebuf bufAndDebuf, int hurt, skill skill)
        {
            // Reacts to a strike that dealt hurt to defRoleVO. The steps run in this order: the
            // chzArr update, the defender's HP-threshold displays, the 500033 debuf share, the
            // defender's Hurt-type bdjn entries, xmpt speed on the defender's enemies, txrh heals,
            // and then the defender's redirect and split flags (fbft, fballhurt, fbsjhurt,
            // fballtimehurt, fbfq, fbhptx*, fbklj*). hurtDic and hurtTypeDic are keyed by role ID
            // and hold parallel lists of amounts and HurtType codes. Several steps remove the
            // defender's keys before recording a replacement, so each later step sees the
            // rewritten state.
            changeCHZ(atRoleVO, defRoleVO, hurt, 0);
            runTypeJSHP(atRoleVO, defRoleVO);
            if (defRoleVO.fightTempDataVO.debufList.Count > 0)
            {
                for (int i = 0; i < defRoleVO.fightTempDataVO.debufList.Count; i++)
                {
                    // For each defender debuf carrying fbly 500033, 30% of hurt, rounded half up,
                    // goes to the debuf's _deID as Other. hurt 101 gives 30.3 + 0.5, so 30.
                    if (defRoleVO.fightTempDataVO.debufList[i] != null && defRoleVO.fightTempDataVO.debufList[i].fbly == 500033)
                    {
                        defIDList.Add(defRoleVO.fightTempDataVO.debufList[i]._deID);
                        fightingService.setHurtAndTypeDic(defRoleVO.fightTempDataVO.debufList[i]._deID, (int)(hurt * 0.3f + 0.5f), (int)HurtType.Other, 0);
                    }
                }
            }
            // A fresh merged list of the defender's own and temporary entries, so effects that add
            // entries do not disturb this pass.
            List<bdjn> bdjnlist = new List<bdjn>();
            bdjnlist.AddRange(defRoleVO.fightTempDataVO.mybdjnList);
            bdjnlist.AddRange(defRoleVO.fightTempDataVO.lsbdjnList);
            var count = bdjnlist.Count;
            for (int i = 0; i < count; i++)
            {
                if (bdjnlist[i] != null && bdjnlist[i].runType == (int)FightingHitType.Hurt && bdjnlist[i].isRun == true)
                {
                    if (bdjnlist[i].maxBDadd == 0 || bdjnlist[i].cfcs < bdjnlist[i].maxBDadd)
                    {
                        // Entries with useJY above zero are skipped entirely, including the
                        // effects after the roll that otherwise run unconditionally.
                        if (bdjnlist[i].useJY <= 0)
                        {
                            int ind = 0;
                            // runRandom −1 makes the chance rise as the attacker's HP falls: 100 −
                            // (HP percent + 0.5), truncated. At 300 of 1000 HP that is 100 − 30.5
                            // = 69.5, so a 69% chance.
                            if (bdjnlist[i].runRandom == -1)
                            {
                                Debug.Log("天魔幻境");
                                ind = (int)(100 - ((atRoleVO.fightTempDataVO.nowHp / (atRoleVO.fightTempDataVO.allHp * 1f)) * 100 + 0.5));
                            }
                            else
                            {
                                ind = bdjnlist[i].runRandom;
                            }

                            // The roll gates only the block up to the hurtMove branch. The dxmx,
                            // sjsubSpeed, sjsubhf, addjlz, DYlast and XYlast steps below run on
                            // every pass of an eligible entry, whether the roll succeeds or not.
                            if (UnityEngine.Random.Range(0, 100) < ind)
                            {
                                // Entries with hurtMove announce themselves later with both role
                                // IDs, so they skip the plain show here.
                                if (bdjnlist[i].hurtMove <= 0)
                                {
                                    Debug.Log(bdjnlist[i].Key + "触发的ID");
                                    Sjshow sj = new Sjshow();
                                    sj.bdjn = bdjnlist[i];
                                    dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj);
                                }
                                // toDW 1 passes the attacker first, so the non-zero toDW puts the
                                // effect on the attacker. Other toDW values pass the defender
                                // twice. The cdzt and skill checks all lead to the same call.
                                if (bdjnlist[i].toDW == 1)
                                {
                                    if (bdjnlist[i].cdzt == 1)
                                    {
                                        if (skill != null && skill.useType == (int)SkillType.SJ)
                                        {
                                            addBufforDebuff(atRoleVO, defRoleVO, bdjnlist[i], true, false);

                                        }
                                        else
                                        {
                                            addBufforDebuff(atRoleVO, defRoleVO, bdjnlist[i], true, false);
                                        }
                                    }
                                    else
                                    {
                                        addBufforDebuff(atRoleVO, defRoleVO, bdjnlist[i], true, false);
                                    }
                                }
                                else
                                {
                                    addBufforDebuff(defRoleVO, defRoleVO, bdjnlist[i], true, false);
                                }
                                //触发暴击真气
                                if (bdjnlist[i].msy > 0)
                                {
                                    // msy: the defender loses 30% of nowCDTime, truncated and
                                    // floored at 0; 55 becomes 39 with a popup of −16. Remove(0)
                                    // on the type list deletes the first element whose value is 0,
                                    // not the element at index 0.
                                    int num = (int)(defRoleVO.fightTempDataVO.nowCDTime * 0.3f);
                                    hurtTypeDic[defRoleVO.fightTempDataVO.ID].Remove(0);
                                    defRoleVO.fightTempDataVO.nowCDTime -= num;
                                    if (defRoleVO.fightTempDataVO.nowCDTime <= 0)
                                    {
                                        defRoleVO.fightTempDataVO.nowCDTime = 0;

                                    }
                                    RoleTop _roleTop = new RoleTop();
                                    _roleTop.content = "-" + num;
                                    _roleTop.id = defRoleVO.fightTempDataVO.ID;
                                    _roleTop.Ismove = false;
                                    _roleTop.type = 2;
                                    dispatchEvent(GlobalEvent.FIGH_JLZADDORLOW, _roleTop);
                                }
                                //伤害转化真气
                                if (bdjnlist[i].hurtToZL > 0)
                                {
                                    // hurtToZL: each defender entry below HurtType.Other is
                                    // converted in place.
                                    int tempCount = hurtTypeDic[defRoleVO.fightTempDataVO.ID].Count;
                                    for (int j = 0; j < tempCount; j++)
                                    {
                                        if (hurtTypeDic[defRoleVO.fightTempDataVO.ID][j] < (int)HurtType.Other)
                                        {
                                            {
                                                // Scaled by 1 + hf/100 and rounded half up, so hf 25
                                                // turns 200 into 250.5 and then 250. The type
                                                // becomes 4, the code this class passes when
                                                // recording heals, and runTypeHFSM runs for each
                                                // converted amount.
                                                hurtDic[defRoleVO.fightTempDataVO.ID][j] = (int)(hurtDic[defRoleVO.fightTempDataVO.ID][j] * (1 + defRoleVO.hf / 100f) + 0.5f);
                                                hurtTypeDic[defRoleVO.fightTempDataVO.ID][j] = 4;
                                                runTypeHFSM(atRoleVO, defRoleVO, hurtDic[defRoleVO.fightTempDataVO.ID][j]);
                                            }
                                        }
                                    }
                                }
                                //伤害脆弱目标
                                if (bdjnlist[i].hurtMove > 0)
                                {
                                    int num = UnityEngine.Random.Range(0, 100);
                                    // hurtMove: each defender entry below Other is mirrored onto
                                    // the attacker as Normal unless the attacker has isSHMY. The
                                    // defender's entries are then dropped.
                                    Sjshow sj = new Sjshow();
                                    sj.bdjn = bdjnlist[i];
                                    sj.ID = defRoleVO.fightTempDataVO.ID;
                                    sj.devoID = atRoleVO.fightTempDataVO.ID;
                                    dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj);

                                    int length = 0;
                                    // The ContainsKey check lets a defender with no recorded hurt
                                    // pass with length 0.
                                    if (hurtTypeDic.ContainsKey(defRoleVO.fightTempDataVO.ID))
                                    {
                                        length = hurtTypeDic[defRoleVO.fightTempDataVO.ID].Count;
                                    }

                                    for (int j = 0; j < length; j++)
                                    {
                                        if (hurtTypeDic[defRoleVO.fightTempDataVO.ID][j] < (int)HurtType.Other && atRoleVO.isSHMY == false)
                                        {
                                            int hp = hurtDic[defRoleVO.fightTempDataVO.ID][j];
                                            fightingService.setHurtAndTypeDic(atRoleVO.fightTempDataVO.ID, hp, (int)HurtType.Normal, 0);
                                        }

                                    }
                                    // Dropping both keys cancels the original hurt on the
                                    // defender.
                                    hurtDic.Remove(defRoleVO.fightTempDataVO.ID);
                                    hurtTypeDic.Remove(defRoleVO.fightTempDataVO.ID);
                                    // Debufs this strike put on the defender, listed in
                                    // bufAndDebuf._debufList, are taken off it. They are moved to
                                    // the attacker only when the attacker lacks isMYDebuf.
                                    for (int j = 0; j < bufAndDebuf._debufList.Count; j++)
                                    {
                                        if (bufAndDebuf._debufList[j] != null)
                                        {
                                            defRoleVO.fightTempDataVO.debufList.Remove(bufAndDebuf._debufList[j]);
                                            if (atRoleVO.isMYDebuf == false)
                                            {
                                                bufAndDebuf._debufList[j]._ID = atRoleVO.fightTempDataVO.ID;
                                                // _ID is rewritten so the moved debuf belongs to the
                                                // attacker.
                                                atRoleVO.fightTempDataVO.debufList.Add(bufAndDebuf._debufList[j]);
                                            }

                                        }
                                    }
                                }

                            }
                            //自身掉血给队友加血
                            if (bdjnlist[i].dxmx > 0)
                            {
                                // dxmx: a heal of dxmx percent of hurt, at least 1, for a random
                                // ally of the defender chosen by fightingToRandom.
                                int index = -1;
                                Debug.Log("自己掉血随机队友加血");
                                Debug.Log(hurt + "伤害");
                                Debug.Log(bdjnlist[i].dxmx + "回血参数");
                                // hurt 250 with dxmx 10 gives 25. A result below 1, such as hurt 5
                                // with dxmx 10, is raised to 1.
                                int number = (int)(bdjnlist[i].dxmx / 100f * hurt);
                                if (number < 1)
                                {
                                    number = 1;
                                }
                                if (defRoleVO.fightTempDataVO.ID < 4)
                                {
                                    // fightingToRandom's result is used as a roleList index, with
                                    // −1 meaning no pick.
                                    index = fightingService.fightingToRandom(fightingService.myList, defRoleVO.fightTempDataVO.ID);
                                }
                                else
                                {
                                    index = fightingService.fightingToRandom(fightingService.enemyList, defRoleVO.fightTempDataVO.ID);
                                }
                                if (index > -1)
                                {
                                    // Scaled by the receiving ally's hf, so 25 with hf 20 becomes
                                    // 30.
                                    number = (int)((fightingService.roleList[index].hf / 100f + 1) * number);
                                    defIDList.Add(fightingService.roleList[index].fightTempDataVO.ID);
                                    fightingService.setHurtAndTypeDic(fightingService.roleList[index].fightTempDataVO.ID, number, 4, 0);
                                    runTypeHFSM(atRoleVO, defRoleVO, number);
                                }
                            }

                            if (bdjnlist[i].sjsubSpeed > 0)
                            {
                                // sjsubSpeed and sjsubhf each add one use toward maxBDadd and
                                // lower bei by 0.125 per hurt. An entry with bei 1 and both flags
                                // reaches 0.75 after one hurt.
                                bdjnlist[i].cfcs += 1;
                                bdjnlist[i].bei -= 0.125f;
                            }
                            if (bdjnlist[i].sjsubhf > 0)
                            {
                                bdjnlist[i].cfcs += 1;
                                bdjnlist[i].bei -= 0.125f;
                            }
                            if (bdjnlist[i].addjlz > 0)
                            {

                                // addjlz: the attacker's nowCDTime grows by addjlz percent of its
                                // allCDTime, capped at allCDTime. allCDTime 100 and addjlz 15 give
                                // 15.
                                float count2 = atRoleVO.fightTempDataVO.allCDTime * bdjnlist[i].addjlz / 100f;
                                atRoleVO.fightTempDataVO.nowCDTime += count2;
                                if (atRoleVO.fightTempDataVO.nowCDTime > atRoleVO.fightTempDataVO.allCDTime)
                                {
                                    atRoleVO.fightTempDataVO.nowCDTime = atRoleVO.fightTempDataVO.allCDTime;
                                }
                                RoleTop _roleTop = new RoleTop();
                                _roleTop.content = "+" + (int)count2;
                                _roleTop.id = defRoleVO.fightTempDataVO.ID;
                                _roleTop.Ismove = false;
                                _roleTop.type = 2;
                                dispatchEvent(GlobalEvent.FIGH_JLZADDORLOW, _roleTop);
                            }
                            // DYlast: when hurt exceeds DYlast percent of the defender's lastHurt,
                            // it becomes hurt × DYlast / 100. lastHurt 100, DYlast 150 and hurt
                            // 200 give 300.
                            if (bdjnlist[i].DYlast > 0 && defRoleVO.fightTempDataVO.lastHurt > 0)
                            {
                                hurt = hurt > defRoleVO.fightTempDataVO.lastHurt * (bdjnlist[i].DYlast / 100f) ? (int)(hurt * bdjnlist[i].DYlast / 100f) : hurt;
                            }
                            // XYlast: when hurt is under XYlast percent of lastHurt, it becomes
                            // hurt × XYlast / 100. lastHurt 100, XYlast 50 and hurt 40 give 20.
                            if (bdjnlist[i].XYlast > 0 && defRoleVO.fightTempDataVO.lastHurt > 0)
                            {
                                hurt = hurt < defRoleVO.fightTempDataVO.lastHurt * (bdjnlist[i].XYlast / 100f) ? (int)(hurt * bdjnlist[i].XYlast / 100f) : hurt;
                            }
                            // Either flag stores the new lastHurt and replaces the defender's
                            // pending hurt with a single gjType entry holding the adjusted value.
                            // The local hurt keeps the new value, so the redirect steps further
                            // down use it too.
                            if (bdjnlist[i].DYlast > 0 || bdjnlist[i].XYlast > 0)
                            {

                                Debug.Log("测试问题打印");
                                defRoleVO.fightTempDataVO.lastHurt = hurt;
                                hurtDic.Remove(defRoleVO.fightTempDataVO.ID);
                                fightingService.hurtTypeDic.Remove(defRoleVO.fightTempDataVO.ID);
                                fightingService.setHurtAndTypeDic(defRoleVO.fightTempDataVO.ID, hurt, gjType, 0);
                            }


                        }
                    }
                }
            }

            // xmpt: each live enemy of the defender that holds an xmpt entry sets its tempSpeed
            // from its own enemies' combined HP.
            for (int ind = 0; ind < defRoleVO.fightTempDataVO.enemyVOs.Count; ind++)
            {
                RoleVO roleVO1 = defRoleVO.fightTempDataVO.enemyVOs[ind];
                if (roleVO1 != null && roleVO1.fightTempDataVO.isTCZD == false)
                {
                    List<bdjn> bdjnList = new List<bdjn>();
                    bdjnList.AddRange(roleVO1.fightTempDataVO.mybdjnList);
                    bdjnList.AddRange(roleVO1.fightTempDataVO.lsbdjnList);
                    for (int bdInd = 0; bdInd < bdjnList.Count; bdInd++)
                    {

                        if (bdjnList[bdInd].xmpt > 0)
                        {
                            int count1 = 0;
                            int jsum1 = 0;
                            List<RoleVO> roleVOs = roleVO1.fightTempDataVO.enemyVOs;
                            for (int fron = 0; fron < roleVOs.Count; fron++)
                            {
                                if (roleVOs[fron] != null && roleVOs[fron].fightTempDataVO.isTCZD == false)
                                {
                                    count1 += roleVOs[fron].fightTempDataVO.allHp;
                                    jsum1 += roleVOs[fron].fightTempDataVO.nowHp;
                                }
                            }
                            // Ratio of summed nowHp to summed allHp over that side's live roles.
                            float num = jsum1 / (count1 * 1f);
                            // Each full 15% of HP lost gives 0.08 speed. At half HP, 0.5 / 0.15
                            // truncates to 3 and tempSpeed becomes 0.24. The value is assigned,
                            // not added.
                            int num1 = (int)((1 - num) / 0.15f);
                            roleVO1.fightTempDataVO.tempSpeed = num1 * 0.08f;
                        }
                    }
                }
            }

            // txrh heal, computed for every live role other than the defender.
            for (int i = 0; i < fightingService.roleList.Count; i++)
            {
                if (fightingService.roleList[i] != null && defRoleVO != fightingService.roleList[i] && fightingService.roleList[i].fightTempDataVO.isTCZD == false)
                {
                    // num is not reset between entries or between the two loops below, so each
                    // recorded amount is the running total so far.
                    int num = 0;
                    var count1 = fightingService.roleList[i].fightTempDataVO.mybdjnList.Count;

                    List<bdjn> bfjnDdjavo = fightingService.roleList[i].fightTempDataVO.mybdjnList;
                    for (int j = 0; j < count1; j++)
                    {
                        // mybdjnList txrh: sums each non-null role's missing HP × txrh percent,
                        // rounded half up, and records the total as Other when it is positive.
                        if (bfjnDdjavo[j].txrh > 0)
                        {
                            for (int tx = 0; tx < fightingService.roleList.Count; tx++)
                            {
                                if (fightingService.roleList[tx] != null && fightingService.roleList[i] != null && fightingService.roleList[i].fightTempDataVO.isTCZD == false)
                                {
                                    num += (int)((fightingService.roleList[tx].fightTempDataVO.allHp - fightingService.roleList[tx].fightTempDataVO.nowHp) * (bfjnDdjavo[j].txrh / 100f) + 0.5f);
                                }
                            }
                            if (num > 0)
                            {
                                defIDList.Add(fightingService.roleList[i].fightTempDataVO.ID);
                                fightingService.setHurtAndTypeDic(fightingService.roleList[i].fightTempDataVO.ID, num, (int)HurtType.Other, 0);
                            }

                        }

                    }
                    var count3 = fightingService.roleList[i].fightTempDataVO.lsbdjnList.Count;
                    for (int j = 0; j < count3; j++)
                    {
                        // lsbdjnList txrh: uses missing HP divided by current HP in integer
                        // division, which stays 0 until a role is at or below half its allHp. The
                        // result is recorded even when it is 0.
                        if (fightingService.roleList[i].fightTempDataVO.lsbdjnList[j] != null && fightingService.roleList[i].fightTempDataVO.lsbdjnList[j].txrh > 0)
                        {
                            for (int tx = 0; tx < fightingService.roleList.Count; tx++)
                            {
                                if (fightingService.roleList[tx] != null && fightingService.roleList[tx].fightTempDataVO.nowHp > 0)
                                {
                                    num += (int)((fightingService.roleList[tx].fightTempDataVO.allHp - fightingService.roleList[tx].fightTempDataVO.nowHp) / fightingService.roleList[tx].fightTempDataVO.nowHp * (fightingService.roleList[i].fightTempDataVO.lsbdjnList[j].txrh / 100f) + 0.5f);
                                }
                            }
                            defIDList.Add(fightingService.roleList[i].fightTempDataVO.ID);
                            fightingService.setHurtAndTypeDic(fightingService.roleList[i].fightTempDataVO.ID, num, (int)HurtType.Other, 0);
                        }
                    }
                }
            }
            // fbft 1 reflects the whole hurt onto the attacker as Normal and cancels it on the
            // defender.
            int inder1 = 0;
            if (defRoleVO.fightTempDataVO.fbft == 1)
            {
                hurtDic.Remove(defRoleVO.fightTempDataVO.ID);
                hurtTypeDic.Remove(defRoleVO.fightTempDataVO.ID);
                defIDList.Add(atRoleVO.fightTempDataVO.ID);
                fightingService.setHurtAndTypeDic(atRoleVO.fightTempDataVO.ID, hurt, (int)HurtType.Normal, 0);
            }
            else if (defRoleVO.fightTempDataVO.fbft == 2)
            {
                // fbft 2: a coin flip chooses which side's live roles form the pool. On flip 0 a
                // random member is chosen; on flip 1 inder1 keeps 0, so the first live member of
                // that pool takes the hurt. The defender's own entries are cancelled.
                List<RoleVO> roleVOs = new List<RoleVO>();
                int numnum = UnityEngine.Random.Range(0, 2);

                if (numnum == 0)
                {
                    if (defRoleVO.fightTempDataVO.ID > 4)
                    {
                        for (int j = 0; j < fightingService.myList.Count; j++)
                        {
                            if (fightingService.myList[j] != null && fightingService.myList[j].fightTempDataVO.isTCZD == false)
                            {
                                roleVOs.Add(fightingService.myList[j]);
                            }
                        }
                    }
                    else
                    {
                        for (int j = 0; j < fightingService.enemyList.Count; j++)
                        {
                            if (fightingService.enemyList[j] != null && fightingService.enemyList[j].fightTempDataVO.isTCZD == false)
                            {
                                roleVOs.Add(fightingService.enemyList[j]);
                            }
                        }
                    }
                    // Uniform pick within the pool built on flip 0.
                    inder1 = UnityEngine.Random.Range(0, roleVOs.Count);
                }
                else if (numnum == 1)
                {
                    if (defRoleVO.fightTempDataVO.ID > 4)
                    {
                        for (int j = 0; j < fightingService.enemyList.Count; j++)
                        {
                            if (fightingService.enemyList[j] != null && fightingService.enemyList[j].fightTempDataVO.isTCZD == false)
                            {
                                roleVOs.Add(fightingService.enemyList[j]);
                            }
                        }
                    }
                    else
                    {
                        for (int j = 0; j < fightingService.myList.Count; j++)
                        {
                            if (fightingService.myList[j] != null && fightingService.myList[j].fightTempDataVO.isTCZD == false)
                            {
                                roleVOs.Add(fightingService.myList[j]);
                            }
                        }
                    }
                }

                hurtDic.Remove(defRoleVO.fightTempDataVO.ID);
                hurtTypeDic.Remove(defRoleVO.fightTempDataVO.ID);
                defIDList.Add(roleVOs[inder1].fightTempDataVO.ID);
                fightingService.setHurtAndTypeDic(roleVOs[inder1].fightTempDataVO.ID, hurt, (int)HurtType.Normal, 0);
            }

            // fballhurt: the hurt is split evenly across the defender's live side, the defender
            // included, using integer division: 301 over 3 roles gives 100 each.
            if (defRoleVO.fightTempDataVO.fballhurt == true)
            {
                List<RoleVO> roleVOs = new List<RoleVO>();
                if (defRoleVO.fightTempDataVO.ID < 4)
                {
                    for (int j = 0; j < fightingService.myList.Count; j++)
                    {
                        if (fightingService.myList[j] != null && fightingService.myList[j].fightTempDataVO.isTCZD == false)
                        {
                            roleVOs.Add(fightingService.myList[j]);
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < fightingService.enemyList.Count; j++)
                    {
                        if (fightingService.enemyList[j] != null && fightingService.enemyList[j].fightTempDataVO.isTCZD == false)
                        {
                            roleVOs.Add(fightingService.enemyList[j]);
                        }
                    }
                }
                if (roleVOs.Count > 0)
                {
                    hurtDic.Remove(defRoleVO.fightTempDataVO.ID);
                    hurtTypeDic.Remove(defRoleVO.fightTempDataVO.ID);
                    for (int j = 0; j < roleVOs.Count; j++)
                    {
                        if (roleVOs[j] != null)
                        {
                            defIDList.Add(roleVOs[j].fightTempDataVO.ID);
                            fightingService.setHurtAndTypeDic(roleVOs[j].fightTempDataVO.ID, (int)(hurt / roleVOs.Count + 0.5f), (int)HurtType.Normal, 0);
                        }
                    }
                }
            }
            // fbsjhurt: half of the hurt, by integer division, goes to one random live ally other
            // than the defender, and half stays on the defender. 301 gives 150 and 150.
            if (defRoleVO.fightTempDataVO.fbsjhurt == true)
            {
                List<RoleVO> roleVOs = new List<RoleVO>();
                if (defRoleVO.fightTempDataVO.ID < 4)
                {
                    for (int j = 0; j < fightingService.myList.Count; j++)
                    {
                        if (fightingService.myList[j] != null && fightingService.myList[j].fightTempDataVO.isTCZD == false && fightingService.myList[j].fightTempDataVO.ID != defRoleVO.fightTempDataVO.ID)
                        {
                            roleVOs.Add(fightingService.myList[j]);
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < fightingService.enemyList.Count; j++)
                    {
                        if (fightingService.enemyList[j] != null && fightingService.enemyList[j].fightTempDataVO.isTCZD == false && fightingService.enemyList[j].fightTempDataVO.ID != defRoleVO.fightTempDataVO.ID)
                        {
                            roleVOs.Add(fightingService.enemyList[j]);
                        }
                    }
                }
                if (roleVOs.Count > 0)
                {
                    int inder = UnityEngine.Random.Range(0, roleVOs.Count);
                    hurtDic.Remove(defRoleVO.fightTempDataVO.ID);
                    hurtTypeDic.Remove(defRoleVO.fightTempDataVO.ID);
                    defIDList.Add(roleVOs[inder].fightTempDataVO.ID);
                    defIDList.Add(defRoleVO.fightTempDataVO.ID);
                    fightingService.setHurtAndTypeDic(roleVOs[inder].fightTempDataVO.ID, (int)(hurt / 2 + 0.5f), (int)HurtType.Normal, 0);
                    fightingService.setHurtAndTypeDic(defRoleVO.fightTempDataVO.ID, (int)(hurt / 2 + 0.5f), (int)HurtType.Normal, 0);

                }
            }
            // fballtimehurt: same even split over the defender's live side as fballhurt.
            if (defRoleVO.fightTempDataVO.fballtimehurt == true)
            {
                List<RoleVO> roleVOs = new List<RoleVO>();
                if (defRoleVO.fightTempDataVO.ID < 4)
                {
                    for (int j = 0; j < fightingService.myList.Count; j++)
                    {
                        if (fightingService.myList[j] != null && fightingService.myList[j].fightTempDataVO.isTCZD == false)
                        {
                            roleVOs.Add(fightingService.myList[j]);
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < fightingService.enemyList.Count; j++)
                    {
                        if (fightingService.enemyList[j] != null && fightingService.enemyList[j].fightTempDataVO.isTCZD == false)
                        {
                            roleVOs.Add(fightingService.enemyList[j]);
                        }
                    }
                }
                if (roleVOs.Count > 0)
                {
                    hurtDic.Remove(defRoleVO.fightTempDataVO.ID);
                    hurtTypeDic.Remove(defRoleVO.fightTempDataVO.ID);
                    for (int j = 0; j < roleVOs.Count; j++)
                    {
                        if (roleVOs[j] != null)
                        {
                            defIDList.Add(roleVOs[j].fightTempDataVO.ID);
                            fightingService.setHurtAndTypeDic(roleVOs[j].fightTempDataVO.ID, (int)(hurt / roleVOs.Count + 0.5f), (int)HurtType.Normal, 0);
                        }
                    }
                }
            }
            // fbfq: the defender applies debuf 62 to the attacker, tagged 500017 through fbly.
            if (defRoleVO.fightTempDataVO.fbfq == true)
            {
                tfAdddebuf(defRoleVO, atRoleVO, 62, 500017);
            }

            // fbhptxZhen: records hurt / fbhptxZhen, rounded, as Other on the defender. hurt 300
            // with 4 gives 75.
            int fbhptxZhen = defRoleVO.fightTempDataVO.fbhptxZhen;
            if (fbhptxZhen > 0)
            {
                defIDList.Add(defRoleVO.fightTempDataVO.ID);

                fightingService.setHurtAndTypeDic(defRoleVO.fightTempDataVO.ID, (int)(hurt / fbhptxZhen + 0.5f), (int)HurtType.Other, 0);
            }
            // fbhptxWei: [0][0] is an Other amount for the defender, and [1][0] is a Normal amount
            // recorded against the role ID held in [1][1].
            List<List<int>> fbhptxWei = defRoleVO.fightTempDataVO.fbhptxWei;
            if (fbhptxWei != null)
            {

                defIDList.Add(defRoleVO.fightTempDataVO.ID);
                fightingService.setHurtAndTypeDic(defRoleVO.fightTempDataVO.ID, fbhptxWei[0][0], (int)HurtType.Other, 0);
                defIDList.Add(fbhptxWei[1][1]);
                fightingService.setHurtAndTypeDic(fbhptxWei[1][1], fbhptxWei[1][0], (int)HurtType.Normal, 0);
            }
            // fbhptxCan: a fixed Other amount for the defender.
            int fbhptxCan = defRoleVO.fightTempDataVO.fbhptxCan;
            if (fbhptxCan > 0)
            {

                defIDList.Add(defRoleVO.fightTempDataVO.ID);
                fightingService.setHurtAndTypeDic(defRoleVO.fightTempDataVO.ID, fbhptxCan, (int)HurtType.Other, 0);
            }
            // fbhptxFang: same layout as fbhptxWei, but both amounts are recorded as Other.
            List<List<int>> fbhptxFang = defRoleVO.fightTempDataVO.fbhptxFang;
            if (fbhptxFang != null)
            {

                defIDList.Add(defRoleVO.fightTempDataVO.ID);
                fightingService.setHurtAndTypeDic(defRoleVO.fightTempDataVO.ID, fbhptxFang[0][0], (int)HurtType.Other, 0);
                defIDList.Add(fbhptxFang[1][1]);
                fightingService.setHurtAndTypeDic(fbhptxFang[1][1], fbhptxFang[1][0], (int)HurtType.Other, 0);
            }
            //几经轮回·震脉
            if (defRoleVO.fightTempDataVO.fbkljZhen && hurt > (defRoleVO.fightTempDataVO.allHp * 0.15f))
            {
                // fbkljZhen: applies on a hit above 15% of allHp (over 150 at 1000 HP), at most
                // three times, counted through fbcfcs and fbkljcs with 500037. The difference
                // hpFor8Miao − nowHp is recorded on the defender, as Other when positive and as
                // Normal otherwise.
                if (defRoleVO.fightTempDataVO.fbcfcs(500037) < 3)
                {
                    int num = defRoleVO.fightTempDataVO.hpFor8Miao - defRoleVO.fightTempDataVO.nowHp;
                    if (num > 0)
                    {
                        defIDList.Add(defRoleVO.fightTempDataVO.ID);
                        fightingService.setHurtAndTypeDic(defRoleVO.fightTempDataVO.ID, num, (int)HurtType.Other, 0);
                    }
                    else
                    {
                        defIDList.Add(defRoleVO.fightTempDataVO.ID);
                        fightingService.setHurtAndTypeDic(defRoleVO.fightTempDataVO.ID, num, (int)HurtType.Normal, 0);
                    }
                    // Counts this use toward the limit of three.
                    defRoleVO.fightTempDataVO.fbkljcs(500037);

                }
            }
            //几经轮回·蚕脉
            if (defRoleVO.fightTempDataVO.fbkljCan && hurt > (defRoleVO.fightTempDataVO.allHp * 0.18f))
            {
                // fbkljCan: 18% threshold, at most twice under 500039, using the hpFor5Miao
                // difference in the same way.
                if (defRoleVO.fightTempDataVO.fbcfcs(500039) < 2)
                {
                    int num = defRoleVO.fightTempDataVO.hpFor5Miao - defRoleVO.fightTempDataVO.nowHp;
                    if (num > 0)
                    {
                        defIDList.Add(defRoleVO.fightTempDataVO.ID);
                        fightingService.setHurtAndTypeDic(defRoleVO.fightTempDataVO.ID, num, (int)HurtType.Other, 0);
                    }
                    else
                    {
                        defIDList.Add(defRoleVO.fightTempDataVO.ID);
                        fightingService.setHurtAndTypeDic(defRoleVO.fightTempDataVO.ID, num, (int)HurtType.Normal, 0);
                    }
                    // This variant also fills the defender's nowCDTime.
                    defRoleVO.fightTempDataVO.nowCDTime = defRoleVO.fightTempDataVO.allCDTime;

                    defRoleVO.fightTempDataVO.fbkljcs(500039);
                }
            }
            //几经轮回·脉转
            if (defRoleVO.fightTempDataVO.fbkljFang && hurt > (defRoleVO.fightTempDataVO.allHp * 0.15f))
            {
                // fbkljFang: on a hit above 15% of allHp the defender's nowCDTime is filled, with
                // no use limit. allCDTime 100 and nowCDTime 70 show +30 when the attacker is not
                // isReayFight.
                int num = (int)((defRoleVO.fightTempDataVO.allCDTime - defRoleVO.fightTempDataVO.nowCDTime));
                defRoleVO.fightTempDataVO.nowCDTime = defRoleVO.fightTempDataVO.allCDTime;
                if (atRoleVO.fightTempDataVO.isReayFight == false)
                {
                    RoleTop _roleTop = new RoleTop();
                    _roleTop.id = defRoleVO.fightTempDataVO.ID;
                    _roleTop.Ismove = false;
                    _roleTop.content = "+" + num;
                    _roleTop.type = 2;
                    dispatchEvent(GlobalEvent.FIGH_JLZADDORLOW, _roleTop);
                }
            }
        }

        /// <summary>
        /// 伤害暴击真气触发
        /// </summary>
        public void runTypeBBJ(RoleVO atRoleVO, RoleVO defRoleVO, List<int> defIDList, Dictionary<int, List<int>> hurtDic, Dictionary<int, List<int>> hurtTypeDic, int gjType)
        {
            // Crit hook on the defender's Crit entries. Each eligible entry fires with no roll: an
            // optional heal, a show and addBufforDebuff. tzl entries raise cfcs and ceng after
            // each firing, so with ceng 1 and maxBDadd 3 they apply 1, 2 and then 3 stacks and
            // stop.
            List<bdjn> bdjnlist = new List<bdjn>();
            bdjnlist.AddRange(defRoleVO.fightTempDataVO.mybdjnList);
            bdjnlist.AddRange(defRoleVO.fightTempDataVO.lsbdjnList);
            var count = bdjnlist.Count;
            // lastTime is set on the defender before any entry is checked, even when none fires.
            defRoleVO.fightTempDataVO.lastTime = true;
            for (int i = 0; i < count; i++)
            {
                if (bdjnlist[i] != null && bdjnlist[i].runType == (int)FightingHitType.Crit && bdjnlist[i].isRun == true)
                {
                    if (bdjnlist[i].maxBDadd == 0 || bdjnlist[i].cfcs < bdjnlist[i].maxBDadd)
                    {
                        //暴击回血加血
                        if (bdjnlist[i].useJY <= 0 && bdjnlist[i].addHP > 0)
                        {
                            // Heals the entry's owner by addHP percent of its own allHp, rounded:
                            // allHp 2000 and addHP 5 give 100.
                            int hp = (int)(bdjnlist[i].roleVO.fightTempDataVO.allHp * bdjnlist[i].addHP / 100f + 0.5f);
                            fightingService.setHurtAndTypeDic(bdjnlist[i].roleVO.fightTempDataVO.ID, hp, 4, 0);
                            defIDList.Add(bdjnlist[i].roleVO.fightTempDataVO.ID);
                            // The heal runs the attacker's HFSM hooks and pushes the defender's
                            // nowCDTime.
                            runTypeHFSM(atRoleVO, defRoleVO, hp);
                        }
                        Sjshow sj = new Sjshow();
                        sj.bdjn = bdjnlist[i];
                        dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj);
                        addBufforDebuff(atRoleVO, defRoleVO, bdjnlist[i], true, false);

                        if (bdjnlist[i].tzl > 0)
                        {
                            bdjnlist[i].cfcs++;
                            bdjnlist[i].ceng++;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 暴击触发
        /// </summary>
        public void runTypeBJ(RoleVO atRoleVO, RoleVO defRoleVO, List<int> defIDList, Dictionary<int, List<int>> hurtDic, Dictionary<int, List<int>> hurtTypeDic, int gjType)
        {
            // Crit hook for the attacker. Each live ally of the attacker first gets runTypeDYBJ,
            // and then the attacker's JJ entries roll against runRandom.
            var count = atRoleVO.fightTempDataVO.dyroleVOs.Count;
            for (int i = 0; i < count; i++)
            {
                RoleVO roleVO = atRoleVO.fightTempDataVO.dyroleVOs[i];
                if (roleVO != null && roleVO.fightTempDataVO.isTCZD == false)
                {
                    // Allies with isTCZD set are skipped.
                    runTypeDYBJ(roleVO, defRoleVO);
                }
            }
            List<bdjn> bdjnlist = new List<bdjn>();
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.mybdjnList);
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.lsbdjnList);
            var count1 = bdjnlist.Count;
            for (int i = 0; i < count1; i++)
            {
                if (bdjnlist[i] != null && bdjnlist[i].runType == (int)FightingHitType.JJ && bdjnlist[i].isRun == true)
                {
                    // useJY entries only log here; they get no roll and no effect.
                    if (bdjnlist[i].useJY > 0)
                    {
                        Debug.Log("机缘值判定");

                    }
                    else
                    {
                        // Success when the 0–99 roll is below runRandom, so 40 means 40%.
                        if (UnityEngine.Random.Range(0, 100) < bdjnlist[i].runRandom)
                        {
                            Sjshow sj1 = new Sjshow();
                            sj1.bdjn = bdjnlist[i];
                            dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj1);
                            // The defender is passed first, so toDW 0 lands on the attacker and
                            // other toDW values on the defender.
                            addBufforDebuff(defRoleVO, atRoleVO, bdjnlist[i], true, false);
                            //伤害转化聚气
                            if (bdjnlist[i].shToZL > 0)
                            {
                                // shToZL: each defender entry below Other heals the attacker,
                                // recorded as type 4, and triggers runTypeHFSM. The attacker's ID
                                // is added to defIDList only once.
                                int cou = hurtDic[defRoleVO.fightTempDataVO.ID].Count;
                                for (int j = 0; j < cou; j++)
                                {
                                    // The amount is scaled by 1 + the attacker's hf / 100 and
                                    // rounded: 100 with hf 30 gives 130.
                                    int hur = (int)(hurtDic[defRoleVO.fightTempDataVO.ID][j] * (1 + atRoleVO.hf / 100f) + 0.5f);
                                    if (hurtTypeDic[defRoleVO.fightTempDataVO.ID][j] < (int)HurtType.Other)
                                    {
                                        fightingService.setHurtAndTypeDic(atRoleVO.fightTempDataVO.ID, hur, 4, 0);
                                        runTypeHFSM(atRoleVO, defRoleVO, hur);

                                    }
                                }
                                if (!defIDList.Contains(atRoleVO.fightTempDataVO.ID))
                                {
                                    defIDList.Add(atRoleVO.fightTempDataVO.ID);
                                }
                            }
                            //增加Debuf持续回合
                            if (bdjnlist[i].adddebuftime > 0)
                            {
                                // adddebuftime lengthens every debuf on the defender by the same
                                // amount.
                                var ange = defRoleVO.fightTempDataVO.debufList.Count;
                                for (int j = 0; j < ange; j++)
                                {
                                    if (defRoleVO.fightTempDataVO.debufList[j] != null)
                                    {
                                        defRoleVO.fightTempDataVO.debufList[j].time += bdjnlist[i].adddebuftime;
                                    }
                                }
                            }
                            if (bdjnlist[i].slth > 0)
                            {
                                Debug.Log("承接下次出手");
                                // slth: fills the attacker's nowCDTime and queues it in attList
                                // unless it is already isReayFight.
                                atRoleVO.fightTempDataVO.nowCDTime = atRoleVO.fightTempDataVO.allCDTime;
                                if (atRoleVO.fightTempDataVO.isReayFight == false)
                                {
                                    fightingService.attList.Add(atRoleVO.fightTempDataVO.ID);
                                }
                            }
                            if (bdjnlist[i].dsj > 0)
                            {
                                Debug.Log("暴击后必定连击");
                                // dsj: queues an extra attack without touching nowCDTime.
                                if (atRoleVO.fightTempDataVO.isReayFight == false)
                                {
                                    fightingService.attList.Add(atRoleVO.fightTempDataVO.ID);
                                }
                            }

                        }
                    }
                }
            }
        }
        /// <summary>
        /// 伤害分阶段
        /// </summary>
        public void runtypeBFAT(RoleVO atRoleVO, RoleVO defRoleVO)
        {
            // Display only: for each attacker entry with qsha 1 or 3, counts how many hpDY-percent
            // steps of HP the defender has lost and sends that count as inder. runType and isRun
            // are not checked here.
            List<bdjn> bdjnlist = new List<bdjn>();
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.mybdjnList);
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.lsbdjnList);
            int count = bdjnlist.Count;
            for (int i = 0; i < count; i++)
            {
                if (bdjnlist[i].qsha > 0)//1是每掉落30分血触发暴击概率(100/30=33*1=33)2是攻击第几个目方死亡后 3是每掉落15血触发30概率
                {
                    if (bdjnlist[i].qsha == 1 || bdjnlist[i].qsha == 3)
                    {
                        // lostHp holds the remaining HP fraction; 1 − lostHp is the fraction lost.
                        float lostHp = defRoleVO.fightTempDataVO.nowHp / (defRoleVO.fightTempDataVO.allHp * 1f);
                        // With the defender at 40% HP and hpDY 30, (100 − 40) / 30 in integer
                        // division gives 2.
                        int lostNum = (int)((1 - lostHp) * 100) / bdjnlist[i].hpDY;
                        Debug.Log("出剑的次数***************************************************" + lostNum);
                        Sjshow sj1 = new Sjshow();
                        sj1.bdjn = bdjnlist[i];
                        sj1.inder = lostNum;
                        dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj1);
                    }
                }
            }

        }


        /// <summary>
        /// 队友暴击真气触发
        /// </summary>
        public void runTypeDYBJ(RoleVO atRoleVO, RoleVO defRoleVO)
        {
            // Called by runTypeBJ for each live ally of the striker. Only DYBJ entries with mxg
            // are announced, and nothing else is applied.
            Debug.Log("队友暴击触发");
            List<bdjn> bdjnlist = new List<bdjn>();
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.mybdjnList);
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.lsbdjnList);
            var count = bdjnlist.Count;
            for (int i = 0; i < count; i++)
            {
                if (bdjnlist[i] != null && bdjnlist[i].runType == (int)FightingHitType.DYBJ && bdjnlist[i].isRun == true)
                {
                    //每当附近友方暴击后
                    if (bdjnlist[i].mxg > 0)
                    {
                        Sjshow sj1 = new Sjshow();
                        sj1.bdjn = bdjnlist[i];
                        dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj1);
                    }
                }
            }
        }

        /// <summary>
        /// 吸噬触发
        /// </summary>
        public void runTypeXT(RoleVO atRoleVO)
        {
            // Announces every entry of the role that has addxtgj, whatever its runType or isRun.
            List<bdjn> bdjnlist = new List<bdjn>();

            bdjnlist.AddRange(atRoleVO.fightTempDataVO.mybdjnList);
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.lsbdjnList);
            var count2 = bdjnlist.Count;
            for (int i = 0; i < count2; i++)
            {
                if (bdjnlist[i].addxtgj > 0)
                {
                    Sjshow sj1 = new Sjshow();
                    sj1.bdjn = bdjnlist[i];
                    dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj1);
                }
            }
        }

        /// <summary>
        /// 命中触发
        /// </summary>
        public void runTypeMZ(RoleVO atRoleVO, RoleVO defRoleVO, List<int> defIDList, Dictionary<int, List<int>> hurtDic, Dictionary<int, List<int>> hurtTypeDic, int gjType, BufAndDebuf bufAndDebuf, int num, skill skill)
        {

            // Hit hook: the attacker's Target entries roll, and on success they apply effects to
            // the defender and other roles and may rewrite the defender's recorded hurt. skill may
            // be null.
            List<bdjn> bdjnlist = new List<bdjn>();
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.mybdjnList);
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.lsbdjnList);
            int count = bdjnlist.Count;
            float lostHp = 0;
            for (int i = 0; i < count; i++)
            {
                // Checked for every entry before the type filter. A tzl entry flagged timeorrun by
                // runTypeTime adds half of the defender's nextxxNum, set in runTypeHFSM, as
                // Normal: 81 gives 40.
                if (bdjnlist[i].tzl > 0 && bdjnlist[i].timeorrun > 0)
                {
                    fightingService.setHurtAndTypeDic(defRoleVO.fightTempDataVO.ID, (int)(defRoleVO.fightTempDataVO.nextxxNum * 0.5f), (int)HurtType.Normal, 0);
                }
                if (bdjnlist[i] != null && bdjnlist[i].runType == (int)FightingHitType.Target && bdjnlist[i].isRun == true)
                {
                    if (bdjnlist[i].useJY > 0)
                    {
                        Debug.Log("机缘值判定");
                    }
                    else
                    {
                        int ind = UnityEngine.Random.Range(0, 100);
                        int k = 0;
                        // Area skills (useType SJ) use aoerunRandom when it is not −1. Success
                        // needs the 0–99 roll below the chance, so 25 means 25%.
                        if (skill != null && skill.useType == (int)SkillType.SJ && bdjnlist[i].aoerunRandom > -1)
                        {
                            k = bdjnlist[i].aoerunRandom;
                        }
                        else
                        {
                            k = bdjnlist[i].runRandom;
                        }
                        if (ind < k)
                        {
                            // qsha entries skip this plain announcement.
                            if (bdjnlist[i].qsha <= 0)
                            {
                                Sjshow sj1 = new Sjshow();
                                sj1.bdjn = bdjnlist[i];
                                sj1.devoID = defRoleVO.fightTempDataVO.ID;
                                dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj1);
                            }

                            if (bdjnlist[i].toDW == 1)
                            {
                                if (bdjnlist[i].onePlayer == 0)
                                {
                                    // toDW 1 with onePlayer 0: each non-null enemy of the attacker
                                    // is passed first, so the non-zero toDW lands on each enemy.
                                    // onePlayer 1 targets just the defender.
                                    for (int d = 0; d < atRoleVO.fightTempDataVO.enemyVOs.Count; d++)
                                    {
                                        if (atRoleVO.fightTempDataVO.enemyVOs[d] != null)
                                        {
                                            addBufforDebuff(atRoleVO.fightTempDataVO.enemyVOs[d], atRoleVO, bdjnlist[i], true, false);
                                        }
                                    }
                                }
                                else
                                {
                                    addBufforDebuff(defRoleVO, atRoleVO, bdjnlist[i], true, false);
                                }
                            }
                            else if (bdjnlist[i].toDW == 0)
                            {
                                if (bdjnlist[i].onePlayer == 0)
                                {
                                    // toDW 0 with onePlayer 0 makes one call per non-null ally,
                                    // with the ally first and the attacker second. onePlayer 1
                                    // passes the attacker twice.
                                    for (int d = 0; d < atRoleVO.fightTempDataVO.dyroleVOs.Count; d++)
                                    {
                                        if (atRoleVO.fightTempDataVO.dyroleVOs[d] != null)
                                        {
                                            addBufforDebuff(atRoleVO.fightTempDataVO.dyroleVOs[d], atRoleVO, bdjnlist[i], true, false);
                                        }
                                    }
                                }
                                else
                                {
                                    addBufforDebuff(atRoleVO, atRoleVO, bdjnlist[i], true, false);
                                }
                            }
                            else if (bdjnlist[i].toDW == 2)
                            {
                                // toDW 2: a random role from the attacker's own side via
                                // fightingToRandom, whose result is used as a roleList index, with
                                // −1 meaning no pick. IDs above 3 belong to enemyList.
                                int inder = -1;
                                if (atRoleVO.fightTempDataVO.ID > 3)
                                {
                                    inder = fightingService.fightingToRandom(fightingService.enemyList, atRoleVO.fightTempDataVO.ID);
                                }
                                else
                                {
                                    inder = fightingService.fightingToRandom(fightingService.myList, atRoleVO.fightTempDataVO.ID);
                                }
                                if (inder > -1)
                                {
                                    addBufforDebuff(fightingService.roleList[inder], atRoleVO, bdjnlist[i], true, false);
                                }
                            }
                            else
                            {
                                // Any other toDW: a random role from the opposing side.
                                int inder = 0;
                                if (atRoleVO.fightTempDataVO.ID > 3)
                                {
                                    inder = fightingService.fightingToRandom(fightingService.myList, atRoleVO.fightTempDataVO.ID);
                                }
                                else
                                {
                                    inder = fightingService.fightingToRandom(fightingService.enemyList, atRoleVO.fightTempDataVO.ID);
                                }
                                if (inder > -1)
                                {
                                    addBufforDebuff(fightingService.roleList[inder], atRoleVO, bdjnlist[i], true, false);
                                }
                            }
                            if (bdjnlist[i].qsha > 0)
                            {
                                if (bdjnlist[i].qsha == 1 || bdjnlist[i].qsha == 3)
                                {
                                    // qsha 1 or 3 raise the defender's hurt by a bonus percent
                                    // based on the HP it has lost.
                                    lostHp = defRoleVO.fightTempDataVO.nowHp / (defRoleVO.fightTempDataVO.allHp * 1f);
                                    int lostNum = (int)((1 - lostHp) * 100) / bdjnlist[i].hpDY;
                                    float addnum = (float)((1 - lostHp) * 100) / bdjnlist[i].hpDY * bdjnlist[i].addSH;
                                    // The bonus is (lost percent / hpDY) × addSH: at 40% HP, hpDY
                                    // 30 and addSH 10 give 20. Above a positive addMaxSH the bonus
                                    // is set to 40 for qsha 1 or 30 for qsha 3.
                                    if (bdjnlist[i].addMaxSH > 0 && addnum > bdjnlist[i].addMaxSH)
                                    {
                                        if (bdjnlist[i].qsha == 1)
                                        {
                                            addnum = 40;
                                        }
                                        else
                                        {
                                            addnum = 30;
                                        }
                                    }

                                    // The defender's entries below Other are replaced by the
                                    // scaled value, recorded as Normal after both dictionary keys
                                    // are removed.
                                    if (hurtTypeDic.ContainsKey(defRoleVO.fightTempDataVO.ID))
                                    {
                                        for (int d = hurtTypeDic[defRoleVO.fightTempDataVO.ID].Count, q = 0; q < d; q++)
                                        {
                                            if (hurtTypeDic[defRoleVO.fightTempDataVO.ID][q] < (int)HurtType.Other)
                                            {
                                                int hurtOrhp = hurtDic[defRoleVO.fightTempDataVO.ID][q];

                                                hurtDic.Remove(defRoleVO.fightTempDataVO.ID);
                                                hurtTypeDic.Remove(defRoleVO.fightTempDataVO.ID);
                                                // 500 hurt with a bonus of 20 becomes 600.
                                                hurtOrhp = (int)(hurtOrhp * (1 + addnum / 100f));
                                                fightingService.setHurtAndTypeDic(defRoleVO.fightTempDataVO.ID, hurtOrhp, (int)HurtType.Normal, 0);
                                            }
                                        }
                                    }
                                }
                                else if (bdjnlist[i].qsha == 2)
                                {
                                    // qsha 2: when the attacker has ssenemyNum, raised in
                                    // runTypeYRSW, the defender's entries below Other are rescaled
                                    // by 1 + gtSkillAdd / 100 as long as a skill is present.
                                    // gtSkillAdd 30 turns 500 into 650.
                                    if (atRoleVO.fightTempDataVO.ssenemyNum > 0)
                                    {
                                        // showType 1 is set before the show event so listeners see
                                        // it.
                                        bdjnlist[i].showType = 1;//伤害的叠加暂时如此写
                                        Sjshow sj1 = new Sjshow();
                                        sj1.bdjn = bdjnlist[i];
                                        dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj1);
                                        if (skill != null)
                                        {
                                            int gtSkillAdd1 = atRoleVO.fightTempDataVO.ssenemyNum * skill.lv;
                                            if (gtSkillAdd1 > 200)
                                            {
                                                gtSkillAdd1 = 200;
                                            }
                                            gtSkillAdd1 = (gtSkillAdd1 + 1) * num;

                                            if (hurtTypeDic.ContainsKey(defRoleVO.fightTempDataVO.ID))
                                            {
                                                for (int d = hurtTypeDic[defRoleVO.fightTempDataVO.ID].Count, q = 0; q < d; q++)
                                                {
                                                    if (hurtTypeDic[defRoleVO.fightTempDataVO.ID][q] < (int)HurtType.Other)
                                                    {
                                                        int hurtOrhp = hurtDic[defRoleVO.fightTempDataVO.ID][q];

                                                        hurtDic.Remove(defRoleVO.fightTempDataVO.ID);
                                                        hurtTypeDic.Remove(defRoleVO.fightTempDataVO.ID);
                                                        hurtOrhp = (int)(hurtOrhp * (1 + atRoleVO.gtSkillAdd / 100f));
                                                        fightingService.setHurtAndTypeDic(defRoleVO.fightTempDataVO.ID, hurtOrhp, (int)HurtType.Normal, 0);
                                                    }
                                                }
                                            }
                                        }


                                    }
                                }
                            }
                            if (bdjnlist[i].yj == 1)
                            {
                                // yj counts hits on the defender. When the count equals yjMax,
                                // yjHurt 1 records a fixed 11 Normal and resets the count, and a
                                // non-zero yjDebuf applies through addYjBufforDebuff. The test is
                                // equality and only the yjHurt branch resets, so without it the
                                // branch fires once.
                                defRoleVO.fightTempDataVO.bzyjNumber++;
                                if (defRoleVO.fightTempDataVO.bzyjNumber == bdjnlist[i].yjMax)
                                {
                                    if (bdjnlist[i].yjHurt == 1)
                                    {
                                        int hu = 11;
                                        fightingService.setHurtAndTypeDic(defRoleVO.fightTempDataVO.ID, hu, (int)HurtType.Normal, 0);
                                        defRoleVO.fightTempDataVO.bzyjNumber = 0;
                                    }
                                    if (bdjnlist[i].yjDebuf != 0)
                                    {
                                        addYjBufforDebuff(atRoleVO, defRoleVO, bdjnlist[i], true);
                                    }

                                }
                            }
                            if (bdjnlist[i].zyj > 0)
                            {
                                if (bdjnlist[i].addjlz > 0)
                                {
                                    // zyj with addjlz: the attacker's nowCDTime gains addjlz
                                    // percent of allCDTime, capped. allCDTime 80 and addjlz 25
                                    // show +20.
                                    atRoleVO.fightTempDataVO.nowCDTime += atRoleVO.fightTempDataVO.allCDTime * bdjnlist[i].addjlz / 100f;
                                    if (atRoleVO.fightTempDataVO.nowCDTime > atRoleVO.fightTempDataVO.allCDTime)
                                    {
                                        atRoleVO.fightTempDataVO.nowCDTime = atRoleVO.fightTempDataVO.allCDTime;
                                    }
                                    RoleTop _roleTop = new RoleTop();
                                    _roleTop.content = "+" + (int)(atRoleVO.fightTempDataVO.allCDTime * bdjnlist[i].addjlz / 100f + 0.5f);
                                    _roleTop.id = atRoleVO.fightTempDataVO.ID;
                                    _roleTop.Ismove = false;
                                    _roleTop.type = 2;
                                    dispatchEvent(GlobalEvent.FIGH_JLZADDORLOW, _roleTop);
                                }
                            }

                            if (bdjnlist[i].myjrd > 0)
                            {
                                // myjrd: for each equipped item of type 202, the attacker's
                                // nowCDTime gains myjrd percent of allCDTime, truncated and
                                // capped, so two such items give the gain twice.
                                List<ItemVO> itemVOs = atRoleVO.getEquipList();
                                for (int j = 0; j < itemVOs.Count; j++)
                                {
                                    if (itemVOs[j] != null && itemVOs[j].type == 202)
                                    {
                                        // num1 is the truncated gain shown in the popup.
                                        int num1 = (int)(atRoleVO.fightTempDataVO.allCDTime * bdjnlist[i].myjrd / 100f);
                                        atRoleVO.fightTempDataVO.nowCDTime += (int)(atRoleVO.fightTempDataVO.allCDTime * bdjnlist[i].myjrd / 100f);
                                        if (atRoleVO.fightTempDataVO.nowCDTime > atRoleVO.fightTempDataVO.allCDTime)
                                        {
                                            atRoleVO.fightTempDataVO.nowCDTime = atRoleVO.fightTempDataVO.allCDTime;
                                        }
                                        RoleTop _roleTop = new RoleTop();
                                        _roleTop.content = "+" + num1;
                                        _roleTop.id = atRoleVO.fightTempDataVO.ID;
                                        _roleTop.Ismove = false;
                                        _roleTop.type = 2;
                                        dispatchEvent(GlobalEvent.FIGH_JLZADDORLOW, _roleTop);
                                    }
                                }
                            }
                            //增加额外的攻击
                            if (bdjnlist[i].addHP > 0)
                            {
                                // addHP: heals the bdjn's owner by addHP percent of the attacker's
                                // allHp, rounded, and then runs runTypeHFSM.
                                int hp = (int)(atRoleVO.fightTempDataVO.allHp * bdjnlist[i].addHP / 100f + 0.5f);
                                fightingService.setHurtAndTypeDic(bdjnlist[i].roleVO.fightTempDataVO.ID, hp, 4, 0);
                                defIDList.Add(bdjnlist[i].roleVO.fightTempDataVO.ID);
                                runTypeHFSM(atRoleVO, defRoleVO, hp);
                            }

                            if (bdjnlist[i].qsbuf > 0)
                            {
                                // qsbuf clears the defender's bufs through fightingService.
                                fightingService.clearBuf(defRoleVO);
                            }

                            if (bdjnlist[i].touGJ > 0)
                            {
                                // touGJ and touSpeed move touGJ / 100 (touSpeed / 100) of the
                                // defender's at (speed) from the defender's temp value to the
                                // attacker's.
                                defRoleVO.fightTempDataVO.tempgj -= bdjnlist[i].touGJ / 100 * defRoleVO.at;
                                atRoleVO.fightTempDataVO.tempgj += bdjnlist[i].touGJ / 100 * defRoleVO.at;
                            }
                            if (bdjnlist[i].touSpeed > 0)
                            {
                                defRoleVO.fightTempDataVO.tempSpeed -= bdjnlist[i].touSpeed / 100 * defRoleVO.speed;
                                atRoleVO.fightTempDataVO.tempSpeed += bdjnlist[i].touSpeed / 100 * defRoleVO.speed;
                            }
                            // touBuf moves the defender's first buf. It is taken out of the
                            // defender's bufList (its allbuflist is left alone), announced with
                            // FIGHT_ROME_BUFF, reset to nowTime 0 and given to the attacker. It is
                            // then added to the attacker's three lists and, when present, to this
                            // strike's bufAndDebuf._bufList.
                            if (bdjnlist[i].touBuf > 0 && defRoleVO.fightTempDataVO.bufList.Count > 0 && defRoleVO.fightTempDataVO.bufList[0] != null)
                            {
                                buf buf = defRoleVO.fightTempDataVO.bufList[0];
                                defRoleVO.fightTempDataVO.bufList.Remove(buf);
                                dispatchEvent(GlobalEvent.FIGHT_ROME_BUFF, buf);

                                // The timer restarts, so the moved buf runs its full time on the
                                // attacker.
                                buf.nowTime = 0f;
                                buf._ID = atRoleVO.fightTempDataVO.ID;
                                atRoleVO.fightTempDataVO.bufList.Add(buf);
                                atRoleVO.fightTempDataVO.allbuflist.Add(buf);
                                atRoleVO.fightTempDataVO.slfaddbuflist.Add(buf);
                                if (bufAndDebuf != null && bufAndDebuf._bufList != null)
                                {
                                    bufAndDebuf._bufList.Add(buf);
                                }
                            }

                            if (bdjnlist[i].touGF > 0)
                            {
                                // touGF runs on its first trigger (cfcs 0) or once the previously
                                // taken skill has been used at least 3 times.
                                if (bdjnlist[i].cfcs == 0||(bdjnlist[i].tqskill!=null&&bdjnlist[i].tqskill.usenum >= 3))
                                {
                                    Sjshow sj1 = new Sjshow();
                                    sj1.bdjn = bdjnlist[i];
                                    dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj1);
                                    bool isTure = false;
                                    skill sc = null;
                                    // The defender's first non-null skill slot is emptied. The
                                    // skill goes into the attacker's first empty slot with usenum
                                    // reset and is remembered in tqskill.
                                    var _length1 = defRoleVO.skillArr.Length;
                                    for (int a = 0; a < _length1; a++)
                                    {
                                        if (defRoleVO.skillArr[a] != null)
                                        {
                                            sc = defRoleVO.skillArr[a];
                                            defRoleVO.skillArr[a] = null;
                                            break;
                                        }
                                    }
                                    if (sc != null)
                                    {
                                        _length1 = atRoleVO.skillArr.Length;
                                        for (int a = 0; a < _length1; a++)
                                        {
                                            if (atRoleVO.skillArr[a] == null)
                                            {
                                                isTure = true;
                                                sc.usenum = 0;
                                                atRoleVO.skillArr[a] = sc;
                                                bdjnlist[i].tqskill = sc;
                                                break;
                                            }
                                        }
                                        // With no empty slot, a random attacker slot is
                                        // overwritten instead, and tqskill and usenum are left as
                                        // they were.
                                        if (!isTure && sc != null)
                                        {
                                            int v = UnityEngine.Random.Range(0, _length1);
                                            atRoleVO.skillArr[v] = sc;
                                        }

                                    }
                                }
                                // cfcs counts every touGF trigger, whether or not a skill was
                                // taken.
                                bdjnlist[i].cfcs++;
                            }

                            if (bdjnlist[i].hsbr > 0)
                            {
                                // hsbr copies each attacker debuf onto the defender as a new
                                // instance built from its Key. A copy is made when the defender
                                // lacks isMYDebuf, the debuf has no rxyx, and the trigger roll ind
                                // is at least the defender's rx. No debufAdd check is made, so
                                // same-Key copies stack.
                                for (int e = 0; e < atRoleVO.fightTempDataVO.debufList.Count; e++)
                                {
                                    if (atRoleVO.fightTempDataVO.debufList[e] != null && defRoleVO.isMYDebuf == false)
                                    {
                                        int b = UnityEngine.Random.Range(0, 100);
                                        if (ind >= defRoleVO.rx && atRoleVO.fightTempDataVO.debufList[e].rxyx == 0)
                                        {
                                            Debug.Log("魂神遍染");
                                            debuf dubufN = configModel.creatNewDebuf(atRoleVO.fightTempDataVO.debufList[e].Key);
                                            dubufN._deID = atRoleVO.fightTempDataVO.ID;
                                            dubufN._ID = defRoleVO.fightTempDataVO.ID;
                                            dubufN._deroleVO = defRoleVO;
                                            defRoleVO.fightTempDataVO.debufList.Add(dubufN);
                                            defRoleVO.fightTempDataVO.alldebuflist.Add(dubufN);
                                            atRoleVO.fightTempDataVO.slfadddebuflist.Add(dubufN);
                                            bufAndDebuf._debufList.Add(dubufN);
                                        }
                                    }
                                }
                            }
                            //胡菜小啄
                            if (bdjnlist[i].jazh > 0)
                            {
                                // jazh: for each equipped item of type 202, hurt of the item's
                                // fightData.at × jazh goes to a random role from the defender's
                                // side, using this strike's gjType.
                                List<ItemVO> itemVOs = atRoleVO.getEquipList();
                                for (int j = 0; j < itemVOs.Count; j++)
                                {
                                    if (itemVOs[j] != null && itemVOs[j].type == 202)
                                    {
                                        Debug.Log("他使用的武器是剑");
                                        int inder = 0;
                                        if (defRoleVO.fightTempDataVO.ID < 4)
                                        {
                                            inder = fightingService.fightingToRandom(fightingService.myList, defRoleVO.fightTempDataVO.ID);
                                        }
                                        else
                                        {
                                            inder = fightingService.fightingToRandom(fightingService.enemyList, defRoleVO.fightTempDataVO.ID);
                                        }
                                        // at 30 with jazh 2 gives 60.
                                        int hut = itemVOs[j].fightData.at * bdjnlist[i].jazh;
                                        if (inder > -1)
                                        {
                                            defIDList.Add(fightingService.roleList[inder].fightTempDataVO.ID);
                                            fightingService.setHurtAndTypeDic(fightingService.roleList[inder].fightTempDataVO.ID, hut, gjType, 0);
                                        }
                                    }
                                }
                            }
                            // jm: when the attacker's jj exceeds the defender's, the defender's
                            // nowHp is recorded as hurt and its RoleVO nowHp is set to 0. isUsedjm
                            // is static on FightTempDataVO, so one use blocks every role; nothing
                            // in this class resets it.
                            if (bdjnlist[i].jm > 0 && FightTempDataVO.isUsedjm == 0 && atRoleVO.jj > defRoleVO.jj)
                            {
                                fightingService.setHurtAndTypeDic(defRoleVO.fightTempDataVO.ID, defRoleVO.nowHp, gjType, 0);
                                defRoleVO.nowHp = 0;
                                FightTempDataVO.isUsedjm = 1;
                            }
                            //命损炽伤
                            if (bdjnlist[i].msl > 0)
                            {
                                Debug.Log("msl加上聚灵条");
                                // msl: 15% of the defender's nowCDTime moves to the attacker, with
                                // no cap on the attacker. The popups show the amount × 100,
                                // truncated and at least 1: nowCDTime 40 moves 6 and shows 600.
                                float num1 = defRoleVO.fightTempDataVO.nowCDTime * 0.15f;
                                if (num1 > 0)
                                {
                                    int maxValue = (int)(num1 * 100);
                                    if (maxValue <= 0) { maxValue = 1; }
                                    RoleTop _roleTop = new RoleTop();
                                    _roleTop.content = "+" + (int)(maxValue+0.5f);
                                    _roleTop.id = atRoleVO.fightTempDataVO.ID;
                                    _roleTop.Ismove = false;
                                    _roleTop.type = 2;
                                    dispatchEvent(GlobalEvent.FIGH_JLZADDORLOW, _roleTop);
                                    atRoleVO.fightTempDataVO.nowCDTime += num1;
                                    _roleTop = new RoleTop();
                                    _roleTop.content = "-" + (int)(maxValue + 0.5f);
                                    _roleTop.id = defRoleVO.fightTempDataVO.ID;
                                    _roleTop.Ismove = false;
                                    _roleTop.type = 2;
                                    dispatchEvent(GlobalEvent.FIGH_JLZADDORLOW, _roleTop);
                                    defRoleVO.fightTempDataVO.nowCDTime -= num1;
                                }
                            }
                            //魔咒真身
                            if (bdjnlist[i].mmz > 0)
                            {
                                // mmz: the defender's temprx rises by 15% of its rx, so rx 40 adds
                                // 6. With a skill, only XS skills whose hurtType is feiJian,
                                // feiExplo or shousheng do this; with no skill it always happens.
                                if (skill != null)
                                {
                                    if (skill.useType == (int)SkillType.XS)
                                    {
                                        if (skill.hurtType == (int)Carrier.feiJian || skill.hurtType == (int)Carrier.feiExplo || skill.hurtType == (int)Carrier.shousheng)
                                        {
                                            defRoleVO.fightTempDataVO.temprx += defRoleVO.rx * 0.15f;
                                        }
                                    }
                                }
                                else
                                {
                                    defRoleVO.fightTempDataVO.temprx += defRoleVO.rx * 0.15f;
                                }
                            }


                        }
                    }
                }
            }
        }


        /// <summary>
        /// 封剑触发
        /// </summary>
        public void runTypeFJ(RoleVO defRoleVO)
        {
            // Runs the defender's FJ entries and is reached through fjSendEvent after a scheduled
            // counter. Every entry is announced. toDW 0 applies to each non-null ally (ally first,
            // defender second), or to the defender twice with onePlayer 1.
            List<bdjn> bdjnlist = new List<bdjn>();
            bdjnlist.AddRange(defRoleVO.fightTempDataVO.mybdjnList);
            bdjnlist.AddRange(defRoleVO.fightTempDataVO.lsbdjnList);
            var count = bdjnlist.Count;
            for (int i = 0; i < count; i++)
            {
                if (bdjnlist[i] != null && bdjnlist[i].runType == (int)FightingHitType.FJ && bdjnlist[i].isRun == true)
                {
                    Sjshow sj1 = new Sjshow();
                    sj1.bdjn = bdjnlist[i];
                    dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj1);
                    if (bdjnlist[i].toDW == 0)
                    {
                        if (bdjnlist[i].onePlayer == 0)
                        {
                            for (int j = 0; j < defRoleVO.fightTempDataVO.dyroleVOs.Count; j++)
                            {
                                if (defRoleVO.fightTempDataVO.dyroleVOs[j] != null)
                                {
                                    addBufforDebuff(defRoleVO.fightTempDataVO.dyroleVOs[j], defRoleVO, bdjnlist[i], true, false);
                                }
                            }
                        }
                        else
                        {
                            addBufforDebuff(defRoleVO, defRoleVO, bdjnlist[i], true, false);
                        }
                    }
                    //混沌
                    if (bdjnlist[i].chaosheng > 0)
                    {
                        // chaosheng adds allCDTime × addjlz, rounded, with addjlz used as a plain
                        // factor here: allCDTime 100 and 0.3 add 30. The popup is sent only when
                        // the sum went over allCDTime and was capped.
                        defRoleVO.fightTempDataVO.nowCDTime += (int)(defRoleVO.fightTempDataVO.allCDTime * bdjnlist[i].addjlz + 0.5f);
                        if (defRoleVO.fightTempDataVO.nowCDTime > defRoleVO.fightTempDataVO.allCDTime)
                        {
                            defRoleVO.fightTempDataVO.nowCDTime = defRoleVO.fightTempDataVO.allCDTime;
                            RoleTop _roleTop = new RoleTop();
                            _roleTop.content = "+" + (int)(defRoleVO.fightTempDataVO.allCDTime * bdjnlist[i].addjlz + 0.5f);
                            _roleTop.id = defRoleVO.fightTempDataVO.ID;
                            _roleTop.Ismove = false;
                            _roleTop.type = 2;
                            dispatchEvent(GlobalEvent.FIGH_JLZADDORLOW, _roleTop);
                        }

                    }

                }
            }
        }
        /// <summary>
        /// 受击触发
        /// </summary>
        public void runTypeSB(RoleVO atRoleVO, RoleVO defRoleVO, List<int> defIDList, Dictionary<int, List<int>> hurtDic, Dictionary<int, List<int>> hurtTypeDic, int gjType)
        {
            // Hit-taken hook on the defender's Accept entries, within maxBDadd and after a
            // runRandom roll.
            List<bdjn> bdjnlist = new List<bdjn>();
            bdjnlist.AddRange(defRoleVO.fightTempDataVO.mybdjnList);
            bdjnlist.AddRange(defRoleVO.fightTempDataVO.lsbdjnList);
            var count = bdjnlist.Count;
            for (int i = 0; i < count; i++)
            {
                if (bdjnlist[i] != null && bdjnlist[i].runType == (int)FightingHitType.Accept && bdjnlist[i].isRun == true)
                {
                    if (bdjnlist[i].maxBDadd == 0 || bdjnlist[i].cfcs < bdjnlist[i].maxBDadd)
                    {
                        if (UnityEngine.Random.Range(0, 100) < bdjnlist[i].runRandom)
                        {
                            // sblkcs 1 fills the defender's nowCDTime and reorders attacks through
                            // changeGJsx. sblkcs 2, below, fills it and queues the defender in
                            // attList instead. Both announce and apply the entry first.
                            if (bdjnlist[i].sblkcs == 1)
                            {
                                Sjshow sj = new Sjshow();
                                sj.bdjn = bdjnlist[i];
                                dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj);
                                addBufforDebuff(atRoleVO, defRoleVO, bdjnlist[i], true, false);
                                // A full nowCDTime makes the defender ready at once.
                                defRoleVO.fightTempDataVO.nowCDTime = defRoleVO.fightTempDataVO.allCDTime;
                                if (defRoleVO.fightTempDataVO.isReayFight == false)
                                {
                                    fightingService.changeGJsx(defRoleVO.fightTempDataVO.ID);//改变攻击顺序
                                }

                            }
                            if (bdjnlist[i].sblkcs == 2)
                            {
                                Sjshow sj = new Sjshow();
                                sj.bdjn = bdjnlist[i];
                                dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj);
                                addBufforDebuff(atRoleVO, defRoleVO, bdjnlist[i], true, false);
                                defRoleVO.fightTempDataVO.nowCDTime = defRoleVO.fightTempDataVO.allCDTime;
                                if (defRoleVO.fightTempDataVO.isReayFight == false)
                                {
                                    fightingService.attList.Add(defRoleVO.fightTempDataVO.ID);
                                }

                            }
                            // hzl: bei and cfcs each grow by one per trigger, so the entry stops
                            // after maxBDadd triggers.
                            if (bdjnlist[i].hzl > 0)
                            {
                                bdjnlist[i].bei++;
                                bdjnlist[i].cfcs++;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 攻击友方触发
        /// </summary>
        public void runTypeDYGJ(RoleVO myRoleVO, List<int> defIDList, Dictionary<int, List<int>> hurtDic, Dictionary<int, List<int>> hurtTypeDic, int gjType)
        {
            // Announces the role's FriendOwn entries; nothing else is applied.
            List<bdjn> bdjnlist = new List<bdjn>();
            bdjnlist.AddRange(myRoleVO.fightTempDataVO.mybdjnList);
            bdjnlist.AddRange(myRoleVO.fightTempDataVO.lsbdjnList);
            var count = bdjnlist.Count;
            for (int i = 0; i < count; i++)
            {
                if (bdjnlist[i] != null && bdjnlist[i].runType == (int)FightingHitType.FriendOwn && bdjnlist[i].isRun == true)
                {
                    Sjshow sj1 = new Sjshow();
                    sj1.bdjn = bdjnlist[i];
                    dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj1);
                    UnityEngine.Random.Range(0, 1);
                }
            }
        }

        /// <summary>
        /// 追击友方触发
        /// </summary>
        public void runTypeZLDY(RoleVO atRoleVO, RoleVO defRoleVO, List<int> defIDList, Dictionary<int, List<int>> hurtDic, Dictionary<int, List<int>> hurtTypeDic, int gjType, int num)
        {
            // Runs the chzArr update with num as zlnum and then the attacker's ZLDY entries. num
            // is also the value spread or redirected by the flags below.
            changeCHZ(atRoleVO, defRoleVO, 0, num);
            List<bdjn> bdjnlist = new List<bdjn>();
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.mybdjnList);
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.lsbdjnList);
            var count = bdjnlist.Count;
            for (int i = 0; i < count; i++)
            {
                if (bdjnlist[i] != null && bdjnlist[i].runType == (int)FightingHitType.ZLDY && bdjnlist[i].isRun == true)
                {
                    // Here success needs the roll to be above runRandom: runRandom 30 succeeds on
                    // rolls 31 to 99, a 69% chance.
                    if (UnityEngine.Random.Range(0, 100) > bdjnlist[i].runRandom)
                    {
                        // The defender is passed first, so a non-zero toDW lands on the defender.
                        addBufforDebuff(defRoleVO, atRoleVO, bdjnlist[i], true, false);
                        if (bdjnlist[i].yj == 1)
                        {
                            // yj with qsfmxg: after yjMax triggers on the defender, its debufs are
                            // cleared and the count restarts from 0.
                            defRoleVO.fightTempDataVO.qcdebufyjNumber++;
                            if (defRoleVO.fightTempDataVO.qcdebufyjNumber >= bdjnlist[i].yjMax && bdjnlist[i].qsfmxg > 0)
                            {
                                fightingService.clearDebuf(defRoleVO);//添加清除Debuff动画

                                defRoleVO.fightTempDataVO.qcdebufyjNumber = 0;
                                Sjshow sj1 = new Sjshow();
                                sj1.bdjn = bdjnlist[i];
                                dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj1);
                            }
                        }
                        // qsDebuf clears the defender's debufs on every successful trigger.
                        if (bdjnlist[i].qsDebuf > 0)
                        {
                            fightingService.clearDebuf(defRoleVO);

                            Sjshow sj1 = new Sjshow();
                            sj1.bdjn = bdjnlist[i];
                            dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj1);
                        }
                    }
                }
            }
            // fbsjzl: a random role with isTCZD set, taken from the attacker's own side (enemyList
            // for IDs above 3), gets fbsjzl / 100 × num as Other.
            if (atRoleVO.fightTempDataVO.fbsjzl > 0)
            {
                List<RoleVO> roleVOs = new List<RoleVO>();
                int inder;
                if (atRoleVO.fightTempDataVO.ID > 3)
                {
                    for (int j = 0; j < fightingService.enemyList.Count; j++)
                    {
                        if (fightingService.enemyList[j] != null && fightingService.enemyList[j].fightTempDataVO.isTCZD == true)
                        {
                            roleVOs.Add(fightingService.enemyList[j]);
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < fightingService.myList.Count; j++)
                    {
                        if (fightingService.myList[j] != null && fightingService.myList[j].fightTempDataVO.isTCZD == true)
                        {
                            roleVOs.Add(fightingService.myList[j]);
                        }
                    }
                }
                if (roleVOs.Count > 0)
                {
                    inder = UnityEngine.Random.Range(0, roleVOs.Count);
                    defIDList.Add(roleVOs[inder].fightTempDataVO.ID);
                    fightingService.setHurtAndTypeDic(roleVOs[inder].fightTempDataVO.ID, atRoleVO.fightTempDataVO.fbsjzl / 100 * num, (int)HurtType.Other, 0);
                }

            }
            // fbsish: the same kind of pick from the opposing side, recorded with type 1.
            if (atRoleVO.fightTempDataVO.fbsish > 0)
            {
                List<RoleVO> roleVOs = new List<RoleVO>();
                int inder;
                if (atRoleVO.fightTempDataVO.ID > 3)
                {
                    for (int j = 0; j < fightingService.myList.Count; j++)
                    {
                        if (fightingService.myList[j] != null && fightingService.myList[j].fightTempDataVO.isTCZD == true)
                        {
                            roleVOs.Add(fightingService.myList[j]);
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < fightingService.enemyList.Count; j++)
                    {
                        if (fightingService.enemyList[j] != null && fightingService.enemyList[j].fightTempDataVO.isTCZD == true)
                        {
                            roleVOs.Add(fightingService.enemyList[j]);
                        }
                    }
                }
                if (roleVOs.Count > 0)
                {
                    inder = UnityEngine.Random.Range(0, roleVOs.Count);
                    fightingService.setHurtAndTypeDic(roleVOs[inder].fightTempDataVO.ID, atRoleVO.fightTempDataVO.fbsish / 100 * num, 1, 0);
                }

            }
            // Any equipped item with id 500012 is flagged isft.
            List<ItemVO> itemVOs = atRoleVO.getEquipList();
            for (int i = 0; i < itemVOs.Count; i++)
            {
                if (itemVOs[i] != null && itemVOs[i].id == 500012)
                {
                    itemVOs[i].isft = true;
                }
            }
            // fballzl: num is split evenly over the live myList roles by integer division (100
            // over 3 gives 33 each), and the defender's pending entries are dropped.
            if (atRoleVO.fightTempDataVO.fballzl == true)
            {
                List<RoleVO> roleVOs = new List<RoleVO>();
                if (atRoleVO.fightTempDataVO.ID < 4)
                {
                    for (int j = 0; j < fightingService.myList.Count; j++)
                    {
                        if (fightingService.myList[j] != null && fightingService.myList[j].fightTempDataVO.isTCZD == false)
                        {
                            roleVOs.Add(fightingService.myList[j]);
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < fightingService.myList.Count; j++)
                    {
                        if (fightingService.myList[j] != null && fightingService.myList[j].fightTempDataVO.isTCZD == false)
                        {
                            roleVOs.Add(fightingService.myList[j]);
                        }
                    }
                }
                if (roleVOs.Count > 0)
                {
                    hurtDic.Remove(defRoleVO.fightTempDataVO.ID);
                    hurtTypeDic.Remove(defRoleVO.fightTempDataVO.ID);
                    for (int j = 0; j < roleVOs.Count; j++)
                    {
                        if (roleVOs[j] != null)
                        {
                            fightingService.setHurtAndTypeDic(roleVOs[j].fightTempDataVO.ID, (int)(num / roleVOs.Count + 0.5f), (int)HurtType.Other, 0);
                        }
                    }
                }
            }
            // For a defender that owns SJ.JJLH, a value above 10% of its allHp, with fbsetenemy
            // returning true, records hpFor2Miao − nowHp on it, as Other when positive and Normal
            // otherwise.
            if (defRoleVO.fightTempDataVO.fbown((int)SJ.JJLH) && num > (defRoleVO.fightTempDataVO.allHp * 0.1f))
            {
                if (defRoleVO.fightTempDataVO.fbsetenemy())
                {
                    int num1 = defRoleVO.fightTempDataVO.hpFor2Miao - defRoleVO.fightTempDataVO.nowHp;
                    if (num1 > 0)
                    {
                        defIDList.Add(defRoleVO.fightTempDataVO.ID);
                        fightingService.setHurtAndTypeDic(defRoleVO.fightTempDataVO.ID, num1, (int)HurtType.Other, 0);
                    }
                    else
                    {
                        defIDList.Add(defRoleVO.fightTempDataVO.ID);
                        fightingService.setHurtAndTypeDic(defRoleVO.fightTempDataVO.ID, num1, (int)HurtType.Normal, 0);
                    }
                }
            }

        }

        /// <summary>
        /// 囚噬翻涌触发
        /// </summary>
        public void runTypeSFDT(RoleVO atRoleVO, RoleVO defRoleVO, RoleVO bszRoleVO, int hurtnum, List<int> defIDList, Dictionary<int, List<int>> hurtDic, Dictionary<int, List<int>> hurtTypeDic, int gjType, bool debetisnone)
        {
            // The attacker's SFDT entries are announced. With sjks, a false debetisnone sends
            // hurtnum to bszRoleVO as Normal, while a true one replaces the defender's entries
            // with hurtnum × 1.4, truncated, so 250 becomes 350. runTypeGSSY always runs after the
            // loop.
            List<bdjn> bdjnlist = new List<bdjn>();
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.mybdjnList);
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.lsbdjnList);
            var count = bdjnlist.Count;
            for (int i = 0; i < count; i++)
            {
                if (bdjnlist[i] != null && bdjnlist[i].runType == (int)FightingHitType.SFDT && bdjnlist[i].isRun == true)
                {
                    Sjshow sj = new Sjshow();
                    sj.bdjn = bdjnlist[i];
                    dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj);
                    if (bdjnlist[i].sjks > 0)
                    {
                        if (debetisnone == false)
                        {
                            int hurs = hurtnum;
                            defIDList.Add(bszRoleVO.fightTempDataVO.ID);
                            fightingService.setHurtAndTypeDic(bszRoleVO.fightTempDataVO.ID, hurs, (int)HurtType.Normal, 0);

                        }
                        else
                        {
                            hurtDic.Remove(defRoleVO.fightTempDataVO.ID);
                            hurtTypeDic.Remove(defRoleVO.fightTempDataVO.ID);
                            int hur = (int)(hurtnum * 1.4f);
                            fightingService.setHurtAndTypeDic(defRoleVO.fightTempDataVO.ID, hur, (int)HurtType.Normal, 0);

                        }
                    }
                }
            }
            runTypeGSSY(atRoleVO, defRoleVO);

        }

        /// <summary>
        /// 第二攻击判定囚噬翻涌触发
        /// </summary>
        public void runTypeDTPG(RoleVO atRoleVO, RoleVO defRoleVO, RoleVO bszRoleVO, int hurtnum, List<int> defIDList, Dictionary<int, List<int>> hurtDic, Dictionary<int, List<int>> hurtTypeDic, int gjType, bool debetisnone)
        {
            // DTPG entries with jqsjks send hurtnum to bszRoleVO as Normal when the attacker has
            // equipment of type 201 and debetisnone is false. There is no display.
            List<bdjn> bdjnlist = new List<bdjn>();
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.mybdjnList);
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.lsbdjnList);
            var count = bdjnlist.Count;
            for (int i = 0; i < count; i++)
            {
                if (bdjnlist[i] != null && bdjnlist[i].runType == (int)FightingHitType.DTPG && bdjnlist[i].isRun == true)
                {
                    if ((bdjnlist[i].jqsjks > 0) && (atRoleVO.getEquipByType(201) != null) && debetisnone == false)
                    {

                        int hurs = hurtnum;
                        defIDList.Add(bszRoleVO.fightTempDataVO.ID);
                        fightingService.setHurtAndTypeDic(bszRoleVO.fightTempDataVO.ID, hurs, (int)HurtType.Normal, 0);
                    }
                }
            }
        }

        /// <summary>
        /// 掠火排席触发
        /// </summary>
        public void runTypeSFQT(RoleVO atRoleVO, RoleVO defRoleVO, List<int> defIDList, Dictionary<int, List<int>> hurtDic, Dictionary<int, List<int>> hurtTypeDic, int gjType)
        {
            // jzgj pulls hurt meant for other roles onto the defender. For each hurtDic key other
            // than the defender and the attacker, the first amount is taken, that role's entries
            // are deleted, and the amount is recorded on the defender as Normal. IDs 2 and 6
            // holding 40 and 70 give the defender two new entries, 40 and 70.
            List<bdjn> bdjnlist = new List<bdjn>();
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.mybdjnList);
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.lsbdjnList);
            var count = bdjnlist.Count;
            for (int i = 0; i < count; i++)
            {
                if (bdjnlist[i] != null && bdjnlist[i].runType == (int)FightingHitType.SFQT && bdjnlist[i].isRun == true)
                {
                    Sjshow sj = new Sjshow();
                    sj.bdjn = bdjnlist[i];
                    dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj);
                    if (bdjnlist[i].jzgj > 0)
                    {
                        // The keys are copied first because the loop removes entries from hurtDic.
                        List<int> runNum = new List<int>(hurtDic.Keys);
                        for (int j = 0; j < runNum.Count; j++)
                        {
                            if (runNum[j] != defRoleVO.fightTempDataVO.ID && runNum[j] != atRoleVO.fightTempDataVO.ID)
                            {
                                int rumIndex = hurtDic[runNum[j]][0];
                                hurtDic.Remove(runNum[j]);
                                hurtTypeDic.Remove(runNum[j]);
                                fightingService.setHurtAndTypeDic(defRoleVO.fightTempDataVO.ID, rumIndex, (int)HurtType.Normal, 0);

                            }
                        }

                    }

                }
            }

        }
        /// <summary>
        /// 使用技能增加伤害
        /// </summary>
        public int runTypeSFSkill(RoleVO atRoleVO, RoleVO defRoleVO, skill skill, List<int> defIDList, Dictionary<int, List<int>> hurtDic, Dictionary<int, List<int>> hurtTypeDic, int gjType)
        {
            // Returns a bonus for the skill's gfType. XS sums xmAdd over all entries that have it
            // (two entries of 10 and 15 give 25), JL sums jlws, and GF and BL give 0. Entries
            // count toward the sum even when isRun is false; only running ones are announced.
            // skill is dereferenced at once, so it must not be null.
            List<bdjn> bdjnlist = new List<bdjn>();
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.mybdjnList);
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.lsbdjnList);
            var count1 = bdjnlist.Count;
            int a = 0;
            switch (skill.gfType)
            {
                case (int)BookType.XS:
                    bool isbool = false;
                    for (int j = 0; j < atRoleVO.gtArr.Length; j++)
                    {
                        if (atRoleVO.gtArr[j] != null)
                        {
                            if (atRoleVO.gtArr[j].type == (int)RuneType.CD)
                            {
                                isbool = true;
                            }
                        }
                    }
                    for (int i = 0; i < count1; i++)
                    {
                        if (bdjnlist[i] != null && bdjnlist[i].xmAdd > 0)
                        {
                            a += bdjnlist[i].xmAdd;
                            if (bdjnlist[i] != null && bdjnlist[i].isRun == true)
                            {
                                Debug.Log("assss对仙术有威力提升");
                                Sjshow sj = new Sjshow();
                                sj.bdjn = bdjnlist[i];
                                dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj);
                            }
                        }
                    }
                    break;
                case (int)BookType.GF:
                    bool isbool1 = false;
                    for (int j = 0; j < atRoleVO.learnGtList.Count; j++)
                    {
                        if (atRoleVO.learnGtList[j] != null && atRoleVO.learnGtList[j].type == (int)RuneType.FB)
                        {
                            isbool1 = true;
                        }
                    }
                    break;

                case (int)BookType.JL:
                    for (int i = 0; i < count1; i++)
                    {
                        if (bdjnlist[i] != null && bdjnlist[i].jlws > 0)
                        {
                            a += bdjnlist[i].jlws;
                            if (bdjnlist[i] != null && bdjnlist[i].isRun == true)
                            {
                                Sjshow sj = new Sjshow();
                                sj.bdjn = bdjnlist[i];
                                dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj);
                            }
                        }
                    }
                    break;
                case (int)BookType.BL:

                    break;
            }
            return a;
        }

        /// <summary>
        /// 残生死忆触发
        /// </summary>
        public void runTypeZCSY(RoleVO atRoleVO, RoleVO defRoleVO)
        {
            // ZCSY entries roll against runRandom and apply with the attacker passed twice.
            // runTypeSDDebuf calls this for debuf Keys 34 to 36.
            List<bdjn> bdjnlist = new List<bdjn>();
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.mybdjnList);
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.lsbdjnList);
            var count = bdjnlist.Count;
            for (int i = 0; i < count; i++)
            {
                if (bdjnlist[i] != null && bdjnlist[i].runType == (int)FightingHitType.ZCSY && bdjnlist[i].isRun == true)
                {
                    if (UnityEngine.Random.Range(0, 100) < bdjnlist[i].runRandom)
                    {
                        Sjshow sj = new Sjshow();
                        sj.bdjn = bdjnlist[i];
                        dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj);
                        addBufforDebuff(atRoleVO, atRoleVO, bdjnlist[i], true, false);
                    }
                }
            }
        }

        /// <summary>
        /// 太情归方触发
        /// </summary>
        public void runTypeTQGF(RoleVO atRoleVO, RoleVO defRoleVO, List<int> defIDList, Dictionary<int, List<int>> hurtDic, Dictionary<int, List<int>> hurtTypeDic, int gjType)
        {
            // TQGF entries fire without a roll, with the defender passed first.
            List<bdjn> bdjnlist = new List<bdjn>();
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.mybdjnList);
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.lsbdjnList);
            var count = bdjnlist.Count;
            for (int i = 0; i < count; i++)
            {
                if (bdjnlist[i] != null && bdjnlist[i].runType == (int)FightingHitType.TQGF && bdjnlist[i].isRun == true)
                {
                    Sjshow sj = new Sjshow();
                    sj.bdjn = bdjnlist[i];
                    dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj);
                    addBufforDebuff(defRoleVO, atRoleVO, bdjnlist[i], true, false);
                }
            }
        }


        /// <summary>
        /// 鲸落万川触发
        /// </summary>
        public void runTypeJLWC(RoleVO atRoleVO, RoleVO defRoleVO, List<int> defIDList, Dictionary<int, List<int>> hurtTypeDic)
        {
            // Each JLWC entry adds a use to cfcs and fires once cfcs reaches mzcs, then on every
            // later call; with mzcs 3 it first fires on the third call. dyNum limits the HP-state
            // rotation below to the first firing entry per call.
            List<bdjn> bdjnlist = new List<bdjn>();
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.mybdjnList);
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.lsbdjnList);
            var count = bdjnlist.Count;
            int dyNum = 0;
            for (int i = 0; i < count; i++)
            {
                if (bdjnlist[i] != null && bdjnlist[i].runType == (int)FightingHitType.JLWC && bdjnlist[i].isRun == true)
                {
                    bdjnlist[i].cfcs++;
                    if (bdjnlist[i].cfcs >= bdjnlist[i].mzcs)
                    {
                        Sjshow sj = new Sjshow();
                        sj.bdjn = bdjnlist[i];
                        dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj);

                        // toDW 1 passes the defender first, so the effect lands on it; toDW 0
                        // passes the attacker twice.
                        if (bdjnlist[i].toDW == 1)
                        {
                            addBufforDebuff(defRoleVO, atRoleVO, bdjnlist[i], true, false);
                        }
                        else if (bdjnlist[i].toDW == 0)
                        {
                            addBufforDebuff(atRoleVO, atRoleVO, bdjnlist[i], true, false);
                        }
                        else if (bdjnlist[i].toDW == 2)//混沌嘎菜
                        {
                            // toDW 2 with onePlayer 0: each non-null ally is passed first and
                            // receives the effect. With onePlayer 1, a random own-side role does.
                            if (bdjnlist[i].onePlayer == 0)
                            {
                                for (int ind = 0; ind < atRoleVO.fightTempDataVO.dyroleVOs.Count; ind++)
                                {
                                    if (atRoleVO.fightTempDataVO.dyroleVOs[ind] != null)
                                    {
                                        addBufforDebuff(atRoleVO.fightTempDataVO.dyroleVOs[ind], atRoleVO, bdjnlist[i], true, false);
                                    }
                                }
                            }
                            else
                            {
                                int inder = -1;
                                if (atRoleVO.fightTempDataVO.ID > 3)
                                {
                                    inder = fightingService.fightingToRandom(fightingService.enemyList, atRoleVO.fightTempDataVO.ID);
                                }
                                else
                                {
                                    inder = fightingService.fightingToRandom(fightingService.myList, atRoleVO.fightTempDataVO.ID);
                                }
                                if (inder > -1)
                                {
                                    addBufforDebuff(fightingService.roleList[inder], atRoleVO, bdjnlist[i], true, false);
                                }
                            }
                        }
                        else
                        {
                            // toDW 3 and above: each non-null enemy, or one random opposing role
                            // when onePlayer is not 0.
                            if (bdjnlist[i].onePlayer == 0)
                            {
                                for (int ind = 0; ind < atRoleVO.fightTempDataVO.enemyVOs.Count; ind++)
                                {
                                    if (atRoleVO.fightTempDataVO.enemyVOs[ind] != null)
                                    {
                                        addBufforDebuff(atRoleVO.fightTempDataVO.enemyVOs[ind], atRoleVO, bdjnlist[i], true, false);
                                    }
                                }
                            }
                            else
                            {
                                int inder = 0;
                                if (atRoleVO.fightTempDataVO.ID > 3)
                                {
                                    inder = fightingService.fightingToRandom(fightingService.myList, atRoleVO.fightTempDataVO.ID);//敌人
                                }
                                else
                                {
                                    inder = fightingService.fightingToRandom(fightingService.enemyList, atRoleVO.fightTempDataVO.ID);//敌人
                                }
                                if (inder > -1)
                                {
                                    addBufforDebuff(fightingService.roleList[inder], atRoleVO, bdjnlist[i], true, false);
                                }
                            }
                        }


                        if (bdjnlist[i].addHP > 0)
                        {
                            // addHP heals the attacker directly by addHP percent of allHp, capped
                            // at allHp. allHp 800 and addHP 3 give 24.5, so 24. The popup shows at
                            // least 1.
                            int hp = (int)(atRoleVO.fightTempDataVO.allHp * bdjnlist[i].addHP / 100f + 0.5f);
                            atRoleVO.fightTempDataVO.nowHp += hp;
                            if (atRoleVO.fightTempDataVO.nowHp > atRoleVO.fightTempDataVO.allHp)
                            {
                                atRoleVO.fightTempDataVO.nowHp = atRoleVO.fightTempDataVO.allHp;
                            }
                            if (hp <= 1)
                            {
                                hp = 1;
                            }
                            RoleTop _roleTop = new RoleTop();
                            _roleTop.content = "+" + hp;
                            _roleTop.id = atRoleVO.fightTempDataVO.ID;
                            _roleTop.Ismove = false;
                            _roleTop.type = 4;
                            dispatchEvent(GlobalEvent.FIGH_JLZADDORLOW, _roleTop);
                        }
                        //气息留存最低值免费原气
                        if (bdjnlist[i].qxjl > 0)
                        {
                            // qxjl: the live ally with the lowest syhpBL (the first wins ties)
                            // heals 60% of its own at, rounded, so at 55 gives 33.
                            int n = 0;
                            List<RoleVO> roleVOs = new List<RoleVO>();
                            for (int j = 0; j < atRoleVO.fightTempDataVO.dyroleVOs.Count; j++)
                            {
                                if (atRoleVO.fightTempDataVO.dyroleVOs[j] != null && atRoleVO.fightTempDataVO.dyroleVOs[j].fightTempDataVO.isTCZD == false)
                                {
                                    roleVOs.Add(atRoleVO.fightTempDataVO.dyroleVOs[j]);
                                }
                            }
                            if (roleVOs.Count > 0)
                            {
                                for (int i1 = 1; i1 < roleVOs.Count; i1++)
                                {
                                    if (roleVOs[i1].fightTempDataVO.syhpBL < roleVOs[n].fightTempDataVO.syhpBL)
                                    {
                                        n = i1;
                                    }
                                }
                                int num1 = (int)(roleVOs[n].at * 0.6f + 0.5f);
                                roleVOs[n].fightTempDataVO.nowHp += (int)(roleVOs[n].at * 0.6f + 0.5f);
                                if (roleVOs[n].fightTempDataVO.nowHp > roleVOs[n].fightTempDataVO.allHp)
                                {
                                    roleVOs[n].fightTempDataVO.nowHp = roleVOs[n].fightTempDataVO.allHp;
                                }
                                RoleTop _roleTop = new RoleTop();
                                _roleTop.content = "+" + (int)(roleVOs[n].at * 0.6f + 0.5f);
                                _roleTop.id = roleVOs[n].fightTempDataVO.ID;
                                _roleTop.Ismove = false;
                                _roleTop.type = 4;
                                dispatchEvent(GlobalEvent.FIGH_JLZADDORLOW, _roleTop);
                            }
                        }
                        //对己方加血
                        if (bdjnlist[i].dyhfhp > 0)
                        {
                            // dyhfhp: each live ally heals 1% of its allHp, rounded, so 1000 gives
                            // 10.
                            Debug.Log("给队友加血");
                            var lengths = atRoleVO.fightTempDataVO.dyroleVOs.Count;
                            for (int j = 0; j < lengths; j++)
                            {
                                if (atRoleVO.fightTempDataVO.dyroleVOs[j] != null&& atRoleVO.fightTempDataVO.dyroleVOs[j].fightTempDataVO.isTCZD == false)
                                {
                                    int dyroleVOID = atRoleVO.fightTempDataVO.dyroleVOs[j].fightTempDataVO.ID;
                                    Debug.Log("队友ID"+ dyroleVOID);
                                    int maxHp = (int)(atRoleVO.fightTempDataVO.dyroleVOs[j].fightTempDataVO.allHp*0.01f+0.5f);
                                    atRoleVO.fightTempDataVO.dyroleVOs[j].fightTempDataVO.nowHp+=maxHp;
                                    if (atRoleVO.fightTempDataVO.dyroleVOs[j].fightTempDataVO.nowHp > atRoleVO.fightTempDataVO.dyroleVOs[j].fightTempDataVO.allHp)
                                    {
                                        atRoleVO.fightTempDataVO.dyroleVOs[j].fightTempDataVO.nowHp = atRoleVO.fightTempDataVO.dyroleVOs[j].fightTempDataVO.allHp;
                                    }
                                    RoleTop _roleTop = new RoleTop();
                                    _roleTop.content = "+" + maxHp;
                                    _roleTop.id = dyroleVOID;
                                    _roleTop.Ismove = false;
                                    _roleTop.type = 4;
                                    dispatchEvent(GlobalEvent.FIGH_JLZADDORLOW, _roleTop);
                                }
                            }
                        }

                        //五色经筋
                        if (atRoleVO.fightTempDataVO.wsjswl > 0 && dyNum == 0)
                        {
                            // wsjswl rotates the attacker between three HP states by cfcs % 3, at
                            // most once per call. With ssNum 1 the current HP is saved and another
                            // pair loaded: remainder 1 saves jsnowhp and jsallhp and loads wa*, 2
                            // saves wanowhp and loads we*, and 0 saves wenowhp and loads js*. With
                            // ssNum 2 or 3 only wsjsstate changes, on a phase shifted by one. cfcs
                            // 4 gives state 1 for ssNum 1 and state 2 for ssNum 2 or 3.
                            dyNum++;
                            if (atRoleVO.fightTempDataVO.ssNum == 1)
                            {
                                if (bdjnlist[i].cfcs % 3 == 1)
                                {
                                    atRoleVO.fightTempDataVO.wsjsstate = 1;
                                    atRoleVO.fightTempDataVO.jsnowhp = atRoleVO.fightTempDataVO.nowHp;
                                    atRoleVO.fightTempDataVO.jsallhp = atRoleVO.fightTempDataVO.allHp;
                                    atRoleVO.fightTempDataVO.allHp = atRoleVO.fightTempDataVO.waallhp;
                                    atRoleVO.fightTempDataVO.nowHp = atRoleVO.fightTempDataVO.wanowhp;
                                    Debug.Log("未来****************************");
                                }
                                else if (bdjnlist[i].cfcs % 3 == 2)
                                {
                                    atRoleVO.fightTempDataVO.wsjsstate = 2;
                                    atRoleVO.fightTempDataVO.wanowhp = atRoleVO.fightTempDataVO.nowHp;
                                    atRoleVO.fightTempDataVO.allHp = atRoleVO.fightTempDataVO.weallhp;
                                    atRoleVO.fightTempDataVO.nowHp = atRoleVO.fightTempDataVO.wenowhp;
                                    Debug.Log("往事*****************************");
                                }
                                else
                                {
                                    atRoleVO.fightTempDataVO.wsjsstate = 3;
                                    atRoleVO.fightTempDataVO.wenowhp = atRoleVO.fightTempDataVO.nowHp;

                                    atRoleVO.fightTempDataVO.allHp = atRoleVO.fightTempDataVO.jsallhp;
                                    atRoleVO.fightTempDataVO.nowHp = atRoleVO.fightTempDataVO.jsnowhp;
                                    Debug.Log("今生******************************");
                                }
                            }
                            else if (atRoleVO.fightTempDataVO.ssNum == 2)
                            {
                                if (bdjnlist[i].cfcs % 3 == 0)
                                {
                                    atRoleVO.fightTempDataVO.wsjsstate = 1;
                                    Debug.Log("未来");
                                }
                                else if (bdjnlist[i].cfcs % 3 == 1)
                                {
                                    atRoleVO.fightTempDataVO.wsjsstate = 2;
                                    Debug.Log("往事");
                                }
                                else
                                {
                                    atRoleVO.fightTempDataVO.wsjsstate = 3;
                                    Debug.Log("今生");
                                }
                            }
                            else if (atRoleVO.fightTempDataVO.ssNum == 3)
                            {
                                if (bdjnlist[i].cfcs % 3 == 0)
                                {
                                    atRoleVO.fightTempDataVO.wsjsstate = 1;
                                    Debug.Log("往事");
                                }
                                else if (bdjnlist[i].cfcs % 3 == 1)
                                {
                                    atRoleVO.fightTempDataVO.wsjsstate = 2;
                                    Debug.Log("今生");
                                }
                                else
                                {
                                    atRoleVO.fightTempDataVO.wsjsstate = 3;
                                    Debug.Log("未来");
                                }
                            }
                        }

                    }
                }
            }
        }
        //四时思迷触发
        public void runTypeSSSM(RoleVO atRoleVO, RoleVO defRoleVO, List<int> defIDList, Dictionary<int, List<int>> hurtDic, Dictionary<int, List<int>> hurtTypeDic, int gjType)
        {
            // The defender's SSSM entries fire without a roll, with the attacker passed first.
            List<bdjn> bdjnlist = new List<bdjn>();
            bdjnlist.AddRange(defRoleVO.fightTempDataVO.mybdjnList);
            bdjnlist.AddRange(defRoleVO.fightTempDataVO.lsbdjnList);
            var count = bdjnlist.Count;
            for (int i = 0; i < count; i++)
            {
                if (bdjnlist[i] != null && bdjnlist[i].runType == (int)FightingHitType.SSSM && bdjnlist[i].isRun == true)
                {
                    Sjshow sj = new Sjshow();
                    sj.bdjn = bdjnlist[i];
                    dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj);
                    addBufforDebuff(atRoleVO, defRoleVO, bdjnlist[i], true, false);
                }
            }
        }

        //雨润思忘触发
        public void runTypeYRSW(int atroleID, int defRoleVO)
        {
            // Both arguments are roleList indices. If the role at atroleID is among the other
            // role's enemyVOs, that role's ssenemyNum rises by one, which feeds runTypeMZ's qsha 2
            // branch. Then each live enemy of that role runs runTypeenemySW. Every live role
            // announces its SJ entries and adds addHFXG to temphf when jlws and addHFXG are both
            // set.
            List<RoleVO> roleVOs = fightingService.roleList[defRoleVO].fightTempDataVO.enemyVOs;
            bool isBoolean = false;
            for (int i = 0; i < roleVOs.Count; i++)
            {
                if (roleVOs[i] == fightingService.roleList[atroleID])
                {
                    isBoolean = true;
                    break;
                }
            }
            if (isBoolean)
            {
                fightingService.roleList[defRoleVO].fightTempDataVO.ssenemyNum++;
            }

            roleVOs = fightingService.roleList[defRoleVO].fightTempDataVO.enemyVOs;
            for (int i = 0; i < roleVOs.Count; i++)
            {
                if (roleVOs[i] != null && roleVOs[i].fightTempDataVO.isTCZD == false)
                {
                    runTypeenemySW(fightingService.roleList[defRoleVO], roleVOs[i]);
                }
            }
            for (int i = 0; i < fightingService.roleList.Count; i++)
            {
                if (fightingService.roleList[i] != null && fightingService.roleList[i].fightTempDataVO.isTCZD == false)
                {
                    List<bdjn> bdjnlist = new List<bdjn>();
                    bdjnlist.AddRange(fightingService.roleList[i].fightTempDataVO.mybdjnList);
                    bdjnlist.AddRange(fightingService.roleList[i].fightTempDataVO.lsbdjnList);
                    var count = bdjnlist.Count;
                    for (int j = 0; j < count; j++)
                    {
                        if (bdjnlist[j] != null && bdjnlist[j].runType == (int)FightingHitType.SJ && bdjnlist[j].isRun == true)
                        {
                            Sjshow sj = new Sjshow();
                            sj.bdjn = bdjnlist[j];
                            dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj);
                            if (bdjnlist[j].jlws > 0)
                            {
                                if (bdjnlist[j].addHFXG > 0)
                                {

                                    fightingService.roleList[i].fightTempDataVO.temphf += bdjnlist[j].addHFXG;
                                }

                            }
                        }
                    }
                }
            }
            //思迷光华
            if (fightingService.roleList[atroleID].fightTempDataVO.ismwlzt)
            {
                // When the role at atroleID has ismwlzt and holds any mjh entry, all its mwlzt
                // entries get 10 more on time, which delays their next runTypeTime firing; time 8
                // becomes 18.
                bool bool1 = false;
                RoleVO roleVO = fightingService.roleList[atroleID];
                List<bdjn> bdjnlist1 = new List<bdjn>();
                bdjnlist1.AddRange(roleVO.fightTempDataVO.mybdjnList);
                bdjnlist1.AddRange(roleVO.fightTempDataVO.lsbdjnList);
                for (int i = 0; i < bdjnlist1.Count; i++)
                {
                    if (bdjnlist1[i].mjh > 0)
                    {
                        bool1 = true;
                    }
                }
                if (bool1)
                {
                    for (int i = 0; i < bdjnlist1.Count; i++)
                    {
                        if (bdjnlist1[i].mwlzt > 0)
                        {
                            bdjnlist1[i].time += 10;
                        }
                    }
                }
            }
            //旧版本噬填效果
            var count1 = fightingService.roleList[atroleID].fightTempDataVO.dyroleVOs.Count;
            // dyswaddbj adds half of bj, truncated, to tempbjbl once per slot in dyroleVOs, null
            // slots included. Four slots with bj 20 add 40.
            List<RoleVO> roleVOs1 = fightingService.roleList[atroleID].fightTempDataVO.dyroleVOs;
            for (int i = 0; i < count1; i++)
            {
                if (fightingService.roleList[atroleID].fightTempDataVO.dyswaddbj)
                {
                    fightingService.roleList[atroleID].fightTempDataVO.tempbjbl += (int)(fightingService.roleList[atroleID].bj * 0.5f);
                }
            }
        }
        /// <summary>
        /// 四时思迷敌人效果
        /// </summary>
        /// <param name="dieroleVO"></param>
        /// <param name="enemyroleVO"></param>
        public void runTypeenemySW(RoleVO dieroleVO, RoleVO enemyroleVO)
        {
            // The given enemy's Wound entries are announced, and tjaddBJ adds addBJ to its
            // tempbjhurtadd.
            List<bdjn> bdjnlist = new List<bdjn>();
            bdjnlist.AddRange(enemyroleVO.fightTempDataVO.mybdjnList);
            bdjnlist.AddRange(enemyroleVO.fightTempDataVO.lsbdjnList);
            var count = bdjnlist.Count;
            for (int i = 0; i < count; i++)
            {
                if (bdjnlist[i] != null && bdjnlist[i].runType == (int)FightingHitType.Wound && bdjnlist[i].isRun == true)
                {
                    Sjshow sj = new Sjshow();
                    sj.bdjn = bdjnlist[i];
                    dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj);

                    if (bdjnlist[i].tjaddBJ > 0)
                    {
                        enemyroleVO.fightTempDataVO.tempbjhurtadd += bdjnlist[i].addBJ;
                    }
                }
            }
        }

        //Debuff触发
        public void runTypeSDDebuf(RoleVO atRoleVO, RoleVO defRoleVO, debuf debuf)
        {
            // Reacts to a debuf that was just applied, with atRoleVO as the source and defRoleVO
            // as the holder; addBufforDebuff's toDW 0 branch passes the holder twice. Keys 34 to
            // 36 first run runTypeZCSY. The holder's Debuff entries then raise crit values, grant
            // a buf, re-apply the debuf, heal and schedule a counter. Finally the source's seyd
            // entries heal the source and record a matching negative amount on the holder.
            if(debuf.Key>33&&debuf.Key<37)//神游
            {
                runTypeZCSY(atRoleVO, defRoleVO);
            }
            List<bdjn> bdjnlist = new List<bdjn>();
            bdjnlist.AddRange(defRoleVO.fightTempDataVO.mybdjnList);
            bdjnlist.AddRange(defRoleVO.fightTempDataVO.lsbdjnList);
            int count = bdjnlist.Count;
            for (int i = 0; i < count; i++)
            {
                if (bdjnlist[i] != null && bdjnlist[i].runType == (int)FightingHitType.Debuff && bdjnlist[i].isRun == true)
                {
                    Sjshow sj = new Sjshow();
                    sj.bdjn = bdjnlist[i];
                    dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj);
                    if (bdjnlist[i].tjaddBJ > 0)
                    {
                        defRoleVO.fightTempDataVO.tempbjhurtadd += bdjnlist[i].addBJ;
                    }
                    if (bdjnlist[i].tjaddBJL > 0)
                    {
                        defRoleVO.fightTempDataVO.tempbjbl += bdjnlist[i].addBJL;
                    }
                    if (bdjnlist[i].addbuff > 0)
                    {
                        // addbuff picks a random buf template from configModel.bufDic whose lv
                        // equals the debuf's lv and grants it through fightingService.GetBuf.
                        // Nothing is granted when no template has that lv.
                        List<buf> buffs = new List<buf>();
                        foreach(buf item in configModel.bufDic.Values)
                        {
                            if(item!=null && item.lv == debuf.lv)
                            {
                                buffs.Add(item);
                            }
                        }
                        if (buffs.Count > 0)
                        {
                            int inder = UnityEngine.Random.Range(0, buffs.Count);
                            int inder1 = buffs[inder].Key;
                            fightingService.GetBuf(atRoleVO, defRoleVO, inder1, 0);
                        }
                    }
                    if (bdjnlist[i].lzys > 0)
                    {
                        // lzys calls fightingService.GetdeBuf with the holder first and the source
                        // second, using the same debuf Key.
                        fightingService.GetdeBuf(defRoleVO, atRoleVO, debuf.Key);
                    }
                    //受击回血
                    if (bdjnlist[i].addHP > 0)
                    {
                        // addHP records a heal of addHP percent of the source's allHp for the
                        // entry's owner as type 4. When the sum would pass allHp, the source's
                        // nowHp is set straight to allHp.
                        int hp = (int)(atRoleVO.fightTempDataVO.allHp * bdjnlist[i].addHP / 100f + 0.5f);

                        if (atRoleVO.fightTempDataVO.nowHp + hp > atRoleVO.fightTempDataVO.allHp)
                        {
                            atRoleVO.fightTempDataVO.nowHp = atRoleVO.fightTempDataVO.allHp;
                        }
                        fightingService.setHurtAndTypeDic(bdjnlist[i].roleVO.fightTempDataVO.ID, hp, 4, 0);
                        fightingService.defIDList.Add(bdjnlist[i].roleVO.fightTempDataVO.ID);
                        runTypeHFSM(atRoleVO, defRoleVO, hp);
                    }
                    // isFJ keeps the same holder from being scheduled twice. The counter runs 0.2
                    // later through DoInvoke and ends in fjSendEvent. Nothing in this class clears
                    // isFJ.
                    if (defRoleVO.fightTempDataVO.isFJ == false)
                    {
                        fightingService.fjRoleNum++;
                        fightingService.fjAttIDList.Add(defRoleVO.fightTempDataVO.ID);
                        defRoleVO.fightTempDataVO.isFJ = true;
                        DoInvoke(fjSendEvent, 0.2f, defRoleVO.fightTempDataVO.ID);
                    }
                }
            }
            bdjnlist = new List<bdjn>();
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.mybdjnList);
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.lsbdjnList);
            count = bdjnlist.Count;
            for (int i = 0; i < count; i++)
            {
                if (bdjnlist[i] != null && bdjnlist[i].isRun == true)
                {
                    if (bdjnlist[i].seyd > 0)
                    {
                        Sjshow sj = new Sjshow();
                        sj.bdjn = bdjnlist[i];
                        dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj);
                    }
                    if (bdjnlist[i].seyd > 0)
                    {
                        // seyd: the source gains seyd percent of its allHp through a type 4 record
                        // for the entry's owner. The holder gets the negative of seyd percent of
                        // its own allHp, also as type 4; allHp 1000 and seyd 5 give −50. These
                        // records go to fightingService.defIDList, not to a parameter.
                        int hp = (int)(atRoleVO.fightTempDataVO.allHp * bdjnlist[i].seyd / 100f + 0.5f);
                        if (atRoleVO.fightTempDataVO.nowHp + hp > atRoleVO.fightTempDataVO.allHp)
                        {
                            atRoleVO.fightTempDataVO.nowHp = atRoleVO.fightTempDataVO.allHp;
                        }
                        fightingService.setHurtAndTypeDic(bdjnlist[i].roleVO.fightTempDataVO.ID, hp, 4, 0);
                        fightingService.defIDList.Add(bdjnlist[i].roleVO.fightTempDataVO.ID);
                        runTypeHFSM(atRoleVO, defRoleVO, hp);

                        hp = -(int)(defRoleVO.fightTempDataVO.allHp * bdjnlist[i].seyd / 100f + 0.5f);
                        if (defRoleVO.fightTempDataVO.nowHp - hp > defRoleVO.fightTempDataVO.allHp)
                        {
                            defRoleVO.fightTempDataVO.nowHp = defRoleVO.fightTempDataVO.allHp;
                        }
                        fightingService.setHurtAndTypeDic(defRoleVO.fightTempDataVO.ID, hp, 4, 0);
                        fightingService.defIDList.Add(defRoleVO.fightTempDataVO.ID);
                        runTypeHFSM(atRoleVO, defRoleVO, hp);
                    }
                }
            }
        }


        /// <summary>
        /// 队友死亡触发
        /// </summary>
        /// <param name="myRoleVO"></param>
        public void runTypeDYSW(RoleVO myRoleVO)
        {
            // Runs the DySwDie entries of each live role in myRoleVO's dyroleVOs, passing each
            // entry's owner first and myRoleVO second.
            List<RoleVO> roleVOs = myRoleVO.fightTempDataVO.dyroleVOs;
            var count = roleVOs.Count;
            for (int ind = 0; ind < count; ind++)
            {
                if (roleVOs[ind] != null && roleVOs[ind].fightTempDataVO.isTCZD == false)
                {
                    List<bdjn> bdjnlist = new List<bdjn>();
                    bdjnlist.AddRange(roleVOs[ind].fightTempDataVO.mybdjnList);
                    bdjnlist.AddRange(roleVOs[ind].fightTempDataVO.lsbdjnList);
                    int length = bdjnlist.Count;
                    for (int j = 0; j < length; j++)
                    {
                        if (bdjnlist[j] != null && bdjnlist[j].runType == (int)FightingHitType.DySwDie && bdjnlist[j].isRun == true)
                        {
                            Debug.Log("队友死亡触发****************************");
                            Sjshow sj = new Sjshow();
                            sj.bdjn = bdjnlist[j];
                            dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj);
                            addBufforDebuff(bdjnlist[j].roleVO, myRoleVO, bdjnlist[j], true, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 恶懒变载触发
        /// </summary>
        public void runTypeELBZS(RoleVO atRoleVO, RoleVO defRoleVO, List<int> defIDList, Dictionary<int, List<int>> hurtDic, Dictionary<int, List<int>> hurtTypeDic, int gjType)
        {
            // The defender's ELBZS entries fire without a roll, with the attacker passed first.
            List<bdjn> bdjnlist = new List<bdjn>();
            bdjnlist.AddRange(defRoleVO.fightTempDataVO.mybdjnList);
            bdjnlist.AddRange(defRoleVO.fightTempDataVO.lsbdjnList);
            var count = bdjnlist.Count;
            for (int i = 0; i < count; i++)
            {
                if (bdjnlist[i] != null && bdjnlist[i].runType == (int)FightingHitType.ELBZS && bdjnlist[i].isRun == true)
                {
                    Sjshow sj = new Sjshow();
                    sj.bdjn = bdjnlist[i];
                    dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj);
                    addBufforDebuff(atRoleVO, defRoleVO, bdjnlist[i], true, false);
                }
            }
        }
        /// <summary>
        /// 打人死亡触发
        /// </summary>
        public void runTypeDRSMMJD(RoleVO atRoleVO, RoleVO defRoleVO, List<int> defIDList, Dictionary<int, List<int>> hurtDic, Dictionary<int, List<int>> hurtTypeDic, int gjType)
        {
            // The attacker's DRSMMJD entries fire without a roll, with the attacker passed first.
            List<bdjn> bdjnlist = new List<bdjn>();
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.mybdjnList);
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.lsbdjnList);
            var count = bdjnlist.Count;
            for (int i = 0; i < count; i++)
            {
                if (bdjnlist[i] != null && bdjnlist[i].runType == (int)FightingHitType.DRSMMJD && bdjnlist[i].isRun == true)
                {
                    Sjshow sj = new Sjshow();
                    sj.bdjn = bdjnlist[i];
                    dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj);

                    float lostHp = defRoleVO.fightTempDataVO.nowHp / (defRoleVO.fightTempDataVO.allHp * 1f);
                    addBufforDebuff(atRoleVO, defRoleVO, bdjnlist[i], true, false);
                }
            }

        }
        /// <summary>
        /// 命魂传承触发
        /// </summary>
        public void runTypemMCZBebuf()
        {
            // For each live role holding debufs, LeaveDebuf entries are announced with the bdjn
            // itself as the payload, not an Sjshow. With addbuff, one buf per held debuf is built
            // from a random number from 0 to bufDic.Count − 1. Each is added straight to the
            // role's three lists, without bufAdd and without FIGHT_BUF_ADD.
            var count = fightingService.roleList.Count;
            for (int i = 0; i < count; i++)
            {
                if (fightingService.roleList[i] != null && fightingService.roleList[i].fightTempDataVO.isTCZD == false)
                {
                    List<bdjn> bdjnlist = new List<bdjn>();
                    bdjnlist.AddRange(fightingService.roleList[i].fightTempDataVO.mybdjnList);
                    bdjnlist.AddRange(fightingService.roleList[i].fightTempDataVO.lsbdjnList);
                    int length = bdjnlist.Count;
                    for (int j = 0; j < length; j++)
                    {
                        if (bdjnlist[j] != null && bdjnlist[j].runType == (int)FightingHitType.LeaveDebuf && bdjnlist[j].isRun == true)
                        {
                            int deLength = fightingService.roleList[i].fightTempDataVO.debufList.Count;
                            if (deLength > 0)
                            {
                                dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, bdjnlist[j]);
                                if (bdjnlist[j].addbuff > 0)
                                {
                                    for (int deInd = 0; deInd < deLength; deInd++)
                                    {
                                        int random = UnityEngine.Random.Range(0, configModel.bufDic.Count);
                                        buf _buf = configModel.creatNewBuf(random, 0);
                                        _buf._deID = fightingService.roleList[i].fightTempDataVO.ID;
                                        _buf._ID = fightingService.roleList[i].fightTempDataVO.ID;
                                        fightingService.roleList[i].fightTempDataVO.bufList.Add(_buf);
                                        fightingService.roleList[i].fightTempDataVO.allbuflist.Add(_buf);
                                        fightingService.roleList[i].fightTempDataVO.slfaddbuflist.Add(_buf);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 疲钳固锋触发
        /// </summary>
        public void runTypeQSCG(RoleVO atRoleVO, RoleVO defRoleVO, bool isDebuf)
        {
            // QSCG entries roll against runRandom and apply with the defender passed first. yyzb
            // then moves the defender's nowCDTime by allCDTime × yyzb, used as a plain factor: up
            // and capped when isDebuf is true, down and floored at 0 otherwise. allCDTime 100 and
            // yyzb 0.2 give ±20.
            List<bdjn> bdjnlist = new List<bdjn>();
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.mybdjnList);
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.lsbdjnList);
            var count = bdjnlist.Count;
            for (int i = 0; i < count; i++)
            {
                if (bdjnlist[i] != null && bdjnlist[i].runType == (int)FightingHitType.QSCG && bdjnlist[i].isRun == true)
                {
                    if (UnityEngine.Random.Range(0, 100) < bdjnlist[i].runRandom)
                    {
                        Sjshow sj = new Sjshow();
                        sj.bdjn = bdjnlist[i];
                        dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj);
                        addBufforDebuff(defRoleVO, atRoleVO, bdjnlist[i], true, false);
                        if (bdjnlist[i].yyzb > 0)
                        {
                            if (isDebuf)
                            {
                                defRoleVO.fightTempDataVO.nowCDTime += (int)(defRoleVO.fightTempDataVO.allCDTime * bdjnlist[i].yyzb + 0.5f);
                                if (defRoleVO.fightTempDataVO.nowCDTime > defRoleVO.fightTempDataVO.allCDTime)
                                {
                                    defRoleVO.fightTempDataVO.nowCDTime = defRoleVO.fightTempDataVO.allCDTime;
                                }
                                RoleTop _roleTop = new RoleTop();
                                _roleTop.content = "+" + (int)(defRoleVO.fightTempDataVO.allCDTime * bdjnlist[i].yyzb + 0.5f);
                                _roleTop.id = defRoleVO.fightTempDataVO.ID;
                                _roleTop.Ismove = false;
                                _roleTop.type = 2;
                                dispatchEvent(GlobalEvent.FIGH_JLZADDORLOW, _roleTop);
                            }
                            else
                            {
                                defRoleVO.fightTempDataVO.nowCDTime -= defRoleVO.fightTempDataVO.allCDTime * bdjnlist[i].yyzb;
                                if (defRoleVO.fightTempDataVO.nowCDTime < 0f)
                                {
                                    defRoleVO.fightTempDataVO.nowCDTime = 0f;
                                }
                                RoleTop _roleTop = new RoleTop();
                                // The decrease popup shows the untruncated float value.
                                _roleTop.content = "-" + (defRoleVO.fightTempDataVO.allCDTime * bdjnlist[i].yyzb);
                                _roleTop.id = defRoleVO.fightTempDataVO.ID;
                                _roleTop.Ismove = false;
                                _roleTop.type = 2;
                                dispatchEvent(GlobalEvent.FIGH_JLZADDORLOW, _roleTop);
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// 命魂传承Buf触发
        /// </summary>
        public void runTypemMCZBuf()
        {
            // Announces LeaveBuf entries of live roles that currently hold at least one buf.
            var count = fightingService.roleList.Count;
            for (int i = 0; i < count; i++)
            {
                if (fightingService.roleList[i] != null && fightingService.roleList[i].fightTempDataVO.isTCZD == false)
                {
                    List<bdjn> bdjnlist = new List<bdjn>();
                    bdjnlist.AddRange(fightingService.roleList[i].fightTempDataVO.mybdjnList);
                    bdjnlist.AddRange(fightingService.roleList[i].fightTempDataVO.lsbdjnList);
                    int length = bdjnlist.Count;
                    for (int j = 0; j < length; j++)
                    {
                        if (bdjnlist[j] != null && bdjnlist[j].runType == (int)FightingHitType.LeaveBuf && bdjnlist[j].isRun == true && fightingService.roleList[i].fightTempDataVO.bufList.Count > 0)
                        {
                            Sjshow sj = new Sjshow();
                            sj.bdjn = bdjnlist[j];
                            dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 死亡减少连击的CD
        /// </summary>
        public void runTypeSMZGY()
        {
            // Announces the SMZGY entries of every live role; no value is changed.
            var count = fightingService.roleList.Count;
            for (int i = 0; i < count; i++)
            {
                if (fightingService.roleList[i] != null && fightingService.roleList[i].fightTempDataVO.isTCZD == false)
                {
                    List<bdjn> bdjnlist = new List<bdjn>();
                    bdjnlist.AddRange(fightingService.roleList[i].fightTempDataVO.mybdjnList);
                    bdjnlist.AddRange(fightingService.roleList[i].fightTempDataVO.lsbdjnList);
                    var length = bdjnlist.Count;
                    for (int j = 0; j < length; j++)
                    {
                        if (bdjnlist[j] != null && bdjnlist[j].runType == (int)FightingHitType.SMZGY && bdjnlist[j].isRun == true)
                        {
                            Sjshow sj = new Sjshow();
                            sj.bdjn = bdjnlist[j];
                            dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj);
                            float lostHp = fightingService.roleList[i].fightTempDataVO.nowHp / (fightingService.roleList[i].fightTempDataVO.allHp * 1f);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// 掉Debuff回B命
        /// </summary>
        public void runTypeDKDebuf(RoleVO atRoleVO, RoleVO defRoleVO)
        {
            // Called whenever a debuf is blocked by immunity, a gate or a failed resistance roll.
            // atRoleVO's DebDie entries are announced, and dkfngj schedules a counter for atRoleVO
            // the same way runTypeSDDebuf does, guarded by isFJ.
            List<bdjn> bdjnlist = new List<bdjn>();
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.mybdjnList);
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.lsbdjnList);
            var length = bdjnlist.Count;
            for (int i = 0; i < length; i++)
            {
                if (bdjnlist[i] != null && bdjnlist[i].runType == (int)FightingHitType.DebDie && bdjnlist[i].isRun == true)
                {
                    Sjshow sj = new Sjshow();
                    sj.bdjn = bdjnlist[i];
                    dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj);
                    if (bdjnlist[i].dkfngj > 0)
                    {
                        if (atRoleVO.fightTempDataVO.isFJ == false)
                        {
                            fightingService.fjRoleNum++;
                            fightingService.fjAttIDList.Add(atRoleVO.fightTempDataVO.ID);
                            atRoleVO.fightTempDataVO.isFJ = true;
                            DoInvoke(fjSendEvent, 0.2f, atRoleVO.fightTempDataVO.ID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scheduled callback whose obj is the role ID passed to DoInvoke. It sends FJ_FIGHT_HURT
        /// with that ID and then runs runTypeFJ on roleList at that ID, so role IDs are used as
        /// roleList positions here.
        /// </summary>
        void fjSendEvent(object obj)
        {
            Debug.Log((int)obj + "反击的人的坑位");
            dispatchEvent(GlobalEvent.FJ_FIGHT_HURT, (int)obj);
            runTypeFJ(fightingService.roleList[(int)obj]);
        }

        /// <summary>
        /// 伤害回蓝
        /// </summary>
        /// <param name="atRoleVO"></param>
        /// <param name="defRoleVO"></param>
        public void runTypeHFSM(RoleVO atRoleVO, RoleVO defRoleVO, int num)
        {
            // Heal hook. hfcishu counts every call on atRoleVO. HFSM entries store num in
            // nextxxNum and then fire either on every call or, when sfcf is set, once hfcishu
            // reaches sfcf, which resets the count; with sfcf 3 they fire on every third heal.
            // Afterwards the defender's nowCDTime grows by num, capped at allCDTime.
            Debug.Log("回复触发");
            atRoleVO.fightTempDataVO.hfcishu++;
            List<bdjn> bdjnlist = new List<bdjn>();
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.mybdjnList);
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.lsbdjnList);
            var length = bdjnlist.Count;
            for (int i = 0; i < length; i++)
            {
                if (bdjnlist[i] != null && bdjnlist[i].runType == (int)FightingHitType.HFSM && bdjnlist[i].isRun == true)
                {
                    // nextxxNum is the value runTypeMZ halves for tzl entries.
                    atRoleVO.fightTempDataVO.nextxxNum = num;//吸收前回復量
                    if (bdjnlist[i].sfcf > 0)
                    {
                        if (atRoleVO.fightTempDataVO.hfcishu >= bdjnlist[i].sfcf)
                        {
                            Debug.Log("符合条件");
                            
                            atRoleVO.fightTempDataVO.hfcishu = 0;
                            Sjshow sj = new Sjshow();
                            sj.bdjn = bdjnlist[i];
                            dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj);
                            addBufforDebuff(defRoleVO, atRoleVO, bdjnlist[i], true, false);
                        }
                    }
                    else
                    {
                        Sjshow sj = new Sjshow();
                        sj.bdjn = bdjnlist[i];
                        dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj);
                        addBufforDebuff(defRoleVO, atRoleVO, bdjnlist[i], true, false);
                    }

                }
            }

            // The popup is sent only when the gain overflowed and was capped.
            defRoleVO.fightTempDataVO.nowCDTime += num;//回复多少快进
            if (defRoleVO.fightTempDataVO.nowCDTime > defRoleVO.fightTempDataVO.allCDTime)
            {
                defRoleVO.fightTempDataVO.nowCDTime = defRoleVO.fightTempDataVO.allCDTime;
                RoleTop _roleTop = new RoleTop();
                _roleTop.content = "+" + num;
                _roleTop.id = defRoleVO.fightTempDataVO.ID;
                _roleTop.Ismove = false;
                _roleTop.type = 2;
                Debug.Log("是天赋回生命值回蓝并非bug");
                dispatchEvent(GlobalEvent.FIGH_JLZADDORLOW, _roleTop);
            }
        }
        /// <summary>
        /// 收Debuff触发
        /// </summary>
        public void runTypeSFDebuf(RoleVO atRoleVO, RoleVO defRoleVO, List<int> defIDList, Dictionary<int, List<int>> hurtDic, Dictionary<int, List<int>> hurtTypeDic, int gjType)
        {
            // The attacker's SFDebuf entries fire without a roll, with the defender passed first.
            List<bdjn> bdjnlist = new List<bdjn>();
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.mybdjnList);
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.lsbdjnList);
            var length = bdjnlist.Count;
            for (int i = 0; i < length; i++)
            {
                if (bdjnlist[i] != null && bdjnlist[i].runType == (int)FightingHitType.SFDebuf && bdjnlist[i].isRun == true)
                {
                    Sjshow sj = new Sjshow();
                    sj.bdjn = bdjnlist[i];
                    dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj);
                    addBufforDebuff(defRoleVO, atRoleVO, bdjnlist[i], true, false);
                }
            }
        }

        /// <summary>
        /// 理智死亡减少CD
        /// </summary>
        public void runTypeLJ(RoleVO atRoleVO)
        {
            // Lizhi entries apply to the role itself. With lxda they also need bjqc, and the
            // role's debufs are cleared before the entry applies.
            List<bdjn> bdjnlist = new List<bdjn>();
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.mybdjnList);
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.lsbdjnList);
            int length = bdjnlist.Count;
            for (int i = 0; i < length; i++)
            {
                if (bdjnlist[i] != null && bdjnlist[i].runType == (int)FightingHitType.Lizhi && bdjnlist[i].isRun == true)
                {
                    if (bdjnlist[i].lxda > 0)
                    {
                        if (atRoleVO.fightTempDataVO.bjqc)
                        {
                            fightingService.clearDebuf(atRoleVO);
                            Sjshow sj = new Sjshow();
                            sj.bdjn = bdjnlist[i];
                            dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj);
                            addBufforDebuff(atRoleVO, atRoleVO, bdjnlist[i], true, false);
                        }
                    }
                    else
                    {
                        Sjshow sj = new Sjshow();
                        sj.bdjn = bdjnlist[i];
                        dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj);
                        addBufforDebuff(atRoleVO, atRoleVO, bdjnlist[i], true, false);
                    }
                }
            }
        }

        /// <summary>
        /// 恶懒死亡触发
        /// </summary>
        public void runTypeEGZS(RoleVO roleVO, RoleVO atRoleVO)
        {
            // atRoleVO's ELBZS entries fire with roleVO first and atRoleVO second.
            Debug.Log("恶傀被斩杀的ID"+ atRoleVO.fightTempDataVO.ID);
            List<bdjn> bdjnlist = new List<bdjn>();
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.mybdjnList);
            bdjnlist.AddRange(atRoleVO.fightTempDataVO.lsbdjnList);
            var length = bdjnlist.Count;
            for (int i = 0; i < length; i++)
            {
                if (bdjnlist[i] != null && bdjnlist[i].runType == (int)FightingHitType.ELBZS && bdjnlist[i].isRun == true)
                {
                    Sjshow sj = new Sjshow();
                    sj.bdjn = bdjnlist[i];
                    dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj);
                    addBufforDebuff(roleVO, atRoleVO, bdjnlist[i], true, false);
                }
            }
        }


        /// <summary>
        /// 光郭缝转触发
        /// </summary>
        public void runTypeGSSY(RoleVO atRoleVO, RoleVO defRoleVO)
        {
            // Flat HP losses between the two roles, written straight to nowHp without going
            // through the hurt dictionaries. The attacker's fbgssyfs, fbgssyshs, fbgssyshsc and
            // fbgssyshsf each hit the defender, and the defender's first three hit the attacker. A
            // popup is sent only when nowHp would drop below 0 and is clamped: nowHp 30 and
            // fbgssyfs 50 end at 0 with −50.
            if (atRoleVO.fightTempDataVO.fbgssyfs > 0)
            {
                defRoleVO.fightTempDataVO.nowHp -= atRoleVO.fightTempDataVO.fbgssyfs;
                if (defRoleVO.fightTempDataVO.nowHp < 0)
                {
                    defRoleVO.fightTempDataVO.nowHp = 0;
                    RoleTop _roleTop = new RoleTop();
                    _roleTop.content = "-" + atRoleVO.fightTempDataVO.fbgssyfs;
                    _roleTop.id = defRoleVO.fightTempDataVO.ID;
                    _roleTop.Ismove = false;
                    _roleTop.type = 0;
                    dispatchEvent(GlobalEvent.FIGH_JLZADDORLOW, _roleTop);
                }
            }
            if (atRoleVO.fightTempDataVO.fbgssyshs > 0)
            {
                defRoleVO.fightTempDataVO.nowHp -= atRoleVO.fightTempDataVO.fbgssyshs;
                if (defRoleVO.fightTempDataVO.nowHp < 0)
                {
                    defRoleVO.fightTempDataVO.nowHp = 0;
                    RoleTop _roleTop = new RoleTop();
                    _roleTop.content = "-" + atRoleVO.fightTempDataVO.fbgssyshs;
                    _roleTop.id = defRoleVO.fightTempDataVO.ID;
                    _roleTop.Ismove = false;
                    _roleTop.type = 0;
                    dispatchEvent(GlobalEvent.FIGH_JLZADDORLOW, _roleTop);
                }
            }
            if (atRoleVO.fightTempDataVO.fbgssyshsc > 0)
            {
                defRoleVO.fightTempDataVO.nowHp -= atRoleVO.fightTempDataVO.fbgssyshsc;
                if (defRoleVO.fightTempDataVO.nowHp < 0)
                {
                    defRoleVO.fightTempDataVO.nowHp = 0;
                    RoleTop _roleTop = new RoleTop();
                    _roleTop.content = "-" + atRoleVO.fightTempDataVO.fbgssyshsc;
                    _roleTop.id = defRoleVO.fightTempDataVO.ID;
                    _roleTop.Ismove = false;
                    _roleTop.type = 0;
                    dispatchEvent(GlobalEvent.FIGH_JLZADDORLOW, _roleTop);
                }
            }
            if (atRoleVO.fightTempDataVO.fbgssyshsf > 0)
            {
                defRoleVO.fightTempDataVO.nowHp -= atRoleVO.fightTempDataVO.fbgssyshsf;
                if (defRoleVO.fightTempDataVO.nowHp < 0)
                {
                    defRoleVO.fightTempDataVO.nowHp = 0;
                    RoleTop _roleTop = new RoleTop();
                    _roleTop.content = "-" + atRoleVO.fightTempDataVO.fbgssyshsf;
                    _roleTop.id = defRoleVO.fightTempDataVO.ID;
                    _roleTop.Ismove = false;
                    _roleTop.type = 0;
                    dispatchEvent(GlobalEvent.FIGH_JLZADDORLOW, _roleTop);
                }
            }
            if (defRoleVO.fightTempDataVO.fbgssyfs > 0)
            {
                atRoleVO.fightTempDataVO.nowHp -= defRoleVO.fightTempDataVO.fbgssyfs;
                if (atRoleVO.fightTempDataVO.nowHp < 0)
                {
                    atRoleVO.fightTempDataVO.nowHp = 0;
                    RoleTop _roleTop = new RoleTop();
                    _roleTop.content = "-" + defRoleVO.fightTempDataVO.fbgssyfs;
                    _roleTop.id = atRoleVO.fightTempDataVO.ID;
                    _roleTop.Ismove = false;
                    _roleTop.type = 0;
                    dispatchEvent(GlobalEvent.FIGH_JLZADDORLOW, _roleTop);
                }
            }
            if (defRoleVO.fightTempDataVO.fbgssyshs > 0)
            {
                atRoleVO.fightTempDataVO.nowHp -= defRoleVO.fightTempDataVO.fbgssyshs;
                if (atRoleVO.fightTempDataVO.nowHp < 0)
                {
                    atRoleVO.fightTempDataVO.nowHp = 0;
                    RoleTop _roleTop = new RoleTop();
                    _roleTop.content = "-" + defRoleVO.fightTempDataVO.fbgssyshs;
                    _roleTop.id = atRoleVO.fightTempDataVO.ID;
                    _roleTop.Ismove = false;
                    _roleTop.type = 0;
                    dispatchEvent(GlobalEvent.FIGH_JLZADDORLOW, _roleTop);
                }
            }
            if (defRoleVO.fightTempDataVO.fbgssyshsc > 0)
            {
                atRoleVO.fightTempDataVO.nowHp -= defRoleVO.fightTempDataVO.fbgssyshsc;
                if (atRoleVO.fightTempDataVO.nowHp < 0)
                {
                    atRoleVO.fightTempDataVO.nowHp = 0;
                    RoleTop _roleTop = new RoleTop();
                    _roleTop.content = "-" + defRoleVO.fightTempDataVO.fbgssyshsc;
                    _roleTop.id = atRoleVO.fightTempDataVO.ID;
                    _roleTop.Ismove = false;
                    _roleTop.type = 0;
                    dispatchEvent(GlobalEvent.FIGH_JLZADDORLOW, _roleTop);
                }
            }
            // The attacker's fbgssyshsf also hits one random live role opposing the defender, and
            // the defender's fbgssyshsf hits one random live role opposing the attacker.
            if (atRoleVO.fightTempDataVO.fbgssyshsf > 0)
            {
                int randowNum = 0;
                List<RoleVO> roleVOs = new List<RoleVO>();
                if (defRoleVO.fightTempDataVO.ID < 4)
                {
                    for (int i = 0; i < fightingService.enemyList.Count; i++)
                    {
                        if (fightingService.enemyList[i] != null && fightingService.enemyList[i].fightTempDataVO.isTCZD == false)
                        {
                            roleVOs.Add(fightingService.enemyList[i]);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < fightingService.myList.Count; i++)
                    {
                        if (fightingService.myList[i] != null && fightingService.myList[i].fightTempDataVO.isTCZD == false)
                        {
                            roleVOs.Add(fightingService.myList[i]);
                        }
                    }
                }
                if (roleVOs.Count > 0)
                {
                    randowNum = UnityEngine.Random.Range(0, roleVOs.Count);
                }
                roleVOs[randowNum].fightTempDataVO.nowHp -= atRoleVO.fightTempDataVO.fbgssyshsf;
                if (roleVOs[randowNum].fightTempDataVO.nowHp < 0)
                {
                    roleVOs[randowNum].fightTempDataVO.nowHp = 0;
                    RoleTop _roleTop = new RoleTop();
                    _roleTop.content = "-" + atRoleVO.fightTempDataVO.fbgssyshsf;
                    _roleTop.id = roleVOs[randowNum].fightTempDataVO.ID;
                    _roleTop.Ismove = false;
                    _roleTop.type = 0;
                    dispatchEvent(GlobalEvent.FIGH_JLZADDORLOW, _roleTop);
                }
            }
            if (defRoleVO.fightTempDataVO.fbgssyshsf > 0)
            {
                int randowNum = 0;
                List<RoleVO> roleVOs = new List<RoleVO>();
                if (atRoleVO.fightTempDataVO.ID < 4)
                {
                    for (int i = 0; i < fightingService.enemyList.Count; i++)
                    {
                        if (fightingService.enemyList[i] != null && fightingService.enemyList[i].fightTempDataVO.isTCZD == false)
                        {
                            roleVOs.Add(fightingService.enemyList[i]);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < fightingService.myList.Count; i++)
                    {
                        if (fightingService.myList[i] != null && fightingService.myList[i].fightTempDataVO.isTCZD == false)
                        {
                            roleVOs.Add(fightingService.myList[i]);
                        }
                    }
                }
                if (roleVOs.Count > 0)
                {
                    randowNum = UnityEngine.Random.Range(0, roleVOs.Count);
                }
                roleVOs[randowNum].fightTempDataVO.nowHp -= defRoleVO.fightTempDataVO.fbgssyshsf;
                if (roleVOs[randowNum].fightTempDataVO.nowHp < 0)
                {
                    roleVOs[randowNum].fightTempDataVO.nowHp = 0;
                    RoleTop _roleTop = new RoleTop();
                    _roleTop.content = "-" + defRoleVO.fightTempDataVO.fbgssyshsf;
                    _roleTop.id = roleVOs[randowNum].fightTempDataVO.ID;
                    _roleTop.Ismove = false;
                    _roleTop.type = 0;
                    dispatchEvent(GlobalEvent.FIGH_JLZADDORLOW, _roleTop);
                }
            }
        }

        /// <summary>
        /// 减速扣血触发
        /// </summary>
        public void runTypeJSHP(RoleVO roleVO, RoleVO deRoleVO)
        {
            // Display hook driven by deRoleVO's syhpBL, compared after multiplying by 100. JSHP
            // entries show with showType 1 when hpDY is above that percent (hpDY 30 at 25%) and
            // get showType 2 otherwise. SMZGY entries show when hpmorethan is below it.
            List<bdjn> bdjnlist = new List<bdjn>();
            bdjnlist.AddRange(deRoleVO.fightTempDataVO.mybdjnList);
            bdjnlist.AddRange(deRoleVO.fightTempDataVO.lsbdjnList);
            var count = bdjnlist.Count;
            for (int i = 0; i < count; i++)
            {
                if (bdjnlist[i] != null && bdjnlist[i].runType == (int)FightingHitType.JSHP && bdjnlist[i].isRun == true)
                {
                    if (bdjnlist[i].hpDY > (deRoleVO.fightTempDataVO.syhpBL * 100))
                    {
                        Debug.Log("生命值少于********");
                        bdjnlist[i].showType = 1;
                        Sjshow sj = new Sjshow();
                        sj.bdjn = bdjnlist[i];
                        dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj);
                    }
                    else
                    {
                        bdjnlist[i].showType = 2;
                    }
                }
                if (bdjnlist[i] != null && bdjnlist[i].runType == (int)FightingHitType.SMZGY && bdjnlist[i].isRun == true)
                {
                    if(bdjnlist[i].hpmorethan < (deRoleVO.fightTempDataVO.syhpBL * 100))
                    {
                        bdjnlist[i].showType = 1;
                        Sjshow sj = new Sjshow();
                        sj.bdjn = bdjnlist[i];
                        dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj);
                    }
                    else
                    {
                        bdjnlist[i].showType = 2;
                    }
                }

            }
        }

        /// <summary>
        /// 死生技能影响触发
        /// </summary>
        public void runTypejS(RoleVO roleVO, RoleVO atRoleVO)
        {
            // roleVO's JiangSheng entries fire with atRoleVO passed twice.
            List<bdjn> bdjnlist = new List<bdjn>();
            bdjnlist.AddRange(roleVO.fightTempDataVO.mybdjnList);
            bdjnlist.AddRange(roleVO.fightTempDataVO.lsbdjnList);
            int count = bdjnlist.Count;
            for (int i = 0; i < count; i++)
            {
                if (bdjnlist[i] != null && bdjnlist[i].runType == (int)FightingHitType.JiangSheng && bdjnlist[i].isRun == true)
                {
                    Sjshow sj = new Sjshow();
                    sj.bdjn = bdjnlist[i];
                    dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj);
                    addBufforDebuff(atRoleVO, atRoleVO, bdjnlist[i], true, false);

                }
            }
        }

        /// <summary>
        /// 残子妄念禁言触发
        /// </summary>
        /// <param name="roleVO"></param>
        public void runTypeZMYJ(RoleVO roleVO)
        {
            // Announces SufferCrit entries only; no value is changed.
            List<bdjn> bdjnlist = new List<bdjn>();
            bdjnlist.AddRange(roleVO.fightTempDataVO.mybdjnList);
            bdjnlist.AddRange(roleVO.fightTempDataVO.lsbdjnList);
            int count = bdjnlist.Count;
            for (int i = 0; i < count; i++)
            {
                if (bdjnlist[i] != null && bdjnlist[i].runType == (int)FightingHitType.SufferCrit && bdjnlist[i].isRun == true)
                {
                    Sjshow sj = new Sjshow();
                    sj.bdjn = bdjnlist[i];
                    dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj);
                    Debug.Log("承受致命一击显示被动特效");

                }
            }
        }

        /// <summary>
        /// Announces every bdjn of bufroleVO whose Key is 83.
        /// </summary>
        public void runTypeDF(RoleVO bufroleVO, RoleVO deroleVO)
        {
            List<bdjn> bdjnlist = new List<bdjn>();
            bdjnlist.AddRange(bufroleVO.fightTempDataVO.mybdjnList);
            bdjnlist.AddRange(bufroleVO.fightTempDataVO.lsbdjnList);
            int length = bdjnlist.Count;
            for (int i = 0; i < length; i++)
            {
                if (bdjnlist[i].Key == 83)
                {
                    Sjshow sj = new Sjshow();
                    sj.bdjn = bdjnlist[i];
                    dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN, sj);
                }
            }
        }
    }
}
