/*
 * Shows the detail page for the type chosen in DDFuDianSelectUI. A tab pair (gt or skill data) and
 * four level buttons select which configured entries are listed, each flagged as obtained and
 * learned from DaDianModel. On creation it slides two scroll panels up from y -1280 and fades them
 * in. The back button tells the selection screen to close its gates and slides the panels down
 * again, after which this object destroys itself. Changing tab or level empties the grids and
 * queues the new entries, which gameUpdate creates at most one item and one row per call. Level 0
 * uses rows of seven on its own grid, while other levels use one item per entry.
 */
using System;
using System.Collections.Generic;
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.globals;
using HotFix_XXGame.services;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views
{
    public class DDFuDianUiView : MVCSView
    {
        public static string NAME = "DDFuDianUiView";
		/// <summary>
		/// Entries per row on the level-0 grid; GetData cuts the list into groups of this size.
		/// </summary>
		public static readonly int GTGF_LIST_LEN = 7;

		/// <summary>
		/// Queue entry for one item of a non-zero level: the grid it goes under and its data.
		/// </summary>
		private class CreatItemVO
		{
			public Transform parent;
			public DDGtGfData tData;

			public CreatItemVO(Transform parent, DDGtGfData tData)
			{
                this.parent = parent;
				this.tData = tData;
			}
		}

		/// <summary>
		/// Queue entry for one row of up to GTGF_LIST_LEN entries on the level-0 grid.
		/// </summary>
		private class CreatTianItemVO
		{
			public Transform parent;
			public List<DDGtGfData> tData;

			public CreatTianItemVO(Transform parent, List<DDGtGfData> tData)
			{
				this.parent = parent;
				this.tData = tData;
			}
		}

		GameModel _gameModel;
        ConfigModel _configModel;
        DaDianModel _daDianModel;

        
        /// <summary>
        /// Same convention as in DDFuDianSelectUI: 1 while sliding in, -1 while sliding out before
        /// self-destruction, 0 when idle.
        /// </summary>
        private int direction;

        private int _tabIndex;//功体功法  0 功体 1功法
        /// <summary>
        /// Level button index 0..3. Index 0 selects the row-based grid, and getGtGfDataList maps
        /// the index to config levels.
        /// </summary>
        private int _lvIndex;

		/// <summary>
		/// Pending creations, consumed from the front by gameUpdate one per call. Both queues are
		/// cleared on every updateScrollView.
		/// </summary>
		private List<CreatItemVO> m_ListCoroutine;
		private List<CreatTianItemVO> m_TianListCorutine;

		RedPointService _redPointService;
        RedPointModel _redPointModel;

		//是哪种类型的 1 2 3 4
		public int curtype;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<DDFuDianUiView>();
        }
        public override void init()
        {
            // data is the type passed by DDFuDianSelectUI.updateUI, 1..4. initSprite indexes its
            // suffix array with curtype - 1, so other values fail there.
            curtype = (int)data;

            _tabIndex = 0;
            _lvIndex = 0;
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _daDianModel = getModel(DaDianModel.NAME) as DaDianModel;
            _redPointModel = getModel(RedPointModel.NAME) as RedPointModel;
            _redPointService = getService(RedPointService.NAME) as RedPointService;
			m_ListCoroutine = new List<CreatItemVO>();
			m_TianListCorutine = new List<CreatTianItemVO>();

            // Start state for the slide-in: both panels 1280 units below rest and transparent, the
            // background transparent, and the placeholders visible until the slide completes.
            objDic["obj_donothing_lv"].SetActive(true);
            objDic["obj_donothing_tit"].SetActive(true);
			objDic["obj_zsy_scrollbl_putong_panel"].transform.localPosition = new Vector3(0, -1280, 0);
			objDic["obj_zsy_scrollbl_tian_panel"].transform.localPosition = new Vector3(0, -1280, 0);
			objDic["obj_zsy_bl_fudianBg"].GetComponent<UISprite>().alpha = 0f;
			objDic["obj_zsy_scrollbl_tian_panel"].GetComponent<UIPanel>().alpha = 0f;
			objDic["obj_zsy_scrollbl_putong_panel"].GetComponent<UIPanel>().alpha = 0f;

            direction = 1;
        }
        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn_back"]).onClick = onClose;
            addEventListener(GlobalEvent.REFRESH_RED_POINT, (Action<GEvent>)RefreshRedPoint);
        }
        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.REFRESH_RED_POINT, (Action<GEvent>)RefreshRedPoint);
        }
        //窗口层级
        public override int depth()
        {
            return 5;
        }

        protected override void FixedUpdate()
        {
            if (direction == 0)
            {
                return;
            }
			// While sliding in, the tian panel's alpha is set back to 0 whenever it has reached
			// exactly 1, before this step adds to it.
			if (direction == 1 && objDic["obj_zsy_scrollbl_tian_panel"].GetComponent<UIPanel>().alpha == 1)
			{
				objDic["obj_zsy_scrollbl_tian_panel"].GetComponent<UIPanel>().alpha = 0;
			}
			ShowTransitAnimation();
        }
        private void ShowTransitAnimation()
        {
            var leftView = objDic["obj_zsy_scrollbl_putong_panel"];
            var rightView = objDic["obj_zsy_scrollbl_tian_panel"];
            // Both panels move together by 1280 × fixedDeltaTime / TRANS_ANIMATION_TIME per step,
            // which is 25.6 units at a 0.02 s step. That makes 50 steps, the same as the gates in
            // the selection screen. The background and both panel alphas change by 0.02 per step
            // in the same direction.
            leftView.transform.localPosition += direction * new Vector3(0f, 1280f, 0f) * Time.fixedDeltaTime / DDFuDianSelectUI.TRANS_ANIMATION_TIME;
            rightView.transform.localPosition += direction * new Vector3(0f, 1280f, 0f) * Time.fixedDeltaTime / DDFuDianSelectUI.TRANS_ANIMATION_TIME;


            var bg = objDic["obj_zsy_bl_fudianBg"].GetComponent<UISprite>();
            bg.alpha += direction * 1f * Time.fixedDeltaTime / DDFuDianSelectUI.TRANS_ANIMATION_TIME;
			var panelTian = objDic["obj_zsy_scrollbl_tian_panel"].GetComponent<UIPanel>();
			panelTian.alpha += direction * 1f * Time.fixedDeltaTime / DDFuDianSelectUI.TRANS_ANIMATION_TIME;
			var panelPu = objDic["obj_zsy_scrollbl_putong_panel"].GetComponent<UIPanel>();
			panelPu.alpha += direction * 1f * Time.fixedDeltaTime / DDFuDianSelectUI.TRANS_ANIMATION_TIME;



            // Only the tian panel's y is tested, since both panels move in step. The end snaps
            // positions and background alpha; panel alphas stay where the increments left them.
            if (direction == 1 && objDic["obj_zsy_scrollbl_tian_panel"].transform.localPosition.y >= 0f)
            {
                leftView.transform.localPosition = new Vector3();
                rightView.transform.localPosition = new Vector3();
                objDic["obj_zsy_bl_fudianBg"].GetComponent<UISprite>().alpha = 1f;
                objDic["obj_donothing_lv"].SetActive(false);
                objDic["obj_donothing_tit"].SetActive(false);

                direction = 0;
            }
            else if (direction == -1 && objDic["obj_zsy_scrollbl_tian_panel"].transform.localPosition.y <= -1280f)
            {
				objDic["obj_zsy_bl_fudianBg"].GetComponent<UISprite>().alpha = 0f;
				objDic["obj_zsy_scrollbl_tian_panel"].GetComponent<UIPanel>().alpha = 0f;
				objDic["obj_zsy_scrollbl_putong_panel"].GetComponent<UIPanel>().alpha = 0f;
				direction = 0;
                UnityEngine.Object.Destroy(this.gameObject);
            }
        }
        /// <summary>
        /// The false event makes DDFuDianSelectUI start closing its gates as this view starts
        /// sliding out. direction is not checked first, so a press during the slide-in reverses it
        /// midway.
        /// </summary>
        private void onClose(GameObject btn)
        {
			dispatchEvent (GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOTWORETURN);
            dispatchEvent(GlobalEvent.DD_FUDIAN_SELECT_CHANGE, false);
            direction = -1;
        }

        /// <summary>
        /// "tit" changes the tab and "lv" the level. Any key, including others, rebuilds the list
        /// afterwards.
        /// </summary>
        protected override void pressGroupHandler(string key, int index)
        {
            if (key == "tit")//顶部点击
            {
                dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOCHANGEBTN);
				this._tabIndex = index;
                // index % 2 * 180 turns obj_xian by 0 degrees for tab 0 and by 180 degrees for tab
                // 1.
                objDic["obj_xian"].transform.rotation = Quaternion.Euler(0f, 0f, index % 2 * 180);
                // 刷新By修改
                RefreshRedPoint();
            }

			if (key == "lv")//左侧点击
            {
                dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOCHANGEBTN);
				this._lvIndex = index;
            }

            updateScrollView();
        }

        //根据type刷新内容
        private void initSprite()
        {
            string[] suffixs = new string[] { "xian", "mo", "shen", "ming" };
            string commonInfix1 = "tian_";
            string commonInfix2 = "di_";
            string commonInfix3 = "xuan_";
            string commonInfix4 = "huang_";

            string suffix = suffixs[curtype - 1];

            objDic["obj_cbtn_tit_0"].GetComponent<UISprite>().spriteName = "gt_" + suffix;
            objDic["obj_cbtn_tit_1"].GetComponent<UISprite>().spriteName = "gf_" + suffix;
            objDic["obj_cbtn_lv_0"].GetComponent<UISprite>().spriteName = commonInfix1 + suffix;
            objDic["obj_cbtn_lv_1"].GetComponent<UISprite>().spriteName = commonInfix2 + suffix;
            objDic["obj_cbtn_lv_2"].GetComponent<UISprite>().spriteName = commonInfix3 + suffix;
            objDic["obj_cbtn_lv_3"].GetComponent<UISprite>().spriteName = commonInfix4 + suffix;
        }
        //重新创建所有的格子 _tabIndex 和 _lvIndex有修改的时候 都会调用这个
        private void updateScrollView()
        {
			// Dropping pending entries first keeps items from the previous tab or level out of the
			// new list.
			if (m_ListCoroutine.Count != 0)
			{
				m_ListCoroutine.Clear();
			}
			if (m_TianListCorutine.Count != 0)
			{
				m_TianListCorutine.Clear();
			}
            var gtList = getGtGfDataList();
			// Level 0 shows the row panel and hides the other one. Its grid is emptied even when
			// the new list turns out empty.
			if (_lvIndex == 0)//如果是天阶
			{
				objDic["obj_zsy_scrollbl_putong_panel"].GetComponent<UIPanel>().alpha = 0f;
				objDic["obj_zsy_scrollbl_tian_panel"].GetComponent<UIPanel>().alpha = 1f;
				Transform grid = objDic["obj_Tiangrid"].transform;
				NGUITools.DestroyChildren(grid);
				if (gtList == null || gtList.Count == 0)
				{
					Debug.LogError("该等级没有功体");
					return;
				}
				// One queue entry per row, so 15 entries give rows of 7, 7 and 1.
				List<List<DDGtGfData>> dataList = GetData(gtList);
				for (int i = 0; i < dataList.Count; i++)
				{
					m_TianListCorutine.Add(new CreatTianItemVO(grid, dataList[i]));
				}
				return;
			}
			// Any other level shows the per-item panel and queues one entry per data item.
			objDic["obj_zsy_scrollbl_tian_panel"].GetComponent<UIPanel>().alpha = 0f;
			objDic["obj_zsy_scrollbl_putong_panel"].GetComponent<UIPanel>().alpha = 1f;
			Transform gri = objDic["obj_grid"].transform;
			NGUITools.DestroyChildren(gri);
			if (gtList == null || gtList.Count == 0)
			{
				Debug.LogError("该等级没有功法");
				return;
			}
			for (int i = 0; i < gtList.Count; i++)
			{
				m_ListCoroutine.Add(new CreatItemVO(gri, gtList[i]));
			}
		}

		private List<List<DDGtGfData>> GetData(List<DDGtGfData> list)
		{
			List<List<DDGtGfData>> result = new List<List<DDGtGfData>>();
			// Ceiling of Count / GTGF_LIST_LEN by integer division: 15 gives 14 / 7 + 1 = 3, and 7
			// gives 1. An empty list gives 1 and a single empty group, which updateScrollView
			// never reaches because it returns before calling this.
			int ct = (list.Count - 1) / GTGF_LIST_LEN + 1;
			for (int i = 0; i < ct; i++)
			{
				List<DDGtGfData> arr = new List<DDGtGfData>();
				// Each group scans the whole list and keeps indices j with j / 7 == i, so input
				// order is kept inside and across rows.
				for (int j = 0; j < list.Count; j++)
				{
					if (j / GTGF_LIST_LEN == i)
					{
						arr.Add(list[j]);
					}
				}
				result.Add(arr);
			}
			return result;
		}

		/// <summary>
		/// Builds the entries for the current type, tab and level. Level 5 is folded into 4 and the
		/// level index is |lv - 4|, so levels 4 and 5 map to index 0, level 3 to 1, level 2 to 2
		/// and level 1 to 3.
		/// </summary>
		private List<DDGtGfData> getGtGfDataList()
        {
            var ret = new List<DDGtGfData>();
            if (_tabIndex == 0)//功体
            {
                foreach (var item in _configModel.gtDic)
                {
                    if (this.curtype == item.Value.type)
                    {
                        int tlv = item.Value.lv;
                        if (tlv == 5) tlv = 4;

                        if (_lvIndex == Math.Abs(tlv - 4))
                        {
                            var gtData = new DDGtGfData();
                            gtData._gt = item.Value;
                            gtData._skill = null;
                            // isGot looks the key up in the obtained list for the entry's type and
                            // unfolded level, so a level-5 entry is searched under "5". isLearned
                            // uses the separate learned list.
                            gtData.isGot = DaDianModel.GetGtGfListByType(item.Value.type, _daDianModel.GtGetDict, item.Value.lv.ToString()).Contains(item.Value.Key);
                            gtData.isLearned = _daDianModel.gtLearnedList.Contains(item.Value.Key);
                            ret.Add(gtData);
                        }
                    }
                }
            }
            else 
            {
                // Same selection over skillDic, matched on gfType and checked against the gf
                // dictionaries and learned list.
                foreach (var item in _configModel.skillDic)
                {
                    if (this.curtype == item.Value.gfType)
                    {
                        int tlv = item.Value.lv;
                        if (tlv == 5) tlv = 4;

                        if (_lvIndex == Math.Abs(tlv - 4))
                        {
                            var gtData = new DDGtGfData();
                            gtData._gt = null;
                            gtData._skill = item.Value;
                            gtData.isGot = DaDianModel.GetGtGfListByType(item.Value.gfType, _daDianModel.GfGetDict, item.Value.lv.ToString()).Contains(item.Value.Key);
                            gtData.isLearned = _daDianModel.gfLearnedList.Contains(item.Value.Key);
                            ret.Add(gtData);
                        }
                    }
                }
            }
            return ret;
        }

		/// <summary>
		/// Builds at most one item and one row per call, removing each entry after it is handed to
		/// creatItem.
		/// </summary>
		protected override void gameUpdate()
		{
			if (m_ListCoroutine != null && m_ListCoroutine.Count > 0)
			{
				creatItem(m_ListCoroutine[0].parent, m_ListCoroutine[0].tData, null);
				m_ListCoroutine.RemoveAt(0);
			}
			if (m_TianListCorutine != null && m_TianListCorutine.Count > 0)
			{
				creatItem(m_TianListCorutine[0].parent, null, m_TianListCorutine[0].tData);
				m_TianListCorutine.RemoveAt(0);
			}
		}

		//生成格子
		private void creatItem(Transform parent, DDGtGfData tData, List<DDGtGfData> listData)
        {
			// For a row, listData[0] decides the sort. A row is therefore expected to be non-empty
			// and to hold only gt or only skill entries; GetData gives non-empty rows for a
			// non-empty list.
			if (listData != null)
			{
				if (parent != null)
				{
					if (listData[0]._gt != null)
					{
						// The negated comparison sorts gt rows by name length with the longest
						// first, while skill rows go shortest first. The sort reorders the queued
						// list in place before it is passed on.
						listData.Sort((DDGtGfData x, DDGtGfData y) => { return -x._gt.name.Length.CompareTo(y._gt.name.Length); });
					}
					else
					{
						listData.Sort((DDGtGfData x, DDGtGfData y) => { return x._skill.name.Length.CompareTo(y._skill.name.Length); });
					}
					dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/fudian/DDFuDianTianItem",
					parent, DDFuDianTianItem.NAME, listData));
					// The grid is laid out again after each creation request.
					parent.GetComponent<UIGrid>().Reposition();
				}
			}
			else
			{
				if (parent != null)
				{
					dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/fudian/DDFuDianItem",
					parent, DDFuDianItem.NAME, tData));
					parent.GetComponent<UIGrid>().Reposition();
				}
			}
        }
        /// <summary>
        /// Marker names come from the key's third segment, whose first character is the tab digit
        /// and second the level digit. For curtype 2, a key "x_2_13_y" adds "01", and if the
        /// current tab is 0 (digit "1") it also adds "13". Tab markers are collected for both tabs,
        /// level markers only for the current tab.
        /// </summary>
        protected override void ShowRedPoint()
        {
            var tempRPs = new List<string>();
            // 同级红点
            foreach (var kv in _redPointModel.CurRedPointDatas)
            {
                if (kv.Value.Path.StartsWith("DD.FD") && kv.Value.IsShow)
                {
                    var handles = kv.Key.Split('_');

                    if (handles.Length >= 4)
                    {
                        var handleType = handles[1];

                        //是否是当前 tab & lv 红点
                        if (curtype.ToString() == handleType)
                        {
                            var handleTabLv = handles[2];
                            char tabChar = handleTabLv[0];
                            var tabKey = string.Format("0{0}", tabChar);
                            if (!tempRPs.Contains(tabKey))
                            {
                                tempRPs.Add(tabKey);
                            }
                            if (handleTabLv.StartsWith((this._tabIndex + 1).ToString()))
                            {
                                char lvChar = handleTabLv[1];
                                var lvKey = string.Format("1{0}", lvChar);
                                if (!tempRPs.Contains(lvKey))
                                {
                                    tempRPs.Add(lvKey);
                                }
                            }
                        }
                    }
                }
            }

            //展示红点
            foreach (var path in tempRPs)
            {
                // Each collected key is used directly as a marker name, so key segments are
                // expected to yield only 01, 02 and 11 to 14, the markers cleared in
                // RefreshRedPoint.
                objDic["obj_redPoint_" + path].SetActive(true);
            }
        }

        private void RefreshRedPoint(GEvent obj)
        {
            if (obj == null || obj.data == null)
            {
                return;
            }

            // Only red point data whose Id starts with "FD" triggers a refresh; other updates
            // leave the markers as they are.
            RedPointUtil d = (RedPointUtil)obj.data;
            if (!d.RedPointData.Id.StartsWith("FD"))
            {
                return;
            }

            // 刷新By修改
            RefreshRedPoint();
        }

        /// <summary>
        /// All six tab and level markers are hidden first, since ShowRedPoint only activates
        /// markers.
        /// </summary>
        private void RefreshRedPoint()
        {
            //移除所红点
            foreach (var path in new string[] {
                "01", "02"
                ,"11", "12", "13", "14"
            })
            {
                objDic["obj_redPoint_" + path].SetActive(false);
            }

            ShowRedPoint();
        }
    }
}
