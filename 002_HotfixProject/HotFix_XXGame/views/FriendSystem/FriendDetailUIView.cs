/*
 * Shows a popup for one player, built from a FriendDetailUtil passed as the view's data, which
 * carries the FriendInfo and the DetailSource of the opener. It shows the name, the Uid and the
 * avatar, and offers chat, delete and black-list buttons plus a mask that closes it. Delete and
 * black-list send the Uid to FriendSystemService and then destroy the popup. Chat opens
 * ChatMainUIView with the same FriendInfo and leaves the popup open.
 */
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
    public class FriendDetailUIView : MVCSView
    {
        public static string NAME = "FriendDetailUIView";

        private FriendInfo _friendInfo;
        private DetailSource _detailSource;
        private FriendSystemService _friendSystemService;
        private GameModel _gameModel;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<FriendDetailUIView>();
        }

        public override void init()
        {
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _friendSystemService = getService(FriendSystemService.NAME)as FriendSystemService;
            var util = data as FriendDetailUtil;
            // Returns before InitUI when data is not a FriendDetailUtil, which leaves _friendInfo
            // unset and the labels and buttons as they were in the prefab.
            if (util == null)
            {
                return;
            }

            _friendInfo = util.FriendInfo;
            _detailSource = util.DetailSource;
            InitUI();
        }

        public override int depth()
        {
            // Returns 80, above the 60 used by the friend list items in this folder.
            return 80;
        }

        private void InitUI()
        {
            objDic["obj_name"].GetComponent<UILabel>().text = _friendInfo.Menpai;
            objDic["obj_id"].GetComponent<UILabel>().text = _friendInfo.Uid.ToString();
            _gameModel.SetAvatar(_friendInfo, objDic["obj_tx"]);
            InitBtn();
        }

        private void InitBtn()
        {
            // Hides obj_btn_5, the delete button wired in OnRegister, only when the popup comes
            // from an add-list item. Any other source keeps it.
            if(_detailSource == DetailSource.FriendAddItem)
            {
                objDic["obj_btn_5"].SetActive(false);
            }
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn_1"]).onClick = OnChat;
            UIEventListener.Get(objDic["obj_btn_5"]).onClick = DeleteFriend;
            UIEventListener.Get(objDic["obj_btn_6"]).onClick = AddBlackList;
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = Close;
        }

        void Close(GameObject go)
        {
            GameObject.Destroy(gameObject);
        }

        private void DeleteFriend(GameObject go)
        {
            DebugTest.Print("删除好友");
            _friendSystemService.DeleteFriend(_friendInfo.Uid);
            // Destroys the popup right after sending the request, without waiting for a result.
            GameObject.Destroy(gameObject);
        }

        private void AddBlackList(GameObject go)
        {
            DebugTest.Print("加入黑名单");
            _friendSystemService.AddBlackList(_friendInfo.Uid);
            GameObject.Destroy(gameObject);
        }

        private void OnChat(GameObject go)
        {
            // Opens the chat UI on the main canvas and passes the FriendInfo as its data. The
            // detail popup is not closed.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/chat/ChatMainUI", uiCanvas.transform, ChatMainUIView.NAME, _friendInfo));
            
        }


    }
}
