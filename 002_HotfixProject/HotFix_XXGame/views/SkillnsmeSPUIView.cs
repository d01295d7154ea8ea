/*
 * Shows a skill-name sprite when a FIGHT_SKILLNASME event carries this view's PZdate id, then
 * fades it out. init hides both the skeleton and the sprite. The handler takes the sprite name
 * from the event's textcent, makes the sprite opaque and starts a 1.2 s timer, and gameUpdate
 * fades and finally hides it. The listener lives between OnRegister and OnRemove.
 */
using Spine.Unity;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class SkillnsmeSPUIview : ILRuntimeMVCS.MVCSView, ILRuntimeMVCS.IPool
    {
        public static string NAME = "SkillnsmeSPUIview";
        private float num = 0f;
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<SkillnsmeSPUIview>();
        }
        SkeletonAnimation skeletonAnimation;
        private PZdate m_pZdate;

        public override void init()
        {
            m_pZdate = (PZdate)data;
            skeletonAnimation = GetComponent<SkeletonAnimation>();
            skeletonAnimation.Skeleton.A = 0f;
            objDic["obj_skill_Sprite"].GetComponent<UISprite>().alpha = 0f;
        }

        public override void OnRegister()
        {
            addEventListener(globals.GlobalEvent.FIGHT_SKILLNASME, showslf);
        }

        public override void OnRemove()
        {
            removeEventListener(globals.GlobalEvent.FIGHT_SKILLNASME, showslf);
        }

        //展示漂字事件
        public void showslf(ILRuntimeMVCS.GEvent gEvent)
        {
            if (skeletonAnimation == null)
            {
                return;
            }

            PZdate pZdate = (PZdate)(gEvent.data);
            Debug.Log(pZdate.textcent + "***该显示的图片名字***" + m_pZdate.id);
            // Unlike PiaoZiSPUIview, only the id is compared here.
            if (m_pZdate.id == pZdate.id)
            {
                UISprite sprite = objDic["obj_skill_Sprite"].GetComponent<UISprite>();
                sprite.spriteName = pZdate.textcent;
                sprite.alpha = 1f;
                num = 1.2f;
            }
        }

        protected override void gameUpdate()
        {
            if (num > 0f)
            {
                num -= Time.deltaTime;
                // Fading starts once less than 0.8 s remain, about 0.4 s in; each frame then
                // subtracts deltaTime from alpha, so from 1 it falls to roughly 0.2 before the
                // final step below.
                if (num < 0.8f)
                {
                    UISprite sprite = objDic["obj_skill_Sprite"].GetComponent<UISprite>();
                    sprite.alpha = sprite.alpha - Time.deltaTime;
                }

                // Sets alpha to exactly 0, because the per-frame fade alone does not reach it.
                if (num <= 0f)
                {
                    objDic["obj_skill_Sprite"].GetComponent<UISprite>().alpha = 0f;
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
