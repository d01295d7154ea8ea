/*
 * A detail popup for a single item: icon, name, description and owned count. Which buttons survive
 * depends on `BackpackDetailComeType.backpackItemType` and on the item's type. Sell opens
 * `SellItemUI`, merge checks the owned count against a config table before opening `CompoundUI`,
 * and preview opens `FajueShuDetailUI` with the skill found under `gfId`. A backpack-change event
 * refreshes the count or closes the popup at zero, and a sell-finished event closes it. Further
 * handlers open a source popup, open a chest, discard one item, and split a material pile through
 * `SetOutService`, with a confirmation step when the target line has too little room.
 */
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using HotFix_XXGame.unitls;
using HotFix_XXGame.views.setout;
using UnityEngine;
using HotFix_XXGame.globals;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using System;
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.views;


namespace HotFix_XXGame.views
{
    public class GFItemDescribePop : MVCSView
    {
        private ItemVO _itemVo;
        private GameModel _gameModel;
        private ConfigModel _configModel;
        private BackpackDetailComeType _comeType;
        private SetOutService _setOutService; private NewItemService _newItemService;

        private GJGModel _gjgModel;
        private YaoyuanModel _yaoyuanModel;

        /// <summary>
        /// `_fenjieNum` is the number of piles to split, and it is always set to 1 here.
        /// `_finshCaiLiaoNum` carries the capped material amount from `fenjieHandler` to the
        /// confirm callback `FenjieHandler`.
        /// </summary>
        private int _fenjieNum;
        private int _finshCaiLiaoNum;

        public static string NAME = "GFItemDescribePop";

        public override void addComponent(GameObject view)
        {
            view.AddComponent<GFItemDescribePop>();
        }

        public override void init()
        {
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _gjgModel= getModel(GJGModel.NAME) as GJGModel;
            _yaoyuanModel = getModel(YaoyuanModel.NAME) as YaoyuanModel;
            _setOutService = getService(SetOutService.NAME) as SetOutService;
            _newItemService = (NewItemService)getService(NewItemService.NAME);
            // `_comeType` must be read before `updateUI`, which chooses the buttons from it.
            _comeType = data as BackpackDetailComeType;
            _itemVo = _comeType.itemVO;
            if (_comeType.backpackItemType == BackpackItemType.BattleRes)
            {
                // In battle resources the panel depth and sorting order are raised to 507 instead
                // of keeping the view's own `depth()`.
                GetComponent<UIPanel>().depth = 507;
                GetComponent<UIPanel>().sortingOrder = 507;
            }
            updateUI();
        }

        private void updateUI()
        {
            _gameModel.SetIcon(objDic["obj_sprite_icon"], _itemVo.itemId);
            objDic["obj_label_name"].GetComponent<UILabel>().text = _itemVo.name;
            objDic["obj_label_describe"].GetComponent<UILabel>().text = _itemVo.des;
            objDic["obj_label_num"].GetComponent<UILabel>().text = "拥有:" + _itemVo.num;
            // Only item types 1200, 1300 and 1101 keep the merge button in the Backpack and
            // JieZiDai cases. BattleRes and See drop both buttons, JieZiDai always drops sell, and
            // See also hides the count. `DestroyImmediate` removes each button at once rather than
            // at the end of the frame.
            switch (_comeType.backpackItemType)
            {
                case BackpackItemType.Backpack:
                    if (_itemVo.type != 1200 && _itemVo.type != 1300 && _itemVo.type != 1101)
                    {
                        UnityEngine.Object.DestroyImmediate(objDic["obj_btn_hecheng"].gameObject);
                    }
                    break;
                case BackpackItemType.BattleRes:
                    UnityEngine.Object.DestroyImmediate(objDic["obj_btn_sell"].gameObject);
                    UnityEngine.Object.DestroyImmediate(objDic["obj_btn_hecheng"].gameObject);
                    break;
                case BackpackItemType.JieZiDai:
                    if (_itemVo.type != 1200 && _itemVo.type != 1300 && _itemVo.type != 1101)
                    {
                        UnityEngine.Object.DestroyImmediate(objDic["obj_btn_hecheng"].gameObject);
                    }
                    UnityEngine.Object.DestroyImmediate(objDic["obj_btn_sell"].gameObject);
                    break;
                case BackpackItemType.See:
                    objDic["obj_label_num"].SetActive(false);
                    UnityEngine.Object.DestroyImmediate(objDic["obj_btn_sell"].gameObject);
                    UnityEngine.Object.DestroyImmediate(objDic["obj_btn_hecheng"].gameObject);
                    break;
            }
            // Type 900 with `childType` 5 loses both buttons whatever the source.
            if (_itemVo.type == 900 && _itemVo.childType == 5)
            {
                UnityEngine.Object.DestroyImmediate(objDic["obj_btn_sell"].gameObject);
                UnityEngine.Object.DestroyImmediate(objDic["obj_btn_hecheng"].gameObject);
            }
        }

