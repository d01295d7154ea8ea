/*
 * A detail popup for a shop goods entry. init takes a GoodsItemVO from view data, and initUI
 * resolves its itemId in ConfigModel.ItemVODic to fill the name, description and icon, with the
 * owned count coming from NewItemService. Clicking the mask plays the popup-close sound and
 * destroys the view.
 */
using System;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class ShopBuyDetails : MVCSView
    {
        public static string NAME = "ShopBuyDetails";
        private GameModel _gameModel;
        private ConfigModel _configModel;
        private NewItemService _newItemService;

        private GoodsItemVO _data;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<ShopBuyDetails>();
        }

        public override void init()
        {
            this._gameModel = this.getModel(GameModel.NAME) as GameModel;
            this._configModel = this.getModel(ConfigModel.NAME) as ConfigModel;
            this._newItemService =(NewItemService) this.getService(NewItemService.NAME);

            this._data = this.data as GoodsItemVO;

            this.initUI();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = onClose;
        }
        public override void OnRemove()
        {
            
        }
        public override int depth()
        {
            return 50;
        }


        private void initUI()
        {
            // The config entry is read by indexer, so the goods item must have an itemId present
            // in ItemVODic.
            ItemVO itemVO = _configModel.ItemVODic[_data.itemId];
            objDic["obj_icon_name"].GetComponent<UILabel>().text =  itemVO.name;
            objDic["obj_have_num"].GetComponent<UILabel>().text = $"{this._newItemService.GetCountByItemId(_data.itemId)}";
            // A null description is shown as an empty label.
            objDic["obj_item_des"].GetComponent<UILabel>().text = itemVO.des ?? "";
            // The icon is set from the config entry's itemId rather than from the goods record.
            this._gameModel.SetIcon(objDic["obj_sp_icon"], itemVO.itemId);
        }


        void onClose(GameObject btn)
        {
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOPOPCLOSE);
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }
}
