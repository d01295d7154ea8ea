/*
 * Plays a one-shot Spine animation on a pooled object and returns the object to the pool when the
 * animation ends. init resets position and scale, starts animation "1" on track 0 without looping
 * and hooks its Complete event. playerOverHandleComplete then hands the view to Destroy_pool.
 */
using System;
using ILRuntimeMVCS;
using Spine;
using Spine.Unity;
using UnityEngine;
using AnimationState = Spine.AnimationState;


namespace HotFix_XXGame.views
{
	internal class NewFightingTypeObjView : MVCSView, ILRuntimeMVCS.IPool
	{
		public static string NAME = "NewFightingTypeObjView";

		public override void addComponent(GameObject obj)
		{
			obj.AddComponent<NewFightingTypeObjView>();
		}
		public override void init()
		{
			transform.localPosition = new Vector3(0f, 1f, 0);
			transform.localScale = new Vector3(1, 1, 1);
			Spine.TrackEntry trackEntry = GetComponent<SkeletonAnimation>().state.SetAnimation(0, "1", false);
			trackEntry.Complete += new AnimationState.TrackEntryDelegate(playerOverHandleComplete);
		}
		private void playerOverHandleComplete(TrackEntry trackEntry)
		{
			// Unity's null check skips pooling if the component was destroyed before the animation
			// completed.
			if (this != null)
			{
				Destroy_pool(this);
			}

		}
		public override void OnRegister()
		{

		}

		public override void OnRemove()
		{

		}

		protected override void gameUpdate()
		{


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
