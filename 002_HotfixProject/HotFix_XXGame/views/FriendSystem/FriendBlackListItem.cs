/*
 * Shows one blocked player with Menpai name and avatar, and asks FriendSystemService to take that
 * player's Uid off the black list when obj_yc is clicked. The FriendInfo is taken from the view's
 * data in init before the UI is filled. It subscribes to no global events, so, unlike the add and
 * apply items, it has no bulk action and needs no OnRemove.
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
    public class FriendBlackListItem : MVCSView
    {
        public static string NAME = "FriendBlackListItem";

        private FriendSystemService _friendSystemService;
        private FriendInfo _friendInfo;
        private GameModel _gameModel;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<FriendBlackListItem>();
            view.GetComponent<FriendBlackListItem>().isChange = true;
            view.GetComponent<FriendBlackListItem>().changeSpeed = 6f;
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_yc"]).onClick = RemoveBlackList;
        }

        public override int depth()
        {
            return 60;
        }

        public override void init()
        {
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _friendSystemService = getService(FriendSystemService.NAME) as FriendSystemService;
            // The data must be a FriendInfo. InitUI and RemoveBlackList read its fields without a
            // null check.
            _friendInfo = data as FriendInfo;
            InitUI();
        }

        private void InitUI()
        {
            objDic["obj_name"].GetComponent<UILabel>().text = _friendInfo.Menpai;
            _gameModel.SetAvatar(_friendInfo, objDic["obj_tx"]);
        }

        private void RemoveBlackList(GameObject go)
        {
            // Only sends the request. The item stays on screen and keeps its button enabled after
            // the click.
            _friendSystemService.RemoveBlackList(_friendInfo.Uid);
        }


    }
}
