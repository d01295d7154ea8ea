/*
 * Renders one selectable blueprint entry in a crafting list and keeps its highlight in step with
 * the other entries. init reads the CastingGradeData passed in as this.data, keeps its item, and
 * fills in the icon and name. A click either shows a toast naming the required building level when
 * isTip is set, or broadcasts CASTING_MAP_SELECT with its item and then CASTING_MAP_SUREPICK with
 * the item's childType. Every entry listens for CASTING_MAP_SELECT, so one click highlights the
 * clicked entry and clears the others by comparing DBId.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views{
    public class CastingFabaoLantuItem : MVCSView{
        public static string NAME = "CastingFabaoItem";

        private CastingModel castingModel;
        private ConfigModel configModel;
        
        
        private CastingGradeData sendData;
        private GameModel gameModel;
        private models.vo.ItemVO curItemVo;
        public override void addComponent(GameObject obj){
            
            obj.AddComponent<CastingFabaoLantuItem>();
        }
        public override void init(){

            castingModel = this.getModel(CastingModel.NAME) as CastingModel;
            configModel = this.getModel(ConfigModel.NAME) as ConfigModel;
            gameModel = this.getModel(GameModel.NAME) as GameModel;
            
            
            // The cast requires the creator to pass a CastingGradeData. curItemVo must be set
            // before initUI and before any select event arrives, because both read it.
            sendData = (CastingGradeData) this.data;
            curItemVo = sendData.itemVo;
            initUI();
        }
        

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_itemBg"]).onClick = onCasting;
            this.addEventListener(GlobalEvent.CASTING_MAP_SELECT, selectItemHandler);
        }
 
        public override void OnRemove()
        {
            this.removeEventListener(GlobalEvent.CASTING_MAP_SELECT, selectItemHandler);
        }
        public override int depth() {
            return 27;
        }
        
        private void selectItemHandler(GEvent gEvent){
            if (gEvent.data == null) return;
            var vo = gEvent.data as models.vo.ItemVO;
            if (vo == null) return;
            // Entries are matched by DBId, not by reference, so a different ItemVO instance with
            // the same DBId still counts as selected. The dark brown color marks the selected
            // entry and the pale cream color marks the others.
            objDic["obj_nameBg"].SetActive(curItemVo.DBId==vo.DBId);
            
            if (curItemVo.DBId == vo.DBId){
                objDic["obj_text_name"].GetComponent<UILabel>().color = new Color(68/255f, 30/255f, 0/255f);
            }
            else{
                objDic["obj_text_name"].GetComponent<UILabel>().color = new Color(1f, 234/255f, 198/255f);
            }
            
        }

        private void onCasting(GameObject btn){
            if (sendData.isTip){
                string tip = string.Format("炼器建筑LV{0}方可炼制", sendData.build_lv.ToString());
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG,tip);
                return;
            }
            // Select goes out first so the highlight updates. CastingFabaoUIView.castingMapReceive
            // casts the surepick data to int and uses it as its blueprint id, so childType must be
            // an int item id.
            dispatchEvent(GlobalEvent.CASTING_MAP_SELECT, curItemVo);
            dispatchEvent(GlobalEvent.CASTING_MAP_SUREPICK, sendData.itemVo.childType);
        }

        
        /// <summary>
        /// 初始化打造界面
        /// </summary>
        private void initUI(){
            
            ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_sp_lantuIcon"], curItemVo);
            objDic["obj_text_name"].GetComponent<UILabel>().text = curItemVo.name;
        }
    }
}
