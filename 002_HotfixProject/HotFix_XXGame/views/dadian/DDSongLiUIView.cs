/*
 * Popup view with a close and a confirm button, each of which only destroys the view's GameObject;
 * it reads no data and registers no events.
 */
using HotFix_XXGame.globals;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views.dadian
{
    public class DDSongLiUIView : MVCSView
    {
        public static string NAME = "DDSongLiUIView";

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DDSongLiUIView>();
        }

        public override void init()
        {
            
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn_close"]).onClick = onClose;
            UIEventListener.Get(objDic["obj_btn_sure"]).onClick = onSure;
        }

        public override void OnRemove()
        {
            
        }

        public override int depth()
        {
            return 40;
        }

        private void onClose(GameObject btn)
        {
            GameObject.Destroy(gameObject);
        }

        /// <summary>
        /// Confirming does the same as closing: the GameObject is destroyed and no event is sent.
        /// </summary>
        private void onSure(GameObject btn)
        {
            GameObject.Destroy(gameObject);
        }
    }
}
