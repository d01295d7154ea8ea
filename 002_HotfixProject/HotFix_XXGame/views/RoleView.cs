/*
 * Drives one fighter's Spine skeleton in a battle scene. init reads the integer ID passed as view
 * data, takes the matching RoleVO from FightingService.roleList, places the object at
 * configModel.RolesPos[ID], and requests child objects through CREAT_GAME_OBJ. The fight events
 * registered in OnRegister start movement tweens and attack animations. Spine events named "sf",
 * "fire" and "at" on those animations spawn effects and call fightingService.hurt or the heal and
 * buff methods. The view reports progress by writing shared service state, such as isStop,
 * fjRoleNum, xtgjRoleNum and qzNum, and the role's fightTempDataVO.isFJ flag. gameUpdate advances
 * the tween and the fade-out each frame.
 */
using System;
using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using Spine;
using Spine.Unity;
using UnityEngine;
using AnimationState = Spine.AnimationState;
using Event = Spine.Event;

namespace HotFix_XXGame.views
{
    public class RoleView : MVCSView
    {
        public static string NAME = "RoleUIView";
        private ConfigModel configModel;
        /// <summary>
        /// Index into fightingService.roleList, fightingService.pos and configModel.RolesPos. IDs
        /// below 4 get the own-side title prefab and are rotated 180 degrees about Y.
        /// </summary>
        public int ID;
        private FightingService fightingService;
        private FightingRunTypeService fightingRunTypeService;
        /// <summary>
        /// Offset covered by one tween. move() adds five times moveLong per second of frame time,
        /// then snaps to RolesPos[ID] + moveLong at the end.
        /// </summary>
        private Vector3 moveLong;
        /// <summary>
        /// Tween progress. -1 means no tween is running, and 0 starts one. It grows by 5 per
        /// second, so a move lasts about 0.2 s: at 0.05 s per frame, four frames.
        /// </summary>
        private float foot = -1;
        /// <summary>
        /// Fetched in init. Every animation call in this view uses track 0, so each SetAnimation
        /// replaces whatever was playing.
        /// </summary>
        private SkeletonAnimation animation;
        /// <summary>
        /// Set when a move toward the target is started for an attack. moveHandleComplete only
        /// starts the attack if this is still set; playMovie and xtgjMoveHandleComplete clear it.
        /// </summary>
        private bool isAtt;
        /// <summary>
        /// Set by waitBack so that the end of the tween takes the return branch in move(): restore
        /// facing and slot, loop "1", and release the fight.
        /// </summary>
        private bool isBack;
        /// <summary>
        /// Marks an xtgj attack in progress. It blocks a second xtgj trigger, sends the end of the
        /// tween into xtgjMoveHandleComplete, keeps attOverHandleComplete from scheduling
        /// fightIsGoon, and makes the return decrement xtgjRoleNum instead of clearing isStop.
        /// </summary>
        private bool isXTGJ;
        private RoleVO roleVO;
        /// <summary>
        /// Remaining shake/tint steps. It is set to 4 on each qualifying hit and counted down by
        /// hurtMoveHandler.
        /// </summary>
        private int hurtMoveNum;
        /// <summary>
        /// Frames of fade left. 20 frames at 0.05 alpha each lower alpha by 1.0 in total, and the
        /// object is destroyed on the last one.
        /// </summary>
        private int removeNum;
        /// <summary>
        /// fj strikes still to play, copied from roleVO.fjNum. fjAttHandleComplete decrements it. A
        /// value above 0 also suppresses the hit animation and lets sjHandleComplete resume the fj
        /// sequence.
        /// </summary>
        private int fjNum = 1;
        /// <summary>
        /// Which hurt call rcHandler replays if no hurt call has been made: 1 replays hurt(0,0), 2
        /// replays hurt(1,ID), 3 replays hurt(2,ID). 0 means nothing is pending.
        /// </summary>
        private int attType;
        /// <summary>
        /// Set to true by every path in this view that calls fightingService.hurt, so rcHandler
        /// does not call it a second time.
        /// </summary>
        private bool isDoHurt;
        /// <summary>
        /// True only when the role walked to its target. fightIsGoon then walks it back; otherwise
        /// it just clears fightingService.isStop.
        /// </summary>
        private bool isMove;
        /// <summary>
        /// Render order taken from the vertical slot position, so lower roles draw over higher
        /// ones.
        /// </summary>
        private int sortingOrder;
        /// <summary>
        /// Strikes left in the current chain. playMovie resets it to 1, or to skill.ljNum when that
        /// is positive. attHandleComplete and fightIsGoon count it down.
        /// </summary>
        private int ljNum = 1;
        private List<int> typelist;
        private bool isYD;
        /// <summary>
        /// Frame counter for the hit shake. A step runs on every fourth frame.
        /// </summary>
        private int hurtMoveFrame;
        /// <summary>
        /// Multiplier on back()'s 0.5 s wait. FIGH_TOWFJ_WAIT sets it to 3, which gives 1.5 s, and
        /// waitBack resets it to 1.
        /// </summary>
        private int waitBei = 1;
        /// <summary>
        /// Attaches a RoleView component to the given object.
        /// </summary>
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<RoleView>();
        }

