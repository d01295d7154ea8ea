/*
 * Shows a four-tab list of entries drawn from two config tables, one tab per type, and marks which
 * entries the player has got or learned. Each tab merges the gt entries and skill entries of its
 * type. Pressing a tab title in pressGroupHandler hides the previous tab's scroll panel, shows the
 * new one, clears its red dot and rebuilds that tab's sorted list. gameUpdate then creates one
 * item prefab from the active list every third frame into that tab's grid. The shared state is
 * curIndex, the four typeListN lists and their curIndexN counters, which record how many items of
 * each list already exist. ShowRedPoint lights tab red dots from red-point keys, and the back
 * button clears those points, reopens the main UI and destroys this view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ILRuntimeMVCS;
using HotFix_XXGame.models;
using HotFix_XXGame.globals;
using HotFix_XXGame.services;
using HotFix_XXGame.views;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame
{
    class ShenGongMenUIView : MVCSView
    {
        public new static string NAME = "ShenGongMenUIView";
        public ConfigModel _configModel;
        public DaDianModel _daDianModel;
        public GameObject scrollView;
        /// <summary>
        /// Set by initUI to the last entry of the list it built; an empty list leaves it at its
        /// previous value.
        /// </summary>
        public GtGfData gtgf;
        /// <summary>
        /// Zero-based tab index kept alongside curIndex; red dots and initUI add one to it, since
        /// dot names and config types are numbered 1 to 4.
        /// </summary>
        public int viewIndex;
        private RedPointModel _redPointModel;
        private RedPointService _redPointService;
        int curIndex = 0; //筛选的类型的index，从0开始
        /// <summary>
        /// typeListN holds the entries of tab N (config type N+1) sorted by lv descending;
        /// curIndexN is the position of the next entry gameUpdate will create, so entries 0 to
        /// curIndexN-1 already exist under parentN.
        /// </summary>
        public List<GtGfData> typeList0;
        public int curIndex0 = 0;
        public List<GtGfData> typeList1;
        public int curIndex1 = 0;
        public List<GtGfData> typeList2;
        public int curIndex2 = 0;
        public List<GtGfData> typeList3;
        public int curIndex3 = 0;
        /// <summary>
        /// Grid transforms for the four tabs, cached in init; gameUpdate adds tab N's items under
        /// parentN.
        /// </summary>
        Transform parent0;
        Transform parent1;
        Transform parent2;
        Transform parent3;
        /// <summary>
        /// Frame counter that lets gameUpdate act on only every third call.
        /// </summary>
        int showIndex;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<ShenGongMenUIView>();
        }
        public override void init()
        {
            base.init();
            _configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _daDianModel = getModel(DaDianModel.NAME) as DaDianModel;
            _redPointService = getService(RedPointService.NAME) as RedPointService;
            _redPointModel = getModel(RedPointModel.NAME) as RedPointModel;

            // The lists start empty, so gameUpdate sees Count 0 and creates nothing until a tab is
            // pressed.
            typeList0 = new List<GtGfData>();

            typeList1 = new List<GtGfData>();

            typeList2 = new List<GtGfData>();

            typeList3 = new List<GtGfData>();


            viewIndex = 0;
            curIndex = 0;
            // All four grids must be present under these keys in objDic, otherwise the dictionary
            // indexer throws here.
            parent0 = objDic["obj_grid0"].transform;
            parent1 = objDic["obj_grid1"].transform;
            parent2 = objDic["obj_grid2"].transform;
            parent3 = objDic["obj_grid3"].transform;

            curIndex0 = 0;
            curIndex1 = 0;
            curIndex2 = 0;
            curIndex3 = 0;
        }
        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn_back"]).onClick = OnQTButton;

        }

        public override void OnRemove()
        {
            base.OnRemove();
        }
        protected override void pressGroupHandler(String key, int index)
        {
            // Hides the panel of the tab being left; pressing the tab that is already active
            // leaves its panel visible.
            if (curIndex != index)
            {
                objDic[string.Format("obj_zsy_scroll_panel{0}", curIndex)].GetComponent<UIPanel>().alpha = 0;
            }
            if (key == "tit")
            {
                //改变筛选功体功法的类型
                dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOCHANGEBTN);
                viewIndex = index;
                curIndex = index;
                objDic[string.Format("obj_zsy_scroll_panel{0}", curIndex)].GetComponent<UIPanel>().alpha = 1;

                // Dot names are 1-based, so tab 0 clears obj_redPoint_1.
                objDic[string.Format("obj_redPoint_{0}", (viewIndex + 1))].SetActive(false);
                for (int i = 1; i < 5; i++)
                {
                    bool b = objDic[string.Format("obj_redPoint_{0}", i)].activeSelf;
                }
                // Tab indexes are 0-based while config types are 1-based: tab 0 loads type 1 into
                // typeList0, and tab 3 loads type 4 into typeList3. The matching curIndexN keeps
                // its value here, so gameUpdate continues from the number of items it has already
                // created for that tab.
                switch ((curIndex + 1))
                {
                    case 1:
                        typeList0 = GetGtGf(1);
                        // Negating CompareTo sorts by lv descending, e.g. lv 2, 7, 4 becomes 7, 4,
                        // 2.
                        typeList0.Sort((GtGfData l, GtGfData r) =>
                            {
                                return -l.lv.CompareTo(r.lv);
                            }
                        );
                        break;
                    case 2:
                        typeList1 = GetGtGf(2);
                        typeList1.Sort((GtGfData l, GtGfData r) =>
                            {
                                return -l.lv.CompareTo(r.lv);
                            }
                        );
                        break;
                    case 3:
                        typeList2 = GetGtGf(3);
                        typeList2.Sort((GtGfData l, GtGfData r) =>
                            {
                                return -l.lv.CompareTo(r.lv);
                            }
                        );
                        break;
                    case 4:
                        typeList3 = GetGtGf(4);
                        typeList3.Sort((GtGfData l, GtGfData r) =>
                            {
                                return -l.lv.CompareTo(r.lv);
                            }
                        );
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Builds the whole current tab at once through initUI, passing the 1-based type.
        /// </summary>
        public void upDataScrollView()
        {
            initUI(viewIndex + 1);
        }

        /// <summary>
        /// Scans gtDic and then skillDic, so gt entries (gtOrgf 1, _skill null) come before skill
        /// entries (gtOrgf 2, _gt null) until a caller sorts them. Entries whose name is empty are
        /// skipped. isGot and isLearn come from the matching got and learned lists, checked with
        /// the same Key that becomes id. A type that matches nothing yields an empty list.
        /// </summary>
        public List<GtGfData> GetGtGf(int type)
        {
            List<GtGfData> rList = new List<GtGfData>();

            foreach (var kp in _configModel.gtDic)
            {
                if (type == kp.Value.type)
                {
                    if (kp.Value.name != "")
                    {
                        GtGfData gg = new GtGfData();
                        gg.gtOrgf = 1;
                        gg.type = type;
                        gg.lv = kp.Value.lv;
                        gg._gt = kp.Value;
                        gg._skill = null;
                        gg.id = kp.Value.Key;
                        gg.isGot = _daDianModel.gtGetList.Contains(kp.Value.Key);
                        gg.isLearn = _daDianModel.gtLearnedList.Contains(kp.Value.Key);
                        rList.Add(gg);
                    }
                }
            }
            foreach (var kp in _configModel.skillDic)
            {
                if (type == kp.Value.gfType)
                {
                    if (kp.Value.name != "")
                    {
                        GtGfData gg = new GtGfData();
                        gg.gtOrgf = 2;
                        gg.type = type;
                        gg.lv = kp.Value.lv;
                        gg._gt = null;
                        gg._skill = kp.Value;
                        gg.id = kp.Value.Key;
                        gg.isGot = _daDianModel.gfGetList.Contains(kp.Value.Key);
                        gg.isLearn = _daDianModel.gfLearnedList.Contains(kp.Value.Key);
                        rList.Add(gg);
                    }
                }
            }
            return rList;
        }
        /// <summary>
        /// Unlike gameUpdate, this creates every entry of the type in one pass under obj_grid and
        /// repositions that grid once at the end.
        /// </summary>
        public void initUI(int type)
        {
            List<GtGfData> typeList = new List<GtGfData>();
            typeList = GetGtGf(type);
            typeList.Sort((GtGfData l, GtGfData r) =>
                {
                    return -l.lv.CompareTo(r.lv);
                }
            );

            foreach (var item in typeList)
            {
                // Skill entries have _gt null and gt entries have _skill null, so each entry built
                // by GetGtGf reaches one of the two dispatches.
                if (item._gt == null)
                {
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/shengongmen/ShenGongMenItem", objDic["obj_grid"].transform, ShenGongMenItem.NAME, item));
                }
                else
                {
                    if (item._skill == null)
                    {
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/shengongmen/ShenGongMenItem", objDic["obj_grid"].transform, ShenGongMenItem.NAME, item));
                    }
                }
                gtgf = item;
            }

            objDic["obj_grid"].GetComponent<UIGrid>().Reposition();
        }
        /// <summary>
        /// Spreads item creation over frames. Only calls where the counter leaves remainder 1 act
        /// (the 1st, 4th, 7th and so on), and each of those creates one item from the active tab's
        /// list and repositions its grid. With 5 entries, the tab is complete after the 13th call.
        /// </summary>
        protected override void gameUpdate()
        {
            showIndex++;

            if (showIndex % 3 != 1)
            {
                return;
            }
            // Once curIndexN reaches the list's Count, its branch does nothing until the list
            // grows.
            switch (curIndex)
            {
                case 0:
                    if (curIndex0 < typeList0.Count)
                    {
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/shengongmen/ShenGongMenItem", parent0, ShenGongMenItem.NAME, typeList0[curIndex0]));
                        parent0.GetComponent<UIGrid>().Reposition();
                        curIndex0++;
                    }
                    break;
                case 1:
                    if (curIndex1 < typeList1.Count)
                    {
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/shengongmen/ShenGongMenItem", parent1, ShenGongMenItem.NAME, typeList1[curIndex1]));
                        parent1.GetComponent<UIGrid>().Reposition();
                        curIndex1++;
                    }
                    break;
                case 2:
                    if (curIndex2 < typeList2.Count)
                    {
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/shengongmen/ShenGongMenItem", parent2, ShenGongMenItem.NAME, typeList2[curIndex2]));
                        parent2.GetComponent<UIGrid>().Reposition();
                        curIndex2++;
                    }
                    break;
                case 3:
                    if (curIndex3 < typeList3.Count)
                    {
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/shengongmen/ShenGongMenItem", parent3, ShenGongMenItem.NAME, typeList3[curIndex3]));
                        parent3.GetComponent<UIGrid>().Reposition();
                        curIndex3++;
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Each red-point key that starts with the FD type name carries the 1-based tab number
        /// after its first underscore, so a key like FD_3 turns on obj_redPoint_3. A key with no
        /// underscore or a non-numeric second part makes the Split index or int.Parse throw.
        /// </summary>
        protected override void ShowRedPoint()
        {
            foreach (var item in _redPointModel.CurRedPointDatas)
            {
                if (item.Key.StartsWith(RedPointType.FD.ToString()))//如果是功体功法界面的红点，显示对应的scrolView栏位
                {
                    int tabIndex = int.Parse(item.Key.Split('_')[1]);
                    UnityEngine.Debug.Log(string.Format("该功体功法的类型为{0}", tabIndex));
                    objDic[string.Format("obj_redPoint_{0}", tabIndex)].SetActive(true);
                }
            }

        }
        /// <summary>
        /// Clears this screen's red points before opening the main UI, then destroys this view's
        /// GameObject through DestroyService.
        /// </summary>
        void OnQTButton(GameObject go)
        {
            _redPointService.RemoveRedPointSGM();
            dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/mainui/mainUI", uiCanvas.transform, MainUIView.NAME, null, true));
            DestroyService _destroyService = getService(DestroyService.NAME) as DestroyService;
            _destroyService.DestroyObj(gameObject);
        }
    }
}
