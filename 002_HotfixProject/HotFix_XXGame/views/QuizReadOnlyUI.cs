/*
 * A read-only quiz panel that lists one QuizItem per slot with its bet count and shows a countdown
 * to the quiz end. initUI builds the items once from LiveStreamModel.CdcGuestDetailList.
 * gameUpdate refreshes the countdown label from CdcEndTime against the game model's server time.
 * The panel destroys itself on LIVE_STREAM_CLOSE or CLOSE_QUIZ_READONLY_UI.
 */
using System;
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.services;
using HotFix_XXGame.models;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using Google.Protobuf.Collections;
using HotFix_XXGame.unitls;
using LitJson;
using Newtonsoft.Json.Serialization;
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.views
{
  public class QuizReadOnlyUI : MVCSView
  {
    public static string NAME = "QuizReadOnlyUI";
    private LiveStreamModel _liveStreamModel;
    private GameModel _gameModel;
    
		public override void addComponent(GameObject obj)
		{
      obj.AddComponent<QuizReadOnlyUI>();
    }		
		
    public override void init()
    {
      _gameModel = getModel(GameModel.NAME) as GameModel;
      _liveStreamModel = getModel(LiveStreamModel.NAME) as LiveStreamModel;
      
      initUI();
		}

		public override void OnRegister()
		{
      addEventListener(GlobalEvent.LIVE_STREAM_CLOSE, closeUI);
      addEventListener(GlobalEvent.CLOSE_QUIZ_READONLY_UI, closeUI);
    }
    

		public override void OnRemove()
		{
      removeEventListener(GlobalEvent.LIVE_STREAM_CLOSE, closeUI);
      removeEventListener(GlobalEvent.CLOSE_QUIZ_READONLY_UI, closeUI);
    }

		public override int depth()
		{
			return 55;
		}

    protected override void gameUpdate()
    {
      // A zero end time leaves the countdown label untouched.
      if (_liveStreamModel.CdcEndTime != 0)
      {
        int endTime = _liveStreamModel.CdcEndTime;
        int subT = endTime - (int) _gameModel.serverTime;
        // Once subT turns negative, the label stops updating and keeps its last text. For example,
        // an end time of 1000 and a server time of 990 pass 10 to getTimeStr.
        if (subT >= 0)
        {
          objDic["obj_label_cd"].GetComponent<UILabel>().text = TimeNumToStr.getTimeStr(subT, false);
        }
      }
    }

    private void closeUI(GEvent gEvent)
    {
      UnityEngine.Object.Destroy(gameObject);
    }
    
    private void initUI()
    {
      Transform grid = objDic["obj_grid"].transform;
      NGUITools.DestroyChildren(grid);
      // With no detail list yet, ten slots with zero bets are shown; otherwise the list length
      // sets the slot count and each entry sets that slot's bet count.
      if (_liveStreamModel.CdcGuestDetailList.Count == 0)
      {
        for (int i = 0; i < 10; i++)
        {
          QuizItemData vo = new QuizItemData(i, 0);
          CreatObjVO createObjVo = new CreatObjVO("ui_4/live/QuizItem", grid, QuizItem.NAME, vo);
          dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, createObjVo);
        } 
      }
      else
      {
        for (int i = 0; i < _liveStreamModel.CdcGuestDetailList.Count; i++)
        {
          // The two-argument constructor leaves OnlyRead true, so these items show counts without
          // bet buttons.
          QuizItemData vo = new QuizItemData(i, _liveStreamModel.CdcGuestDetailList[i]);
          CreatObjVO createObjVo = new CreatObjVO("ui_4/live/QuizItem", grid, QuizItem.NAME, vo);
          dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, createObjVo);
        }
      }

      grid.GetComponent<UIGrid>().Reposition();
    }
  }
}
