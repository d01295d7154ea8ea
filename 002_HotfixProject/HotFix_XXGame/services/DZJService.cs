/*
 * Feeds a MapEventVo's Content text to a callback piece by piece, one piece every frame-th game
 * update, then reports completion. setDZJ loads the text and arms the state, and gameUpdate drives
 * run while isRun is true. run counts nowFrame down, takes the next piece from GetOneWord, and
 * once the text is used up clears the state and calls the completion handler with the same
 * MapEventVo. stop ends early and also calls the completion handler.
 */
using System;
using ILRuntimeMVCS;

using HotFix_XXGame.models.vo;
using UnityEngine;

namespace HotFix_XXGame.services
{
    public class DZJService:MVCSService
    {
        public static string NAME = "DZJService";

        protected override void init()
        {

        }

        char[] charArr;
        int index;
        Action<string> oneWordBackHandler;
        Action<MapEventVo> overHandler;
        /// <summary>
        /// Number of updates between pieces: with frame = 3, nowFrame goes 3→2→1→0, so every third
        /// update emits a piece, while frame = 1 emits on every update.
        /// </summary>
        public int frame = 1;
        public int nowFrame = 1;
        public bool isRun;
        string Str;
        MapEventVo _mapEventVo;

        public void setDZJ(MapEventVo mapEventVo, Action<string> oneWordBackHandler, Action<MapEventVo> overHandler)
        {
            var str = mapEventVo.Content;
            Str = str;
            _mapEventVo = mapEventVo;
            this.charArr = str.ToCharArray();
            this.index = 0;
            this.oneWordBackHandler = oneWordBackHandler;
            this.overHandler = overHandler;
            this.nowFrame = frame;
            isRun = true;
        }
        public void stop()
        {
            if (overHandler != null)
                overHandler(_mapEventVo);
            this.isRun = false;
            this.charArr = null;
            this.index = 0;
            this.oneWordBackHandler = null;
            this.overHandler = null;
        }
        void run()
        {
            nowFrame -= 1;
            if (nowFrame <= 0)
            {
                nowFrame = frame;
                if (index < charArr.Length)
                {
                    this.oneWordBackHandler(GetOneWord(charArr));
                }
                else
                {
                    // Empty Content reaches this branch on the first emitting tick, so the
                    // completion handler still runs once.
                    this.isRun = false;
                    if (overHandler != null)
                        overHandler(_mapEventVo);
                    this.charArr = null;
                    this.index = 0;
                    this.oneWordBackHandler = null;
                    this.overHandler = null;
                }
            }
        }
        protected override void gameUpdate()
        {
            if (isRun)
            {
                run();
            }
        }
        /// <summary>
        /// A bracket starts a two-pass read that takes everything through the second ']' as one
        /// piece, so "[c]hi[/c]" comes back whole: pass one gathers "[c]" and pass two "hi[/c]".
        /// Any other character comes back alone.
        /// </summary>
        string GetOneWord(char[] charArr)
        {
            var str = "";
            if (charArr[index] != '[')
            {
                str = charArr[index].ToString();
                index += 1;
            }
            else
            {
                for (var i = 0; i < 2; i += 1)
                {
                    while (index < charArr.Length && charArr[index] != ']')
                    {
                        str += charArr[index].ToString();
                        index += 1;
                    }
                    if (index < charArr.Length)
                        str += charArr[index].ToString();
                    index += 1;
                }
            }
            return str;
        }
    }
}
