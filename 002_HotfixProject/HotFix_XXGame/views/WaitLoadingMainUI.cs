/*
 * Keeps a waiting overlay up until CLOSE_WAIT_LOADING is dispatched, then destroys itself.
 */
using HotFix_XXGame.globals;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class WaitLoadingMainUI : MVCSView
    {
        public static string NAME = "WaitLoadingMainUI";

        public override void addComponent(GameObject view)
        {
            view.AddComponent<WaitLoadingMainUI>();
        }
        public override void OnRegister()
        {
            addEventListener(GlobalEvent.CLOSE_WAIT_LOADING, CloseWait);
        }
        public override void OnRemove()
        {
            // Removing the same handler that OnRegister added keeps the listener from outliving
            // the view.
            removeEventListener(GlobalEvent.CLOSE_WAIT_LOADING, CloseWait);
        }

        void CloseWait(GEvent obj)
        {
            // Any CLOSE_WAIT_LOADING event closes it; the event's contents are not read.
            GameObject.Destroy(gameObject);
        }
    }
}
