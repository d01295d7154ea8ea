/*
 * Plays a Spine animation on the GameObject it is attached to, using a SpineManageData passed in
 * as view data. init reads that data, applies its scale, local position and mesh sorting order,
 * then starts the named animation on track 0. When a non-looping animation completes, the object
 * destroys itself.
 */
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class PublicSpineManage : MVCSView
    {

        public static string NAME = "PublicSpineManage";
        public SpineManageData SpineData;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<PublicSpineManage>();
        }
        public override void init()
        {
            SpineData = data as SpineManageData;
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
            gameObject.transform.localScale = SpineData.Size;
            gameObject.transform.localPosition = SpineData.LocalPosition;
            gameObject.GetComponent<MeshRenderer>().sortingOrder = SpineData.Order;
            // Setting track 0 replaces whatever was playing on it, and the Complete handler is
            // attached to this entry only.
            gameObject.GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(0, SpineData.animationName, SpineData.isLoop).Complete += spineComplete;
        }
        void spineComplete(Spine.TrackEntry trackEntry)
        {
            // Complete fires at the end of every loop, so looping spines ignore it and stay alive.
            if (!SpineData.isLoop)
            {
                GameObject.Destroy(gameObject);
            }
        }
    }
}
