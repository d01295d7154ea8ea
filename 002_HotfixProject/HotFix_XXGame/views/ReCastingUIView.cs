/*
 * Drives the equipment re-casting panel: the player picks an item (or has one passed in), seats a
 * disciple, and pays materials to reroll the item's attributes through CastingService, then
 * compares the results and pays to keep chosen attributes. init and updateUI fill three areas in
 * order, all reading itemVo and castingModel: the material list (updateNeedProps), the current
 * attributes (GetAttr) and the reroll ranges (GetAttrRange). castingModel.reFightBefore holds the
 * attribute snapshot taken before a reroll, and GetAtteCompare diffs the item's current fightData
 * against it. baseArrList and levelArrList record which attribute key sits in each on-screen slot,
 * so the keep buttons can map a slot back to its key. OnRemove undoes what OnRegister sets up: the
 * service registration and both event listeners.
 */
using System;
using System.Linq;
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using System.Collections.Generic;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.views
{
    public class ReCastingUIView : MVCSView, ICasting_ReCastingBackHandlerToUI
    {
        public static string NAME = "ReCastingUIView";

        /// <summary>
        /// When false, the item slot's collider is disabled, locking the panel to the item given
        /// through CompleteToCastView.
        /// </summary>
        private bool canSelectOtherProp = true;
        private CastingModel castingModel;
        private CastingService castingService;
        private GameModel gameModel;
        private int djLock = 5;

        private Transform parent;
        private ItemVO itemVo;
        private RoleVO pickRoleVO;
        private ItemVO sendItemVO;
        private List<ItemVO> itemListData;

        /// <summary>
        /// Index i holds the key shown in slot i+1; SaveBaseAttr relies on this to turn a button's
        /// trailing digit into a key.
        /// </summary>
        public List<string> baseArrList ;// 储存基础属性只改变
        public List<string> levelArrList;// 储存高级属性只改变
        /// <summary>
        /// Recomputed by updateNeedProps only when both a disciple and an item are present;
        /// onReCasting checks those two first, so a stale value is never read when either is
        /// missing.
        /// </summary>
        public bool isEnough;
        private CompleteToCastView completeData;
        private NewItemService _newItemService;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<ReCastingUIView>();
        }

        /// <summary>
        /// Models and services are fetched before updateUI and updateRoleUI run, because both read
        /// castingModel; reFightBefore is then seeded from the starting item's fightData, or set to
        /// null when there is no item.
        /// </summary>
        public override void init()
        {
            baseArrList = new List<string>();
            levelArrList = new List<string>();
            _newItemService = getService(NewItemService.NAME) as NewItemService;
            objDic["obj_xuanzeZhuangbei"].GetComponent<UIPanel>().alpha = 0;
            objDic["obj_biaoti_spine"].SetActive(false);
            castingModel = getModel(CastingModel.NAME) as CastingModel;
            castingService = getService(CastingService.NAME) as CastingService;
            gameModel = getModel(GameModel.NAME) as GameModel;
            RefreshReCastBtn(false);
            itemVo = null;
            completeData = data as CompleteToCastView;
            // With viewIndex 1 the panel takes completeData.itemVO as its item and turns off
            // picking another one; any other data opens the panel with no item and the picker
            // enabled.
            if (completeData != null && completeData.viewIndex == 1)
            {
                canSelectOtherProp = false;
                itemVo = completeData.itemVO;
                objDic["obj_Item"].GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                parent = objDic["obj_Grid_Recipe"].transform;
                canSelectOtherProp = true;
                // itemListData filled here is replaced in onOpenItemList before this class reads
                // it.
                itemListData = _newItemService.GetItemByType(200, -1, "-10000");
            }

            updateUI();
            updateRoleUI();
            castingModel.reFightBefore = itemVo?.fightData;
            // Re-applied after the UI refresh, so the collider's final state matches
            // canSelectOtherProp.
            objDic["obj_Item"].GetComponent<BoxCollider>().enabled = canSelectOtherProp;
        }



        public override void OnRegister()
        {
            // Hands this view to castingService as its re-casting handler; OnRemove reverses this
            // with logoutReCasting.
            castingService.registerReCasting(this);
            UIEventListener.Get(objDic["obj_btn_reCasting"]).onClick = onReCasting;
            // Both base keep buttons share SaveBaseAttr, and both advanced ones share
            // SaveLevelAttr; each handler tells the two apart by the last character of the
            // button's GameObject name.
            UIEventListener.Get(objDic["obj_btn_restore_jc_1"]).onClick = SaveBaseAttr;
            UIEventListener.Get(objDic["obj_btn_restore_jc_2"]).onClick = SaveBaseAttr;
            UIEventListener.Get(objDic["obj_btn_restore_gj_1"]).onClick = SaveLevelAttr;
            UIEventListener.Get(objDic["obj_btn_restore_gj_2"]).onClick = SaveLevelAttr;
            UIEventListener.Get(objDic["obj_btn_queding"]).onClick = AgainUpdateUi;

            UIEventListener.Get(objDic["obj_Item"]).onClick = onOpenItemList;
            UIEventListener.Get(objDic["obj_send_item"]).onClick = sendItemToChongzhu;
            UIEventListener.Get(objDic["obj_zsy_bl_maskBg"]).onClick = closeItemPanel;

            UIEventListener.Get(objDic["obj_role_di_re"]).onClick = onSetIn;
            UIEventListener.Get(objDic["obj_role_change"]).onClick = onSetIn;

            // SELECT_PROPS only records the picked item; the item is applied when the send button
            // runs sendItemToChongzhu.
            addEventListener(GlobalEvent.SELECT_PROPS, selectEndHandler);
            addEventListener(GlobalEvent.IN_DISCIPLE, settleInHandler);
        }

        public override void OnRemove()
        {
            castingService.logoutReCasting(this);
            removeEventListener(GlobalEvent.SELECT_PROPS, selectEndHandler);
            removeEventListener(GlobalEvent.IN_DISCIPLE, settleInHandler);
        }

        #region 重铸

        public void startReCasting(string id, CastingNeedVO castingNeedVO)
        {
        }

        /// <summary>
        /// After a reroll: marks every listed attribute as not yet kept, swaps the recast button
        /// for the confirm button, and shows the before/after comparison with its keep buttons. It
        /// then hides the material section before broadcasting RECASTING_ONE_PROP_END.
        /// </summary>
        public void reCastingCompleteHandler(string id)
        {
            RefreshAttrMask(1);
            RefreshReCastBtn(true);
            GetAtteCompare();
            objDic["obj_cailiaoTip"].SetActive(false);
            dispatchEvent(GlobalEvent.RECASTING_ONE_PROP_END);
        }

        #endregion

        public override int depth()
        {
            return 5;
        }

        /// <summary>
        /// Redraws the bonus label, material cost and reroll ranges, which all depend on
        /// castingModel's role and add factor; GetAttr is not called, since the current values
        /// shown do not depend on the role.
        /// </summary>
        public void castingRoleHandler(RoleVO firstRole, float add)
        {
            updateRoleUI();
            RefreshReCastBtn(false);
            updateNeedProps();
            GetAttrRange();
        }
        /// <summary>
        /// Rebuilds the picker from GetEquip on each open. Items of lv 2 or lower are fetched but
        /// get no entry, so a list holding only low-level items opens an empty picker instead of
        /// showing the toast.
        /// </summary>
        private void onOpenItemList(GameObject go)
        {
            itemListData = _newItemService.GetEquip(0, "-10000");
            if (itemListData.Count == 0)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "请先炼制装备");
                return;
            }
            // Clearing first keeps repeated opens from stacking duplicate entries.
            NGUITools.DestroyChildren(parent);
            for (int i = 0; i < itemListData.Count; i++)
            {
                if (itemListData[i].lv > 2)
                {
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/cast/SelectPropsItem", parent, SelectPropsItem.NAME, itemListData[i]));
                }
            }

            parent.GetComponent<UIGrid>().Reposition();

            // The picker is shown and hidden through its panel alpha, not SetActive, so its
            // GameObject stays active between opens.
            objDic["obj_xuanzeZhuangbei"].GetComponent<UIPanel>().alpha = 1;
            objDic["obj_biaoti_spine"].SetActive(true);
        }

        private void selectEndHandler(GEvent gEvent)
        {
            sendItemVO = gEvent.data as ItemVO;
        }

        private void settleInHandler(GEvent evt)
        {
            // This handler redraws no UI itself; castingRoleHandler holds the role-dependent
            // redraw.
            pickRoleVO = (RoleVO)evt.data;
            castingService.setRole(pickRoleVO, 100, 0);
        }

        private void sendItemToChongzhu(GameObject go)
        {
            // Nothing happens until an item has been picked through SELECT_PROPS; the new item's
            // current fightData then becomes the before-snapshot for later comparisons.
            if (sendItemVO != null)
            {
                itemVo = sendItemVO;
                castingModel.reFightBefore = itemVo.fightData;
                objDic["obj_xuanzeZhuangbei"].GetComponent<UIPanel>().alpha = 0;
                objDic["obj_biaoti_spine"].SetActive(false);
                updateUI();
            }
        }
        private void closeItemPanel(GameObject go)
        {
            objDic["obj_xuanzeZhuangbei"].GetComponent<UIPanel>().alpha = 0;
            objDic["obj_biaoti_spine"].SetActive(false);
        }

        #region 刷新
        /// <summary>
        /// Confirm button: leaves the comparison view by restoring the recast button and clearing
        /// the keep markers, then redraws the materials, current attributes and ranges from the
        /// item as it now stands.
        /// </summary>
        private void AgainUpdateUi(GameObject go)
        {
            RefreshReCastBtn(false);
            RefreshAttrMask();
            updateNeedProps();
            GetAttr();
            GetAttrRange();
        }
        #endregion

        #region 保留
        private void SaveBaseAttr(GameObject obj)
        {
            // A keep requires gameModel.rmb to be at least 20; below that only a toast is shown
            // and the service is not called.
            if (gameModel.rmb < 20)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "仙玉不足");
                return;
            }
            // The slot number is the last character of the button name, e.g.
            // "obj_btn_restore_jc_2" gives 2, which selects baseArrList[1], the key shown in base
            // slot 2.
            int index = Convert.ToInt32(obj.name.Substring(obj.name.Length - 1, 1));
            if (baseArrList.Count < index - 1)
            {
                Debug.LogError("选择保留的属性不存在" + obj.name);
            }
            castingService.restoreReCasting(itemVo, baseArrList[index - 1]);
            // After the service is asked to keep the key, that slot's not-kept name marker is
            // hidden and its number marker is shown.
            objDic[string.Format("obj_jc_notSave_name_{0}", index)].SetActive(false);
            objDic[string.Format("obj_jc_notSave_num_{0}", index)].SetActive(true);
        }
        private void SaveLevelAttr(GameObject obj)
        {
            if (gameModel.rmb < 20)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "仙玉不足");
                return;
            }
            // Same as SaveBaseAttr, but it uses levelArrList and the gj markers of the advanced
            // group.
            int index = Convert.ToInt32(obj.name.Substring(obj.name.Length - 1, 1));
            if (levelArrList.Count < index - 1)
            {
                Debug.LogError("选择保留的属性不存在" + obj.name);
            }
            castingService.restoreReCasting(itemVo, levelArrList[index - 1]);
            objDic[string.Format("obj_gj_notSave_name_{0}", index)].SetActive(false);
            objDic[string.Format("obj_gj_notSave_num_{0}", index)].SetActive(true);
        }
        #endregion

        #region 刷新按钮
        private void onReCasting(GameObject btn)
        {

            // Checks run in order: item, seated disciple, then materials. A missing item returns
            // silently; the other two failures show a toast, and nothing reaches castingService.
            if (itemVo == null)
            {
                return;
            }

            if (castingModel.castingRole == null)
            {
                string msg = "请入住弟子";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, msg);
                return;
            }

            if (!isEnough)
            {
                string msg ="材料不足";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, msg);
                return;
            }
            castingService.startReCasting(itemVo);
        }
        private void onSetIn(GameObject btn)
        {
            // Opens the disciple selector, tagged with the casting building, work type 4 and child
            // type 100; settleInHandler, listening on IN_DISCIPLE, is where a chosen disciple is
            // applied.
            SelectInfo selectInfo = new SelectInfo();
            selectInfo.buildIndex = GlobalBuildIndex.CASTING;
            selectInfo.workType = 4;
            selectInfo.workChildType = 100;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/Selectdisciple/SelectdiscipleUI", uiCanvas.transform, SetInSelectRoleUIView.NAME, selectInfo));
        }
        #endregion


        #region 刷新ui
        /// <summary>
        /// maskType 0 hides all eight markers. Any other value shows the name marker and hides the
        /// number marker for slots 1 to Count of each list, leaving any slot past the counts as it
        /// was.
        /// </summary>
        private void RefreshAttrMask(int maskType=0)
        {
            if(maskType == 0)
            {
                objDic["obj_jc_notSave_name_1"].SetActive(false);
                objDic["obj_jc_notSave_name_2"].SetActive(false);
                objDic["obj_jc_notSave_num_1"].SetActive(false);
                objDic["obj_jc_notSave_num_2"].SetActive(false);

                objDic["obj_gj_notSave_name_1"].SetActive(false);
                objDic["obj_gj_notSave_name_2"].SetActive(false);
                objDic["obj_gj_notSave_num_1"].SetActive(false);
                objDic["obj_gj_notSave_num_2"].SetActive(false);
            }
            else
            {
                Debug.LogError(string.Format("baseArrList.Count：{0}、levelArrList.Count：{1}", baseArrList.Count, levelArrList.Count));
                for (int i = 1; i <= baseArrList.Count; i++)
                {
                    objDic[string.Format("obj_jc_notSave_name_{0}",i)].SetActive(true);
                    objDic[string.Format("obj_jc_notSave_num_{0}",i)].SetActive(false);
                }
                for (int i = 1; i <= levelArrList.Count; i++)
                {
                    objDic[string.Format("obj_gj_notSave_name_{0}", i)].SetActive(true);
                    objDic[string.Format("obj_gj_notSave_num_{0}", i)].SetActive(false);
                }
            }
        }
        private void updateRoleUI()
        {
            if (castingModel.castingRole != null)
            {
                objDic["obj_sprite_role_re"].SetActive(true);
                objDic["obj_sprite_role_re"].GetComponent<UISprite>().atlas = resLoader.Load<GameObject>("atlas/head Atlas/headYuanAtlas").GetComponent<UIAtlas>();
                objDic["obj_sprite_role_re"].GetComponent<UISprite>().spriteName = castingModel.castingRole.pic;

                objDic["obj_roleName_re"].GetComponent<UILabel>().text = castingModel.castingRole.name;
                Debug.Log(castingModel.add);
                // add is shown as a bonus over 1, e.g. an add of 1.25 gives Math.Round(0.25, 3) *
                // 100 = 25, so the label ends in "25%".
                objDic["obj_add_lab"].GetComponent<UILabel>().text = string.Concat("属性加成:", Math.Round((castingModel.add - 1), 3) * 100, "%");

                objDic["obj_role_di_re"].GetComponent<UISprite>().spriteName = "touxiang1";
            }
            else
            {
                objDic["obj_sprite_role_re"].SetActive(false);

                objDic["obj_roleName_re"].GetComponent<UILabel>().text = "入驻弟子";
                objDic["obj_add_lab"].GetComponent<UILabel>().text = "可提升装备属性";

                objDic["obj_role_di_re"].GetComponent<UISprite>().spriteName = "touxiang2";
            }
        }

        private void RefreshReCastBtn(bool isActive)
        {
            // true shows confirm and hides recast. Either way all four keep buttons are hidden;
            // only GetAtteCompare turns them on again.
            objDic["obj_btn_reCasting"].SetActive(!isActive);
            objDic["obj_btn_queding"].SetActive(isActive);
            objDic["obj_btn_restore_jc_1"].SetActive(false);
            objDic["obj_btn_restore_jc_2"].SetActive(false);
            objDic["obj_btn_restore_gj_1"].SetActive(false);
            objDic["obj_btn_restore_gj_2"].SetActive(false);
        }

        private void NullItemUI()
        {
            // Empty state: the item slot moves to y 80 (updateUI uses 370 when an item is shown)
            // and the attribute and material sections are hidden.
            objDic["obj_Item"].transform.localPosition = new Vector3(0,80,0);
            objDic["obj_zhangbei_icon"].SetActive(false);
            objDic["obj_zhuangbei_nameLab"].GetComponent<UILabel>().text = "武器选择";
            objDic["obj_jichushuxingTip"].SetActive(false);
            objDic["obj_gaojishuxingTip"].SetActive(false);
            objDic["obj_cailiaoTip"].SetActive(false);
            objDic["obj_nullTip"].SetActive(true);
            RefreshReCastBtn(false);
            RefreshAttrMask();
            // This hides the recast button that RefreshReCastBtn(false) just showed, so with no
            // item neither recast nor confirm is visible.
            objDic["obj_btn_reCasting"].SetActive(false);
            // Clearing the snapshot stops a later comparison from using the previous item's
            // values.
            castingModel.reFightBefore = null;
        }
        private void updateUI()
        {
            if (itemVo == null)
            {
                NullItemUI();
                return;
            }
            else
            {
                objDic["obj_Item"].transform.localPosition = new Vector3(0, 370, 0);
              
                ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_zhangbei_icon"], itemVo);
                objDic["obj_zhangbei_icon"].SetActive(true);
                objDic["obj_zhangbei_icon"].GetComponent<UISprite>().MakePixelPerfect();
                objDic["obj_zhuangbei_nameLab"].GetComponent<UILabel>().text = itemVo.name;
                objDic["obj_jichushuxingTip"].SetActive(true);
                objDic["obj_gaojishuxingTip"].SetActive(true);
                objDic["obj_cailiaoTip"].SetActive(true);
                objDic["obj_nullTip"].SetActive(false);
                RefreshReCastBtn(false);
                RefreshAttrMask();
            }
            // Reached only with an item; the three redraws run after the button and marker reset,
            // so they start from a clean panel.
            updateNeedProps();
            GetAttr();
            GetAttrRange();

        }

        private void updateNeedProps()
        {
            // The grid is emptied before the guard, so with no disciple or no item it is left
            // empty rather than showing old costs.
            Transform parent = objDic["obj_cailiao_grid"].transform;
            NGUITools.DestroyChildren(parent);
            if (castingModel.castingRole == null || itemVo == null)
            {
                return;
            }
            isEnough = true;
            // Costs depend on the seated disciple and the item level. itemIdArr, itemNumArr and
            // hasItemNumArr are read by the same index, so they must be the same length.
            CastingNeedVO reUsePropData = castingModel.needReCasting(castingModel.castingRole, itemVo.lv, 0);
            for (int i = 0; i < reUsePropData.itemIdArr.Length; i++)
            {
                ReCastingNeedData data = new ReCastingNeedData();
                data.itemId = reUsePropData.itemIdArr[i];
                data.itemNum = reUsePropData.itemNumArr[i];
                data.hasItemNum = reUsePropData.hasItemNumArr[i];
                // isEnough flips to false if any single material needs more than is held; equal
                // counts still pass.
                if (reUsePropData.itemNumArr[i] > reUsePropData.hasItemNumArr[i])
                {
                    isEnough = false;
                }
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/cast/ReCastingNeedItem", parent, ReCastingNeedItem.NAME, data));
            }

            // Lays out the slots just spawned into the grid.
            parent.GetComponent<UIGrid>().Reposition();
        }

        /// <summary>
        /// Shows each attribute's possible reroll range, taken from the config base value for the
        /// item's jj and lv and not from the item's current value.
        /// </summary>
        private void GetAttrRange()
        {
            if (itemVo == null) return;
            ConfigModel configModel = (ConfigModel)getModel(ConfigModel.NAME);
            objDic["obj_shuxingFanweiTip"].GetComponent<UILabel>().text = "重铸属性范围";
            Dictionary<object, object> myDic = itemVo.fightData.getAttrDic();
            // Every non-zero int key of the item must also be in this config dictionary with an
            // int value; otherwise the lookup or the cast below throws.
            Dictionary<object, object> dic = configModel.itemDataDic[itemVo.jj][itemVo.lv].getAttrDic();

            // Blanking all four slots first stops a slot that has no attribute this time from
            // keeping old text.
            objDic[string.Format("obj_jc_range_{0}", 1)].GetComponent<UILabel>().text = "";
            objDic[string.Format("obj_jc_range_{0}", 2)].GetComponent<UILabel>().text = "";
            objDic[string.Format("obj_gj_range_{0}", 1)].GetComponent<UILabel>().text = "";
            objDic[string.Format("obj_gj_range_{0}", 2)].GetComponent<UILabel>().text = "";

            int jc_num = 1;
            int gj_num = 1;

            // The filters and the grouping match GetAttr, so when the dictionary is walked in the
            // same order range slot n lines up with attribute slot n.
            foreach (KeyValuePair<object, object> kvp in myDic)
            {
                if (kvp.Value != null && kvp.Value.GetType() == typeof(int))
                {
                    int val = (int)kvp.Value;
                    if (val != 0)
                    {
                        // min = round((base * 0.8 + 0.5) * add) and max uses 1.2; e.g. base 1000
                        // and add 1.1 give round(880.55) = 881 and round(1320.55) = 1321.
                        int min = (int)UnityEngine.Mathf.Round((((int)dic[kvp.Key] * 0.8f) + 0.5f) * castingModel.add);//下限
                        int max = (int)UnityEngine.Mathf.Round((((int)dic[kvp.Key] * 1.2f) + 0.5f) * castingModel.add);//上限
                        // IsPercent picks the display format and IsLevel, which also takes the
                        // item type, picks the advanced group; the two tests are independent. A
                        // percent range divides by 100, so 881-1321 shows as "8.81%-13.21%".
                        if (Utils.IsPercent(kvp.Key.ToString()))
                        {
                            if (Utils.IsLevel(kvp.Key.ToString(), itemVo.type))
                            {
                                objDic[string.Format("obj_gj_range_{0}", gj_num)].GetComponent<UILabel>().text = (min / 100f) + "%-" + (max / 100f) + "%";
                                gj_num++;
                            }
                            else
                            {
                                objDic[string.Format("obj_jc_range_{0}", jc_num)].GetComponent<UILabel>().text = (min / 100f) + "%-" + (max / 100f) + "%";
                                jc_num++;
                            }
                        }
                        else
                        {
                            if (Utils.IsLevel(kvp.Key.ToString(), itemVo.type))
                            {
                                objDic[string.Format("obj_gj_range_{0}", gj_num)].GetComponent<UILabel>().text = min.ToString() + "-" + max.ToString();
                                gj_num++;
                            }
                            else
                            {
                                objDic[string.Format("obj_jc_range_{0}", jc_num)].GetComponent<UILabel>().text = min.ToString() + "-" + max.ToString();
                                jc_num++;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the current-attribute slots and rebuilds baseArrList and levelArrList from
        /// scratch; only int values other than zero are shown.
        /// </summary>
        private void GetAttr()
        {
            if (itemVo == null) return;

            baseArrList = new List<string>();
            levelArrList = new List<string>();

            int jc_num = 1;
            int gj_num = 1;
            foreach (KeyValuePair<object, object> kvp in itemVo.fightData.getAttrDic())
            {
                if (kvp.Value != null && kvp.Value.GetType() == typeof(int))
                {
                    int val = (int)kvp.Value;
                    if (val != 0)
                    {
                        Debug.Log("Key = " + kvp.Key + ", Value = " + kvp.Value);
                        if (Utils.IsPercent(kvp.Key.ToString()))
                        {
                            // Percent values are stored in hundredths, e.g. 1250 shows as "12.5%".
                            float addParam = val / 100f;
                            if (Utils.IsLevel(kvp.Key.ToString(), itemVo.type))
                            {
                                UILabel label = objDic[string.Format("obj_gj_name_{0}", gj_num)].GetComponent<UILabel>();
                                label.text = GetAttributesNameZh.getNameZh(kvp.Key.ToString());
                                objDic[string.Format("obj_gj_num_{0}", gj_num)].GetComponent<UILabel>().text = addParam + "%";
                                // Moves the number label to sit after its name: x = (width +
                                // fontSize) / 4 - 80 in integer maths, e.g. width 100 and fontSize
                                // 24 give 124 / 4 - 80 = -49.
                                objDic[string.Format("obj_gj_num_{0}", gj_num)].transform.localPosition = new Vector3((float)((label.width + label.fontSize)/4 - 80),objDic[string.Format("obj_gj_num_{0}", gj_num)].transform.localPosition.y, objDic[string.Format("obj_gj_num_{0}", gj_num)].transform.localPosition.z);

                                levelArrList.Add(kvp.Key.ToString());
                                gj_num++;

                            }
                            else
                            {
                                UILabel label = objDic[string.Format("obj_jc_name_{0}", jc_num)].GetComponent<UILabel>();
                                label.text = GetAttributesNameZh.getNameZh(kvp.Key.ToString());
                                objDic[string.Format("obj_jc_num_{0}", jc_num)].GetComponent<UILabel>().text = addParam + "%";
                                objDic[string.Format("obj_jc_num_{0}", jc_num)].transform.localPosition = new Vector3((float)((label.width + label.fontSize)/4 - 80), objDic[string.Format("obj_jc_num_{0}", jc_num)].transform.localPosition.y, objDic[string.Format("obj_jc_num_{0}", jc_num)].transform.localPosition.z);

                                baseArrList.Add(kvp.Key.ToString());
                                jc_num++;
                            }
                        }
                        else
                        {
                            if (Utils.IsLevel(kvp.Key.ToString(), itemVo.type))
                            {
                                UILabel label = objDic[string.Format("obj_gj_name_{0}", gj_num)].GetComponent<UILabel>();
                                // Flat values get an explicit plus sign, e.g. 30 shows as "+30";
                                // negatives keep their own minus.
                                objDic[string.Format("obj_gj_num_{0}", gj_num)].GetComponent<UILabel>().text = val >= 0 ? "+" + val : val.ToString();
                                label.text = GetAttributesNameZh.getNameZh(kvp.Key.ToString());
                                objDic[string.Format("obj_gj_num_{0}", gj_num)].transform.localPosition = new Vector3((float)((label.width + label.fontSize)/4 - 80), objDic[string.Format("obj_gj_num_{0}", gj_num)].transform.localPosition.y, objDic[string.Format("obj_gj_num_{0}", gj_num)].transform.localPosition.z);

                                levelArrList.Add(kvp.Key.ToString());
                                gj_num++;
                            }
                            else
                            {
                                UILabel label = objDic[string.Format("obj_jc_name_{0}", jc_num)].GetComponent<UILabel>();
                                label.text = GetAttributesNameZh.getNameZh(kvp.Key.ToString());
                                objDic[string.Format("obj_jc_num_{0}", jc_num)].GetComponent<UILabel>().text = val >= 0 ? "+" + val : val.ToString();

                                objDic[string.Format("obj_jc_num_{0}", jc_num)].transform.localPosition = new Vector3((float)((label.width + label.fontSize)/4 - 80), objDic[string.Format("obj_jc_num_{0}", jc_num)].transform.localPosition.y, objDic[string.Format("obj_jc_num_{0}", jc_num)].transform.localPosition.z);

                                baseArrList.Add(kvp.Key.ToString());
                                jc_num++;
                            }
                        }
                    }
                }
            }
            // Each group has two slots, and those after the last filled one are cleared; e.g. one
            // base attribute leaves jc_num at 2 and blanks only slot 2.
            if (jc_num >= 1 && jc_num < 3)
            {
                for (int i = jc_num; i < 3; i++)
                {
                    objDic[string.Format("obj_jc_name_{0}", i)].GetComponent<UILabel>().text = "";
                    objDic[string.Format("obj_jc_num_{0}", i)].GetComponent<UILabel>().text = "";
                }
            }
            if (gj_num >= 1 && gj_num < 3)
            {
                for (int i = gj_num; i < 3; i++)
                {
                    objDic[string.Format("obj_gj_name_{0}", i)].GetComponent<UILabel>().text = "";
                    objDic[string.Format("obj_gj_num_{0}", i)].GetComponent<UILabel>().text = "";
                }
            }

        }

        /// <summary>
        /// Reuses the range labels to show each attribute's new value followed by its change from
        /// reFightBefore, and turns on the keep button for each filled slot. It needs itemVo and
        /// reFightBefore to be non-null, and the before dictionary must hold every shown key with
        /// an int value.
        /// </summary>
        private void GetAtteCompare()
        {
            objDic["obj_shuxingFanweiTip"].GetComponent<UILabel>().text = "重铸后属性";
            int jc_num = 1;
            int gj_num = 1;

            Dictionary<object, object> myDic = itemVo.fightData.getAttrDic();
            Dictionary<object, object> reforeDic = castingModel.reFightBefore.getAttrDic();

            foreach (KeyValuePair<object, object> kvp in myDic)
            {
                if (kvp.Value != null && kvp.Value.GetType() == typeof(int))
                {
                    int val = (int)kvp.Value;
                    if (val != 0)
                    {
      
                        if (Utils.IsPercent(kvp.Key.ToString()))
                        {
                            if (Utils.IsLevel(kvp.Key.ToString(), itemVo.type))
                            {
                                float addParam = val / 100f;
                                // Example: new 1500 and before 1250 give num 250, shown as
                                // "15%[ff0000]+(2.5%)[-]". NGUI reads [rrggbb]...[-] as a colour
                                // span; [ff0000] marks zero or gains and [00ff00] marks losses.
                                int num = val - (int)reforeDic[kvp.Key];
                                string nums = "";
                                float add = num / 100f;
                                if (num >= 0)
                                {
                                    nums += "[ff0000]+(" + add + "%)[-]";
                                }
                                else
                                {
                                    nums += "[00ff00]" + "(" + add + "%)[-]";
                                }
                                objDic[string.Format("obj_gj_range_{0}", gj_num)].GetComponent<UILabel>().text = addParam + "%" + nums;
                                objDic[string.Format("obj_btn_restore_gj_{0}", gj_num)].SetActive(true);
                                gj_num++;
                            }
                            else
                            {
                                float addParam = val / 100f;
                                int num = val - (int)reforeDic[kvp.Key];
                                float add = num/100f;
                                string nums = "";
                                if (num >= 0)
                                {
                                    nums += "[ff0000]+(" + add + "%)[-]";
                                }
                                else
                                {
                                    nums += "[00ff00]" + "(" + add + "%)[-]";
                                }
                                objDic[string.Format("obj_jc_range_{0}", jc_num)].GetComponent<UILabel>().text = addParam + "%" + nums;
                                objDic[string.Format("obj_btn_restore_jc_{0}", jc_num)].SetActive(true);
                                jc_num++;
                            }
                        }
                        else
                        {
                            if (Utils.IsLevel(kvp.Key.ToString(), itemVo.type))
                            {
                                // Flat example: new 40 and before 45 give num -5, so the label
                                // reads "40[00ff00](-5)[-]".
                                int num = val - (int)reforeDic[kvp.Key];
                                string nums = "";

                                if (num >= 0)
                                {
                                    nums += "[ff0000]+(" + num + ")[-]";
                                }
                                else
                                {
                                    nums += "[00ff00]" + "(" + num + ")[-]";
                                }
                                objDic[string.Format("obj_gj_range_{0}", gj_num)].GetComponent<UILabel>().text = (val >= 0 ? val.ToString() :val.ToString()) + nums;
                                objDic[string.Format("obj_btn_restore_gj_{0}", gj_num)].SetActive(true);
                                gj_num++;
                            }
                            else
                            {
                                // Base-group flat values follow the same rule; the counter
                                // advances only for slots actually written, so keep button n
                                // matches baseArrList[n-1].
                                int num = val - (int)reforeDic[kvp.Key];
                                string nums = "";

                                if (num >= 0)
                                {
                                    nums += "[ff0000]+(" + num + ")[-]";
                                }
                                else
                                {
                                    nums += "[00ff00]" + "(" + num + ")[-]";
                                }
                                objDic[string.Format("obj_jc_range_{0}", jc_num)].GetComponent<UILabel>().text = (val >= 0 ? val.ToString() : val.ToString()) + nums;
                                objDic[string.Format("obj_btn_restore_jc_{0}", jc_num)].SetActive(true);
                                jc_num++;
                            }
                        }
                    }
                }
            }
        }

        #endregion

        public void startCasting(int castingMapId, CastingNeedVO castingNeedVO, Dictionary<int, int> proDic)
        {
        }
        public void startByPeifangCasting(int castingMapId, CastVO castingVO, Dictionary<int, int> proDic)
        {
        }
        public void castingCompleteHandler(bool isSucc, int castingMapId, ItemVO itemVO)
        {
        }
    }
}
