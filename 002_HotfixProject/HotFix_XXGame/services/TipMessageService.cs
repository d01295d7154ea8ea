/*
 * Listens for SHOW_TIP_MSG and asks for the prompt popup prefab to be created under the UI canvas,
 * with the event data's text as its message.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.services
{
    public class TipMessageService:MVCSService
    {
        public static string NAME = "TipMessageService";


        protected override void init()
        {
            addEventListener(GlobalEvent.SHOW_TIP_MSG, ShowTip);
        }
        
        private void ShowTip(GEvent gEvent)
        {
            // Null event data would throw here, because ToString is called on it directly.
            string message = gEvent.data.ToString();
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/PromptMessage/PromptPopup",uiCanvas.transform,PromptPopup.NAME,message,false));
        }
    }
}
