/*
 * Lets the player pick one material for a fumo step from the ItemVO list held in
 * SelectPropsData.data. Pressing a tit group tab fills obj_grid with SelectPropsItem views for one
 * level, and a FUMO_CAILIAO_SURE event records the chosen item and shows its name and description.
 * The sure button opens FumocailiaoConfirm with confirmSureFumo as its callback. That callback
 * sends SEND_SELECT_PROPS, carrying the choice and the caller's original param, and then closes
 * the view. Pressing sure with nothing chosen, or clicking the mask, simply closes it.
 */
using System.Collections.Generic;
using UnityEngine;
using ILRuntimeMVCS;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using HotFix_XXGame.services;
using HotFix_XXGame.views;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.views {
    public class SelectPropsUIView : MVCSView {
        public static string NAME = "SelectPropsUIView";
        private ItemVO selectedItemVO;
        private SelectPropsData myData;
        private GameModel gameModel;
        private NewItemService _newItemService;
        /// <summary>
        /// Holds the level tab taken from the pressed group index; it is -1 whenever no rebuild is
        /// pending.
        /// </summary>
        private int _typeIndex;
        public override void addComponent(GameObject obj) {
            obj.AddComponent<SelectPropsUIView>();
        }
        public override void init() {
            _typeIndex = -1;
            selectedItemVO = null;
            myData = this.data as SelectPropsData;
            gameModel = this.getModel(GameModel.NAME) as GameModel;
            _newItemService = (NewItemService)this.getService(NewItemService.NAME);
            UpdateUI();
        }
        public override void OnRegister() {

            UIEventListener.Get(this.objDic["obj_btn_sure"]).onClick = onSure;
            UIEventListener.Get(this.objDic["obj_zsy_bl_mask"]).onClick = onClose;
            this.addEventListener(GlobalEvent.FUMO_CAILIAO_SURE, this.selectItemHandler);
        }
        public override void OnRemove() {
            this.removeEventListener(GlobalEvent.FUMO_CAILIAO_SURE, this.selectItemHandler);
        }
        public override int depth() {
            return 15;
        }
        /// <summary>
        /// Tab index n sets _typeIndex to n+1 and lists items with lv n+3; for example, the first
        /// tab (index 0) shows lv 3 items. Presses on groups other than tit are ignored.
        /// </summary>
        protected override void pressGroupHandler(string key, int index) {
            if (_typeIndex == index + 1) return;
            if (key == "tit") {

                _typeIndex = index + 1;
                UpdateCaiLiaoScroll();
            }
            
        }
        //填充材料
        private void UpdateCaiLiaoScroll() {
            var parent = this.objDic["obj_grid"].transform;
            // Old entries are cleared before refilling, so switching tabs replaces the list.
            NGUITools.DestroyChildren(parent);
            // Expects myData.data to be a List<ItemVO>; any other value leaves list null.
            var list = this.myData.data as List<ItemVO>;
            for (int i = 0; i < list.Count; i++) {
                if ((list[i].lv) == _typeIndex + 2 ) {
                    this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/cast/SelectPropsItem", parent, SelectPropsItem.NAME, list[i]));
                }
            }
            // Resetting to -1 means a second press on the same tab rebuilds the grid instead of
            // hitting the early return.
            _typeIndex = -1;
            parent.GetComponent<UIGrid>().Reposition();
        }
        private void selectItemHandler(GEvent gEvent) {
            selectedItemVO = gEvent.data as ItemVO;
            UpdateUI();
        }
        private void onSure(GameObject btn) {
            if(selectedItemVO != null) {
                FumoConfirmPopupData data = new FumoConfirmPopupData();
                data.sureCB = this.confirmSureFumo;
                data.curItemVo = this.selectedItemVO;
                this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/cast/FumocailiaoConfirm", this.uiCanvas.transform, FumocailiaoConfirm.NAME, data));
            } else {
                GameObject.Destroy(this.gameObject);
            }    
        }
        /// <summary>
        /// Builds a fresh SelectPropsData so the receiver gets the chosen ItemVO together with the
        /// param it passed in. The obj argument is not read.
        /// </summary>
        private void confirmSureFumo(object obj) {   
            SelectPropsData data = new SelectPropsData();
            data.data = selectedItemVO;
            data.param = myData.param;
            this.dispatchEvent(GlobalEvent.SEND_SELECT_PROPS, data);
            Debug.Log("选好材料发出去了");
            GameObject.Destroy(this.gameObject);
        }
        private void onClose(GameObject btn) {
            GameObject.Destroy(this.gameObject);
        }
        private void UpdateUI() {
            // Nothing is shown until a FUMO_CAILIAO_SURE event supplies an item; des then fills
            // both the details label and the effect label.
            if (selectedItemVO == null) return;
            this.objDic["obj_cailiao_name"].GetComponent<UILabel>().text = selectedItemVO.name;
            this.objDic["obj_xiangqing_lab"].GetComponent<UILabel>().text = selectedItemVO.des;
            this.objDic["obj_xioaguo_lab"].GetComponent<UILabel>().text = selectedItemVO.des;
        }
    }
}
