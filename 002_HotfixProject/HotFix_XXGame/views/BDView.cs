/*
 * Drives one Spine effect object in a fight scene from the Sjshow it receives as data. init places
 * it, sets its sorting order, and either shows looping animation "1" right away (bhid 1) or hides
 * it. OnRegister subscribes handlers to global fight events. Each handler reacts only when the
 * event's bdjn is the same object as this view's, and mostly only when _bdjn.isRun is set and this
 * view's bhid matches a set number (2, 4, 5, 6 or 7). The handlers chain by re-dispatching events
 * after DoInvoke delays, so one BDJN event can lead to a flight handled frame by frame in
 * gameUpdate and then a BDSJ hit display. Visibility is switched with Skeleton.A (0 hidden, 1
 * shown) rather than by disabling the object.
 */
using UnityEngine;
using HotFix_XXGame.models;
using ILRuntimeMVCS;
using HotFix_XXGame.models.vo;
using Spine.Unity;
using Spine;
using HotFix_XXGame.globals;
using HotFix_XXGame.services;
namespace HotFix_XXGame.views
{
    public class BDView : MVCSView
    {
        public new static string NAME = "BDView";
        /// <summary>
        /// Taken from the Sjshow in init; every handler compares the incoming bdjn with this by
        /// reference, so views built from other bdjn instances ignore the event.
        /// </summary>
        private bdjn _bdjn;
        private int _bdid;
        /// <summary>
        /// The parent as it was at the end of init. Handlers reattach to it before each move,
        /// because the object is later moved up to the grandparent.
        /// </summary>
        private Transform GetTransform;
        private SkeletonAnimation animation;
        private ConfigModel getConfigModel;
        private Sjshow sjshow;
        /// <summary>
        /// Holds the fly event's data so it can be re-dispatched as BDSJ when the flight ends.
        /// </summary>
        private Sjshow _msishow;
        private FightingService fightingService;



        /// <summary>
        /// Flight state used by fly(): mun counts frames from 0 to 10, and oldpos is only used to
        /// size each step.
        /// </summary>
        private bool startshowfly = false;
        private Vector3 target;
        private Vector3 oldpos;
        private int mun = 0;
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<BDView>();
        }

        public override void init()
        {
            sjshow = (Sjshow)data;
            _bdjn = sjshow.bdjn;
            _bdid = sjshow.bhid;
            getConfigModel = (ConfigModel)getModel(ConfigModel.NAME);

            fightingService = (FightingService)getService(FightingService.NAME);
            // Starts at the parent's origin; QSPos is indexed by inder, so an inder above 1 must
            // be a valid index there.
            this.transform.localPosition = new Vector3(0f, 0f, 0f);
            if (sjshow.inder > 1)
            {
                this.transform.localPosition = getConfigModel.QSPos[sjshow.inder];
            }
            if (sjshow.order >= 2)
            {
                // The cast binds before the division, so this is integer division truncated toward
                // zero. A parent y of 200 gives 20 - 5 - 1 = 14, or 25 with the +10 branch; a y of
                // -130 gives 20 + 3 - 1 = 22. gameUpdate overwrites this each frame once the
                // parent has a MeshRenderer.
                this.GetComponent<MeshRenderer>().sortingOrder = 20 - (int)transform.parent.localPosition.y / 40 - 1;
                if (sjshow.inder > 4)
                {
                    this.GetComponent<MeshRenderer>().sortingOrder = 20 - (int)transform.parent.localPosition.y / 40 + 10;
                }
            }
            else
            {
                this.GetComponent<MeshRenderer>().sortingOrder = 20 - (int)transform.parent.localPosition.y / 40 + 10;
            }
            animation = GetComponent<SkeletonAnimation>();
            // Stays hidden until the bhid check below decides whether to show it.
            animation.Skeleton.A = 0;
            if (_bdid == 1)
            {

                // For keys 68, 69, 71 and 72, a BDCLOSE carrying this role's ID and the same bdjn
                // goes out first. Every listening view sharing this bdjn with isRun set then hides
                // and regains alpha after a delay of 2.
                if (_bdjn.Key == 69 || _bdjn.Key == 68)
                {

                    Sjshow tttt = new Sjshow();

                    tttt.ID = _bdjn.roleVO.fightTempDataVO.ID;
                    tttt.bdjn = sjshow.bdjn;

                    dispatchEvent(GlobalEvent.FIGHT_SHOW_BDCLOSE, tttt);

             
                }

                if (_bdjn.Key == 71 || _bdjn.Key == 72)
                {
                    Sjshow tttt = new Sjshow();

                    tttt.ID = _bdjn.roleVO.fightTempDataVO.ID;
                    tttt.bdjn = sjshow.bdjn;

                    dispatchEvent(GlobalEvent.FIGHT_SHOW_BDCLOSE, tttt);

                }

                // All bhid 1 views end up shown and looping, whatever the key.
                animation.Skeleton.A = 1;
                animation.state.SetAnimation(0, "1", true);


            }
            else
            {
                // Any other bhid clears track 0 and stays hidden until one of the event handlers
                // shows it.
                animation.AnimationState.SetEmptyAnimation(0, 0);
                animation.Skeleton.A = 0;
            }
         
            GetTransform = this.transform.parent;
        }

