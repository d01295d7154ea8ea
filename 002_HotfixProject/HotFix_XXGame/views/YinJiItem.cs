/*
 * Shows one talent (天赋) slot with its name from ConfigModel.TianfuDic. A locked talent is drawn
 * grey through a shader material and answers a click with a toast; an unlocked one hides its lock
 * icon.
 */
using System;
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.globals;
using HotFix_XXGame.unitls;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// Payload passed in through data when the item is created.
    /// </summary>
    public class YinJiData
    {
        public int id;//天赋Id
        /// <summary>
        /// Defaults to false, so an item is drawn locked unless the creator sets this flag.
        /// </summary>
        public bool isHaveYJ=false;
    }
    public class YinJiItem:MVCSView
    {
        public static string NAME = "YinJiItem";

        public RoleVO m_Role;

        public YinJiData dat;
        
        private ConfigModel m_configModel;//角色数据表
        //实例化组件
        public override void addComponent(GameObject view)
        {
            view.AddComponent<YinJiItem>();
        }

        public override void init()
        {
            dat = data as YinJiData;
            m_configModel = getModel(ConfigModel.NAME) as ConfigModel;
            objDic["obj_yinjiname"].GetComponent<UILabel>().text = m_configModel.TianfuDic[dat.id].name;
            m_Role = data as RoleVO;
            if (!dat.isHaveYJ)
            {
                
                // One material is shared by the icon, background and name so all three render grey
                // together.
                Material newMaterial = new Material(Shader.Find("Custom/MaskGray2"));
                objDic["obj_item_yinji"].GetComponent<UISprite>().material = newMaterial;
                objDic["obj_tianfu_di"].GetComponent<UISprite>().material = newMaterial;
                objDic["obj_yinjiname"].GetComponent<UILabel>().material = newMaterial;
            }
            else
            {
                objDic["obj_tianfusuo"].SetActive(false);
            }
            Debug.Log("ooooooooooooooooooooooo"+ m_configModel.TianfuDic.Count);
            updateUI();
        }

        public override void OnRegister()
        {
            // Only locked talents react to the click, by showing a toast.
            UIEventListener.Get(objDic["obj_item_yinji"]).onClick = OnClickyj;
        }

        public override void OnRemove()
        {
        }

        public override int depth()
        {
            return 20;
        }

        private void closeHandler(GameObject btn)
        {
            //拉伸调动画时不响应点击
            if (objDic["obj_man_0"].transform.GetChild(0).localScale.x > 150)
            {
                return;
            }
            UnityEngine.Object.Destroy(gameObject);
        }
        private void OnClickyj(GameObject btn)
        {
            if (!dat.isHaveYJ)
            {
                string mag = "你还未解锁该天赋";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, mag);
            }
        }
        private void updateUI()
        {
        }

        protected override void gameUpdate()
        {

        }
    }

}
