/*
 * Runs one fighter on the battle board from a RoleVO. It places the Spine skeleton at its slot
 * from ConfigModel.RolesPos, plays its attack, hurt, fj and return animations, and keeps showHp
 * and showCDTime on roleFightVO in step with each hit. Every fighter view receives the same global
 * fight events; each handler acts only when the event's roleVO is this view's roleVO, and reports
 * back with the matching *_OVER event. Walking to a target and back is spread over frames: a
 * handler sets moveLong, isBack and foot or xtFoot, and gameUpdate's move and xtMove advance it,
 * while Spine Complete and Event callbacks spawn effects and finish the step. Numbers to show are
 * queued and released one every 0.35 s, and death fades the skeleton once showHp reaches zero.
 */
using ILRuntimeMVCS;

using UnityEngine;
using HotFix_XXGame.models;
using Spine;
using Spine.Unity;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.globals;
using System.Collections.Generic;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// A pooled MVCS view with one instance per fighter. init must run before any event arrives,
    /// because every handler reads roleVO, configModel, animation and piaoNumVOList. OnRegister and
    /// OnRemove bracket the time it listens, and clear returns pooled child views before reuse.
    /// </summary>
    class NewFightingPlayerView : MVCSView,ILRuntimeMVCS.IPool
    {
        //构建注册信息
        public static string NAME = "NewFightingPlayerView";

        /// <summary>
        /// Set from the view's data in init. Every handler compares an event's roleVO against this
        /// reference, not against an id, so two views never act on the same event unless they share
        /// the object.
        /// </summary>
        public RoleVO roleVO;
        /// <summary>
        /// Holds RolesPos, the local position for each POS slot, which setPos, the walk code and
        /// the return code all index.
        /// </summary>
        ConfigModel configModel;

        //动画
        public Spine.Unity.SkeletonAnimation animation;

        /// <summary>
        /// Offset for the current walk. move and xtMove both read it, so a walk started by one
        /// handler must end before another handler overwrites it.
        /// </summary>
        private Vector3 moveLong;
        /// <summary>
        /// Slot of the first defender of the walk that was started last. The same value is also
        /// kept in a local while the walk offset is computed.
        /// </summary>
        private int defPos;
        /// <summary>
        /// Chooses the direction in move and xtMove: false steps by -moveLong toward the target,
        /// true steps by +moveLong back home.
        /// </summary>
        private bool isBack;
        /// <summary>
        /// FIFO queue of numbers waiting to float up. Handlers append to it and piaozi takes index
        /// 0 at most once every 0.35 s.
        /// </summary>
        private List<PiaoNumVO> piaoNumVOList;
        /// <summary>
        /// Counts down every frame in piaozi, even while the queue is empty. After an idle spell
        /// the next queued number therefore shows on the first frame it is there.
        /// </summary>
        private float piaoziTime;
        private bool clipLock;
        /// <summary>
        /// Set once by death when showHp stays at or below zero. From then on death fades the
        /// skeleton, and a return walk in move or xtMove ends at once instead of moving.
        /// </summary>
        public bool isDeath;
        /// <summary>
        /// Records the kind of action started last: attRunHandler sets 0, cooRunHandler sets 1 and
        /// the fj handlers set 2.
        /// </summary>
        private int attType;
        /// <summary>
        /// Filled in asynchronously by creatYZHandler after init requests the prefab. It stays null
        /// until that callback runs.
        /// </summary>
        public GameObject yz;
        /// <summary>
        /// The three VOs below are kept because the Spine Complete and Event callbacks get only a
        /// TrackEntry and must read the step's data from these fields.
        /// </summary>
        AttRoleDataVO attRoleDataVO;
        AttRoleDataVO attXTRoleDataVO;
        DefRoleDataVO fjDefRoleDataVO;
        //ui注册组件
        public override void addComponent(GameObject obj)
        {
            // Called by the MVCS framework to attach a fresh instance of this view to a created
            // object.
            obj.AddComponent<NewFightingPlayerView>();
        }

        //初始化工作
        public override void init()
        {
            // data must be a RoleVO; any other type makes this cast throw before the rest of init
            // runs.
            roleVO = (RoleVO)data;
            // Publishes this GameObject on the shared fight data. Other fighters' hurt handlers
            // read attRoleVO.roleFightVO.obj.transform to attach effects to the attacker.
            this.roleVO.roleFightVO.obj = gameObject;
            configModel = (ConfigModel)this.getModel(ConfigModel.NAME);
            piaoNumVOList = new List<PiaoNumVO>();
            // Fixed scale of 35 on all three axes, applied every time init runs.
            this.transform.localScale = new Vector3(35,35,35);
            // -1 marks both walk counters as idle, so move and xtMove do nothing until a handler
            // sets one of them to 0.
            foot = -1;
            xtFoot = -1;
            isDeath = false;
            // Rebuilt here even though the field initializer sets the same values. piaoWord
            // indexes this array by its type argument, for example 4 picks "fj".
            typeNameArr = new string[] { "bj", "sb", "xtgj", "lj", "fj", "jiangling", "juling", "qs" };
            // Position and facing must be set before the head bar and effects are created under
            // this transform.
            setPos();
            animation = GetComponent<SkeletonAnimation>();
            // Loops animation "1" on track 0. Every finished action and every cleared hurt goes
            // back to this animation.
            animation.state.SetAnimation(0, "1", true);
            // The head is created under the parent with this GameObject as data, so it is not a
            // child of the fighter.
            creatHead();
            showBD();
            // The yz object is created asynchronously; bh.action runs creatYZHandler with the new
            // object once it exists.
            BackFunHandler bh = new BackFunHandler();
            bh.action = creatYZHandler;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("roleClip/obj_yz/yz", transform, RoleYZView.NAME, bh, true));
        }

        public void removeComponent()
        {
            // Destroys only this component; the GameObject and its other components stay.
            Destroy(this);
        }

        //清理工作
        public void clear()
        {
            // Resets slot attachments and colors changed by earlier animations before the object
            // goes back to the pool.
            animation.skeleton.SetSlotsToSetupPose();
            for (int i = 0; i < gameObject.transform.childCount; i++)
            {
                Component[] comList = gameObject.transform.GetChild(i).gameObject.GetComponents<Component>();
                for (int j = 0; j < comList.Length; j++)
                {
                    Component c = comList[j];
                    // Only a component that is both IPool and IView is returned through
                    // Destroy_pool. At most one such component per child is handled, because of
                    // the break.
                    if (c is ILRuntimeMVCS.IPool && c is ILRuntimeMVCS.IView)
                    {
                        ((ILRuntimeMVCS.IView)c).Destroy_pool((ILRuntimeMVCS.IPool)c);
                        // Steps the index back so the child now at position i is examined next.
                        // This matches a returned child being moved out from under this transform.
                        i--;
                        break;
                    }
                }
            }
        }

        private void creatYZHandler(GameObject obj)
        {
            yz = obj;
            // Fixed order 16, while the fighter's own order comes from setSortingOrder. For
            // example, at y = 0 the fighter is at 50, so yz stays behind it.
            yz.GetComponent<MeshRenderer>().sortingOrder = 16;
        }
        //锁住事件
        public override void OnRegister()
        {
            // The handlers below respond to fight steps for any fighter and filter by roleVO
            // inside. Every listener added here has a matching removeEventListener in OnRemove
            // with the same event and delegate.
            addEventListener(GlobalEvent.FIGHT_ATT_RUN, attRunHandler);
            addEventListener(GlobalEvent.FIGHT_HURT_RUN, hurtRunHandler);
            addEventListener(GlobalEvent.FIGHT_COO_RUN, cooRunHandler);
            addEventListener(GlobalEvent.FIGHT_COO_HURT_RUN, cooHurtHandler);
            addEventListener(GlobalEvent.FIGHT_FJ_NEAR_RUN, fjNearRunHandler);
            addEventListener(GlobalEvent.FIGHT_FJ_FAR_RUN, fjFarRunHandler);
            addEventListener(GlobalEvent.FIGHT_FJ_HURT_RUN, fjHurtRunHandler);
            addEventListener(GlobalEvent.FIGHT_ATT_LJ_RUN, attLJRunHandler);
            addEventListener(GlobalEvent.FIGHT_BACK_RUN, backRunHandler);
            addEventListener(GlobalEvent.FIGHT_XX_RUN, xxAddHPRun);
            addEventListener(GlobalEvent.FIGHT_FS_RUN, fsHurtRun);
            addEventListener(GlobalEvent.FIGHT_JS_RUN, jsHurtRun);
            addEventListener(GlobalEvent.FIGHT_XL_RUN, xlAddJLTRun);
            addEventListener(GlobalEvent.FIGHT_GJ_SKILL_IN_BOBY, fightSkillInBobyHandler);

            addEventListener(GlobalEvent.FIGHT_BUF_ADDHP, bufAddHpHandler);
            addEventListener(GlobalEvent.FIGHT_DEBUF_SUBHP, debufSubHpHandler);
            addEventListener(GlobalEvent.FIGHT_PALY_FB_EFF, playFBNameHandler);
            addEventListener(GlobalEvent.FIGHT_PALY_TF_EFF, playTFNameHandler);
            addEventListener(GlobalEvent.FIGHT_PALY_GT_BDJN, showSSGTHandler);
            addEventListener(GlobalEvent.FIGHT_STOP_REBACK, stopRebackHandler);
        }
        

        public override void OnRemove()
        {
            // Slots are reset before listeners are dropped, so a view removed mid-animation does
            // not keep changed attachments.
            animation.skeleton.SetSlotsToSetupPose();
            removeEventListener(GlobalEvent.FIGHT_ATT_RUN, attRunHandler);
            removeEventListener(GlobalEvent.FIGHT_HURT_RUN, hurtRunHandler);
            removeEventListener(GlobalEvent.FIGHT_COO_RUN, cooRunHandler);
            removeEventListener(GlobalEvent.FIGHT_COO_HURT_RUN, cooHurtHandler);
            removeEventListener(GlobalEvent.FIGHT_FJ_NEAR_RUN, fjNearRunHandler);
            removeEventListener(GlobalEvent.FIGHT_FJ_FAR_RUN, fjFarRunHandler);
            removeEventListener(GlobalEvent.FIGHT_FJ_HURT_RUN, fjHurtRunHandler);
            removeEventListener(GlobalEvent.FIGHT_ATT_LJ_RUN, attLJRunHandler);
            removeEventListener(GlobalEvent.FIGHT_BACK_RUN, backRunHandler);
            removeEventListener(GlobalEvent.FIGHT_XX_RUN, xxAddHPRun);
            removeEventListener(GlobalEvent.FIGHT_FS_RUN, fsHurtRun);
            removeEventListener(GlobalEvent.FIGHT_JS_RUN, jsHurtRun);
            removeEventListener(GlobalEvent.FIGHT_XL_RUN, xlAddJLTRun);
            removeEventListener(GlobalEvent.FIGHT_GJ_SKILL_IN_BOBY, fightSkillInBobyHandler);

            removeEventListener(GlobalEvent.FIGHT_BUF_ADDHP, bufAddHpHandler);
            removeEventListener(GlobalEvent.FIGHT_DEBUF_SUBHP, debufSubHpHandler);
            removeEventListener(GlobalEvent.FIGHT_PALY_FB_EFF, playFBNameHandler);
            removeEventListener(GlobalEvent.FIGHT_PALY_TF_EFF, playTFNameHandler);
            removeEventListener(GlobalEvent.FIGHT_PALY_GT_BDJN, showSSGTHandler);
            removeEventListener(GlobalEvent.FIGHT_STOP_REBACK, stopRebackHandler);
        }

        private void showSSGTHandler(GEvent gEvent)
        {
            RoleVO roleVO = (RoleVO)gEvent.data;
            // The event's roleVO is compared by reference; effects play only on the view whose
            // roleVO is that exact object.
            if(this.roleVO == roleVO)
            {
                // Shows the list returned by getSsbdjnList, which playGTEff then empties.
                playGTEff(this.roleVO.roleFightVO.iGTFight.getSsbdjnList());
            }
        }
        private void playTFNameHandler(GEvent gEvent)
        {
            RoleVO roleVO = (RoleVO)gEvent.data;
            if (this.roleVO == roleVO)
            {
                playTFName();
            }
        }
        private void showBD()
        {
            // A null list means there is nothing to show; each remaining entry is checked for null
            // on its own.
            List<bdjn> bdlist = roleVO.roleFightVO.iGTFight.getbdjnList();
            if(bdlist == null)
            {
                return;
            }
            int num = bdlist.Count;
            for (int i=0;i<num;i++)
            {
                // Only entries with isRun set are shown, and entries whose showNum is 6 are
                // skipped.
                if(bdlist[i] != null && bdlist[i].isRun && bdlist[i].showNum != 6)
                {
                    Debug.Log("bd/obj/bd_" + bdlist[i].Key + "_" + bdlist[i].showNum);
                    // The prefab path is built from Key and showNum. For example, Key 12 with
                    // showNum 2 gives "bd/obj/bd_12_2", and the entry itself is passed as the new
                    // view's data.
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("bd/obj/bd_" + bdlist[i].Key + "_" + bdlist[i].showNum, transform, NewBDView.NAME, bdlist[i], true));
                }
            }
        }
        private void stopRebackHandler(GEvent evt)
        {
            // Has no roleVO filter, so every fighter view snaps back to its slot and loops "1"
            // when this event is sent.
            setPos();
            animation.state.SetAnimation(0, "1", true);
            // Drops any displayed HP change not yet matched by nowHp, so showHp equals nowHp
            // again.
            roleVO.roleFightVO.showHp = roleVO.roleFightVO.nowHp;
        }
        private void bufAddHpHandler(GEvent evt)
        {
            AddHpDataVO addHpDataVO = (AddHpDataVO)evt.data;
            if (addHpDataVO.roleVO == roleVO)
            {
                // Heals the displayed HP with a ceiling of hp. For example, showHp 900, addNum 300
                // and hp 1000 end at 1000, while the queued number still shows the full 300.
                roleVO.roleFightVO.showHp += addHpDataVO.addNum;
                if (roleVO.roleFightVO.showHp > roleVO.roleFightVO.hp)
                {
                    roleVO.roleFightVO.showHp = roleVO.roleFightVO.hp;
                }
                PiaoNumVO piaoNumVO = new PiaoNumVO(this.gameObject, addHpDataVO.addNum, 3);//TYPE 0:伤害 / 1：暴伤 / 2：聚灵 / 3：恢复
                piaoNumVOList.Add(piaoNumVO);
            }
        }

        private void debufSubHpHandler(GEvent evt)
        {
            SubHpDataVO subHpDataVO = (SubHpDataVO)evt.data;
            if (subHpDataVO.roleVO == roleVO)
            {
                // Uses the VO's display amount and real amount, and passes type 0 so the number
                // floats as plain damage.
                subHP(subHpDataVO.subNum, subHpDataVO.sjSubNum, 0);
            }
        }

        private void playGTEff(List<bdjn> bdjns)
        {
            // For each entry it sends the effect event and spawns a name label under this
            // transform. It then empties the list it was given.
            int num = bdjns.Count;
            for (int i = 0; i < num; i++)
            {
                dispatchEvent(GlobalEvent.FIGHT_PALY_GT_BDJN_EFF, bdjns[i]);
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fightingnew/typeobj/gtName", transform, NewGTNameView.NAME, bdjns[i], true));
            }
            bdjns.Clear();
        }
        private void playTFName()
        {
            // isShowTFName is a one-shot flag; clearing it after the label is spawned stops later
            // steps from showing the label again.
            if (roleVO.roleFightVO.iTFFight.isShowTFName)
            {
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fightingnew/typeobj/tfName", transform, NewTFNameView.NAME, roleVO, true));
                roleVO.roleFightVO.iTFFight.isShowTFName = false;
            }
        }
        private void playFBNameHandler(GEvent gEvent)
        {
            RoleVO roleVO = (RoleVO)gEvent.data;
            if (this.roleVO == roleVO)
            {
                playFBName();
            }
        }
        private void playFBName()
        {
            if (roleVO.roleFightVO.iFBFight.isShowFBName)
            {
                // The label is spawned only for a positive fbID.
                if (roleVO.roleFightVO.iFBFight.fbID > 0)
                {
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fightingnew/typeobj/fabaoName", transform, NewFBNameView.NAME, roleVO.roleFightVO.iFBFight.fbID, true));
                }
                // The flag is cleared even when fbID is not positive, so the request is used up
                // without a label.
                roleVO.roleFightVO.iFBFight.isShowFBName = false;
            }

        }
        //attRun
        private void attRunHandler(GEvent evt)
        {
            AttRoleDataVO attRoleDataVO = (AttRoleDataVO)evt.data;
            // this != null uses Unity's overloaded comparison, which is false once the component
            // has been destroyed. A listener that still fires therefore does nothing.
            if (this != null && attRoleDataVO.roleVO == roleVO)
            {
                // Attack-time effects, the TF label and the FB label are shown before the
                // animation starts, so their labels appear as the step begins.
                playGTEff(roleVO.roleFightVO.iGTFight.getAtbdjnList());
                playTFName();
                playFBName();
                // Stored so that attEventHandler, attHandleComplete and move can read the same
                // step's data later.
                this.attRoleDataVO = attRoleDataVO;
                attType = 0;
                TrackEntry trackEntry;
                // First case: a skill with isYD 1 is played in place with no walk, and the Spine
                // callbacks drive the rest of the step.
                if (this.attRoleDataVO.skillVO != null && this.attRoleDataVO.skillVO.isYD == 1)
                {
                    dispatchEvent(GlobalEvent.FIGHT_SKILL_NAME, new ShowSkillNameVO(this.attRoleDataVO.skillVO, roleVO));
                    if (this.attRoleDataVO.skillVO.hurtType == 1  || this.attRoleDataVO.skillVO.hurtType == 2 || this.attRoleDataVO.skillVO.hurtType == 6)//近战使用攻击1  远程使用攻击2 最后还存在一种只加动态血条的攻击使用3号攻击
                    {
                        trackEntry = animation.state.SetAnimation(0, "4", false);
                    }
                    else
                    {
                        trackEntry = animation.state.SetAnimation(0, "5", false);
                    }
                    trackEntry.Complete += attHandleComplete;
                    trackEntry.Event += attEventHandler;
                    // In the two in-place cases the isBJ word is shown at once. In the walking
                    // case move shows it on arrival.
                    if (this.attRoleDataVO.isBJ)
                    {
                        piaoWord(0);
                    }
                }
                else if(this.attRoleDataVO.skillVO == null && this.attRoleDataVO.roleVO.isYC == 1)
                {
                    // Second case: no skill and roleVO.isYC 1. It plays "6" in place, and
                    // attEventHandler then fires a pg projectile at the first defender.
                    trackEntry = animation.state.SetAnimation(0, "6", false);
                    trackEntry.Complete += attHandleComplete;
                    trackEntry.Event += attEventHandler;
                    if (this.attRoleDataVO.isBJ)
                    {
                        piaoWord(0);
                    }
                }
                else
                {
                    // Third case: this branch takes every remaining action and walks to the first
                    // defender in defRoleDataVOList. That list must hold at least one entry.
                    int pos = roleVO.roleFightVO.POS;
                    defPos = this.attRoleDataVO.defRoleDataVOList[0].roleVO.roleFightVO.POS;
                    Vector3 moveLong;
                    // The offset shortens the gap by 180 on x so the attacker stops beside the
                    // target. For example, an attacker at x 400 and a defender at x -300 give
                    // moveLong.x = 700 - 180 = 520, and the walk ends at 400 - 520 = -120, 180 to
                    // the defender's right.
                    if (configModel.RolesPos[pos].x > configModel.RolesPos[defPos].x)
                    {
                        moveLong = (configModel.RolesPos[pos] - configModel.RolesPos[defPos]) - new Vector3(180, 0, 0);
                    }
                    else
                    {
                        // Mirror case: an attacker at x -300 and a defender at x 400 give -700 +
                        // 180 = -520, and the walk ends at -300 + 520 = 220, 180 left of the
                        // defender. The y difference is not shortened, so the end y equals the
                        // defender's.
                        moveLong = (configModel.RolesPos[pos] - configModel.RolesPos[defPos]) + new Vector3(180, 0, 0);
                    }
                    this.moveLong = moveLong;
                    // Starting foot at 0 hands the walk to move on the next gameUpdate. No
                    // Complete or Event handler is attached to "3"; move attaches them to the
                    // attack animation it starts on arrival.
                    foot = 0;
                    isBack = false;
                    trackEntry = animation.state.SetAnimation(0, "3", false);
                    dispatchEvent(GlobalEvent.PLAY_MXC, "sounds/so_pg/so_move");
                }
            }

        }
        //受击运行函数//////////////////////////////////////////////////////////////////
        private void hurtRunHandler(GEvent evt)
        {
            DefRoleDataVO defRoleDataVO = (DefRoleDataVO)evt.data;
            // Same destroyed-component guard as attRunHandler, plus the reference filter on the
            // defender.
            if (this != null && defRoleDataVO.roleVO == roleVO)
            {
                playGTEff(roleVO.roleFightVO.iGTFight.getDefbdjnList());
                playTFName();
                playFBName();
                // The sjBDJN effect attaches to this defender, while atSJBDJN attaches to the
                // attacker's object taken from roleFightVO.obj.
                if (defRoleDataVO.sjBDJN != null)
                {
                    
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("bd/obj/bd_" + defRoleDataVO.sjBDJN.Key + "_" + defRoleDataVO.sjBDJN.showNum, transform, NewBDDefView.NAME, null, true));
                }
                if(defRoleDataVO.atSJBDJN != null)
                {
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("bd/obj/bd_" + defRoleDataVO.atSJBDJN.Key + "_" + defRoleDataVO.atSJBDJN.showNum, defRoleDataVO.attRoleVO.roleFightVO.obj.transform, NewBDDefView.NAME, null, true));
                }
                // Three cases follow: positive hurtNum is damage, negative hurtNum is a heal, and
                // zero means no HP change.
                if (defRoleDataVO.hurtNum > 0)
                {
                    // The current animation name is read before anything else in this branch
                    // changes the animation.
                    string animationIndex = this.animation.AnimationName;
                    // The tysj effect is created under the parent, with this GameObject passed as
                    // its data.
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("pg/obj/tysj", transform.parent, NewTYSJView.NAME, gameObject, true));
                    if (defRoleDataVO.isBJ)
                    {
                        subHP(defRoleDataVO.hurtNum, defRoleDataVO.sjHurtNum, 1);
                        dispatchEvent(GlobalEvent.FIGHT_ZP);
                    }
                    else
                    {
                        subHP(defRoleDataVO.hurtNum, defRoleDataVO.sjHurtNum, 0);
                    }
                    // showHp has already been lowered by subHP here. At zero the step ends at once
                    // and death picks the fighter up on the next frame.
                    if (roleVO.roleFightVO.showHp <= 0)
                    {
                        waitHurtOverHandler();
                    }
                    else if (animationIndex == "1" || animationIndex == "3" || animationIndex == "7")
                    {
                        // Animation "8" replaces the current one only when the fighter was on "1",
                        // "3" or "7". The step then closes after 0.2 s in waitHurtOverHandler.
                        this.animation.state.SetAnimation(0, "8", false);
                        DoInvoke(waitHurtOverHandler, 0.2f);
                    }
                    else
                    {
                        DoInvoke(waitHurtOverHandler, 0.2f);
                    }
                    // XX, FS and JS side effects are sent only when damage landed. FS and JS are
                    // also sent from the zero-damage branch below.
                    xxRun(defRoleDataVO);
                    fsRun(defRoleDataVO);
                    jsRun(defRoleDataVO);
                }
                else if (defRoleDataVO.hurtNum < 0)
                {
                    // Heal case: subtracting sjHurtNum, negative here, raises showHp up to a
                    // ceiling of hp. For example, sjHurtNum -200 adds 200, and the queued number
                    // is -hurtNum, also 200.
                    roleVO.roleFightVO.showHp -= defRoleDataVO.sjHurtNum;
                    if (roleVO.roleFightVO.showHp > roleVO.roleFightVO.hp)
                    {
                        roleVO.roleFightVO.showHp = roleVO.roleFightVO.hp;
                    }
                    PiaoNumVO piaoNumVO = new PiaoNumVO(gameObject, -defRoleDataVO.hurtNum, 3);
                    piaoNumVOList.Add(piaoNumVO);
                    // A heal ends the step after 1 s, longer than the 0.2 s used for damage.
                    DoInvoke(waitHurtOverHandler, 1f);
                }
                else
                {
                    // The "sb" word (index 1) is shown only when jlzNum is 0 and either there is
                    // no skill or the skill's hurtType is neither 4 nor 5.
                    if (defRoleDataVO.skillVO == null && defRoleDataVO.jlzNum == 0)
                    {
                        piaoWord(1);
                    }
                    else if (defRoleDataVO.skillVO != null && defRoleDataVO.skillVO.hurtType != 4 && defRoleDataVO.skillVO.hurtType != 5 && defRoleDataVO.jlzNum == 0)
                    {
                        piaoWord(1);
                    }
                    fsRun(defRoleDataVO);
                    jsRun(defRoleDataVO);
                    DoInvoke(waitHurtOverHandler, 1f);
                }
                // XL is sent for every hurt outcome; xlRun itself checks for a positive xlNum.
                xlRun(defRoleDataVO);
                // addHpNum heals on top of any damage above, and is queued as its own recovery
                // number.
                if (defRoleDataVO.addHpNum > 0)
                {
                    roleVO.roleFightVO.showHp += defRoleDataVO.addHpNum;
                    if (roleVO.roleFightVO.showHp > roleVO.roleFightVO.hp)
                    {
                        roleVO.roleFightVO.showHp = roleVO.roleFightVO.hp;
                    }
                    PiaoNumVO piaoNumVO = new PiaoNumVO(gameObject, defRoleDataVO.addHpNum, 3);//TYPE 0:伤害 / 1：暴伤 / 2：聚灵 / 3：恢复
                    piaoNumVOList.Add(piaoNumVO);
                }
                // jlzNum moves showCDTime the other way, with floor 0 and ceiling allCDTime. For
                // example, showCDTime 500 with jlzNum 700 ends at 0.
                if (defRoleDataVO.jlzNum != 0)
                {
                    roleVO.roleFightVO.showCDTime -= defRoleDataVO.jlzNum;
                    if (roleVO.roleFightVO.showCDTime < 0)
                    {
                        roleVO.roleFightVO.showCDTime = 0;
                    }
                    if (roleVO.roleFightVO.showCDTime > roleVO.roleFightVO.allCDTime)
                    {
                        roleVO.roleFightVO.showCDTime = roleVO.roleFightVO.allCDTime;
                    }
                    if (defRoleDataVO.skillVO != null)
                    {
                        // Percent of allCDTime minus 0.5, truncated toward zero. With allCDTime
                        // 1000, jlzNum 30 gives 3 - 0.5 = 2.5, so 2; jlzNum -30 gives -3.5, so -3.
                        int addP = (int)((float)defRoleDataVO.jlzNum * 100 / roleVO.roleFightVO.allCDTime - 0.5f);
                        // Small changes are lifted to at least 1 in their own direction. For
                        // example, jlzNum 3 gives 0.3 - 0.5 = -0.2, which truncates to 0 and is
                        // then set to 1.
                        if (defRoleDataVO.jlzNum > 0 && addP < 1)
                        {
                            addP = 1;
                        }
                        if (defRoleDataVO.jlzNum < 0 && addP > -1)
                        {
                            addP = -1;
                        }
                        // The sign is flipped for display, so a positive jlzNum shows as a
                        // negative number.
                        PiaoNumVO piaoNumVO = new PiaoNumVO(gameObject, -addP, 2);//TYPE 0:伤害 / 1：暴伤 / 2：聚灵 / 3：恢复
                        piaoNumVOList.Add(piaoNumVO);
                    }
                    else
                    {
                        // Without a skill the percent is rounded half away from zero. With
                        // allCDTime 1000, jlzNum 25 gives 2.5 + 0.5 = 3, and jlzNum -25 gives -3.
                        int addP = 0;
                        if (defRoleDataVO.jlzNum <= 0)
                        {
                            addP = (int)((float)defRoleDataVO.jlzNum * 100 / roleVO.roleFightVO.allCDTime - 0.5f);
                        }
                        else
                        {
                            addP = (int)((float)defRoleDataVO.jlzNum * 100 / roleVO.roleFightVO.allCDTime + 0.5f);
                        }
                        if (addP > 0 && addP < 1)
                        {
                            addP = 1;
                        }
                        if (addP < 0 && addP > -1)
                        {
                            addP = -1;
                        }

                        PiaoNumVO piaoNumVO = new PiaoNumVO(gameObject, -addP, 2);//TYPE 0:伤害 / 1：暴伤 / 2：聚灵 / 3：恢复
                        piaoNumVOList.Add(piaoNumVO);
                    }
                }
                // A follow-up event carried by the VO is sent last, after all the numbers for this
                // hit are queued.
                if (defRoleDataVO.figthEvent != null)
                {
                    dispatchEvent(defRoleDataVO.figthEvent.eventName, defRoleDataVO.figthEvent.eData);
                }
            }
        }
        private void waitHurtOverHandler(object obj = null)
        {
            // Only "8" or "9" is replaced by the looping "1"; any other animation already playing
            // is left alone.
            string animationIndex = this.animation.AnimationName;
            if (animationIndex == "8" || animationIndex == "9")
            {
                this.animation.state.SetAnimation(0, "1", true);
            }
            // Sent once per hurt step, from one of the branches in hurtRunHandler.
            dispatchEvent(GlobalEvent.FIGHT_HURT_OVER);
        }

        private void backRunHandler(GEvent evt)
        {
            AttRoleDataVO attRoleDataVO = (AttRoleDataVO)evt.data;
            if (this != null && attRoleDataVO.roleVO == roleVO)
            {
                // The return walk starts only when the fighter is away from its slot. An exact
                // Vector3 compare is used, so a fighter already snapped home by move finishes at
                // once.
                if (this.transform.localPosition != configModel.RolesPos[roleVO.roleFightVO.POS])
                {

                    this.animation.state.SetAnimation(0, "7", false);
                    // The offset runs from the current spot to home; move adds it over about 0.2
                    // s.
                    Vector3 moveLong = configModel.RolesPos[roleVO.roleFightVO.POS] - this.transform.localPosition;
                    this.moveLong = moveLong;
                    foot = 0;
                    isBack = true;
                    // isGjFd sets the facing back to what setPos gives for this slot, undoing the
                    // flip move made on arrival.
                    if (attRoleDataVO.isGjFd)
                    {
                        if (roleVO.roleFightVO.POS < 4)
                        {
                            this.transform.eulerAngles = new Vector3(0, 180, 0);

                        }
                        else
                        {
                            this.transform.eulerAngles = new Vector3(0, 0, 0);
                        }
                    }
                }
                else
                {
                    // Already home, so the return step is reported finished without any walk.
                    dispatchEvent(GlobalEvent.FIGHT_BACK_OVER);
                }
            }
        }
        //近战攻击完成事件监听
        private void attHandleComplete(TrackEntry trackEntry)
        {
            // Runs when the attack animation ends, goes back to the "1" loop and reports the
            // action as finished.
            animation.state.SetAnimation(0, "1", true);
            // attHandleComplete is used by attRunHandler, attLJRunHandler and move, so all three
            // end with this event.
            dispatchEvent(GlobalEvent.FIGHT_ATT_ACT_OVER);
        }
        private void attEventHandler(TrackEntry trackIndex, Spine.Event e)
        {
            // Spine event names "sf", "fire" and "at" come from the skeleton's animation data, and
            // each is checked separately.
            if (e.Data.Name == "sf")
            {
                if (attRoleDataVO.skillVO != null && attRoleDataVO.skillVO.issftx > 0)
                {
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("skill/obj/sf_" + attRoleDataVO.skillVO.Key, transform, SkillSFView.NAME, attRoleDataVO.skillVO, true));
                }
            }
            // "fire" reads the attRoleDataVO field, which holds the VO stored by the last
            // attRunHandler.
            if (e.Data.Name == "fire")
            {
                // useType 8 sends a creation request for creatRoleVO's slot and returns, so no
                // projectile or skill effect follows for that skill.
                if (attRoleDataVO.skillVO != null && attRoleDataVO.skillVO.useType == 8)
                {
                    dispatchEvent(GlobalEvent.FIGHT_ADD_PLATER_CREAT, attRoleDataVO.creatRoleVO.roleFightVO.POS);
                    return;
                }
                // A fly projectile is launched from this slot toward the first defender's slot for
                // useType 1, isYD 1 and hurtType 1, 2 or 6.
                if (attRoleDataVO.skillVO != null && attRoleDataVO.skillVO.useType == 1 && attRoleDataVO.skillVO.isYD == 1)
                {
                    if (attRoleDataVO.skillVO.hurtType == 1 || attRoleDataVO.skillVO.hurtType == 2 || attRoleDataVO.skillVO.hurtType == 6)
                    {
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("skill/obj/fly_" + attRoleDataVO.skillVO.Key, transform.parent, NewSkillFlyView.NAME, new FlySkillData(roleVO.roleFightVO.POS, attRoleDataVO.defRoleDataVOList[0].roleVO.roleFightVO.POS), true));
                    }
                }
                // A plain shot with no skill from an isYC fighter sends its pg prefab to the first
                // defender.
                if(attRoleDataVO.skillVO == null && roleVO.isYC == 1)
                {
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("pg/obj/pg_"+roleVO.roleId, transform.parent, NewSkillFlyView.NAME, new FlySkillData(roleVO.roleFightVO.POS, attRoleDataVO.defRoleDataVOList[0].roleVO.roleFightVO.POS), true));
                }
                if (attRoleDataVO.skillVO != null)
                {
                    int num;
                    switch (attRoleDataVO.skillVO.clipType)
                    {
                        case 0://群攻
                            // Every non-null defender gets the effect; null entries are skipped,
                            // but their index still counts toward the delay.
                            num = attRoleDataVO.defRoleDataVOList.Count;
                            for (int i = 0; i < num; i++)
                            {
                                if (attRoleDataVO.defRoleDataVOList[i] != null)
                                {
                                    if (attRoleDataVO.skillVO.jumpNum > 0)
                                    {
                                        System.Action<object> jumpSourceHandler = jumpSkillHandler;
                                        // With jumpNum above 0 the hits are staggered 0.5 s apart.
                                        // Defenders 0, 1 and 2 get theirs at 0, 0.5 and 1.0 s,
                                        // through jumpSkillHandler.
                                        DoInvoke(jumpSourceHandler, 0.5f * i, new SkillMsgVO(attRoleDataVO.skillVO, attRoleDataVO.defRoleDataVOList[i].roleVO));
                                    }
                                    else
                                    {
                                        // Without jumping every defender is hit at once. Each
                                        // defender's own view picks up FIGHT_GJ_SKILL_IN_BOBY and
                                        // spawns the effect on itself.
                                        dispatchEvent(GlobalEvent.FIGHT_GJ_SKILL_IN_BOBY, new SkillMsgVO(attRoleDataVO.skillVO, attRoleDataVO.defRoleDataVOList[i].roleVO));
                                    }
                                }
                            }
                            break;
                        case 1://靠近攻击
                            // clipType 1 spawns one gj effect under the parent, with this fighter
                            // as the SkillMsgVO role.
                            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("skill/obj/gj_" + attRoleDataVO.skillVO.Key, transform.parent, NewSkillGJView.NAME, new SkillMsgVO(attRoleDataVO.skillVO, roleVO), true));
                            break;
                        case 2://直线攻击
                            // clipType 2 spawns clipNum identical gj effects; zero or a negative
                            // clipNum spawns none.
                            num = attRoleDataVO.skillVO.clipNum;
                            for (int i = 0; i < num; i++)
                            {
                                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("skill/obj/gj_" + attRoleDataVO.skillVO.Key, transform.parent, NewSkillGJView.NAME, new SkillMsgVO(attRoleDataVO.skillVO, roleVO), true));
                            }
                            break;
                    }
                }
            }
            if (e.Data.Name == "at")
            {
                // "at" is sent independently of "fire", so an animation with both events reports
                // FIGHT_ATT_OVER as well as firing.
                dispatchEvent(GlobalEvent.FIGHT_ATT_OVER);
            }
        }

        private void jumpSkillHandler(object obj)
        {
            // Delayed by DoInvoke; the SkillMsgVO is passed on as is, so the receiving view sees
            // the same data as an undelayed hit.
            dispatchEvent(GlobalEvent.FIGHT_GJ_SKILL_IN_BOBY, obj);
        }

        private void fightSkillInBobyHandler(GEvent evt)
        {
            SkillMsgVO skillMsgVO = (SkillMsgVO)evt.data;
            if (skillMsgVO.roleVO == roleVO)
            {
                // Spawns the hit effect under this fighter's own transform, unlike the
                // parent-level effects in clipType 1 and 2.
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("skill/obj/gj_" + skillMsgVO.skillVO.Key, transform, NewSkillGJView.NAME, skillMsgVO, true));
            }
        }

        private void move()
        {
            // foot below 0 means no walk. Each frame it grows by deltaTime * 5, so a walk takes
            // about 0.2 s whatever its length.
            if (foot >= 0)
            {
                if (isBack)
                {
                    // A fighter that died during its attack ends the return at once and reports
                    // it, without moving.
                    if (isDeath)
                    {
                        foot = -1;
                        dispatchEvent(GlobalEvent.FIGHT_BACK_OVER);
                        return;
                    }
                    // Adds moveLong scaled by the same step as foot, so when foot reaches 1 the
                    // fighter has moved about the whole offset.
                    transform.localPosition += moveLong * Time.deltaTime * 5;
                    foot += Time.deltaTime * 5;
                    // The snap to the exact slot corrects the overshoot left by frame-sized steps.
                    // A zero moveLong never satisfies this test.
                    if (foot >= 1 && moveLong != Vector3.zero)
                    {
                        foot = -1;
                        transform.localPosition = configModel.RolesPos[roleVO.roleFightVO.POS];
                        animation.state.SetAnimation(0, "1", true);
                        dispatchEvent(GlobalEvent.FIGHT_BACK_OVER);
                    }
                }
                else
                {
                    // Forward walk: subtracting moveLong heads toward the target, and at foot 1
                    // the position is set to RolesPos[POS] - moveLong, beside the defender.
                    transform.localPosition -= moveLong * Time.deltaTime * 5;
                    foot += Time.deltaTime * 5;
                    if (foot >= 1 && moveLong != Vector3.zero)
                    {
                        foot = -1;
                        transform.localPosition = configModel.RolesPos[roleVO.roleFightVO.POS] - moveLong;
                        // The isBJ word for a walking attack appears here, on arrival, rather than
                        // when the walk began.
                        if (attRoleDataVO.isBJ)
                        {
                            piaoWord(0);
                        }
                        // isGjFd flips the facing away from the setPos value: POS below 4 now gets
                        // y = 0 and the rest get 180. backRunHandler sets it back.
                        if (attRoleDataVO.isGjFd)
                        {
                            if (roleVO.roleFightVO.POS < 4)
                            {
                                this.transform.eulerAngles = new Vector3(0, 0, 0);

                            }
                            else
                            {
                                this.transform.eulerAngles = new Vector3(0, 180, 0);
                            }
                        }
                        // On arrival a skill plays "4" and a plain hit plays "2". Both attach
                        // attHandleComplete and attEventHandler to the new track entry.
                        if (attRoleDataVO.skillVO != null)
                        {
                            dispatchEvent(GlobalEvent.FIGHT_SKILL_NAME, new ShowSkillNameVO(attRoleDataVO.skillVO, roleVO));
                            TrackEntry trackEntry = animation.state.SetAnimation(0, "4", false);
                            trackEntry.Complete += attHandleComplete;
                            trackEntry.Event += attEventHandler;
                        }
                        else
                        {
                            dispatchEvent(GlobalEvent.PLAY_MXC, "sounds/so_pg/so_r_at_"+roleVO.roleId);
                            TrackEntry trackEntry = animation.state.SetAnimation(0, "2", false);
                            trackEntry.Complete += attHandleComplete;
                            trackEntry.Event += attEventHandler;
                        }
                    }
                }
            }
        }
        //========================================================
        private void cooRunHandler(GEvent evt)
        {
            AttRoleDataVO attRoleDataVO = (AttRoleDataVO)evt.data;
            // Same destroyed-component and reference guard as attRunHandler; this handler uses
            // xtFoot and the XT callbacks instead.
            if (this != null && attRoleDataVO.roleVO == roleVO)
            {
                playGTEff(roleVO.roleFightVO.iGTFight.getAtbdjnList());
                playTFName();
                playFBName();
                attType = 1;
                attXTRoleDataVO = attRoleDataVO;
                // The "xtgj" word (index 2) always shows at the start of this step.
                piaoWord(2);
                // An isYC fighter shoots from its slot with "6" and returns straight away, without
                // walking.
                if (attXTRoleDataVO.roleVO.isYC == 1)
                {
                    dispatchEvent(GlobalEvent.PLAY_MXC, "sounds/so_pg/so_r_at_"+roleVO.roleId);
                    TrackEntry trackEntry = animation.state.SetAnimation(0, "6", false);
                    trackEntry.Complete += attXTHandleComplete;
                    trackEntry.Event += attXTEventHandler;
                    return;
                }
                // Same offset rule as attRunHandler: x is shortened by 180 toward the attacker's
                // side, and the end spot is RolesPos[pos] - moveLong.
                int pos = roleVO.roleFightVO.POS;
                defPos = attXTRoleDataVO.defRoleDataVOList[0].roleVO.roleFightVO.POS;
                Vector3 moveLong;
                if (configModel.RolesPos[pos].x > configModel.RolesPos[defPos].x)
                {
                    moveLong = (configModel.RolesPos[pos] - configModel.RolesPos[defPos]) - new Vector3(180, 0, 0);
                }
                else
                {
                    moveLong = (configModel.RolesPos[pos] - configModel.RolesPos[defPos]) + new Vector3(180, 0, 0);
                }
                this.moveLong = moveLong;
                // xtFoot, not foot, starts this walk, so xtMove drives it. It shares moveLong and
                // isBack with move, so only one of the two counters should be non-negative at a
                // time.
                xtFoot = 0;
                isBack = false;
                animation.state.SetAnimation(0, "3", false);
                dispatchEvent(GlobalEvent.PLAY_MXC, "sounds/so_pg/so_move");
            }
        }

        private void attXTHandleComplete(TrackEntry trackEntry)
        {
            // Unlike the main attack, this step returns home on its own after the animation. The
            // Vector3 compare decides whether a walk is needed.
            if (this.transform.localPosition != configModel.RolesPos[roleVO.roleFightVO.POS])
            {

                // Sets isBack and restarts xtFoot, so xtMove walks home over about 0.2 s and sends
                // FIGHT_COO_BACK_OVER on arrival.
                this.animation.state.SetAnimation(0, "7", false);
                Vector3 moveLong = configModel.RolesPos[roleVO.roleFightVO.POS] - this.transform.localPosition;
                this.moveLong = moveLong;
                xtFoot = 0;
                isBack = true;
            }
            else
            {
                // Already home, as after an isYC shot, so the return is reported finished straight
                // away.
                animation.state.SetAnimation(0, "1", true);
                dispatchEvent(GlobalEvent.FIGHT_COO_BACK_OVER);
            }
        }
        private void attXTEventHandler(TrackEntry trackIndex, Spine.Event e)
        {
            // The projectile always uses the pg prefab for this roleId and targets the first
            // defender's slot.
            if (e.Data.Name == "fire")
            {
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("pg/obj/pg_" + roleVO.roleId, transform.parent, NewSkillFlyView.NAME, new FlySkillData(roleVO.roleFightVO.POS, attXTRoleDataVO.defRoleDataVOList[0].roleVO.roleFightVO.POS), true));
            }
            // The stored VO goes with the event, so the receiver learns which step finished.
            if (e.Data.Name == "at")
            {
                dispatchEvent(GlobalEvent.FIGHT_COO_OVER, attXTRoleDataVO);
            }
        }
        //=========================================================
        private void cooHurtHandler(GEvent evt)
        {
            DefRoleDataVO defRoleDataVO = (DefRoleDataVO)evt.data;
            // Unlike hurtRunHandler, this path has no xlRun, jsRun or jlzNum handling, and zero
            // damage always shows "sb".
            if (this != null && defRoleDataVO.roleVO == roleVO)
            {
                if (defRoleDataVO.sjBDJN != null)
                {
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("bd/obj/bd_" + defRoleDataVO.sjBDJN.Key + "_" + defRoleDataVO.sjBDJN.showNum, transform, NewBDDefView.NAME, null, true));
                }
                if (defRoleDataVO.atSJBDJN != null)
                {
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("bd/obj/bd_" + defRoleDataVO.atSJBDJN.Key + "_" + defRoleDataVO.atSJBDJN.showNum, defRoleDataVO.attRoleVO.roleFightVO.obj.transform, NewBDDefView.NAME, null, true));
                }
                // The bd effects are spawned before the passive effects here, the reverse of the
                // order in hurtRunHandler.
                playGTEff(roleVO.roleFightVO.iGTFight.getDefbdjnList());
                playTFName();
                playFBName();
                // Damage uses the same rule as hurtRunHandler: end at once at zero, otherwise
                // close after 0.2 s, with "8" played only over "1", "3" or "7".
                if (defRoleDataVO.hurtNum > 0)
                {
                    string animationIndex = this.animation.AnimationName;
                    if (defRoleDataVO.isBJ)
                    {
                        subHP(defRoleDataVO.hurtNum, defRoleDataVO.sjHurtNum, 1);
                        dispatchEvent(GlobalEvent.FIGHT_ZP);
                    }
                    else
                    {
                        subHP(defRoleDataVO.hurtNum, defRoleDataVO.sjHurtNum, 0);
                    }
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("pg/obj/tysj", transform.parent, NewTYSJView.NAME, gameObject, true));
                    if (roleVO.roleFightVO.showHp <= 0)
                    {
                        waitXTHurtOverHandler(null);
                    }
                    else if (animationIndex == "1" || animationIndex == "3" || animationIndex == "7")
                    {
                        this.animation.state.SetAnimation(0, "8", false);
                        DoInvoke(waitXTHurtOverHandler, 0.2f);
                    }
                    else
                    {
                        DoInvoke(waitXTHurtOverHandler, 0.2f);
                    }
                    xxRun(defRoleDataVO);
                    fsRun(defRoleDataVO);
                }
                else if (defRoleDataVO.hurtNum < 0)
                {
                    roleVO.roleFightVO.showHp -= defRoleDataVO.sjHurtNum;
                    if (roleVO.roleFightVO.showHp > roleVO.roleFightVO.hp)
                    {
                        roleVO.roleFightVO.showHp = roleVO.roleFightVO.hp;
                    }
                    PiaoNumVO piaoNumVO = new PiaoNumVO(gameObject, -defRoleDataVO.hurtNum, 3);
                    piaoNumVOList.Add(piaoNumVO);
                    DoInvoke(waitXTHurtOverHandler, 1f);
                }
                else
                {
                    // Zero damage closes after 0.2 s, while hurtRunHandler waits 1 s in this case.
                    piaoWord(1);
                    DoInvoke(waitXTHurtOverHandler, 0.2f);
                }
                // Extra healing is applied after the outcome above and is capped at hp.
                if (defRoleDataVO.addHpNum > 0)
                {
                    roleVO.roleFightVO.showHp += defRoleDataVO.addHpNum;
                    if (roleVO.roleFightVO.showHp > roleVO.roleFightVO.hp)
                    {
                        roleVO.roleFightVO.showHp = roleVO.roleFightVO.hp;
                    }
                    PiaoNumVO piaoNumVO = new PiaoNumVO(gameObject, defRoleDataVO.addHpNum, 3);//TYPE 0:伤害 / 1：暴伤 / 2：聚灵 / 3：恢复
                    piaoNumVOList.Add(piaoNumVO);
                }
                if (defRoleDataVO.figthEvent != null)
                {
                    dispatchEvent(defRoleDataVO.figthEvent.eventName, defRoleDataVO.figthEvent.eData);
                }
            }
        }

        private void waitXTHurtOverHandler(object obj = null)
        {
            // Only "8" is switched back to the loop here; waitHurtOverHandler also accepts "9".
            if (this.animation.AnimationName == "8")
            {
                this.animation.state.SetAnimation(0, "1", true);
            }
            dispatchEvent(GlobalEvent.FIGHT_COO_HURT_OVER);
        }
        private void xtMove()
        {
            // Same stepping as move, driven by xtFoot and ending with the COO events instead of
            // the ATT and BACK events.
            if (xtFoot >= 0)
            {
                // A dead fighter ends its return at once, without moving.
                if (isBack)
                {
                    if (isDeath)
                    {
                        xtFoot = -1;
                        dispatchEvent(GlobalEvent.FIGHT_COO_BACK_OVER);
                        return;
                    }
                    // The return adds moveLong and snaps to RolesPos[POS] when xtFoot reaches 1.
                    transform.localPosition += moveLong * Time.deltaTime * 5;
                    xtFoot += Time.deltaTime * 5;
                    if (xtFoot >= 1 && moveLong != Vector3.zero)
                    {
                        xtFoot = -1;
                        transform.localPosition = configModel.RolesPos[roleVO.roleFightVO.POS];
                        animation.state.SetAnimation(0, "1", true);
                        dispatchEvent(GlobalEvent.FIGHT_COO_BACK_OVER);

                    }
                }
                else
                {
                    transform.localPosition -= moveLong * Time.deltaTime * 5;
                    xtFoot += Time.deltaTime * 5;
                    if (xtFoot >= 1 && moveLong != Vector3.zero)
                    {
                        xtFoot = -1;
                        // The arrival position sits beside the defender, as in move. The attack
                        // that follows is always the plain "2" with the XT callbacks.
                        transform.localPosition = configModel.RolesPos[roleVO.roleFightVO.POS] - moveLong;
                        if (attXTRoleDataVO.isBJ)
                        {
                            piaoWord(0);
                        }
                        // Plays the attack sound for this roleId, whatever the attack kind.
                        dispatchEvent(GlobalEvent.PLAY_MXC, "sounds/so_pg/so_r_at_"+roleVO.roleId);
                        TrackEntry trackEntry = animation.state.SetAnimation(0, "2", false);
                        trackEntry.Complete += attXTHandleComplete;
                        trackEntry.Event += attXTEventHandler;
                    }
                }
            }
        }
        //反击运行函数//////////////////////////////////////////////////////////////////

        private void fjNearRunHandler(GEvent evt)
        {
            DefRoleDataVO defRoleDataVO = (DefRoleDataVO)evt.data;
            // A fighter whose displayed HP is 0 or less does not start an fj step, so no fj events
            // come from it.
            if (this != null && roleVO != null && defRoleDataVO.roleVO == roleVO && roleVO.roleFightVO.showHp > 0)
            {
                if (defRoleDataVO.sjBDJN != null)
                {
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("bd/obj/bd_" + defRoleDataVO.sjBDJN.Key + "_" + defRoleDataVO.sjBDJN.showNum, transform, NewBDDefView.NAME, null, true));
                }
                if (defRoleDataVO.atSJBDJN != null)
                {
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("bd/obj/bd_" + defRoleDataVO.atSJBDJN.Key + "_" + defRoleDataVO.atSJBDJN.showNum, defRoleDataVO.attRoleVO.roleFightVO.obj.transform, NewBDDefView.NAME, null, true));
                }
                // Attack-time passive effects are shown because this fighter acts as the one who
                // strikes.
                playGTEff(roleVO.roleFightVO.iGTFight.getAtbdjnList());
                playTFName();
                playFBName();
                // Stored so attFJEventHandler and attFJHandleComplete can read this step's data.
                fjDefRoleDataVO = defRoleDataVO;
                attType = 2;
                piaoWord(4);
                // With isXTGFFJ and a skill the fj step uses the skill animation "4"; otherwise it
                // is a plain "2". Both are played where the fighter stands.
                if (fjDefRoleDataVO.isXTGFFJ && fjDefRoleDataVO.skillVO != null)
                {
                    dispatchEvent(GlobalEvent.FIGHT_SKILL_NAME, new ShowSkillNameVO(fjDefRoleDataVO.skillVO, roleVO));
                    TrackEntry trackEntry = animation.state.SetAnimation(0, "4", false);
                    trackEntry.Complete += attFJHandleComplete;
                    trackEntry.Event += attFJEventHandler;
                }
                else
                {
                    // Plain fj hits play the attack sound for this roleId.
                    dispatchEvent(GlobalEvent.PLAY_MXC, "sounds/so_pg/so_r_at_"+roleVO.roleId);
                    TrackEntry trackEntry = animation.state.SetAnimation(0, "2", false);
                    trackEntry.Complete += attFJHandleComplete;//攻击2动作的时间线播放完成事件监听
                    trackEntry.Event += attFJEventHandler;
                }
            }
        }
        private void fjFarRunHandler(GEvent evt)
        {
            DefRoleDataVO defRoleDataVO = (DefRoleDataVO)evt.data;
            // The far version skips the bd effects and the passive labels, and uses "6" for a
            // plain hit.
            if (this != null && roleVO != null && defRoleDataVO.roleVO == roleVO && roleVO.roleFightVO.showHp > 0)
            {
                
                // Same stored VO and word as the near version; the difference is the plain
                // animation.
                fjDefRoleDataVO = defRoleDataVO;
                attType = 2;
                piaoWord(4);
                if (fjDefRoleDataVO.isXTGFFJ && fjDefRoleDataVO.skillVO != null)
                {
                    dispatchEvent(GlobalEvent.FIGHT_SKILL_NAME, new ShowSkillNameVO(fjDefRoleDataVO.skillVO, roleVO));
                    TrackEntry trackEntry = animation.state.SetAnimation(0, "4", false);
                    trackEntry.Complete += attFJHandleComplete;
                    trackEntry.Event += attFJEventHandler;
                }
                else
                {
                    dispatchEvent(GlobalEvent.PLAY_MXC, "sounds/so_pg/so_r_at_"+roleVO.roleId);
                    TrackEntry trackEntry = animation.state.SetAnimation(0, "6", false);
                    trackEntry.Complete += attFJHandleComplete;
                    trackEntry.Event += attFJEventHandler;
                }
            }
        }
        private void attFJHandleComplete(TrackEntry trackEntry)
        {
            // Returns to the loop once the fj animation ends.
            animation.state.SetAnimation(0, "1", true);
            // roleVO is passed so the receiver knows which fighter finished.
            dispatchEvent(GlobalEvent.FIGHT_FJ_ACT_OVER, roleVO);
        }
        private void attFJEventHandler(TrackEntry trackIndex, Spine.Event e)
        {
            if (e.Data.Name == "sf")
            {
                // The sf effect is shown only for isXTGFFJ steps whose skill has issftx above 0.
                if (fjDefRoleDataVO.isXTGFFJ)
                {
                    if (fjDefRoleDataVO.skillVO != null && fjDefRoleDataVO.skillVO.issftx > 0)
                    {
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("skill/obj/sf_" + fjDefRoleDataVO.skillVO.Key, transform, SkillSFView.NAME, fjDefRoleDataVO.skillVO, true));
                    }
                }
            }
            if (e.Data.Name == "fire")
            {
                // The skill path needs isXTGFFJ and a skill; otherwise a plain pg projectile goes
                // back at attRoleVO if it is set.
                if (fjDefRoleDataVO.isXTGFFJ && fjDefRoleDataVO.skillVO != null)
                {
                    if (fjDefRoleDataVO.skillVO.useType == 1 && fjDefRoleDataVO.skillVO.isYD == 1)
                    {
                        if (fjDefRoleDataVO.skillVO.hurtType == 1 || fjDefRoleDataVO.skillVO.hurtType == 2 || fjDefRoleDataVO.skillVO.hurtType == 6)
                        {
                            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("skill/obj/fly_" + fjDefRoleDataVO.skillVO.Key, transform.parent, NewSkillFlyView.NAME, new FlySkillData(roleVO.roleFightVO.POS, fjDefRoleDataVO.attRoleVO.roleFightVO.POS), true));
                        }
                    }
                    int num;
                    switch (fjDefRoleDataVO.skillVO.clipType)
                    {
                        case 0://群攻
                            // defRoleDataVOList here holds one list per turn, indexed by the
                            // static NewFightingUIView.fjNowTurnNum, which must be a valid index
                            // when "fire" arrives.
                            num = fjDefRoleDataVO.defRoleDataVOList[NewFightingUIView.fjNowTurnNum].Count;
                            for (int i = 0; i < num; i++)
                            {
                                if (fjDefRoleDataVO.defRoleDataVOList[NewFightingUIView.fjNowTurnNum][i] != null)
                                {
                                    if (fjDefRoleDataVO.skillVO.jumpNum > 0)
                                    {
                                        System.Action<object> jumpSourceHandler = jumpSkillHandler;
                                        DoInvoke(jumpSourceHandler, 0.5f * i, new SkillMsgVO(fjDefRoleDataVO.skillVO, fjDefRoleDataVO.defRoleDataVOList[NewFightingUIView.fjNowTurnNum][i].roleVO));
                                    }
                                    else
                                    {
                                        dispatchEvent(GlobalEvent.FIGHT_GJ_SKILL_IN_BOBY, new SkillMsgVO(fjDefRoleDataVO.skillVO, fjDefRoleDataVO.defRoleDataVOList[NewFightingUIView.fjNowTurnNum][i].roleVO));
                                    }
                                }
                            }
                            break;
                        case 1://靠近攻击
                            // In clipType 1 and 2 the SkillMsgVO names attRoleVO, the fighter that
                            // attacked this one.
                            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("skill/obj/gj_" + fjDefRoleDataVO.skillVO.Key, transform.parent, NewSkillGJView.NAME, new SkillMsgVO(fjDefRoleDataVO.skillVO, fjDefRoleDataVO.attRoleVO), true));
                            break;
                        case 2://直线攻击
                            num = fjDefRoleDataVO.skillVO.clipNum;
                            for (int i = 0; i < num; i++)
                            {
                                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("skill/obj/gj_" + fjDefRoleDataVO.skillVO.Key, transform.parent, NewSkillGJView.NAME, new SkillMsgVO(fjDefRoleDataVO.skillVO, fjDefRoleDataVO.attRoleVO), true));
                            }
                            break;
                    }
                }
                else if (fjDefRoleDataVO.attRoleVO != null)
                {
                    // A plain fj shot launches from this slot toward the attacker's slot.
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("pg/obj/pg_" + roleVO.roleId, transform.parent, NewSkillFlyView.NAME, new FlySkillData(roleVO.roleFightVO.POS, fjDefRoleDataVO.attRoleVO.roleFightVO.POS), true));
                }
            }
            if (e.Data.Name == "at")
            {
                // Sent when the "at" event arrives, separate from FIGHT_FJ_ACT_OVER, which waits
                // for the animation's end.
                dispatchEvent(GlobalEvent.FIGHT_FJ_OVER, roleVO);
            }
        }
        private void fjHurtRunHandler(GEvent evt)
        {
            DefRoleDataVO defRoleDataVO = (DefRoleDataVO)evt.data;
            // Has no destroyed-component guard. Otherwise it follows cooHurtHandler's logic and
            // ends with FIGHT_FJ_HURT_OVER.
            if (defRoleDataVO.roleVO == roleVO)
            {
                playGTEff(roleVO.roleFightVO.iGTFight.getDefbdjnList());
                playTFName();
                playFBName();
                if (defRoleDataVO.hurtNum > 0)
                {
                    string animationIndex = this.animation.AnimationName;
                    if (defRoleDataVO.isBJ)
                    {
                        subHP(defRoleDataVO.hurtNum, defRoleDataVO.sjHurtNum, 1);
                        dispatchEvent(GlobalEvent.FIGHT_ZP);
                    }
                    else
                    {
                        subHP(defRoleDataVO.hurtNum, defRoleDataVO.sjHurtNum, 0);
                    }
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("pg/obj/tysj", transform.parent, NewTYSJView.NAME, gameObject, true));
                    if (roleVO.roleFightVO.showHp <= 0)
                    {
                        waitFJHurtOverHandler();
                    }
                    else if (animationIndex == "1" || animationIndex == "3" || animationIndex == "7")
                    {
                        this.animation.state.SetAnimation(0, "8", false);
                        DoInvoke(waitFJHurtOverHandler, 0.2f);
                    }
                    else
                    {
                        DoInvoke(waitFJHurtOverHandler, 0.2f);
                    }
                    xxRun(defRoleDataVO);
                    fsRun(defRoleDataVO);
                }
                else if (defRoleDataVO.hurtNum < 0)
                {
                    roleVO.roleFightVO.showHp -= defRoleDataVO.sjHurtNum;
                    if (roleVO.roleFightVO.showHp > roleVO.roleFightVO.hp)
                    {
                        roleVO.roleFightVO.showHp = roleVO.roleFightVO.hp;
                    }
                    PiaoNumVO piaoNumVO = new PiaoNumVO(gameObject, -defRoleDataVO.hurtNum, 3);
                    piaoNumVOList.Add(piaoNumVO);
                    DoInvoke(waitFJHurtOverHandler, 1f);
                }
                else
                {
                    piaoWord(1);
                    DoInvoke(waitFJHurtOverHandler, 0.2f);
                }
                if (defRoleDataVO.addHpNum > 0)
                {
                    roleVO.roleFightVO.showHp += defRoleDataVO.addHpNum;
                    if (roleVO.roleFightVO.showHp > roleVO.roleFightVO.hp)
                    {
                        roleVO.roleFightVO.showHp = roleVO.roleFightVO.hp;
                    }
                    PiaoNumVO piaoNumVO = new PiaoNumVO(gameObject, defRoleDataVO.addHpNum, 3);//TYPE 0:伤害 / 1：暴伤 / 2：聚灵 / 3：恢复
                    piaoNumVOList.Add(piaoNumVO);
                }
                if (defRoleDataVO.figthEvent != null)
                {
                    dispatchEvent(defRoleDataVO.figthEvent.eventName, defRoleDataVO.figthEvent.eData);
                }
            }
        }
        /// <summary>
        /// As waitXTHurtOverHandler: only "8" goes back to the loop before the fj hurt step is
        /// reported finished.
        /// </summary>
        private void waitFJHurtOverHandler(object obj = null)
        {
            if (this.animation.AnimationName == "8")
            {
                this.animation.state.SetAnimation(0, "1", true);
            }
            dispatchEvent(GlobalEvent.FIGHT_FJ_HURT_OVER);
        }
        private void attLJRunHandler(GEvent evt)
        {
            AttRoleDataVO attRoleDataVO = (AttRoleDataVO)evt.data;
            // Shows the "lj" word (index 3) first, then picks one animation and plays it in place;
            // this path never walks.
            if (attRoleDataVO.roleVO == roleVO)
            {
                piaoWord(3);
                // Case order matters: a skill with isYD 1 plays "4" or "5" by hurtType, and no
                // skill with isYC 1 plays "6".
                if (attRoleDataVO.skillVO != null && attRoleDataVO.skillVO.isYD == 1)
                {
                    dispatchEvent(GlobalEvent.FIGHT_SKILL_NAME, new ShowSkillNameVO(attRoleDataVO.skillVO, roleVO));
                    TrackEntry trackEntry;
                    if (attRoleDataVO.skillVO.hurtType == 1 || attRoleDataVO.skillVO.hurtType == 2 || attRoleDataVO.skillVO.hurtType == 6)
                    {
                        trackEntry = animation.state.SetAnimation(0, "4", false);
                    }
                    else
                    {
                        trackEntry = animation.state.SetAnimation(0, "5", false);
                    }
                    trackEntry.Complete += attHandleComplete;
                    trackEntry.Event += attEventHandler;
                }
                else if (attRoleDataVO.skillVO == null && attRoleDataVO.roleVO.isYC == 1)
                {
                    TrackEntry trackEntry = animation.state.SetAnimation(0, "6", false);
                    trackEntry.Complete += attHandleComplete;
                    trackEntry.Event += attEventHandler;
                }
                else if (attRoleDataVO.skillVO != null)
                {
                    // A skill without isYD 1 plays "4" in place, where attRunHandler would walk
                    // first.
                    dispatchEvent(GlobalEvent.FIGHT_SKILL_NAME, new ShowSkillNameVO(attRoleDataVO.skillVO, roleVO));
                    TrackEntry trackEntry = animation.state.SetAnimation(0, "4", false);
                    trackEntry.Complete += attHandleComplete;
                    trackEntry.Event += attEventHandler;
                }
                else
                {
                    // What is left, no skill and not isYC, is a plain "2" in place.
                    TrackEntry trackEntry = animation.state.SetAnimation(0, "2", false);
                    trackEntry.Complete += attHandleComplete;
                    trackEntry.Event += attEventHandler;
                }
                // attEventHandler reads the attRoleDataVO field, which this handler does not
                // update; it keeps the value from the last attRunHandler.
                if (attRoleDataVO.isBJ)
                {
                    piaoWord(0);
                }
            }
        }
        private void xxRun(DefRoleDataVO defRoleDataVO)
        {
            // A positive xxNum heals the attacker. The event carries attRoleVO, so only the
            // attacker's view acts on it.
            if (defRoleDataVO.xxNum > 0)
            {
                XXDataVO xxDataVO = new XXDataVO();
                xxDataVO.addNum = defRoleDataVO.xxNum;
                xxDataVO.roleVO = defRoleDataVO.attRoleVO;
                dispatchEvent(GlobalEvent.FIGHT_XX_RUN, xxDataVO);
            }
        }
        private void xxAddHPRun(GEvent evt)
        {
            XXDataVO xxDataVO = (XXDataVO)evt.data;
            if (xxDataVO.roleVO == roleVO)
            {
                // The attacker's displayed HP rises by addNum up to hp, and the full addNum is
                // queued for display.
                roleVO.roleFightVO.showHp += xxDataVO.addNum;
                if (roleVO.roleFightVO.showHp > roleVO.roleFightVO.hp)
                {
                    roleVO.roleFightVO.showHp = roleVO.roleFightVO.hp;
                }
                PiaoNumVO piaoNumVO = new PiaoNumVO(gameObject, xxDataVO.addNum, 3);//TYPE 0:伤害 / 1：暴伤 / 2：聚灵 / 3：恢复
                piaoNumVOList.Add(piaoNumVO);
            }
        }
        private void xlRun(DefRoleDataVO defRoleDataVO)
        {
            // xlNum is compared as a float, and only a positive amount is sent to the attacker.
            if (defRoleDataVO.xlNum > 0f)
            {
                XLDataVO xxDataVO = new XLDataVO();
                xxDataVO.addNum = defRoleDataVO.xlNum;
                xxDataVO.roleVO = defRoleDataVO.attRoleVO;
                dispatchEvent(GlobalEvent.FIGHT_XL_RUN, xxDataVO);
            }
        }
        private void xlAddJLTRun(GEvent evt)
        {
            XLDataVO xxDataVO = (XLDataVO)evt.data;
            if (xxDataVO.roleVO == roleVO)
            {
                // Raises showCDTime, then keeps it between 0 and allCDTime.
                roleVO.roleFightVO.showCDTime += xxDataVO.addNum;
                if (roleVO.roleFightVO.showCDTime > roleVO.roleFightVO.allCDTime)
                {
                    roleVO.roleFightVO.showCDTime = roleVO.roleFightVO.allCDTime;
                }
                if (roleVO.roleFightVO.showCDTime < 0)
                {
                    roleVO.roleFightVO.showCDTime = 0;
                }
                // Percent of allCDTime, truncated, with a floor of 1. With allCDTime 1000, addNum
                // 150 gives 15 and addNum 5 gives 0.5, which is lifted to 1.
                int addP = (int)(xxDataVO.addNum / (float)roleVO.roleFightVO.allCDTime * 100);
                if (addP < 1)
                {
                    addP = 1;
                }
                PiaoNumVO piaoNumVO = new PiaoNumVO(gameObject, addP, 2);//TYPE 0:伤害 / 1：暴伤 / 2：聚灵 / 3：恢复
                piaoNumVOList.Add(piaoNumVO);
            }
        }
        private void fsRun(DefRoleDataVO defRoleDataVO)
        {
            // fsNum and ftNum are each sent as their own FIGHT_FS_RUN aimed at the attacker; a
            // zero amount sends nothing.
            if (defRoleDataVO.fsNum != 0)
            {
                FSDataVO fsDataVO = new FSDataVO();
                fsDataVO.hurtNum = defRoleDataVO.fsNum;
                fsDataVO.sjHurtNum = defRoleDataVO.sjFSNum;
                fsDataVO.roleVO = defRoleDataVO.attRoleVO;
                dispatchEvent(GlobalEvent.FIGHT_FS_RUN, fsDataVO);
            }
            if (defRoleDataVO.ftNum != 0)
            {
                FSDataVO fsDataVO = new FSDataVO();
                fsDataVO.hurtNum = defRoleDataVO.ftNum;
                fsDataVO.sjHurtNum = defRoleDataVO.sjFTNum;
                fsDataVO.roleVO = defRoleDataVO.attRoleVO;
                dispatchEvent(GlobalEvent.FIGHT_FS_RUN, fsDataVO);
            }
        }
        private void fsHurtRun(GEvent evt)
        {
            FSDataVO fsDataVO = (FSDataVO)evt.data;
            // An attacker already at 0 or below takes no FS damage and queues no number.
            if (fsDataVO.roleVO == roleVO && roleVO.roleFightVO.showHp > 0)
            {
                subHP(fsDataVO.hurtNum, fsDataVO.sjHurtNum, 0);
            }
        }

        private void jsRun(DefRoleDataVO defRoleDataVO)
        {
            // Every JSDataVO in the list is sent unchanged; each target view checks whether the VO
            // names it.
            int num = defRoleDataVO.jsDataVOList.Count;
            if (num > 0)
            {
                for (int i = 0; i < num; i++)
                {
                    dispatchEvent(GlobalEvent.FIGHT_JS_RUN, defRoleDataVO.jsDataVOList[i]);
                }
            }

        }
        private void jsHurtRun(GEvent evt)
        {
            JSDataVO jsDataVO = (JSDataVO)evt.data;
            if (jsDataVO.roleVO == roleVO)
            {
                // Marks each debuf visible, then asks once for the debuf display for this role.
                int num = jsDataVO.debufList.Count;
                if (num > 0)
                {
                    for (int i = 0; i < num; i++)
                    {
                        jsDataVO.debufList[i].isShow = true;
                    }
                    dispatchEvent(GlobalEvent.FIGHT_CREAT_DEBUF, roleVO);
                }
                // The damage is applied even when the debuf list is empty.
                subHP(jsDataVO.hurtNum, jsDataVO.sjHurtNum, 0);
            }
        }
        //伤害扣除函数
        private void subHP(int showSubHP, int sjSubHP, int type)
        {
            // Defense passives and one-shot labels are shown on every HP loss, including FS, JS
            // and debuf damage.
            playGTEff(roleVO.roleFightVO.iGTFight.getDefbdjnList());
            playTFName();
            playFBName();
            PiaoNumVO piaoNumVO;
            // A negative real amount is a heal: subtracting it raises showHp up to hp, and the
            // number is queued as recovery.
            if (sjSubHP < 0)
            {
                roleVO.roleFightVO.showHp -= sjSubHP;
                if (roleVO.roleFightVO.showHp > roleVO.roleFightVO.hp)
                {
                    roleVO.roleFightVO.showHp = roleVO.roleFightVO.hp;
                }
                piaoNumVO = new PiaoNumVO(gameObject, -sjSubHP, 3);
            }
            else
            {
                // Damage can take showHp to zero or below; the three branches below decide where
                // it stops.
                roleVO.roleFightVO.showHp -= sjSubHP;
                if (roleVO.roleFightVO.showHp <= 0)
                {
                    // The one-shot isRelifeShow sets showHp to 8% of hp scaled by getFTAddData,
                    // rounded. For example, hp 10000 and a factor of 1 give 800.5, stored as 800.
                    if (roleVO.roleFightVO.isRelifeShow)
                    {
                        roleVO.roleFightVO.showHp = (int)(roleVO.roleFightVO.hp * 0.08f * roleVO.getFTAddData() + 0.5f);
                        roleVO.roleFightVO.isRelifeShow = false;
                    }else if (roleVO.roleFightVO.notdeath)
                    {
                        // notdeath keeps the fighter at 1 HP instead of 0.
                        roleVO.roleFightVO.showHp = 1;
                    }
                    else
                    {
                        // Otherwise showHp is held at exactly 0, which the deathAddHp check below
                        // and death in gameUpdate rely on.
                        roleVO.roleFightVO.showHp = 0;
                        if(roleVO.roleFightVO.subHpDataVO != null)
                        {
                            // This view also listens for FIGHT_DEBUF_SUBHP. If subHpDataVO names
                            // this role, debufSubHpHandler calls subHP again for it.
                            dispatchEvent(GlobalEvent.FIGHT_DEBUF_SUBHP, roleVO.roleFightVO.subHpDataVO);
                        }
                    }
                }
                // The displayed number is showSubHP and can differ from the real amount; type 0 or
                // 1 picks the plain or crit number prefab.
                piaoNumVO = new PiaoNumVO(gameObject, -showSubHP, type);
            }
            piaoNumVOList.Add(piaoNumVO);
            // A display amount that differs from the real amount triggers FIGHT_REMOVE_BUF for
            // this role.
            if(showSubHP != sjSubHP)
            {
                dispatchEvent(GlobalEvent.FIGHT_REMOVE_BUF, roleVO);
            }
            // Only an exact 0 is revived by deathAddHp. The amount is capped at hp, and clearing
            // it afterwards makes this happen once.
            if(roleVO.roleFightVO.showHp == 0 && roleVO.roleFightVO.deathAddHp > 0)
            {
                roleVO.roleFightVO.showHp += roleVO.roleFightVO.deathAddHp;
                if (roleVO.roleFightVO.showHp > roleVO.roleFightVO.hp)
                {
                    roleVO.roleFightVO.showHp = roleVO.roleFightVO.hp;
                }
                PiaoNumVO piaoNumVO1 = new PiaoNumVO(gameObject, roleVO.roleFightVO.deathAddHp, 3);//TYPE 0:伤害 / 1：暴伤 / 2：聚灵 / 3：恢复
                piaoNumVOList.Add(piaoNumVO1);
                roleVO.roleFightVO.deathAddHp = 0;
            }
        }

        private void setPos()
        {
            // Slot position and facing come only from POS: POS below 4 faces y = 180, and the rest
            // face 0.
            this.transform.localPosition = configModel.RolesPos[roleVO.roleFightVO.POS];
            if (roleVO.roleFightVO.POS < 4)
            {
                this.transform.eulerAngles = new Vector3(0, 180, 0);

            }
            else
            {
                this.transform.eulerAngles = new Vector3(0, 0, 0);
            }
        }
        //创建血条
        private void creatHead()
        {
            // The head is created under the parent, with this GameObject as data for it to follow.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/fighting/Roletitle", transform.parent, NewFightingHeadView.NAME, gameObject, true));
        }

        private void setSortingOrder()
        {
            // Lower y gives a higher order. The cast applies to y before the integer division, so
            // y 230.7 gives 50 - 230 / 40 = 45, and y -50 gives 50 - (-1) = 51.
            gameObject.GetComponent<MeshRenderer>().sortingOrder = 50 - (int)transform.localPosition.y / 40;
        }

        private void playEffect()
        {

        }

        private void piaozi()
        {
            // Decrements every frame; when it is at or below 0 and a number is queued, one number
            // is shown and the timer restarts at 0.35.
            piaoziTime -= Time.deltaTime;
            if (piaoziTime <= 0 && piaoNumVOList.Count > 0)
            {
                // Three numbers queued in one frame appear at about 0, 0.35 and 0.7 s.
                piaoziTime = 0.35f;
                PiaoNumVO piaoNumVO = piaoNumVOList[0];
                switch (piaoNumVO.type)
                {
                    case 0:
                        piaoSubHP(piaoNumVO);
                        break;
                    case 1:
                        piaoBJSubHP(piaoNumVO);
                        break;
                    case 2:
                        piaoAddJLT(piaoNumVO);
                        break;
                    case 3:
                        piaoAddHP(piaoNumVO);
                        break;

                }
                // The head of the queue is removed even when its type matched no case, so an
                // unknown type is dropped.
                piaoNumVOList.RemoveAt(0);
            }
        }

        private void piaoSubHP(PiaoNumVO piaoNumVO)
        {
            // All four number prefabs are created under the parent with the PiaoNumVO as data, so
            // they stay put as the fighter moves.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fightingnew/piaozi/subHp", transform.parent, NewFightingPiaoNumView.NAME, piaoNumVO, true));
        }
        private void piaoBJSubHP(PiaoNumVO piaoNumVO)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fightingnew/piaozi/bjSubHp", transform.parent, NewFightingPiaoNumView.NAME, piaoNumVO, true));
        }
        private void piaoAddJLT(PiaoNumVO piaoNumVO)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fightingnew/piaozi/juling", transform.parent, NewFightingPiaoNumView.NAME, piaoNumVO, true));
        }
        private void piaoAddHP(PiaoNumVO piaoNumVO)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fightingnew/piaozi/addHp", transform.parent, NewFightingPiaoNumView.NAME, piaoNumVO, true));
        }
        private void piaoWord(int type)
        {
            if(this != null && transform != null)
            {
                // type indexes typeNameArr; only 0 to 7 are valid. The word is created under this
                // transform, so it follows the fighter.
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fightingnew/typeobj/" + typeNameArr[type], transform, NewFightingTypeObjView.NAME, null, true));
            }
        }

        private void piaoGT()
        {

        }

        private void piaoGF()
        {

        }

        private bool isYD()
        {
            return false;
        }

        private void hurtSkill()
        {

        }

        private void fzSkill()
        {

        }
        private void death()
        {
            // Once dead, the skeleton alpha drops by 0.05 per frame, taking 20 frames from 1 to 0,
            // with a floor of exactly 0.
            if (isDeath)
            {
                if (gameObject.GetComponent<SkeletonRenderer>().Skeleton.A > 0)
                {
                    gameObject.GetComponent<SkeletonRenderer>().Skeleton.A -= 0.05f;
                    if (gameObject.GetComponent<SkeletonRenderer>().Skeleton.A <= 0)
                    {
                        gameObject.GetComponent<SkeletonRenderer>().Skeleton.A = 0f;
                    }
                }
            }
            else
            {
                // death only acts on showHp at 0 or below, and checks nowHp before marking the
                // fighter dead.
                if (roleVO.roleFightVO.showHp <= 0)
                {
                    // Displayed HP at 0 while nowHp is still positive is treated as a mismatch:
                    // showHp is reset from nowHp, alpha is restored and an error is logged.
                    if(roleVO.roleFightVO.nowHp > 0)
                    {
                        roleVO.roleFightVO.showHp = roleVO.roleFightVO.nowHp;
                        gameObject.GetComponent<SkeletonAnimation>().Skeleton.A = 1;
                        Debug.LogError("数据错误:" + roleVO.roleFightVO.nowHp);
                        return;
                    }
                    // Hides yz at once, while the skeleton fades over the following frames.
                    yz.GetComponent<SkeletonAnimation>().Skeleton.A = 0;
                    isDeath = true;
                }
            }
        }
        //=============================================
        private string[] typeNameArr = new string[] { "bj", "sb", "xtgj", "lj", "fj", "jiangling", "juling", "qs" };

        /// <summary>
        /// -1 means idle; move and xtMove act only when it is 0 or above.
        /// </summary>
        private float foot = -1;
        /// <summary>
        /// Same idle marker for the walks driven by xtMove.
        /// </summary>
        private float xtFoot = -1;

        /// <summary>
        /// Runs every frame in a fixed order: sorting, both walks, the number queue, then death. A
        /// death found this frame is therefore seen by move only on the next frame.
        /// </summary>
        protected override void gameUpdate()
        {
            // Sorting is updated first, so the order follows the position from the last frame's
            // walk step.
            setSortingOrder();
            move();
            xtMove();
            piaozi();
            death();
        }
    }
}
