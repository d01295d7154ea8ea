/*
 * Floating controls shown during a live session, for the quiz feature and for leaving the stream.
 * Behaviour splits on DataManager.PlayerType. For 1, the quiz button offers to start a paid quiz
 * or toggles the read-only quiz panel, and quitting closes the room through the service. For 2,
 * the quiz button requests the player's bet, the CDC_GET_MY_BET event then opens QuizUI, and
 * quitting stops playback. _QuizReadOnlyUIIsOpen is kept in step by the open and close events, and
 * CloseLogic resets the room and model state before destroying this view.
 */
using System;
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.services;
using HotFix_XXGame.models;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using CoolFramework;
using Google.Protobuf.Collections;
using LitJson;
using Newtonsoft.Json.Serialization;
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.views
{
  public class LivePopBtn : MVCSView
  {
    public static string NAME = "LivePopBtn";
    private LiveStreamService _liveStreamService;
    private LiveStreamModel _liveStreamModel;
    private GameModel _gameModel;
    private ConfigModel _configModel;
    /// <summary>
    /// Toggle state for the quiz panels: while it is true, a button press or a bet response closes
    /// the panel instead of opening another. CLOSE_QUIZ_READONLY_UI sent from elsewhere also clears
    /// it.
    /// </summary>
    private bool _QuizReadOnlyUIIsOpen;

		public override void addComponent(GameObject obj)
		{
      obj.AddComponent<LivePopBtn>();
    }		
		
    public override void init()
    {
      _liveStreamService = getService(LiveStreamService.NAME) as LiveStreamService;
      _liveStreamModel = getModel(LiveStreamModel.NAME) as LiveStreamModel;
      _gameModel = getModel(GameModel.NAME) as GameModel;
      _configModel = getModel(ConfigModel.NAME) as ConfigModel;

      _QuizReadOnlyUIIsOpen = false;
		}

		public override void OnRegister()
		{
      UIEventListener.Get(objDic["obj_quizBtn"]).onClick = onQuiz;
      UIEventListener.Get(objDic["obj_quitBtn"]).onClick = onQuit;
      addEventListener(GlobalEvent.CDC_GET_MY_BET, showGZQuizUI);
      addEventListener(GlobalEvent.CLOSE_QUIZ_READONLY_UI, closeQuizUi);
      addEventListener(GlobalEvent.OPEN_QUIZ_READONLY_UI, openQuizReadOnlyUi);
    }

		public override void OnRemove()
		{
      removeEventListener(GlobalEvent.CDC_GET_MY_BET, showGZQuizUI);
      removeEventListener(GlobalEvent.CLOSE_QUIZ_READONLY_UI, closeQuizUi);
      removeEventListener(GlobalEvent.OPEN_QUIZ_READONLY_UI, openQuizReadOnlyUi);
    }

		public override int depth()
		{
			// Returns 800, compared with 55 and 60 for the quiz views it spawns.
			return 800;
		}

    private void showGZQuizUI(GEvent gEvent)
    {
      QuizUIData data = gEvent.data as QuizUIData;

      if (data == null)
      {
        return;
      }

      // A zero actId is rejected with a toast before any time check.
      if (data.actId == 0)
      {
        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "主播暂未开启云竞猜活动");
        return;
      }

      // serverTime is cast to int before the comparison. With endTime 1000 and serverTime 1000 the
      // request is rejected, because entry closes at endTime itself.
      if (data.endTime <= (int)_gameModel.serverTime)
      {
        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "竞猜已开始，下次早点参加吧");
        return;
      }
      
      // When a panel is already open, this response closes it and clears the flag instead of
      // creating a second one.
      if (_QuizReadOnlyUIIsOpen)
      {
        dispatchEvent(GlobalEvent.CLOSE_QUIZ_READONLY_UI);
        _QuizReadOnlyUIIsOpen = false;
        return;
      }

      int subT = data.endTime - (int) _gameModel.serverTime;

      if (subT <= 0)
      {
        data.endTime = 0;
      }
      
      // QuizUI receives the same QuizUIData instance as its data.
      CreatObjVO vo = new CreatObjVO("ui_4/live/QuizUI", uiCanvas.transform, QuizUI.NAME, data);
      dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, vo);
      _QuizReadOnlyUIIsOpen = true;
    }

    private void closeQuizUi(GEvent gEvent)
    {
      _QuizReadOnlyUIIsOpen = false;
    }
    
    private void openQuizReadOnlyUi(GEvent gEvent)
    {
      _QuizReadOnlyUIIsOpen = true;
      CreatObjVO vo = new CreatObjVO("ui_4/live/QuizReadOnlyUI", uiCanvas.transform, QuizReadOnlyUI.NAME);
      dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, vo);
    }

    private void onQuit(GameObject btn)
    {
      string tipStr = "";
      // PlayerType values 1 and 2 select the prompt text; any other value leaves the prompt empty
      // but still opens the popup.
      if (DataManager.PlayerType == 1)
      {
        tipStr = "是否确定关闭直播？";
      }
      else if (DataManager.PlayerType == 2)
      {
        tipStr = "是否确定退出直播间？";
      }
      
      ConfirmPopupData data = new ConfirmPopupData();
      data.popupDes = tipStr;
      data.sureBtnDes = "确定";
      data.cancleBtnDes = "我再想想";
      data.sureCB = CloseLogic;
      
      CreatObjVO vo = new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, data);
      dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, vo);
    }

    /// <summary>
    /// DataManager.roomId and streamId are read by the service and ZegoUtils calls before
    /// DataManager.ResetLiveData runs.
    /// </summary>
    private void CloseLogic(object o)
    {
      if (DataManager.PlayerType == 1)
      {
        _liveStreamService.LiveClose(DataManager.roomId);
      }
      else if (DataManager.PlayerType == 2)
      {
        ZegoUtils.StopPlaySteam(DataManager.streamId);
      }
      
      ZegoUtils.LogOutRoom(DataManager.roomId);
      // LiveStreamUI handles this event by reopening the main UI, and QuizReadOnlyUI handles it by
      // destroying itself.
      dispatchEvent(GlobalEvent.LIVE_STREAM_CLOSE);
      DataManager.ResetLiveData();
      _liveStreamModel.ResetModel();
      // IsLive is set to false explicitly after ResetModel; LiveListUI and LiveItem read it to
      // block starting or joining another live session.
      _liveStreamModel.IsLive = false;
      UnityEngine.Object.Destroy(gameObject);
    }

    private void onQuiz(GameObject btn)
    {
      if (DataManager.PlayerType == 1)
      {
        // CloudActType 0 offers the host the paid start; any other value toggles the read-only
        // panel and MainUIView.doNotMove with it.
        if (_liveStreamModel.CloudActType == 0)
        {
          tipStartQuiz();
        }
        else
        {
          if (_QuizReadOnlyUIIsOpen)
          {
            dispatchEvent(GlobalEvent.CLOSE_QUIZ_READONLY_UI);
            _QuizReadOnlyUIIsOpen = false;
            MainUIView.doNotMove = false;
          }
          else
          {
            // Guest details are requested before the panel is created; QuizItem keeps counts
            // current through CDC_GUEST_DETAIL_CHANGE.
            _liveStreamService.CdcGetGuestDetail(_liveStreamModel.CloudActId);
            CreatObjVO vo = new CreatObjVO("ui_4/live/QuizReadOnlyUI", uiCanvas.transform,
              QuizReadOnlyUI.NAME);
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, vo);
            _QuizReadOnlyUIIsOpen = true;
            MainUIView.doNotMove = true;
          }
        }
      }
      else if (DataManager.PlayerType == 2)
      {
        // For this player type no panel is opened here; the reply arrives as CDC_GET_MY_BET and
        // showGZQuizUI decides what happens.
        _liveStreamService.CdcGetMyBet(DataManager.roomId);
      }
    }

    private void tipStartQuiz()
    {
      // The deposit is twice the entry at index 1 of drawGfNeed2; for example, an entry of 50
      // gives 100.
      int needXY = _configModel.drawGfNeed2[1] * 2;
      ConfirmPopupData data = new ConfirmPopupData();
      data.popupDes = string.Format("[FFEBC6]云竞猜开启后，你需要先支付[-][ff0000]{0}[-][FFEBC6]仙玉作为保证金，观看直播的玩家可以参与竞猜，猜中天阶功法的玩家可获得奖励，所有抽取的功法都会赠送给玩家。[-]", needXY);
      data.cancleBtnDes = "关闭";
      data.sureBtnDes = "我知道了";
      data.sureCB =  o =>
      {
        // The balance is checked and deducted on the client before CdcCreate is called. When the
        // balance is too low, nothing is deducted and only a toast is shown.
        if (_gameModel.rmb >= needXY)
        {
          _gameModel.rmb -= needXY;
          _liveStreamService.CdcCreate();
        }
        else
        {
          dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "您所持有的仙玉不足");
        }
      };
      data.cancelCB = null;
      data.isRichText = true;

      CreatObjVO vo = new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, data);
      dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, vo);
    }
  }
}
