/*
 * Plays a one-shot Spine animation attached above a given GameObject and returns itself to the
 * pool when it ends. init reparents it to the GameObject passed as data and places it 3 units up
 * in local space. It then draws it at sorting order 100 and starts animation 1 on track 0. The
 * Complete handler clears that track and calls Destroy_pool.
 */
using HotFix_XXGame.models;
using Spine.Unity;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class NewTYSJView : ILRuntimeMVCS.MVCSView, ILRuntimeMVCS.IPool
    {
        public static string NAME = "NewTYSJView";
        SkeletonAnimation animation;
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<NewTYSJView>();
        }

        public override void init()
        {
            ConfigModel configModel = (ConfigModel)getModel(ConfigModel.NAME);

            GameObject go = (GameObject)data;
            transform.parent = go.transform;
            transform.localScale = new Vector3(1f, 1f, 1f);
            transform.localPosition = new Vector3(0f, 0f, 0f) + new Vector3(0f, 3f, 0f);
            transform.localEulerAngles = new Vector3(0f, 0f, 0f);

            GetComponent<MeshRenderer>().sortingOrder = 100;
            animation = GetComponent<SkeletonAnimation>();
            animation.state.SetAnimation(0, "1", false).Complete += sfOverHandleComplete;
        }

        private void sfOverHandleComplete(Spine.TrackEntry trackEntry)
        {
            animation.state.ClearTrack(0);
            // Unity's overloaded == makes this false once the component has been destroyed, so a
            // view already removed is not handed to the pool again.
            if (this != null)
            {
                Destroy_pool(this);
            }
        }
        public void removeComponent()
        {
            MonoBehaviour.Destroy(this);
        }
        public void clear()
        {

        }
    }
}
