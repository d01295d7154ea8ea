/*
 * Listens for OPEN_WAIT_LOADING and asks for the waiting-screen prefab to be created under the UI
 * canvas; the event's data is ignored.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.services
{
    public class WaitLoadingService:MVCSService
    {
        public static string NAME = "WaitLoadingService";


        protected override void init()
        {

            addEventListener(GlobalEvent.OPEN_WAIT_LOADING, WaitLoading);
        }

        private void WaitLoading(GEvent obj)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/WaitLoading/WaitLoadingMainUI", uiCanvas.transform, WaitLoadingMainUI.NAME));
        }
    }
}
