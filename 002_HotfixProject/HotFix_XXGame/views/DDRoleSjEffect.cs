/*
 * Plays a one-shot Spine animation at a fixed scale and offset, then destroys its own GameObject
 * when the animation completes.
 */
using UnityEngine;

using Spine.Unity;
using Spine;
using ILRuntimeMVCS;

namespace HotFix_XXGame.views
{
    public class DDRoleSjEffect : MVCSView
    {
        public static string NAME="DDRoleSjEffect";

        public override void addComponent(GameObject view)
        {
            view.AddComponent<DDRoleSjEffect>();
        }

        public override void init()
        {
            // Scale and position are set in `init` before the animation starts, so the effect
            // appears at 100× scale, 10 units up.
            gameObject.transform.localScale = new Vector3(100, 100, 1);
            gameObject.transform.localPosition = new Vector3(0, 10, 0);
            showLvupSpine();
        }

        public override void OnRegister()
        {
        }

        public override void OnRemove()
        {
        }

        private void showLvupSpine() 
        {
            // Track 0 plays the animation named "1" with loop off, so `Complete` fires once. The
            // object must carry a `SkeletonAnimation` component.
            gameObject.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "1", false).Complete += spineComplete;
           
        }

        private void spineComplete(TrackEntry trackEntry)
        {
            GameObject.Destroy(gameObject);
        }


    }
}
