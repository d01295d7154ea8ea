/*
 * Runs a panel where a role's equipped skills are swapped. A tab filter lists the learned skills,
 * clicking one moves it into or out of the role's slot array, and the slot row, cost label and
 * list item states then redraw. Clicks arrive through NGUI listeners and pressGroupHandler, while
 * state changes travel as global events that this view both raises and handles: JudgeItemSelect
 * raises DD_GONGFA_CHANGE, which comes back through GongFaChangeHandler to run UpdateSelectedGf.
 * The RoleVO passed in as view data is the shared state; it is changed in place and read by every
 * redraw. OnRegister's first redraw reads the models and role that init stores, so it depends on
 * init having run first.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class DDGfReplaceUIView : MVCSView
    {
        public DDGfReplaceUIView()
        {
        }

        /// <summary>
        /// Taken from the view data in init; its skillArr is written to directly, so equipping here
        /// changes the role's own array.
        /// </summary>
        private RoleVO _roleVo;
        private GameModel _gameModel;
        private ConfigModel _configModel;
        private int _typeIndex;            // 当前选中类型
        public static string NAME = "DDGtGfReplaceUIView";

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DDGfReplaceUIView>();
        }

        public override void init()
        {
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _roleVo = data as RoleVO;
            // -1 matches no tab index, so pressGroupHandler's same-index early return cannot
            // swallow the first tab press, and GetGtGfReplaceDataList yields no items until a tab
            // is chosen.
            _typeIndex = -1;
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn_close"]).onClick = OnClose;
            // All three scheme tabs share one handler, which reads the scheme number from the last
            // character of the clicked object's name.
            UIEventListener.Get(objDic["obj_tab1"]).onClick = OnFangAnTabBtn;
            UIEventListener.Get(objDic["obj_tab2"]).onClick = OnFangAnTabBtn;
            UIEventListener.Get(objDic["obj_tab3"]).onClick = OnFangAnTabBtn;
            UIEventListener.Get(objDic["obj_btn_tip"]).onClick = OnTip;

            // DD_GONGFA_CHANGE is also raised by this view itself, so its own edits reach
            // GongFaChangeHandler through this subscription.
            addEventListener(GlobalEvent.DD_GONGFA_CHANGE, GongFaChangeHandler);
            addEventListener(GlobalEvent.DD_GTGF_ITEM_SELECT, GfItemSelectHandler);
            addEventListener(GlobalEvent.DD_GONGFA_CHANGE_MOVE, ChangeYuanHandler);
            
              
                InitUI(); // 初始化界面
                // With at least two list items present, the grid is laid out again and guide steps
                // are moved: the guides keyed 29018 and 29022 are removed, and those keyed 29019
                // and 29020 are attached to the first and second items.
                if (objDic["obj_grid"].transform.childCount > 1)
                {
                    objDic["obj_grid"].GetComponent<UIGrid>().Reposition();
                    dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 29018);
                    dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(29019, objDic["obj_grid"].transform.GetChild(0)));
                    dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 29022);
                    dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(29020, objDic["obj_grid"].transform.GetChild(1)));
                }

        }

        public override void OnRemove()
        {
            // Removes the three subscriptions added in OnRegister, so handlers stop running
            // against a destroyed view.
            removeEventListener(GlobalEvent.DD_GONGFA_CHANGE, GongFaChangeHandler);
            removeEventListener(GlobalEvent.DD_GTGF_ITEM_SELECT, GfItemSelectHandler);
            removeEventListener(GlobalEvent.DD_GONGFA_CHANGE_MOVE, ChangeYuanHandler);

           
        }

        public override int depth()
        {
            return 50;
        }

        /// <summary>
        /// Redraws the slot frames. In change mode it only resets the one slot named by parentName
        /// to the normal-attack look and stops. Otherwise it draws every slot: empty slots get the
        /// normal-attack frame at full alpha, and filled slots get a frame chosen by skill level.
        /// </summary>
        void InitYuanUI(bool IsChange = false, string parentName = "")
        {
            var objSkillArr = _roleVo.skillArr;
            for (int i = 0; i < objSkillArr.Length; i++)
            {
                if (IsChange)
                {
                    // The slot number is the last character of the name: "obj_gf_2" gives 2, which
                    // matches i = 1. Only single-digit slot numbers can be read this way.
                    if (i+1 == Convert.ToInt32(parentName.Last().ToString()))
                    {
                        objDic[string.Format("obj_ptgj_{0}", i + 1)].SetActive(false);
                        objDic[string.Format("obj_gf_yuan_{0}", i + 1)].GetComponent<UISprite>().spriteName = "icon_fan";
                        objDic[string.Format("obj_ptgj_{0}", i + 1)].SetActive(true);
                        objDic[string.Format("obj_gf_yuan_{0}", i + 1)].GetComponent<UISprite>().alpha = 1;
                        objDic[string.Format("obj_gfName_{0}", i + 1)].GetComponent<UILabel>().text = "普通攻击";
                        // Returns after the matching slot, so the remaining slots keep their
                        // current frames.
                        return;
                    }
                }
                else
                {
                    if (objSkillArr[i] == null)
                    {
                        objDic[string.Format("obj_gf_yuan_{0}", i + 1)].GetComponent<UISprite>().spriteName = "icon_fan";
                        objDic[string.Format("obj_ptgj_{0}", i + 1)].SetActive(true);
                        objDic[string.Format("obj_gf_yuan_{0}", i + 1)].GetComponent<UISprite>().alpha = 1;
                        objDic[string.Format("obj_gfName_{0}", i + 1)].GetComponent<UILabel>().text = "普通攻击";
                    }
                    else
                    {
                        string skillyuan = "";
                        // Levels 1 to 4 map to four frame sprites; any other level, including 5,
                        // falls back to the empty-slot sprite.
                        if (objSkillArr[i].lv == 1)
                        {
                            skillyuan = "icon-lv";
                        }
                        else if (objSkillArr[i].lv == 2)
                        {
                            skillyuan = "icon-lan";
                        }
                        else if (objSkillArr[i].lv == 3)
                        {
                            skillyuan = "icon-zi";
                        }
                        else if (objSkillArr[i].lv == 4)
                        {
                            skillyuan = "icon-huang";
                        }
                        else
                        {
                            skillyuan = "icon_fan";
                        }
                        objDic[string.Format("obj_gf_yuan_{0}", i + 1)].GetComponent<UISprite>().spriteName = skillyuan;
                        // Filled slots are dimmed to 0.1 while empty slots stay at 1, so the frame
                        // shows through mainly where no skill is equipped.
                        objDic[string.Format("obj_gf_yuan_{0}", i + 1)].GetComponent<UISprite>().alpha = 0.1f;
                    }
                }

            }
        }

        // 功法改变
        private void GongFaChangeHandler(GEvent gEvent)
        {
            // Redraws the slots first, then moves the guides: 29019 and 29020 are removed, 29020
            // is re-attached to the second list item if one exists, and 29021 is raised with no
            // target.
            UpdateSelectedGf();
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 29019);
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 29020);
            if (objDic["obj_grid"].transform.childCount > 1)
            {
                dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(29020, objDic["obj_grid"].transform.GetChild(1)));
            }
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(29021, null));
        }

        private void ChangeYuanHandler(GEvent obj)
        {
            // The event data is turned into a string and read as a slot object name whose last
            // character is the slot number.
            string parentName = obj.data.ToString();
            InitYuanUI(true, parentName);
            
        }

        private void GfItemSelectHandler(GEvent gEvent)
        {
            // Anything other than a DDGtGfReplaceData payload ends here, including a dispatch that
            // carries no payload.
            if (!(gEvent.data is DDGtGfReplaceData tData)) return;
            JudgeItemSelect(tData);
        }

        // 判断item的归属
        private void JudgeItemSelect(DDGtGfReplaceData tdata)
        {
            // Clicking a learned skill toggles it: an equipped skill is removed, and an unequipped
            // one is added if both the point budget and a free slot allow it. A null skill is
            // ignored.
            if (tdata.Skill != null)
            {
                // 判断是否已经选中
                skill[] objSkillArr = _roleVo.skillArr;
                for (int i = 0; i < objSkillArr.Length; i++)
                {
                    // Skills are matched by Key, so a different skill object with the same Key
                    // still counts as equipped.
                    if (objSkillArr[i] != null && objSkillArr[i].Key == tdata.Skill.Key)
                    {
                        // Removing is never blocked by the point check, because that check runs
                        // only on the adding path below.
                        objSkillArr[i] = null;
                        _roleVo.DetailChange();
                        dispatchEvent(GlobalEvent.DD_GONGFA_CHANGE); // 功法改变
                        return;
                    }
                }

                // 判断是否超出了总点数
                if (!JudgeCanUseSkill(tdata.Skill))
                {
                    string  str = "超出功法点上限,无法装配";
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, (object)str);
                    return;
                }

                // 将该技能放在原位上
                for (int i = 0; i < objSkillArr.Length; i++)
                {
                    if (objSkillArr[i] == null)
                    {
                        objSkillArr[i] = tdata.Skill;
                        _roleVo.DetailChange();
                        dispatchEvent(GlobalEvent.DD_GONGFA_CHANGE); // 功法改变
                        return;
                    }
                }
                // Reached only when the skill fits the point budget but every slot is occupied.
                var str1 = "技能槽已满,无法装配";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, (object)str1);
            }
        }

        private void OnClose(GameObject btn)
        {
            // Notifies listeners before the panel's GameObject is destroyed.
            dispatchEvent(GlobalEvent.DD_ROLEDETAIL_CHANGE_STATUS);
            Destroy(gameObject);
        }

        private void OnTip(GameObject go)
        {
            dispatchEvent(
                GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO(
                    "ui/PromptMessage/PromptPopup",
                    uiCanvas.transform,
                    PromptPopup.NAME,
                    TipStrConfig.DDGtGfReplaceTip
                    )
                );
        }

        /// <summary>
        /// Opens the add-skill popup and passes it the same RoleVO, so both views work on one role.
        /// </summary>
        private void OnAddTap(GameObject go)
        {
            dispatchEvent(
                GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO(
                    "ui/dadian/DDGtGfAddUI",
                    uiCanvas.transform,
                    DDGtGfAddUIView.NAME,
                    _roleVo)
                );
        }

        /// <summary>
        /// 按钮点击事件
        /// </summary>
        protected override void pressGroupHandler(string key, int index)
        {
            // A repeat press of the active tab is ignored, so the list is not rebuilt for nothing.
            if (_typeIndex == index)
                return;
            switch (key)
            {
                // Only the "tit" group changes the filter; other keys are ignored after the
                // early-return check.
                case "tit":
                    _typeIndex = index;
                    UpdateGtGfScrollView();
                    SetGfTips(_typeIndex);
                    break;
            }
        }

        private void OnFangAnTabBtn(GameObject go)
        {
            var iconName = "fangan-";
            var tabname = "方案";
            var colorYellow = new Color(0.2509804f, 0.20784314f, 0.16078432f);
            var colorWhite = new Color(1, 0.92156863f, 0.7764706f);
            // "obj_tab2" parses to 2, which stores scheme index 1; a name that does not end in a
            // digit makes int.Parse throw.
            var tmpVo = int.Parse(go.name.LastOrDefault().ToString());
            _roleVo.selectGTGFIndex = tmpVo - 1;
            for (int i = 1; i <= 3; i++)
            {
                // The selected tab gets sprite "fangan-1" and the others get "fangan-0"; labels
                // read "方案" plus the Chinese numeral.
                objDic[string.Format("obj_tab{0}", i)].GetComponent<UISprite>().spriteName = string.Format("{0}{1}", iconName, (i == tmpVo ? 1 : 0));
                objDic[string.Format("obj_s{0}", i)].GetComponent<UILabel>().text = tabname + NumToChinese.GetChineseNum(i);
                objDic[string.Format("obj_s{0}", i)].GetComponent<UILabel>().color = (i == tmpVo ? colorYellow : colorWhite);
            }
            // Raising DD_GONGFA_CHANGE makes this view's own GongFaChangeHandler redraw the slots.
            // The DD_GTGF_ITEM_SELECT dispatch carries no skill payload, so GfItemSelectHandler
            // here returns without changing anything.
            dispatchEvent(GlobalEvent.DD_GONGTI_CHANGE);
            dispatchEvent(GlobalEvent.DD_GONGFA_CHANGE);
            dispatchEvent(GlobalEvent.DD_GTGF_ITEM_SELECT);
        }

        private void InitUI() // 初始化界面UI
        {
            // Reuses the tab handler to show the role's stored scheme; selectGTGFIndex is
            // zero-based, so index 0 selects "obj_tab1".
            OnFangAnTabBtn(objDic[string.Format("obj_tab{0}", _roleVo.selectGTGFIndex + 1)]);
            if (objDic["obj_grid"].transform.childCount > 1)
            {
                dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(29019, objDic["obj_grid"].transform.GetChild(0)));
            }
        }

        #region 方案展示相关
        // 更新 所有的 item
        private void UpdateGtGfScrollView()
        {
            Transform parent = objDic["obj_grid"].transform;
            // Old items are cleared before new ones are requested, so switching tabs replaces the
            // list instead of adding to it.
            NGUITools.DestroyChildren(parent);
            List<DDGtGfReplaceData> list = GetGtGfReplaceDataList();
            for (int i = 0; i < list.Count; i++)
            {
                dispatchEvent(
                    GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO(
                        "ui_4/dadian/gtgf/DDGtGfReplaceItem",
                        parent,
                        DDGtGfReplaceItem.NAME,
                        list[i]
                        )
                    );
            }

            // Layout and enable states are deferred to the coroutine rather than applied right
            // after the creation requests.
            DoStartCoroutine(UpdateGtGfScrollViewEnd());
        }
        // 到本帧最后执行  ++++++++++++++功法已掌握的列表+++++++++++
        private IEnumerator UpdateGtGfScrollViewEnd()
        {
            // Waits until the end of the frame, so Reposition and the selected-state broadcast run
            // after the rest of this frame's work.
            yield return new WaitForEndOfFrame();
            objDic["obj_grid"].transform.GetComponent<UIGrid>().Reposition();
            SetGtGfReplaceItemEnable();
        }

        private List<DDGtGfReplaceData> GetGtGfReplaceDataList()
        {
            var list = new List<DDGtGfReplaceData>();
            for (int i = 0; i < _roleVo.learnSkillList.Count; i++)
            {
                var replaceData = new DDGtGfReplaceData();
                replaceData.Skill = _roleVo.learnSkillList[i];
                replaceData.RoleVo = _roleVo;
                replaceData.UiType = 1;
                // Tab 0 shows every learned skill, tabs 1 to 3 show levels 1 to 3, and tab 4 shows
                // levels 4 and 5. Any other index, such as the initial -1, gives an empty list.
                if (_typeIndex == 0)
                {
                    list.Add(replaceData);
                }
                else if (_typeIndex == 1 && replaceData.Skill.lv == 1)
                {
                    list.Add(replaceData);
                }
                else if (_typeIndex == 2 && replaceData.Skill.lv == 2)
                {
                    list.Add(replaceData);
                }
                else if (_typeIndex == 3 && replaceData.Skill.lv == 3)
                {
                    list.Add(replaceData);
                }
                else if (_typeIndex == 4)
                {
                    if (replaceData.Skill.lv == 4 || replaceData.Skill.lv == 5)
                    {
                        list.Add(replaceData);
                    }
                }
            }
            return list;
        }
        #endregion

        #region 已选功法列表
        private void UpdateSelectedGf()
        {
            skill[] gfArr = _roleVo.skillArr;
            if (gfArr != null)
            {
                for (int i = 0; i < gfArr.Length; i++)
                {
                    var objParent = objDic[string.Format("obj_gf_{0}", i + 1)];
                    var parent = objParent.transform;
                    // Finds an existing drag item by its instance name, so the check depends on
                    // the item made by AddGtGfDragDropItem carrying that exact name.
                    var gfDragItem = parent.Find("DDGtGfDragDropItem(Clone)");
                    if (_roleVo.skillArr[i] != null)
                    {
                        // A filled slot with no drag item gets one created; a filled slot that
                        // already has one is told to refresh instead.
                        if (!gfDragItem)
                        {
                            AddGtGfDragDropItem(parent, _roleVo.skillArr[i]);
                        }
                        else
                        {
                            // Sends the skill and the slot's object name as a tuple, so the
                            // receiver can tell which slot the refresh is for.
                            dispatchEvent(GlobalEvent.GF_CHANGE_REFRESH_UI, (_roleVo.skillArr[i], string.Format("obj_gf_{0}", i + 1)));
                        }
                    }
                    else
                    {
                        if (gfDragItem)
                        {
                            // An emptied slot loses its drag item, leaving the normal-attack
                            // placeholder that InitYuanUI restores.
                            Destroy(gfDragItem.gameObject);
                        }
                    }
                    objDic[string.Format("obj_gfName_{0}", i + 1)].GetComponent<UILabel>().text = _roleVo.skillArr[i] == null ? "" : _roleVo.skillArr[i].name;
                }
            }
            // Runs after the slot loop so frames, list item states and the point label all reflect
            // the final skillArr.
            InitYuanUI();
            SetGtGfReplaceItemEnable();
            SetSkillPoints();
        }

        private void AddGtGfDragDropItem(Transform parent, skill tSkill)
        {
            var data = new DDGtGfReplaceData();
            data.Skill = tSkill;
            data.RoleVo = _roleVo;
            // parent.name.LastOrDefault() is a char, so "obj_gf_3" looks up "obj_ptgj_3", and the
            // new item takes that placeholder's scale.
            data.Scale = objDic[string.Format("obj_ptgj_{0}", parent.name.LastOrDefault())].transform.localScale;//obj_ptgj_1
            dispatchEvent(
                GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO(
                    "ui_4/dadian/gtgf/DDGtGfDragDropItem",
                    parent,
                    DDGtGfDragDropItem.NAME,
                    data
                    )
                );
        }
        #endregion

        // 设置功法列表的状态
        private void SetGtGfReplaceItemEnable()
        {
            // Broadcasts the Keys of all equipped skills so list items can show whether they are
            // selected; empty slots are skipped.
            var data = new DDGtGfSelectOrNotData();
            data._gfList = new List<int>();
            foreach (var item in _roleVo.skillArr)
            {
                if (item != null)
                {
                    data._gfList.Add(item.Key);
                }
            }
            dispatchEvent(GlobalEvent.DD_GTGF_SELECT_OR_NOT, data);
        }

        /// <summary>
        /// 设置显示功法点
        /// </summary>
        private void SetSkillPoints()
        {
            int gfAllValue = 0;
            var gfArr = _roleVo.skillArr;
            foreach (var gf in gfArr)
            {
                if (gf != null)
                    gfAllValue += _configModel.skillNeedPoints[gf.lv - 1];
            }
            objDic["obj_label_haofei"].GetComponent<UILabel>().text = string.Format("{0}/{1}", gfAllValue, _configModel.skillPoints[_roleVo.jj]);
        }

        private int GetSkillPoints(skill skill)
        {
            var lv = skill.lv;
            // Levels outside 1 to 5 are logged and charged 1 point instead of indexing the cost
            // table.
            if (lv < 1 || lv > 5)
            {
                Debug.Log("功法的等级 配置错误！");
                return 1;
            }
            return _configModel.skillNeedPoints[lv - 1];
        }

        private bool JudgeCanUseSkill(skill skill)
        {
            var allPoints = 0;
            var gfArr = _roleVo.skillArr;
            foreach (var gf in gfArr)
            {
                if (gf != null)
                    allPoints += _configModel.skillNeedPoints[gf.lv - 1];
            }
            // The cap comes from the role's jj value, the same index SetSkillPoints uses for its
            // label.
            var max = _configModel.skillPoints[_roleVo.jj];
            // Only a total strictly above the cap is refused, so reaching the cap exactly is
            // allowed.
            if (allPoints + GetSkillPoints(skill) > max)
            {
                return false;
            }
            return true;
        }

        private void SetGfTips(int index)
        {
            if (index == 0)
            {
                // The "all" tab has no single cost, so the text and icon are hidden.
                objDic["obj_gfCost"].GetComponent<UILabel>().text = "";
                objDic["obj_gfCost_icon"].SetActive(false);
            }
            else
            {
                objDic["obj_gfCost_icon"].SetActive(true);
                var arrStr = new string[] { "黄","玄","地","天" };
                // Tabs 1 to 4 use tier name arrStr[index - 1] and cost skillNeedPoints[index - 1];
                // tab 2, for example, shows "玄阶功法消耗：" followed by skillNeedPoints[1].
                objDic["obj_gfCost"].GetComponent<UILabel>().text = string.Format("{0}阶功法消耗：{1}", arrStr[index - 1],_configModel.skillNeedPoints[index - 1]);
            }
        }
    }
}