        /// <summary>
        /// Reads the services and the model, binds this view to its RoleVO, and builds the role's
        /// children. It must run before any fight event arrives, because the handlers use roleVO,
        /// animation and the services.
        /// </summary>
        public override void init()
        {
            
            fightingService = getService(FightingService.NAME) as FightingService;
            fightingRunTypeService = getService(FightingRunTypeService.NAME) as FightingRunTypeService;
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            // data must be a boxed int. It is the slot index used everywhere else in this view.
            ID = (int) data;
            roleVO = fightingService.roleList[ID];
            // Clears the hit-animation flag that fjFightHurtHandler checks before starting an fj
            // sequence.
            roleVO.isShouJiAct = false;
            typelist = new List<int>();
            // Publishes this transform under the role's ID in fightingService.pos.
            fightingService.pos[ID] = transform;
            transform.localScale = new Vector3(35, 35, 35);
            setPos();
            setScale();
            if (ID < 4) //己方Hp 
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/Roletitle", transform.parent,
                    RoleTopUIView.NAME, gameObject, false));

            else //敌方Hp
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/enemy_Roletitle",
                    transform.parent, RoleTopUIView.NAME, gameObject, false));

            // Computed after setPos because it depends on the slot's y. The cast binds before the
            // division: y = 205.7 gives 205 / 10 = 20, so sortingOrder = 30.
            sortingOrder = 50 - (int) transform.localPosition.y / 10;
            GetComponent<MeshRenderer>().sortingOrder = sortingOrder;
            // The passive, realm and label objects are all parented to this transform, so they
            // follow the role's moves.
            showBD();
            Showother();
            animation = GetComponent<SkeletonAnimation>();
            // Looped animation "1" is the state the role returns to after each action.
            animation.state.SetAnimation(0, "1", true);
            // Stores the skeleton data's height on the RoleVO.
            roleVO.picHeight = animation.skeleton.Data.Height;
            Debug.Log("这个动画spine的高度" + animation.skeleton.Data.Height);
            // The yz child gets a BackFunHandler as its data, with creatYZHandler as the action.
            BackFunHandler yzBack = new BackFunHandler();
            yzBack.action = creatYZHandler;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO("roleClip/obj_yz/yz", transform, RoleYZView.NAME, yzBack, false));
        }

        private void creatYZHandler(GameObject obj)
        {
            
        }

        private void setScale()
        {
        }

        /// <summary>
        /// Places the role at its configured slot and sets its facing. IDs below 4 are turned 180
        /// degrees about Y and the rest face 0, so the two sides face each other.
        /// </summary>
        private void setPos()
        {
            transform.localPosition = configModel.RolesPos[ID];
            if (ID < 4)
                transform.eulerAngles = new Vector3(0, 180, 0);
            else
                transform.eulerAngles = new Vector3(0, 0, 0);
        }

        /// <summary>
        /// FIGHT_BACK_POS handler. It has no ID filter, so every role snaps back to its slot. If an
        /// attack type is pending and this view has made no hurt call, it makes the hurt call
        /// matching attType before clearing the pending state.
        /// </summary>
        private void rcHandler(GEvent evt)
        {
            setPos();
            if (attType > 0 && !isDoHurt)
            {
                Debug.Log("伤害容错 attType:"+attType+" ID:"+ID);
                switch (attType)
                {
                    case 1:
                        fightingService.hurt(0, 0);
                        break;
                    case 2:
                        fightingService.hurt(1, ID);
                        break;
                    case 3:
                        fightingService.hurt(2, ID);
                        break;
                }
            }

            attType = 0;
            isDoHurt = true;
        }

        /// <summary>
        /// Spawns the passive-effect objects and then the realm label. Entries of mybdjnList and
        /// lsbdjnList are handled alike. For each non-null entry with isRun set, each of the seven
        /// show fields that is above 0 produces a BDView prefab "bd/obj/bd_{Key}_{n}". Example: Key
        /// 5 with showone 3 and showthree 1 creates bd_5_1 with order 3 and bd_5_3 with order 1.
        /// </summary>
        private void showBD()
        {
            List<bdjn> tempList = new List<bdjn>();
            tempList.AddRange(roleVO.fightTempDataVO.mybdjnList);
            tempList.AddRange(roleVO.fightTempDataVO.lsbdjnList);
            for (int i = 0; i < tempList.Count; i++)
            {
                if (tempList[i] != null && tempList[i].isRun)
                {
                    Debug.Log(tempList[i].Key+"被动ID是多少");
                    if (tempList[i].showone > 0)
                    {
                        Sjshow sjshow1 = new Sjshow();
                        sjshow1.bdjn = tempList[i];
                        sjshow1.bhid = 1;
                        sjshow1.order = tempList[i].showone;
                        Debug.Log("sjshow.order"+tempList[i].showone);
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                            new CreatObjVO("bd/obj/bd_" + tempList[i].Key +"_"+1, transform, BDView.NAME, sjshow1, false));
                    }

                    if (tempList[i].showtow > 0)
                    {
                        // Key 18 gets seven copies of the stage-2 object, each with inder 0 to 6.
                        // Stage 7 is handled the same way further down.
                        if (tempList[i].Key == 18)
                        {
                            for (int j = 0; j < 7; j++)
                            {
                                Sjshow sjshow2=new Sjshow();
                                sjshow2.bdjn = tempList[i];
                                sjshow2.bhid = 2;
                                sjshow2.inder = j;
                                sjshow2.order = tempList[i].showtow;
                                Debug.Log("七剑@@@@@@@@@@@" + sjshow2.bdjn.Key);
                                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                                    new CreatObjVO("bd/obj/bd_" + tempList[i].Key +"_"+ 2, transform, BDView.NAME, sjshow2, false));
                            }
                        }

                        else
                        {
                            Sjshow sjshow2 = new Sjshow();
                            sjshow2.bdjn = tempList[i];
                            sjshow2.bhid = 2;
                            sjshow2.order = tempList[i].showtow;
                            Debug.Log(sjshow2.bdjn.Key);
                            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                                new CreatObjVO("bd/obj/bd_" + tempList[i].Key +"_"+ 2, transform, BDView.NAME, sjshow2, false));
                        }
                    }

                    if (tempList[i].showthree > 0)
                    {
                        Sjshow sjshow3 = new Sjshow();
                        sjshow3.bdjn = tempList[i];
                        sjshow3.bhid = 3;
                        sjshow3.order = tempList[i].showthree;
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                            new CreatObjVO("bd/obj/bd_" + tempList[i].Key +"_"+ 3, transform, BDView.NAME, sjshow3, false));
                    }

                    if (tempList[i].showfour > 0)
                    {
                        Sjshow sjshow4 = new Sjshow();
                        sjshow4.bdjn = tempList[i];
                        sjshow4.bhid = 4;
                        sjshow4.order = tempList[i].showfour;
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                            new CreatObjVO("bd/obj/bd_" + tempList[i].Key +"_"+ 4, transform, BDView.NAME, sjshow4, false));
                    }

                    if (tempList[i].showfive > 0)
                    {
                        Sjshow sjshow5 = new Sjshow();
                        sjshow5.bdjn = tempList[i];
                        sjshow5.bhid = 5;
                        sjshow5.order = tempList[i].showfive;
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                            new CreatObjVO("bd/obj/bd_" + tempList[i].Key +"_"+ 5, transform, BDView.NAME, sjshow5, false));
                    }

                    if (tempList[i].showsix > 0)
                    {
                        Sjshow sjshow6 = new Sjshow();
                        sjshow6.bdjn = tempList[i];
                        sjshow6.bhid = 6;
                        sjshow6.order = tempList[i].showsix;
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                            new CreatObjVO("bd/obj/bd_" + tempList[i].Key +"_"+ 6, transform, BDView.NAME, sjshow6, false));
                    }

                    if (tempList[i].showseven > 0)
                    {
                        if (tempList[i].Key == 18)
                        {
                            for (int j = 0; j < 7; j++)
                            {
                                Sjshow sjshow7=new Sjshow();
                                sjshow7.bdjn = tempList[i];
                                sjshow7.bhid = 7;
                                sjshow7.inder = j;
                                sjshow7.order = tempList[i].showseven;
                                Debug.Log(sjshow7.bdjn.Key);
                                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                                    new CreatObjVO("bd/obj/bd_" + tempList[i].Key +"_"+ 7, transform, BDView.NAME, sjshow7, false));
                            }
                        }

                        else
                        {
                            Sjshow sjshow7 = new Sjshow();
                            sjshow7.bdjn = tempList[i];
                            sjshow7.bhid = 7;
                            sjshow7.order = tempList[i].showseven;
                            Debug.Log(sjshow7.bdjn.Key);
                            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                                new CreatObjVO("bd/obj/bd_" + tempList[i].Key +"_"+ 7, transform, BDView.NAME, sjshow7, false));
                        }
                    }
                }
            }

            // Without nowGT no realm label is created. The passive objects above have already been
            // spawned.
            if (roleVO.fightTempDataVO.nowGT == null)
            {
                Debug.LogWarning("roleVO.fightTempDataVO.nowGT==null");
                return;
            }

            //显示境界
            if (roleVO.fightTempDataVO.nowGT.type == 1)
            {
                Sjshow sjshow = new Sjshow();
                sjshow.ID = roleVO.fightTempDataVO.ID;
                Debug.Log(roleVO.fightTempDataVO.ID+"roleVO.fightTempDataVO.ID");
                sjshow.lvtype = 1;

                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("ui/fighting/fightingzt/obj/gfname_obj", transform, BDnsmeSPUIview.NAME, sjshow));
            }
            else if (roleVO.fightTempDataVO.nowGT.type == 2)
            {
                Debug.Log("魔默默");
                Sjshow sjshow = new Sjshow();
                sjshow.ID = roleVO.fightTempDataVO.ID;
                Debug.Log(roleVO.fightTempDataVO.ID+"roleVO.fightTempDataVO.ID");
                sjshow.lvtype = 2;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("ui/fighting/fightingzt/obj/gfname_obj_mo", transform, BDnsmeSPUIview.NAME, sjshow));
            }
            else if (roleVO.fightTempDataVO.nowGT.type == 3)
            {
                Sjshow sjshow = new Sjshow();
                sjshow.ID = roleVO.fightTempDataVO.ID;
                Debug.Log(roleVO.fightTempDataVO.ID+"roleVO.fightTempDataVO.ID");
                sjshow.lvtype = 3;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("ui/fighting/fightingzt/obj/gfname_obj_shen", transform, BDnsmeSPUIview.NAME, sjshow));
            }

            else if (roleVO.fightTempDataVO.nowGT.type == 4)
            {
                Sjshow sjshow = new Sjshow();
                sjshow.ID = roleVO.fightTempDataVO.ID;
                Debug.Log(roleVO.fightTempDataVO.ID+"roleVO.fightTempDataVO.ID");
                sjshow.lvtype = 4;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("ui/fighting/fightingzt/obj/gfname_obj_ming", transform, BDnsmeSPUIview.NAME, sjshow));
            }
            else
            {
                Sjshow sjshow = new Sjshow();
                sjshow.ID = roleVO.fightTempDataVO.ID;
                Debug.Log(roleVO.fightTempDataVO.ID+"roleVO.fightTempDataVO.ID");
                // Any type other than 1 to 3 also uses the _ming prefab, and its type is passed
                // through as lvtype.
                sjshow.lvtype = roleVO.fightTempDataVO.nowGT.type;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("ui/fighting/fightingzt/obj/gfname_obj_ming", transform, BDnsmeSPUIview.NAME, sjshow));
            }
        }

        //显示资质之外的
        public void Showother()
        {
            PZdate pz=new PZdate();
            pz.id = ID;
            pz.showname = "bj_obj";
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO("ui/fighting/fightingzt/obj/bj_obj", transform, PiaoZiSPUIview.NAME, pz));
            PZdate szi=new PZdate();
            szi.id = ID;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO("ui/fighting/fightingzt/obj/gfname_obj_ming", transform, SkillnsmeSPUIview.NAME, szi));
            PZdate jl = new PZdate();
            jl.id = ID;
            jl.showname = "jl_obj";
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO("ui/fighting/fightingzt/obj/jl_obj", transform, PiaoZiSPUIview.NAME, jl));
            PZdate qs=new PZdate();
            qs.id = ID;
            qs.showname = "qs_obj";
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO("ui/fighting/fightingzt/obj/qs_obj", transform, PiaoZiSPUIview.NAME, qs));
            PZdate sb=new PZdate();
            sb.id = ID;
            sb.showname = "sb_obj";
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO("ui/fighting/fightingzt/obj/sb_obj", transform, PiaoZiSPUIview.NAME, sb));
            PZdate xjl=new PZdate();
            xjl.id = ID;
            xjl.showname = "xjl_obj";
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO("ui/fighting/fightingzt/obj/xjl_obj", transform, PiaoZiSPUIview.NAME, xjl));
            PZdate xtgj=new PZdate();
            xtgj.id = ID;
            xtgj.showname = "xtgj_obj";
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO("ui/fighting/fightingzt/obj/xtgj_obj", transform, PiaoZiSPUIview.NAME, xtgj));
            PZdate fj=new PZdate();
            fj.id = ID;
            fj.showname = "fj_obj";
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO("ui/fighting/fightingzt/obj/fj_obj", transform, PiaoZiSPUIview.NAME, fj));
        }

        /// <summary>
        /// Registers nine fight listeners. Most handlers filter by ID themselves. rcHandler reacts
        /// in every role, and the hurt and in-body handlers filter through the service's ID lists.
        /// </summary>
        public override void OnRegister()
        {
            addEventListener(GlobalEvent.FIGHT_TRAGET_MOVE, fightTragetMoveHandler);
            addEventListener(GlobalEvent.FIGHT_YD_ATTACK, fightYDAttackHandler);
            addEventListener(GlobalEvent.FIGHT_HURT_OR_ADDHP, fightHurtOrAddHPHandler);
            addEventListener(GlobalEvent.FJ_FIGHT_HURT, fjFightHurtHandler);
            addEventListener(GlobalEvent.XTGJ_FIGHT_HURT, xtgjFightHurtHandler);
            addEventListener(GlobalEvent.FIGHT_TCZD, fightTCZDHandler);
            addEventListener(GlobalEvent.FIGHT_GJ_SKILL_IN_BOBY, fightSkillInBobyHandler);
            addEventListener(GlobalEvent.FIGHT_BACK_POS, rcHandler);
            addEventListener(GlobalEvent.FIGH_TOWFJ_WAIT, towFJHandler);
        }

        /// <summary>
        /// Removes exactly the nine listeners added in OnRegister, so each handler/event pair must
        /// be changed in both places.
        /// </summary>
        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.FIGHT_TRAGET_MOVE, fightTragetMoveHandler);
            removeEventListener(GlobalEvent.FIGHT_YD_ATTACK, fightYDAttackHandler);
            removeEventListener(GlobalEvent.FIGHT_HURT_OR_ADDHP, fightHurtOrAddHPHandler);
            removeEventListener(GlobalEvent.FJ_FIGHT_HURT, fjFightHurtHandler);
            removeEventListener(GlobalEvent.XTGJ_FIGHT_HURT, xtgjFightHurtHandler);
            removeEventListener(GlobalEvent.FIGHT_TCZD, fightTCZDHandler);
            removeEventListener(GlobalEvent.FIGHT_GJ_SKILL_IN_BOBY, fightSkillInBobyHandler);
            removeEventListener(GlobalEvent.FIGHT_BACK_POS, rcHandler);
            removeEventListener(GlobalEvent.FIGH_TOWFJ_WAIT, towFJHandler);
        }

        /// <summary>
        /// Sent by the fj target with fightingService.attID as data. It makes the matching role
        /// wait 1.5 s instead of 0.5 s before walking back.
        /// </summary>
        private void towFJHandler(GEvent evt)
        {
            if (ID == (int) evt.data)
            {
                Debug.Log("等待");
                waitBei = 3;
            }
        }

        /// <summary>
        /// Starts this role's fj response when the event's ID is its own. A role whose own isTCZD
        /// is set only releases its fjRoleNum share and clears isFJ. When the service's isTGZD is
        /// set, the hurt call is made at once without animation. Otherwise fjNum is loaded from
        /// roleVO.fjNum. If a hit animation is still playing, sjHandleComplete starts the sequence
        /// when it ends, because fjNum is then above 0.
        /// </summary>
        private void fjFightHurtHandler(GEvent evt)
        {
            if ((int) evt.data == ID)
            {
                if (roleVO.fightTempDataVO.isTCZD)
                {
                    fightingService.fjRoleNum--;
                    roleVO.fightTempDataVO.isFJ = false;
                }
                else
                {
                    if (fightingService.isTGZD)
                        tgzd_fj();
                    else
                    {
                        fjNum = roleVO.fjNum;
                        if (!roleVO.isShouJiAct)
                        {
                            if (fjNum > 1)
                            {
                                // With more than one fj strike, the attacker is told to wait three
                                // times longer before it walks back.
                                dispatchEvent(GlobalEvent.FIGH_TOWFJ_WAIT, fightingService.attID);
                            }
                            fjFightHurtRun();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Plays one fj strike. The skill is read between shangLunGJSkill and xiaLunGJSkill. With
        /// xtgflj above 0, a skill whose useType is below 3 and whose hurtType is below 3 or equal
        /// to 6 plays "4" with skillFJattEventHandler. Otherwise "6" (skill.isYD &gt; 0) or "2"
        /// plays with fjAttEventHandler. Every branch completes into fjAttHandleComplete.
        /// </summary>
        private void fjFightHurtRun()
        {
            dispatchEvent(GlobalEvent.PLAY_MXC, "sounds/so_pg/so_r_at_" + roleVO.roleId);
            fightingService.shangLunGJSkill();
            skill skill = fightingService.getSkill();
            fightingService.xiaLunGJSkill();
            TrackEntry trackEntry;
            if (skill != null)
            {
                if (roleVO.xtgflj > 0 && skill.useType<3 && (skill.hurtType<3 || skill.hurtType==6))
                {
                    trackEntry = animation.state.SetAnimation(0, "4", false);
                    trackEntry.Complete += fjAttHandleComplete;
                    trackEntry.Event += skillFJattEventHandler;
                    return;
                }

                if (skill.isYD > 0)
                    trackEntry = animation.state.SetAnimation(0, "6", false);
                else
                    trackEntry = animation.state.SetAnimation(0, "2", false);
            }
            else
                trackEntry = animation.state.SetAnimation(0, "2", false);

            trackEntry.Complete += fjAttHandleComplete;
            trackEntry.Event += fjAttEventHandler;
        }

        /// <summary>
        /// Spine event handler for skill-based fj strikes. "sf" shows the type-6 text panel, the
        /// optional sf_ effect and the skill name. "fire" flies a fly_ effect from this role toward
        /// attID for useType 1. "at" spawns effects by clipType and then always calls hurt(1, ID),
        /// even without a skill.
        /// </summary>
        private void skillFJattEventHandler(TrackEntry trackIndex, Event e)
        {
            fightingService.qzNum = 0;
            fightingService.shangLunGJSkill();
            skill skill = fightingService.getSkill();
            fightingService.xiaLunGJSkill();
            // Null-skill checks sit inside each event branch, so an "at" event still makes the
            // hurt call when getSkill returns null.
            if (e.Data.Name == "sf")
            {
                if (skill == null)
                    return;
                RoleTop roleTop = new RoleTop();
                roleTop.obj = gameObject;
                roleTop.type = 6;
                roleTop.id = ID;
                roleTop.Ismove = false;
                roleTop.roleVO = roleVO;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/WenziPanel", uiCanvas.transform,
                    PiaoziUIView.NAME, roleTop, false));
                if (skill.issftx > 0)
                {
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                        new CreatObjVO("skill/obj/sf_" + skill.Key, transform, SkillSFView.NAME, skill));
                }

                PZdate pzdate = new PZdate();
                pzdate.id = ID;
                Debug.Log(ID+"传过来的id***********ssssss");
                pzdate.showname = "gfname_obj";
                pzdate.textcent = "skill_" + skill.Key;
                pzdate.lvtype = skill.gfType;
                dispatchEvent(GlobalEvent.FIGHT_SKILLNASME, pzdate);
            }

            if (e.Data.Name == "fire")
            {
                if (skill == null)
                    return;

                if (skill.useType == 1)  
                {
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("skill/obj/fly_" + skill.Key,
                        transform.parent, SkillFlyView.NAME, new FlySkillData(ID, fightingService.attID)));
                }
            }

            if (e.Data.Name == "at")
            {
                if (skill != null)
                {
                    // clipType 0 asks the defenders to show the effect on themselves through
                    // fightSkillInBobyHandler. 1 spawns one gj_ effect. 2 spawns clipNum of them
                    // without passing the skill as data.
                    switch (skill.clipType)
                    {
                        case 0:
                            dispatchEvent(GlobalEvent.FIGHT_GJ_SKILL_IN_BOBY);
                            break;
                        case 1:
                            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("skill/obj/gj_" + skill.Key,
                                transform.parent, SkillGJView.NAME, skill));
                            break;
                        case 2:
                        {
                            int clipNum = skill.clipNum;
                            for (int i = 0; i < clipNum; i++)
                            {
                                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                                    new CreatObjVO("skill/obj/gj_" + skill.Key, transform.parent, SkillGJView.NAME));
                            }

                            break;
                        }
                    }

                    isDoHurt = true;
                    fightingService.hurt(1, ID);
                }
                else
                {
                    isDoHurt = true;
                    fightingService.hurt(1, ID);
                }
            }
        }
        /// <summary>
        /// Repeats fj strikes until fjNum runs out. Example: roleVO.fjNum = 2. The first completion
        /// leaves 1 and plays again. The second leaves 0, which releases fjRoleNum, clears isFJ and
        /// returns to "1".
        /// </summary>
        private void fjAttHandleComplete(TrackEntry trackEntry)
        {
            fjNum--;
            if (fjNum <= 0)
            {
                fightingService.fjRoleNum--;
                roleVO.fightTempDataVO.isFJ = false;
                animation.state.SetAnimation(0, "1", true);
            }
            else
                fjFightHurtRun();
        }

        /// <summary>
        /// Spine event handler for plain fj strikes. "fire" flies the roleId pg_ object toward
        /// attID. "at" calls hurt(1, ID), shows the fj_obj label and the tysj hit object at attID,
        /// but only while the role at tragetID exists and is not isTCZD.
        /// </summary>
        private void fjAttEventHandler(TrackEntry trackEntry, Event e)
        {
            fightingService.qzNum = 0;
            if (e.Data.Name == "fire")
            {
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("pg/obj/pg_" + roleVO.roleId, transform.parent, SkillFlyView.NAME,
                        new FlySkillData(ID, fightingService.attID)));
            }

            if (e.Data.Name == "at" )
                if (fightingService.roleList[fightingService.tragetID] != null && !fightingService.roleList[fightingService.tragetID].fightTempDataVO.isTCZD)
                {
                    isDoHurt = true;
                    fightingService.hurt(1, ID);
                    PZdate pzdate = new PZdate();
                    pzdate.id = ID;
                    pzdate.showname = "fj_obj";
                    dispatchEvent(GlobalEvent.FIGHT_SKILLNASME, pzdate);
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("pg/obj/tysj", transform.parent,
                        HotFix_XXGame.views.TYSJView.NAME, fightingService.attID));
                }
        }

        /// <summary>
        /// Handles xtgj for each role listed in xtgjAttIDList. It returns after the first match, so
        /// duplicate IDs act once, and isXTGJ blocks a second trigger during the same attack. With
        /// isTGZD the hurt is immediate. Otherwise the role either attacks in place (isYC == 1) or
        /// walks toward the target and attacks when the tween ends.
        /// </summary>
        private void xtgjFightHurtHandler(GEvent evt)
        {
            int attLenght = fightingService.xtgjAttIDList.Count;
            for (int i = 0; i < attLenght; i++)
            {
                if (fightingService.xtgjAttIDList[i] == ID && !isXTGJ)
                {
                    attType = 3;
                    if (fightingService.isTGZD)
                        tgzd_xtgj();
                    else
                    {
                        RoleTop roleTop = new RoleTop();
                        roleTop.obj = gameObject;
                        roleTop.type = 7;
                        roleTop.id = ID;
                        roleTop.Ismove = false;
                        roleTop.roleVO = roleVO;
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/WenziPanel",
                            uiCanvas.transform, PiaoziUIView.NAME, roleTop, false));
                        isXTGJ = true;
                        isAtt = true;
                        if (roleVO.isYC == 1)
                        {
                            xtgjMoveHandleComplete();
                            return;
                        }
                        else
                        {
                            Vector3 pos;
                            // Stops 180 units short of the target on this role's side. Example:
                            // self x = 100 and target x = 600 give an offset of 500 - 180 = 320,
                            // so the walk ends at x = 420.
                            if (configModel.RolesPos[fightingService.tragetID].x > configModel.RolesPos[ID].x)
                                pos = configModel.RolesPos[fightingService.tragetID] - configModel.RolesPos[ID] -
                                      new Vector3(180, 0, 0);
                            else
                                pos = configModel.RolesPos[fightingService.tragetID] - configModel.RolesPos[ID] +
                                      new Vector3(180, 0, 0);
                            moveLong = pos;
                            foot = 0;

                            animation.state.SetAnimation(0, "3", false);
                            return;
                        }
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Plays the xtgj strike: "6" for isYC == 1, otherwise "2". It completes into
        /// attHandleComplete, whose back() ends in move(), where isXTGJ makes the return decrement
        /// xtgjRoleNum.
        /// </summary>
        private void xtgjMoveHandleComplete()
        {
            isAtt = false;
            dispatchEvent(GlobalEvent.PLAY_MXC, "sounds/so_pg/so_r_at_" + roleVO.roleId);
            TrackEntry trackEntry;
            if (roleVO.isYC == 1)
                trackEntry = animation.state.SetAnimation(0, "6", false);
            else
                trackEntry = animation.state.SetAnimation(0, "2", false);
            trackEntry.Complete += attHandleComplete;
            trackEntry.Event += xtgjAttEventHandler;
        }

        /// <summary>
        /// "fire" sends a projectile only for isYC == 1. "at" shows tysj on the target and calls
        /// hurt(2, ID) while the target exists and is not isTCZD.
        /// </summary>
        private void xtgjAttEventHandler(TrackEntry trackIndex, Event e)
        {
            fightingService.qzNum = 0;
            if (e.Data.Name == "fire")
            {
                if (roleVO.isYC == 1)
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                        new CreatObjVO("pg/obj/pg_" + roleVO.roleId, transform.parent, SkillFlyView.NAME,
                            new FlySkillData(ID, fightingService.tragetID)));
            }
            else if (e.Data.Name == "at")
                if (fightingService.roleList[fightingService.tragetID] != null && !fightingService.roleList[fightingService.tragetID].fightTempDataVO.isTCZD)
                {
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("pg/obj/tysj", transform.parent,
                        HotFix_XXGame.views.TYSJView.NAME, fightingService.tragetID));
                    isDoHurt = true;
                    fightingService.hurt(2, ID);
                }
        }

        /// <summary>
        /// Attack without moving. The attacker plays its attack where it stands, so isMove stays
        /// false and fightIsGoon later clears isStop instead of walking back. With isTGZD the
        /// result is applied at once and isStop is cleared here.
        /// </summary>
        private void fightYDAttackHandler(GEvent evt)
        {
            if (ID == fightingService.attID)
            {
                isYD = true;
                attType = 1;
                if (fightingService.isTGZD)
                {
                    tgzd_at();
                    fightingService.isStop = false;
                }
                else
                    playMovie();
            }
        }

        /// <summary>
        /// Chooses and starts the attacker's animation. hurtType 3, 4 or 5 plays "5" once, with no
        /// chain. Other skills play "4" and may chain. Without a skill, "6" or "2" plays, depending
        /// on isYC.
        /// </summary>
        private void playMovie()
        {
            skill skill = fightingService.getSkill();
            ljNum = 1;
            if (skill != null)
            {
                if (skill.hurtType == 3 || skill.hurtType == 4 || skill.hurtType == 5)
                {
                    isAtt = false;


                    TrackEntry trackEntrya = animation.state.SetAnimation(0, "5", false);
                    trackEntrya.Complete += attOverHandleComplete;
                    trackEntrya.Event += attEventHandler;
                }
                else
                {
                    isAtt = false;
                    TrackEntry trackEntry = animation.state.SetAnimation(0, "4", false);
                    // Chain chance in percent is roleVO.lj + skill.lj. A positive skill.ljNum
                    // forces 100, which always passes, because Random.Range(0, 100) returns 0 to
                    // 99. Example: lj 10 plus skill.lj 15 gives a 25% chance. Only hurtType below
                    // 3 can chain.
                    int num = 0;
                    if (skill.lj > 0)
                    {
                        num = skill.lj;
                    }

                    if (skill.ljNum > 0)
                    {
                        ljNum = skill.ljNum;
                        num = 100;
                    }

                    if (roleVO.lj + num > 0 && skill.hurtType<3)
                    {
                        if (UnityEngine.Random.Range(0, 100) < roleVO.lj + num)
                        {
                            trackEntry.Complete += ljAttOverHandleComplete;
                            fightingRunTypeService.runTypeLJ(roleVO);
                        }

                        else
                            trackEntry.Complete += attOverHandleComplete;
                    }

                    else
                        trackEntry.Complete += attOverHandleComplete;

                    trackEntry.Event += attEventHandler;
                }
            }
            else
            {
                isAtt = false;
                if (roleVO == null)
                    return;
                dispatchEvent(GlobalEvent.PLAY_MXC, "sounds/so_pg/so_r_at_" + roleVO.roleId);
                TrackEntry trackEntry;
                if (roleVO.isYC == 1)
                    trackEntry = animation.state.SetAnimation(0, "6", false);
                else
                    trackEntry = animation.state.SetAnimation(0, "2", false);
                // The no-skill chance uses roleVO.lj alone. A chain completes into
                // ljAttHandleComplete, otherwise into attHandleComplete.
                if (roleVO.lj > 0)
                {
                    if (UnityEngine.Random.Range(0, 100) < roleVO.lj)
                    {
                        Debug.Log("这是正常连击并非BUG");
                        trackEntry.Complete += ljAttHandleComplete;
                        fightingRunTypeService.runTypeLJ(roleVO);
                    }
                    else
                        trackEntry.Complete += attHandleComplete;
                }
                else
                    trackEntry.Complete += attHandleComplete;
                trackEntry.Event += attEventHandler;
            }
        }

        /// <summary>
        /// Starts the 20-frame fade-out for the role whose ID is in the event data.
        /// </summary>
        private void fightTCZDHandler(GEvent evt)
        {
            if ((int) evt.data == ID)
            {
                removeNum = 20;
            }
        }

        /// <summary>
        /// Runs once per frame from gameUpdate, so the fade length depends on the frame rate, not
        /// on time.
        /// </summary>
        private void remove()
        {
            if (removeNum > 0)
            {
                removeNum--;
                GetComponent<SkeletonAnimation>().Skeleton.A = GetComponent<SkeletonAnimation>().Skeleton.A - 0.05f;
                if (removeNum == 0)
                    Destroy(gameObject);
            }
        }

        /// <summary>
        /// Reacts to a hurt or heal result. gjType selects the ID list and the paired value and
        /// type dictionaries: 0 normal, 1 fj, 2 xtgj, 3 buff/debuff. Any other gjType leaves the
        /// list empty and nothing happens. The two dictionaries are read with the same index j, so
        /// each type list must be at least as long as its value list.
        /// </summary>
        private void fightHurtOrAddHPHandler(GEvent evt)
        {
            List<int> tempList = new List<int>();
            Dictionary<int, List<int>> tempHurtDic = new Dictionary<int, List<int>>();
            Dictionary<int, List<int>> tempHurtTypeDic = new Dictionary<int, List<int>>();
            HurtOrAddHpEventData tempHurtOrAddHpEventData = (HurtOrAddHpEventData) evt.data;
            int gjType = tempHurtOrAddHpEventData.gjType;

            switch (gjType)
            {
                case 0:
                    tempList.AddRange(fightingService.defIDList);
                    tempList.AddRange(fightingService.tempDefIDList);
                    tempHurtDic = fightingService.hurtDic;
                    tempHurtTypeDic = fightingService.hurtTypeDic;
                    break;
                case 1:
                    tempList.AddRange(fightingService.tempFJDefIDList);
                    // The fj hurt list also includes attID, and the xtgj list below also includes
                    // tragetID.
                    tempList.Add(fightingService.attID);
                    tempHurtDic = fightingService.fjHurtDic;
                    tempHurtTypeDic = fightingService.fjHurtTypeDic;
                    break;
                case 2:
                    tempList.AddRange(fightingService.tempXTGJDefIDList);
                    tempList.Add(fightingService.tragetID);
                    tempHurtDic = fightingService.xtgjHurtDic;
                    tempHurtTypeDic = fightingService.xtgjHurtTypeDic;
                    break;
                case 3:
                    tempList.AddRange(fightingService.bufAndDebufIDList);
                    tempHurtDic = fightingService.bufAndDebufHurtDic;
                    tempHurtTypeDic = fightingService.bufAndDebufHurtTypeDic;
                    break;
            }

            int listLength = tempList.Count;
            for (int i = 0; i < listLength; i++)
            {
                if (tempList[i] == ID)
                {
                    if (tempHurtDic.ContainsKey(ID))
                    {
                        int hurtLengh = tempHurtDic[ID].Count;
                        for (int j = 0; j < hurtLengh; j++)
                        {
                            // A positive value with type below 2 arms the shake. The hit animation
                            // "8" plays only when ljNum is 0 and fjNum is at most 0, so it does
                            // not replace an ongoing strike on track 0.
                            if (tempHurtDic[ID][j] > 0 && tempHurtTypeDic[ID][j]<2)
                            {
                                hurtMoveNum = 4;
                                hurtMoveFrame = 0;
                                if (ljNum == 0 && fjNum <= 0)
                                {
                                    roleVO.isShouJiAct = true;
                                    TrackEntry trackEntry = animation.state.SetAnimation(0, "8", false);
                                    if (gjType == 2)
                                        trackEntry.Complete += sj2HandleComplete;
                                    else
                                        trackEntry.Complete += sjHandleComplete;
                                }
                            }

                            // Types 4 and 5 from a normal attack show the skill's gj_ effect on
                            // this role, unless the skill's hurtType is 1, 2 or 6.
                            if (tempHurtTypeDic[ID][j] == 4 || tempHurtTypeDic[ID][j] == 5)
                            {
                                if (gjType == 0)
                                {
                                    skill skill = fightingService.getSkill();
                                    if (skill != null)
                                    {
                                        if (skill.hurtType != 1 && skill.hurtType != 2 && skill.hurtType != 6)
                                        {
                                            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                                                new CreatObjVO("skill/obj/gj_" + skill.Key, transform,
                                                    SkillGJView.NAME, skill));
                                        }
                                    }
                                }
                            }
                        }

                        // Returns after the first matching ID, so duplicate entries in the list
                        // are handled once. An ID missing from the dictionary keeps the scan
                        // going.
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// End of the hit animation after an xtgj hit: back to "1" with no follow-up.
        /// </summary>
        private void sj2HandleComplete(TrackEntry trackEntry)
        {
            roleVO.isShouJiAct = false;
            animation.state.SetAnimation(0, "1", true);
        }

        /// <summary>
        /// End of a hit animation after any other hit. If fjFightHurtHandler loaded fjNum while "8"
        /// was playing, the deferred fj sequence starts here, with the same wait request for
        /// multi-strike sequences.
        /// </summary>
        private void sjHandleComplete(TrackEntry trackEntry)
        {
            Debug.Log("受击动作");
            roleVO.isShouJiAct = false;
            animation.state.SetAnimation(0, "1", true);
            if (fjNum > 0)
            {
                if (fjNum > 1)
                {
                    dispatchEvent(GlobalEvent.FIGH_TOWFJ_WAIT, fightingService.attID);
                }
                fjFightHurtRun();
            }
        }

        /// <summary>
        /// Sends the attacker walking toward its target before attacking. The offset runs from the
        /// attacker's slot to the target's slot and is pulled 180 units back. The sign of the pull
        /// depends on the side (ID &lt; 4) and on isAttFirend. Example: not friendly, ID 1 at x =
        /// -300, target at x = 300: 600 - 180 = 420, so the walk ends at x = 120.
        /// </summary>
        private void fightTragetMoveHandler(GEvent evt)
        {
            if (ID == fightingService.attID)
            {
                attType = 1;
                if (fightingService.isTGZD)
                {
                    tgzd_at();
                    fightingService.isStop = false;
                }
                else
                {
                    dispatchEvent(GlobalEvent.PLAY_MXC, "sounds/so_pg/so_move");
                    Vector3 pos;
                    if (configModel.RolesPos[fightingService.tragetID].x > configModel.RolesPos[fightingService.attID].x)
                        pos = configModel.RolesPos[fightingService.tragetID] - configModel.RolesPos[fightingService.attID];
                    else
                        pos = configModel.RolesPos[fightingService.tragetID] - configModel.RolesPos[fightingService.attID];
                    if (fightingService.isAttFirend)
                    {
                        if (ID < 4)
                            pos += new Vector3(180, 0, 0);
                        else
                            pos -= new Vector3(180, 0, 0);
                    }
                    else
                    {
                        if (ID < 4)
                            pos -= new Vector3(180, 0, 0);
                        else

                            pos += new Vector3(180, 0, 0);
                    }

                    // When the tween ends, move() calls moveHandleComplete, which calls playMovie
                    // because isAtt is set.
                    isMove = true;
                    isAtt = true;
                    moveLong = pos;
                    foot = 0;
                    animation.state.SetAnimation(0, "3", false);
                }
            }
        }

        /// <summary>
        /// Per-frame work: advance the tween, advance the fade, then call setScale.
        /// </summary>
        protected override void gameUpdate()
        {
            move();
            remove();
            setScale();
        }

        /// <summary>
        /// Shake-and-tint sequence over 16 frames. Steps 4 to 1 move x by -5, +5, -5, +5, which
        /// nets to zero, and tint pink, red, pink, then back to white. It is skipped entirely while
        /// isTGZD is set.
        /// </summary>
        private void hurtMoveHandler()
        {
            if (fightingService.isTGZD)
                return;
            hurtMoveFrame++;
            if (hurtMoveFrame % 4 == 0 && hurtMoveNum > 0)
            {
                if (hurtMoveNum % 2 == 0)
                    transform.localPosition -= new Vector3(5, 0, 0);
                else
                    transform.localPosition += new Vector3(5, 0, 0);
                switch (hurtMoveNum)
                {
                    case 4:
                        GetComponent<SkeletonAnimation>().Skeleton.R = (1);
                        GetComponent<SkeletonAnimation>().Skeleton.G = (0.5f);
                        GetComponent<SkeletonAnimation>().Skeleton.B = (0.5f);
                        break;
                    case 3:
                        GetComponent<SkeletonAnimation>().Skeleton.R = (1);
                        GetComponent<SkeletonAnimation>().Skeleton.G = (0f);
                        GetComponent<SkeletonAnimation>().Skeleton.B = (0f);
                        break;
                    case 2:
                        GetComponent<SkeletonAnimation>().Skeleton.R = (1);
                        GetComponent<SkeletonAnimation>().Skeleton.G = (0.5f);
                        GetComponent<SkeletonAnimation>().Skeleton.B = (0.5f);
                        break;
                    case 1:
                        GetComponent<SkeletonAnimation>().Skeleton.R = (1);
                        GetComponent<SkeletonAnimation>().Skeleton.G = (1);
                        GetComponent<SkeletonAnimation>().Skeleton.B = (1);
                        break;
                }

                hurtMoveNum--;
            }
        }

        /// <summary>
        /// Linear tween driven by foot. Moving by moveLong * dt * 5 per frame overshoots slightly
        /// on the last frame, so the position is snapped to RolesPos[ID] + moveLong once foot
        /// reaches 1.
        /// </summary>
        private void move()
        {
            if (foot >= 0)
            {
                transform.localPosition += moveLong * Time.deltaTime * 5;
                foot += Time.deltaTime * 5;
                if (foot >= 1 && moveLong != Vector3.zero)
                {
                    transform.localPosition = configModel.RolesPos[ID] + moveLong;
                }

                if (foot >= 1)
                {
                    foot = -1;
                    // End of the return walk. setPos puts the role back exactly on its slot. An
                    // xtgj attacker releases one xtgjRoleNum count, and any other attacker clears
                    // isStop so the fight can continue.
                    if (isBack)
                    {
                        if (ID < 4)
                            transform.eulerAngles = new Vector3(0, 180, 0);
                        else
                            transform.eulerAngles = new Vector3(0, 0, 0);
                        setPos();
                        isMove = false;
                        isBack = false;
                        animation.state.SetAnimation(0, "1", true);
                        if (isXTGJ)
                        {
                            isXTGJ = false;
                            fightingService.xtgjRoleNum--;
                        }
                        else
                        {
                            fightingService.isStop = false;
                        }
                    }
                    else
                    {
                        // End of the outgoing walk. An xtgj attacker starts its own strike;
                        // otherwise a friendly target turns the attacker around before the normal
                        // attack starts.
                        if (isXTGJ)
                        {
                            xtgjMoveHandleComplete();
                            return;
                        }

                        if (fightingService.isAttFirend)
                        {
                            if (ID < 4)
                                transform.eulerAngles = new Vector3(0, 0, 0);
                            else
                                transform.eulerAngles = new Vector3(0, 180, 0);
                        }

                        moveHandleComplete();
                    }
                }
            }
        }

        /// <summary>
        /// After a chained "4". When the target is isTCZD, the chain continues only for useType 2
        /// or 6 skills while the fight is not over. Otherwise xiaLunGJSkill is called and the
        /// attack finishes. A target that is still active always gets the next strike, scheduled
        /// with DoInvoke at 0.3.
        /// </summary>
        private void ljAttOverHandleComplete(TrackEntry trackEntry)
        {
            fightingService.shangLunGJSkill();
            if (fightingService.roleList[fightingService.tragetID].fightTempDataVO.isTCZD)
            {
                skill skill = fightingService.getSkill();
                if (skill != null && (skill.useType == 2 || skill.useType == 6) && !fightingService.isOver)
                {
                    DoInvoke(skillLJWaitHandler, 0.3f);
                }
                else
                {
                    fightingService.xiaLunGJSkill();
                    attOverHandleComplete(trackEntry);
                }
            }
            else
                DoInvoke(skillLJWaitHandler, 0.3f);
        }
        /// <summary>
        /// One extra chained "4" strike, announced with the type-8 text panel. It completes into
        /// attOverHandleComplete, so fightIsGoon counts it.
        /// </summary>
        private void skillLJWaitHandler(object obj = null)
        {
            RoleTop roleTop = new RoleTop();
            roleTop.obj = gameObject;
            roleTop.type = 8;
            roleTop.id = ID;
            roleTop.Ismove = false;
            roleTop.roleVO = roleVO;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/WenziPanel", uiCanvas.transform,
                PiaoziUIView.NAME, roleTop, false));

            TrackEntry trackEntrya = animation.state.SetAnimation(0, "4", false);
            trackEntrya.Complete += attOverHandleComplete;
            trackEntrya.Event += attEventHandler;
        }
        /// <summary>
        /// Returns to "1" and, unless tanIndex is non-zero or an xtgj attack is running, schedules
        /// fightIsGoon with DoInvoke at 0.8.
        /// </summary>
        private void attOverHandleComplete(TrackEntry trackEntry)
        {
            animation.state.SetAnimation(0, "1", true);
            if (fightingService.tanIndex == 0 && !isXTGJ)
                DoInvoke(fightIsGoon, 0.8f);
        }
        
        /// <summary>
        /// Counts down the "4" chain. Example: skill.ljNum = 3. The first "4" goes through
        /// ljAttOverHandleComplete with no decrement, then three more strikes bring ljNum 3 to 2 to
        /// 1 to 0. That makes four plays in all, after which the role walks back, or just clears
        /// isStop if it never moved.
        /// </summary>
        private void fightIsGoon(object obj)
        {
            ljNum--;
            if (ljNum <= 0)
            {
                if (isMove)
                    back();
                else
                    fightingService.isStop = false;
            }
            else
                DoInvoke(skillLJWaitHandler, 0.3f);
        }

        private void moveHandleComplete()
        {
            if (isAtt)
                playMovie();
        }

        /// <summary>
        /// Spine event handler for the main attack animations. "sf" shows the optional sf_ effect
        /// and the skill name. "fire" launches projectiles and clip effects. "at" applies the
        /// result: tanAddHp for hurtType 3 with jumpNum, otherwise addHpOrBuf; qusanDebuf for 4;
        /// qusanBuf for 5; doHurt for anything else. Without a skill, "at" shows tysj on the target
        /// and calls doHurt.
        /// </summary>
        private void attEventHandler(TrackEntry trackIndex, Event e)
        {
            fightingService.qzNum = 0;
            skill skill = fightingService.getSkill();
            if (e.Data.Name == "sf")
            {
                if (skill == null)
                    return;
                if (skill.issftx > 0)
                {
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                        new CreatObjVO("skill/obj/sf_" + skill.Key, transform, SkillSFView.NAME, skill));
                }
               
                PZdate pzdate = new PZdate();
                pzdate.showname = "gfname_obj";
                pzdate.id = ID;
                pzdate.textcent = "skill_" + skill.Key;
                pzdate.lvtype = skill.gfType;
                Debug.Log(pzdate.textcent);
                dispatchEvent(GlobalEvent.FIGHT_SKILLNASME, pzdate);
            }

            if (e.Data.Name == "fire")
            {
                // Without a skill, only roles with isYC == 1 fire the roleId pg_ projectile at the
                // target.
                if (skill == null)
                {
                    if (roleVO.isYC == 1)
                    {
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                            new CreatObjVO("pg/obj/pg_" + roleVO.roleId, transform.parent, SkillFlyView.NAME,
                                new FlySkillData(ID, fightingService.tragetID)));
                    }

                    return;
                }

                if (skill.useType == 1 && skill.isYD == 1)
                {
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                        new CreatObjVO("skill/obj/fly_" + skill.Key, transform.parent, SkillFlyView.NAME,
                            new FlySkillData(ID, fightingService.tragetID)));
                }

                switch (skill.clipType)
                {
                    case 0:
                        dispatchEvent(GlobalEvent.FIGHT_GJ_SKILL_IN_BOBY);
                        break;
                    case 1:
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("skill/obj/gj_" + skill.Key,
                            transform.parent, SkillGJView.NAME, skill));
                        break;
                    case 2:
                    {
                        int clipNum = skill.clipNum;
                        for (int i = 0; i < clipNum; i++)
                        {
                            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("skill/obj/gj_" + skill.Key,
                                transform.parent, SkillGJView.NAME, skill));
                        }

                        break;
                    }
                }
            }

            if (e.Data.Name == "at")
            {
                if (skill != null)
                {
                    if (skill.hurtType == 3)
                    {
                        if (skill.jumpNum > 0)
                        {
                            fightingService.tanAddHp(null);
                            return;
                        }
                        else
                            fightingService.addHpOrBuf();
                    }
                    else if (skill.hurtType == 4)
                    {
                        fightingService.qusanDebuf();
                    }
                    else if (skill.hurtType == 5)
                    {
                        fightingService.qusanBuf();
                    }
                    else
                        doHurt();
                }
                else
                {
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                        new CreatObjVO("pg/obj/tysj", transform.parent, HotFix_XXGame.views.TYSJView.NAME,
                            fightingService.tragetID));
                    doHurt();
                }
            }
        }

        /// <summary>
        /// Applies the same "at" result as attEventHandler, with no animation, move or effects.
        /// Used while isTGZD is set.
        /// </summary>
        private void tgzd_at()
        {
            fightingService.qzNum = 0;
            skill skill = fightingService.getSkill();
            if (skill != null)
            {
                if (skill.hurtType == 3)
                {
                    if (skill.jumpNum > 0)
                    {
                        fightingService.tanAddHp(null);
                        return;
                    }
                    else
                        fightingService.addHpOrBuf();
                }
                else if (skill.hurtType == 4)
                {
                    fightingService.qusanDebuf();
                }
                else if (skill.hurtType == 5)
                {
                    fightingService.qusanBuf();
                }
                else
                    doHurt();
            }
            else
            {
                doHurt();
            }
        }

        /// <summary>
        /// Immediate xtgj hurt while isTGZD is set.
        /// </summary>
        private void tgzd_xtgj()
        {
            isDoHurt = true;
            fightingService.hurt(2, ID);
        }

        /// <summary>
        /// Immediate fj hurt while isTGZD is set.
        /// </summary>
        private void tgzd_fj()
        {
            isDoHurt = true;
            fightingService.hurt(1, ID);
        }

        /// <summary>
        /// Sent by an attacker with clipType 0. Each role listed in defIDList shows the skill's gj_
        /// effect on itself, once per occurrence of its ID in the list.
        /// </summary>
        private void fightSkillInBobyHandler(GEvent evt)
        {
            skill skill = fightingService.getSkill();
            if (skill != null)
            {
                int num = fightingService.defIDList.Count;
                for (int i = 0; i < num; i++)
                {
                    if (fightingService.defIDList[i] == ID)
                    {
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("skill/obj/gj_" + skill.Key,
                            transform, SkillGJView.NAME, skill));
                    }
                }
            }
        }

        /// <summary>
        /// Normal-attack hurt, marked as done so rcHandler does not call it again.
        /// </summary>
        private void doHurt()
        {
            isDoHurt = true;
            fightingService.hurt(0, 0);
        }

        /// <summary>
        /// Completion of a "2" or "6" strike, or of an xtgj strike. The role walks back once ljNum
        /// reaches 0; otherwise another strike runs after DoInvoke at 0.3.
        /// </summary>
        private void attHandleComplete(TrackEntry trackEntry)
        {
            ljNum--;
            if (ljNum <= 0)
                back();
            else
            {
                DoInvoke(jlWaitHandler, 0.3f);
            }
        }

        /// <summary>
        /// First completion of a chained plain attack. It has no decrement here, so with ljNum 1
        /// the extra strike from jlWaitHandler completes into attHandleComplete, which takes ljNum
        /// to 0. That makes two strikes. A target that is isTCZD ends the chain at once.
        /// </summary>
        private void ljAttHandleComplete(TrackEntry trackEntry)
        {
            if (fightingService.roleList[fightingService.tragetID].fightTempDataVO.isTCZD)
            {
                back();
            }
            else
            {
                DoInvoke(jlWaitHandler, 0.3f);
            }
        }

        /// <summary>
        /// Extra "2" strike with the type-8 text panel. Its events go through attEventHandler and
        /// its completion through attHandleComplete.
        /// </summary>
        private void jlWaitHandler(object obj = null)
        {
            RoleTop roleTop = new RoleTop();
            roleTop.obj = gameObject;
            roleTop.type = 8;
            roleTop.id = ID;
            roleTop.Ismove = false;
            roleTop.roleVO = roleVO;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/WenziPanel", uiCanvas.transform,
                PiaoziUIView.NAME, roleTop, false));

            fightingService.shangLunGJSkill();
            dispatchEvent(GlobalEvent.PLAY_MXC, "sounds/so_pg/so_r_at_" + roleVO.roleId);
            TrackEntry trackEntry = animation.state.SetAnimation(0, "2", false);
            trackEntry.Complete += attHandleComplete;
            trackEntry.Event += attEventHandler;
        }

        /// <summary>
        /// Waits 0.5 s times waitBei (0.5 s, or 1.5 s after FIGH_TOWFJ_WAIT) before the return walk
        /// starts.
        /// </summary>
        private void back()
        {
            animation.state.SetAnimation(0, "1", true);
            DoInvoke(waitBack, 0.5f * waitBei);
        }

        /// <summary>
        /// Starts the return tween. The offset is taken from the current local position, which may
        /// be off the slot, to the slot; move() later calls setPos to land exactly. Roles with isYC
        /// 0 play "7" during the walk, and the others keep "1".
        /// </summary>
        private void waitBack(object obj = null)
        {
            waitBei = 1;
            isBack = true;
            Vector3 pos = configModel.RolesPos[ID] - transform.localPosition;

            moveLong = pos;
            foot = 0;
            if (roleVO.isYC == 0)
                animation.state.SetAnimation(0, "7", false);
        }
    }
}
