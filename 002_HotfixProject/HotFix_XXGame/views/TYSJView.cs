/*
 * Plays a one-shot Spine animation at a fighting position and returns itself to the pool when it
 * completes. data is an int index into FightingService.pos. init parents the object to that
 * transform, scales it by 35, resets rotation, sets sorting order 100, and starts animation "1" on
 * track 0 without looping.
 */
using HotFix_XXGame.models;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using System;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class TYSJView : MVCSView, IPool
    {
        public static string NAME = "TYSJView";

        private FightingService fightingService;
        private Spine.Unity.SkeletonAnimation animation;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<TYSJView>();
        }

        public override void init()
        {
            fightingService = (FightingService)getService(FightingService.NAME);
            ConfigModel configModel = (ConfigModel)getModel(ConfigModel.NAME);
            int fenzu = (int)data;
            transform.localScale = new Vector3(35, 35, 35);
            transform.parent = fightingService.pos[fenzu];
            transform.localPosition = Vector3.zero;
            // Local position is zeroed under the new parent first, so the offset is measured from
            // that position and gives exactly (0, 3, 0).
            transform.localPosition = transform.localPosition + new Vector3(0, 3, 0);
            transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            this.GetComponent<MeshRenderer>().sortingOrder = 100;

            animation = this.GetComponent<Spine.Unity.SkeletonAnimation>();
            animation.state.SetAnimation(0, "1", false).Complete += sfOverHandleComplete;
        }

        private void sfOverHandleComplete(Spine.TrackEntry trackEntry)
        {
            animation.state.ClearTrack(0);
            Destroy_pool(this);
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
