/*
 * Shows a popup describing one item, with action buttons for sell, decompose, discard, compose,
 * open chest and go-to-sources, based on where the popup was opened from. init fetches models and
 * services from the framework and reads a BackpackDetailComeType from data. updateUI then fills
 * the labels and destroys every button that does not fit that context and item type. OnRegister
 * wires click handlers only to buttons that still exist, and listens for backpack-change and
 * sell-finished events. Most actions either dispatch CREAT_GAME_OBJ to open another popup, or call
 * a service, broadcast BACKPACK_CHANGE_UPDATE_SCROLLVIEW and destroy this popup.
 */
using System.Linq;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.views.setout;
using ILRuntimeMVCS;
using UnityEngine;


namespace HotFix_XXGame.views
{
    public class ItemDescribePop : MVCSView
    {
        public static string NAME = "ItemDescribePop";

        /// <summary>
        /// Item being described, taken from the come-type in init and read by every handler;
        /// xinxiUpdate re-reads its num on each backpack change.
        /// </summary>
        private ItemVO _itemVo;

        private GameModel _gameModel;
        private ConfigModel _configModel;
        /// <summary>
        /// Context the popup was opened with: backpackItemType decides which buttons survive, and
        /// isShowGetBtn can suppress the get-sources button.
        /// </summary>
        private BackpackDetailComeType _comeType;
        private SetOutService _setOutService;
        private NewItemService _newItemService;
        private GJGModel _gjgModel;
        private YaoyuanModel _yaoyuanModel;

        /// <summary>
        /// Number of material piles to decompose per action; fenjieHandler sets it to 1 and
        /// FenjieHandler resets it to 1, so the full reward is kind × 1.
        /// </summary>
        private int _fenjieNum = 0;
        /// <summary>
        /// Remaining line capacity when it is smaller than the full reward; stored by fenjieHandler
        /// so the confirm callback FenjieHandler decomposes only that many.
        /// </summary>
        private int _finshCaiLiaoNum = 0;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<ItemDescribePop>();
        }

        public override void init()
        {
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _gjgModel = getModel(GJGModel.NAME) as GJGModel;
            _yaoyuanModel = getModel(YaoyuanModel.NAME) as YaoyuanModel;
            _setOutService = getService(SetOutService.NAME) as SetOutService;
            _newItemService = getService(NewItemService.NAME) as NewItemService;
            // data must be a BackpackDetailComeType; with any other type _comeType is null and the
            // next line fails.
            _comeType = data as BackpackDetailComeType;
            _itemVo = _comeType.itemVO;

            if (_comeType.backpackItemType == BackpackItemType.BattleRes)
            {
                // Battle-result context raises this panel's depth and sorting order to 507 so it
                // draws above panels with lower values.
                gameObject.GetComponent<UIPanel>().depth = 507;
                gameObject.GetComponent<UIPanel>().sortingOrder = 507;
            }
            updateUI();
        }

