/*
 * Drives the artifact-forging panel: the player picks a resident disciple, then a blueprint, and
 * then forges once every material is on hand. init caches the models and the service and draws the
 * disciple slot. OnRegister registers this view with CastingService, which calls back
 * fabaoCompleteHandler and FaBaoRoleHandler, and OnRemove undoes that. A blueprint choice arrives
 * as CASTING_MAP_SUREPICK and sets lantuId, and a disciple choice arrives as IN_DISCIPLE and is
 * forwarded to the service. updateMapUI derives isCanCasting from the material counts, and
 * SetButtonStatus combines it with lantuId and castingModel.castingRole to set the forge button's
 * look and collider.
 */
using System;
using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using HotFix_XXGame.views.casting;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views{
    public class CastingFabaoUIView : MVCSView,ICasting_FabaoBackHandlerToUI
    {
        public static string NAME = "CastingFabaoUIView";
        
        
        
        private CastingModel castingModel;
        private ConfigModel configModel;
        private CastingService castingService;
        private GameModel gameModel;
        private UISprite settleInChiefSprite;

        /// <summary>
        /// True only after updateMapUI has found every required material count covered. It is reset
        /// to false when a forge finishes.
        /// </summary>
        public bool isCanCasting;

        /// <summary>
        /// The currently selected blueprint item id. 0 means none is chosen, which hides the
        /// material area and the forge button.
        /// </summary>
        public int lantuId;
        public override void addComponent(GameObject obj)
        {
            
            obj.AddComponent<CastingFabaoUIView>();
        }

        public override void init()
        {
            lantuId = 0;
            castingModel = getModel(CastingModel.NAME) as CastingModel;
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            castingService = getService(CastingService.NAME) as CastingService;
            gameModel = getModel(GameModel.NAME) as GameModel;
            settleInChiefSprite = objDic["obj_sprite_role"].GetComponent<UISprite>();
            updateRoleUI();
        }

 

        public override void OnRegister()
        {
              // Paired with logoutFabao in OnRemove. While registered, the service's completion
              // and role callbacks reach this view.
              castingService.registerFabao(this);
            //关闭界面按钮
            UIEventListener.Get(objDic["obj_btn_close"]).onClick = onClose;
            //入驻弟子按钮
            UIEventListener.Get(objDic["obj_role_di"]).onClick = onSettleIn;
            //打造按钮
            UIEventListener.Get(objDic["obj_btn_Casting"]).onClick = onCasting;
            //选择蓝图按钮
             UIEventListener.Get(objDic["obj_Fabao_btn"]).onClick = OnSelectLantu;
             
            addEventListener(GlobalEvent.CASTING_MAP_SUREPICK, castingMapReceive);
            addEventListener(GlobalEvent.IN_DISCIPLE, settleInHandler);
        }

        public override void OnRemove(){
            castingService.logoutFabao(this);
            
            removeEventListener(GlobalEvent.CASTING_MAP_SUREPICK, castingMapReceive);
            removeEventListener(GlobalEvent.IN_DISCIPLE, settleInHandler);
            
        }

        public override int depth() {
            return 20;
        }

        public void startFabao(int fabaoMapId, CastingNeedVO castingNeedVO, Dictionary<int, int> proDic)
        {
         
        }

        /// <summary>
        /// On success it opens the gain panel with the produced item, and on failure it shows a
        /// toast. In both cases the blueprint is cleared, so updateMapUI takes its lantuId==0
        /// branch and the player must pick again.
        /// </summary>
        public void fabaoCompleteHandler(bool isSucc, int fabaoMapId, ItemVO itemVO)
        {
            if (isSucc){
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/cast/CastingGainUI", uiCanvas.transform, CastingGainUIView.NAME, itemVO));
            }
            else{
                string str = "炼制失败";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG,str);
            }
            
            lantuId = 0;
            
            updateMapUI();
            
            // The empty branch of updateMapUI does not hide the material grid, so the grid is
            // hidden here explicitly.
            objDic["obj_cailiao_grid"].SetActive(false);
            isCanCasting = false;
        }


        /// <summary>
        /// Both arguments are ignored. updateRoleUI rereads castingModel.castingRole and succFaBao
        /// instead.
        /// </summary>
        public void FaBaoRoleHandler(RoleVO firstRole, float add)
        {
            updateRoleUI();
        }
        
        private void castingMapReceive(GEvent evt){
            lantuId = (int)evt.data;
            
            Debug.Log("接收到了蓝图lantuId");
            
            // The new blueprint is handed to castingModel.calsuccFabao before the material area is
            // redrawn.
            castingModel.calsuccFabao(lantuId);
            
            updateMapUI();
        }

        
        /// <summary>
        /// 观察到入驻弟子界面返回的弟子信息处理
        /// </summary>
        /// <param name="evt"></param>
        private void settleInHandler(GEvent evt) {
           
            RoleVO role = (RoleVO)evt.data;
            // 101 must match the workChildType set in onSettleIn. Only a null role triggers an
            // immediate slot refresh here; a non-null role is redrawn when FaBaoRoleHandler is
            // called.
            castingService.setRole(role, 101,lantuId);
            if (role==null) updateRoleUI();
        }
        
        /// <summary>
        /// 关闭界面
        /// </summary>
        private void onClose(GameObject btn){
            Destroy(gameObject);
        }
        
        /// <summary>
        /// 选择建筑入驻弟子事件
        /// </summary>
        private void onSettleIn(GameObject btn){
            // buildIndex, workType 4 and workChildType 101 tell the disciple picker which slot is
            // being filled.
            SelectInfo selectInfo = new SelectInfo();
            selectInfo.buildIndex = GlobalBuildIndex.CASTING;
            selectInfo.workType = 4;
            selectInfo.workChildType = 101;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/Selectdisciple/SelectdiscipleUI", uiCanvas.transform,
                SetInSelectRoleUIView.NAME,selectInfo));
        }
        
        
        
        /// <summary>
        /// 选择蓝图按钮
        /// </summary>
        /// <param name="go"></param>
        private void OnSelectLantu(GameObject go){
            // The blueprint list opens only while castingRole is set, so a disciple is always
            // chosen first.
            if (castingModel.castingRole == null){
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "请选择入住弟子");
                return;
            }
            CastingMapListInPosData sendData = new CastingMapListInPosData();
            // castingType 5 is handed to CastingMapListUIView as its data.
            sendData.castingType = 5;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO("ui_4/cast/CastingMapListUI", uiCanvas.transform,
                    CastingMapListUIView.NAME,sendData));
        }
        
        
        /// <summary>
        /// 打造按钮
        /// </summary>
        /// <param name="btn"></param>
        private void onCasting(GameObject btn){
            if (castingModel.castingRole == null){
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "请选择入住弟子");
                return;
            }
            
            // isCanCasting is checked again even though SetButtonStatus disables the collider. A
            // click while materials are short shows a toast instead of calling startFabao.
            if (isCanCasting){
                castingService.startFabao(lantuId);
            }
            else{
                string str = "材料不足";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG,str);
            }
        }
        
        /// <summary>
        /// 更新中间蓝图和所需的材料UI
        /// </summary>
        private void updateMapUI(){
            if (lantuId==0){
                objDic["obj_nullTip"].SetActive(true);
                objDic["obj_needCailiao"].SetActive(false);
                objDic["obj_fabao_icon"].SetActive(false);
                return;
            }
            
            objDic["obj_nullTip"].SetActive(false);
            objDic["obj_needCailiao"].SetActive(true);
            objDic["obj_fabao_icon"].SetActive(true);
            // lantuId must be a key of ItemVODic. A missing key makes the dictionary indexer throw
            // KeyNotFoundException.
            ItemVO itemVO = configModel.ItemVODic[lantuId];
            ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_fabao_icon"], itemVO);
            
            objDic["obj_cailiao_grid"].SetActive(true);
            // The flag starts true and is cleared by any short material in the loop below. A
            // blueprint that lists no materials can therefore be forged.
            isCanCasting = true;
            Transform trans = objDic["obj_cailiao_grid"].transform;
            // Old material cells are removed first, so switching blueprints does not stack cells
            // from the previous blueprint.
            NGUITools.DestroyChildren(trans);
            CastingNeedVO castingNeedVO = new CastingNeedVO();
            // itemIdArr, itemNumArr and hasItemNumArr are indexed in parallel, so the other two
            // arrays must be at least as long as itemIdArr.
            castingNeedVO = castingModel.needFabao(lantuId, 0);
            for (int i = 0; i < castingNeedVO.itemIdArr.Length; i++){
                CastingNeedData data = new CastingNeedData();
                data.itemId = castingNeedVO.itemIdArr[i];
                data.itemNum = castingNeedVO.itemNumArr[i];
                data.hasItemNum = castingNeedVO.hasItemNumArr[i];
                // Example: need 5, have 3 gives 5 > 3, which blocks forging. Need 5, have 5 is
                // allowed.
                if (castingNeedVO.itemNumArr[i] > castingNeedVO.hasItemNumArr[i]){
                    isCanCasting = false;
                }
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/cast/CastingNeedItem", trans,
                    CastingNeedItem.NAME, data));
            }

            // Reposition lays out the cells created in the loop. SetButtonStatus then applies the
            // freshly computed isCanCasting.
            trans.GetComponent<UIGrid>().Reposition();
            SetButtonStatus();
        }
        
        /// <summary>
        /// 更新入驻弟子UI
        /// </summary>
        private void updateRoleUI(){
            if (castingModel.castingRole == null){
                objDic["obj_sprite_role"].SetActive(false);
                objDic["obj_roleName"].GetComponent<UILabel>().text = "入驻弟子";
                objDic["obj_add_lab"].GetComponent<UILabel>().text = "可提升成功率";
                objDic["obj_role_di"].GetComponent<UISprite>().spriteName = "touxiang2";
            }
            else{
                objDic["obj_sprite_role"].SetActive(true);

                // The head atlas is assigned before spriteName, so the disciple's pic is looked up
                // in that atlas.
                objDic["obj_sprite_role"].GetComponent<UISprite>().atlas = resLoader.Load<GameObject>("atlas/head Atlas/headYuanAtlas").GetComponent<UIAtlas>();
                objDic["obj_sprite_role"].GetComponent<UISprite>().spriteName = castingModel.castingRole.pic;
                objDic["obj_roleName"].GetComponent<UILabel>().text = castingModel.castingRole.name;
                objDic["obj_add_lab"].GetComponent<UILabel>().text =
                    "成功率提升:" + Math.Round(castingModel.succFaBao - 1,3)*100f + "%";
                objDic["obj_role_di"].GetComponent<UISprite>().spriteName = "touxiang1";
            }
            SetButtonStatus();
        }

        /// <summary>
        /// With no blueprint the button is hidden. Otherwise it is visible but clickable only when
        /// materials suffice and a disciple is resident; the grey sprite and label color mark the
        /// disabled state.
        /// </summary>
        private void SetButtonStatus(){
            if (lantuId == 0){
                objDic["obj_btn_Casting"].SetActive(false);
                return;
            }
            objDic["obj_btn_Casting"].SetActive(true);
            
            if (isCanCasting && castingModel.castingRole != null){
                objDic["obj_btn_Casting"].GetComponent<BoxCollider>().enabled = true;
                objDic["obj_btn_Casting"].GetComponent<UISprite>().spriteName = "btn_1";
                objDic["obj_btn_lab"].GetComponent<UILabel>().color = new Color(113f / 255, 66f / 255, 6f / 255);
            }
            else{
                objDic["obj_btn_Casting"].GetComponent<BoxCollider>().enabled = false;
                objDic["obj_btn_Casting"].GetComponent<UISprite>().spriteName = "btn_1_b";
                objDic["obj_btn_lab"].GetComponent<UILabel>().color = new Color(119f / 255, 115f / 255, 111f / 255);
            }
        }
    }
}
