/*
 * Popup view whose only behaviour is a close button that destroys its GameObject; init and
 * OnRemove do nothing.
 */
using HotFix_XXGame.globals;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views.dadian
{
    public class DDTuJianUIView : MVCSView
    {
        public static string NAME = "DDTuJianUIView";

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DDTuJianUIView>();
        }

        public override void init()
        {
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn_close"]).onClick = onClose;
        }

        public override void OnRemove()
        {
            
        }

        public override int depth()
        {
            return 40;
        }

        /// <summary>
        /// Destroying the root GameObject removes the whole popup, and since no listeners were
        /// added there is nothing to remove first.
        /// </summary>
        private void onClose(GameObject btn)
        {
            GameObject.Destroy(gameObject);
        }
    }
}
