/*
 * Shows a short-lived text label: init writes the PicType of the PicInfo passed as view data into
 * the label and starts a 1.4-second countdown, and gameUpdate destroys the whole GameObject when
 * the countdown runs out.
 */
using UnityEngine;
using HotFix_XXGame.models;
using ILRuntimeMVCS;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.globals;
using Spine.Unity;
using Spine;
namespace HotFix_XXGame.views
{
    public class PiaoZiWzUIview : MVCSView, IPool
    {
        public new static string NAME = "PiaoZiWzUIview";

        private PicInfo picInfo;
        ConfigModel configModel;


        /// <summary>
        /// Seconds left to live; once it reaches zero the num &gt; 0 guard stops the countdown, so
        /// Destroy is issued only once.
        /// </summary>
        private float num;
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<PiaoZiWzUIview>();
        }
        public override void init()
        {
            picInfo = (PicInfo)data;
            configModel = (ConfigModel)getModel(ConfigModel.NAME);

            objDic["obj_skill_Labe"].GetComponent<UILabel>().text = picInfo.PicType;

            num = 1.4f;

        }

        protected override void gameUpdate()
        {

           

                if (num > 0)
                {
                    num -= Time.deltaTime;
                    // At 60 fps each frame subtracts about 0.0167, so 1.4 runs out after roughly
                    // 84 frames.
                    if (num <= 0f)
                    {
                        Destroy(gameObject);
                    }
                }
            }

        public void removeComponent()
        {
            UnityEngine.GameObject.Destroy(this);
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
