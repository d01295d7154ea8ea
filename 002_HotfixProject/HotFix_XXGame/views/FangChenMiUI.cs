/*
 * Shows a notice panel at depth 1000 that destroys its own game object when the control stored
 * under obj_sure_close is clicked.
 */
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// 防沉迷UI
    /// </summary>
    class FangChenMiUI : MVCSView
    {
        public static string NAME = "FangChenMiUI";
        public override void addComponent(GameObject view)
        {
            view.AddComponent<FangChenMiUI>();
        }

        public override void init()
        {
            
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_sure_close"]).onClick = onSure;
        }

        private void onSure(GameObject go)
        {
            // Destroying the whole game object rather than this component removes the panel
            // together with its children.
            Destroy(gameObject);
        }

        public override int depth()
        {
            return 1000;
        }
    }
}
