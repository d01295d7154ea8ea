/*
 * Minimal popup view: init calls an empty updateUI, and clicking obj_zsy_bl_mask destroys the
 * popup's GameObject.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.globals;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.views
{
    public class TowerFloorAwardUI : MVCSView
    {
        public static string NAME = "TowerFloorAwardUI";
        public override void addComponent(GameObject view)
        {
            view.AddComponent<TowerFloorAwardUI>();
        }
        public override void init()
        {
            updateUI();
        }
        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = OnClose;
        }
        public override void OnRemove()
        {
        }
        public override int depth()
        {
            // Depth 50, the same value TowerRankListUI returns.
            return 50;
        }

        void OnClose(GameObject btn)
        {
            GameObject.Destroy(gameObject);
        }
        /// <summary>
        /// Empty, so init makes no change to the panel's content.
        /// </summary>
        void updateUI()
        {

        }
    }
}
