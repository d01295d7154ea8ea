/*
 * Shows one candidate player in the friend-add list: the name label shows the candidate's Menpai,
 * the avatar is set through GameModel, and the add button shows whether the candidate's Uid is
 * already among the service's FriendInfos. The FriendInfo arrives as the view's data and is read
 * in init, so InitUI depends on init having stored it. A click on the add button, or the
 * FRIEND_YJTJ global event that each registered item listens for, sends an add request through
 * FriendSystemService and puts the button into a disabled waiting state. A click on the avatar
 * opens a FriendDetailUIView marked with DetailSource.FriendAddItem.
 */
using System;
using System.Linq;
using ILRuntimeMVCS;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using Xiuxian.Zhangmen.Road;
using GEvent = ILRuntimeMVCS.GEvent;
using GlobalEvent = HotFix_XXGame.globals.GlobalEvent;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using UnityEngine;
using HotFix_XXGame.models;
namespace HotFix_XXGame.views.FriendSystem
{
    public class FriendAddItem : MVCSView
    {
        public static string NAME = "FriendAddItem";

        private FriendSystemService _friendSystemService;
        private FriendModel _friendModel;
        private FriendInfo _friendInfo;
        private GameModel _gameModel;
        /// <summary>
        /// Attaches this view type to the object, then sets the inherited isChange to true and
        /// changeSpeed to 6 on the component just added.
        /// </summary>
        public override void addComponent(GameObject view)
        {
            view.AddComponent<FriendAddItem>();
            view.GetComponent<FriendAddItem>().isChange = true;
            view.GetComponent<FriendAddItem>().changeSpeed = 6;
        }

        public override void init()
        {
            _gameModel = getModel(GameModel.NAME)as GameModel;
            _friendSystemService = getService(FriendSystemService.NAME) as FriendSystemService;
            _friendModel = getModel(FriendModel.NAME) as FriendModel;
            // The view's data must be a FriendInfo: the as cast gives null for any other type, and
            // InitUI dereferences the result without a check.
            _friendInfo = data as FriendInfo;
            InitUI();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_add"]).onClick = AddFriend;
            // The subscription added here is removed in OnRemove. When FRIEND_YJTJ fires, each
            // item still subscribed sends its own AddFriend request.
            addEventListener(GlobalEvent.FRIEND_YJTJ, AddFriendEvent);
            UIEventListener.Get(objDic["obj_tx"]).onClick = ShowDetail;

        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.FRIEND_YJTJ, AddFriendEvent);
        }

        public override int depth()
        {
            return 60;
        }

        private void InitUI()
        {
            objDic["obj_name"].GetComponent<UILabel>().text = _friendInfo.Menpai;

            _gameModel.SetAvatar(_friendInfo, objDic["obj_tx"]);

            // Friend membership is checked by Uid. An existing friend gets the yitianjia sprite
            // and a disabled collider, which blocks clicks; anyone else gets tianjia with clicks
            // enabled.
            if (_friendSystemService.FriendInfos.Select(q => q.Uid).Contains(_friendInfo.Uid))
            {
                objDic["obj_add"].GetComponent<UISprite>().spriteName = "yitianjia";
                objDic["obj_add"].GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                objDic["obj_add"].GetComponent<UISprite>().spriteName = "tianjia";
                objDic["obj_add"].GetComponent<BoxCollider>().enabled = true;
            }
            // Resizes the sprite to its native pixel size after the sprite name is set, so each
            // swapped sprite is shown at its own size.
            objDic["obj_add"].GetComponent<UISprite>().MakePixelPerfect();
        }

        void ShowDetail(GameObject go)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/FriendSystem/FriendDetail", uiCanvas.transform, FriendDetailUIView.NAME, new FriendDetailUtil(DetailSource.FriendAddItem, _friendInfo)));
        }

        private void AddFriend(GameObject go)
        {
            DebugTest.Print(string.Format("添加好友{0}", _friendInfo.Uid));
            _friendSystemService.AddFriend(_friendInfo.Uid);
            // The button is switched to dengdai and disabled straight after the request, without
            // waiting for a reply, so a second click on the same item cannot send another request.
            objDic["obj_add"].GetComponent<UISprite>().spriteName = "dengdai";
            objDic["obj_add"].GetComponent<BoxCollider>().enabled = false;
            objDic["obj_add"].GetComponent<UISprite>().MakePixelPerfect();
        }

        private void AddFriendEvent(GEvent gEvent)
        {
            // Reuses the click handler. Passing null works because AddFriend never reads its
            // GameObject argument.
            AddFriend(null);
        }



    }
}
