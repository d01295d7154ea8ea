/*
 * Renders one inventory slot from a BaseItemData passed in as view data. init copies the tag,
 * count, slot type, item and refresh flag into fields, and UpdateUI then fills the icon, name and
 * count labels. After OnRegister, a click on the icon opens a detail popup chosen by the item's
 * type code. Global events update, destroy or animate the slot, and each handler first checks that
 * the event targets this slot by tag, database id or instance id. ShowRedPoint lights the red
 * point for Backpack slots whose id appears in a Slot red-point key and, when the refresh flag is
 * set, plays the new-item spine effect.
 */
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using HotFix_XXGame.globals;
using HotFix_XXGame.views.setout;
using ILRuntimeMVCS;
using System.Collections.Generic;
using UnityEngine;

namespace HotFix_XXGame.views {
    /// <summary>
    /// Carrier passed as view data to BackpackItem.init and as event data for UPDATE_ITEM.
    /// </summary>
    public class BaseItemData {
        /// <summary>
        /// Compared in OnUpdateItem so that an update reaches only the slot created with the same
        /// tag.
        /// </summary>
        public int inParentTag;//父类的唯一标识，也是和service相对应的标识
        /// <summary>
        /// Must hold an ItemVO: it is cast with as, and UpdateUI reads the result without a null
        /// check.
        /// </summary>
        public  object data;
        /// <summary>
        /// Becomes the slot's itemNum; a value of 1 or less shows no count.
        /// </summary>
        public int showNum;
        public BackpackItemType backpackItemType;//类型
        /// <summary>
        /// Copied to isRefreshed; when true, ShowRedPoint also plays the spine effect on slots
        /// whose red point it lights.
        /// </summary>
        public bool isRrefreshed;//是否刷新
      
        public int itemNum;
    }
    public class BackpackItem : MVCSView {
        public static string NAME = "BackpackItem";
        private int _inParentTag;
        public ItemVO ItemVo;
        BackpackItemType _backpackItemType;
        public int itemNum;

        private SetOutModel _setOutModel;
        private ConfigModel _configModel;
        private GameModel _gameModel;
        private RedPointModel _redPointModel;

        private PickUpService _pickUpService;
        private BattleResService _battleResService;

        private bool _isPress;
        /// <summary>
        /// Unscaled realtime stamp that gameUpdate measures against _longClickDuration.
        /// </summary>
        private float _lastPressTime;
        private float _longClickDuration;
        private GameObject _clickGo;
        private bool isRefreshed;

        public override void addComponent(GameObject view) {
            view.AddComponent<BackpackItem>();
        }

        /// <summary>
        /// Requires data to be a BaseItemData. The model and service lookups must run before
        /// UpdateUI, which reads _gameModel to set the icon.
        /// </summary>
        public override void init() {
            _isPress = false;
            _longClickDuration = 1f;
            BaseItemData baseItemData = data as BaseItemData;
            _pickUpService = getService(PickUpService.NAME) as PickUpService;
            _battleResService = getService(BattleResService.NAME) as BattleResService;
            _configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _redPointModel = getModel(RedPointModel.NAME) as RedPointModel;


            _inParentTag = baseItemData.inParentTag;
            itemNum = baseItemData.showNum;
            _backpackItemType = baseItemData.backpackItemType;
            ItemVo = baseItemData.data as ItemVO;
            _setOutModel = getModel(SetOutModel.NAME) as SetOutModel;
            isRefreshed = baseItemData.isRrefreshed;
            UpdateUI();
            eventfindobj(null);
            Debug.Log("初始化背包item");
        }
        /// <summary>
        /// Draws only from ItemVo, itemNum and the slot type, so it can be rerun whenever ItemVo
        /// changes.
        /// </summary>
        private void UpdateUI() {
            _gameModel.SetIcon(objDic["obj_sprite_icon"], ItemVo.itemId);
            objDic["obj_label_name"].GetComponent<UILabel>().text = MyString.subString(ItemVo.name, 0, 4, "..."); ;
            
            // For example, showNum 3 shows "3", while showNum 1 leaves the label empty and hides
            // its background when the prefab has one.
            if(itemNum > 1) {
                objDic["obj_label_count"].GetComponent<UILabel>().text = itemNum.ToString();
            } else {
                objDic["obj_label_count"].GetComponent<UILabel>().text = "";
                if (objDic.ContainsKey("obj_label_num_bg")) {
                    objDic["obj_label_num_bg"].SetActive(false);
                }
            }
            // Battle resource slots recolour their name by the grid they sit in; other slot types
            // keep the prefab colour.
            switch (_backpackItemType) {
                case BackpackItemType.BattleRes:
                    this.UpdateLabelColor(null);
                    break;
                default:
                    break;
            }
           
        }