        public override void OnRegister()
        {
            // Each subscription here must have a matching removal in OnRemove, or the handler
            // stays attached after the view is removed.
            addEventListener(GlobalEvent.FIGHT_SHOW__BDFLY, showfly);
            addEventListener(GlobalEvent.FIGHT_SHOW_BDYDD, showwd);
            addEventListener(GlobalEvent.FIGHT_SHOW_BDSJ, showmz);
         
            addEventListener(GlobalEvent.FIGHT_SHOW_BDJN, showBDJNHandler);

            addEventListener(GlobalEvent.FIGHT_SHOW_BDCLOSE, closeslf);
            addEventListener(GlobalEvent.FIGHT_SHOW_BDSFTOSF, showSeven);

        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.FIGHT_SHOW__BDFLY, showfly);
            removeEventListener(GlobalEvent.FIGHT_SHOW_BDYDD, showwd);
            removeEventListener(GlobalEvent.FIGHT_SHOW_BDSJ, showmz);
          
            removeEventListener(GlobalEvent.FIGHT_SHOW_BDJN, showBDJNHandler);

            removeEventListener(GlobalEvent.FIGHT_SHOW_BDCLOSE, closeslf);
            removeEventListener(GlobalEvent.FIGHT_SHOW_BDSFTOSF, showSeven);

          

        }
        /// <summary>
        /// DoInvoke callback that turns the delayed payload back into a BDSFTOSF event, so
        /// showSeven runs on every view sharing the bdjn.
        /// </summary>
        private void showSevenHandler(object evt)
        {
            Sjshow _sjshow = (Sjshow)evt;
            dispatchEvent(GlobalEvent.FIGHT_SHOW_BDSFTOSF, _sjshow);
        }

        private void showSeven(GEvent evt)
        {
            Sjshow _sjshow = (Sjshow)evt.data;
            if (_sjshow.bdjn == _bdjn)
            {
                // Only the bhid 7 view acts, and only for an event whose inder is at least its
                // own. It plays "1" once and hides again after a delay of 2.
                if (_bdjn.isRun && sjshow.bhid == 7 && _sjshow.inder >= sjshow.inder)
                {
                    animation.Skeleton.A = 1;
                    animation.state.SetAnimation(0, "1", false);
                    this.DoInvoke(timecloseslf, 2);

                }
            }
        }

        /// <summary>
        /// Main entry for a skill with this bdjn. The bhid 2 view may close the group (order 3),
        /// play once, and then schedule the next stage: BDSFTOSF after 1 when showseven &gt; 0,
        /// then BDFLY after 1 when showfour &gt; 0, otherwise BDYDD after 0.2 when showfive &gt; 0.
        /// </summary>
        private void showBDJNHandler(GEvent evt)
        {
            Sjshow evtdata = (Sjshow)evt.data;

          
            if (evtdata.bdjn == _bdjn)
            {
                if (_bdjn.isRun)
                {
                    if (sjshow.bhid == 2)
                    {
                      

                        if (sjshow.order == 3)
                        {
                            //封闭
                            dispatchEvent(GlobalEvent.FIGHT_SHOW_BDCLOSE, evtdata);
                        
                        
                        }
                        if (sjshow.bdjn.showtow > 0)
                        {

                            // The inder test only gates this view's own playback and the BDSFTOSF
                            // step; the fly or BDYDD scheduling below still runs when it fails.
                            if (evtdata.inder >= sjshow.inder)
                            {
                                animation.Skeleton.A = 1;
                                animation.state.SetAnimation(0, "1", false);



                                this.DoInvoke(timecloseslf, 2);

                                if (_bdjn.showseven > 0)
                                {
                                    this.DoInvoke(showSevenHandler,1, evtdata);
                                }
                            
                        }
                    
                            if (_bdjn.showfour > 0)
                            {
                                this.DoInvoke(showflyHandler,1,evtdata);
                            }
                            else
                            {
                                if (_bdjn.showfive > 0)
                                {
                                    this.DoInvoke(showwddHandler, 0.2f, evtdata);
                                }
                            }

                           
                        }

                    }

                  

                    // Runs for every bhid. With no showtow stage and showsix > 0, BDSJ is sent at
                    // once, and only the bhid 6 view reacts to it.
                    if(sjshow.bdjn.showtow == 0 && _bdjn.showsix > 0)
                    {
                        dispatchEvent(GlobalEvent.FIGHT_SHOW_BDSJ, evtdata);
                    }



                    int showFour = sjshow.bdjn.showthree;
                    //闪现
                    if (evtdata.bdjn.roleVO.fightTempDataVO.ID < 4)
                    {
                        this.transform.eulerAngles = new Vector3(0, 180, 0);
                    }

                }
            }

        }

        private void showflyHandler(object evt)
        {
            Sjshow _sjshow = (Sjshow)evt;
            dispatchEvent(GlobalEvent.FIGHT_SHOW__BDFLY, _sjshow);

        }
        /// <summary>
        /// 技能飞行中
        /// </summary>
        /// <param name="evt"></param>
        public void showfly(GEvent evt)
        {
            Sjshow _sjshow = (Sjshow)evt.data;

       
            if (_sjshow.bdjn == _bdjn)
            {
                if (_bdjn.isRun && sjshow.bhid == 4)
                {

                    if (_sjshow.devoID > -1)
                    {
                        _msishow = _sjshow;
                        if (_sjshow.bdjn.roleVO.fightTempDataVO.ID < 4)
                        {
                            this.transform.eulerAngles = new Vector3(0, 180, 0);
                        }


                        Vector3 targetPos = getConfigModel.RolesPos[_sjshow.devoID];
                        oldpos = getConfigModel.RolesPos[_bdjn.roleVO.fightTempDataVO.ID];
                        // Unity keeps the world position when parent is assigned. Zeroing under
                        // the original parent and then moving to the grandparent leaves the object
                        // at the original parent's spot, now in grandparent space.
                        this.transform.parent = GetTransform;
                        this.transform.localPosition = Vector3.zero;
                        this.transform.parent = this.transform.parent.parent;

                        // The flight ends 100 units below the target role's configured position.
                        target = targetPos - new Vector3(0, 100, 0);
                        startshowfly = true;
                        animation.Skeleton.A = 1;
                        animation.state.SetAnimation(0, "1", true); ;

                    }
                }
            }

        }
        private void showwddHandler(object evt)
        {
            Sjshow _sjshow = (Sjshow)evt;
            dispatchEvent(GlobalEvent.FIGHT_SHOW_BDYDD, _sjshow);

        }
        /// <summary>
        /// 显示玩家技能
        /// </summary>
        /// <param name="evt"></param>
        public void showwd(GEvent evt)
        {
            Sjshow _sjshow = (Sjshow)evt.data;
  
         
            if (_sjshow.bdjn == _bdjn)
            {
                if (_bdjn.isRun && sjshow.bhid == 5)
                {

                    if (_sjshow.devoID > -1)
                    {
                        if (_sjshow.bdjn.roleVO.fightTempDataVO.ID < 4)
                        {
                            this.transform.eulerAngles = new Vector3(0, 180, 0);
                        }
                        else
                        {
                            this.transform.eulerAngles = new Vector3(0, 0, 0);
                        }
                        this.transform.parent = GetTransform;
                        this.transform.localPosition = Vector3.zero;
                        this.transform.parent = this.transform.parent.parent;

                        Vector3 UIpos = fightingService.pos[((int)_sjshow.devoID)].transform.localPosition;
                      



                        // Vector3.Angle is unsigned (0–180) from +x, so the sign is added below. A
                        // target at (+100, +100) relative gives 45, which becomes -45 because it
                        // is above. That adds z -45 on top of the 180° y turn for IDs below 4, or
                        // z 180 - (-45) = 225 for others.
                        float angle = Vector3.Angle(new Vector3(UIpos.x - this.transform.localPosition.x, 
                            UIpos.y - this.transform.localPosition.y, 0), new Vector3(1, 0, 0));

                        if (_sjshow.bdjn.roleVO.fightTempDataVO.ID < 4)
                        {
                            if (UIpos.y > this.transform.localPosition.y)
                            {
                                angle = -angle;



                            }
                            this.transform.eulerAngles += new Vector3(0, 0, angle);
                        }
                        else
                        {
                            if (UIpos.y > this.transform.localPosition.y)
                            {
                                angle = -angle;
                            }
                            this.transform.eulerAngles += new Vector3(0, 0, 180 - angle);
                        }

                        animation.Skeleton.A = 1;
                        animation.state.SetAnimation(0, "1", false);
                    }
                }
            }

        }

        /// <summary>
        /// For the bhid 6 view, shows animation "1" once at RolesPos[devoID]. It is reached
        /// directly from showBDJNHandler or from fly() at the end of a flight.
        /// </summary>
        public void showmz(GEvent evt)
        {
            Sjshow _sjshow = (Sjshow)evt.data;
            if (_sjshow.bdjn == _bdjn)
            {
                if (_bdjn.isRun)
                {
                    if (sjshow.bhid == 6) {
                        if (_sjshow.devoID > -1)
                        {
                            if (_sjshow.bdjn.roleVO.fightTempDataVO.ID < 4)
                            {
                                this.transform.eulerAngles = new Vector3(0, 180, 0);
                            }

                            Vector3 rolePos = getConfigModel.RolesPos[_sjshow.devoID];
                            this.transform.parent = GetTransform;
                            this.transform.localPosition = Vector3.zero;
                            this.transform.parent = this.transform.parent.parent;
                            this.transform.localPosition = rolePos;
                            animation.Skeleton.A = 1;
                            animation.state.SetAnimation(0, "1", false);
                        }
                    }
                }
            }
        }

        private void fly()
        {
            if (startshowfly)
            {
                // The step is a tenth of (target - oldpos). From oldpos (0,0) to target
                // (300,-100), each frame moves (30,-10). Because the start is the parent's
                // position rather than oldpos, the final snap below corrects any gap.
                this.transform.localPosition += (target - oldpos) / 10;

                mun++;
                if (mun >= 10)
                {
                    mun = 0;
                    this.transform.localPosition = target;
                    startshowfly = false;
                    animation.Skeleton.A = 0;
                    // Hides the flying effect and hands the saved payload to showmz, so the bhid 6
                    // view appears at the target.
                    dispatchEvent(GlobalEvent.FIGHT_SHOW_BDSJ, _msishow);
                }
            }
        }

        protected override void gameUpdate()
        {

             // Called before the early returns so a flight keeps advancing even when the parent
             // has no MeshRenderer.
             fly();
            if (this.transform.parent == null || !this.transform.parent.GetComponent<MeshRenderer>())
            {
                return;
            }
            if (sjshow == null)
            {
                return;
            }

      
            // Keeps the draw order relative to the parent: 5 below it for order 2 or above with
            // inder up to 4, and 1 above it otherwise.
            if (sjshow.order >= 2)
            {
                this.GetComponent<MeshRenderer>().sortingOrder = this.transform.parent.GetComponent<MeshRenderer>().sortingOrder - 5;
                if (sjshow.inder > 4)
                {
                    this.GetComponent<MeshRenderer>().sortingOrder = this.transform.parent.GetComponent<MeshRenderer>().sortingOrder + 1;
                }
            }
            else if (this.GetComponent<MeshRenderer>() && this.transform.parent.GetComponent<MeshRenderer>())
            {
                this.GetComponent<MeshRenderer>().sortingOrder = this.transform.parent.GetComponent<MeshRenderer>().sortingOrder + 1;
            }
            if (this.transform.parent != null)
            {
                // Hides this effect whenever the parent skeleton's alpha is 0. The parent is
                // assumed to carry a SkeletonAnimation.
                if (this.transform.parent.GetComponent<SkeletonAnimation>().Skeleton.A == 0)
                {
                    animation.Skeleton.A = 0;
                }
            }
        }


        /// <summary>
        /// Hides the effect by clearing track 0, then schedules Openslf after 2. Openslf only
        /// restores alpha and does not restart animation "1".
        /// </summary>
        private void closeslf(GEvent evt)
        {
            Sjshow _sjshow = (Sjshow)evt.data;
            if (_sjshow.bdjn == _bdjn)
            {
                if (_bdjn.isRun)
                {
                    animation.AnimationState.SetEmptyAnimation(0, 0);
                    animation.Skeleton.A = 0;
                    DoInvoke(Openslf, 2);
                }
            }
            int id = _sjshow.ID;
            int id2 = _bdjn.roleVO.fightTempDataVO.ID;


        }

        private void Openslf(object evt)
        {
            animation.Skeleton.A = 1;
        }
       
        /// <summary>
        /// Delayed hide used after one-shot playback in showSeven and showBDJNHandler.
        /// </summary>
        private void timecloseslf(object evt)
        { animation.AnimationState.SetEmptyAnimation(0, 0); animation.Skeleton.A = 0; }


    }
}
