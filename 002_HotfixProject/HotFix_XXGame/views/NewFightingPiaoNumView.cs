/*
 * Floating number over a fighter. PiaoNumVO carries the target object, the value and a type. The
 * view starts 250 units above the target, shows the value, and rises 150 units per second. After
 * 0.7 seconds it fades by a fixed step each frame, then returns to the pool.
 */
using UnityEngine;
using ILRuntimeMVCS;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// Data passed to NewFightingPiaoNumView.init through the MVCSView data field.
    /// </summary>
    public class PiaoNumVO
    {
       public  GameObject obj;
       public  int num;
       public  int type;
        public PiaoNumVO(GameObject obj,int num ,int type)
        {
            this.obj = obj;
            this.num = num;
            this.type = type;
        }
    }
    internal class NewFightingPiaoNumView : MVCSView, IPool
    {
        public static string NAME = "NewFightingPiaoNumView";
       
        private PiaoNumVO piaoNumVO;
        private float timeNum=0;
        public override void addComponent(UnityEngine.GameObject obj)
        {
            obj.AddComponent<NewFightingPiaoNumView>();
        }

        public override void init()
        {
            piaoNumVO = data as PiaoNumVO;
     
          gameObject.GetComponent<UIPanel>().alpha = 1;
          // Position is copied from the target once, so the number does not follow the target
          // afterwards.
          transform.localPosition = piaoNumVO.obj.transform.localPosition+new Vector3(0,250,0);
            // Only positive values get a plus sign. Zero shows "0", and -35 shows "-35" from its
            // own minus.
            if (piaoNumVO.num > 0)
            {
                objDic["obj_txt"].GetComponent<UILabel>().text = "+" + piaoNumVO.num;
            }
            else
            {
                objDic["obj_txt"].GetComponent<UILabel>().text =  "" + piaoNumVO.num;
            }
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
            transform.localPosition += new Vector3(0, 75 * 2 * UnityEngine.Time.deltaTime, 0);
            timeNum += UnityEngine.Time.deltaTime;
            if (timeNum >= 0.7f)
            {
                UIPanel up = gameObject.GetComponent<UIPanel>();
                            
                // The step is 0.1 per frame, so from alpha 1 it vanishes ten frames after the
                // 0.7-second mark, whatever the frame rate.
                up.alpha -= 0.05f*2;

                if (gameObject.GetComponent<UIPanel>().alpha <= 0&&this!=null)
                {
                    Destroy_pool(this);
                }
            }                  
        }
        public override int depth()
        {
            return 100;
        }


        #region 池内用到的方法------------------------------------------------
        public void removeComponent()
        {
            // Destroys only this component and leaves the GameObject in place.
            GameObject.Destroy(this);
        }

        public void clear()
        {

        }
        #endregion
    }
}
