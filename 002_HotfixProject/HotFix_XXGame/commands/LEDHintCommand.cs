/*
 * Shows a LED hint on the UI canvas by removing any existing hint object, then dispatching a
 * request to create a new one carrying the event's string.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.commands
{
    public class LEDHintCommand : MVCSCommand
    {
        public override void execute(GEvent evt)
        {
            string hint = (string)evt.data;
            // Finds the earlier hint by Unity's default "(Clone)" instance name, so only one hint
            // stays shown.
            Transform oldHint = uiCanvas.transform.Find("LEDHint(Clone)");
            if (oldHint != null)
            {
                UnityEngine.Object.Destroy(oldHint.gameObject);
            }
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/toolui/LEDHint", uiCanvas.transform, LEDHintView.NAME, new LEDHintData(0, hint), true));
        }
    }
}
