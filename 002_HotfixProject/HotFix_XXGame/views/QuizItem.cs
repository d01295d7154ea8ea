/*
 * Shows one numbered quiz slot built from a QuizItemData. In read-only mode it shows how many
 * guests bet on the slot and keeps that count current through CDC_GUEST_DETAIL_CHANGE; otherwise
 * it shows a bet button whose state comes from BetBtnType. Confirming a bet calls CdcGuestBet and
 * then broadcasts CDC_BET_CARD with the slot index. Every listening QuizItem then disables its
 * button if it is the chosen slot and hides it if not.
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
  /// <summary>
  /// Index is zero-based; the label and the bet sent to the service both use Index + 1.
  /// </summary>
  public class QuizItemData
  {
    public int Index;
    public int BetNumbers;
    public int ActId;
    /// <summary>
    /// Defaults to true, so the two-argument constructor used by QuizReadOnlyUI produces read-only
    /// slots.
    /// </summary>
    public bool OnlyRead;
    /// <summary>
    /// 0 shows an active join button, 1 a disabled one labelled as already bet, and 2 hides it; any
    /// other value leaves the button as the prefab set it.
    /// </summary>
    public int BetBtnType;

    public QuizItemData(int index, int betNumbers, int actId = 0,  bool onlyRead = true, int betBtnType = 0)
    {
      Index = index;
      BetNumbers = betNumbers;
      ActId = actId;
      OnlyRead = onlyRead;
      BetBtnType = betBtnType;
    }
  }
  
  public class QuizItem : MVCSView
  {
    public static string NAME = "QuizItem";
    private LiveStreamService _liveStreamService;
    private QuizItemData _quizItemData;


		public override void addComponent(GameObject obj)
		{
      obj.AddComponent<QuizItem>();
    }		
		
    public override void init()
    {
      _liveStreamService = getService(LiveStreamService.NAME) as LiveStreamService;
      _quizItemData = data as QuizItemData;
      
      initUI();
		}

		public override void OnRegister()
		{
      UIEventListener.Get(objDic["obj_inRoom"]).onClick = onJoin;
      addEventListener(GlobalEvent.CDC_GUEST_DETAIL_CHANGE, updateUI);
      addEventListener(GlobalEvent.CDC_BET_CARD, betCard);
    }

		public override void OnRemove()
		{
      removeEventListener(GlobalEvent.CDC_GUEST_DETAIL_CHANGE, updateUI);
      removeEventListener(GlobalEvent.CDC_BET_CARD, betCard);
    }

		public override int depth()
		{
			return 60;
		}

    private void updateUI(GEvent gEvent)
    {
      QuizItemData data = gEvent.data as QuizItemData;
      if (data == null)
      {
        return;
      }
      // Only read-only items react, and only the one whose Index matches the event's Index.
      if (_quizItemData.OnlyRead && data.Index == _quizItemData.Index)
      {
        objDic["obj_joinNum"].GetComponent<UILabel>().text =
          string.Format("{0}人参与", data.BetNumbers);
      }
    }
    
    private void betCard(GEvent gEvent)
    {
      // The cast unboxes the event data and requires it to be a boxed int index.
      int index = (int) gEvent.data;
      if (_quizItemData.Index == index)
      {
        objDic["obj_inRoom"].GetComponent<UIButton>().isEnabled = false;
        objDic["obj_btnLab"].GetComponent<UILabel>().text = "已下注";
      }
      else
      {
        // Every other slot loses its button once any slot has been bet on.
        objDic["obj_inRoom"].SetActive(false);
      }
    }

    private void onJoin(GameObject btn)
    {
      ConfirmPopupData data = new ConfirmPopupData();
      data.popupDes = string.Format("是否竞猜第{0}本功法为天阶功法，如果竞猜成功，有几率获得此功法。", _quizItemData.Index + 1);
      data.sureBtnDes = "确定";
      data.cancleBtnDes = "我再想想";
      data.sureCB = o =>
      {
        // The service receives the one-based slot, while the event carries the zero-based Index
        // that betCard compares against. For example, the third slot has Index 2 and sends a bet
        // of 3.
        _liveStreamService.CdcGuestBet(_quizItemData.ActId, _quizItemData.Index + 1);
        dispatchEvent(GlobalEvent.CDC_BET_CARD, _quizItemData.Index);
      };

      CreatObjVO vo = new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, data);
      dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, vo);
    }

    private void initUI()
    {
      objDic["obj_inRoom"].SetActive(!_quizItemData.OnlyRead);
      objDic["obj_joinNum"].SetActive(_quizItemData.OnlyRead);
      
      // The integer addition runs before the string concatenation, so Index 0 shows "1".
      objDic["obj_num"].GetComponent<UILabel>().text = _quizItemData.Index + 1 + "";
      objDic["obj_joinNum"].GetComponent<UILabel>().text = 
        string.Format("{0}人参与", _quizItemData.BetNumbers) ;

      if (!_quizItemData.OnlyRead)
      {
        if (_quizItemData.BetBtnType == 0)
        {
          objDic["obj_inRoom"].GetComponent<UIButton>().isEnabled = true;
          objDic["obj_btnLab"].GetComponent<UILabel>().text =  "参与抽取";
        }
        else if (_quizItemData.BetBtnType == 1)
        {
          objDic["obj_inRoom"].GetComponent<UIButton>().isEnabled = false;
          objDic["obj_btnLab"].GetComponent<UILabel>().text =  "已下注";
        }
        else if (_quizItemData.BetBtnType == 2)
        {
          objDic["obj_inRoom"].SetActive(false);
        }
      }
    }
  }
}
