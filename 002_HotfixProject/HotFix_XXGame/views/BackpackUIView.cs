/*
 * Shows the player's warehouse items as a recycled vertical list of rows holding four items each,
 * with tab and filter selection. init caches models and services, sizes the clip panel to
 * WrappedLineNum rows and hooks the wrap-content callback. After that, gameUpdate creates one row
 * object per frame until that many exist. updateScrollView rebuilds afterSortList from the item
 * model, the current tab (viewIndex) and the optional filter result (itemList), then
 * RefreshBackpackItemRows sends each row its slice through BACKPACK_CREATE_ROW events.
 * RowFirstIndex and SpineShowedRow track which row each recycled object holds, and ShowRowSpine
 * skips rows already in SpineShowedRow.
 */
namespace HotFix_XXGame.views
{
    using HotFix_XXGame.globals;
    using HotFix_XXGame.models;
    using HotFix_XXGame.models.vo;
    using HotFix_XXGame.services;
    using HotFix_XXGame.unitls;
    using System.Collections.Generic;
    using UnityEngine;
    using ILRuntimeMVCS;
    using System.Linq;
    using HotFix_XXGame;
    public class BackpackUIView : MVCSView
    {

        public static string NAME = "BackpackUIView";

        private GameModel gameModel;
        private SetOutModel setOutModel;
        private ConfigModel configModel;
        private NewItemModel _newItemModel;

        private SetOutService setOutService;

        private GameObject scrollView;

        //当前的资源index
        private int viewIndex = 0;

        //当前道具数量
        private int curIndex;

        //初始偏移量
        private Vector2 initialOffset;

        //是否初始化完成
        private bool isInitDone;

        //父物体缓存
        private Transform parent;

        /// <summary>
        /// Candidate items for the current tab before the isInbag check; updateScrollView clears
        /// and refills it on every refresh.
        /// </summary>
        public List<ItemVO> listAll;
        /// <summary>
        /// Slot data shown in the list, read four entries per row: display row r (r &gt; 0) holds
        /// entries (r-1)*4 to (r-1)*4+3.
        /// </summary>
        public List<BaseItemData> afterSortList;

        //tit 组下资源列表
        private List<string> itemTypeList;

        /// <summary>
        /// Result of the last non-empty filter; null means no filter, so updateScrollView reads
        /// straight from the item model. It persists across tab switches until an empty condition
        /// resets it.
        /// </summary>
        private List<ItemVO> itemList = null;

        private RedPointService _redPointService;

        private RedPointModel _redPointModel;

        private NewItemService _newItemService;

        /// <summary>
        /// Row height copied from the grid's UIGrid in init; used for panel sizing, scroll
        /// positions and the wrap content's item height.
        /// </summary>
        private float cellHeight;
        /// <summary>
        /// Number of row objects kept alive: rows fitting the view plus one. For a 600-high view
        /// and 150-high cells, CeilToInt(4) + 1 = 5.
        /// </summary>
        private int WrappedLineNum;
        /// <summary>
        /// Maps a row GameObject's instance id to the first afterSortList index it currently shows
        /// (row index times 4).
        /// </summary>
        private Dictionary<int, int> RowFirstIndex;
        /// <summary>
        /// Row numbers whose spine event has already been dispatched; ShowRowSpine skips any row
        /// found here.
        /// </summary>
        private HashSet<int> SpineShowedRow;
        /// <summary>
        /// Clip region read in init before initWrapContent resizes it, so the resize can be
        /// computed from the original height.
        /// </summary>
        private Vector4 initialScrollViewSize;
        /// <summary>
        /// Placeholder sent as the only item of rows with no data; showNum is 0 and the data comes
        /// from configModel.ItemVODic[1].
        /// </summary>
        private BaseItemData emptyFilledItemVo;

        /// <summary>
        /// Set when rows have been (re)filled; gameUpdate then requests spines for the visible rows
        /// once and clears it.
        /// </summary>
        private bool isRefreshed;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<BackpackUIView>();
        }

