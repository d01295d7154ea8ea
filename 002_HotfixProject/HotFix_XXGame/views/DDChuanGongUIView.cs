/*
 * Lets the player pass one learned gt or skill entry from the role given as view data to another
 * role, spending items. init gathers models, services and the source role, resets the tab, filter
 * and target state, and initUI draws the first list. Clicks on list items arrive through the
 * DD_GTGF_ITEM_SELECT event and fill m_selectData. The role picker sends the target back through
 * PICKROLE_TO_ACTION_SEND into m_cgRole. Both paths end in setStatus, which shows or hides panels
 * from those two fields. The action button runs JudgeChuanGong's checks, sometimes behind a
 * confirm popup, then startChuanGong moves the entry between the two roles' lists and deducts the
 * items.
 */
using System.Collections.Generic;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using UnityEngine;
using System.Linq;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// View behind the transfer screen; it reads and writes the two roles' learned lists directly
    /// and talks to other views only through dispatched events.
    /// </summary>
    public class DDChuanGongUIView : MVCSView
    {
        private GameModel m_gameModel;
        private ConfigModel m_configModel;
        private NewRoleModel _newRoleModel;
        /// <summary>
        /// Source role that gives up an entry; taken from the view's data in init.
        /// </summary>
        private RoleVO m_roleVO;

        /// <summary>
        /// Registration name other code passes to CreatObjVO to create this view.
        /// </summary>
        public static string NAME = "DDChuanGongUIView";
        //0为功体，1为功法
        private int tabIndex;
        //0全部，1黄，2玄，3地，4天
        private int typeIndex;
        /// <summary>
        /// Current selection; judgeItemSelect keeps at most one of Gt or Skill set, and Gt is
        /// checked first wherever both are tested.
        /// </summary>
        private DDGtGfReplaceData m_selectData;
        //被传功的弟子
        private RoleVO m_cgRole;

        /// <summary>
        /// Counts and deducts the consumed items.
        /// </summary>
        private NewItemService _newItemService;
        /// <summary>
        /// Answers the realm and duplicate checks for the target role.
        /// </summary>
        private NewRoleService _newRoleService;
        //以上为这个页面需要的数据

        public override void addComponent(GameObject obj)
        {
            // Attaches this view type to the given GameObject, as the MVCSView base requires.
            obj.AddComponent<DDChuanGongUIView>();
        }

        public override void init()
        {
            m_gameModel = getModel(GameModel.NAME) as GameModel;
            m_configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _newRoleModel = getModel(NewRoleModel.NAME) as NewRoleModel;
            // Data must be a RoleVO, because initUI reads roleId from it straight away; any other
            // type yields null here.
            m_roleVO = data as RoleVO;

            _newItemService = (NewItemService)getService(NewItemService.NAME);
            _newRoleService = (NewRoleService)getService(NewRoleService.NAME);

            // Both indexes start at -1, which matches no tab, so the first onGtgfClick in initUI
            // is not stopped by its "already on this tab" early return.
            tabIndex = -1;
            typeIndex = -1;
            m_cgRole = null;

            // An empty selection object, not null, so setStatus and judgeCGBtn can test its Gt and
            // Skill fields before anything is picked.
            m_selectData = new DDGtGfReplaceData();

            // Runs last, because initUI depends on the models, services and source role gathered
            // above.
            initUI();
        }

        /**点击关闭按钮*/
        private void onClose(GameObject btn)
        {
            // Tells listeners the detail screen should refresh before this view's GameObject is
            // destroyed.
            dispatchEvent(GlobalEvent.DD_ROLEDETAIL_CHANGE_STATUS);
            Destroy(gameObject);
        }

        /**点击帮助按钮*/
        private void onHelp(GameObject btn)
        {
            // Opens the shared prompt popup under the UI canvas with this screen's help text.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO("ui/PromptMessage/PromptPopup", uiCanvas.transform, PromptPopup.NAME,
                    TipStrConfig.DDChuanGong));
        }

        /**弹出选择传功对象的UI*/
        private void onSelectRole(GameObject btn)
        {
            var data = new PickRoleToActionData();
            // Offers every role in the model except the source, matched by DBId, so a role can't
            // pick itself as the target.
            data.roleList = _newRoleModel.DDRoles.Values.Where(q => q.DBId != m_roleVO.DBId).ToList();
            data._inType = PickRoleType.CHUANGONG;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO("ui_4/Selectdisciple/PickRoleToActionUI", uiCanvas.transform,
                    PickRoleToActionUIView.NAME, data));
        }

        /**功体 功法点击按钮*/
        private void onToggleBtn(GameObject btn)
        {
            // Uses the last character of the clicked object's name as the filter digit;
            // "obj_toggle3" gives "3" and typeIndex 3. int.Parse throws on a name that doesn't end
            // in a digit.
            string name = btn.name.Substring(btn.name.Length - 1, 1);
            typeIndex = int.Parse(name);
            // Rebuilds the list first, then restyles the five filter buttons for the new index.
            updateGtGfScrollView();
            SetToggleStyle(typeIndex);
        }

        /**选择功体和功法按钮*/
        private void onGtgfClick(GameObject go)
        {
            // Only obj_tab_gt picks the gt tab; any other object sent here, such as obj_tab_gf,
            // picks the skill tab.
            if (go.name == "obj_tab_gt")
            {
                // Clicking the tab that is already active does nothing, which skips a needless
                // rebuild of the grid.
                if (tabIndex == 0)
                {
                    return;
                }

                // Swaps both tab labels to the selected and unselected sprite variants.
                objDic["obj_la_gt"].GetComponent<UISprite>().spriteName = "gongti1";
                objDic["obj_la_gt"].GetComponent<UISprite>().MakePixelPerfect();

                objDic["obj_la_gf"].GetComponent<UISprite>().spriteName = "gongfa2";
                objDic["obj_la_gf"].GetComponent<UISprite>().MakePixelPerfect();


                // Depth 21 against 20 draws the active tab above the inactive one where they
                // overlap.
                objDic["obj_tab_gt"].GetComponent<UISprite>().depth = 21;
                objDic["obj_tab_gt"].GetComponent<UISprite>().spriteName = "gongtitab1";
                objDic["obj_tab_gt"].GetComponent<UISprite>().MakePixelPerfect();

                objDic["obj_tab_gf"].GetComponent<UISprite>().depth = 20;
                objDic["obj_tab_gf"].GetComponent<UISprite>().spriteName = "gongtitab2";
                objDic["obj_tab_gf"].GetComponent<UISprite>().MakePixelPerfect();

                tabIndex = 0;
            }
            else
            {
                if (tabIndex == 1)
                {
                    return;
                }

                objDic["obj_la_gt"].GetComponent<UISprite>().spriteName = "gongti2";
                objDic["obj_la_gt"].GetComponent<UISprite>().MakePixelPerfect();

                objDic["obj_la_gf"].GetComponent<UISprite>().spriteName = "gongfa1";
                objDic["obj_la_gf"].GetComponent<UISprite>().MakePixelPerfect();

                objDic["obj_tab_gt"].GetComponent<UISprite>().depth = 20;
                objDic["obj_tab_gt"].GetComponent<UISprite>().spriteName = "gongtitab2";
                objDic["obj_tab_gt"].GetComponent<UISprite>().MakePixelPerfect();

                objDic["obj_tab_gf"].GetComponent<UISprite>().depth = 21;
                objDic["obj_tab_gf"].GetComponent<UISprite>().spriteName = "gongtitab1";
                objDic["obj_tab_gf"].GetComponent<UISprite>().MakePixelPerfect();

                tabIndex = 1;
            }

            // Rebuilds the list for the new tab with the current filter.
            updateGtGfScrollView();
        }

        /**点击传功按钮*/
        private void onChuangGong(GameObject btn)
        {
            JudgeChuanGong();
        }

        //----------------------------------------------------------------------
        //----------------------------------------------------------------------

        private void initUI()
        {
            // Order: setStatus first shows the empty defaults. onToggleBtn sets filter 0 while
            // tabIndex is still -1, so that first build takes the skill branch of
            // getGtGfReplaceDataList. onGtgfClick then switches to the gt tab and builds the list
            // again.
            setStatus();
            onToggleBtn(objDic["obj_toggle0"]);
            onGtgfClick(objDic["obj_tab_gt"]);
            // Loads the source role's model into the left slot.
            addCGRole(m_roleVO.roleId);
        }

        /**设置各个界面的状态*/
        private void setStatus(bool isCGOver = false)
        {
            if (!isCGOver)
            {
                // Placeholder and add button show only while no target is chosen; the change
                // button and name background replace them once one is.
                objDic["obj_defaultRole"].SetActive(m_cgRole == null);
                objDic["obj_btn_addRole"].SetActive(m_cgRole == null);
                objDic["obj_btn_changeRole"].SetActive(m_cgRole != null);
                objDic["obj_bcgRoleNameBg"].SetActive(m_cgRole != null);
                // Selection panels follow m_selectData; the target's preview background needs both
                // a target and a selection.
                objDic["obj_defaultGtgf"].SetActive(m_selectData.Gt == null && m_selectData.Skill == null);
                objDic["obj_cgIconBg"].SetActive(m_selectData.Gt != null || m_selectData.Skill != null);
                objDic["obj_itemBg"].SetActive(m_selectData.Gt != null || m_selectData.Skill != null);
                objDic["obj_bcgIconBg"].SetActive(m_cgRole != null && (m_selectData.Gt != null || m_selectData.Skill != null));
            }
            else
            {
                // After a transfer, the background sprites go back to their starting pair, the
                // placeholder reappears, and the source icon and cost panel are hidden.
                objDic["obj_cgIconBg"].GetComponent<UISprite>().spriteName = "chuangong1";
                objDic["obj_bcgIconBg"].GetComponent<UISprite>().spriteName = "chuangong2";
                objDic["obj_defaultGtgf"].SetActive(true);
                objDic["obj_cgIconBg"].SetActive(false);
                objDic["obj_itemBg"].SetActive(false);
            }
            // Called after every status change so the action button's look follows the new state.
            judgeCGBtn();
        }

        /**判断传功按钮状态*/
        private void judgeCGBtn()
        {
            // Every branch gives the button the same sprite, normal and pressed names.
            if (m_cgRole != null)
            {
                if (m_selectData.Gt != null || m_selectData.Skill != null)
                {
                    judgeNeedNum();
                    objDic["obj_btn_chuangong"].GetComponent<UISprite>().spriteName = "btn_1_cg";
                    objDic["obj_btn_chuangong"].GetComponent<UIButton>().normalSprite = "btn_1_cg";
                    objDic["obj_btn_chuangong"].GetComponent<UIButton>().pressedSprite = "btn_1_cg_a";
                }
                else
                {
                    objDic["obj_btn_chuangong"].GetComponent<UISprite>().spriteName = "btn_1_cg";
                    objDic["obj_btn_chuangong"].GetComponent<UIButton>().normalSprite = "btn_1_cg";
                    objDic["obj_btn_chuangong"].GetComponent<UIButton>().pressedSprite = "btn_1_cg_a";
                }
            }
            else
            {
                objDic["obj_btn_chuangong"].GetComponent<UISprite>().spriteName = "btn_1_cg";
                objDic["obj_btn_chuangong"].GetComponent<UIButton>().normalSprite = "btn_1_cg";
                objDic["obj_btn_chuangong"].GetComponent<UIButton>().pressedSprite = "btn_1_cg_a";
            }
        }

        /**判断需要的道具数量是否足够*/
        private bool judgeNeedNum()
        {
            // Gt is checked before Skill. With nothing selected both counts stay 0, and 0 >= 0
            // returns true. Example: a gt of lv 3 needs getDanYaoNum(3, true) = 2 of its item;
            // holding 1 returns false.
            int num = 0, needNum = 0;
            if (m_selectData.Gt != null)
            {
                var itemId = getDanYaoId(m_selectData.Gt.lv);
                num = _newItemService.GetCountByItemId(itemId);
                needNum = getDanYaoNum(m_selectData.Gt.lv, true);
            }
            else if (m_selectData.Skill != null)
            {
                var itemId = getDanYaoId(m_selectData.Skill.lv);
                num = _newItemService.GetCountByItemId(itemId);
                needNum = getDanYaoNum(m_selectData.Skill.lv, false);
            }

            if (num >= needNum)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Needs obj_cgRole to hold at least one child, since GetChild(0) throws otherwise.
        /// DestroyImmediate removes the old model at once, so it is gone before the new one is
        /// requested. The name label comes from m_roleVO, whatever roleID is passed.
        /// </summary>
        private void addCGRole(int roleID)
        {
            DestroyImmediate(objDic["obj_cgRole"].transform.GetChild(0).gameObject);
            objDic["obj_lab_cgRoleName"].GetComponent<UILabel>().text = m_roleVO.name;
        
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO("roleClip/obj/" + roleID, objDic["obj_cgRole"].transform, CommonView.NAME,
                    new CommonBackFun(creatRoleHandler)));
        }

        /// <summary>
        /// Callback for the loaded model: centres it in its container, scales it to 120 and sets
        /// sorting order 31. The prefab must carry a MeshRenderer.
        /// </summary>
        private void creatRoleHandler(GameObject obj)
        {
            obj.transform.localPosition = new Vector3(0, 0, 0);
            obj.transform.localScale = new Vector3(120, 120, 120);
            obj.GetComponent<MeshRenderer>().sortingOrder = 31;
        }

        /// <summary>
        /// Same steps as addCGRole for the target slot; the label takes m_cgRole's name.
        /// </summary>
        private void addBCGRole(int roleID)
        {
            DestroyImmediate(objDic["obj_bcgRole"].transform.GetChild(0).gameObject);
            objDic["obj_lab_bcgRoleName"].GetComponent<UILabel>().text = m_cgRole.name;
        
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO("roleClip/obj/" + roleID, objDic["obj_bcgRole"].transform, CommonView.NAME,
                    new CommonBackFun(creatRoleHandler1)));
        }

        /// <summary>
        /// Same placement, scale and sorting order as creatRoleHandler, for the target's model.
        /// </summary>
        private void creatRoleHandler1(GameObject obj)
        {
            obj.transform.localPosition = new Vector3(0, 0, 0);
            obj.transform.localScale = new Vector3(120, 120, 120);
            obj.GetComponent<MeshRenderer>().sortingOrder = 31;
        }

        //----------------------------------------------------------------------
        //----------------------------------------------------------------------

        /**更新所有功体功法的列表*/
        private void updateGtGfScrollView()
        {
            // Clears the old items before refilling, so a rebuild never stacks two lists.
            Transform transform = objDic["obj_grid"].transform;
            NGUITools.DestroyChildren(transform);

            List<DDGtGfReplaceData> lllist = getGtGfReplaceDataList();

            // With no matches the count shows "0" and the method returns before repositioning or
            // starting the highlight coroutine.
            if (lllist == null || lllist.Count == 0)
            {
                objDic["obj_label_gtgfNum"].GetComponent<UILabel>().text = "0";
                return;
            }

            objDic["obj_label_gtgfNum"].GetComponent<UILabel>().text =
                "" + lllist.Count;

            for (int i = 0; i < lllist.Count; i++)
            {
                // Each item is created by whoever handles CREAT_GAME_OBJ, with its
                // DDGtGfReplaceData passed as the item's data.
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO(
                        "ui_4/dadian/gtgf/DDGtGfReplaceItem",
                        transform, DDGtGfReplaceItem.NAME, lllist[i]));
            }


            // Lays out the grid's children again after the new items are requested.
            transform.GetComponent<UIGrid>().Reposition();

            // 每一个都要更新
            DoStartCoroutine(updateGtGfScrollViewEnd());
        }

        /**更新所有功体功法的列表完成*/
        private IEnumerator<WaitForEndOfFrame> updateGtGfScrollViewEnd()
        {
            // Waits until the end of the frame so the new items exist, and are listening, before
            // the select-or-not event is broadcast.
            yield return new WaitForEndOfFrame();
            setGtGfReplaceItemEnable();
        }

        /** 获取功体功法数据信息*/
        private List<DDGtGfReplaceData> getGtGfReplaceDataList()
        {
            // tabIndex 0 lists gt entries and any other value lists skills. typeIndex 1 to 3 match
            // lv exactly, 4 matches lv 4 or 5, and 0 keeps everything; lv 0 only appears under 0.
            // Any other typeIndex, such as the initial -1, yields an empty list. Example: a gt of
            // lv 5 appears under filters 0 and 4.
            List<DDGtGfReplaceData> _list = new List<DDGtGfReplaceData>();

            if (tabIndex == 0)
            {
                for (int i = 0; i < m_roleVO.learnGtList.Count; i++)
                {
                    DDGtGfReplaceData cdata = new DDGtGfReplaceData();
                    cdata.Gt = m_roleVO.learnGtList[i];
                    cdata.RoleVo = m_roleVO;
                    cdata.UiType = 2;

                    if (typeIndex == 0)
                    {
                        _list.Add(cdata);
                    }
                    else if (typeIndex == 1)
                    {
                        if (cdata.Gt.lv == 1)
                        {
                            _list.Add(cdata);
                        }
                    }
                    else if (typeIndex == 2)
                    {
                        if (cdata.Gt.lv == 2)
                        {
                            _list.Add(cdata);
                        }
                    }
                    else if (typeIndex == 3)
                    {
                        if (cdata.Gt.lv == 3)
                        {
                            _list.Add(cdata);
                        }
                    }
                    else if (typeIndex == 4)
                    {
                        if (cdata.Gt.lv == 4 || cdata.Gt.lv == 5)
                        {
                            _list.Add(cdata);
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < m_roleVO.learnSkillList.Count; i++)
                {
                    DDGtGfReplaceData cdata = new DDGtGfReplaceData();
                    cdata.Skill = m_roleVO.learnSkillList[i];
                    cdata.RoleVo = m_roleVO;
                    cdata.UiType = 2;

                    if (typeIndex == 0)
                    {
                        _list.Add(cdata);
                    }
                    else if (typeIndex == 1)
                    {
                        if (cdata.Skill.lv == 1)
                        {
                            _list.Add(cdata);
                        }
                    }
                    else if (typeIndex == 2)
                    {
                        if (cdata.Skill.lv == 2)
                        {
                            _list.Add(cdata);
                        }
                    }
                    else if (typeIndex == 3)
                    {
                        if (cdata.Skill.lv == 3)
                        {
                            _list.Add(cdata);
                        }
                    }
                    else if (typeIndex == 4)
                    {
                        if (cdata.Skill.lv == 4 || cdata.Skill.lv == 5)
                        {
                            _list.Add(cdata);
                        }
                    }
                }
            }

            return _list;
        }

        /**刷新所有item是否有背景框*/
        private void setGtGfReplaceItemEnable()
        {
            // Packs the current selection as a gt key, or as a one-element skill key list. With
            // nothing selected the list is empty and _gtId keeps its default. Item views receiving
            // the event update their highlight from this.
            DDGtGfSelectOrNotData selectOrNotData = new DDGtGfSelectOrNotData();
            selectOrNotData._gfList = new List<int>();
            if (m_selectData.Gt != null)
            {
                selectOrNotData._gtId = m_selectData.Gt.Key;
            }
            else if (m_selectData.Skill != null)
            {
                selectOrNotData._gfList.Add(m_selectData.Skill.Key);
            }

            dispatchEvent(GlobalEvent.DD_GTGF_SELECT_OR_NOT, selectOrNotData);
        }

        /**监听弟子物品选择*/
        private void gtgfItemSelectHandler(GEvent gEvent)
        {
            // Ignores events whose data is missing or is not a DDGtGfReplaceData.
            if (gEvent.data == null)
            {
                return;
            }

            DDGtGfReplaceData sdata = gEvent.data as DDGtGfReplaceData;
            if (sdata == null)
            {
                return;
            }

            judgeItemSelect(sdata);
        }

        /**判断选择的是功体还是功法,并显示UI*/
        private void judgeItemSelect(DDGtGfReplaceData tdata)
        {
            // A gt in the event data wins over a skill; the other field of m_selectData is cleared
            // so only one kind stays selected.
            if (tdata.Gt != null)
            {
                m_selectData.Gt = tdata.Gt;
                m_selectData.Skill = null;
            
                ChangeAtlasAndSprite.ChangeGtIcon(objDic["obj_sp_cgIcon"], tdata.Gt);
                objDic["obj_label_cgName"].GetComponent<UILabel>().text = tdata.Gt.name;
                // A gt's level shows as nowChong turned into Chinese numerals plus "重"; a skill
                // shows its skillLv plus "层".
                objDic["obj_label_cgChong"].GetComponent<UILabel>().text =
                    NumToChinese.GetChineseNum(tdata.Gt.nowChong) + "重";

                setChuanGongXiaoHao(m_selectData.Gt.lv, true);
            }
            else if (tdata.Skill != null)
            {
                m_selectData.Skill = tdata.Skill;
                m_selectData.Gt = null;
            
                ChangeAtlasAndSprite.ChangeFajueIcon(objDic["obj_sp_cgIcon"], tdata.Skill);
                objDic["obj_label_cgName"].GetComponent<UILabel>().text = tdata.Skill.name;
                objDic["obj_label_cgChong"].GetComponent<UILabel>().text = tdata.Skill.skillLv + "层";
                
                setChuanGongXiaoHao(m_selectData.Skill.lv, false);
            }

            // Swaps the two background sprites, the reverse of what setStatus(true) sets after a
            // transfer.
            objDic["obj_cgIconBg"].GetComponent<UISprite>().spriteName = "chuangong2";
            objDic["obj_bcgIconBg"].GetComponent<UISprite>().spriteName = "chuangong1";
            
            // Order: setStatus toggles panels and the button, addBCGGtGf fills the target preview
            // when a target exists, and the item highlight is refreshed last.
            setStatus();
            addBCGGtGf();
            setGtGfReplaceItemEnable();
        }

        /**设置传功需要消耗的内容*/
        private void setChuanGongXiaoHao(int pj,bool isGt)
        {
            // pj picks the item id. The ItemVODic indexer throws if that id has no config entry.
            var itemId = getDanYaoId(pj);
            ItemVO itemVO = m_configModel.ItemVODic[itemId];
            int num = _newItemService.GetCountByItemId(itemId);
            
            ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_sp_needIcon"],itemVO);
            objDic["obj_label_needName"].GetComponent<UILabel>().text = itemVO.name;
            // Shows need over owned; a gt of lv 2 with 5 items held reads "2/5".
            objDic["obj_label_needNum"].GetComponent<UILabel>().text = getDanYaoNum(pj,isGt) + "/" + num;
        }
        
        /**监听角色选择切换监听*/
        private void selectRoleEndHandler(GEvent gEvent)
        {
            if (gEvent.data == null)
            {
                return;
            }

            RoleVO sdata = gEvent.data as RoleVO;
            if (sdata == null)
            {
                return;
            }

            // The target can be replaced at any time; the current selection stays and its preview
            // is redrawn for the new role.
            m_cgRole = sdata;
            
            setChuanGongRole();
        }

        /**设置传功的角色*/
        private void setChuanGongRole()
        {
            if (m_cgRole == null)
            {
                return;
            }
            
            // Loads the target's model, fills its preview, then refreshes the panels.
            addBCGRole(m_cgRole.roleId);

            addBCGGtGf();

            setStatus();
        }
        
        /**设置被传功的功体功法UI*/
        private void addBCGGtGf()
        {
            if (m_cgRole == null)
            {
                return;
            }
            
            if (m_selectData.Gt != null)
            {
                ChangeAtlasAndSprite.ChangeGtIcon(objDic["obj_sp_bcgIcon"], m_selectData.Gt);
                objDic["obj_label_bcgName"].GetComponent<UILabel>().text = m_selectData.Gt.name;

                // Preview of what the target receives: half the source nowChong rounded down, at
                // least 1. 5 gives 2, and 1 gives 0 then 1. JudgeChuanGong and startChuanGong use
                // the same formula and must stay in step with it.
                int nowChong = Mathf.FloorToInt(m_selectData.Gt.nowChong / 2f);
                nowChong = nowChong < 1 ? 1 : nowChong;
                objDic["obj_label_bcgChong"].GetComponent<UILabel>().text = NumToChinese.GetChineseNum(nowChong) + "重";
            }
            else if (m_selectData.Skill != null)
            {
                ChangeAtlasAndSprite.ChangeFajueIcon(objDic["obj_sp_bcgIcon"], m_selectData.Skill);
                objDic["obj_label_bcgName"].GetComponent<UILabel>().text = m_selectData.Skill.name;
                // A skill always arrives at level 1, matching startChuanGong setting skillLv to 1.
                objDic["obj_label_bcgChong"].GetComponent<UILabel>().text = "1层";
            }
        }

        //点击传功按钮动作
        private void JudgeChuanGong()
        {
            // Checks run in order: target chosen, entry chosen, enough items, then the gt or skill
            // rules. The first failure shows a message and stops.
            if (m_cgRole == null)
            {
                string str = "请先选择传功对象。";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, str);
                return;
            }

            if (m_selectData.Skill == null && m_selectData.Gt == null)
            {
                string str = "请先选择传功的功体或功法。";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, str);
                return;
            }

            if (!judgeNeedNum())
            {
                string str = "材料不足，无法传功。";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, str);
                return;
            }

            if (m_selectData.Gt != null)
            {
                // Only gt entries check the target's realm, using the entry's lv.
                if (_newRoleService.canLearnGt(m_cgRole, m_selectData.Gt.lv) == false)
                {
                    ConfirmPopupData cpData = new ConfirmPopupData();
                    cpData.popupDes = m_cgRole.name + " 境界不足，无法传功。";
                    cpData.sureBtnDes = "确认";
                    cpData.isSingle = true;
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                        new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform.transform,
                            ConfirmPopupView.NAME, cpData));
                    return;
                }

                // The target already has this gt. The transfer goes ahead only through the popup's
                // confirm callback, and only if the halved level beats the one learned. Example:
                // source nowChong 6 gives 3; a learned 2 asks to confirm, a learned 3 refuses.
                gt learnGt = _newRoleService.getLearnGtById(m_cgRole, m_selectData.Gt.Key);
                if (learnGt != null)
                {
                    int nowChong = Mathf.FloorToInt(m_selectData.Gt.nowChong / 2f);
                    nowChong = nowChong < 1 ? 1 : nowChong;

                    if (nowChong > learnGt.nowChong)
                    {
                        ConfirmPopupData cpData = new ConfirmPopupData();
                        cpData.popupDes = m_cgRole.name + " 已学习过相同功体,但传功后功体重数会提升，是否确认继续传功？";
                        cpData.sureBtnDes = "确认";
                        cpData.cancleBtnDes = "取消";
                        cpData.isSingle = false;
                        cpData.sureCB = startChuanGong;
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                            new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform.transform,
                                ConfirmPopupView.NAME, cpData));
                    }
                    else
                    {
                        ConfirmPopupData cpData = new ConfirmPopupData();
                        cpData.popupDes = m_cgRole.name + " 已学习过相同功体，无法传功。";
                        cpData.sureBtnDes = "确认";
                        cpData.isSingle = true;
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                            new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform.transform,
                                ConfirmPopupView.NAME, cpData));
                    }

                    // Returns in both cases, so a duplicate gt reaches startChuanGong only through
                    // sureCB.
                    return;
                }
            }
            else if (m_selectData.Skill != null)
            {
                // A skill the target already knows is refused outright; skills have no level
                // comparison.
                skill learnSkill = _newRoleService.getLearnGfById(m_cgRole, m_selectData.Skill.Key);
                if (learnSkill != null)
                {
                    ConfirmPopupData cpData = new ConfirmPopupData();
                    cpData.popupDes = m_cgRole.name + " 已学习过相同功法，无法传功。";
                    cpData.sureBtnDes = "确认";
                    cpData.isSingle = true;
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                        new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform.transform,
                            ConfirmPopupView.NAME, cpData));
                    return;
                }
            }

            // Direct path for new entries; the argument only fills the callback signature.
            startChuanGong(null);
        }

        /**开始传功*/
        private void startChuanGong(object o)
        {
            string changeNameStr = "";

            // Gt first. The same object's nowChong is halved, then added to the target's list. If
            // the target already holds that key, only the target's copy is raised instead.
            if (m_selectData.Gt != null)
            {
                changeNameStr = m_selectData.Gt.name + " 功体";

                int nowChong = Mathf.FloorToInt(m_selectData.Gt.nowChong / 2f);
                nowChong = nowChong < 1 ? 1 : nowChong;
                m_selectData.Gt.nowChong = nowChong;
                gt learnGt = _newRoleService.getLearnGtById(m_cgRole, m_selectData.Gt.Key);
                if (learnGt != null)
                {
                    learnGt.nowChong = nowChong;
                }
                else
                {
                    m_cgRole.learnGtList.Add(m_selectData.Gt);
                }

                // The source loses the entry in both cases, even when the target only had its
                // level raised.
                m_roleVO.learnGtList.Remove(m_selectData.Gt);
            }
            else if (m_selectData.Skill != null)
            {
                changeNameStr = m_selectData.Skill.name + " 功法";

                // A skill resets to level 1, then moves from the source's list to the target's.
                m_selectData.Skill.skillLv = 1;
                m_cgRole.learnSkillList.Add(m_selectData.Skill);
                m_roleVO.learnSkillList.Remove(m_selectData.Skill);
            }

            // Both roles are told their details changed after their lists are edited.
            m_roleVO.DetailChange();
            m_cgRole.DetailChange();

            // The cost is charged while m_selectData is still set, so this must stay before the
            // fields are cleared below. lv is not changed by the move, so the price matches what
            // judgeNeedNum checked.
            if (m_selectData.Gt != null)
            {
                int itemId = getDanYaoId(m_selectData.Gt.lv);
                int num = getDanYaoNum(m_selectData.Gt.lv, true);
                _newItemService.ReduceItemByItemId(itemId, num);
            }
            else if (m_selectData.Skill != null)
            {
                int itemId = getDanYaoId(m_selectData.Skill.lv);
                int num = getDanYaoNum(m_selectData.Skill.lv, false);
                _newItemService.ReduceItemByItemId(itemId, num);
            }

            // Clears the selection, then rebuilds the list from the shorter source lists and puts
            // the panels into their finished state.
            m_selectData.Gt = null;
            m_selectData.Skill = null;
            updateGtGfScrollView();
            setStatus(true);
            judgeCGBtn();

         
            // Confirmation toast naming the target and the moved entry.
            var sendContent =
                "已传授 " + m_cgRole.name + " 弟子 " + changeNameStr + " ";
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, sendContent);
        
            dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20085);
        }

        /**获得对应的丹药id*/
        private int getDanYaoId(int pj)
        {
            // Maps pj to an item id in three bands: 0 to 2, exactly 3, and 4 or more. A negative
            // pj falls through to the final return and shares the first band's id.
            if (pj == 0 || pj == 1 || pj == 2)
            {
                return 300036;
            }
            else if (pj == 3)
            {
                return 300037;
            }
            else if (pj >= 4)
            {
                return 300038;
            }

            return 300036;
        }

        /// <summary>
        /// Every branch returns 1 for a skill and 2 for a gt, so pj does not change the count. The
        /// skill case of judgeNeedNum and setChuanGongXiaoHao both rely on this result.
        /// </summary>
        private int getDanYaoNum(int pj, bool isGt)
        {
            if (pj == 0 || pj == 1 || pj == 2)
            {
                if (isGt == false)
                {
                    return 1;
                }
                else
                {
                    return 2;
                }
            }
            else if (pj == 3)
            {
                if (isGt == false)
                {
                    return 1;
                }
                else
                {
                    return 2;
                }
            }
            else if (pj >= 4)
            {
                if (isGt == false)
                {
                    return 1;
                }
                else
                {
                    return 2;
                }
            }

            return 1;
        }

        /**返回到真点的ui*/
        private void backToZhendianUI(object oj)
        {
            // Takes an object parameter so it fits the popup callback type. It opens the main
            // screen and closes the other views.
            createGOCloseOthers("ui_4/dadian/DDMainUI", uiCanvas.transform.transform, DDMainUIView.NAME);
        }
        
        /**设置类型切换按钮样式*/
        private void SetToggleStyle(int index)
        {
            // Index i selects obj_t{i}'s "1" sprite variant and shows obj_tab_di_{i}; the rest get
            // "2" and are hidden. Example: index 2 gives "xuan1" and all others end in 2. An index
            // outside 0 to 4 leaves every button unselected.
            var spriteNames = new[] {"all", "huang", "xuan", "di", "tian"};

            for (var i = 0; i < 5; i++)
            {
                var sprite = objDic[$"obj_t{i}"].GetComponent<UISprite>();
                sprite.spriteName = $"{spriteNames[i]}{(index == i ? 1 : 2)}";
                sprite.MakePixelPerfect();
            }
            for (var i = 0; i < 5; i++)
            {
                objDic[$"obj_tab_di_{i}"].SetActive(index == i);
            }
        }

        //----------------------------------------------------------------------
        //----------------------------------------------------------------------

        public override void OnRegister()
        {
            // Wires the buttons. The add and change buttons both open the role picker, and all
            // five filter toggles share onToggleBtn.
            UIEventListener.Get(objDic["obj_btn_back"]).onClick = onClose;
            UIEventListener.Get(objDic["obj_btn_help"]).onClick = onHelp;
            UIEventListener.Get(objDic["obj_btn_addRole"]).onClick = onSelectRole;
            UIEventListener.Get(objDic["obj_btn_changeRole"]).onClick = onSelectRole;
            UIEventListener.Get(objDic["obj_btn_chuangong"]).onClick = onChuangGong;

            UIEventListener.Get(objDic["obj_toggle1"]).onClick = onToggleBtn;
            UIEventListener.Get(objDic["obj_toggle2"]).onClick = onToggleBtn;
            UIEventListener.Get(objDic["obj_toggle3"]).onClick = onToggleBtn;
            UIEventListener.Get(objDic["obj_toggle4"]).onClick = onToggleBtn;
            UIEventListener.Get(objDic["obj_toggle0"]).onClick = onToggleBtn;

            UIEventListener.Get(objDic["obj_tab_gt"]).onClick = onGtgfClick;
            UIEventListener.Get(objDic["obj_tab_gf"]).onClick = onGtgfClick;

            // Event listeners added here must be taken off in OnRemove, which removes the same two
            // handlers.
            addEventListener(GlobalEvent.DD_GTGF_ITEM_SELECT, gtgfItemSelectHandler);
            addEventListener(GlobalEvent.PICKROLE_TO_ACTION_SEND, selectRoleEndHandler);
        }

        public override void OnRemove()
        {
            // Mirrors OnRegister so a destroyed view stops receiving selections.
            removeEventListener(GlobalEvent.DD_GTGF_ITEM_SELECT, gtgfItemSelectHandler);
            removeEventListener(GlobalEvent.PICKROLE_TO_ACTION_SEND, selectRoleEndHandler);
        }

        public override int depth()
        {
            // Fixed display depth of this view.
            return 50;
        }
    }

    /// <summary>
    /// A plain holder pairing a role with an integer ChildType.
    /// </summary>
    public class DanYaoFuShiData
    {
        public RoleVO RoleVo;
        public int ChildType;
    }
}
