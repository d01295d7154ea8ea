/*
 * Lists the items that can be carried, with a label of the carried count over the limit for the
 * current level. updateUI writes the label from setOutModel and then syncs the grid. The grid
 * keeps existing cells, adds cells for extra items and destroys surplus cells. The view refreshes
 * on backpack level-up and capacity events, and the back button reopens the set-out panel before
 * destroying this one.
 */
using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class JieZiHuanSelectView : MVCSView
    {
        public static string NAME = "JieZiHuanSelectView";

        private GameModel gameModel;
        private SetOutModel setOutModel;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<JieZiHuanSelectView>();
        }

        public override void init()
        {
            gameModel = getModel(GameModel.NAME) as GameModel;
            setOutModel = getModel(SetOutModel.NAME) as SetOutModel;
            updateUI();
        }

        private void updateUI()
        {
            int item_count = setOutModel.getHadCarryItemCount();
            // Shows the carried count over the rongliang of the config for jiezihuanLv, for
            // example 12/30.
            objDic["obj_label_volume"].GetComponent<UILabel>().text = item_count + "/" + setOutModel.getJieZiHuanConfig(setOutModel.jiezihuanLv).rongliang;

            updateScrollView();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn_back"]).onClick = backHandler;
            UIEventListener.Get(objDic["obj_btn_add"]).onClick = addHandler;
            // Both events go to the same handler and redraw the label and the grid.
            addEventListener(GlobalEvent.BACKPACK_LV_UP, OnBackbackLvUp);
            addEventListener(GlobalEvent.SETOUT_UPDATE_RONGLINAG, OnBackbackLvUp);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.BACKPACK_LV_UP, OnBackbackLvUp);
            removeEventListener(GlobalEvent.SETOUT_UPDATE_RONGLINAG, OnBackbackLvUp);
        }

        private void OnBackbackLvUp(GEvent evt)
        {
            updateUI();
        }

        private void backHandler(GameObject btn)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/chufa/SetOutUI", uiCanvas.transform, SetOutUIView.NAME));
            Destroy(this.gameObject);
        }

        private void addHandler(GameObject btn)
        {
        }

        //更新背包scrollview
        private void updateScrollView()
        {
            Transform grid = objDic["obj_grid"].transform;
            List<ItemVO> itemList = setOutModel.getCanCarryItemList();

            // Creates cells only for list entries past the current child count, so existing cells
            // are reused rather than recreated.
            for (int i = grid.childCount; i < itemList.Count; i++)
            {
                BaseItemData itemData = new BaseItemData();
                itemData.data = itemList[i];
                itemData.inParentTag = i;
                itemData.backpackItemType = BackpackItemType.JieZiHuanSelect;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("ui/other/BackpackItem", grid, BackpackItem.NAME, itemData));
            }

            // Cells below the list length get fresh data through UPDATE_ITEM; the rest are
            // destroyed.
            for (int i = 0; i < grid.childCount; i++)
            {
                if (i < itemList.Count)
                {
                    BaseItemData itemData = new BaseItemData();
                    itemData.data = itemList[i];
                    itemData.inParentTag = i;
                    itemData.backpackItemType = BackpackItemType.JieZiHuanSelect;
                    dispatchEvent(GlobalEvent.UPDATE_ITEM, itemData);
                }
                else
                {
                    // Unity defers Destroy to the end of the frame, so childCount does not shrink
                    // during this loop.
                    Destroy(grid.GetChild(i).gameObject);
                }
            }

            grid.GetComponent<UIGrid>().Reposition();
        }
    }
}
