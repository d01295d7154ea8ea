/*
 * Drives the alchemy recipe picker: choosing a grade lists the distinct recipe names of that
 * grade, choosing a recipe collects all of its level variants, and choosing a level shows that
 * variant's description and material counts. danfangList comes from the view's data in init and is
 * filtered by grade (dj), name and lv. dataId holds the picked recipe's key, curPinjieIndex the
 * 1-based grade, curLv the 1-based level and curDanfangId the key of the variant on display. Grade
 * and level toggles reach pressGroupHandler, and recipe picks arrive as CONFIRM_CHECKMARK events.
 * The confirm button sends curDanfangId onward and then destroys the view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using HotFix_XXGame.globals;
using HotFix_XXGame.unitls;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;

namespace HotFix_XXGame.views
{


    public class SelectDanfangUIView : MVCSView
    {

        public static string NAME = "SelectDanfangUIView";
        ConfigModel m_ConfigModel;
        AlchemyModel _alchemyModel;
        GameModel m_gameModel;
        NewItemService _newItemService;
        /// <summary>
        /// Maps each created recipe entry's display index to its GameObject; filled by
        /// creatPeifangItemHandler and replaced whenever the grade list is rebuilt.
        /// </summary>
        private Dictionary<int, GameObject> peifangItemDic = new Dictionary<int, GameObject>();

        public int dataId;//点击丹方编号
        public int curDanfangId;//当前丹方编号
        public List<AlchemysVO> danfangList;//全部丹方列表
        public List<AlchemysVO> curList = new List<AlchemysVO>(); //查找的同一丹方的列表

        public override void addComponent(GameObject view)
        {
            view.AddComponent<SelectDanfangUIView>();
        }
        /// <summary>
        /// -1 marks that no grade or level has been chosen yet; both become 1-based once a toggle
        /// is pressed.
        /// </summary>
        private int curPinjieIndex = -1;
        private int curLv = -1;
        public override void init()
        {
            curPinjieIndex = -1; curLv = -1;
            curList = new List<AlchemysVO>();
            m_ConfigModel = getModel(ConfigModel.NAME) as ConfigModel;
            _alchemyModel = getModel(AlchemyModel.NAME) as AlchemyModel;
            m_gameModel = getModel(GameModel.NAME) as GameModel;
            _newItemService = (NewItemService)getService(NewItemService.NAME);
            // danfangList must arrive as a List<AlchemysVO> in the view data; because of the
            // as-cast, any other data leaves it null.
            danfangList = data as List<AlchemysVO>;
            peifangItemDic = new Dictionary<int, GameObject>();
            dataId = 0;
        }

        public override int depth() { return 25; }

        public override void OnRegister()
        {
            //点击遮罩关闭
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = closeHandler;
            //点击确定显示丹方界面
            UIEventListener.Get(objDic["obj_btn_sure"]).onClick = sureHandler;

            // All three material icons share one handler, which reads the slot number from the
            // last character of the icon's name.
            UIEventListener.Get(objDic["obj_cailiao_icon_1"]).onClick = PopItemFrom;
            UIEventListener.Get(objDic["obj_cailiao_icon_2"]).onClick = PopItemFrom;
            UIEventListener.Get(objDic["obj_cailiao_icon_3"]).onClick = PopItemFrom;
            UIEventListener.Get(objDic["obj_btn_right"]).onClick = RightBtn;
            UIEventListener.Get(objDic["obj_btn_left"]).onClick = LeftBtn;

            //复选框
            addEventListener(GlobalEvent.CONFIRM_CHECKMARK, ConfirmCheckmarkHandler);
        }
        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.CONFIRM_CHECKMARK, ConfirmCheckmarkHandler);
        }


        /// <summary>确定选中的丹方选中一个丹方
        /// 
        ///被选中后选中丹方显示该丹方lv1的数据,当再次选中相同丹方的其他等级时 显示该丹方对应等级的数据
        /// 
        /// </summary>

        private void ConfirmCheckmarkHandler(GEvent evt)
        {
            // Zero carries no recipe, and a repeat of the current dataId is skipped, so only a
            // newly picked recipe resets the level to 1 and rebuilds curList.
            if ((int)evt.data != 0)
            {

                if (dataId != (int)evt.data)
                {
                    dataId = (int)evt.data;
                    curLv = 1;
                    Debug.Log("收到了3333333333333333333333" + dataId);
                    GetListByName();
                }
            }
        }

        /// <summary>
        /// 弹道具来源
        /// </summary>
        private void PopItemFrom(GameObject go)
        {
            // The last character of the clicked object's name is taken as a 1-based slot; for
            // example, obj_cailiao_icon_2 gives 2 and reads itemIdArr[1].
            int idx = System.Convert.ToInt32(go.name.ToString().Last().ToString());
            // Without a displayed variant there is no material list to look up.
            if (curDanfangId != 0)
            {
                var dfVO = m_ConfigModel.AlchemysVODic[curDanfangId];
                var itemVO = m_ConfigModel.ItemVODic[dfVO.itemIdArr[idx - 1]];
                ItemFromData _fromData = new ItemFromData();
                _fromData.m_itemVO = itemVO;
                if (!m_ConfigModel.ItemFromCfgDic.ContainsKey(_fromData.m_itemVO.itemId))
                {
                    return;
                }

                _fromData.fromID = m_ConfigModel.ItemFromCfgDic[_fromData.m_itemVO.itemId].fromIDs;
                // A missing, empty or single-zero source list means the item has no sources to
                // show, so no popup is created.
                if (_fromData.fromID == null || _fromData.fromID.Length == 0 || (_fromData.fromID.Length == 1 && _fromData.fromID[0] == 0))
                {
                    return;
                }
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/other/ItemFormPopup", uiCanvas.transform, ItemFromView.NAME, _fromData, false));
            }
        }
        /// <summary>
        /// 右按钮
        /// </summary>
        /// <param name="go"></param>
        private void RightBtn(GameObject go)
        {
            // The two arrow buttons slide the level toggle strip between two fixed x positions and
            // leave only the arrow for the other direction visible.
            objDic["obj_toggle_lv"].transform.localPosition = new Vector3(-325, 0, 0);
            objDic["obj_btn_left"].SetActive(true);
            objDic["obj_btn_right"].SetActive(false);
        }
        /// <summary>
        /// 左按钮
        /// </summary>
        private void LeftBtn(GameObject go)
        {
            objDic["obj_toggle_lv"].transform.localPosition = new Vector3(-163, 0, 0);
            objDic["obj_btn_right"].SetActive(true);
            objDic["obj_btn_left"].SetActive(false);

        }

        private void closeHandler(GameObject btn)
        {
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOPOPCLOSE);
            // Closing through the mask destroys the view without sending any recipe id.
            UnityEngine.GameObject.Destroy(gameObject);
        }
        private void sureHandler(GameObject go)
        {
            if (curDanfangId != 0)
            {
                // openAlchemyDic decides whether the variant is unlocked; only unlocked variants
                // are sent on.
                if (_alchemyModel.openAlchemyDic[curDanfangId])
                {
                    dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, XSYDbuilding.XSYD_THIRTY_SIX);
                    // The guide step targets the add button found by path under RefiningUI(Clone)
                    // on the canvas.
                    dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(XSYDEvent.XYSD_THIRTY_SEVEN, uiCanvas.transform.Find("RefiningUI(Clone)/obj_xuanzheBg/obj_btn_jia")));
                    dispatchEvent(GlobalEvent.SEND_DANFANG_ID_TO_LIANDAN, curDanfangId);
                    // Unity defers Destroy until the end of the frame, so the audio event
                    // dispatched next still runs from this handler.
                    UnityEngine.GameObject.Destroy(this.gameObject);//如果选择了丹方就关闭
                    dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOPOPSUREBTN);
                }
                else
                {
                    Debug.LogError("选中品阶未解锁");
                }
            }
            else
            {
                Debug.LogError("未选择丹方");
            }
        }

        //列出该品阶下不同丹方的名称 ，并根据品阶默认选中第一种丹方
        private void initDanfang(int pinjie)
        {
            // The grid and the index map are cleared before the new grade is listed, so entries
            // from a previous grade do not remain.
            NGUITools.DestroyChildren(objDic["obj_grid"].transform);
            peifangItemDic = new Dictionary<int, GameObject>();
            List<string> nameList = new List<string>();
            pfIndex = 0;
            for (int i = 0; i < danfangList.Count; i++)
            {
                // nameList keeps one entry per recipe name, so all levels of a recipe share a
                // single grid item; the first matching record in danfangList represents the name.
                if (danfangList[i].dj == pinjie && !nameList.Contains(danfangList[i].name))
                {
                    nameList.Add(danfangList[i].name);
                    DanfangItemVo _itemVo = new DanfangItemVo();
                    _itemVo.alchemysVO = danfangList[i];
                    // When dataId was reset to 0, the first listed recipe becomes the default
                    // selection.
                    if (dataId == 0)
                        dataId = _itemVo.alchemysVO.Key;
                    _itemVo.index = pfIndex;
                    _itemVo.action = creatPeifangItemHandler;
                    // pfIndex ends as the number of entries requested, and creatPeifangItemHandler
                    // compares against that count.
                    pfIndex++;
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/Refining/DanfangItem", objDic["obj_grid"].transform, DanfangItem.NAME, _itemVo, false));
                }
            }
            objDic["obj_grid"].GetComponent<UIGrid>().Reposition();
            // GetListByName reads dataId, so it must run after the loop has chosen a default.
            GetListByName();
            // The default selection is announced through the coroutine one frame later.
            DoStartCoroutine(SelectedByDefault(dataId));

        }
        private int pfIndex;
        private void creatPeifangItemHandler(GameObject obj, int i)
        {
            // Each created entry reports back with its index; once as many have arrived as were
            // requested, the guide step is pointed at entry 0.
            peifangItemDic[i] = obj;
            if (peifangItemDic.Count == pfIndex)
            {
                dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(XSYDEvent.XSYD_THIRTY_FIVE, peifangItemDic[0].transform));
            }
        }
        /// <summary>
        /// 选择品阶事件接口
        /// </summary>
        /// <param name="key"></param>
        /// <param name="index"></param>
        protected override void pressGroupHandler(string key, int index)
        {
            // Toggle indices are 0-based, so index 0 selects grade 1. Resetting dataId lets
            // initDanfang pick that grade's first recipe.
            if (key == "pj")
            {
                dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOSLIDERCLOSE);
                curPinjieIndex = index + 1;
                dataId = 0;
                initDanfang(curPinjieIndex);
            }
            if (key == "lv")
            {
                curLv = index + 1;
                // curDanfangId is cleared first, so it stays 0 when curList has no variant at this
                // level; that also stops PopItemFrom and sureHandler from acting.
                curDanfangId = 0;
                InitDanfangUI();
                // Levels 1 and 5 move the toggle strip to its left and right positions, as if the
                // matching arrow had been pressed.
                if (curLv == 1)
                {
                    LeftBtn(null);
                }
                else if (curLv == 5)
                {
                    RightBtn(null);
                }
            }
        }
        IEnumerator SelectedByDefault(int danfangId)
        {
            // yield return 0 waits one frame. By then this view's own ConfirmCheckmarkHandler
            // ignores the event, because dataId already equals danfangId.
            yield return 0;
            dispatchEvent(GlobalEvent.CONFIRM_CHECKMARK, danfangId);
        }
        private void GetListByName()
        {
            // curList is rebuilt with every record of the current grade whose name equals the name
            // of the dataId record, which gives all levels of that recipe.
            curList.Clear();
            int minLv = 1;
            if (dataId != 0)
            {
                var cm = m_ConfigModel.AlchemysVODic[dataId];
                for (int i = 0; i < danfangList.Count; i++)
                {
                    if (danfangList[i].dj == curPinjieIndex && danfangList[i].name == cm.name)
                    {
                        curList.Add(danfangList[i]);
                    }
                }

                // minLv starts at 1 and is lowered only by a level below 1; with levels 1 to 5 it
                // stays 1, and the lv group is set to index 0.
                for (int m = 0; m < curList.Count; m++)
                {
                    if (curList[m].lv < minLv)
                    {
                        minLv = curList[m].lv;
                    }
                }

            }
            setGroupIndex("lv", minLv - 1);
        }

        /// <summary>
        /// lv from 1-5
        /// </summary>
        private void InitDanfangUI()
        {
            AlchemysVO temp = null;
            // If several records share curLv, the last one in curList is used.
            foreach (var apl in curList)
            {
                if (apl.lv == curLv)
                    temp = apl;
            }
            if (temp != null)
            {
                curDanfangId = temp.Key;
                // The level picks the color tag wrapped around the bracketed recipe name; a level
                // outside 1 to 5 leaves the name label unchanged.
                switch (temp.lv)
                {
                    case 1:
                        objDic["obj_danfang_name"].GetComponent<UILabel>().text = "[f3d49b][" + temp.name + "][-]  " + m_ConfigModel.ItemVODic[temp.item_id].des;
                        break;
                    case 2:
                        objDic["obj_danfang_name"].GetComponent<UILabel>().text = "[81ffc8][" + temp.name + "][-]  " + m_ConfigModel.ItemVODic[temp.item_id].des;
                        break;
                    case 3:
                        objDic["obj_danfang_name"].GetComponent<UILabel>().text = "[81d7ff][" + temp.name + "][-]  " + m_ConfigModel.ItemVODic[temp.item_id].des;
                        break;
                    case 4:
                        objDic["obj_danfang_name"].GetComponent<UILabel>().text = "[ff9cf5][" + temp.name + "][-]  " + m_ConfigModel.ItemVODic[temp.item_id].des;
                        break;
                    case 5:
                        objDic["obj_danfang_name"].GetComponent<UILabel>().text = "[ffd87b][" + temp.name + "][-]  " + m_ConfigModel.ItemVODic[temp.item_id].des;
                        break;
                }


                objDic["obj_gongxiao_des"].GetComponent<UILabel>().text = m_ConfigModel.ItemVODic[temp.item_id].des;
                objDic["obj_cailiao_icon_1"].SetActive(false);
                objDic["obj_cailiao_icon_2"].SetActive(false);
                objDic["obj_cailiao_icon_3"].SetActive(false);
                // The array is indexed by material count: one material puts the tip at y 70, two
                // at 20 and three at -25.
                float[] posYs = new float[] { 0f, 70, 20, -25 };
                objDic["obj_gongxiao_tip"].transform.localPosition = new Vector3(-41.6f, posYs[temp.itemIdArr.Length], 0);
                // Only as many icon slots as there are materials are shown; the rest stay hidden
                // from the reset above.
                for (int i = 0; i < temp.itemIdArr.Length; i++)
                {
                    objDic[string.Format("obj_cailiao_icon_{0}", i + 1)].SetActive(true);
                    objDic[string.Format("obj_cailiao_name_{0}", i + 1)].GetComponent<UILabel>().text = _newItemService.GetNameByItemId(temp.itemIdArr[i]);
                    m_gameModel.SetIcon(objDic[string.Format("obj_cailiao_icon_{0}", i + 1)], temp.itemIdArr[i]);

                    int needNum = temp.itemNumArr[i];
                    int curNum = _newItemService.GetCountByItemId(temp.itemIdArr[i]);
                    Color nameColor = Color.white;
                    // The count is green when the held amount covers the requirement and red
                    // otherwise; for example, holding 3 of 5 shows 3/5 in red.
                    if (curNum >= needNum)
                    {
                        ColorUtility.TryParseHtmlString("#22ec6e", out nameColor);
                    }
                    else
                    {
                        ColorUtility.TryParseHtmlString("#ff5a39", out nameColor);
                    }
                    objDic[string.Format("obj_cailiao_num_{0}", i + 1)].GetComponent<UILabel>().text = string.Format("{0}/{1}", curNum, needNum);
                    objDic[string.Format("obj_cailiao_num_{0}", i + 1)].GetComponent<UILabel>().color = nameColor;
                }
            }
            else
            {
                // With no variant at this level, the labels are emptied and the tip returns to the
                // one-material position.
                objDic["obj_danfang_name"].GetComponent<UILabel>().text = "";
                objDic["obj_gongxiao_des"].GetComponent<UILabel>().text = "";
                objDic["obj_cailiao_icon_1"].SetActive(false);
                objDic["obj_cailiao_icon_2"].SetActive(false);
                objDic["obj_cailiao_icon_3"].SetActive(false);
                objDic["obj_gongxiao_tip"].transform.localPosition = new Vector3(-41.6f, 70, 0);
            }

        }


    }

}
