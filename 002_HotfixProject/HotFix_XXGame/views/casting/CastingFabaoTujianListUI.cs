/*
 * Shows a window whose only working control is a close button, which destroys the window's
 * GameObject. init and updateUI have empty bodies.
 */
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views.casting
{
    class CastingFabaoTujianListUI : MVCSView
    {
        public static string NAME = "CastingFabaoTujianListUI";

        public override void addComponent(GameObject view)
        {
            view.AddComponent<CastingFabaoTujianListUI>();
        }

        public override void init()
        {
           
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn_close"]).onClick = onClose;
        }

        public override int depth()
        {
            return 8;
        }


        void onClose(GameObject btn)
        {
            // Destroying the window's own GameObject closes it.
            Destroy(gameObject);
        }

        void updateUI()
        {
            
        }
    }
}
