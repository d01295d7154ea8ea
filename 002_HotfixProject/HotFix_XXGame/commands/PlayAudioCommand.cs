/*
 * Plays a UI sound named by the event's string data. If a canvas child for that name already
 * exists, its AudioSource is started again. Otherwise the prefab from uisounds/prefab is created
 * with SoundView, with the name as its data. The static NOWBGM keeps the last requested name.
 */
using ILRuntimeMVCS;
using UnityEngine;
using System.Collections;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.views;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.commands
{
    public class PlayAudioCommand : MVCSCommand
    {
        public static string NOWBGM = "";
        public override void execute(GEvent evt)
        {
            string nowBGM = (string)evt.data;
            NOWBGM = nowBGM;
            if (string.IsNullOrEmpty(NOWBGM))
            {
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("uisounds/prefab/" + nowBGM, uiCanvas.transform, SoundView.NAME, NOWBGM, true));
                return;
            }
            // Looking up the name plus (Clone) finds the instance created earlier, so repeated
            // plays reuse one object instead of stacking copies.
            Transform resTransform = uiCanvas.transform.Find(NOWBGM + "(Clone)");
            if (resTransform != null)
            {
                resTransform.GetComponent<AudioSource>().PlayDelayed(0);
                return;
            }
            else
            {
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("uisounds/prefab/" + nowBGM, uiCanvas.transform, SoundView.NAME, NOWBGM, true));
            }
        }
        public IEnumerator AudioPlayFinished(float time)
        {
            yield return new WaitForSeconds(time);
            NOWBGM = "";
        }
    }
}
