/*
 * Creates the sound prefab at the path in the event data, using SoundView, unless PlayerPrefs key
 * mxc holds a nonzero value. An unset key reads as 0, so the sound plays by default.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.commands
{
    public class MXCommand : MVCSCommand
    {
        public override void execute(GEvent evt)
        {

            if (PlayerPrefs.GetInt("mxc") == 0)
            {
                string url = (string)evt.data;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO(url, uiCanvas.transform, SoundView.NAME, null, true));
            }


        }
    }
}
