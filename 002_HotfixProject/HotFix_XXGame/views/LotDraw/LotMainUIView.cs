/*
 * Runs the lot-drawing screen in stages. A click on obj_btn sets _isStartDraw. gameUpdate then
 * lowers the alpha of obj_nobg's panel by 0.05 per update until it is 0 or below, and then plays
 * Spine animation "1" once and sets _isSpine. When that animation completes, Draw asks
 * LotDrawService to draw, starts a repeating timer that calls GetLotLeftTimeEffect, opens
 * LotEndUIView and destroys this screen. init resets both flags and starts the background music.
 */
using UnityEngine;
using HotFix_XXGame.unitls.TimerTask;
namespace HotFix_XXGame.views.LotDraw
{
    public class LotMainUIView : ILRuntimeMVCS.MVCSView
    {
        public static string NAME = "LotMainUIView";

        LotDrawService _lotDrawService;
        TimerSystemService _timerSystemService;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<LotMainUIView>();
        }


        bool _isStartDraw;
        bool _isSpine;
        public override void init()
        {
            // Passes two music names in one string array to the PLAY_BGM_OBO event.
            dispatchEvent(globals.GlobalEvent.PLAY_BGM_OBO, new string[] { "bgm_qiyun_duan", "bgm_qiyun" });
            _lotDrawService = getService(LotDrawService.NAME) as LotDrawService;
            _timerSystemService = getService(TimerSystemService.NAME) as TimerSystemService;
            _isStartDraw = false;
            _isSpine = false;
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_close"]).onClick = Close;
            UIEventListener.Get(objDic["obj_btn"]).onClick = OnDrawClick;
        }

        void Close(GameObject go)
        {
            dispatchEvent(globals.GlobalEvent.CREAT_OPEN_UI, new models.vo.CreatObjVO("ui_4/mainui/mainUI", uiCanvas.transform, MainUIView.NAME, null, true));
            GameObject.Destroy(gameObject);
        }

        protected override void gameUpdate()
        {
            // Once the spine has started, later updates do nothing, so the animation is started
            // and Complete is subscribed only once.
            if (_isSpine)
            {
                return;
            }
            if (_isStartDraw)
            {

                var data_panel = objDic["obj_nobg"].GetComponent<UIPanel>();
                // Starting from alpha 1, the fade takes about 20 updates, since 1 - 20 × 0.05 = 0.
                data_panel.alpha = data_panel.alpha - 0.05f;
                if (objDic["obj_nobg"].GetComponent<UIPanel>().alpha <= 0)
                {
                    objDic["obj_zsy_scalebl_spine"].SetActive(true);
                    // Draw is attached to this single non-looping run of animation "1", so the
                    // draw happens only after the animation finishes.
                    objDic["obj_zsy_scalebl_spine"].GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(0, "1", false).Complete += Draw;
                    _isSpine = true;
                }
            }
        }

        void OnDrawClick(GameObject go)
        {
            // Repeated clicks only set the same flag again and do not restart the fade.
            _isStartDraw = true;
        }

        void Draw(Spine.TrackEntry trackentry)
        {
            objDic["obj_zsy_scalebl_spine"].SetActive(false);
            _lotDrawService.OnDrawLot();
            // Uses the LotDrawTimer key, which is separate from the end view's
            // LotDrawLeftTimeRefresh. This view does not delete the task before it destroys
            // itself.
            _timerSystemService.AddTimeTask(TimerTaskKey.LotDrawTimer, _lotDrawService.GetLotLeftTimeEffect, null, 1f, -1, PeTimerUnit.Second);
            dispatchEvent(globals.GlobalEvent.CREAT_GAME_OBJ, new models.vo.CreatObjVO("ui/Lot/LotEndUI", uiCanvas.transform, LotEndUIView.NAME, null, false));
            GameObject.Destroy(gameObject);
        }
    }
}
