/*
 * A two-option selection popup. Its backdrop closes it and clears MainUIView.doNotMove. One
 * option, reached by its button or its label, asks for the draw-card UI to be opened and then
 * destroys this popup. The other option only raises a toast message.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class DrawCardSelectUIView : MVCSView
    {
        public static string NAME = "DrawCardSelectUIView";


        public override void addComponent(GameObject view)
        {
            view.AddComponent<DrawCardSelectUIView>();
        }

        public override void init()
        {

        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_Bg"]).onClick = onClose;
            UIEventListener.Get(objDic["obj_btn_gt"]).onClick = onGTTap;
            UIEventListener.Get(objDic["obj_gt_label"]).onClick = onGTTap;
            UIEventListener.Get(objDic["obj_btn_gf"]).onClick = onGFTap;
            UIEventListener.Get(objDic["obj_gf_label"]).onClick = onGFTap;
        }

        public override void OnRemove()
        {
        }

        public override int depth()
        {
            return 40;
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="btn"></param>
        private void onClose(GameObject btn)
        {
            // Cleared before destroying so the main view is no longer held still; the onGTTap exit
            // destroys the popup without touching this flag.
            MainUIView.doNotMove = false;

            GameObject.Destroy(this.gameObject);
        }


        private void onGTTap(GameObject btn)
        {
            // The trailing 1 travels as the new view's data. This popup is destroyed only after
            // the open request has been dispatched.
            dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/drawCard/DrawCardUI", uiCanvas.transform, DrawCardUIView.NAME, 1));


            GameObject.Destroy(this.gameObject);
        }

        private void onGFTap(GameObject btn)
        {
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "暂未开放");
        }

    }
}
