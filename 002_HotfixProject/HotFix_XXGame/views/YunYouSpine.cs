/*
 * Plays a one-shot Spine animation on the view's own object and then destroys it: init scales it
 * to 100, sets sorting order 55 and starts "yunbihe" on track 0 without looping.
 */
using HotFix_XXGame.globals;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class YunYouSpine : MVCSView
    {
        public static string NAME = "YunYouSpine";
        public override void addComponent(GameObject view)
        {
            view.AddComponent<YunYouSpine>();
        }
        public override void init()
        {
            showSpine();
        }
        public override void OnRegister()
        {
        }
        public override void OnRemove()
        {
        }
        void showSpine()
        {
            gameObject.transform.localScale = new Vector3(100, 100, 1);
            gameObject.GetComponent<MeshRenderer>().sortingOrder = 55;
            // Complete fires after the single non-looping play, so spineComplete removes the
            // object as soon as the animation ends.
            gameObject.GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(0, "yunbihe", false).Complete += spineComplete;
        }
        void spineComplete(Spine.TrackEntry trackEntry)
        {
            GameObject.Destroy(gameObject);
        }
    }
}