        public override int depth() {
            return 5;
        }

        public override void OnRegister() {
            
            this.addEventListener(GlobalEvent.REFRESH_RED_POINT,eventfindobj);
            // Only the icon takes clicks, and a tap opens the detail popup at once.
            UIEventListener.Get(objDic["obj_sprite_icon"]).onClick = enterHandler;
            this.addEventListener(GlobalEvent.UPDATE_ITEM, this.OnUpdateItem);
            this.addEventListener(GlobalEvent.BACKPACK_UPDATE_MESSAGE,this.afterShuaXinHandler);
            this.addEventListener(GlobalEvent.BACKPACK_SHOW_SPINE_ITEM, this.ShowBackPackItemSpineAnimation);
        }

        public override void OnRemove() {
            this.removeEventListener(GlobalEvent.REFRESH_RED_POINT, eventfindobj);
            this.removeEventListener(GlobalEvent.UPDATE_ITEM, this.OnUpdateItem);
            this.removeEventListener(GlobalEvent.BACKPACK_UPDATE_MESSAGE,this.afterShuaXinHandler);
            this.removeEventListener(GlobalEvent.UPDATE_LABEL_COLOR, this.UpdateLabelColor);
            this.removeEventListener(GlobalEvent.BACKPACK_SHOW_SPINE_ITEM, this.ShowBackPackItemSpineAnimation);
        }

        /// <summary>
        /// Fires enterHandler once when _isPress has stayed set for at least _longClickDuration (1
        /// second) of real time since _lastPressTime. Clearing _isPress first stops it from firing
        /// again on every frame.
        /// </summary>
        protected override void gameUpdate() {
            if(_isPress && Time.realtimeSinceStartup - _lastPressTime >= _longClickDuration) {
                _isPress = false;
                this.enterHandler(gameObject);
            }
        }

        /// <summary>
        /// Only ItemVo is replaced, so the count keeps the showNum from init.
        /// </summary>
        private void OnUpdateItem(GEvent evt) {
            BaseItemData baseItemData = evt.data as BaseItemData;
            if (baseItemData!=null && baseItemData.inParentTag == this._inParentTag) {
                ItemVo = baseItemData.data as ItemVO;
                UpdateUI();
            }
        }

        /// <summary>
        /// 参数为刷新的所关心的ItemVo
        /// </summary>
        private void afterShuaXinHandler(GEvent gEvent){
            // The hard cast throws if the event carries anything other than an ItemVO.
            ItemVO itemVOtmp = (ItemVO)gEvent.data;
            // Destroys this slot when the event's item has the same DBId.
            if(ItemVo.DBId == itemVOtmp.DBId) {
          
                GameObject.Destroy(this.gameObject);
            }
        }

