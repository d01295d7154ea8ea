/*
 * Renders one entry of the live-room list and lets the player join that room. init reads the
 * LiveItemData passed in as data, keeps its LiveRoomData, and fills the avatar, title and activity
 * marker before OnRegister wires the join button. A click is refused with a toast when the list
 * reported that this player already hosts a room, or when the stream model says a live session is
 * running. Otherwise inLvieRoom resolves a user id and display name and hands them, with the room
 * and stream ids, to LiveStreamService.InitLive.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.services;
using HotFix_XXGame.models;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using Google.Protobuf.Collections;
using LitJson;
using Newtonsoft.Json.Serialization;
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.views
{
  public class LiveItem : MVCSView
  {
    /// <summary>
    /// Set from data in init; its hasOpenLive flag drives both the button sprite and the click
    /// guard.
    /// </summary>
    private LiveItemData _liveItemData;
    private LiveRoomData _liveRoomData;
    private LiveStreamService _liveStreamService;
    private GameModel _gameModel;
    public static string NAME = "LiveItem";


		public override void addComponent(GameObject obj)
		{
      obj.AddComponent<LiveItem>();
    }		
		
    public override void init()
    {
      _liveStreamService = getService(LiveStreamService.NAME) as LiveStreamService;
      _gameModel = getModel(GameModel.NAME) as GameModel;
      // initUI reads _liveRoomData without a null check, so data must be a LiveItemData that
      // carries a room.
      _liveItemData = data as LiveItemData;
      if (_liveItemData != null)
      {
        _liveRoomData = _liveItemData.liveRoomData;
      }
      
      initUI();
		}

		public override void OnRegister()
		{
      UIEventListener.Get(objDic["obj_inRoom"]).onClick = onInRoom;

    }

		public override void OnRemove()
		{

		}

		/// <summary>
		/// Same depth as QuizItem; LiveListUI, which creates these items, returns 50.
		/// </summary>
		public override int depth()
		{
			return 60;
		}

    private void onInRoom(GameObject btn)
    {
      // Two sources are checked: the flag stored in the item when the list was built, and the
      // stream model's live state at click time, which may have changed since.
      if (_liveItemData.hasOpenLive || _liveStreamService._liveStreamModel.IsLive)
      {
        string liveStatusString = "您已经开启了直播，无法进入其他人的直播。";
        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, liveStatusString);
        return;
      }
      inLvieRoom();
    }
    
    private void initUI()
    {
      objDic["obj_avatar"].GetComponent<UISprite>().spriteName = _liveRoomData.AnchorInfo.Avatar;
      objDic["obj_des"].GetComponent<UILabel>().text = _liveRoomData.RoomInfo.RoomTitle;
      // The activity marker is shown only when the room's ActId is nonzero.
      objDic["obj_type"].SetActive(_liveRoomData.ActInfo.ActId != 0);
      
      // Only the button art changes here; the click itself is blocked in onInRoom.
      judgeBtn(!_liveItemData.hasOpenLive);
    }

    private void judgeBtn(bool canUse)
    {
      if (canUse)
      {
        objDic["obj_inRoom"].GetComponent<UISprite>().spriteName = "b-1-1";
        objDic["obj_inRoom"].GetComponent<UIButton>().normalSprite = "b-1-1";
      }
      else
      {
        objDic["obj_inRoom"].GetComponent<UISprite>().spriteName = "b-1-0";
        objDic["obj_inRoom"].GetComponent<UIButton>().normalSprite = "b-1-0";
      }
    }

    private void tipStartedLive()
    {
      ConfirmPopupData data = new ConfirmPopupData();
      data.popupDes = "您已开启直播，若要观看其他玩家直播则会自动退出直播，是否退出？";
      data.cancleBtnDes = "否";
      data.sureBtnDes = "是";
      data.sureCB = o => { inLvieRoom(); };
      data.cancelCB = null;
      data.isRichText = true;
      CreatObjVO vo = new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, data);
      dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, vo);
    }

    private void inLvieRoom()
    {
      string userIdStr = "";
      string userNameStr = "";

      // The cloud identity is preferred, and it falls back to the game model when the cloud value
      // is empty or equals the fixed default. Id and name are resolved independently, so a cloud
      // id can pair with a local mpName.
      if (DataManager.cloudUserId == "" || DataManager.cloudUserId == "1111")
      {
        userIdStr = _gameModel.UID.ToString();
      }
      else
      {
        userIdStr = DataManager.cloudUserId;
      }

      if (DataManager.cloudUserName == "" || DataManager.cloudUserName == "测试1111")
      {
        userNameStr = _gameModel.mpName;
      }
      else
      {
        userNameStr = DataManager.cloudUserName;
      }
      
      _liveStreamService.InitLive(2, _liveRoomData.RoomInfo.RoomId, _liveRoomData.RoomInfo.StreamId, userIdStr, userNameStr);
    }
  }
}
