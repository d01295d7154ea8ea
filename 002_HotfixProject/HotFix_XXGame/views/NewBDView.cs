/*
 * Shows a Spine effect tied to one bdjn record and controls its visibility through the skeleton
 * alpha. Records with showNum above 1 start hidden. A FIGHT_PALY_GT_BDJN_EFF event carrying the
 * same record makes the effect visible and plays animation "1" once, and completion hides it
 * again. For showNum 1 records, gameUpdate sets alpha every frame from the role's hp and fygt
 * flag. It then forces alpha to 0 whenever the parent's NewFightingPlayerView lacks a living role.
 */
using System;
using HotFix_XXGame.models;
using ILRuntimeMVCS;
using UnityEngine;
using Spine;
using Spine.Unity;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.views
{
    public class NewBDView : MVCSView, IPool
    {
        public static string NAME = "NewBDView";
        bdjn _bdjn;
        SkeletonAnimation animation;
        public override void addComponent(UnityEngine.GameObject obj)
        {
            obj.AddComponent<NewBDView>();
        }

        public override void init() {
             // data must be a bdjn, or the cast throws InvalidCastException.
             _bdjn = (bdjn)data;
            // Stores this effect's object on the record, so code holding the record can reach it.
            _bdjn.obj = gameObject;
            transform.localPosition = new Vector3(0, 0, 0);
            this.GetComponent<MeshRenderer>().sortingOrder = 100;
            animation = GetComponent<SkeletonAnimation>();
            // showNum above 1 stays invisible until its event plays it; showNum 1 visibility is
            // left to gameUpdate.
            if (_bdjn.showNum > 1)
            {
                animation.Skeleton.A = 0;
            }
        }

        public override void OnRegister() {
            // This subscription is paired with the removal in OnRemove, so the handler stops once
            // the view is removed.
            addEventListener(GlobalEvent.FIGHT_PALY_GT_BDJN_EFF, playEffHandler);
        }

        public override void OnRemove() {
            removeEventListener(GlobalEvent.FIGHT_PALY_GT_BDJN_EFF, playEffHandler);
        }

        private void playEffHandler(GEvent evt)
        {
            // Only the effect whose record equals the event's record plays; other views ignore the
            // event.
            if (((bdjn)evt.data) == _bdjn)
            {
                GetComponent<SkeletonAnimation>().Skeleton.A = 1;
                animation.state.SetAnimation(0, "1", false).Complete += overHandleComplete;
            }
        }
      
        private void overHandleComplete(Spine.TrackEntry trackEntry)
        {
            animation.state.ClearTrack(0);
            GetComponent<SkeletonAnimation>().Skeleton.A = 0;
        }

    
        protected override void gameUpdate()
        {  
            // For showNum 1, a role whose shown hp is at or below 0 hides the effect; otherwise
            // fygt decides, with true hiding it and false showing it.
            if (_bdjn.roleVO.roleFightVO.showHp <= 0 && _bdjn.showNum == 1)
            {
                GetComponent<SkeletonAnimation>().Skeleton.A = 0;
            }
            else if (_bdjn.showNum == 1)
            {
                if (_bdjn.roleVO != null && _bdjn.roleVO.roleFightVO != null && _bdjn.roleVO.roleFightVO.fygt)
                {
                    GetComponent<SkeletonAnimation>().Skeleton.A = 0;
                }
                else
                {
                    GetComponent<SkeletonAnimation>().Skeleton.A = 1;
                }
            }

            //木有父类   不显示
            if (transform.parent == null || transform.parent.GetComponent<NewFightingPlayerView>().roleVO == null ||
                transform.parent.GetComponent<NewFightingPlayerView>().roleVO.roleFightVO == null ||
                transform.parent.GetComponent<NewFightingPlayerView>().roleVO.roleFightVO.nowHp <= 0)
            {
                // This check runs after the showNum branches, so it overrides their alpha in the
                // same frame. It can also hide a showNum above 1 effect while it is playing.
                animation.Skeleton.A = 0; 
            }
        }

       


        public void removeComponent()
        {
            UnityEngine.Object.Destroy(this);
        }
        /// <summary>
        /// Drops any running playback on track 0 and leaves alpha unchanged.
        /// </summary>
        public void clear()
        {
            animation.state.ClearTrack(0);

        }

    }
}
