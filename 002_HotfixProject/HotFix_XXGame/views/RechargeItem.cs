/*
 * Shows one purchase option: an amount of in-game currency and its price. A click opens a
 * confirmation popup, and confirming adds the amount to GameModel.rmb and shows a toast. init
 * reads the RechargeItemData before initUI fills the labels.
 */
using UnityEngine;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
using HotFix_XXGame.unitls;
using UnityEngine.UI;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using UnityEngine.Video;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// money is the price shown to the player; xyNum is the amount credited on confirmation.
    /// </summary>
    public class RechargeItemData
    {
        public float money;
        public int xyNum;
    }
    public class RechargeItem : MVCSView
    {
        public static string NAME = "RechargeItem";
        private GameModel _gameModel;
        private RechargeItemData _data;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<RechargeItem>();
        }
        public override void init()
        {
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _data = data as RechargeItemData;
            initUI();
        }
        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_bg"]).onClick = OnItem;
        }
        public override void OnRemove()
        {

        }
        public override int depth()
        {
            return 50;
        }
        private void OnItem(GameObject go)
        {
            // Only a confirm callback is set, so cancelling leaves rmb unchanged.
            ConfirmPopupData confirmPopupData = new ConfirmPopupData()
            {
                popupDes = $"是否花费{_data.money}元购买{_data.xyNum}仙玉",
                sureBtnDes = "确认",
                cancleBtnDes =  "取消",
                sureCB = (o) =>
                {
                    // The lambda captures this item's _data, so the amount credited is the xyNum
                    // held when the player confirms.
                    _gameModel.rmb += _data.xyNum;
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, $"获得 仙玉x{_data.xyNum}");

                },

            };
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, confirmPopupData));

        }
        private void initUI()
        {
          objDic["obj_xy"].GetComponent<UILabel>().text = $"{_data.xyNum}仙玉";
          // The "F" format prints fixed-point with the culture's default decimal digits, usually
          // two, so 6 shows as 6.00.
          objDic["obj_money"].GetComponent<UILabel>().text = $"{_data.money:F}";
        }
    
    }
}
