/*
 * A text popup that shows the string passed as view data in a label and closes when its mask is
 * clicked.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using System;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class PromptPopup : MVCSView
    {
        public static string NAME = "PromptPopup";

        public override void addComponent(GameObject view)
        {
            view.AddComponent<PromptPopup>();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = onClose;
        }
        public override void OnRemove()
        {

        }
        public override int depth()
        {
            return 120;
        }

        void onClose(GameObject obj)
        {
            // DD_ROLEDETAIL_CHANGE_STATUS is dispatched before the popup is destroyed, so
            // listeners are notified on every close.
            this.dispatchEvent(GlobalEvent.DD_ROLEDETAIL_CHANGE_STATUS);
            UnityEngine.Object.Destroy( base.gameObject);
        }

        public override void init()
        {
            // The as-cast gives null when data is not a string, so the label then gets null text.
            string content = this.data as string;
            UIScrollView view = this.objDic["obj_ScrollView"].GetComponent<UIScrollView>();
            UILabel tips = this.objDic["obj_text"].GetComponent<UILabel>();
            tips.text = content;
           
        }
    }
}
