/*
 * Shows an achievement window with five tabbed grids and fills each grid lazily. When a tab is
 * pressed, pressGroupHandler shows that tab's scroll panel and, if the tab's list is still empty,
 * builds it from the model's achievement list through GreatCjPrefab. gameUpdate then spawns one
 * ChengjiuItem for the selected tab every third frame, advancing that tab's own cursor so
 * switching tabs resumes where it stopped. Red points are switched on from the red point model in
 * ShowRedPoint and updated through the REFRESH_RED_POINT event while the view is registered. init
 * must run before any tab press, since it creates the lists and resolves the grid parents.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using ILRuntimeMVCS;
using HotFix_XXGame.models;
using HotFix_XXGame.services;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;


namespace HotFix_XXGame.views
{
    public class ChengJiuUI : MVCSView
    {
        public static string NAME = "ChengJiuUI";
        private AchievementModel m_cjModel;

        public List<AchievementVo> cjList;//存放已完成和未完成的按钮功能职能的成就条目
        /// <summary>
        /// typeListN holds the entries for tab N in display order, and curIndexN counts how many of
        /// them have already been spawned into parentN; the five pairs are indexed by the same tab
        /// number used in pressGroupHandler and gameUpdate.
        /// </summary>
        public List<AchievementVo> typeList0;
        public int curIndex0;
        public List<AchievementVo> typeList1;
        public int curIndex1;
        public List<AchievementVo> typeList2;
        public int curIndex2;
        public List<AchievementVo> typeList3;
        public int curIndex3;
        public List<AchievementVo> typeList4;
        public int curIndex4;

        /// <summary>
        /// Grid containers for the five tabs, looked up in init; gameUpdate parents each new item
        /// here and repositions the grid after it.
        /// </summary>
        private Transform parent0;
        private Transform parent1;
        private Transform parent2;
        private Transform parent3;
        private Transform parent4;
       

        /// <summary>
        /// Tab currently shown; it also builds the obj_cjgridSV_ panel name in pressGroupHandler.
        /// </summary>
        public int curSelectIndex;

        private RedPointModel _redPointModel;

        private RedPointService _redPointService;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<ChengJiuUI>();
        }

        public override void init()
        {
            //公共界面不移动
            MainUIView.doNotMove = true;
            m_cjModel = getModel(AchievementModel.NAME) as AchievementModel;

            #region 成就UI初始化
            // init resets all five lists and cursors, so each opening starts with empty grids; tab
            // 0 is selected but its list stays empty until it is pressed, so gameUpdate spawns
            // nothing before the first press.
            curSelectIndex = 0;
            cjList = new List<AchievementVo>();
            typeList0 = new List<AchievementVo>();
            typeList1 = new List<AchievementVo>();
            typeList2 = new List<AchievementVo>();
            typeList3 = new List<AchievementVo>();
            typeList4 = new List<AchievementVo>();
            curIndex0 = 0;
            curIndex1 = 0;
            curIndex2 = 0;
            curIndex3 = 0;
            curIndex4 = 0;
            parent0 = objDic["obj_cjgrid0"].transform;
            parent1 = objDic["obj_cjgrid1"].transform;
            parent2 = objDic["obj_cjgrid2"].transform;
            parent3 = objDic["obj_cjgrid3"].transform;
            parent4 = objDic["obj_cjgrid4"].transform;

            // cjList refers to the model's list itself, so GreatCjPrefab filters whatever the
            // model holds at the moment a tab is first opened.
            cjList = m_cjModel.achievementVos;
            #endregion

            _redPointModel = getModel(RedPointModel.NAME) as RedPointModel;
            _redPointService = getService(RedPointService.NAME) as RedPointService;
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_bg"]).onClick = OnClose;
            // Added here and removed in OnRemove, so the handler does not outlive the view.
            addEventListener(GlobalEvent.REFRESH_RED_POINT,RefreshRedPoint);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.REFRESH_RED_POINT,RefreshRedPoint);
        }

        /// <summary>
        /// Plays the close sound after asking the main UI to reinitialise, then destroys the whole
        /// window.
        /// </summary>
        private void OnClose(GameObject go)
        {
            MainUIView.doNotMove = false;
            dispatchEvent(GlobalEvent.MAIN_UI_INIT);
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO,GlobaRes.AUDIOPOPCLOSE);
            UnityEngine.Object.Destroy(gameObject);
        }
        protected override void pressGroupHandler(string key,int index)
        {
            // The previously shown panel is hidden for any key when the index changes; only a cj
            // key then selects and shows the new panel.
            if (curSelectIndex != index)
            {
                ((UIPanel)objDic["obj_cjgridSV_" + curSelectIndex].GetComponent<UIPanel>()).alpha = 0;
            }
            if (key == "cj")
            {
                Debug.Log("++++++++++++++" + index);
                curSelectIndex = index;
                ((UIPanel)objDic["obj_cjgridSV_" + curSelectIndex].GetComponent<UIPanel>()).alpha = 1;
                dispatchEvent(GlobalEvent.PLAY_UIAUDIO,GlobaRes.AUDIOCHANGEBTN);
                switch (curSelectIndex)
                {
                    case 0:
                        // A tab's list is built only once while it is non-empty, so its cursor and
                        // the items already spawned stay valid; a tab whose filter found nothing
                        // is rebuilt on every press.
                        if (typeList0 == null || typeList0.Count == 0)
                        {
                            typeList0 = GreatCjPrefab(cjList, curSelectIndex);
                        }
                        break;
                    case 1:
                        if (typeList1 == null || typeList1.Count == 0)
                        {
                            typeList1 = GreatCjPrefab(cjList, curSelectIndex);
                        }
                        break;
                    case 2:
                        if (typeList2 == null || typeList2.Count == 0)
                        {
                            typeList2 = GreatCjPrefab(cjList, curSelectIndex);
                        }
                        break;
                    case 3:
                        if (typeList3 == null || typeList3.Count == 0)
                        {
                            typeList3 = GreatCjPrefab(cjList, curSelectIndex);
                        }
                        break;
                    case 4:
                        if (typeList4 == null || typeList4.Count == 0)
                        {
                            typeList4 = GreatCjPrefab(cjList, curSelectIndex);
                        }
                        break;

                }
            }

        }
        public override int depth()
        {
            return 50;
        }


        /// <summary>
        /// 测试次数
        /// </summary>
        int showIndex = 0;
        protected override void gameUpdate()
        {
            // Spawns at most one item per call, and only on every third call: showIndex values 1,
            // 4, 7 … pass the test, so a tab with 30 entries fills in about 90 frames.
            showIndex++;
            if (showIndex % 3 != 1)
            {
                return;
            }
            switch (curSelectIndex)
            {
                case 0:
                    // The cursor check stops spawning once the tab is complete; each item goes out
                    // through CREAT_GAME_OBJ with its vo as data.
                    if (curIndex0 < typeList0.Count)
                    {
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/chengjiu/ChengjiuItem", parent0, ChengjiuItem.NAME, typeList0[curIndex0]));
                        parent0.GetComponent<UIGrid>().Reposition();
                        Debug.Log("----0---" + typeList0[curIndex0].Key);
                        curIndex0++;
                    }
                    break;
                case 1:
                    if (curIndex1 < typeList1.Count)
                    {
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/chengjiu/ChengjiuItem", parent1, ChengjiuItem.NAME, typeList1[curIndex1]));
                        parent1.GetComponent<UIGrid>().Reposition();
                        Debug.Log("----1---" + typeList1[curIndex1].Key);
                        curIndex1++;
                    }
                    break;
                case 2:
                    if (curIndex2 < typeList2.Count)
                    {
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/chengjiu/ChengjiuItem", parent2, ChengjiuItem.NAME, typeList2[curIndex2]));
                        parent2.GetComponent<UIGrid>().Reposition();
                        Debug.Log("----2---" + typeList2[curIndex2].Key);
                        curIndex2++;
                    }
                    break;
                case 3:
                    if (curIndex3 < typeList3.Count)
                    {
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/chengjiu/ChengjiuItem", parent3, ChengjiuItem.NAME, typeList3[curIndex3]));
                        parent3.GetComponent<UIGrid>().Reposition();
                        Debug.Log("----3---" + typeList3[curIndex3].Key);
                        curIndex3++;
                    }
                    break;
                case 4:
                    if (curIndex4 < typeList4.Count)
                    {
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/chengjiu/ChengjiuItem", parent4, ChengjiuItem.NAME, typeList4[curIndex4]));
                        parent4.GetComponent<UIGrid>().Reposition();
                        Debug.Log("----4---" + typeList4[curIndex4].Key);
                        curIndex4++;
                    }
                    break;
            }

        }

        /// <summary>
        /// 创建成就预设
        /// </summary>
        /// <param name="list">成就集合</param>
        /// <param name="type">预设类型</param>
        private List<AchievementVo> GreatCjPrefab(List<AchievementVo> list, int type)
        {
            // Times the filtering: ticks are 100 ns units, so subtracting the tick count of
            // 1970-01-01 UTC and dividing by 10000 gives milliseconds, and the elapsed difference
            // is logged at the end.
            DateTime tempTime = DateTime.Now;
            tempTime = tempTime.ToUniversalTime();
            long nowTime0 = (tempTime.Ticks - 621355968000000000) / 10000;        //获取当前毫秒

            // The result is the three model lists joined in this order, each filtered to m_type
            // equal to the tab index, so matches from GetNoToYes come first and those from GetYes
            // last, with the order inside each list kept.
            List<AchievementVo> listChengji1 = m_cjModel.GetNoToYes(list);
            List<AchievementVo> listChengji = m_cjModel.GetNo(list);
            List<AchievementVo> listChengjiYes = m_cjModel.GetYes(list);
            List<AchievementVo> typelist = new List<AchievementVo>();
            for (int i = 0; i < listChengji1.Count; i++)
            {
                if (type == listChengji1[i].m_type)
                {
                    typelist.Add(listChengji1[i]);
                }
            }
            for (int i = 0; i < listChengji.Count; i++)
            {
                if (type == listChengji[i].m_type)
                {
                    typelist.Add(listChengji[i]);
                }
            }
            for (int i = 0; i < listChengjiYes.Count; i++)
            {
                if (type == listChengjiYes[i].m_type)
                {
                    typelist.Add(listChengjiYes[i]);
                }
            }
            tempTime = DateTime.Now;
            tempTime = tempTime.ToUniversalTime();
            long nowTime1 = (tempTime.Ticks - 621355968000000000) / 10000 - nowTime0;
            Debug.Log("nowTime1:" + nowTime1);
            return typelist;
        }

        protected override void ShowRedPoint()
        {
            // Only switches points on: each key that starts with the ChengJiu type name and has at
            // least three '_'-separated parts activates obj_redPoint_ plus its second part, e.g.
            // ChengJiu_A_B lights obj_redPoint_A.
            foreach (KeyValuePair<string, RedPointData> keyValuePair in _redPointModel.CurRedPointDatas)
            {
                if (keyValuePair.Key.StartsWith(RedPointType.ChengJiu.ToString()))
                {
                    string[] keyItems = keyValuePair.Key.Split('_');
                    if (keyItems.Length >= 3)
                    {
                        string name = keyItems[1];
                        objDic["obj_redPoint_" + name].SetActive(true);
                    }
                }
            }
        }
        
        private void RefreshRedPoint(GEvent obj)
        {
            // Events without data and ids of other red point types are ignored; the second '_'
            // part of the id picks the object, as in ShowRedPoint.
            if (obj == null || obj.data == null)
            {
                return;
            }
            RedPointUtil redPointUtil = (RedPointUtil) obj.data;
            if (!redPointUtil.RedPointData.Id.StartsWith(RedPointType.ChengJiu.ToString()))
            {
                return;
            }
            string name = redPointUtil.RedPointData.Id.Split('_')[1];

            // Showing takes effect at once, but hiding happens only when IsHasOtherBrother returns
            // false for this id.
            if (!redPointUtil.IsShow)
            {
                if (!_redPointModel.IsHasOtherBrother(redPointUtil.RedPointData.Id))
                {
                    objDic["obj_redPoint_" + name].SetActive(redPointUtil.IsShow);
                }
            }
            else
            {
                objDic["obj_redPoint_" + name].SetActive(redPointUtil.IsShow);
            }
           
        }
        
    }
}
