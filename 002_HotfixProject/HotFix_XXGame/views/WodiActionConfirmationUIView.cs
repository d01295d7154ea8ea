/*
 * Two-button confirmation used by the wodi flow. It shows popupDes, then invokes sureCB or
 * cancelCB with null before destroying itself. The caller fills a WodiActionConfirmationData and
 * passes it as data, and a null callback is skipped by ?.Invoke.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using System;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class WodiActionConfirmationData
    {
        public string popupDes = ""; //文本描述
        public Action<object> sureCB;
        public Action<object> cancelCB;
    }

    public class WodiActionConfirmationUIView : MVCSView
    {
        public static string NAME = "WodiActionConfirmationUIView";

        private WodiActionConfirmationData m_data = new WodiActionConfirmationData();

        /// <summary>
        /// 往那个对象添加这个脚本 --- 就是绑定到那个对象
        /// </summary>
        public override void addComponent(UnityEngine.GameObject obj)
        {
            obj.AddComponent<WodiActionConfirmationUIView>();
        }

        public override void init()
        {
            // If data is not a WodiActionConfirmationData, m_data becomes null. initUI then leaves
            // the label as it is, and both buttons only close the popup.
            m_data = data as WodiActionConfirmationData;
            initUI();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn_sure"]).onClick = onSure;
            UIEventListener.Get(objDic["obj_btn_cancel"]).onClick = onCancel;
        }

        public override void OnRemove()
        {

        }


        public override int depth()
        {
            return 50;
        }

        private void onSure(GameObject btn)
        {

            // The callback runs first. Either button closes the popup whatever the callback does.
            m_data?.sureCB?.Invoke(null);
            GameObject.Destroy(base.gameObject);
        }

        private void onCancel(GameObject btn)
        {

            m_data?.cancelCB?.Invoke(null);
            GameObject.Destroy(base.gameObject);
        }

        private void initUI()
        {
            if (m_data == null) return;
            objDic["obj_label_des"].GetComponent<UILabel>().text = m_data?.popupDes;
        }
    }
}
