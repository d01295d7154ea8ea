/*
 * Shows unlock popups one at a time in arrival order. The popup being shown stays at the head of
 * the queue. AddNewUnlockPopup requests a display only when the queue was empty. RemoveUnlockPopup
 * drops the head and then shows the next popup or dispatches NO_UNLOCK_POPUP.
 */
using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame
{
    public class UnlockService : MVCSService
    {
        private Queue<UnlockPopupInfo> popups;
        public Queue<UnlockPopupInfo> Popups => popups;

        public static string NAME = "UnlockService";

        protected override void init()
        {
            popups = new Queue<UnlockPopupInfo>();
        }

        public void AddNewUnlockPopup(UnlockPopupInfo info)
        {
            popups.Enqueue(info);
            // A count of 1 means nothing was showing. Otherwise the new popup waits its turn.
            if (popups.Count == 1)
            {
                ShowUnlockPopup();
            }
        }
        public void RemoveUnlockPopup()
        {
            // Expects one call per closed popup. Queue.Dequeue throws InvalidOperationException on
            // an empty queue.
            popups.Dequeue();
            if (popups.Count > 0)
            {
                ShowUnlockPopup();
            }
            else
            {
                dispatchEvent(GlobalEvent.NO_UNLOCK_POPUP);
            }
        }

        private void ShowUnlockPopup()
        {
            dispatchEvent(GlobalEvent.CREATE_UNLOCK_POPUP,popups.Peek());
        }
    }
}
