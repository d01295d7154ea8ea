/*
 * Plays a one-shot Spine animation for a skill and returns itself to the pool when it completes.
 * init reads the skill from data and dispatches PLAY_MXC with a sound path built from its Key. It
 * then zeroes local position and rotation, sets sorting order 100, and starts animation "1" on
 * track 0 without looping.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using System;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class SkillSFView : MVCSView, IPool
    {
        public static string NAME = "SkillSFView";

        private Spine.Unity.SkeletonAnimation animation;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<SkillSFView>();
        }

        public override void init()
        {
            var vo = data as skill;
            dispatchEvent(GlobalEvent.PLAY_MXC, "sounds/obj/so_sf_" + vo.Key);
            transform.localPosition = new Vector3(0, 0, 0);
            transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            this.GetComponent<MeshRenderer>().sortingOrder = 100;
            animation = this.GetComponent<Spine.Unity.SkeletonAnimation>();
            animation.state.SetAnimation(0, "1", false).Complete += sfOverHandleComplete;
        }

        private void sfOverHandleComplete(Spine.TrackEntry trackEntry)
        {
            animation.state.ClearTrack(0);
            // Uses Unity's overloaded null check, so pooling is skipped if this component was
            // already destroyed.
            if (this != null)
            {
                Destroy_pool(this);
            }
        }

        public void removeComponent()
        {
            UnityEngine.Object.Destroy(this);
        }

        public void clear()
        {
            
        }
    }
}
