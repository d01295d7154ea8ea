/*
 * Plays a one-shot Spine effect at a touched screen point and returns the object to the pool when
 * the effect ends. init converts the screen position from the Vector3Util data with the current
 * UICamera, then starts animation 1 on track 0 without looping.
 */
using UnityEngine;
using ILRuntimeMVCS;
using HotFix_XXGame.models.vo;
using global::unitls;
using HotFix_XXGame.models;
using Spine.Unity;									// if we're using Spine
using Spine;
using HotFix_XXGame.globals;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.views
{
    class DianjiClipview : MVCSView, IPool
    {
        public static string NAME = "DianjiClipview";

        private SkeletonAnimation animation;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<DianjiClipview>();
        }

        public override void init()
        {
            Vector3Util vu = ((Vector3Util)data);
            Vector3 pos = vu.vector3;
            transform.position = UICamera.currentCamera.ScreenToWorldPoint(pos);
            transform.localScale = new Vector3(100, 100, 1);
            GetComponent<MeshRenderer>().sortingOrder = 5000;
            animation = GetComponent<SkeletonAnimation>();
            // The Complete handler clears the track and calls Destroy_pool, so each init plays the
            // animation once and then hands the object back.
            animation.state.SetAnimation(0, "1", false).Complete += removeComponent;
        }

        public void removeComponent(TrackEntry trackEntry)
        {
            animation.state.ClearTrack(0);
            Destroy_pool(this);
        }
        public override void OnRegister()
        {
        }

        public override void OnRemove()
        {
        }

        public void removeComponent()
        {
            Destroy(this);
        }

        public void clear()
        {
        }
    }
}
