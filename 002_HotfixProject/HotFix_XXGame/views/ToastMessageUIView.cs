/*
 * Hosts toast messages on screen. init looks up ToastMessageService and registers this view as its
 * ToastHandler. The service then calls CreateToastItem, which requests a ToastMessageItem prefab
 * instance through a CREAT_GAME_OBJ event.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class ToastMessageUIView : MVCSView, IToastHandler
    {
        public static string NAME = "ToastMessageUIView";

        private ToastMessageService _toastMessageService;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<ToastMessageUIView>();
        }

        public override void init()
        {
            _toastMessageService = getService(ToastMessageService.NAME)as ToastMessageService;
            _toastMessageService.ToastHandler = this;

        }
        public override int depth()
        {
            return 2000;
        }
        /// <summary>
        /// Parents the new item under toastFontUtil.Parent when it is set, otherwise under this
        /// view, and hands toastFontUtil to the item.
        /// </summary>
        public void CreateToastItem( ToastFontUtil toastFontUtil)
        {
            this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO("ui/PromptMessage/ToastMessageItem", (toastFontUtil.Parent != null ? toastFontUtil.Parent : transform)
                , ToastMessageItem.NAME,toastFontUtil, false)
                );
        }

        
    }
}
