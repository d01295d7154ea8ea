/*
 * Removes the start backdrop on request: while registered it listens for CLOSE_START_BACK, and on
 * that event it schedules waitRemove with a 0.2 delay through DoInvoke, which then destroys this
 * view's whole GameObject.
 */
using UnityEngine;
using ILRuntimeMVCS;
using HotFix_XXGame;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;

namespace HotFix_XXGame.views
{
    public class StartBackView : MVCSView
    {
        public static string NAME = "StartBackView";

        public override void addComponent(GameObject view)
        {
            view.AddComponent<StartBackView>();
        }

        public override void init()
        {
            
        }

        public override void OnRegister()
        {
            addEventListener(GlobalEvent.CLOSE_START_BACK, closeHandler);
            
        }

        public override void OnRemove()
        {
            // Unsubscribing here pairs with OnRegister, so a removed view no longer receives close
            // events.
            removeEventListener(GlobalEvent.CLOSE_START_BACK, closeHandler);
        }

        private void closeHandler(GEvent evt)
        {
            DoInvoke(waitRemove, 0.2f, null);
        }

        private void waitRemove(object obj)
        {
            GameObject.Destroy(gameObject);
        }

        public override int depth()
        {
            return 40;
        }
    }
}