        private void updateUI()
        {
            // Grid holding the action buttons; it is repositioned at the end so the surviving
            // buttons close the gaps left by destroyed ones.
            var gridTrans = objDic["obj_btnGrid"].transform;
            _gameModel.SetIcon(objDic["obj_sprite_icon"], _itemVo.itemId);
            objDic["obj_label_name"].GetComponent<UILabel>().text = _itemVo.name;
            objDic["obj_label_describe"].GetComponent<UILabel>().text = _itemVo.des;
            objDic["obj_label_num"].GetComponent<UILabel>().text = "拥有:" + _itemVo.num;

            // DestroyImmediate removes buttons at once, so the grid's Reposition later in this
            // same call sees only the survivors. Example: a chest from Backpack keeps sell, open
            // and possibly get, while compose, decompose and discard are removed.
            switch (_comeType.backpackItemType)
            {
                case BackpackItemType.Backpack:
                    // Compose is offered only for these three types, the same ones onHebingHandler
                    // computes a required count for.
                    if (_itemVo.type != (int) ItemType.TYPE_GONGFA &&
                        _itemVo.type != (int) ItemType.TYPE_TUPO &&
                        _itemVo.type != (int) ItemType.TYPE_JINENG)
                    {
                        GameObject.DestroyImmediate(objDic["obj_btn_hecheng"].gameObject);
                    }

                    if (_itemVo.type != (int)ItemType.TYPE_CAILIAODUI)
                    {
                        GameObject.DestroyImmediate(objDic["obj_btn_fenjie"].gameObject);
                    }
                    if (_itemVo.type != (int)ItemType.TYPE_BAOXIANG)
                    {
                        GameObject.DestroyImmediate(objDic["obj_btn_open"].gameObject);
                    }

                    GameObject.DestroyImmediate(objDic["obj_btn_diuqi"].gameObject);
                    break;

                // Battle results keep only the get button, which is still subject to the source
                // check below.
                case BackpackItemType.BattleRes:
                    GameObject.DestroyImmediate(objDic["obj_btn_sell"].gameObject);
                    GameObject.DestroyImmediate(objDic["obj_btn_fenjie"].gameObject);
                    GameObject.DestroyImmediate(objDic["obj_btn_open"].gameObject);
                    GameObject.DestroyImmediate(objDic["obj_btn_hecheng"].gameObject);
                    GameObject.DestroyImmediate(objDic["obj_btn_diuqi"].gameObject);
                    break;

                // JieZiDai keeps discard and get, plus compose for the composable types; sell,
                // decompose and open are always removed.
                case BackpackItemType.JieZiDai:
                    if (_itemVo.type != (int)ItemType.TYPE_GONGFA &&
                        _itemVo.type != (int)ItemType.TYPE_TUPO &&
                        _itemVo.type != (int)ItemType.TYPE_JINENG)
                    {
                        Object.DestroyImmediate(objDic["obj_btn_hecheng"].gameObject);
                    }
                    GameObject.DestroyImmediate(objDic["obj_btn_sell"].gameObject);
                    GameObject.DestroyImmediate(objDic["obj_btn_fenjie"].gameObject);
                    GameObject.DestroyImmediate(objDic["obj_btn_open"].gameObject);
                    break;
                // View-only context: the owned count is hidden and every action button is removed,
                // including get.
                case BackpackItemType.See:
                    objDic["obj_label_num"].SetActive(false);
                    GameObject.DestroyImmediate(objDic["obj_btn_sell"].gameObject);
                    GameObject.DestroyImmediate(objDic["obj_btn_fenjie"].gameObject);
                    GameObject.DestroyImmediate(objDic["obj_btn_open"].gameObject);


                    GameObject.DestroyImmediate(objDic["obj_btn_hecheng"].gameObject);
                    GameObject.DestroyImmediate(objDic["obj_btn_diuqi"].gameObject);
                    GameObject.DestroyImmediate(objDic["obj_btn_get"].gameObject);
                    break;
            }
            // A destroyed UnityEngine.Object compares equal to null through its overloaded ==, so
            // this skips the source check when the See case has already removed the stale button
            // entry.
            if (objDic["obj_btn_get"] != null)
            {
                if (_configModel.ItemFromCfgDic.ContainsKey(_itemVo.itemId))
                {
                    var fromIds = _configModel.ItemFromCfgDic[_itemVo.itemId].fromIDs;
                    // The button is removed when the caller asked to hide it, there is no source
                    // list, or the list is the single entry 0, which counts as no source;
                    // onGetClick repeats this test.
                    if (!_comeType.isShowGetBtn || fromIds == null || (fromIds.Length == 1 && fromIds[0] == 0))
                    {
                        GameObject.DestroyImmediate(objDic["obj_btn_get"].gameObject);
                    }
                }
                else
                {
                    GameObject.DestroyImmediate(objDic["obj_btn_get"].gameObject);
                }
            }
            // Fashion role items show no actions: every child of the grid is destroyed, including
            // buttons the switch kept.
            if (_itemVo.type == (int)ItemType.TYPE_ROLE && _itemVo.childType == (int)ItemChildType.TYPE_FASHION)
            {
                gridTrans.DestroyChildren();
            }
            gridTrans.GetComponent<UIGrid>().Reposition();
        }

        public override int depth()
        {
            return 80;
        }

