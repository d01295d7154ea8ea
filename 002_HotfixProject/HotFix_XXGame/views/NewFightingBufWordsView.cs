/*
 * Floating buff or debuff picture. It receives a sprite name as data and starts at y = -100 under
 * its parent. Each frame it rises 200 units per second. After half a second its alpha drops by a
 * fixed step every frame, and at zero it returns to the pool. NewFightingHeadView spawns these one
 * at a time from its bubble queue.
 */
using UnityEngine;
using ILRuntimeMVCS;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
namespace HotFix_XXGame.views
{
    internal class NewFightingBufWordsView : MVCSView, IPool
    {
        public static string NAME = "NewFightingBufWordsView";

        private string bufOrDebufName;
        private float timeNum=0f;
        public override void addComponent(UnityEngine.GameObject obj)
        {
            obj.AddComponent<NewFightingBufWordsView>();
        }

        public override void init()
        {
            // If data is not a string, this yields null.
            bufOrDebufName =data as string;

            gameObject.GetComponent<UIPanel>().alpha = 1;
            transform.localPosition = new Vector3(0,-100,0);
                objDic["obj_pic"].GetComponent<UISprite>().spriteName = bufOrDebufName;
            // The timer is reset so that a pooled instance gets its full half second of full
            // opacity again.
            timeNum = 0f;
        }

        public override void OnRegister()
        {
            
        }

        public override void OnRemove()
        {

        }
        protected override void gameUpdate()
        {          
            transform.localPosition += new Vector3(0, 200 * UnityEngine.Time.deltaTime, 0);
            timeNum += UnityEngine.Time.deltaTime;
            if (timeNum >= 0.5f)
            {
                UIPanel up = gameObject.GetComponent<UIPanel>();
                            
                // The step is per frame, not per second. Starting from alpha 1 it reaches zero
                // after five frames, whatever the frame rate.
                up.alpha -= 0.2f;

                if (gameObject.GetComponent<UIPanel>().alpha <= 0&&this!=null)
                {
                    Destroy_pool(this);
                }
            }                  
        }
        /// <summary>
        /// Fixed depth of 100, above the head panel's 79.
        /// </summary>
        public override int depth()
        {
            return 100;
        }


        #region 池内用到的方法------------------------------------------------
        public void removeComponent()
        {
            GameObject.Destroy(this);
        }

        public void clear()
        {

        }
        #endregion
    }
}