        /// <summary>
        /// Picks the popup by the type's hundreds group through integer division. Type 205 gives 2
        /// (equipment), 310 gives 3 (danyao), and 1000 gives 10, which falls to default. There, the
        /// exact codes 1000, 1100 and 1200 each get their own popup, and every other code gets the
        /// generic description popup. Each branch plays the open sound before creating its popup.
        /// </summary>
        private void enterHandler(GameObject btn) {
            int type = ItemVo.type / 100;
            //数据层判空我就不判了
            switch (type) {
                case 2://装备弹窗
                       //加入弹窗
                    BackpackDetailComeType equipDetail = new BackpackDetailComeType();
                    equipDetail.itemVO = this.ItemVo;
                    equipDetail.backpackItemType = this._backpackItemType;
                    this.dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOPOPOPEN);
                    this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO(url: "ui_4/backpack/ZhuangBeiDetailUI", parent: this.uiCanvas.transform, viewClassName: EquipDetailUI.NAME, data: equipDetail));
                    break;
                case 3://丹药弹窗
                    BackpackDetailComeType danyaoDetail = new BackpackDetailComeType();
                    danyaoDetail.itemVO = this.ItemVo;
                    danyaoDetail.backpackItemType = this._backpackItemType;
                    this.dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOPOPOPEN);
                    this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO(url: "ui_4/backpack/DanYaoDetailUI", parent: this.uiCanvas.transform, viewClassName: DanYaoDetailUI.NAME, data: danyaoDetail));

                    break;
                default:
                    if(this.ItemVo.type == 1000) {
                        GongTiShuDetailData data0 = new GongTiShuDetailData();
                        // isSell is set only for slots shown in the Backpack; in other places it
                        // keeps its default of false.
                        if (this._backpackItemType == BackpackItemType.Backpack) {
                            data0.isSell = true;
                        }
                        data0.itemVO = this.ItemVo;
                        // The gtDic indexer throws KeyNotFoundException if the item's gtId has no
                        // config entry.
                        data0.gt = this._configModel.gtDic[this.ItemVo.gtId];
                        data0.comeType = this._backpackItemType;
                        this.dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOPOPOPEN);
                        this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO(url: "ui_4/dadian/gtgfShu/GongTiShuDetailUI", parent: this.uiCanvas.transform, viewClassName: GongTiShuDetailUI.NAME, data: data0));
                      
                    }else if(this.ItemVo.type == 1100) {
                        FajueShuDetailData data1 = new FajueShuDetailData();
                        if (this._backpackItemType == BackpackItemType.Backpack) { 
                            data1.isSell = true;
                        }
                        data1.itemVO = this.ItemVo;
                        // The skillDic indexer throws KeyNotFoundException if the item's gfId has
                        // no config entry.
                        data1.skill = this._configModel.skillDic[this.ItemVo.gfId];
                        data1.comeType = this._backpackItemType;
                        this.dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOPOPOPEN);
                        this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO(url: "ui_4/dadian/gtgfShu/FajueShuDetailUI", parent: this.uiCanvas.transform, viewClassName: FajueShuDetailUI.NAME, data: data1));
                       
                    } else if( this.ItemVo.type == 1200) {
                        BackpackDetailComeType data2 = new BackpackDetailComeType();
                        data2.itemVO = this.ItemVo;
                        data2.backpackItemType = this._backpackItemType;
                        this.dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOPOPOPEN);
                        this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO(url: "ui_4/dadian/gtgf/newgf/DDfajueCZlUI", parent: this.uiCanvas.transform, viewClassName: GFItemDescribePop.NAME, data: data2));
                    
                    }
                    else {
                        BackpackDetailComeType equipDetail1 = new BackpackDetailComeType();
                        equipDetail1.itemVO = this.ItemVo;
                        equipDetail1.backpackItemType = this._backpackItemType;
                        this.dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOPOPOPEN);
                        this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO(url: "ui_4/backpack/ItemDescribePop", parent: this.uiCanvas.transform, viewClassName: ItemDescribePop.NAME, data: equipDetail1));
                    }
                    
                    break;
            }
        }

        /// <summary>
        /// The event argument is not read, which is why UpdateUI can pass null. Under obj_gridPick
        /// the name turns white, under obj_gridBag it turns black, and under any other parent it
        /// keeps its colour.
        /// </summary>
        private void UpdateLabelColor(GEvent gEvent) {
            if ( _backpackItemType == BackpackItemType.BattleRes && transform.parent != null) {
                if (transform.parent.name == "obj_gridPick") {
                    this.objDic["obj_label_name"].GetComponent<UILabel>().color = Color.white;
                } else if (transform.parent.name == "obj_gridBag") {
                    this.objDic["obj_label_name"].GetComponent<UILabel>().color = Color.black;
                }
            }
        }
        private void eventfindobj(GEvent evt) {
        }

        /// <summary>
        /// 展示红点
        /// </summary>
        protected override void ShowRedPoint() {
	        if (this._backpackItemType != BackpackItemType.Backpack) {
	            return;
	        }
	        // Keys that start with the Slot enum name are split on '_', and the third segment is
	        // compared with this item's DBId. For example, a key "Slot_x_42" yields "42"; keys
	        // with fewer than three segments are skipped.
	        foreach (KeyValuePair<string, RedPointData> rpDta in this._redPointModel.CurRedPointDatas) {//遍历字典并一一检测rpDta.Key
	            
                if (rpDta.Key.StartsWith(RedPointType.Slot.ToString())) {//红点生成
                    string[] redPosData =rpDta.Key.Split('_');
	                if(redPosData.Length >= 3) {
	                    string idStro =  redPosData[2];
	                    // This is object.Equals on a string, so it matches only when DBId is a
	                    // string equal to that segment.
	                    if(Equals(idStro,this.ItemVo.DBId)) {
	                        // The red point is only switched on here; this method never turns it
	                        // off.
	                        objDic["obj_redPoint"].SetActive(true);
		                    
		                    if (this._backpackItemType == BackpackItemType.Backpack) {
			                    if (this.isRefreshed ) { //动画
			                        this.ShowSpineAnimation();
				                  
			                    }
		                    }
	                    }
	                }
	                
                }
            }
        }
        /// <summary>
        /// 显示道具获得动画
        /// </summary>
        /// <param name="gEvent"></param>
        private void ShowBackPackItemSpineAnimation(GEvent gEvent) {
            // The || order matters: the event data is unboxed as an int only after the red point
            // is found active. The effect plays only for the slot whose instance id matches and
            // whose enclosing UIPanel is not fully transparent.
            if (!this.objDic["obj_redPoint"].activeSelf|| (int)gEvent.data != this.gameObject.GetInstanceID()||
                this.GetComponentInParent<UIPanel>().alpha==0) { // 物品如果未显示,或者父节点不可见
                return;
            }

            this.ShowSpineAnimation();
            
        }
	    private void ShowSpineAnimation() {
		    var aniName = "";
		    Vector3 localPosition = Vector3.zero;
		    // Codes 1000 to 1300 treat level 4 as the high tier, and all other types treat level 5
		    // that way. For example, a type 1100 item at lv 4 plays "gaoji" at the slot origin,
		    // while lv 3 plays "new" offset to (4.7, -14).
		    switch (this.ItemVo.type) {
			    case 1000:
			    case 1100:
			    case 1200:
			    case 1300:
				    if (this.ItemVo.lv == 4) {
					    aniName = "gaoji";
				    } else {
					    aniName = "new";
					    localPosition = new Vector3(4.7f, -14f, 0);
				    }
				    break;
			    default:
				    if (this.ItemVo.lv == 5) {
					    aniName = "gaoji";
				    } else {
					    aniName = "new";
					    localPosition = new Vector3(4.7f, -14f, 0);
				    }
				    break;
		    }


		    // The effect sorts 5 above the UIPanel on this item's own GameObject, so that panel
		    // must exist.
		    var spineManageData = new SpineManageData {
			    LocalPosition = localPosition,
			    animationName = aniName,
			    Order = this.gameObject.GetComponent<UIPanel>().sortingOrder + 5
		    };
		    // The effect is created under this slot's transform.
		    this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
			    new CreatObjVO("ui_4/uiSpine/NewItemSpine", this.gameObject.transform, PublicSpineManage.NAME, spineManageData));
	    }
    }
}
