/*
 * Runs a four-tab friends window: tab 1 is the friend list, tab 2 is search and recommendations,
 * tab 3 is incoming applications and tab 4 is the blacklist. A tab click resets every tab and asks
 * FriendSystemService for that tab's data. The results come back as global events, and their
 * handlers put the list into one slot of _itemList. gameUpdate then spawns rows from that slot one
 * at a time, and _createItemIndex is the cursor they share. Red-point events switch on badge dots,
 * and the point labels read their values from GameModel and FriendModel.
 */
using System;
using System.Linq;
using Google.Protobuf.Collections;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.views.FriendSystem
{
    public class FriendMainUIView : MVCSView
    {
        public static string NAME = "FriendMainUIView";

        private FriendSystemService _friendSystemService;
        private FriendModel _friendModel;
        private GameModel _gameModel;
        private RedPointModel _redPointModel;
        private RedPointService _redPointService;

        /// <summary>
        /// Four spawn queues, where index = tab number - 1. SetItemList clears every slot before it
        /// fills one, so at most one slot is non-null at a time and the single _createItemIndex
        /// cursor always belongs to it.
        /// </summary>
        private RepeatedField<FriendInfo>[] _itemList;
        /// <summary>
        /// Index of the next entry to spawn from the queued slot. It goes back to 0 whenever a
        /// queue is replaced or runs out.
        /// </summary>
        private int _createItemIndex;//创建物体时的索引，必须全局变量

        public override void addComponent(GameObject view)
        {
            view.AddComponent<FriendMainUIView>();
        }

        public override void init()
        {
            // Allocates the queues before anything reads them, because gameUpdate loops over
            // _itemList.
            _itemList = new RepeatedField<FriendInfo>[4];
            _createItemIndex = 0;
            _friendSystemService = getService(FriendSystemService.NAME) as FriendSystemService;
            _friendModel = getModel(FriendModel.NAME) as FriendModel;
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _redPointModel = getModel(RedPointModel.NAME) as RedPointModel;
            _redPointService = getService(RedPointService.NAME) as RedPointService;
            // Opens tab 1 at startup, which requests the friend list. It must come after the
            // services and models are fetched, since OpenPanel calls _friendSystemService.
            OpenPanel(objDic["obj_btn_1"]);
        }

        public override int depth()
        {
            return 50;
        }

        public override void OnRegister()
        {
            // Clicking the background mask closes the window.
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = Close;
            UIEventListener.Get(objDic["obj_tip"]).onClick = OnTip;
            UIEventListener.Get(objDic["obj_btn_1"]).onClick = OpenPanel;
            UIEventListener.Get(objDic["obj_btn_2"]).onClick = OpenPanel;
            UIEventListener.Get(objDic["obj_btn_3"]).onClick = OpenPanel;
            UIEventListener.Get(objDic["obj_btn_4"]).onClick = OpenPanel;
            UIEventListener.Get(objDic["obj_search"]).onClick = Search;
            UIEventListener.Get(objDic["obj_hyp"]).onClick = SearchRefresh;
            UIEventListener.Get(objDic["obj_yjtj"]).onClick = OnYJTJClick;
            UIEventListener.Get(objDic["obj_yjlqhzs"]).onClick = OnOneSendReceive;
            UIEventListener.Get(objDic["obj_allOk"]).onClick = AllApplyAccept;
            UIEventListener.Get(objDic["obj_allNo"]).onClick = AllApplyReject;
            // Each service reply arrives as one of these events; the SHOW_* handlers queue rows
            // and the REFRESH_* handlers update labels, badges or reload a list.
            addEventListener(GlobalEvent.SHOW_FRIEND_LIST, ShowFriendPanel);
            addEventListener(GlobalEvent.SHOW_FRIEND_SELECT, ShowSelectResult);
            addEventListener(GlobalEvent.SHOW_FRIEND_APPLY, ShowApplyPanel);
            addEventListener(GlobalEvent.SHOW_BLACKLIST, ShowBlackList);
            addEventListener(GlobalEvent.REFRESH_FRIEND_POINT, RefreshFpUI);
            addEventListener(GlobalEvent.REFRESH_FRIEND_POINT_DAY, RefreshDayFpUI);
            addEventListener(GlobalEvent.REFRESH_BLACKLIST, RefreshBlackList);
            addEventListener(GlobalEvent.REFRESH_FRIEND_LIST, RefreshFriendList);
            addEventListener(GlobalEvent.REFRESH_RED_POINT, RefreshRedPoint);
        }

        private void OnTip(GameObject go)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO("ui/PromptMessage/PromptPopup", uiCanvas.transform, PromptPopup.NAME,
                    TipStrConfig.FriendSystemTip));
        }

        public override void OnRemove()
        {
            // Unsubscribes the same nine event/handler pairs registered in OnRegister, so a
            // removed view no longer reacts to friend events.
            removeEventListener(GlobalEvent.SHOW_FRIEND_LIST, ShowFriendPanel);
            removeEventListener(GlobalEvent.SHOW_FRIEND_SELECT, ShowSelectResult);
            removeEventListener(GlobalEvent.SHOW_FRIEND_APPLY, ShowApplyPanel);
            removeEventListener(GlobalEvent.SHOW_BLACKLIST, ShowBlackList);
            removeEventListener(GlobalEvent.REFRESH_FRIEND_POINT, RefreshFpUI);
            removeEventListener(GlobalEvent.REFRESH_FRIEND_POINT_DAY, RefreshDayFpUI);
            removeEventListener(GlobalEvent.REFRESH_BLACKLIST, RefreshBlackList);
            removeEventListener(GlobalEvent.REFRESH_FRIEND_LIST, RefreshFriendList);
            removeEventListener(GlobalEvent.REFRESH_RED_POINT, RefreshRedPoint);
        }


        private void Close(GameObject go)
        {
            // Destroys the window, clears MainUIView.doNotMove and asks the main UI to initialise
            // again.
            Destroy(gameObject);
            MainUIView.doNotMove = false;
            dispatchEvent(GlobalEvent.MAIN_UI_INIT);
        }

        /// <summary>
        /// 点击关系列表上方的分页操作按钮
        /// </summary>
        /// <param name="go"></param>
        private void OpenPanel(GameObject go)
        {
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOCHANGEBTN);
            // The tab number is the text after the last underscore of the clicked object's name,
            // for example "obj_btn_3" gives "3". A name that does not end in _1 to _4 would make
            // the objDic lookups below fail.
            string btnIndexStr = go.name.Split('_').LastOrDefault();
            // Resets all four tabs: hides each panel and tab highlight and removes the rows
            // already spawned.
            for (int i = 1; i <= 4; i++)
            {
                objDic[$"obj_panel_{i}"].SetActive(false);
                //获取页面按钮名字且将状态置为灰色
                string spriteName = objDic[$"obj_tabwz_{i}"].GetComponent<UISprite>().spriteName.Split('_')[0];
                // Keeps the sprite name's prefix before the first underscore and sets the suffix
                // to 2 (unselected); for example "tab_1" becomes "tab_2". The selected tab gets
                // suffix 1 further down.
                objDic[$"obj_tabwz_{i}"].GetComponent<UISprite>().spriteName = $"{spriteName}_{2}";
                objDic[$"obj_tabwz_{i}"].GetComponent<UISprite>().MakePixelPerfect();
                objDic[$"obj_tab_{i}"].SetActive(false);
                NGUITools.DestroyChildren(objDic[$"obj_grid_{i}"].transform);
            }


            objDic["obj_panel_" + btnIndexStr].SetActive(true);
            //设置按钮颜色
            string spriteName2 = objDic["obj_tabwz_" + btnIndexStr].GetComponent<UISprite>().spriteName.Split('_')[0];
            objDic["obj_tabwz_" + btnIndexStr].GetComponent<UISprite>().spriteName = $"{spriteName2}_{1}";
            objDic["obj_tabwz_" + btnIndexStr].GetComponent<UISprite>().MakePixelPerfect();
            objDic["obj_tab_" + btnIndexStr].SetActive(true);

            _createItemIndex = 0;
            // Empties every spawn queue so rows still pending from the previous tab are not
            // spawned into its hidden grid.
            SetItemList(-1, null);
            // Each case only sends a request. The rows appear later, when the matching SHOW_*
            // event reaches its handler.
            switch (btnIndexStr)
            {
                case "1":
                    //请求关系列表数据
                    _friendSystemService.GetFriendList();
                    break;
                case "2":
                    //默认请求刷新列表数据
                    SearchRefresh(null);
                    objDic["obj_NoAddContent"].SetActive(false);
                    break;
                case "3":
                    objDic["obj_NoApplyContent"].SetActive(false);

                    //请求申请列表数据
                    _friendSystemService.GetApplyList();
                    break;
                case "4":
                    objDic["obj_NoBlackListContent"].SetActive(false);

                    //请求黑名单列表数据
                    _friendSystemService.GetBlackList();
                    break;
            }
        }

        /// <summary>
        /// Pass -1 to only clear the queues. Any other value 0 to 3 replaces that slot with
        /// friendInfos and restarts the cursor at 0.
        /// </summary>
        private void SetItemList(int i, RepeatedField<FriendInfo> friendInfos = null)
        {
            _createItemIndex = 0;
            for (int j = 0; j < _itemList.Length; j++)
            {
                _itemList[j] = null;
            }

            // A -1 call stops here, so all slots stay null and gameUpdate spawns nothing.
            if (i == -1) return;
            _itemList[i] = friendInfos;
        }

        protected override void gameUpdate()
        {
            // Spawns one row from the non-empty queue on each call. For a list of 3, the cursor
            // goes 0→1, 1→2, 2→3, and at 3 == Count the queues are cleared.
            for (int i = 0; i < _itemList.Length; i++)
            {
                if (_itemList[i] != null && _itemList[i].Count > 0)
                {
                    switch (i)
                    {
                        case 0:
                            // The row prefab and grid depend on the slot; the row receives the
                            // FriendInfo under the cursor, and the cursor then moves forward.
                            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                                new CreatObjVO("ui/FriendSystem/FriendItem",
                                    objDic[$"obj_grid_{i + 1}"].transform, FriendItem.NAME,
                                    _itemList[i][_createItemIndex++]));
                            break;
                        case 1:
                            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                                new CreatObjVO("ui/FriendSystem/FriendAddItem",
                                    objDic[$"obj_grid_{i + 1}"].transform, FriendAddItem.NAME,
                                    _itemList[i][_createItemIndex++]));
                            break;
                        case 2:
                            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                                new CreatObjVO("ui/FriendSystem/FriendApplyItem",
                                    objDic[$"obj_grid_{i + 1}"].transform, FriendApplyItem.NAME,
                                    _itemList[i][_createItemIndex++]));
                            break;
                        case 3:
                            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                                new CreatObjVO("ui/FriendSystem/BlackListItem",
                                    objDic[$"obj_grid_{i + 1}"].transform, FriendBlackListItem.NAME,
                                    _itemList[i][_createItemIndex++]));
                            break;
                    }

                    // Re-lays out the grid after each added row so the partly filled list stays
                    // ordered.
                    objDic[$"obj_grid_{i + 1}"].GetComponent<UIGrid>().Reposition();
                    // Once every entry is spawned, the queues are dropped so the next call does
                    // nothing.
                    if (_itemList[i].Count == _createItemIndex)
                    {
                        _createItemIndex = 0;
                        SetItemList(-1);
                    }
                }
            }
        }

        /// <summary>
        /// 生成关系列表好友数据
        /// </summary>
        /// <param name="gEvent"></param>
        private void ShowFriendPanel(GEvent gEvent)
        {
            // Ignores the event unless its data is a RepeatedField<FriendInfo>.
            if (!(gEvent.data is RepeatedField<FriendInfo> friendInfo)) return;
            NGUITools.DestroyChildren(objDic["obj_grid_1"].transform);
            // Sorts the event's own collection in place before queueing it, so rows spawn in
            // sorted order.
            Sort(friendInfo);
            SetItemList(0, friendInfo);
            // Shows the friend count against FriendModel's maximum, for example "12/50".
            objDic["obj_friendCount"].GetComponent<UILabel>().text = $"{friendInfo.Count}/{_friendModel.FriendMaxCount}";
            RefreshFpUI();
            RefreshDayFpUI();
        }

        private void RefreshFpUI(GEvent gEvent = null)
        {
            objDic["obj_fpCount"].GetComponent<UILabel>().text = _gameModel.FriendPoint.ToString();
        }

        private void RefreshDayFpUI(GEvent gEvent = null)
        {
            objDic["obj_lqCount"].GetComponent<UILabel>().text =
                $"{_friendModel.FriendPointDay}/{_friendModel.FriendPointDayMax}";
        }

        private void OnOneSendReceive(GameObject go)
        {
            dispatchEvent(GlobalEvent.FRIEND_FP_YJZSLQ);
        }

        private void RefreshFriendList(GEvent gEvent)
        {
            objDic["obj_grid_1"].GetComponent<UIGrid>().Reposition(); 
        }

        /// <summary>
        /// 通过id搜索
        /// </summary>
        /// <param name="go"></param>
        private void Search(GameObject go)
        {
            objDic["obj_NoAddContent"].SetActive(false);
            // Reads the typed id from the input field.
            string inputStr = objDic["obj_input"].GetComponent<UIInput>().value;
            //是否为合法数字
            int uid = 0;
            // Convert.ToInt32 throws on an empty string, on non-digits and on values outside the
            // int range, and all of these show the toast instead. Typing 0 passes 0, the same
            // value that SearchRefresh uses.
            try
            {
                uid = Convert.ToInt32(inputStr);
            }
            catch (Exception)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "请输入正确格式的id");
                return;
            }

            // The matches come back through SHOW_FRIEND_SELECT to ShowSelectResult.
            _friendSystemService.SelectUsers(uid);
        }

        /// <summary>
        /// 刷新为默认推荐的玩家
        /// </summary>
        /// <param name="go"></param>
        private void SearchRefresh(GameObject go)
        {
            objDic["obj_NoAddContent"].SetActive(false);
            // An id of 0 asks for the default recommended players instead of a specific user.
            _friendSystemService.SelectUsers(0);
        }

        /// <summary>
        /// 显示搜索出来的结果
        /// </summary>
        /// <param name="gEvent"></param>
        public void ShowSelectResult(GEvent gEvent)
        {
            // Both a search and a refresh end here, so the old rows are removed first.
            if (!(gEvent.data is RepeatedField<FriendInfo> friendInfo)) return;
            NGUITools.DestroyChildren(objDic["obj_grid_2"].transform);
            // An empty result shows the "nothing found" hint and leaves the input text in place.
            if (friendInfo.Count == 0)
            {
                objDic["obj_NoAddContent"].SetActive(true);
                return;
            }

            SetItemList(1, friendInfo);
            // Clears the input only after a search that found players.
            objDic["obj_input"].GetComponent<UIInput>().value = "";
        }

        private void OnYJTJClick(GameObject go)
        {
            dispatchEvent(GlobalEvent.FRIEND_YJTJ);
        }

        /// <summary>
        /// 显示申请列表数据
        /// </summary>
        /// <param name="gEvent"></param>
        private void ShowApplyPanel(GEvent gEvent)
        {
            if (!(gEvent.data is RepeatedField<FriendInfo> friendInfo)) return;
            NGUITools.DestroyChildren(objDic["obj_grid_3"].transform);
            // This label uses the service's friend count, not the size of the event's list.
            objDic["obj_friendCount1"].GetComponent<UILabel>().text = $"{_friendSystemService.FriendCount}/{_friendModel.FriendMaxCount}";
            
            // Shows the application count against the same friend maximum.
            objDic["obj_applyCount"].GetComponent<UILabel>().text = $"{friendInfo.Count}/{_friendModel.FriendMaxCount}";
            if (friendInfo.Count == 0)
            {
                objDic["obj_NoApplyContent"].SetActive(true);
                return;
            }

            SetItemList(2, friendInfo);
        }

        /// <summary>
        /// 全部同意申请
        /// </summary>
        /// <param name="go"></param>
        private void AllApplyAccept(GameObject go)
        {
            //没有item不管
            if (objDic["obj_grid_3"].transform.childCount == 0) return;
            // Sends the accept-all request. The checks above count rows that have already spawned,
            // so while no row has appeared yet the click does nothing.
            dispatchEvent(GlobalEvent.FRIEND_QBTY);
        }

        /// <summary>
        /// 全部拒绝申请
        /// </summary>
        /// <param name="go"></param>
        private void AllApplyReject(GameObject go)
        {
            //没有item不管
            if (objDic["obj_grid_3"].transform.childCount == 0) return;
            // Sends reject-all, then clears the rows and shows the empty hint at once, without
            // waiting for a refreshed list.
            dispatchEvent(GlobalEvent.FRIEND_QBHL);
            NGUITools.DestroyChildren(objDic["obj_grid_3"].transform);
            objDic["obj_NoApplyContent"].SetActive(true);
        }

        /// <summary>
        /// 显示黑名单列表数据
        /// </summary>
        /// <param name="gEvent"></param>
        private void ShowBlackList(GEvent gEvent)
        {
            if (!(gEvent.data is RepeatedField<FriendInfo> blackInfo)) return;
            NGUITools.DestroyChildren(objDic["obj_grid_4"].transform);
            // Shows the blacklist size against FriendModel.BlackListMaxCount.
            objDic["obj_blackListCount"].GetComponent<UILabel>().text = $"{blackInfo.Count}/{_friendModel.BlackListMaxCount}";
            if (blackInfo.Count == 0)
            {
                objDic["obj_NoBlackListContent"].SetActive(true);
                return;
            }

            SetItemList(3, blackInfo);
        }

        private void RefreshBlackList(GEvent gEvent)
        {
            // Hides the empty hint and requests the blacklist again; the reply goes to
            // ShowBlackList, which shows the hint again if the list is now empty.
            objDic["obj_NoBlackListContent"].SetActive(false);
            _friendSystemService.GetBlackList();
        }

        /// <summary>
        /// Only switches dots on, for keys present in CurRedPointDatas. Hiding them is left to
        /// RefreshRedPoint. "Friend_yj" lights both the tab 1 dot and the send/receive button dot.
        /// </summary>
        protected override void ShowRedPoint()
        {
            //申请列表
            if (_redPointModel.CurRedPointDatas.ContainsKey("Friend_3"))
            {
                objDic["obj_redPoint_Friend_3"].SetActive(true);
            }

            if (_redPointModel.CurRedPointDatas.ContainsKey("Friend_yj"))
            {
                objDic["obj_redPoint_Friend_1"].SetActive(true);
                objDic["obj_redPoint_Friend_yj"].SetActive(true);
            }
        }

        private void RefreshRedPoint(GEvent obj)
        {
            if (obj == null || obj.data == null) return;
            // The direct cast throws if data is some type other than RedPointUtil.
            RedPointUtil redPointUtil = (RedPointUtil) obj.data;
            if (redPointUtil == null) return;
            //申请列表
            if (redPointUtil.RedPointData.Id == RedPointType.Friend_3.ToString())
            {
                // Shows or hides the applications dot to match IsShow.
                objDic["obj_redPoint_Friend_3"].SetActive(redPointUtil.IsShow);
            }

            if (redPointUtil.RedPointData.Id == RedPointType.Friend_yj.ToString())
            {
                // The "Friend_yj" badge controls two dots, the one on tab 1 and the one on the
                // send/receive button.
                objDic["obj_redPoint_Friend_1"].SetActive(redPointUtil.IsShow);
                objDic["obj_redPoint_Friend_yj"].SetActive(redPointUtil.IsShow);
            }
        }

        /// <summary>
        /// Bubble sort in place. On each pass, j walks from the end towards the front and compares
        /// each neighbour pair.
        /// </summary>
        private void Sort(RepeatedField<FriendInfo> friendInfo)
        {
            //冒泡
            int len = friendInfo.Count;
            // len - 1 passes are enough for a bubble sort. A list of 0 or 1 entries runs no
            // passes.
            for (int i = 0; i <= len - 2; i++)
            {
                for (int j = len - 1; j >= 1; j--)
                {
                    FriendInfo item1 = friendInfo[j];
                    FriendInfo item2 = friendInfo[j - 1];
                    //从列表选取的时间数据
                    int time1 = item1.OfflineTime - item1.LogonTime;
                    int time2 = item2.OfflineTime - item2.LogonTime;
                    //执行离线时间-登录时间，然后执行时间转化倒计时排序！
                    //小于0的在前，大于0的在后 若都大于0比较倒计时大小 越大越靠后
                    if (time1 > 0 && time2 > 0)
                    {
                        // When both items have a positive OfflineTime - LogonTime, this is the
                        // time from their OfflineTime to serverTime.
                        int cDown1 = (int)_gameModel.serverTime - item1.OfflineTime;
                        int cDown2 = (int)_gameModel.serverTime - item2.OfflineTime;
                        // The smaller interval moves forward. For example, with serverTime 1000,
                        // offline times of 950 (gap 50) and 900 (gap 100) end up in that order.
                        if (cDown1 < cDown2)
                        {
                            FriendInfo temp = friendInfo[j];
                            friendInfo[j] = friendInfo[j - 1];
                            friendInfo[j - 1] = temp;
                        }
                    }
                    else  if (time1 < 0 && time2 > 0)
                    {
                        // An item with a negative difference moves ahead of one with a positive
                        // difference. Pairs where either difference is 0, or both are negative,
                        // are left in place.
                        FriendInfo temp = friendInfo[j];
                        friendInfo[j] = friendInfo[j - 1];
                        friendInfo[j - 1] = temp;
                    }
                }
            }
        }
    }
}
