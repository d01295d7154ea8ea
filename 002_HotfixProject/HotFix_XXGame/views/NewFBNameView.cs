/*
 * Shows an image chosen by an integer passed in as data. The panel is placed 8 units up and scaled
 * to 0.0286, stays fully visible for one second, then fades out and hands itself back to the pool
 * through Destroy_pool. init resets the timer and alpha, so a reused instance starts from the
 * beginning again.
 */
using UnityEngine;
using ILRuntimeMVCS;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;

namespace HotFix_XXGame.views
{
    internal class NewFBNameView : MVCSView, IPool
    {
        public static string NAME = "NewFBNameView";
         /// <summary>
         /// Seconds the panel stays fully opaque before the fade starts. It counts down in
         /// gameUpdate and init sets it back to 1.
         /// </summary>
         private float showTime = 1;
        public override void addComponent(UnityEngine.GameObject obj)
        {
            obj.AddComponent<NewFBNameView>();
        }

        public override void init()
        {
            // The data must be a boxed int, or this cast throws.
            int num=(int) data;
            getModel(FightModel.NAME);
            transform.localPosition = new Vector3(0, 8, 0);
            transform.localScale = new Vector3(0.0286f, 0.0286f, 0.0286f);
            // For example, data 3 selects the sprite "fabao_3".
            objDic["obj_name"].GetComponent<UISprite>().spriteName = "fabao_" + num;
            objDic["obj_nameTxt"].GetComponent<UILabel>().text = "";
            showTime = 1f;
            GetComponent<UIPanel>().alpha = 1f;

        }

        public override void OnRegister()
        {
            
        }

        public override void OnRemove()
        {

        }
        protected override void gameUpdate()
        {
            showTime -= Time.deltaTime;
            if (showTime <= 0)
            {
                UIPanel up =  GetComponent<UIPanel>();
                            
                // The fade is time-based at 3 alpha per second. Starting from 1, it takes about a
                // third of a second, so the whole display lasts about 1.33 seconds.
                up.alpha -= Time.deltaTime * 3;

                if (GetComponent<UIPanel>().alpha <= 0&&this!=null)
                {
                    Destroy_pool(this);
                }
            }                  
        }


        #region 池内用到的方法------------------------------------------------
        /// <summary>
        /// Destroys only this component and leaves the GameObject in place.
        /// </summary>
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
