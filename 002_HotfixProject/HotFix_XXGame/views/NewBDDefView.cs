/*
 * Plays a one-shot Spine effect and returns itself through Destroy_pool when the animation
 * finishes. init snaps the object to its parent's origin, raises the mesh sorting order, starts
 * animation "1" once on track 0 and subscribes to that entry's Complete event, which does the
 * clean-up.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.models;
using HotFix_XXGame.globals;
using Spine.Unity;
using Spine;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views
{
    public class NewBDDefView : MVCSView, IPool
    {
        public static string NAME = "NewBDDefView";
        SkeletonAnimation animation;
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<NewBDDefView>();
        }

        public override void init() {
            transform.localPosition = new Vector3(0, 0, 0);
            GetComponent<MeshRenderer>().sortingOrder = 100;
            animation = GetComponent<SkeletonAnimation>();
            animation.state.SetAnimation(0,    "1",    false).Complete += overHandleComplete;
        }

        /// <summary>
        /// Returns a z rotation facing targetPos: Atan2 gives -180..180 degrees, and adding 180
        /// maps it to 0..360. Example: player at (0,0), target (1,0), z 0: atan2(0,1) is 0, so
        /// angle is 180 and roleAngle is 180, which is not above 180, so z is 180.
        /// </summary>
        private Vector3 LookTargetAngle(Transform playerTrans, Vector3 targetPos)
        {
            float offX = targetPos.x - playerTrans.transform.localPosition.x;
            float angle = Mathf.Atan2(targetPos.y - playerTrans.transform.localPosition.y, offX) * 180 / Mathf.PI + 180;
            float _changeAngle = playerTrans.eulerAngles.z;
            float roleAngle = angle - _changeAngle;
            if (roleAngle > 180)
            {
                roleAngle -= 360;
            }
            return new Vector3(0, 0, playerTrans.eulerAngles.z + roleAngle);
        }

        private void overHandleComplete(Spine.TrackEntry trackEntry)
        {
            // Clearing track 0 drops the finished entry before the view goes back to the pool.
            animation.state.ClearTrack(0);
            // Unity's overloaded null check is false for a destroyed component, so a view
            // destroyed before completion is not pooled.
            if (this != null)
            {
                Destroy_pool(this);
            }
        }

        /// <summary>
        /// Destroys only this component and leaves its GameObject in place.
        /// </summary>
        public void removeComponent()
        {
            UnityEngine.Object.Destroy(this);
        }
        public void clear()
        {
        }

    }
}
