/*
 * Shows one jinglian entry: init caches the config and game models and NewItemService, takes the
 * view data as a jinglian, then fills the icon, name and description. A click opens a popup for
 * this single entry by dispatching a create-object event. A GJG_JINGLIAN_UPDATE_NUM event
 * refreshes the count label when its id matches this entry.
 */
using ILRuntimeMVCS;
using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.services;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using UnityEngine;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.views
{
    class GjgJingLianItem : MVCSView
    {
        public static string NAME = "GjgJingLianItem";

        //models
        ConfigModel configModel;
        GameModel gameModel;
        //vo

        jinglian jinglianData;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<GjgJingLianItem>();
        }

        NewItemService _newItemService;
        public override void init()
        {
            // Models and service are fetched before updateUI, which reads configModel.
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            gameModel = getModel(GameModel.NAME) as GameModel;

            _newItemService = getService(NewItemService.NAME) as NewItemService;

            // updateUI reads jinglianData.item_id, so data is expected to be a jinglian.
            jinglianData = data as jinglian;

            updateUI();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_brn_jinglian"]).onClick = OnJinglian;
            // The same handler is removed in OnRemove, so a removed view stops reacting to count
            // updates.
            addEventListener(GlobalEvent.GJG_JINGLIAN_UPDATE_NUM, updateNum);
        }
        
        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.GJG_JINGLIAN_UPDATE_NUM, updateNum);
        }

        public override int depth()
        {
            return 3;
        }


        private void OnJinglian(GameObject btn)
        {
            List<jinglian> listjl = new List<jinglian>();
            listjl.Add(jinglianData);
            JingLianTanChuangComeType type = new JingLianTanChuangComeType();

            // The popup receives type 1 and a one-element list holding only this entry.
            type.type = 1;
            type.listJL = listjl;

            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/gjg/JingLianTanchuangUI", uiCanvas.transform, JingLianTanchuangUIView.NAME, type));
            Debug.Log("点击了精炼");
        }


        void updateUI()
        {
            // Each line indexes ItemVODic by item_id, so an id missing from the config throws
            // KeyNotFoundException.
            ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_icon_jinglian"], configModel.ItemVODic[jinglianData.item_id]);
            objDic["obj_jinglianCailao_text"].GetComponent<UILabel>().text = configModel.ItemVODic[jinglianData.item_id].name;
            objDic["obj_jianjie"].GetComponent<UILabel>().text = configModel.ItemVODic[jinglianData.item_id].des;
        }

        void updateNum(GEvent gEvent)
        {
            // Event data is unboxed as an int item id; if it is 1001, only the entry whose item_id
            // is 1001 updates.
            if (jinglianData.item_id == (int)gEvent.data)
            {
                Debug.Log("精炼的ID是" + (int)gEvent.data + "原本的ID是" + jinglianData.item_id);
                // The count label is set only here, not in updateUI.
                objDic["obj_chuliang_text"].GetComponent<UILabel>().text = "" + _newItemService.GetCountByItemId(jinglianData.item_id);
            }

        }

    }
}
