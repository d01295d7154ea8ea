/*
 * Relays unlock popups. While registered it listens for CREATE_UNLOCK_POPUP and turns each event's
 * UnlockPopupInfo into a new UnlockPopupView under uiCanvas. OnRemove drops the listener, so no
 * popups are created after this view is removed.
 */
using UnityEngine;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
using HotFix_XXGame.unitls;
using UnityEngine.UI;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using UnityEngine.Video;

namespace HotFix_XXGame.views
{
    public class UnlockPopupMainUIView : MVCSView
    {
        public static string NAME = "UnlockPopupMainUIView";

        UnlockService unlockService;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<UnlockPopupMainUIView>();
        }
        public override void init()
        {
            unlockService = getService(UnlockService.NAME) as UnlockService;
        }
        public override int depth()
        {
            return 2000;
        }
        public override void OnRegister()
        {
            addEventListener(GlobalEvent.CREATE_UNLOCK_POPUP, CreateUnlockPopup);
        }
        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.CREATE_UNLOCK_POPUP, CreateUnlockPopup);
        }

        public void CreateUnlockPopup(GEvent g)
        {
            // A payload of another type becomes null through the as cast and is passed on as null.
            UnlockPopupInfo data = g.data as UnlockPopupInfo;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/chengjiujiesuo/UnlockPopup", uiCanvas.transform, UnlockPopupView.NAME, data));
        }

    }

    /// <summary>
    /// Holds what one popup shows: infoType picks the panel, and name and description fill its
    /// labels.
    /// </summary>
    public class UnlockPopupInfo
    {
        public string name;
        public string description;
        public string iconSprite;
        public UnlockPopupType infoType;

        /// <summary>
        /// description and iconSprite default to empty strings, so a caller can pass only the type
        /// and the name.
        /// </summary>
        public UnlockPopupInfo(UnlockPopupType infoType, string name, string description = "", string iconSprite = "")
        {
            this.infoType = infoType;
            this.name = name;
            this.description = description;
            this.iconSprite = iconSprite;
        }
    }
}
