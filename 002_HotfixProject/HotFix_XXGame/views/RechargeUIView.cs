/*
 * Builds the recharge screen, drawn at depth 40. On init it caches the game and config models,
 * then fills the grid with one RechargeItem per recharge config entry. Clicking the back object
 * closes the screen: it turns map touch back on, clears MainUIView.doNotMove and destroys this
 * view's object.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using System.Collections.Generic;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class RechargeUIView:MVCSView
    {
        public static string NAME = "RechargeUIView";
        private GameModel _gameModel;
        private ConfigModel _configModel;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<RechargeUIView>();
        }
        public override void init()
        {
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _configModel = getModel(ConfigModel.NAME) as ConfigModel;

            initUI();
        }
        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_back"]).onClick = Close;
        }
        public override void OnRemove()
        {

        }
        public override int depth()
        {
            return 40;
        }
        private void Close(GameObject go)
        {
            dispatchEvent(GlobalEvent.MAP_TOUCH, true);
            MainUIView.doNotMove = false;
            (getService(DestroyService.NAME) as DestroyService).DestroyObj(gameObject);
        }
        private void initUI()
        {
            List<RechargeItemData> con = new List<RechargeItemData>();
            foreach (var item in _configModel.rechargeConfig)
            {
                // Each config key becomes xyNum and its value becomes money.
                RechargeItemData val = new RechargeItemData()
                {
                    money = item.Value,
                    xyNum = item.Key
                };
                con.Add(val);
            }
            Transform grid = objDic["obj_grid"].transform;
            // Clears any old items first, so running initUI again does not add duplicates.
            NGUITools.DestroyChildren(grid);
            foreach (var item in con)
            {
                // The item's prefab path, parent grid and view name go out in a CREAT_GAME_OBJ
                // event rather than being instantiated here.
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/recharge/RechargeItem", grid, RechargeItem.NAME,item ));
            }
            grid.GetComponent<UIGrid>().Reposition();
        }
    } 
}
