/*
 * Runs the cloud draw screen. onTen asks DrawCardService for a ten draw. When the result arrives,
 * either through CloudDrawHandler or the CDC_GUEST_DRAW_CB event, the Spine draw animation plays
 * and a coroutine opens CDCGainUI after 1.9 seconds. The results panel reads TenDrawCards from
 * LiveStreamModel itself, so the model must hold the new cards by then. While the screen is open
 * it sets MainUIView.doNotMove and switches the background music; both close paths clear the flag,
 * and OnRemove restores the map music and unregisters from the service and events.
 */
using System.Collections;
using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using Spine.Unity;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class CloudDrawCard : MVCSView, IDrawBackHandlerToUI
    {
        public static string NAME = "CloudDrawCard";

        private DrawCardService _drawCardService;

        private LiveStreamModel _liveStreamModel;

        /// <summary>
        /// Spine component on the draw animation object, cached in init.
        /// </summary>
        private SkeletonAnimation drawAnima;

        /// <summary>
        /// Guards onTen so only the first tap sends a request; init sets it true and nothing in
        /// this class sets it back.
        /// </summary>
        private bool m_canTap;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<CloudDrawCard>();
        }

        public override void init()
        {
            _drawCardService = this.getService(DrawCardService.NAME) as DrawCardService;

            _liveStreamModel = this.getModel(LiveStreamModel.NAME) as LiveStreamModel;

            drawAnima = objDic["obj_zennerix_scalebl_drawSpine"].GetComponent<SkeletonAnimation>();
            m_canTap = true;
            //---播放卡池背景音乐
            this.dispatchEvent(GlobalEvent.PLAY_BGM, "bgm_chouka");
            // Set while this screen is open; OnClose and OnCloseUI both clear it again.
            MainUIView.doNotMove = true;
        }

        public override void OnRegister()
        {
            // Registers this view as the service's draw-result handler; OnRemove logs it out
            // again.
            _drawCardService.registerUI(this);

            UIEventListener.Get(objDic["obj_btn_back"]).onClick = OnCloseUI;

            UIEventListener.Get(objDic["obj_btn_ten"]).onClick = onTen;

            addEventListener(GlobalEvent.CDC_GUEST_DRAW_CB, onDrawCB);

            addEventListener(GlobalEvent.CDC_CLOSE, OnClose);
        }

        public override void OnRemove()
        {
            this.dispatchEvent(GlobalEvent.PLAY_BGM, "bgm_bigmap");

            _drawCardService.logoutUI(this);

            removeEventListener(GlobalEvent.CDC_GUEST_DRAW_CB, onDrawCB);

            removeEventListener(GlobalEvent.CDC_CLOSE, OnClose);
        }

        public override int depth()
        {
            return 40;
        }

        /// <summary>
        /// 单抽结果
        /// </summary>
        /// <param name="isSuccess"></param>
        /// <param name="items"></param>
        /// <param name="msg"></param>
        public void DrawHandler(bool isSuccess, List<ItemGt> items, string msg = "")
        {
        }

        /// <summary>
        /// cdc结果
        /// </summary>
        /// <param name="items"></param>
        public void CloudDrawHandler(List<ItemVO> items)
        {
            // Starts the same animation-then-results sequence that the CDC_GUEST_DRAW_CB event
            // triggers.
            startDrawAnima();
        }

        /// <summary>
        /// 结果回调
        /// </summary>
        /// <param name="obj"></param>
        private void onDrawCB(GEvent obj)
        {
            startDrawAnima();
        }

        /// <summary>
        /// 关闭抽卡界面
        /// </summary>
        /// <param name="obj"></param>
        private void OnClose(GEvent obj)
        {
            // Close path for CDC_CLOSE from CDCGainUI; it does the same as the back button.
            GameObject.Destroy(this.gameObject);
            MainUIView.doNotMove = false;
        }

        /// <summary>
        /// 关闭界面
        /// </summary>
        /// <param name="btn"></param>
        private void OnCloseUI(GameObject btn)
        {
            GameObject.Destroy(this.gameObject);
            MainUIView.doNotMove = false;
        }

        /// <summary>
        /// 抽十次
        /// </summary>
        /// <param name="btn"></param>
        private void onTen(GameObject btn)
        {
            if(m_canTap)
            {
                m_canTap = false;
                _drawCardService.TenCDC(2, 1);    
            }
        }
        /// <summary>
        /// 开始抽卡动画
        /// </summary>
        private void startDrawAnima()
        {
            objDic["obj_zennerix_scalebl_drawSpine"].SetActive(true);
            // Plays animation "1" once on track 0; its Complete handler hides the object again.
            drawAnima.state.SetAnimation(0, "1", false).Complete += roleSpineComplete;

            // Runs alongside the animation rather than after it, so the coroutine's delay sets
            // when the results appear, not the animation's length.
            StartCoroutine(shopAward());

        }

        /// <summary>
        /// 抽卡动画结束
        /// </summary>
        /// <param name="trackEntry"></param>
        private void roleSpineComplete(Spine.TrackEntry trackEntry)
        {
            objDic["obj_zennerix_scalebl_drawSpine"].SetActive(false);

        }

        /// <summary>
        /// 显示抽卡结果
        /// </summary>
        /// <returns></returns>
        private IEnumerator shopAward()
        {
            // Fixed 1.9-second wait; TenDrawCards is read after the wait, not when the draw
            // started.
            yield return new WaitForSeconds(1.9f);
            List<ItemVO> items = _liveStreamModel.TenDrawCards;

            showAwardUI(items);
        }

        /// <summary>
        /// 打开抽卡结果界面
        /// </summary>
        /// <param name="items"></param>
        private void showAwardUI(List<ItemVO> items)
        {            
            // CDCGainUI receives no data object; it loads TenDrawCards from LiveStreamModel in its
            // own init.
            this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,new CreatObjVO("ui_4/live/" +  CDCGainUI.NAME, uiCanvas.transform, CDCGainUI.NAME));
        
        }

    }
}
