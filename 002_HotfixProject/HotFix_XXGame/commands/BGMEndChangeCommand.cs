/*
 * Plays a background track and, after the clip's length has passed, switches to a follow-up track.
 * The event data is a string array: item 0 is the track to play now and item 1 is the track to
 * play after it. The static NOWBGM and isRepet fields hold state between executions and across the
 * waiting coroutine, and ChangeBGMCommand also writes NOWBGM.
 */
using CoolFramework;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using System.Collections;
using UnityEngine;

namespace HotFix_XXGame.commands
{
    public class BGMEndChangeCommand : MVCSCommand
    {
        public static string NOWBGM = "";
        /// <summary>
        /// Set when the same first track is requested twice in a row. The next coroutine to finish
        /// clears it and skips its switch.
        /// </summary>
        private static bool isRepet = false;

        public override void execute(GEvent evt)
        {
            string[] sources = (string[])evt.data;
            if (NOWBGM != sources[0])
            {
                NOWBGM = sources[0];
            }
            else
            {
                isRepet = true;//重复标记为真
            }
            // With no first track there is nothing to time, so the second track is played directly
            // and no coroutine starts.
            if (string.IsNullOrEmpty(sources[0]))
            {
                dispatchEvent(GlobalEvent.PLAY_BGM, sources[1]);
                return;
            }
            CreatObjVO creatObjVO = new CreatObjVO("music/bgm_prefab/" + sources[0], uiCanvas.transform, MusicView.NAME, 1);
            ResLoader resLoader = new ResLoader();
            // The prefab is loaded here only to read its AudioSource clip length for the wait;
            // this command does not instantiate it.
            GameObject go = resLoader.Load<GameObject>(creatObjVO.url);
            dispatchEvent(GlobalEvent.REMOVE_BGM);
            dispatchEvent(GlobalEvent.PLAY_BGM, sources[0]);
            DoStartCoroutine(AudioPlayFinished(go.GetComponent<AudioSource>().clip.length, sources[1], sources[0]));
        }


        public IEnumerator AudioPlayFinished(float time, string nextSource, string nowBGM)
        {
            yield return new WaitForSeconds(time);
            if (isRepet)
            {
                isRepet = false;//重复标记为假
                yield break;
            }
            // Switches only if no other request has replaced the track during the wait. If a newer
            // call set NOWBGM to another name, this comparison fails and nothing happens.
            if (NOWBGM == nowBGM)
            {
                NOWBGM = nextSource;
                dispatchEvent(GlobalEvent.REMOVE_BGM);
                dispatchEvent(GlobalEvent.PLAY_BGM, nextSource);
            }
        }
    }
}