        public override void OnRegister()
        {
            // The mask always closes the popup; each button is wired only if updateUI has not
            // destroyed it, using the same destroyed-equals-null comparison.
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = closeHandler;
            if (objDic["obj_btn_sell"] != null)
                UIEventListener.Get(objDic["obj_btn_sell"]).onClick = sellHandler;
            if (objDic["obj_btn_fenjie"] != null)
                UIEventListener.Get(objDic["obj_btn_fenjie"]).onClick = fenjieHandler;
            if (objDic["obj_btn_diuqi"] != null)
                UIEventListener.Get(objDic["obj_btn_diuqi"]).onClick = throwHandler;
            if (objDic["obj_btn_hecheng"] != null)
                UIEventListener.Get(objDic["obj_btn_hecheng"]).onClick = onHebingHandler;
            if (objDic["obj_btn_open"] != null)
                UIEventListener.Get(objDic["obj_btn_open"]).onClick = OpenHandler;
            if (objDic["obj_btn_get"] != null)
                UIEventListener.Get(objDic["obj_btn_get"]).onClick = onGetClick;

            //添加监听函数
            addEventListener(GlobalEvent.BACKPACK_CHANGE_UPDATE_SCROLLVIEW, xinxiUpdate);
            addEventListener(GlobalEvent.SELL_MAXADD_CLOSE_DETAIL, afterSellHandler);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.BACKPACK_CHANGE_UPDATE_SCROLLVIEW, xinxiUpdate);
            removeEventListener(GlobalEvent.SELL_MAXADD_CLOSE_DETAIL, afterSellHandler);
        }

        /// <summary>
        /// Closes the popup when the sell flow broadcasts SELL_MAXADD_CLOSE_DETAIL.
        /// </summary>
        private void afterSellHandler(GEvent obj)
        {
            GameObject.Destroy(gameObject);
        }

        /// <summary>
        /// Runs on every backpack change; the count comes from _itemVo itself, so the popup closes
        /// or relabels only when that object's num has changed.
        /// </summary>
        private void xinxiUpdate(GEvent evt)
        {
            if (_itemVo.num == 0)
            {
                Object.Destroy(gameObject);
                return;
            }
            objDic["obj_label_num"].GetComponent<UILabel>().text = "数量：" + _itemVo.num;
        }

        private void onGetClick(GameObject go)
        {
            Debug.Log("去获取");
            var data = new ItemFromData();
            data.m_itemVO = _itemVo;
            // Indexes ItemFromCfgDic directly; the get button survives updateUI only when this key
            // exists, which makes the lookup valid here.
            data.fromID = _configModel.ItemFromCfgDic[_itemVo.itemId].fromIDs;
            if (data.fromID == null || (data.fromID.Length == 1 && data.fromID[0] == 0))
            {
                Debug.Log("fromid没有");
                return;
            }
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/other/ItemFormPopup", uiCanvas.transform, ItemFromView.NAME, data));
        }

        //打开宝箱
        void OpenHandler(GameObject go)
        {
            Debug.Log("打开");
            // Opens the chest through the service, then broadcasts the backpack change so lists
            // refresh, then closes.
            _setOutService.openBaoXiang(_itemVo);
            dispatchEvent(GlobalEvent.BACKPACK_CHANGE_UPDATE_SCROLLVIEW);
            GameObject.Destroy(gameObject);
        }

        void closeHandler(GameObject btn)
        {
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOPOPCLOSE);
            GameObject.Destroy(gameObject);
        }

        //出售
        void sellHandler(GameObject btn)
        {
            Debug.Log("出售");
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOSELLTHING);
            // The sale itself happens in SellItemUI; this popup stays open until
            // SELL_MAXADD_CLOSE_DETAIL, or a backpack change with num 0, closes it.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/backpack/SellItemUI", uiCanvas.transform, SellItemUI.NAME, _itemVo));
        }


        //丢弃
        void throwHandler(GameObject go)
        {
            Debug.Log("丢弃");
            // Discards exactly one unit, tells the map bag to refresh with this item, and closes
            // even if units remain.
            _newItemService.ReduceItemByItemId(_itemVo.itemId, 1);
            dispatchEvent(GlobalEvent.REFRESH_MAPBAG1, _itemVo);
            GameObject.Destroy(gameObject);
        }


        //分解
        void fenjieHandler(GameObject go)
        {
            _fenjieNum = 1;
            Debug.Log("分解材料堆");
            // Closed production-line ids from both models, merged into one array; a pile whose
            // childType is among them is refused with an unlock toast.
            var gjgList = _gjgModel.getCloseRes();
            var yyList = _yaoyuanModel.getCloseRes();
            int[] check = new int[gjgList.Length + yyList.Length];
            check = gjgList.Concat(yyList).ToArray();

            for (int i = 0; i < check.Length; i++)
            {
                if (_itemVo.childType == check[i])
                {
                    string text = "请先解锁" + _configModel.ItemVODic[_itemVo.childType].name + "产线";
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, text);
                    return;
                }
            }
            // Uses GJG's capacity table if it has this childType, otherwise Yaoyuan's, where the
            // childType is then expected to be present.
            var gjgDic = _gjgModel.CanAddCount().ContainsKey(_itemVo.childType)
                ? _gjgModel.CanAddCount()
                : _yaoyuanModel.CanAddCount();
            // No capacity left on the line: refuse with a toast and keep the popup open.
            if (gjgDic[_itemVo.childType] == 0)
            {
                string text = _configModel.ItemVODic[_itemVo.childType].name +"产线已满，无法分解";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, text);
                return;
            }
            // Example: kind 10, _fenjieNum 1, capacity 4 gives 4 < 10, so a confirm popup offers
            // to keep only 4 and lose the rest. With capacity 12 this is skipped and all 10 are
            // granted directly.
            if (gjgDic[_itemVo.childType] < (_itemVo.kind * _fenjieNum))
            {
                _finshCaiLiaoNum = 0;
                _finshCaiLiaoNum = gjgDic[_itemVo.childType];

                var data = new ConfirmPopupData
                {
                    cancleBtnDes = "取消",
                    isSingle = false,
                    isShowTittle = false,
                    sureBtnDes = "确定",
                    popupDes = string.Format("分解后获得只能存放{0},其余材料将丢失，是否确定分解", _finshCaiLiaoNum),
                    sureCB = FenjieHandler
                };
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/compop/ConfirmPopup", this.uiCanvas.transform, ConfirmPopupView.NAME, data));
                return;
            }
            // Enough room: decompose for the full kind × count, play the sound, refresh lists and
            // close.
            _setOutService.fenjieCaiLiaoDui(_itemVo, _fenjieNum, (_itemVo.kind * _fenjieNum));
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIODECOMPOSE);
            dispatchEvent(GlobalEvent.BACKPACK_CHANGE_UPDATE_SCROLLVIEW);
            GameObject.Destroy(gameObject);
        }
        /// <summary>
        /// Confirm callback: decomposes with the capped amount stored by fenjieHandler, then resets
        /// both counters before closing.
        /// </summary>
        void FenjieHandler(object obj)
        {
            _setOutService.fenjieCaiLiaoDui(_itemVo, _fenjieNum, _finshCaiLiaoNum);
            _finshCaiLiaoNum = 0;
            _fenjieNum = 1;
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIODECOMPOSE);
            dispatchEvent(GlobalEvent.BACKPACK_CHANGE_UPDATE_SCROLLVIEW);
            GameObject.Destroy(gameObject);
        }

        //合成
        void onHebingHandler(GameObject btn)
        {
            Debug.Log("合并");
            // Gongfa and tupo look up the level of the config item named by childType, while
            // skills use the item's own lv. For any other type needNum stays 0 and the check
            // always passes.
            int needNum = 0;
            switch (_itemVo.type)
            {
                case (int)ItemType.TYPE_GONGFA:
                    needNum = _configModel.gfCompoundNeedNum[_configModel.ItemVODic[_itemVo.childType].lv];
                    break;
                case (int)ItemType.TYPE_TUPO:
                    needNum = _configModel.gtCompoundNeedNum[_configModel.ItemVODic[_itemVo.childType].lv];
                    break;
                case (int)ItemType.TYPE_JINENG:
                    needNum = _configModel.gtCompoundNeedNum[_itemVo.lv];
                    break;
            }
            if (_itemVo.num < needNum)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "数量不足，无法合成");
                return;
            }
            // The actual compose happens in CompoundUI; this popup only checks the count first.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/backpack/CompoundUI", uiCanvas.transform, CompoundUI.NAME, _itemVo));
        }
    }
}
