/*
 * Plays an opening transition in which the obj_left and obj_right sprites slide apart and fade,
 * then dispatches OPEN_UI_IS_DONE. init plays a sound and schedules startClipHandler through
 * DoInvoke. The handler dispatches CREAT_GAME_OBJ with the CreatObjVO from data and sets isMove,
 * which starts the animation in gameUpdate. When it finishes, the sprites' positions and alpha are
 * restored and the view goes back through Destroy_pool.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using System;
using System.Linq;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class OpenUIView : MVCSView, IPool
    {
        public static string NAME = "OpenUIView";

        private float move = 500;
        private float alpha = 0.3f;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<OpenUIView>();
        }

        public override void init()
        {
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOJOINBUILD);
            startClip();
        }

        public override void OnRegister()
        {
        }

        public override void OnRemove()
        {
        }

        private void targetUIStatusUpdate(GEvent g = null)
        {
        }

        public void startClip(float time = 0.01f)
        {
            DoInvoke(startClipHandler, time);
        }

        private void startClipHandler(object obj = null)
        {
            CreatObjVO vo = (CreatObjVO)data;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, vo);
            isMove = 1;
        }

        private static float getFPSAdjust(float time)
        {
            Debug.Log(Application.targetFrameRate);
            var def = -48f * (time - (1.0f / (Application.targetFrameRate != -1 ? Application.targetFrameRate : 30))) + 1.0f;
            return Math.Max(def, 0.05f) * time;
        }

        private int isMove = 0;
        protected override void gameUpdate()
        {
            if(isMove != 0)
            {
                var t = Time.smoothDeltaTime;
                // Both step sizes grow every frame: move starts at 500 and gains 50 per second of
                // smoothed delta, so each frame's shift is larger than the last.
                move += (t * 50);
                alpha += (t * 0.01f);
                objDic["obj_left"].transform.localPosition -= new Vector3(move, 0, 0);
                objDic["obj_right"].transform.localPosition += new Vector3(move, 0, 0);

                UISprite l = objDic["obj_left"].GetComponent<UISprite>();
                // alpha is subtracted from the sprite's current alpha, so the fade compounds: at
                // roughly 0.3 per frame, a sprite at 1 reaches zero in about four frames.
                l.alpha = l.alpha - alpha;

                UISprite r = objDic["obj_right"].GetComponent<UISprite>();
                r.alpha = r.alpha - alpha;

                // Only the left sprite's x is checked, and isMove is zeroed before cleanup, so
                // cleanup runs once.
                if (isMove == 1 && objDic["obj_left"].transform.localPosition.x <= -1200)
                {
                    isMove = 0;
                    overHandleComplete();
                }
            }
        }

        private void overHandleComplete()
        {
            dispatchEvent(GlobalEvent.OPEN_UI_IS_DONE);
            objDic["obj_left"].transform.localPosition = Vector3.zero;
            objDic["obj_right"].transform.localPosition = Vector3.zero;
            objDic["obj_left"].GetComponent<UISprite>().alpha = 1;
            objDic["obj_right"].GetComponent<UISprite>().alpha = 1;
            Destroy_pool(this);
        }

        public override int depth()
        {
            return 9999;
        }

        public void removeComponent()
        {
            // Destroys only this component, leaving its GameObject in place.
            UnityEngine.Object.Destroy(this);
        }

        public void clear()
        {
        }
    }
}
