/*
 * Shows the items in the map bag as a grid, with a used/capacity label, and lets the player narrow
 * the grid by category tab and by a filter popup. init fetches the models and widgets, fills
 * condition with every level for categories 1 to 7, then builds the item list. After that,
 * gameUpdate creates one grid cell per call from that list. The tab handler and the popup's reply
 * both rewrite tempCondition, which is the part of condition that Where tests, and then they clear
 * the grid and rebuild the list. Refresh events clear and rebuild the same way, and closing gives
 * touch input back to the map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using UnityEngine;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;

namespace HotFix_XXGame.views
{
    public class MapBagUIView : MVCSView
    {
        public static string NAME = "MapBagUIView";

        private SetOutModel setOutModel;
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<MapBagUIView>();
        }

        /// <summary>
        /// Filled from objDic in init by widget name; btnAll to btnSpecial are the buttons named
        /// obj_group_jzd_0 to obj_group_jzd_7.
        /// </summary>
        public GameObject btnCloseBag, btnAll, btnZhuangbei, btnGongfa, btnMedicine, btnFabao, btnMaterial, btnTalisman, btnSpecial;
        private GameObject grid;

        private GameModel _gameModel;
        private NewItemModel _newItemModel;
        private ConfigModel _configModel;
        private PickUpService _pickUpService;
        /// <summary>
        /// Rebuilt by SetItemData and read in order by gameUpdate through _index; null between
        /// ClearAllItem and the next SetItemData.
        /// </summary>
        private List<BaseItemData> _baseItemDatas; // 当前芥子袋内的基础物品数据;
        /// <summary>
        /// Position of the next entry of _baseItemDatas that gameUpdate will create; ClearAllItem
        /// resets it to 0 so a rebuild starts at the first item.
        /// </summary>
        private int _index;
        private List<GameObject> leftBtns;

        /// <summary>
        /// One code per tab index from 0 to 7, in the same order as the jzd group buttons.
        /// </summary>
        private readonly List<int> itemTypes = new List<int>()
        {
            0, // 全部
            0200, // 装备
            101102120, // 功法, 刀,拳,剑 121 法宝
            0300, // 仙丹
            0500, // 材料
            100101, // 符箓
            0400, // 杂物
            6789, // 其他
        };

        /// <summary>
        /// Tab last picked; it starts at -1 so that the first press on any tab, including tab 0,
        /// gets past the repeat check in pressGroupHandler.
        /// </summary>
        int curSelectIndex = -1;

        public override void init()
        {
            setOutModel = getModel(SetOutModel.NAME) as SetOutModel;
            _newItemModel = getModel(NewItemModel.NAME) as NewItemModel;

            btnCloseBag = objDic["obj_zsy_bl_mask"];
            btnAll = objDic["obj_group_jzd_0"];
            btnZhuangbei = objDic["obj_group_jzd_1"];
            btnGongfa = objDic["obj_group_jzd_2"];
            btnMedicine = objDic["obj_group_jzd_3"];
            btnFabao = objDic["obj_group_jzd_4"];
            btnMaterial = objDic["obj_group_jzd_5"];
            btnTalisman = objDic["obj_group_jzd_6"];
            btnSpecial = objDic["obj_group_jzd_7"];
            leftBtns = new List<GameObject>() { btnAll, btnZhuangbei, btnGongfa, btnMedicine, btnFabao, btnMaterial, btnTalisman };

            _gameModel = getModel(GameModel.NAME) as GameModel;
            _configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _pickUpService = getService(PickUpService.NAME) as PickUpService;
            grid = objDic["obj_grid"];
            _index = 0;
            // Both dictionaries must exist before resetConditionToAll fills them and before
            // SetItemData runs, because Where reads tempCondition.
            condition = new Dictionary<int, List<int>>();
            tempCondition = new Dictionary<int, List<int>>();
            resetConditionToAll();
            SetItemData();
            // Records how many entries the first build produced; this is zero for an empty bag,
            // since SetItemData then leaves an empty list.
            curItemNum = _baseItemDatas.Count;
            SetCount();
        }


        // ---------------------------EventHandle------------------------------------
        public override void OnRegister()
        {
            // The mask behind the panel also serves as the close button.
            UIEventListener.Get(btnCloseBag).onClick = CloseMapBag;
            UIEventListener.Get(objDic["obj_btn_saixuan"]).onClick = ShaixuanHandler;

            // The popup replies through BACK_SHAIXUAN_MSG; here the GEvent overload of
            // ShaixuanHandler is bound, while the click above binds the GameObject overload.
            addEventListener(GlobalEvent.BACK_SHAIXUAN_MSG, ShaixuanHandler);
            addEventListener(GlobalEvent.REFRESH_MAPBAG1, RefreshMapBag);
            // A forced refresh always rebuilds, while REFRESH_MAPBAG1 first goes through the owner
            // check in RefreshMapBag.
            addEventListener(GlobalEvent.REFRESH_FORECE_MAPBAG, RefreshAllItems);

        }

        public override void OnRemove()
        {
            // Removes the same three handlers added in OnRegister so that no event reaches the
            // view after it is removed.
            removeEventListener(GlobalEvent.BACK_SHAIXUAN_MSG, ShaixuanHandler);
            removeEventListener(GlobalEvent.REFRESH_MAPBAG1, RefreshMapBag);
            removeEventListener(GlobalEvent.REFRESH_FORECE_MAPBAG, RefreshAllItems);
        }

        // ---------------------------预设体事件------------------------------------
        private void CloseMapBag(GameObject go)
        {
            Debug.Log("关闭芥子袋");
            // Gives touch back to the map and lets the main view move again before the bag object
            // is destroyed.
            dispatchEvent(GlobalEvent.MAP_TOUCH, true);
            MainUIView.doNotMove = false;
            (getService(DestroyService.NAME) as DestroyService).DestroyObj(gameObject);
        }

        // ---------------------------腐蚀UI 重写 popUp.cs事件------------------------------------
        public override int depth()
        {
            // Popup depth; MapPickResUIView and MapTeamRoleItem use 15.
            return 3;
        }

        //刷新UI 的数量
        private int curItemNum;

        /// <summary>
        /// Creates at most one grid cell per call, so a large bag is built over several updates.
        /// Each call tags the next entry as a JieZiDai item, stores its position in inParentTag,
        /// requests a MapBagItem prefab under grid, advances _index and repositions the grid. With
        /// 5 items, calls one to five create cells 0 to 4, and later calls do nothing until the
        /// list is rebuilt.
        /// </summary>
        protected override void gameUpdate()
        {
            if (_baseItemDatas != null && _baseItemDatas.Count > 0 && _index < _baseItemDatas.Count)
            {
                _baseItemDatas[_index].backpackItemType = BackpackItemType.JieZiDai; ;
                _baseItemDatas[_index].inParentTag = _index;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/jiezidai/MapBagItem", grid.transform, BackpackItem.NAME, _baseItemDatas[_index++]));
                grid.GetComponent<UIGrid>().Reposition();
                return;
            }
        }



        //======================================================================================

        /// <summary>
        /// 打开筛选框
        /// </summary>
        /// <param name="btn"></param>
        void ShaixuanHandler(GameObject btn)
        {
            Debug.Log("当前UI---筛选弹窗");
            // Passes the live condition dictionary, so the popup opens with the current
            // selections.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/jiezidai/ShaixuanTanchaung", uiCanvas.transform, ShaixuanTanchaung.NAME, condition));
        }

        private Dictionary<int, List<int>> condition;
        private Dictionary<int, List<int>> tempCondition;

        /// <summary>
        ///  筛选框中的内容返回
        /// </summary>
        /// <param name="evt"></param>
        void ShaixuanHandler(GEvent evt)
        {
            // A null payload, or one whose lists are all empty, counts as nothing chosen and
            // leaves the filter as it was.
            Dictionary<int, List<int>> dic = evt.data as Dictionary<int, List<int>>;
            // 检测dic为nul或者长度为0 表示都没选中
            bool active = false;
            if (dic != null)
            {
                foreach (var item in dic)
                {
                    if (item.Value.Count > 0)
                    {
                        active = true;
                        break;
                    }
                }
            }

            if (active)
            {
                // Only the keys already in condition (1 to 7) are kept. A key missing from the
                // reply gets an empty list, so that category then matches nothing. Each list is
                // copied so that later edits by the popup do not reach condition.
                Dictionary<int, List<int>> newCondition = new Dictionary<int, List<int>>();//创建新筛选条件
                foreach (var item in condition)
                {
                    if (dic.ContainsKey(item.Key))
                    {
                        newCondition.Add(item.Key, new List<int>(dic[item.Key])); //添加选中的值
                    }
                    else
                    {
                        newCondition.Add(item.Key, new List<int>()); //添加未选中的值
                    }
                }

                condition = new Dictionary<int, List<int>>(newCondition);
                // Re-derives tempCondition for the tab on screen so that the new levels apply to
                // it; getTempCondition also clears the grid before the rebuild.
                getTempCondition(curSelectIndex);

                ClearAllItem();
                SetItemData();
            }
        }


        // ---------------------------消息机制------------------------------------

        void RefreshMapBag(GEvent g)
        {
            if (g.data == null || !(g.data is ItemVO))
            {
                return;
            }

            var itemVo = g.data as ItemVO;
            // SetItemData lists items whose Owner is "-10000"; here, only a change to an item with
            // a different owner triggers a rebuild.
            if (itemVo != null && itemVo.Owner != "-10000")
            {
                RefreshAllItems();
            }
        }

        /// <summary>
        /// 刷新芥子袋 ui
        /// </summary>
        void RefreshAllItems(GEvent g = null)
        {
            ClearAllItem();
            SetItemData();
        }

        /// <summary>
        /// Gathers every item whose Owner is "-10000", whose isInbag is 1 and which Where accepts,
        /// updates the capacity label, and turns the list into slot data through the game model. An
        /// empty result leaves an empty, non-null list, so gameUpdate has nothing to create.
        /// </summary>
        void SetItemData()
        {
            isAllowGenerateItem = false;
            _baseItemDatas = null;

            var listItems = _newItemModel.AllItemVos.Values
              .Where(q => q != null && q.Owner == "-10000" && q.isInbag == 1).Where(Where)
              .ToList();

            SetCount();

            if (listItems.Count == 0)
            {
                _baseItemDatas = new List<BaseItemData>();
                return;
            }

            _baseItemDatas = _gameModel.GetSlotItemDatas(listItems);
            isAllowGenerateItem = true;
        }


        /// <summary>
        /// Sets categories 1 to 7 to accept levels 0 to 5, so every tab starts by showing
        /// everything. tempCondition holds the same list instances as condition, so the two stay in
        /// step until getTempCondition replaces tempCondition.
        /// </summary>
        void resetConditionToAll()
        {
            for (var i = 1; i < 8; i++)
            {
                condition.Add(i, new List<int> { 0, 1, 2, 3, 4, 5 });
                tempCondition.Add(i, condition[i]);
            }
        }

        /// <summary>
        /// Runs on a tab change: it narrows tempCondition to that tab, scrolls back to the top,
        /// then rebuilds the list.
        /// </summary>
        void onConditionChange(int index)
        {
            getTempCondition(index);
            objDic["obj_scroll_bar"].GetComponent<UIScrollBar>().value = 0;
            SetItemData();
        }


        private bool isAllowGenerateItem;

        /// <summary>
        /// Index 0 copies every category into a new dictionary, though the level lists stay shared;
        /// any other index keeps only that one category. For example, tab 3 leaves only key 3, so
        /// Where then passes only level-matched items of type 300.
        /// </summary>
        void getTempCondition(int index)
        {
            tempCondition.Clear();
            ClearAllItem();
            if (index == 0)
            {
                tempCondition = new Dictionary<int, List<int>>(condition);
                return;
            }
            tempCondition.Add(index, condition[index]);
        }


        /// <summary>
        /// Reacts only to the jzd group and ignores a press on the tab that is already selected.
        /// </summary>
        protected override void pressGroupHandler(string key, int index)
        {
            if (curSelectIndex == index)
                return;
            curSelectIndex = index;
            if (key == "jzd")
            {
                onConditionChange(index);
            }

        }

        /// <summary>
        /// Returns true as soon as the item matches any category in tempCondition at any of that
        /// category's chosen values, and false otherwise. Example: an item with type 205 and lv 2
        /// gives 205/100 = 2, so it passes when key 1 holds 2. Under tab 5, where only key 5
        /// remains, it fails because 205/100 is not 1.
        /// </summary>
        private bool Where(ItemVO itemVo)
        {
            if (condition == null)
                return true;

            foreach (var item in tempCondition)
            {
                foreach (var temp in tempCondition[item.Key])
                {
                    switch (item.Key)
                    {
                        case 1:
                            if (itemVo.type / 100 == 2 && itemVo.lv == temp)
                            {
                                return true;
                            }
                            break;
                        case 2:
                            // Integer division, so this covers types 1000 to 1999.
                            if (itemVo.type / 1000 == 1 && itemVo.lv == temp)
                            {
                                return true;
                            }
                            break;
                        case 3:
                            if (itemVo.type == 300 && itemVo.lv == temp)
                            {
                                return true;
                            }
                            break;
                        case 4:
                            // Materials are matched on kind rather than on level.
                            if (itemVo.type == 500 && itemVo.kind == (int)temp)
                            {
                                return true;
                            }
                            break;
                        case 5:
                            // Types 100 to 199.
                            if (itemVo.type / 100 == 1 && itemVo.lv == temp)
                            {
                                return true;
                            }
                            break;
                        case 6:
                            if (itemVo.type == 400 && itemVo.lv == temp)
                            {
                                return true;
                            }
                            break;
                        case 7:
                            // Types 600 to 999.
                            if (itemVo.type / 100 >= 6 && itemVo.type / 100 <= 9 && itemVo.lv == temp)
                            {
                                return true;
                            }
                            break;
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// Resets the creation position and destroys every grid cell before dropping the data list,
        /// so the next gameUpdate pass starts from an empty grid.
        /// </summary>
        void ClearAllItem()
        {
            _index = 0;
            NGUITools.DestroyChildren(grid.transform);
            if (_baseItemDatas != null)
            {
                _baseItemDatas.Clear();
                _baseItemDatas = null;
            }
            grid.GetComponent<UIGrid>().Reposition();
        }


        void SetCount()
        {
            // Shows the used volume over the rongliang of the backpack config for the current
            // backpackLv, for example 容量:12/40.
            var count = setOutModel.getAllItemInBackpackVolume();
            objDic["obj_label_volume"].GetComponent<UILabel>().text = "容量:" + count + "/" + setOutModel.getBackpackConfig(setOutModel.backpackLv).rongliang;
        }
    }
}