        /// <summary>
        /// Order matters: models, scrollView and cellHeight must be set before initWrapContent, and
        /// the wrap callback needs afterSortList and emptyFilledItemVo to exist before rows are
        /// created.
        /// </summary>
        public override void init()
        {
            _newItemService = (NewItemService)getService(NewItemService.NAME);

            dispatchEvent(GlobalEvent.PLAY_BGM_OBO, new string[] { "bgm_cangku_duan", "bgm_cangku" });
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOCANGKUSHOW);
            parent = objDic["obj_grid"].transform;
            viewIndex = 0;
            curIndex = 0;

            listAll = new List<ItemVO>();
            afterSortList = new List<BaseItemData>();
            itemTypeList = new List<string> {
            "0","200","101102120","300","500","100101","400","6789"};
            gameModel = getModel(GameModel.NAME) as GameModel;
            _newItemModel = getModel(NewItemModel.NAME) as NewItemModel;
            setOutModel = getModel(SetOutModel.NAME) as SetOutModel;
            setOutService = getService(SetOutService.NAME) as SetOutService;
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _redPointService = getService(RedPointService.NAME) as RedPointService;
            _redPointModel = getModel(RedPointModel.NAME) as RedPointModel;
            scrollView = objDic["obj_zsy_scrolldown_backpack_panel_scroll"];
            // Extends the top panel's clip region by the base class's addHeight, if any.
            setScrollAddHeightToDownWhole(objDic["obj_zsy_top_upPanel"].GetComponent<UIPanel>());
            // Must be read before initWrapContent, which changes baseClipRegion and uses this
            // value to compute the new height.
            initialScrollViewSize = scrollView.GetComponent<UIPanel>().baseClipRegion;
            cellHeight = parent.GetComponent<UIGrid>().cellHeight;
            initWrapContent();
            // Cleared so the first wrap callback for the last row resets the scroll position and
            // records initialOffset.
            isInitDone = false;
            itemList = null;
            updateUI();

        }

        private void updateUI()
        {
            // Label shows used volume over the capacity configured for the current backpack level,
            // e.g. "空间:12/40".
            int count = setOutModel.getAllItemInBackpackVolume();
            objDic["obj_label_volume"].GetComponent<UILabel>().text = "空间:" + count + "/" + setOutModel.getBackpackConfig(setOutModel.backpackLv).rongliang;

        }

        private void initWrapContent()
        {
            // One extra row beyond what fits on screen, so a recycled row is ready while the list
            // moves.
            WrappedLineNum = Mathf.CeilToInt(scrollView.GetComponent<UIPanel>().GetViewSize().y / parent.GetComponent<UIGrid>().cellHeight) + 1;
            // Adds the difference between the wanted height and the original height, so the clip
            // height becomes WrappedLineNum * cellHeight; with 5 rows of 150 and an original 600
            // the delta is +150.
            scrollView.GetComponent<UIPanel>().baseClipRegion += new Vector4(0, 0, 0, WrappedLineNum * cellHeight - initialScrollViewSize.w);
            // The list rests one cellHeight down; SpringToTop and ScrollBackToTop return it to
            // this same y.
            scrollView.transform.localPosition = new Vector3(0, cellHeight, 0);
            var scrollViewUI = scrollView.GetComponent<UIScrollView>();
            scrollViewUI.onDragFinished += SpringToTop;
            UICustomWrapContent uiWrapContent = parent.GetComponent<UICustomWrapContent>();
            // One column per wrap item because each wrapped object is a whole row of four items.
            uiWrapContent.itemColNum = 1;
            uiWrapContent.itemHeight = parent.GetComponent<UIGrid>().cellHeight;
            uiWrapContent.itemWidth = scrollView.GetComponent<UIPanel>().GetViewSize().x;
            uiWrapContent.mOnInitializeItem = wrapContentBehaviour;
            // The placeholder always uses the config entry with key 1, so that key must exist in
            // ItemVODic.
            emptyFilledItemVo = new BaseItemData() { showNum = 0, data = configModel.ItemVODic[1] };
            RowFirstIndex = new Dictionary<int, int>();
            SpineShowedRow = new HashSet<int>();
        }

        public override void OnRegister()
        {
            // Button clicks go through UIEventListener; game-wide events below are registered
            // separately and must be mirrored in OnRemove.
            UIEventListener.Get(objDic["obj_btn_back"]).onClick = backHandler;
            UIEventListener.Get(objDic["obj_btn_add"]).onClick = addHandler;
            UIEventListener.Get(objDic["obj_btn_saixuan"]).onClick = ShaixuanHandler;

            addEventListener(GlobalEvent.BACKPACK_ADD_ITEM, addItemHandler);
            addEventListener(GlobalEvent.BACKPACK_LV_UP, OnBackbackLvUp);
            addEventListener(GlobalEvent.BUILD_ENOUGH_LVUP, buildEnoughLvupHandler);
            addEventListener(GlobalEvent.BACK_SHAIXUAN_MSG, ShaixuanHandler);
            addEventListener(GlobalEvent.BACKPACK_CHANGE_UPDATE_SCROLLVIEW, ChangeUpdateScrollView);
            addEventListener(GlobalEvent.REFRESH_RED_POINT, RefreshRedPoint);
            addEventListener(GlobalEvent.BACKPACK_UPDATE_MESSAGE, ChangeUpdateScrollView);
        }



        /// <summary>
        /// Removes exactly the listeners added in OnRegister, with the same handler references, so
        /// none stay attached after the view goes away.
        /// </summary>
        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.BACKPACK_ADD_ITEM, addItemHandler);
            removeEventListener(GlobalEvent.BACKPACK_LV_UP, OnBackbackLvUp);
            removeEventListener(GlobalEvent.BUILD_ENOUGH_LVUP, buildEnoughLvupHandler);
            removeEventListener(GlobalEvent.BACK_SHAIXUAN_MSG, ShaixuanHandler);
            removeEventListener(GlobalEvent.BACKPACK_CHANGE_UPDATE_SCROLLVIEW, ChangeUpdateScrollView);
            removeEventListener(GlobalEvent.REFRESH_RED_POINT, RefreshRedPoint);
            removeEventListener(GlobalEvent.BACKPACK_UPDATE_MESSAGE, ChangeUpdateScrollView);
        }

        /// <summary>
        /// Wrap-content callback for a recycled row object: sends it the four items for realIndex,
        /// or the placeholder if isNotEmptyRow rejects that row, then records the new position.
        /// </summary>
        private void wrapContentBehaviour(GameObject g, int warpIndex, int realIndex)
        {
            dispatchEvent(GlobalEvent.BACKPACK_CREATE_ROW, new BackpackItemRowInfo()
            {
                gameObjectID = g.GetInstanceID(),
                rowNum = realIndex,
                generatedItems = isNotEmptyRow(realIndex) ? afterSortList.Skip((realIndex - 1) * 4).Take(4) : new List<BaseItemData>() { emptyFilledItemVo },
                isShown = isNotEmptyRow(realIndex)
            });
            // Fires once, when the last of the initial rows is first set up in place; it resets
            // the scroll, stores the clip offset later restored by ScrollBackToTop, and flags a
            // spine refresh.
            if (!isInitDone && warpIndex == realIndex && realIndex == WrappedLineNum - 1)
            {
                scrollView.GetComponent<UIScrollView>().ResetPosition();
                scrollView.transform.localPosition = new Vector3(0, cellHeight, 0);
                initialOffset = scrollView.GetComponent<UIPanel>().clipOffset;
                isInitDone = true;
                isRefreshed = true;
            }
            // Passes realIndex - 1 so the recorded index lines up with the afterSortList offset
            // (realIndex - 1) * 4 used above.
            updateRecord(g.GetInstanceID(), realIndex - 1);
        }

        /// <summary>
        /// Tracks where each row object sits and dispatches a spine for the row that has just come
        /// into range. The first sighting of an object only records it.
        /// </summary>
        private void updateRecord(int gid, int index)
        {


            if (!RowFirstIndex.ContainsKey(gid))
            {
                RowFirstIndex.Add(gid, index * 4);
                return;
            }

            //add newer spine
            if (RowFirstIndex.Values.Max() / 4 < index)
            {
                // Moving past the largest recorded row: e.g. values {0,4,8,12} and index 4 give
                // 12/4 = 3 < 4, so the lowest shown row is forgotten and row 4 (3+1) is shown
                // before this object's value becomes 16.
                if (SpineShowedRow.Count > 0) { SpineShowedRow.Remove(SpineShowedRow.Min()); }
                ShowRowSpine(RowFirstIndex.Values.Max() / 4 + 1);
            } else if (RowFirstIndex.Values.Min() > index)
            {
                // The opposite direction: the highest shown row is forgotten and a spine is
                // requested from the smallest recorded value.
                if (SpineShowedRow.Count > 0) { SpineShowedRow.Remove(SpineShowedRow.Max()); }
                ShowRowSpine(RowFirstIndex.Values.Min() / 4 + 1);
            }


            //update
            RowFirstIndex[gid] = index * 4;
        }

        /// <summary>
        /// Refills every existing row object from afterSortList after the data changes. It does
        /// nothing while gameUpdate is still creating rows; the wrap callback fills those rows as
        /// they appear.
        /// </summary>
        private void RefreshBackpackItemRows()
        {

            if (curIndex < WrappedLineNum) { return; }


            // Returning to the top first makes child i line up with row i in the loop below.
            ScrollBackToTop();
            for (int i = 0; i < parent.childCount; i++)
            {
                var child = parent.GetChild(i).gameObject;
                // Rows may have been deactivated by the wrap content; each child is reactivated
                // before it is refilled.
                child.SetActive(true);
                dispatchEvent(GlobalEvent.BACKPACK_CREATE_ROW, new BackpackItemRowInfo()
                {
                    gameObjectID = child.GetInstanceID(),
                    rowNum = i,
                    generatedItems = isNotEmptyRow(i) ? afterSortList.Skip((i - 1) * 4).Take(4) : new List<BaseItemData>() { emptyFilledItemVo },
                    isShown = isNotEmptyRow(i),
                    isRefreshed = true
                });
                updateRecord(child.GetInstanceID(), i - 1);
            }


            parent.GetComponent<UIGrid>().Reposition();
            // Disabling and then re-enabling in RefreshWrapMinMax makes Unity call OnDisable and
            // OnEnable on the wrap content after the new bounds are set.
            parent.GetComponent<UICustomWrapContent>().enabled = false;
            this.RefreshWrapMinMax();

            isRefreshed = true;
        }

        private void RefreshWrapMinMax()
        {
            parent.GetComponent<UICustomWrapContent>().enabled = true;
            // The lower bound grows with the number of data rows: 10 items give CeilToInt(2.5) =
            // 3, so minIndex = -4 and the range -4..0 spans five indices.
            parent.GetComponent<UICustomWrapContent>().minIndex = -Mathf.CeilToInt(afterSortList.Count / 4.0f) - 1;
            parent.GetComponent<UICustomWrapContent>().maxIndex = 0;
        }


        private void buildEnoughLvupHandler(GEvent evt)
        {
            var info = (LvupNeedVO)evt.data;

            if (info.buildIndex == GlobalBuildIndex.BACKPACK)
            {
                // For the backpack building the payload's obj is read as the target level.
                int backPackLv = (int)info.obj;

                setOutService.buildBackpackLvup(backPackLv);
            }
        }
        /// <summary>
        /// 添加仓库物品
        /// </summary>
        /// <param name="gEvent"></param>
        private void addItemHandler(GEvent gEvent)
        {
            var itemVo = (ItemVO)gEvent.data;
            // inParentTag takes the current listAll count, so it is the position after the items
            // gathered by the last refresh.
            var itemData = new BaseItemData()
            {
                data = itemVo,
                inParentTag = listAll.Count,
                backpackItemType = BackpackItemType.Backpack
            };
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/other/BackpackItem", parent, BackpackItem.NAME, itemData, false));
        }

        private void OnBackbackLvUp(GEvent evt)
        {
            updateUI();
        }

        /// <summary>
        /// 交互行为
        /// </summary>
        /// <param name="evt"></param>
        private void ChangeUpdateScrollView(GEvent evt)
        {
            // Both the capacity label and the list are rebuilt, because the event can change
            // volume as well as contents.
            Debug.Log("刷新事件");
            updateUI();
            updateScrollView();
        }

        /// <summary>
        /// 返回按钮
        /// </summary>
        /// <param name="btn"></param>
        private void backHandler(GameObject btn)
        {
            DebugTest.Print("删除道具红点");
            // Item red points are cleared before leaving, then the main UI is opened and this
            // view's object destroyed.
            _redPointService.RemoveRedPointItem();

            dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/mainui/mainUI", uiCanvas.transform, MainUIView.NAME, null, true));

            DestroyService destroyService = getService(DestroyService.NAME) as DestroyService;
            destroyService.DestroyObj(gameObject);
        }

        private void ShaixuanHandler(GEvent evt)
        {
            // Condition maps a category id (1–6) to selected values; a missing or all-empty
            // condition clears the filter.
            Dictionary<int, List<int>> condition = evt.data as Dictionary<int, List<int>>;
            foreach (var item in _newItemModel.AllItemVos)
            {
                if (item.Value != null)
                {
                    if (item.Value.Owner == "-10000")
                    {
                        listAll.Add(item.Value);
                    }
                }

            }
            // True if at least one category has a selected value.
            bool flag = false;
            if (condition != null)
            {
                foreach (var value in condition.Values)
                {
                    if (value.Count > 0)
                    {
                        flag = true;
                        break;
                    }
                }
            }
            if (flag)
            {
                // Only in-bag items owned by "-10000" are candidates; an item passes if it matches
                // any selected value in any category (OR across all).
                var inbag = _newItemModel.AllItemVos.Values.Where(q => q.Owner == "-10000" && q.isInbag == 1);
                itemList = inbag.Where(itemVo =>
                {
                    foreach (var item in condition)
                    {
                        foreach (var s in condition[item.Key])
                        {
                            switch (item.Key)
                            {
                                // Category 1 covers types 200–299 by integer division, e.g. type
                                // 205 with lv 3 matches a selection of 3.
                                case 1:
                                    if (itemVo.type / 100 == 2 && itemVo.lv == s)
                                    {
                                        return true;
                                    }

                                    break;
                                case 2:
                                    // Category 2 matches only the four listed types, compared by
                                    // lv.
                                    if (itemVo.type == 1000 || itemVo.type == 1100 || itemVo.type == 1200 || itemVo.type == 1300)
                                    {
                                        if (itemVo.lv == s)
                                        {
                                            return true;
                                        }
                                    }

                                    break;

                                case 3:
                                    if (itemVo.type == 300 && itemVo.lv == s)
                                    {
                                        return true;
                                    }
                                    break;
                                case 4:
                                    // Category 4 compares kind instead of lv.
                                    if (itemVo.type == 500 && itemVo.kind == s)
                                    {
                                        return true;
                                    }
                                    break;
                                case 5:
                                    if (itemVo.type == 100 && itemVo.lv == s)
                                    {
                                        return true;
                                    }
                                    break;

                                case 6:
                                    if (itemVo.type == 400 && itemVo.lv == s)
                                    {
                                        return true;
                                    }
                                    break;
                            }

                        }
                    }


                    // Keys outside 1–6 never match.
                    return false;
                }).ToList();
            }
            else
            {
                // Null tells updateScrollView to read from the full item model again.
                itemList = null;
            }

            updateScrollView();


        }

        /// <summary>
        /// 添加格子
        /// </summary>
        /// <param name="btn"></param>
        private void addHandler(GameObject btn)
        {



            // needBackpackLvup's result is changed and passed straight to the upgrade UI, so it
            // must not be null.
            LvupNeedVO need = null;

            int backPackLv = 0;
            int new_backPackLv = 0;

            int oldScal = 0;
            int newScal = 0;
            backPackLv = setOutModel.backpackLv;
            new_backPackLv = backPackLv + 1;

            // Capacities of the current and next level are shown in the message; getBackpackConfig
            // must have an entry for backpackLv + 1.
            need = setOutModel.needBackpackLvup();
            oldScal = setOutModel.getBackpackConfig(backPackLv).rongliang;
            newScal = setOutModel.getBackpackConfig(new_backPackLv).rongliang;
            string str = "将仓库容量从{0}提升至{1}\n";
            str = string.Format(str, oldScal, newScal);
            // buildIndex marks the request as the backpack's, which buildEnoughLvupHandler checks
            // when the upgrade is confirmed.
            need.buildIndex = GlobalBuildIndex.BACKPACK;
            List<string> list = new List<string>();
            list.Add(str);
            need.obj = list;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/BuildLvUp/BuildLvUpUI", uiCanvas.transform, UPupgradeUIView.NAME, need, false));
        }

        /// <summary>
        /// 点击了筛选按钮
        /// </summary>
        /// <param name="btn"></param>
        private void ShaixuanHandler(GameObject btn)
        {
            Debug.Log("当前UI---筛选弹窗");
            // Only opens the popup; the chosen condition comes back through BACK_SHAIXUAN_MSG to
            // the other ShaixuanHandler.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/backpack/ShaixuanTanchaung", uiCanvas.transform, ShaixuanTanchaung.NAME, null, false));
        }

        protected override void pressGroupHandler(string key, int index)
        {
            switch (key)
            {
                // index is used as viewIndex, which updateScrollView uses to index the eight-entry
                // itemTypeList, so it must be 0–7.
                case "tit":
                    dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOCHANGEBTN);
                    viewIndex = index;
                    objDic[string.Format("obj_redPoint_{0}", viewIndex)].SetActive(false);
                    bool tag = true;
                    // Tabs 1–7 are checked; tab 0's red point is hidden only when none of them is
                    // still active.
                    for (int i = 1; i < 8; i++)
                    {
                        if (objDic[string.Format("obj_redPoint_{0}", i)].activeSelf)
                        {
                            tag = false;
                        }
                    }
                    if (tag)
                    {
                        objDic[string.Format("obj_redPoint_{0}", 0)].SetActive(false);
                    }
                    updateScrollView();
                    break;
            }

        }



        /// <summary>
        /// Rebuilds afterSortList for the current tab and filter, then refills the rows from the
        /// top.
        /// </summary>
        private void updateScrollView()
        {
            listAll.Clear();
            // Resets a second panel to a fixed offset and position, independent of scrollView.
            objDic["obj_zsy_scrolldown"].GetComponent<UIPanel>().clipOffset = new Vector2(0, 0);
            objDic["obj_zsy_scrolldown"].transform.localPosition = new Vector3(47, -40, 0);

            string itemType = itemTypeList[viewIndex];
            int type = viewIndex;
            // Tab 0 shows every candidate; other tabs keep items whose GetItemTab equals
            // viewIndex.
            if (itemList != null)
            {
                Debug.Log("创建筛选的");
                if (type != 0)
                {
                    itemList.ForEach(q =>
                    {
                        if (_redPointService.GetItemTab(q) == type)
                        {
                            listAll.Add(q);
                        }
                    });


                }
                else
                {
                    itemList.ForEach(q => { listAll.Add(q); });
                }
            }
            else
            {
                Debug.Log("创建原本的");

                if (type != 0)
                {

                    foreach (var item in _newItemModel.AllItemVos)
                    {
                        if (item.Value != null)
                        {
                            if (_redPointService.GetItemTab(item.Value) == type)
                            {
                                if (item.Value.Owner == "-10000")
                                {
                                    listAll.Add(item.Value);
                                }
                            }
                        }

                    }
                }
                else
                {
                    foreach (var item in _newItemModel.AllItemVos)
                    {
                        if (item.Value != null && item.Value.Owner == "-10000")
                        {
                            listAll.Add(item.Value);
                        }

                    }
                }
            }
            var backpackItems = new List<ItemVO>();
            // Only items with isInbag == 1 reach the list, whichever source supplied listAll.
            for (int i = 0; i < listAll.Count; i++)
            {


                if(listAll[i].isInbag==1)
                {

                    Debug.Log("名字" + listAll[i].name + "数量" + listAll[i].num);
                    backpackItems.Add(listAll[i]);
                }
            }

            // GetSlotItemDatas turns the items into slot data, four of which fill a row.
            afterSortList = gameModel.GetSlotItemDatas(backpackItems, null);
            // Old row records would point into the previous list, so they and the shown-spine set
            // are reset before refilling.
            RowFirstIndex.Clear();
            SpineShowedRow.Clear();

            RefreshBackpackItemRows();
            


        }

        /// <summary>
        /// Runs every frame: first dispatches pending spine requests, then creates at most one row
        /// per frame.
        /// </summary>
        protected override void gameUpdate()
        {

            // Spines wait while a child named "openUI(Clone)" exists under the canvas, and are
            // requested once for rows 0 to WrappedLineNum - 1.
            if (uiCanvas.transform.Find("openUI(Clone)") == null && isRefreshed)
            {
                for (int i = 0; i <= WrappedLineNum - 1; i++)
                {
                    ShowRowSpine(i);
                }
                isRefreshed = false;
            }
            // Row creation stops once WrappedLineNum rows exist.
            if (curIndex >= WrappedLineNum)
            {
                return;
            }
            CreatObjVO createRow = new CreatObjVO("ui_4/backpack/BackpackItemRow", parent, BackpackItemRow.NAME, new Vector2(scrollView.GetComponent<UIPanel>().GetViewSize().x, cellHeight));
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, createRow);
            // After the last row is created the wrap content gets its bounds and is enabled.
            if (++curIndex >= WrappedLineNum)
            {
                RefreshWrapMinMax();
            }
            parent.GetComponent<UIGrid>().Reposition();
        }

        /// <summary>
        /// 计算panel的偏移
        /// </summary>
        /// <param name="uIPanel"></param>
        protected void setScrollAddHeightToDownWhole(UIPanel uIPanel)
        {
            // Only when addHeight is positive: region (0,-100,640,800) with addHeight 100 becomes
            // y = -150 - 50 = -200 and w = 900.
            if (addHeight > 0)
            {
                uIPanel.baseClipRegion = new Vector4(uIPanel.baseClipRegion.x, uIPanel.baseClipRegion.y * 1.5f - addHeight / 2, uIPanel.baseClipRegion.z, uIPanel.baseClipRegion.w + addHeight);
            }
        }

        private void ShowRowSpine(int rowNum)
        {
            // Each row's spine event is sent at most once until updateRecord or updateScrollView
            // removes it from the set.
            if (SpineShowedRow.Contains(rowNum))
            {
                return;
            }
            SpineShowedRow.Add(rowNum);
            dispatchEvent(GlobalEvent.BACKPACK_SHOW_SPINE_ROW, rowNum);
        }

        private bool isNotEmptyRow(int row)
        {
            // Row 0 never holds data. With 9 items rows 1–3 pass (0, 4, 8 < 9) and row 4 fails (12
            // ≥ 9).
            return row > 0 && (row - 1) * 4 < afterSortList.Count;
        }

        private void ScrollBackToTop()
        {
            scrollView.GetComponent<UIScrollView>().ResetPosition();
            scrollView.transform.localPosition = new Vector3(0, cellHeight, 0);
            // Restores the clip offset stored when the first wrap pass finished; before that it is
            // still the default zero vector.
            scrollView.GetComponent<UIPanel>().clipOffset = initialOffset;
        }

        private void SpringToTop()
        {
            // After a drag, a list left below its start height springs back to cellHeight; a list
            // above it stays where it is.
            if (scrollView.transform.localPosition.y < cellHeight)
            {
                scrollView.GetComponent<SpringPanel>().target.y = cellHeight;
                scrollView.GetComponent<SpringPanel>().enabled = true;
            }

        }



        protected override void ShowRedPoint()
        {
            bool flag = false;
            foreach (var item in _redPointModel.CurRedPointDatas)
            {
                // Keys are split on '_' and need at least three parts; the second part names the
                // tab, e.g. "Slot_3_x" lights obj_redPoint_3.
                if (item.Key.StartsWith(RedPointType.Slot.ToString()))
                {
                    flag = true;
                    string[] keyValues = item.Key.Split('_');
                    if (keyValues.Length >= 3)
                    {
                        string index = keyValues[1];
                        objDic["obj_redPoint_" + index].SetActive(true);
                    }
                }
            }
            // Any Slot red point, even one whose key has fewer than three parts, also lights tab
            // 0.
            if (flag)
            {
                objDic["obj_redPoint_0"].SetActive(true);
            }
        }
        private void RefreshRedPoint(GEvent obj)
        {
        }
    }
}
