/*
 * Shows one incoming friend application with the applicant's Menpai name and avatar, and forwards
 * accept or reject for that applicant's Uid to FriendSystemService. Each item answers its own yes
 * and no buttons and also the global FRIEND_QBTY and FRIEND_QBHL events, so when one of those
 * events fires, each registered item sends its own accept or reject. The FriendInfo comes from the
 * view's data in init. The listeners are added in OnRegister and removed in OnRemove.
 */
using ILRuntimeMVCS;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using Xiuxian.Zhangmen.Road;
using GEvent = ILRuntimeMVCS.GEvent;
using GlobalEvent = HotFix_XXGame.globals.GlobalEvent;
using UnityEngine;
using HotFix_XXGame.models;

namespace HotFix_XXGame.views.FriendSystem
{
    public class FriendApplyItem : MVCSView
    {
        public static string NAME = "FriendApplyItem";

        private FriendSystemService _friendSystemService;
        private FriendInfo _friendInfo;
        private FriendModel _friendModel;
        private GameModel _gameModel;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<FriendApplyItem>();
            view.GetComponent<FriendApplyItem>().isChange = true;
            view.GetComponent<FriendApplyItem>().changeSpeed = 6f;
        }

        public override void init()
        {
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _friendSystemService = getService(FriendSystemService.NAME) as FriendSystemService;
            _friendModel = getModel(FriendModel.NAME) as FriendModel;
            // The data must be a FriendInfo: the as cast yields null otherwise, and InitUI and
            // every handler read _friendInfo.Uid or Menpai without a check.
            _friendInfo = data as FriendInfo;
            InitUI();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_yes"]).onClick = OnYes;
            UIEventListener.Get(objDic["obj_no"]).onClick = OnNo;
            // Bulk handlers: FRIEND_QBTY runs the same accept as the yes button, and FRIEND_QBHL
            // the same reject as the no button, for this item's Uid.
            addEventListener(GlobalEvent.FRIEND_QBTY,OnYesGEvent);
            addEventListener(GlobalEvent.FRIEND_QBHL, OnNoGEvent);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.FRIEND_QBTY, OnYesGEvent);
            removeEventListener(GlobalEvent.FRIEND_QBHL, OnNoGEvent);
        }

        public override int depth()
        {
            return 60;
        }

        private void InitUI()
        {
            objDic["obj_name"].GetComponent<UILabel>().text = _friendInfo.Menpai;
            _gameModel.SetAvatar(_friendInfo, objDic["obj_tx"]);
        }

        private void OnYes(GameObject go)
        {
            DebugTest.Print("同意");
            // Only forwards the Uid to the service. This handler changes none of the item's own
            // UI.
            _friendSystemService.OnYesApply(_friendInfo.Uid);
        }

        private void OnYesGEvent(GEvent gEvent)
        {
            // Sends the same request as OnYes, without the debug print, when the FRIEND_QBTY event
            // fires.
            _friendSystemService.OnYesApply(_friendInfo.Uid);
        }

        private void OnNo(GameObject go)
        {
            DebugTest.Print("拒绝");
            _friendSystemService.OnNoApply(_friendInfo.Uid);
        }

        private void OnNoGEvent(GEvent gEvent)
        {
            // Sends the same request as OnNo, without the debug print, when the FRIEND_QBHL event
            // fires.
            _friendSystemService.OnNoApply(_friendInfo.Uid);
        }
    }
}
