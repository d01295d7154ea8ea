/*
 * A live-stream screen that plays DataManager.streamId into obj_playRender on init. It offers
 * buttons to create the engine, log in and out of a room, and play a stream id typed into an
 * input. Leaving, either through the close button or the LIVE_STREAM_CLOSE event, opens the main
 * UI through CREAT_OPEN_UI and destroys this view.
 */
using System;
using ILRuntimeMVCS;
using CoolFramework;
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
  public class LiveStreamUI : MVCSView
  { 
    public static string NAME = "LiveStreamUI";

		public override void addComponent(GameObject obj)
		{
      obj.AddComponent<LiveStreamUI>();
    }		
		
    public override void init()
    {
      // Sends PLAY_BGM with an empty string as its data.
      dispatchEvent(GlobalEvent.PLAY_BGM, "");
      initUI();
    }

		public override void OnRegister()
		{
      UIEventListener.Get(objDic["obj_closeBtn"]).onClick = onClose;
      UIEventListener.Get(objDic["obj_create"]).onClick = onCreate;
      UIEventListener.Get(objDic["obj_login"]).onClick = onLogin;
      UIEventListener.Get(objDic["obj_logout"]).onClick = onLogout;
      UIEventListener.Get(objDic["obj_play"]).onClick = onPlay;
      addEventListener(GlobalEvent.LIVE_STREAM_CLOSE, closeHandler);
    }


		public override void OnRemove()
		{
      removeEventListener(GlobalEvent.LIVE_STREAM_CLOSE, closeHandler);
    }

		public override int depth()
		{
			return 55;
		}

    private void closeHandler(GEvent obj)
    {
      CreatObjVO vo = new CreatObjVO("ui_4/mainui/mainUI", uiCanvas.transform, MainUIView.NAME, null, true);
      dispatchEvent(GlobalEvent.CREAT_OPEN_UI, vo);
      UnityEngine.Object.Destroy(gameObject);
    }

    private void onClose(GameObject btn)
    {
      // Logs out of the fixed room id that onLogin and onLogout also use, not DataManager.roomId.
      ZegoUtils.LogOutRoom("123666");
      CreatObjVO vo = new CreatObjVO("ui_4/mainui/mainUI", uiCanvas.transform, MainUIView.NAME, null, true);
      dispatchEvent(GlobalEvent.CREAT_OPEN_UI, vo);
      UnityEngine.Object.Destroy(gameObject);
    }

    private void onCreate(GameObject go)
    {
      ZegoUtils.CreateEngine();
    }

    private void onLogin(GameObject go)
    {
      // Leaves the room stored in DataManager first. It then joins with a random value from 0 to
      // 9999 followed by "123", used for both of the first two arguments; for example, 42 yields
      // "42123".
      ZegoUtils.LogOutRoom(DataManager.roomId);
      string random = new System.Random().Next(0, 10000) + "123";

      ZegoUtils.LoginRoom(random, random, "123666");
    }

    private void onLogout(GameObject go)
    {
      ZegoUtils.LogOutRoom("123666");
    }
    
    private void onPlay(GameObject go)
    {
      // Plays whatever text the input holds; the value is logged first and is not checked for
      // emptiness.
      string streamId = objDic["obj_input"].GetComponent<UIInput>().value;
      Debug.Log("输入的 streamId：" + streamId);
      ZegoUtils.PullStream2Renderer(streamId, objDic["obj_playRender"]);
    }
    
    private void initUI()
    {
      ZegoUtils.PullStream2Renderer(DataManager.streamId, objDic["obj_playRender"]);
    }
  }
}
