/*
 * Switches the background music to the prefab named by the event's string data and skips a request
 * for the current track. It writes both its own field and BGMEndChangeCommand.NOWBGM, so a pending
 * end-of-track switch there no longer matches and does nothing. It then removes the old music and
 * requests the new prefab under the UI canvas.
 */
using ILRuntimeMVCS;
using UnityEngine;
using CoolFramework;
using HotFix_XXGame.unitls;
using HotFix_XXGame.views;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.commands
{
    public class ChangeBGMCommand : MVCSCommand
    {
        static string NOWBGM = "";
        public override void execute(GEvent evt)
        {
            string bgmPath = (string)evt.data;
            if (NOWBGM == bgmPath)
            {
                return;
            }
            BGMEndChangeCommand.NOWBGM = bgmPath;
            NOWBGM = bgmPath;
            dispatchEvent(GlobalEvent.REMOVE_BGM);
            // An empty path leaves the music removed, with nothing new started.
            if (bgmPath == "" || uiCanvas == null) return;
            CreatObjVO creatObjVO = new CreatObjVO("music/bgm_prefab/" + bgmPath, uiCanvas.transform, MusicView.NAME, 1);
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, creatObjVO);
        }
    }
}
