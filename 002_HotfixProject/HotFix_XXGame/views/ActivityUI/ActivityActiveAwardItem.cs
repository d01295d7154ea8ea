/*
 * Shows one activity-points reward row: three reward icons with counts, a progress label and a
 * claim button. init reads the row's ActiveAward from the view data, fills the three fixed icon
 * slots and their counts, and hands the row data its state widgets. OnRegister wires the claim
 * button and the three icons, and both handlers read the item field set in init. Clicking an icon
 * builds an ItemVO and dispatches CREAT_GAME_OBJ with a detail panel chosen by item type. Claiming
 * calls ActivityService with the row's activeNum, credits each reward locally, reports currency
 * gains through MDService, and marks the row as had.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using UnityEngine;
using Xiuxian;
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.views.ActivityUI
{
    public class ActivityActiveAwardItem : MVCSView
    {
        public static string NAME = "ActivityActiveAwardItem";

        /// <summary>
        /// Row data taken from the view data in init; every handler reads its three item IDs and
        /// counts, its activeNum and its Id from here.
        /// </summary>
        ActiveAward item;
        GameModel gameModel;
        ActivityModel acitivityModel;
        ActivityService service;
        NewItemService _newItemService;
        MDService mdService;
        ConfigModel configModel;
        private NewItemModel _newItemModel;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<ActivityActiveAwardItem>();
        }

        public override void init()
        {
            this.gameModel = this.getModel(GameModel.NAME) as GameModel;
            this._newItemModel = (NewItemModel)this.getModel(NewItemModel.NAME);
            this.acitivityModel = this.getModel(ActivityModel.NAME)  as ActivityModel;
            this.service = this.getService(ActivityService.NAME) as ActivityService;
            this.mdService = this.getService(MDService.NAME) as MDService;
            this._newItemService = (NewItemService)this.getService(NewItemService.NAME);
            this.configModel = this.getModel(ConfigModel.NAME) as ConfigModel;
            // The as cast yields null when the view data is not an ActiveAward, and the next line
            // would then throw NullReferenceException, so whoever creates this view must pass an
            // ActiveAward.
            this.item = this.data as ActiveAward;
            // The had, no-live and get-button widgets are handed to the row data before ResetState
            // is called on it, so the data object works with the same widget objects this view
            // shows.
            this.item.SetData(objDic["obj_had"].gameObject, objDic["obj_nolive"].gameObject, objDic["obj_btn_get"].gameObject);
            this.item.ResetState();
            // The three fixed slots small1 to small3 are bound to itemID1 to itemID3 in order;
            // ShowItemDes depends on this order because it reads the trailing digit of the slot
            // name.
            gameModel.SetIcon(this.transform.Find("obj_item_grid/obj_itemBg_small1/obj_item_icon").gameObject, item.itemID1);
            gameModel.SetIcon(this.transform.Find("obj_item_grid/obj_itemBg_small2/obj_item_icon").gameObject, item.itemID2);
            gameModel.SetIcon(this.transform.Find("obj_item_grid/obj_itemBg_small3/obj_item_icon").gameObject, item.itemID3);
            this.transform.Find("obj_item_grid/obj_itemBg_small1/obj_label_num_bg/obj_item_num").GetComponent<UILabel>().text = item.num1.ToString();
            this.transform.Find("obj_item_grid/obj_itemBg_small2/obj_label_num_bg/obj_item_num").GetComponent<UILabel>().text = item.num2.ToString();
            this.transform.Find("obj_item_grid/obj_itemBg_small3/obj_label_num_bg/obj_item_num").GetComponent<UILabel>().text = item.num3.ToString();
            // Progress compares activeSum from ActivityModel with this row's threshold, e.g.
            // activeSum 40 and activeNum 60 show 40/60; this class sets it once and never
            // refreshes it.
            this.objDic["obj_jindu"].GetComponent<UILabel>().text = "活跃度：" + this.acitivityModel.activeSum + "/" + item.activeNum;
        }

        public override void OnRegister()
        {
            // All three icons share one handler, which tells them apart by the name of their
            // parent slot.
            UIEventListener.Get(objDic["obj_btn_get"]).onClick = (UIEventListener.VoidDelegate)GetActiveAward;
            UIEventListener.Get(this.transform.Find("obj_item_grid/obj_itemBg_small1/obj_item_icon").gameObject).onClick = (UIEventListener.VoidDelegate)ShowItemDes;
            UIEventListener.Get(this.transform.Find("obj_item_grid/obj_itemBg_small2/obj_item_icon").gameObject).onClick = (UIEventListener.VoidDelegate)ShowItemDes;
            UIEventListener.Get(this.transform.Find("obj_item_grid/obj_itemBg_small3/obj_item_icon").gameObject).onClick = (UIEventListener.VoidDelegate)ShowItemDes;
        }

        private void ShowItemDes(GameObject go)
        {
            // Takes the last character of the parent slot name, so obj_itemBg_small2 gives 2; any
            // value other than 1 or 2 falls through to the third slot, and a name not ending in a
            // digit makes int.Parse throw.
            int id = int.Parse(go.transform.parent.name.Substring(go.transform.parent.name.Length - 1, 1));
            int itemId;
            int itemNum;
            if (id == 1)
            {
                itemId = item.itemID1;
                itemNum = item.num1;
            }
            else if (id == 2)
            {
                itemId = item.itemID2;
                itemNum = item.num2;
            }
            else
            {
                itemId = item.itemID3;
                itemNum = item.num3;
            }

            ItemVO itemVO = this._newItemModel.InitItemVo(itemId, true, "", itemNum);
            // Integer division groups types by hundreds: type 305 gives 3 and opens the DanYao
            // panel, and 2xx, 4xx or 5xx open the ZhuangBei panel. The default branch checks the
            // exact codes 1000 and 1100 before falling back to the generic description popup.
            switch (itemVO.type / 100)
            {
                case 2:
                case 4:
                case 5:
                    var data = new views.setout.BackpackDetailComeType();
                    data.itemVO = itemVO;
                    data.backpackItemType = BackpackItemType.See;
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/backpack/ZhuangBeiDetailUI",
                        uiCanvas.transform,
                        views.setout.EquipDetailUI.NAME,
                        data));
                    // Return and break end the method alike here, since nothing follows the
                    // switch.
                    return;
                case 3:
                    data = new views.setout.BackpackDetailComeType();
                    data.itemVO = itemVO;
                    data.backpackItemType = BackpackItemType.See;
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/backpack/DanYaoDetailUI",
                        uiCanvas.transform,
                        views.setout.DanYaoDetailUI.NAME,
                        data));
                    break;
                default:
                    if (itemVO.type == 1000)
                    {
                        var gtData = new GongTiShuDetailData();
                        gtData.itemVO = itemVO;
                        // The indexer throws KeyNotFoundException if gtId is missing from gtDic;
                        // the same holds for gfId in skillDic below.
                        gtData.gt = configModel.gtDic[itemVO.gtId];
                        gtData.comeType = BackpackItemType.See;
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/gtgfShu/GongTiShuDetailUI",
                            uiCanvas.transform,
                            GongTiShuDetailUI.NAME,
                            gtData));
                    }
                    else
                    {
                        if (itemVO.type == 1100)
                        {
                            var skillData = new FajueShuDetailData();
                            skillData.itemVO = itemVO;
                            skillData.skill = configModel.skillDic[itemVO.gfId];
                            skillData.comeType = BackpackItemType.See;
                            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/gtgfShu/FajueShuDetailUI",
                                uiCanvas.transform,
                                FajueShuDetailUI.NAME,
                                skillData));
                        }
                        else
                        {
                            var data1 = new views.setout.BackpackDetailComeType();
                            data1.itemVO = itemVO;
                            data1.backpackItemType = BackpackItemType.See;
                            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/backpack/ItemDescribePop",
                            uiCanvas.transform,
                            ItemDescribePop.NAME,
                            data1));
                        }
                    }

                    break;
            }

        }

        /// <summary>
        /// Sends the claim to ActivityService with the row's activeNum, then grants all three
        /// rewards locally without checking any result from that call.
        /// </summary>
        private void GetActiveAward(GameObject go)
        {
            this.service.GetActiveAward(item.activeNum);
            // Item ID 1 is added to gameModel.rmb and reported as diamond wealth, ID 2 is added to
            // gameModel.money and reported as gold, and any other ID goes into the backpack
            // through AddItem. Each of the three slots repeats this test on its own, e.g. itemID1
            // 2 with num1 500 adds 500 to money.
            if (item.itemID1 == 1)
            {
                gameModel.rmb += item.num1;
                mdService.sendMDWealth(WealthType.WealthDiamond, item.num1, ReasonId.ReasonZhangmenRoad, item.Id);
            }
            else if (item.itemID1 == 2)
            {
                gameModel.money += item.num1;
                mdService.sendMDWealth(WealthType.WealthGold, item.num1, ReasonId.ReasonZhangmenRoad, item.Id);
            }
            else
            {
                _newItemService.AddItem(item.itemID1, item.num1, false, "-10000");
            }

            if (item.itemID2 == 1)
            {
                gameModel.rmb += item.num2;
                mdService.sendMDWealth(WealthType.WealthDiamond, item.num2, ReasonId.ReasonZhangmenRoad, item.Id);
            }
            else if (item.itemID2 == 2)
            {
                gameModel.money += item.num2;
                mdService.sendMDWealth(WealthType.WealthGold, item.num2, ReasonId.ReasonZhangmenRoad, item.Id);
            }
            else
            {
                _newItemService.AddItem(item.itemID2, item.num2, false, "-10000");
            }

            if (item.itemID3 == 1)
            {
                gameModel.rmb += item.num3;
                mdService.sendMDWealth(WealthType.WealthDiamond, item.num3, ReasonId.ReasonZhangmenRoad, item.Id);
            }
            else if (item.itemID3 == 2)
            {
                gameModel.money += item.num3;
                mdService.sendMDWealth(WealthType.WealthGold, item.num3, ReasonId.ReasonZhangmenRoad, item.Id);
            }
            else
            {
                _newItemService.AddItem(item.itemID3, item.num3, false, "-10000");
            }

            // Marking the row had and calling ResetState come after all grants, and the toast is
            // dispatched last.
            this.item.xs = models.XSDayGetState.had;
            this.item.ResetState();
            this.dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "成功领取");
        }

        public override int depth()
        {
            return 65;
        }
    }

}
