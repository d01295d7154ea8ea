/*
 * Shows a pooled floating picture. init builds the sprite name by joining PicType and PicNum,
 * sizes the sprite from configModel.PicSize at TypeNum, and starts a 1.4 s timer. gameUpdate
 * counts the timer down and passes the view to Destroy_pool when it reaches zero.
 */
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
using HotFix_XXGame.unitls;
using HotFix_XXGame.models;
using HotFix_XXGame.services;
using HotFix_XXGame.models.vo;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class PiaoZiPicUIview: MVCSView,IPool
    {
        public static string NAME = "PiaoZiPicUIview";
        private PicInfo picInfo;
        private ConfigModel configModel;
        public override void addComponent(UnityEngine.GameObject obj)
        {
            obj.AddComponent<PiaoZiPicUIview>();
        }

        public override void init()
        {
            picInfo = (PicInfo)data;
            configModel = getModel(ConfigModel.NAME) as ConfigModel;

            objDic["obj_pic"].GetComponent<UISprite>().spriteName = picInfo.PicType + picInfo.PicNum;
            objDic["obj_pic"].GetComponent<UISprite>().SetDimensions((int)configModel.PicSize[picInfo.TypeNum].x, (int)configModel.PicSize[picInfo.TypeNum].y);
            num = 1.4f;
        }
        private float num;
        /// <summary>
        /// The countdown fires once. After Destroy_pool, num is at or below 0, and gameUpdate does
        /// nothing until init sets it again.
        /// </summary>
        protected override void gameUpdate()
        {
            if (num > 0) {
                num -= Time.deltaTime;
                if (num <= 0) {
                    Destroy_pool(this);
                }
            }
        }
        public  void removeComponent()
        {
            UnityEngine.GameObject.Destroy(this);
        }

        public   void clear()
        {
            
        }
        public override int depth()
        {
            return 25;
        }
 
         
    }
}
