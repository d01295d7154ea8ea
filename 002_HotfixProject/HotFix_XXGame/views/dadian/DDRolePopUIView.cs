/*
 * Role popup view that keeps the RoleVO passed in as view data and closes itself from either of
 * its two buttons, without registering any events.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views.dadian
{
    public class DDRolePopUIView : MVCSView
    {
        public static string NAME = "DDRolePopUIView";
        private RoleVO m_roleVO;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DDRolePopUIView>();
        }

        public override void init()
        {
            m_roleVO = data as RoleVO;
        }

        public override void OnRegister()
        {
            // Both the close and the confirm button run onClose, which destroys the popup's
            // GameObject; confirming does nothing beyond closing.
            UIEventListener.Get(objDic["obj_btn_close"]).onClick = onClose;
            UIEventListener.Get(objDic["obj_btn_sure"]).onClick = onClose;
        }

        public override void OnRemove()
        {
            
        }

        public override int depth()
        {
            return 18;
        }

        private void onClose(GameObject btn)
        {
            GameObject.Destroy(gameObject);
        }
    }
}
