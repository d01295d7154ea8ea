/*
 * Keeps a hidden Spine floating-text effect and shows it briefly when a FIGHT_OTHTXSHOW event
 * names it. init sets the skeleton's alpha to 0. The listener added in OnRegister and removed in
 * OnRemove reveals the effect and plays animation 1 only when both id and showname match its own
 * PZdate. gameUpdate hides it again once the timer runs out.
 */
using Spine.Unity;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class PiaoZiSPUIview : ILRuntimeMVCS.MVCSView, ILRuntimeMVCS.IPool
    {
        public static string NAME = "PiaoZiSPUIview";
         /// <summary>
         /// Seconds left before hiding; 0 or less means idle.
         /// </summary>
         private float num = 0f;
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<PiaoZiSPUIview>();
        }

        private PZdate m_pZdate;
        SkeletonAnimation skeletonAnimation;
        public override void init()
        {
            m_pZdate = (PZdate)data;
            skeletonAnimation = GetComponent<SkeletonAnimation>();
            skeletonAnimation.Skeleton.A = 0f;
        }

        public override void OnRegister()
        {
            addEventListener(globals.GlobalEvent.FIGHT_OTHTXSHOW, showslf);
        }

        public override void OnRemove()
        {
            removeEventListener(globals.GlobalEvent.FIGHT_OTHTXSHOW, showslf);
        }

        //展示漂字事件
        public void showslf(ILRuntimeMVCS.GEvent gEvent)
        {
            if (skeletonAnimation == null)
            {
                return;
            }

            PZdate pZdate = (PZdate)(gEvent.data);

            if (m_pZdate.id == pZdate.id && m_pZdate.showname == pZdate.showname)
            {
                skeletonAnimation.Skeleton.A = 1;
                skeletonAnimation.state.SetAnimation(0, "1", false);
                // At 60 frames per second the 0.8 s timer lasts about 48 frames; a new matching
                // event restarts it from 0.8.
                num = 0.8f;
            }
        }

        protected override void gameUpdate()
        {
            if (num>0f)
            {
                num -= Time.deltaTime;
                if (num<=0f)
                {
                    skeletonAnimation.Skeleton.A = 0f;
                }
            }
        }
        public void removeComponent()
        {
            UnityEngine.MonoBehaviour.Destroy(this);
        }
        public void clear()
        {

        }

        public override int depth()
        {
            return 25;
        }
    }
}
