/*
 * Shows a pooled Spine effect and an NGUI skill sprite when a FIGHT_SHOW_BDJN event names the
 * fighter this view was created for, then fades the sprite out. init hides both and keeps the
 * Sjshow passed as creation data. OnRegister and OnRemove add and remove the event listener as a
 * pair. showbd starts a 1.2-second countdown in num, and gameUpdate runs that countdown down and
 * drives the fade.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using Spine.Unity;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.views
{
    public class BDnsmeSPUIview : MVCSView, IPool
    {
        public static new string NAME = "BDnsmeSPUIview";

      

        PicInfo picInfo;

        ConfigModel configModel;

        /// <summary>
        /// Seconds left in the current display. Zero or less means idle, and showbd resets it to
        /// 1.2.
        /// </summary>
        float num = 0;

        SkeletonAnimation skeletonAnimation;

        Sjshow m_sjshow;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<BDnsmeSPUIview>();
        }
        public override void init()
        {
            skeletonAnimation = GetComponent<SkeletonAnimation>();
            // Alpha 0 on the skeleton and the sprite keeps the effect invisible until a matching
            // event arrives.
            skeletonAnimation.Skeleton.A = 0;
            objDic["obj_skill_Sprite"].GetComponent<UISprite>().alpha = 0;
            // The Sjshow from creation data identifies this view's fighter, and showbd compares
            // its ID against each event.
            m_sjshow = (Sjshow)data;
           
        }
        public override void OnRegister()
        {
            addEventListener(GlobalEvent.FIGHT_SHOW_BDJN, showbd);
        }
        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.FIGHT_SHOW_BDJN, showbd);
        }

        public void showbd(GEvent gEvent)
        {
            if (skeletonAnimation == null) { return; }
            // This local shadows the field: it holds the event payload, while this.m_sjshow is the
            // one stored by init.
            Sjshow  m_sjshow =  (Sjshow)gEvent.data;
            Debug.Log("dssssssssssdsdsdsdsd" + m_sjshow.bdjn.roleVO.fightTempDataVO.ID + this.m_sjshow.ID);
            // Only the instance whose stored ID equals the event role's fightTempDataVO.ID reacts,
            // so every other instance ignores the broadcast.
            if (m_sjshow.bdjn.roleVO.fightTempDataVO.ID == this.m_sjshow.ID)
            {
                skeletonAnimation.Skeleton.A = 1;
                skeletonAnimation.state.SetAnimation(0, "1", false);
                // The sprite name is built from the event's bdjn key; for example, Key 12 gives
                // "bd_12".
                objDic["obj_skill_Sprite"].GetComponent<UISprite>().spriteName = "bd_"+ m_sjshow.bdjn.Key;
                objDic["obj_skill_Sprite"].GetComponent<UISprite>().alpha = 1;
                num = 1.2f;
            }

        }

        protected override void gameUpdate()
        {
            if (num > 0)
            {
                num = num - Time.deltaTime;
                // Fading begins 0.4 s in (1.2 − 0.8). Over the last 0.8 s, alpha falls by roughly
                // 0.8, from 1 to about 0.2, and then the num <= 0 branch snaps it to 0.
                if (num < 0.8f)
                { 
                    objDic["obj_skill_Sprite"].GetComponent<UISprite>().alpha = objDic["obj_skill_Sprite"].GetComponent<UISprite>().alpha - Time.deltaTime;
                }
                
                if (num <= 0)
                {
                    objDic["obj_skill_Sprite"].GetComponent<UISprite>().alpha = 0;
                }
                

            }
        }

        public void removeComponent()
        {
            
            // Destroys only this component and leaves its GameObject. It is the IPool removal
            // hook, used alongside clear.
            GameObject.Destroy(this);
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
