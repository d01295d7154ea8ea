/*
 * Shows a pick-list of candidate equipment for one slot and compares the selected piece with what
 * the role already wears there. The opener passes a SelectZhuangBeiData whose data is a
 * List<ItemVO>. Each entry becomes a DDZhuangBeiSelectItem, and the first entry is selected
 * through a DD_PROP_SELECT event at the end of the frame. Each DD_PROP_SELECT sets m_selectedItem
 * and refills the basic and level attribute panels from GetJiChuShuXing. Confirming sends the
 * choice back in DD_PROP_SELECT_END. Confirming and closing both clear the slot's red point and
 * destroy the view after a one-second delay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using HotFix_XXGame.unitls;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using HotFix_XXGame.models;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views {
    /// <summary>
    /// Carries data in both directions. On opening, data holds the List&lt;ItemVO&gt; of
    /// candidates, along with lv, roleVo and the slot code type. In DD_PROP_SELECT_END, only type
    /// and data are set, and data is now the chosen ItemVO.
    /// </summary>
    public class SelectZhuangBeiData {
        public int lv;
        public RoleVO roleVo;
        public object data;
        /// <summary>
        /// Slot code. The values 1, 2, 3, 5 and 500 pick the title sprite and the red-point
        /// position; any other value gives an empty sprite name and position 0.
        /// </summary>
        public int type;
    }



    public class DDZhuangBeiSelectUIView : MVCSView {
        public static string NAME = "DDZhuangBeiSelectUIView";

        private SelectZhuangBeiData m_data;

        /// <summary>
        /// The current choice, set only by DD_PROP_SELECT events that carry an ItemVO. It stays
        /// null until the first such event arrives.
        /// </summary>
        private ItemVO m_selectedItem;

        private GameModel gameModel;

        private NewRoleService _newRoleService;

        private RedPointService _redPointService;

        //----------------------------------------------------------------------
        public override void addComponent(UnityEngine.GameObject obj) {
            obj.AddComponent<DDZhuangBeiSelectUIView>();
        }
        //----------------------------------------------------------------------
        public override void init() {
            m_data = data as SelectZhuangBeiData;
            gameModel = getModel(GameModel.NAME) as GameModel;
            _redPointService = (RedPointService) getService(RedPointService.NAME);
            _newRoleService = (NewRoleService) getService(NewRoleService.NAME);
            m_selectedItem = null;
            //根据type设置显示图片
            string name = "";
            if(m_data.type == 1)
            {
                name = "biao_xzwq";
            }
            else if(m_data.type == 2)
            {
                name = "biao_xzyf";
            }
            else if(m_data.type == 3)
            {
                name = "biao_xzxx";
            }
            else if(m_data.type == 5)
            {
                name = "biao_xzps";
            }
            else if(m_data.type == 500)
            {
                name = "biao_xzfb";
            }

            objDic["obj_biao"].GetComponent<UISprite>().spriteName = name;
            this.updateListUI();
        }
        //----------------------------------------------------------------------
        public override void OnRegister() {
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = onClose;
            UIEventListener.Get(objDic["obj_btn_sure"]).onClick = onSure;

            addEventListener(GlobalEvent.DD_PROP_SELECT, selectItemHandler);
        }
        //----------------------------------------------------------------------
        public override void OnRemove() {
            removeEventListener(GlobalEvent.DD_PROP_SELECT, selectItemHandler);

        }

        //----------------------------------------------------------------------
        public override int depth() {
            return 50;
        }

        //----------------------------------------------------------------------
        private void selectItemHandler(GEvent gEvent) {
            // Events whose data is not an ItemVO are ignored and keep the previous choice.
            if (gEvent.data == null)
                return;
            this.m_selectedItem = gEvent.data as ItemVO;
            if (m_selectedItem == null)
                return;
            this.updataBottomUI();
        }

        
        private int TypeToPos(int type)
        {
            // Converts the slot code to the position passed to RedPointService; for example, type
            // 1 gives 4 and type 500 gives 5.
            switch(type)
            {
                case 1:
                    return 4;
                case 2:
                    return 2;
                case 3:
                    return 3;
                case 5:
                    return 1;
                case 500:
                    return 5;
                default:
                    return 0;
            }
        }
        private void onClose(UnityEngine.GameObject btn)
        {
            objDic["obj_biaoti_spine"].SetActive(false);
            // Alpha 0 hides the panel at once, while Destroy waits one second. Meanwhile the
            // slot's red point is removed and refresh events go out for role-detail red points,
            // all red points and the role-detail status.
            this.gameObject.GetComponent<UIPanel>().alpha = 0;
            _redPointService.RemoveRedPointEquipFalse(m_data.roleVo, TypeToPos(m_data.type));
            _redPointService.RefreshRedPointEquip();
            this.dispatchEvent(GlobalEvent.REFRESH_RED_POINT_ROLE_DETAIL);
            this.dispatchEvent(GlobalEvent.REFRESH_RED_POINT);
            this.dispatchEvent(GlobalEvent.DD_ROLEDETAIL_CHANGE_STATUS);
            GameObject.Destroy(this.gameObject, 1);
        }

        private void onSure(GameObject btn) {
            // Without a selection nothing is sent, but the view still closes.
            if (this.m_selectedItem != null) {
                SelectZhuangBeiData data = new SelectZhuangBeiData();
                data.type = m_data.type;
                data.data = this.m_selectedItem;
                this.dispatchEvent(GlobalEvent.DD_PROP_SELECT_END, data);
            }
            onClose(null);

        }

        //----------------------------------------------------------------------
        private void updateListUI() {

            Transform itemGrid = objDic["obj_grid"].transform;
            

            NGUITools.DestroyChildren(itemGrid);

            List<ItemVO> itemList = m_data.data as List<ItemVO>;
            // With no candidates, the empty-state node is shown and both attribute panels are
            // hidden. No selection is made, so confirming then sends nothing.
            if (itemList == null || itemList.Count == 0) {
                this.objDic["obj_hasOtherEquip"].SetActive(false);
                this.objDic["obj_noOtherEquip"].SetActive(true);
                objDic["obj_jichu"].SetActive(false);
                objDic["obj_gaoji"].SetActive(false);
                return;
            }

            this.objDic["obj_hasOtherEquip"].SetActive(true);
            this.objDic["obj_noOtherEquip"].SetActive(false);
            
            for (int i = 0; i < itemList.Count;i++) {
                // Each candidate is wrapped with the list's lv in an ItemEquipUtil before being
                // handed to the item prefab.
                this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/roleDetail/DDZhuangBeiSelectItem", itemGrid, DDZhuangBeiSelectItem.NAME, new ItemEquipUtil(m_data.lv,itemList[i])));
            }

            itemGrid.GetComponent<UIGrid>().Reposition();

            // Selection goes through the event after the frame's end, rather than setting
            // m_selectedItem directly. That way every DD_PROP_SELECT listener sees the first
            // candidate as chosen, not only this view.
            DoStartCoroutine(SelectFirst(itemList[0]));
        }

        IEnumerator SelectFirst(ItemVO itemVo)
        {
            yield return new WaitForEndOfFrame();
            this.dispatchEvent(GlobalEvent.DD_PROP_SELECT, itemVo);
        }

        //----------------------------------------------------------------------
        private void updataBottomUI() {
            if (m_selectedItem == null)
                return;

            // The panels are re-shown before filling because the empty-list branch of updateListUI
            // hides them.
            objDic["obj_jichu"].SetActive(true);
            objDic["obj_gaoji"].SetActive(true);
            GetShuxingText();
        }

        /// <summary>
        /// 获取基础属性和高级属性，将以前的属性和选中的属性进行对比
        /// </summary>
        public void GetShuxingText()
        {
            // oldItem is what the role wears in this slot. Null means the slot is empty, which
            // switches both panels to their layout without a comparison.
            ItemVO oldItem = _newRoleService.GetRoleEquipByType(m_data.roleVo, m_data.type);//获取旧装备
            int num = 1;
            Dictionary<string, int> newItemjiChuShuXing = new Dictionary<string, int>();
           // The candidate's basic attributes fill the name and new-value labels from row 1
           // onward, in the dictionary's order.
           newItemjiChuShuXing = GetJiChuShuXing(m_selectedItem,false);
            Debug.LogError("++++++++" + newItemjiChuShuXing.Count);
            foreach (var itemJC in newItemjiChuShuXing)
            {
                objDic[string.Format("obj_jichu_name_{0}", num)].GetComponent<UILabel>().text = itemJC.Key;
                objDic[string.Format("obj_jichu_changeNum_{0}", num)].GetComponent<UILabel>().text = itemJC.Value.ToString();
                num++;
            }
            //左侧基础属性
            if (oldItem == null)
            {
                Color greenColor1 = Color.white;
                Color greenColor2 = Color.white;

                // With nothing equipped, rows 1 and 2 show 0 as the current value, and both new
                // values turn green (#22ec6e).
                objDic[string.Format("obj_jichu_num_{0}", 1)].GetComponent<UILabel>().text = "0";
                objDic[string.Format("obj_jichu_num_{0}", 2)].GetComponent<UILabel>().text = "0";

                ColorUtility.TryParseHtmlString("#22ec6e", out greenColor1);
                ColorUtility.TryParseHtmlString("#22ec6e", out greenColor2);

                this.objDic[string.Format("obj_jichu_changeNum_{0}", 1)].GetComponent<UILabel>().color = greenColor1;
                this.objDic[string.Format("obj_jichu_changeNum_{0}", 2)].GetComponent<UILabel>().color = greenColor2;
            }
            else
            {
                Dictionary<string, int> oldItemjiChuShuXing = new Dictionary<string, int>();
                oldItemjiChuShuXing = GetJiChuShuXing(oldItem, false);

                int num_ = 1;
                foreach (var itemOld in oldItemjiChuShuXing)
                {
                    // Old values are written by position, in the old item's own order, while the
                    // colour is chosen by attribute name. The colour is green when the candidate
                    // has that attribute at an equal or higher value, and red (#ff5a39) otherwise,
                    // including when the candidate lacks it. Example: an old value of 10 against a
                    // new 12 shows green; against 8 it shows red.
                    objDic[string.Format("obj_jichu_num_{0}", num_)].GetComponent<UILabel>().text = itemOld.Value.ToString();
                    Color greenColor1 = Color.white;
                    if (newItemjiChuShuXing.ContainsKey(itemOld.Key) && newItemjiChuShuXing[itemOld.Key] >= itemOld.Value)
                        ColorUtility.TryParseHtmlString("#22ec6e", out greenColor1);
                    else
                        ColorUtility.TryParseHtmlString("#ff5a39", out greenColor1);

                    objDic[string.Format("obj_jichu_changeNum_{0}", num_)].GetComponent<UILabel>().color = greenColor1;
                    num_++;
                }
            }


            //看看已经装备的有没有属性（有就变箭头、没有就打叉）
            if (oldItem == null)
            {
                // For level attributes with nothing equipped, no arrows are shown, the candidate's
                // values are listed in green and the change columns are emptied.
                objDic[string.Format("obj_gj_jiantou_{0}", 1)].SetActive(false);
                objDic[string.Format("obj_gj_jiantou_{0}", 2)].SetActive(false);
                Dictionary<string, int> newGJCSX = new Dictionary<string, int>();
                newGJCSX = GetJiChuShuXing(m_selectedItem, true);
                int num__ = 1;
                Color greenColor2 = Color.white;
                ColorUtility.TryParseHtmlString("#22ec6e", out greenColor2);
                foreach (var itemGJ in newGJCSX)
                {
                    objDic[string.Format("obj_gj_name_{0}", num__)].GetComponent<UILabel>().text = itemGJ.Key;
                    objDic[string.Format("obj_gj_num_{0}", num__)].GetComponent<UILabel>().text = itemGJ.Value.ToString();
                    objDic[string.Format("obj_gj_num_{0}", num__)].GetComponent<UILabel>().color = greenColor2;
                    num__++;
                }
                // num__ ends one past the last filled row, so a single attribute leaves it at 2
                // and row 2 is cleared. The code treats rows 1 and 2 as the only rows.
                if (num__ <= 2)
                {
                    objDic[string.Format("obj_gj_name_{0}", num__)].GetComponent<UILabel>().text = "";
                    objDic[string.Format("obj_gj_num_{0}", num__)].GetComponent<UILabel>().text = "";
                }  
                objDic[string.Format("obj_gj_changeName_{0}", 1)].GetComponent<UILabel>().text = "";
                objDic[string.Format("obj_gj_changeName_{0}", 2)].GetComponent<UILabel>().text = "";

                objDic[string.Format("obj_gj_changeNum_{0}", 1)].GetComponent<UILabel>().text = ""; 
                objDic[string.Format("obj_gj_changeNum_{0}", 2)].GetComponent<UILabel>().text = "";
            }
            else
            {
                // Both arrows start hidden; each old attribute row turns its own arrow back on.
                objDic[string.Format("obj_gj_jiantou_{0}", 1)].SetActive(false);
                objDic[string.Format("obj_gj_jiantou_{0}", 2)].SetActive(false);
                //看看已经装备的属性
                Dictionary<string, int> oldGJCSX = new Dictionary<string, int>();
                oldGJCSX = GetJiChuShuXing(oldItem, true);
                //看看选择的属性
                Dictionary<string, int> newGJCSX = new Dictionary<string, int>();
                newGJCSX = GetJiChuShuXing(m_selectedItem, true);

                int num__ = 1;
                Color greenColor2 = Color.white;
                ColorUtility.TryParseHtmlString("#22ec6e", out greenColor2);

                int oldItemCount = 0;
                List<int> matchedRows = new List<int>();
                // Each old level attribute takes the next row on the left. When the candidate has
                // the same attribute, its value goes to that row's change column, coloured by the
                // same green/red rule, and the attribute is removed from newGJCSX. This leaves
                // only the candidate-only attributes for later.
                foreach (var itemOldGJ in oldGJCSX)
                {
                    objDic[string.Format("obj_gj_name_{0}", num__)].GetComponent<UILabel>().text = itemOldGJ.Key;
                    objDic[string.Format("obj_gj_num_{0}", num__)].GetComponent<UILabel>().text = itemOldGJ.Value.ToString();
                    objDic[string.Format("obj_gj_jiantou_{0}", num__)].SetActive(true);
                    if (newGJCSX.ContainsKey(itemOldGJ.Key))
                    {
                        objDic[string.Format("obj_gj_changeName{0}", num__)].GetComponent<UILabel>().text = itemOldGJ.Key;
                        if (newGJCSX[itemOldGJ.Key] >= itemOldGJ.Value)
                        {
                            ColorUtility.TryParseHtmlString("#22ec6e", out greenColor2);
                        }
                        else 
                        {
                            ColorUtility.TryParseHtmlString("#ff5a39", out greenColor2);
                        }
                        objDic[string.Format("obj_gj_changeNum{0}", num__)].GetComponent<UILabel>().color = greenColor2;
                        objDic[string.Format("obj_gj_changeNum{0}", num__)].GetComponent<UILabel>().text = newGJCSX[itemOldGJ.Key].ToString();
                        oldItemCount++;
                        // matchedRows records the rows whose change column is already taken, so
                        // candidate-only attributes are placed elsewhere.
                        matchedRows.Add(num__);
                        newGJCSX.Remove(itemOldGJ.Key);
                    }
                    num__++;
                }

                if (num__ <= 2)
                {
                    // With fewer than two old attributes, the next left row reads 无 and its number
                    // is blanked.
                    objDic[string.Format("obj_gj_name_{0}", num__)].GetComponent<UILabel>().text = "无";
                    objDic[string.Format("obj_gj_num_{0}", num__)].GetComponent<UILabel>().text = "";
                }


                if(newGJCSX.Count > 0)
                {
                    Color greenColor1 = Color.white;
                    ColorUtility.TryParseHtmlString("#fcf1dc", out greenColor1);
                    int newRow = 1;
                    foreach(var itemNewGJ in newGJCSX)
                    {
                        // Candidate-only attributes fill the lowest rows not in matchedRows, in
                        // cream (#fcf1dc). Example: with old {A 5, B 3} and new {B 4, C 2}, B
                        // matches in row 2 (green, since 4 ≥ 3), which leaves C to go to row 1.
                        while (matchedRows.Contains(newRow))
                            newRow++;
                        objDic[string.Format("obj_gj_jiantou_{0}", newRow)].SetActive(true);
                        objDic[string.Format("obj_gj_changeName{0}", newRow)].GetComponent<UILabel>().text = itemNewGJ.Key;
                        objDic[string.Format("obj_gj_changeNum{0}", newRow)].GetComponent<UILabel>().text = itemNewGJ.Value.ToString();
                        objDic[string.Format("obj_gj_changeNum{0}", newRow)].GetComponent<UILabel>().color = greenColor1;
                        newRow++;
                        oldItemCount++;
                    }
                }
                else
                {
                    // Without candidate-only attributes, the change columns after oldItemCount, up
                    // to row 2, read 无. For example, old {A} and new {A} give a count of 1, so row
                    // 2 shows 无.
                    for (int i = oldItemCount + 1; i <= 2; i++)
                    {
                        objDic[string.Format("obj_gj_changeName{0}", i)].SetActive(true);
                        objDic[string.Format("obj_gj_changeName{0}", i)].GetComponent<UILabel>().text = "无";
                        objDic[string.Format("obj_gj_changeNum{0}", i)].GetComponent<UILabel>().text = "";
                    }
                }
            }
        }

        /// <summary>
        /// 获取基础属性
        /// </summary>
        /// <param name="item">Item.</param>
        public Dictionary<string,int> GetJiChuShuXing(ItemVO item,bool isLevel)
        {

            Dictionary<string, int> dic = new Dictionary<string, int>();
            Dictionary<string, int> dic2 = new Dictionary<string, int>();
            // Only attributes whose boxed value is exactly an int and greater than 0 are counted;
            // other numeric types and zero values are left out.
            foreach (var obj in item.fightData.getAttrDic())
            {
                if (obj.Value != null && obj.Value.GetType() == typeof(int))
                {
                    int value = (int)obj.Value;
                    if (value > 0)
                    {
                        Debug.Log("*******" + "名字" + item.name + "类型" + item.type + "Key = " + obj.Key + ", Value = " + obj.Value);
                        // Utils.IsLevel, given the key and the item type, decides the group. Level
                        // attributes go to dic2 only when isLevel is set, and the rest always go
                        // to dic. Keys become display names through GetAttributesNameZh, so two
                        // keys with the same display name would make Add throw.
                        if (isLevel && Utils.IsLevel(obj.Key.ToString(),item.type))
                            dic2.Add(GetAttributesNameZh.getNameZh(obj.Key.ToString()), value);
                        else if (!Utils.IsLevel(obj.Key.ToString(),item.type))
                            dic.Add(GetAttributesNameZh.getNameZh(obj.Key.ToString()), value);
                    }
                }
            }
            if (isLevel)
                return dic2;
            return dic;
        }
    }
}
