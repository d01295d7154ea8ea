/*
 * Shows a grid of items for the tab picked in a tab group, plus a label of the carried count
 * against a capacity value. init loads the two models and calls updateUI, which fills the label
 * and then rebuilds the grid through updateScrollView. The same refresh runs on either of the two
 * events registered in OnRegister, while tab presses rebuild only the grid. Grid children are
 * created and updated by dispatching events rather than directly. The back button requests the
 * SetOutUI view before destroying this one.
 */
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class JieZiHuanUIView : MVCSView
    {
        public static string NAME = "JieZiHuanUIView";

        private GameModel gameModel;
        private SetOutModel setOutModel;
        private int viewIndex;

        /// <summary>
        /// Filter for each tab, indexed by viewIndex: each entry is a main type, optionally
        /// followed by '_'-separated subtypes, and is parsed by updateScrollView.
        /// </summary>
        private List<string> itemTypeList;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<JieZiHuanUIView>();
        }

        public override void init()
        {
            viewIndex = 0;
            
            itemTypeList = new List<string>() { "0", "300", "400", "1000" };

            gameModel = getModel(GameModel.NAME) as GameModel;
            setOutModel = getModel(SetOutModel.NAME) as SetOutModel;
            
            updateUI();
        }

        private void updateUI()
        {
            var nowCount = setOutModel.getHadCarryItemCount();
            // The label reads the carried count over the rongliang value of the config for the
            // current jiezihuanLv; for example, 12 carried and a rongliang of 40 give "12/40".
            objDic["obj_label_volume"].GetComponent<UILabel>().text = nowCount + "/" +
                                                                      setOutModel
                                                                          .getJieZiHuanConfig(setOutModel.jiezihuanLv)
                                                                          .rongliang;

            updateScrollView();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn_back"]).onClick = backHandler;
            UIEventListener.Get(objDic["obj_btn_add"]).onClick = addHandler;
            
            // Both events run the same handler, so either one refreshes the label and the grid.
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

        private void addHandler(GameObject btn)
        {
            
        }
        
        private void backHandler(GameObject btn)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO("ui_4/chufa/SetOutUI", uiCanvas.transform, SetOutUIView.NAME));
            Destroy(gameObject);
        }

        /// <summary>
        /// Only presses in the "tit" group switch tabs, and index must stay within itemTypeList
        /// because updateScrollView indexes it directly.
        /// </summary>
        protected override void pressGroupHandler(string key, int index)
        {
            if (key == "tit")
            {
                viewIndex = index;
                updateScrollView();
            }
        }

        private void updateScrollView()
        {
            var grid = objDic["obj_grid"].transform;

            List<ItemVO> itemList = new List<ItemVO>();

            // An entry like "300" splits into one part and is queried by type alone; an entry like
            // "3_1_2" would query type 3 with subtypes 1 and 2 and concatenate both results.
            var types = itemTypeList[viewIndex].Split('_');
            var type = int.Parse(types[0]);

            if (types.Length == 1)
            {
                var list = gameModel.getItemListByType(type);
                itemList = itemList.Concat(list).ToList();
            }
            else
            {
                for (int i = 1; i < types.Length; i++)
                {
                    var subType = int.Parse(types[i]);

                    var list = gameModel.getItemListByType(type, subType);
                    itemList = itemList.Concat(list).ToList();
                }
            }

            // Tab 0 discards the type-based list and shows the items returned for owner -20000
            // instead.
            if (viewIndex == 0)
            {
                itemList = gameModel.getItemListByOwner(-20000);
            }

            // Adds children only for indices the grid lacks yet; existing children are reused and
            // get their data refreshed in the next loop.
            for (int i = grid.childCount; i < itemList.Count; i++)
            {
                BaseItemData itemData = new BaseItemData()
                    { data = itemList[i], inParentTag = i, backpackItemType = BackpackItemType.JieZiDai };
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("ui/other/BackpackItem", grid, BackpackItem.NAME, itemData));
            }

            // Refreshes each child whose index has an item and destroys the rest. Unity's Destroy
            // takes effect at the end of the frame, so childCount stays stable during this loop.
            // Example: 5 children and 3 items update children 0 to 2 and destroy 3 and 4.
            for (int i = 0; i < grid.childCount; i++)
            {
                if (i < itemList.Count)
                {
                    BaseItemData itemData = new BaseItemData()
                        { data = itemList[i], inParentTag = i, backpackItemType = BackpackItemType.JieZiDai };
                    dispatchEvent(GlobalEvent.UPDATE_ITEM, itemData);
                }
                else
                {
                    Destroy(grid.GetChild(i).gameObject);
                }
            }

            grid.GetComponent<UIGrid>().Reposition();
        }
    }
}