        public override int depth()
        {
            return 70;
        }

        public override void OnRegister()
        {

            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = closeHandler;
            // A button destroyed by `updateUI` compares equal to null under Unity's object
            // equality, so this check keeps a listener from being attached to it.
            if (objDic["obj_btn_sell"] != null)
            {
                UIEventListener.Get(objDic["obj_btn_sell"]).onClick = sellHandler;
            }
            if (objDic["obj_btn_hecheng"] != null)
            {
                UIEventListener.Get(objDic["obj_btn_hecheng"]).onClick = onHebingHandler;
            }
            UIEventListener.Get(objDic["obj_yulang_btn"]).onClick=onYuLan;
            addEventListener(GlobalEvent.BACKPACK_CHANGE_UPDATE_SCROLLVIEW, xinxiUpdate);
            addEventListener(GlobalEvent.SELL_MAXADD_CLOSE_DETAIL, afterSellHandler);

        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.BACKPACK_CHANGE_UPDATE_SCROLLVIEW, xinxiUpdate);
            removeEventListener(GlobalEvent.SELL_MAXADD_CLOSE_DETAIL, afterSellHandler);

        }

        private void afterSellHandler(GEvent obj)
        {
            GameObject.Destroy(this.gameObject);
        }

        private void onYuLan(GameObject btn)
        {
            FajueShuDetailData dat = new FajueShuDetailData();
            dat.itemVO = _itemVo;
            // The skill is found by the item's `gfId`, and the detail view is opened in See mode.
            dat.skill = _configModel.skillDic[_itemVo.gfId];
            dat.comeType=BackpackItemType.See;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/gtgfShu/FajueShuDetailUI",
                uiCanvas.transform, FajueShuDetailUI.NAME, dat));
        }

        private void xinxiUpdate(GEvent evt)
        {
            // The count is read when the event arrives. Reaching zero closes the popup instead of
            // showing 0.
            if (_itemVo.num==0)
            {
                //如果数量为0，删除
                GameObject.Destroy(this.gameObject);
                return;
            }
            objDic["obj_label_num"].GetComponent<UILabel>().text = "数量："+_itemVo.num;
        }

        private void onGetClick(GameObject go)
        {
            Debug.Log("去获取");
            ItemFromData fromdata = new ItemFromData();
            fromdata.m_itemVO = _itemVo;
            // Same source rule as elsewhere: a null array or a lone 0 means there is nothing to
            // show, so no popup is created.
            fromdata.fromID = _configModel.ItemFromCfgDic[_itemVo.itemId].fromIDs;
            if (fromdata.fromID == null || (fromdata.fromID.Length==1 && fromdata.fromID[0]==0))
            {
                Debug.Log("fromid没有");
                return;
            }
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/other/ItemFormPopup", uiCanvas.transform,
                ItemFromView.NAME, fromdata));
        }

        private void OpenHandler(GameObject go)
        {
            Debug.Log("打开");

            // Opens the chest, tells lists to refresh, then closes, so the popup never shows a
            // consumed item.
            _setOutService.openBaoXiang(_itemVo);
            dispatchEvent(GlobalEvent.BACKPACK_CHANGE_UPDATE_SCROLLVIEW);
            GameObject.Destroy(this.gameObject);
        }

        private void closeHandler(GameObject btn)
        {
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOPOPCLOSE);
            GameObject.Destroy(this.gameObject);
        }

        private void sellHandler(GameObject btn)
        {
            Debug.Log("出售");
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOSELLTHING);
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/backpack/SellItemUI", uiCanvas.transform, SellItemUI.NAME, _itemVo));
        }

        private void throwHandler(GameObject go)
        {
            Debug.Log("丢弃");
            // Removes exactly one unit by `itemId` and passes the item along with
            // `REFRESH_MAPBAG1`.
            _newItemService.ReduceItemByItemId(_itemVo.itemId,1);
            dispatchEvent(GlobalEvent.REFRESH_MAPBAG1,_itemVo);
            GameObject.Destroy(this.gameObject);
        }

        private void fenjieHandler(GameObject go)
        {
            _fenjieNum = 1;
            Debug.Log("分解材料堆");
            // If the pile's target (`childType`) appears in either model's locked list, a toast
            // asks the player to unlock that line, and nothing is split.
            int[] _jiguanArr=  _gjgModel.getCloseRes();
            int[] _caiLiaoArr = _yaoyuanModel.getCloseRes();
            int[] _all= new int[_jiguanArr.Length+_caiLiaoArr.Length];;
            _all = _jiguanArr.Concat(_caiLiaoArr).ToArray();
            for (int i = 0; i < _all.Length; i++)
            {
                if (_itemVo.childType==_all[i])
                {
                    string str = "请先解锁" + _configModel.ItemVODic[_itemVo.childType].name + "产线";
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, str);
                    return;
                }
            }
            Dictionary<int, int> _DDic;
            // Room is read from the GJG table when it has the target, and otherwise from the
            // Yaoyuan table. The indexer below assumes one of them contains the key.
            if (_gjgModel.CanAddCount().ContainsKey(_itemVo.childType))
            {
                _DDic = _gjgModel.CanAddCount();
            }else
            {
                _DDic = _yaoyuanModel.CanAddCount();
            }
            // When the room is 0, a "line full" toast is shown. When the room is smaller than
            // `kind` × `_fenjieNum`, a confirmation offers only the room. For example, `kind` 10
            // with room 4 shows 4, and on confirm `FenjieHandler` calls `fenjieCaiLiaoDui(item, 1,
            // 4)`. With enough room, the split goes ahead directly with 10.
            if (_DDic[_itemVo.childType] == 0)
            {
                string str = _configModel.ItemVODic[_itemVo.childType].name + "产线已满，无法分解";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, str);
                return;
            }
            else if (_DDic[_itemVo.childType] < _itemVo.kind * _fenjieNum)
            {
                _finshCaiLiaoNum = 0;
                _finshCaiLiaoNum = _DDic[_itemVo.childType];
               ConfirmPopupData p = new ConfirmPopupData();
                p.isShowTittle = false;
                p.cancleBtnDes = "取消";
                p.sureBtnDes = "确定";
                p.popupDes = string.Format("分解后获得只能存放{0},其余材料将丢失，是否确定分解", _finshCaiLiaoNum);
                p.isSingle = false;
                p.sureCB = FenjieHandler;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform,
                      ConfirmPopupView.NAME, p));
                return;
            }
            _setOutService.fenjieCaiLiaoDui(_itemVo, _fenjieNum, _itemVo.kind * _fenjieNum);
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIODECOMPOSE);
            dispatchEvent(GlobalEvent.BACKPACK_CHANGE_UPDATE_SCROLLVIEW);
            GameObject.Destroy(this.gameObject);
        }

        /// <summary>
        /// Confirm callback. It splits using the capped amount saved by `fenjieHandler`, then
        /// resets both counters before closing.
        /// </summary>
        private void FenjieHandler(object obj)
        {
            _setOutService.fenjieCaiLiaoDui(_itemVo, _fenjieNum, _finshCaiLiaoNum);
            _finshCaiLiaoNum = 0;
            _fenjieNum = 1;
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIODECOMPOSE);
            dispatchEvent(GlobalEvent.BACKPACK_CHANGE_UPDATE_SCROLLVIEW);
            GameObject.Destroy(this.gameObject);
        }

        private void onHebingHandler(GameObject btn)
        {
            Debug.Log("合并");
            int needNum =0;
            // The required count comes from config. Types 1200 and 1300 index `gfCompoundNeedNum`
            // or `gtCompoundNeedNum` by the level of the `childType` item, while 1101 uses the
            // item's own `lv`. Any other type leaves `needNum` at 0, so the check passes. For
            // example, owning 2 with a need of 3 shows the "not enough" toast.
            switch (_itemVo.type)
            {
                case 1200:
                    needNum = _configModel.gfCompoundNeedNum[_configModel.ItemVODic[_itemVo.childType].lv];
                    break;
                case 1300:
                    needNum = _configModel.gtCompoundNeedNum[_configModel.ItemVODic[_itemVo.childType].lv];
                    break;
                case 1101:
                    needNum = _configModel.gtCompoundNeedNum[_itemVo.lv];
                    break;
            }
            if (_itemVo.num<needNum)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG,"数量不足，无法合成");
                return;
            }
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/backpack/CompoundUI", uiCanvas.transform, CompoundUI.NAME, _itemVo));
        }

    }
}
