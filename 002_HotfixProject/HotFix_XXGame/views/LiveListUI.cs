/*
 * Shows the list of live rooms and lets the player start a broadcast or close the panel. init
 * resets _isOpenedLive and requests the list. The LIVE_LIST event later delivers an AckLiveList,
 * which showLiveList turns into one LiveItem for each room the player does not host. Starting a
 * broadcast goes through LiveCreate, and the ENTER_LIVE_ROOM event then spawns LivePopBtn,
 * requests quiz guest details and destroys this panel. Listeners added in OnRegister are removed
 * in OnRemove.
 */
using System;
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
  public class LiveListUI : MVCSView
  {
    public static string NAME = "LiveListUI";
    private LiveStreamService _liveStreamService;
    private LiveStreamModel _liveStreamModel;
    private GameModel _gameModel;
    /// <summary>
    /// Only init resets this flag; showLiveList can set it to true but never back to false.
    /// </summary>
    private bool _isOpenedLive;


		public override void addComponent(GameObject obj)
		{
      obj.AddComponent<LiveListUI>();
    }		
		
    public override void init()
    {
      _liveStreamService = getService(LiveStreamService.NAME) as LiveStreamService;
      _liveStreamModel = getModel(LiveStreamModel.NAME) as LiveStreamModel;
      _gameModel = getModel(GameModel.NAME) as GameModel;
      
      _isOpenedLive = false;
      
      // Null-conditional call: if the service lookup failed, no request is sent and the grid is
      // never filled.
      _liveStreamService?.LiveGetList();
		}

		public override void OnRegister()
		{
      UIEventListener.Get(objDic["obj_liveBtn"]).onClick = onLiveBtn;
      UIEventListener.Get(objDic["obj_closeBtn"]).onClick = onClose;
      addEventListener(GlobalEvent.CLOSE_LIVE_LIST_UI, closeUI);
      addEventListener(GlobalEvent.LIVE_LIST, onLiveList);
      addEventListener(GlobalEvent.ENTER_LIVE_ROOM, onEnterLive);
    }

		public override void OnRemove()
		{
      removeEventListener(GlobalEvent.CLOSE_LIVE_LIST_UI, closeUI);
      removeEventListener(GlobalEvent.LIVE_LIST, onLiveList);
      removeEventListener(GlobalEvent.ENTER_LIVE_ROOM, onEnterLive);
    }

		public override int depth()
		{
			return 50;
		}

    private void closeUI(GEvent gEvent)
    {
      UnityEngine.Object.Destroy(gameObject);
    }
    
    private void onLiveList(GEvent gEvent)
    {
      AckLiveList data = gEvent.data as AckLiveList;
      if (data == null)
      {
        return;
      }
      
      showLiveList(data);
    }

    private void onEnterLive(GEvent gEvent)
    {
      CreatObjVO openRankListUIVo = new CreatObjVO("ui_4/live/LivePopBtn", uiCanvas.transform, LivePopBtn.NAME);
      dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, openRankListUIVo);
      _liveStreamService.CdcGetGuestDetail(_liveStreamModel.CloudActId);

      // Both exits from this panel, entering a room and closing, reset MainUIView.doNotMove to
      // false.
      MainUIView.doNotMove = false;
      UnityEngine.Object.Destroy(gameObject);
    }

    private void onClose(GameObject btn)
    {
      UnityEngine.Object.Destroy(gameObject);
      MainUIView.doNotMove = false;
    }
    
    private void onLiveBtn(GameObject btn)
    {
      if (_liveStreamModel.IsLive)
      {
        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "直播中，不能再次开启直播");
        return;
      }
      
      // Nothing changes here on success; the panel only reacts to later events.
      _liveStreamService.LiveCreate(DataManager.cloudUserId, DataManager.cId);
    }

    private void showLiveList(AckLiveList liveList)
    {
      Transform grid = objDic["obj_grid"].transform;
      // Clears earlier entries so that a repeated LIVE_LIST response rebuilds the grid instead of
      // appending to it.
      NGUITools.DestroyChildren(grid);

      foreach (LiveRoomData item in liveList.Rooms)
      {
        if (item.AnchorInfo.Uid == _gameModel.UID)
        {
          _isOpenedLive = true;
          break;
        }
      }

      // && binds tighter than ||, so this reads as Count == 0 || (Count == 1 && _isOpenedLive).
      // For example, a list whose single room is the player's own shows the empty hint, and the
      // loop below creates no items.
      objDic["obj_empty"].SetActive(liveList.Rooms.Count == 0 || liveList.Rooms.Count == 1 && _isOpenedLive);
      
      foreach (LiveRoomData item in liveList.Rooms)
      {
        if (item.AnchorInfo.Uid == _gameModel.UID)
        {
          continue;
        }
        
        // Each item carries _isOpenedLive so that LiveItem can swap its button art and refuse to
        // join while the player hosts a room.
        LiveItemData vo = new LiveItemData(_isOpenedLive, item);
        CreatObjVO createObjVo = new CreatObjVO("ui_4/live/LiveItem", grid, LiveItem.NAME, vo);
        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, createObjVo);
      }

      // Re-lays out the grid's children after the item creations have been dispatched.
      grid.GetComponent<UIGrid>().Reposition();
    }
  }
}
