/*
 * Shows one item as a selectable list entry with its icon and name. Clicking the entry dispatches
 * DD_PROP_SELECT carrying its item. Every entry listening for that event then shows or hides its
 * own highlight by comparing item DBId, so only matching entries stay highlighted. The view's data
 * must be an ItemEquipUtil, which pairs the item with the currently equipped level used for the
 * red point.
 */
using UnityEngine;
using HotFix_XXGame.models;
using HotFix_XXGame.unitls;
using HotFix_XXGame.services;
using HotFix_XXGame.globals;
using ILRuntimeMVCS;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views {
    public class ItemEquipUtil {
        public ItemEquipUtil(int lv,ItemVO itemVo) {
            this.Lv = lv;
            this.ItemVo = itemVo;
        }

        /// <summary>
        /// 当前已经装备的等级
        /// </summary>
        /// <value>The level.</value>
        public int Lv {
            get;
        }

        public ItemVO ItemVo {
            get;
        }
    }

    public class DDZhuangBeiSelectItem : MVCSView {
        public static string NAME = "DDZhuangBeiSelectItem";

        private ItemVO m_itemVo;

        private int _lv;

        //----------------------------------------------------------------------
        public override void addComponent(UnityEngine.GameObject obj) {
            obj.AddComponent<DDZhuangBeiSelectItem>();
        }
        //----------------------------------------------------------------------
        public override void init() {
            // Data must be an ItemEquipUtil; otherwise the cast gives null and the next line
            // throws.
            ItemEquipUtil itemEquipUtil = data as ItemEquipUtil;
            this.m_itemVo = itemEquipUtil.ItemVo; 
            this._lv = itemEquipUtil.Lv;
            this.initUI();
        }
        //----------------------------------------------------------------------
        public override void OnRegister() {
            UIEventListener.Get(objDic["obj_itemBg_little"]).onClick = selectHandler;

            // The clicked entry also receives its own event, which is how it lights its own
            // highlight.
            addEventListener(GlobalEvent.DD_PROP_SELECT, selectItemHandler);
        }
        //----------------------------------------------------------------------
        public override void OnRemove() {
            removeEventListener(GlobalEvent.DD_PROP_SELECT, selectItemHandler);
        }

        //----------------------------------------------------------------------
        public override int depth() {
            return 53;
        }

        //----------------------------------------------------------------------
        private void selectItemHandler(GEvent gEvent) {
            if (gEvent.data == null)
                return;
            ItemVO itemVo = gEvent.data as ItemVO;
            if (itemVo == null)
                return;
            // For example, if this entry holds DBId 5 and the event carries DBId 5, the highlight
            // shows; any other DBId hides it.
            this.objDic["obj_sp_select"].SetActive(m_itemVo.DBId == itemVo.DBId);
        }

        //----------------------------------------------------------------------
        private void selectHandler(GameObject btn) {
            this.dispatchEvent(GlobalEvent.DD_PROP_SELECT, m_itemVo);
        }

        //----------------------------------------------------------------------
        private void initUI() {
            ChangeAtlasAndSprite.ChangeItemVOIcon(this.objDic["obj_sp_icon"], m_itemVo);
            this.objDic["obj_label_name"].GetComponent<UILabel>().text = m_itemVo.name;
        }

        protected override void ShowRedPoint()
        {
            // For example, with 3 equipped and the item at 5, the red point appears; it is only
            // ever switched on here, never off.
            if(_lv < m_itemVo.lv)
            {
                objDic["obj_redPoint"].SetActive(true);
            }
        }
    }
}
