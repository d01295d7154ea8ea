/*
 * Shows a detail popup for one item, driven by a BackpackDetailComeType passed in as the view's
 * data. init unpacks that payload, looks up the config model and the services, and calls updateUI.
 * updateUI fills the icon, count and description labels, then removes the sell, discard and get
 * buttons that the entry type or the item's config rules out. It then repositions the button grid
 * and colours the name by level. OnRegister wires click handlers only for button entries that are
 * non-null, and listens for backpack and max-sell events that refresh the count or close the
 * popup; OnRemove unhooks those same two listeners.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views.setout
{
    /// <summary>
    /// 丹药详情
    /// </summary>
    public class DanYaoDetailUI : MVCSView
    {
        /// <summary>
        /// Key string for this view, the same pattern SellItemUI.NAME follows when it is passed to
        /// CreatObjVO.
        /// </summary>
        public static string NAME = "DanYaoDetailUI";

        private ItemVO itemVO;
        private int type;

        /// <summary>
        /// Payload given by the opener; it supplies the item, the entry type that decides which
        /// buttons survive, and whether the get button may appear.
        /// </summary>
        private BackpackDetailComeType comeType;

        private ConfigModel configModel;
        private GameModel m_gameModel;

        private SetOutService _setOutService;
        private NewItemService _newItemService;

        /// <summary>
        /// AddComponent
        /// </summary>
        /// <param name="view"></param>
        public override void addComponent(GameObject view)
        {
            view.AddComponent<DanYaoDetailUI>();
        }


        /// <summary>
        /// OnStartMVCS
        /// </summary>
        public override void init()
        {
            // The `as` cast yields null for any other data type, and the very next line would then
            // throw, so openers must pass a BackpackDetailComeType.
            comeType = data as BackpackDetailComeType;

            itemVO = comeType.itemVO;

            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            m_gameModel = getModel(GameModel.NAME) as GameModel;


            _setOutService = getService(SetOutService.NAME) as SetOutService;
            _newItemService = getService(NewItemService.NAME) as NewItemService;

            // Battle-resource entry lifts the panel's depth and sorting order to 507; the See
            // entry in updateUI sets 65 instead.
            if (comeType.backpackItemType == BackpackItemType.BattleRes)
            {
                gameObject.GetComponent<UIPanel>().depth = 507;
                gameObject.GetComponent<UIPanel>().sortingOrder = 507;
            }
            updateUI();
        }



        /// <summary>
        /// 注册
        /// </summary>
        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = closeHandler;//点击关闭
            // Buttons may have been removed for this entry type, so each handler is attached only
            // when its objDic entry is non-null.
            if (objDic["obj_btn_sell"] != null)
            {
                UIEventListener.Get(objDic["obj_btn_sell"]).onClick = sellHandler;
            }
            if (objDic["obj_btn_diuqi"] != null)
            {
                UIEventListener.Get(objDic["obj_btn_diuqi"]).onClick = diuqiHandler;
            }
            if (objDic["obj_btn_get"] != null)
            {
                UIEventListener.Get(objDic["obj_btn_get"]).onClick = onGetClick;
            }
            // SellItemUI dispatches the first event after every sale, and the second only when the
            // sold amount equals the item's maxAdd.
            addEventListener(GlobalEvent.BACKPACK_CHANGE_UPDATE_SCROLLVIEW, UpdateUIHandler);
            addEventListener(GlobalEvent.SELL_MAXADD_CLOSE_DETAIL, afterSellHandler);
        }
        /// <summary>
        /// 移除
        /// </summary>
        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.BACKPACK_CHANGE_UPDATE_SCROLLVIEW, UpdateUIHandler);
            removeEventListener(GlobalEvent.SELL_MAXADD_CLOSE_DETAIL, afterSellHandler);

        }
        public override int depth()
        {
            return 24;
        }


        private void UpdateUIHandler(GEvent obj)
        {
            // Reads the shared ItemVO at event time; at zero or below the popup destroys itself
            // instead of showing an empty count.
            if (itemVO.num > 0)
            {
                objDic["obj_icon_num"].GetComponent<UILabel>().text = "数量:" + itemVO.num;
            }
            else
            {
                GameObject.Destroy(gameObject);
            }
        }
        private void afterSellHandler(GEvent obj)
        {
            GameObject.Destroy(gameObject);
        }
        private void closeHandler(GameObject btn)
        {
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOPOPCLOSE);
            GameObject.Destroy(gameObject);
        }

        /// <summary>
        /// 出售按钮
        /// </summary>
        /// <param name="btn"></param>
        private void sellHandler(GameObject btn)
        {
            // Opens the sell dialog with this same ItemVO object as its data, so both views read
            // one instance.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/backpack/SellItemUI",
            uiCanvas.transform, SellItemUI.NAME, itemVO));//创建出售道具的UI
        }
        /// <summary>
        /// 丢弃
        /// </summary>
        private void diuqiHandler(GameObject btn)
        {
            // Discard always removes exactly one unit by item id, notifies listeners with the
            // item, then closes whatever count remains.
            _newItemService.ReduceItemByItemId(itemVO.itemId, 1);
            dispatchEvent(GlobalEvent.REFRESH_MAPBAG1, itemVO);

            GameObject.Destroy(gameObject);
            Debug.Log("丢弃");
        }

        private void onGetClick(GameObject go)
        {
            ItemFromData vo = new ItemFromData();
            vo.m_itemVO = itemVO;
            // The indexer needs a config entry for this id; updateUI destroys the get button when
            // none exists.
            vo.fromID = configModel.ItemFromCfgDic[itemVO.itemId].fromIDs;
            // A null array or the single value 0 (for example {0}) means no source, so no popup
            // opens.
            if (vo.fromID == null || (vo.fromID.Length == 1 && vo.fromID[0] == 0))
            {
                Debug.Log("fromid没有");
                return;
            }
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/other/ItemFormPopup", uiCanvas.transform, ItemFromView.NAME, vo));
        }
        /// <summary>
        /// 更新详情
        /// </summary>
        private void updateUI()
        {
            // Grid captured before any buttons are removed, so the Reposition call below lays out
            // only the survivors.
            Transform gridTransform = objDic["obj_grid_btn"].transform;
            ChangeAtlasAndSprite.ChangePopBg(objDic["obj_mainBg"], itemVO);

            ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_icon"], itemVO);

            objDic["obj_icon_num"].GetComponent<UILabel>().text = "数量:" + itemVO.num;
            objDic["obj_danyao_des"].GetComponent<UILabel>().text = itemVO.des;
            objDic["obj_xioaguo"].GetComponent<UILabel>().text = itemVO.des;
            // Backpack keeps sell and drops discard, JieZiDai keeps discard and drops sell,
            // BattleRes and See drop both; any other value keeps both.
            switch (comeType.backpackItemType)
            {
                case BackpackItemType.Backpack:
                    // DestroyImmediate rather than Destroy, because the deferred Destroy would
                    // leave the button in the grid when Reposition runs later in this method.
                    GameObject.DestroyImmediate(objDic["obj_btn_diuqi"].gameObject);
                    break;
                case BackpackItemType.JieZiDai:
                    GameObject.DestroyImmediate(objDic["obj_btn_sell"].gameObject);
                    break;
                case BackpackItemType.BattleRes:
                    GameObject.DestroyImmediate(objDic["obj_btn_sell"].gameObject);
                    GameObject.DestroyImmediate(objDic["obj_btn_diuqi"].gameObject);
                    break;
                case BackpackItemType.See:
                    gameObject.GetComponent<UIPanel>().depth = 65;
                    gameObject.GetComponent<UIPanel>().sortingOrder = 65;
                    GameObject.DestroyImmediate(objDic["obj_btn_sell"].gameObject);
                    GameObject.DestroyImmediate(objDic["obj_btn_diuqi"].gameObject);
                    break;
            }

            // 获取途径按钮
            //! 根据道具无获取途径不显示按钮处理
            if (configModel.ItemFromCfgDic.ContainsKey(itemVO.itemId))
            {
                int[] fromIDArry = configModel.ItemFromCfgDic[itemVO.itemId].fromIDs;
                // Same no-source rule as onGetClick, plus the opener's isShowGetBtn flag; either
                // condition removes the button.
                if (!comeType.isShowGetBtn || fromIDArry == null || (fromIDArry.Length == 1 && fromIDArry[0] == 0))
                {
                    GameObject.DestroyImmediate(objDic["obj_btn_get"].gameObject);
                }
            }
            else
            {
                GameObject.DestroyImmediate(objDic["obj_btn_get"].gameObject);
            }

            //小技巧（不知道里面的数据的情况下，刷新Grid）
            gridTransform.GetComponent<UIGrid>().Reposition();

            InitUIByLv();
        }
        /// <summary>
        /// 物件的颜色品质
        /// </summary>
        private void InitUIByLv()
        {

            UILabel nameLab = objDic["obj_name"].GetComponent<UILabel>();
            // NGUI colour tags wrap the name for levels 1 to 5; any other level leaves the label's
            // existing text untouched.
            switch (itemVO.lv)
            {
                case 1:
                    nameLab.text = "[f3d49b]" + itemVO.name + "[-]";
                    break;
                case 2:
                    nameLab.text = "[81ffc8]" + itemVO.name + "[-]";
                    break;
                case 3:
                    nameLab.text = "[81d7ff]" + itemVO.name + "[-]";
                    break;
                case 4:
                    nameLab.text = "[ff9cf5]" + itemVO.name + "[-]";
                    break;
                case 5:
                    nameLab.text = "[ffd87b]" + itemVO.name + "[-]";
                    break;
            }
        }
    }

    /// <summary>
    /// 物品详情进入的类型
    /// </summary>
    public class BackpackDetailComeType
    {
        /// <summary>
        /// 是否显示前往掉落点按钮
        /// </summary>
        public bool isShowGetBtn;

        /// <summary>
        /// 进入类型
        /// </summary>
        public BackpackItemType backpackItemType;

        /// <summary>
        /// The item shown and acted on by DanYaoDetailUI.
        /// </summary>
        public ItemVO itemVO;

        public RoleVO roleVO;

    }
}
