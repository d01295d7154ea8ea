/*
 * Shows a talent name sprite over a Spine animation, then fades the sprite and pools the view.
 * init takes a RoleVO as data and resets transform, alpha and sorting order. It then starts the
 * non-looping "animation" clip on track 0 and hooks its Complete event. The handler only sets
 * isRemove, and gameUpdate does the fade and the release on later frames.
 */
using Spine;
using Spine.Unity;
using ILRuntimeMVCS;
using System;
using UnityEngine;
using AnimationState = Spine.AnimationState;

namespace HotFix_XXGame.views
{
	internal class NewTFNameView : MVCSView, ILRuntimeMVCS.IPool
	{
		public static string NAME = "NewTFNameView";
		private float showTime = 1f;
		private SkeletonAnimation animation;
		/// <summary>
		/// Set by the completion handler. gameUpdate fades and releases the view only while this is
		/// true.
		/// </summary>
		private bool isRemove = false;
		public override void addComponent(GameObject obj)
		{
			obj.AddComponent<NewTFNameView>();
		}
		public override void init()
		{
			var vo = ((models.vo.RoleVO)data);
			_ = (models.ConfigModel)getModel(models.ConfigModel.NAME);
			transform.localPosition = new Vector3(0, 8, 0);
            transform.localScale = new Vector3(1, 1, 1);
			// The sprite name comes from tfid, e.g. tfid 3 gives tianfu_3.
			objDic["obj_name"].GetComponent<UISprite>().spriteName = "tianfu_" + vo.tfid;
			objDic["obj_nameTxt"].GetComponent<UILabel>().text = "";
			showTime = 1;
			// Alpha and sorting order are reset here because a pooled instance may keep values
			// from its last use.
			GetComponent<SkeletonAnimation>().Skeleton.A = 1;
			objDic["obj_name"].GetComponent<UISprite>().alpha = 1;
			GetComponent<MeshRenderer>().sortingOrder = 110;
            animation = GetComponent<SkeletonAnimation>();
            Spine.TrackEntry trackEntry = animation.state.SetAnimation(0, "animation", false);
            trackEntry.Complete += new AnimationState.TrackEntryDelegate(sfOverHandleComplete);
        }
        private void sfOverHandleComplete(TrackEntry trackEntry)
        {
            isRemove = true;
        }
        public override void OnRegister()
        {

        }

        public override void OnRemove()
        {

        }

        protected override void gameUpdate()
        {
            if (isRemove)
            {
                // The fade is per frame, not per second: 0.1 each frame, so from 1 it reaches 0
                // after about ten frames whatever the frame rate.
                objDic["obj_name"].GetComponent<UISprite>().alpha -= 0.1f;
                if (objDic["obj_name"].GetComponent<UISprite>().alpha <= 0)
                {
                    // init never resets isRemove, so it must be cleared here, along with the
                    // track, or a reused instance would start fading at once.
                    isRemove = false;
                    animation.state.ClearTrack(0);
                    if (this != null)
                    {

                        Destroy_pool(this);
                    }
                }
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
