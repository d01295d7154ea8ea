/*
 * Drives a seven-day sign-in panel. init finds the obj_day1 to obj_day7 children, hands each day's
 * objects to its daysData entry in ActivityModel, fills in the two reward icons and counts, and
 * then asks ActivityService for sign-in data. OnRegister relies on init having filled days; it
 * wires the claim buttons, icon taps and close mask, and listens for UPDATA_XSLOGINAWARD to reset
 * every day's state. Claiming requests the award, marks the day as had locally, and adds both
 * rewards to the player at once. Tapping an icon opens a detail view chosen by the item's type.
 */
using ILRuntimeMVCS;
using Xiuxian.Zhangmen.Road;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.views.setout;
using UnityEngine;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.views.ActivityUI
{
    public class XSSigninUI : MVCSView
    {
        public new static string NAME = "XSSigninUI";
        /// <summary>
        /// One transform per day, with index 0 holding obj_day1.
        /// </summary>
        private Transform[] days;
        private ActivityModel activityModel;
        private ConfigModel configModel;
        private ActivityService activitySevice;
        private MDService mdService;

        private NewItemService _newItemService;
        private NewItemModel _newItemModel;

        private GameModel gameModel;
        /// <summary>
        /// 挂载本UI
        /// </summary>
        /// <param name="view"></param>
        public override void addComponent(GameObject view)
        {
            view.AddComponent<XSSigninUI>();
        }
        /// <summary>
        /// 初始化
        /// </summary>
        public override void init()
        {
            days = new Transform[7];
            activityModel = getModel(ActivityModel.NAME) as ActivityModel;
            activitySevice = getService(ActivityService.NAME) as ActivityService;
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            gameModel = getModel(GameModel.NAME) as GameModel;
            mdService = (MDService)getService(MDService.NAME);
            _newItemService = (NewItemService)getService(NewItemService.NAME);
            _newItemModel = (NewItemModel)getModel(NewItemModel.NAME);
            for (int i = 0; i < days.Length; i++)
            {
                // Day keys are 1-based, so daysData must hold keys 1 to 7; i 0 maps to key 1 and
                // "obj_day1".
                int temp = i + 1;
                days[i] = transform.Find("obj_day" + temp);
                // Each day entry receives its obj_had, obj_nolive and obj_btn_get objects here,
                // before GetAward or UpdateUI can call ResetState on it.
                activityModel.daysData[temp].SetData(days[i].Find("obj_had").gameObject, days[i].Find("obj_nolive").gameObject, days[i].Find("obj_btn_get").gameObject);


                Transform item1 = days[i].Find("obj_itemBg_little1/obj_item_icon");
                Transform item2 = days[i].Find("obj_itemBg_little2/obj_item_icon");
               
                gameModel.SetIcon(item1.gameObject, activityModel.daysData[temp].item1.itemId);
                gameModel.SetIcon(item2.gameObject, activityModel.daysData[temp].item2.itemId);
              
                days[i].Find("obj_itemBg_little1/obj_item_num").GetComponent<UILabel>().text = activityModel.daysData[temp].num1 + "";
                days[i].Find("obj_itemBg_little2/obj_item_num").GetComponent<UILabel>().text = activityModel.daysData[temp].num2 + "";
            }
            // The sign-in data request is sent only after all seven day entries have their
            // objects.
            activitySevice.GetSignInData();
        }


        /// <summary>
        /// 设置层级
        /// </summary>
        /// <returns></returns>
        public override int depth()
        {
            return 60;
        }

        /// <summary>
        /// 注册UI事件和更新状态
        /// </summary>
        public override void OnRegister()
        {
            // objDic must contain "obj_zsy_bl_mask"; tapping it closes the panel.
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = OnClose;
            for (int i = 0; i < days.Length; i++)
            {
                // All seven claim buttons share GetAward and all fourteen icons share ShowItemDes.
                // Those handlers tell days and slots apart by the trailing digit of the object
                // names.
                UIEventListener.Get(days[i].Find("obj_btn_get").gameObject).onClick = GetAward;

                UIEventListener.Get(days[i].Find("obj_itemBg_little1/obj_item_icon").gameObject).onClick =
                    ShowItemDes;
                UIEventListener.Get(days[i].Find("obj_itemBg_little2/obj_item_icon").gameObject).onClick =
                    ShowItemDes;
            }

            addEventListener(GlobalEvent.UPDATA_XSLOGINAWARD, UpdateUI);
        }

        /// <summary>
        /// 移除UI事件
        /// </summary>
        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.UPDATA_XSLOGINAWARD, UpdateUI);
        }

        /// <summary>
        /// 领取奖励
        /// </summary>
        /// <param name="go"></param>
        private void GetAward(GameObject go)
        {
            // The day comes from the last character of the button's parent name, so a button under
            // "obj_day3" claims day 3. This works only for single-digit day numbers.
            int index = int.Parse(go.transform.parent.name.Substring(go.transform.parent.name.Length - 1, 1));
            activitySevice.GetSignInAward(index);
            // The state is changed locally right after the request, without waiting for a reply,
            // and the rewards are granted here as well.
            activityModel.daysData[index].xs = XSDayGetState.had;
            activityModel.daysData[index].ResetState();
            AddAward(index);
        }

        /// <summary>
        /// Grants both reward slots the same way. Item id 1 adds to gameModel.rmb and id 2 adds to
        /// gameModel.money, each with a toast and a sendMDWealth report tagged with the day's Id.
        /// Any other id goes to the item service, with the item's name in the toast. For example,
        /// item1 with id 1 and num1 50 adds 50 to rmb and shows "仙玉 +50".
        /// </summary>
        public void AddAward(int index)
        {
            XSDayItem award = activityModel.daysData[index];
            if (award.item1.itemId == 1)
            {
                gameModel.rmb += award.num1;
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, string.Format("仙玉 +{0}", award.num1));
                mdService.sendMDWealth(WealthType.WealthDiamond, award.num1, ReasonId.Reason7DaysLogin, award.Id);
            }
            else if (award.item1.itemId == 2)
            {
                gameModel.money += award.num1;
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, string.Format("灵石 +{0}", award.num1));
                mdService.sendMDWealth(WealthType.WealthGold, award.num1, ReasonId.Reason7DaysLogin, award.Id);
            }
            else
            {
                _newItemService.AddItem(award.item1.itemId, award.num1, false, "-10000");
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, string.Format("{0} +{1}", award.item1.name, award.num1));
            }

            if (award.item2.itemId == 1)
            {
                gameModel.rmb += award.num2;
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, string.Format("仙玉 +{0}", award.num2));
                mdService.sendMDWealth(WealthType.WealthDiamond, award.num2, ReasonId.Reason7DaysLogin, award.Id);
            }
            else if (award.item2.itemId == 2)
            {
                gameModel.money += award.num2;
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, string.Format("灵石 +{0}", award.num2));
                mdService.sendMDWealth(WealthType.WealthGold, award.num2, ReasonId.Reason7DaysLogin, award.Id);
            }
            else
            {
                _newItemService.AddItem(award.item2.itemId, award.num2, false, "-10000");
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, string.Format("{0} +{1}", award.item2.name, award.num2));
            }
        }

        public void UpdateUI(GEvent gEvent)
        {
            // Keys are visited as 1 to Count, so daysData must hold consecutive keys starting at
            // 1.
            for (int i = 0; i < activityModel.daysData.Count; i++)
            {
                int temp = i + 1;
                activityModel.daysData[temp].ResetState();
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="go"></param>
        private void OnClose(GameObject go)
        {
            Destroy(gameObject);
        }

        private void ShowItemDes(GameObject go)
        {
            // The day number is the last digit of the grandparent name (obj_dayN), and the slot is
            // the last digit of the parent name. "obj_itemBg_little1" picks item1, and any other
            // digit picks item2.
            int index = int.Parse(go.transform.parent.parent.name.Substring(go.transform.parent.parent.name.Length - 1, 1));
            int itemId;
            int num;
            if (int.Parse(go.transform.parent.name.Substring(go.transform.parent.name.Length - 1, 1)) == 1)
            {
                itemId = activityModel.daysData[index].item1.itemId;
                num = activityModel.daysData[index].num1;
            }
            else
            {
                itemId = activityModel.daysData[index].item2.itemId;
                num = activityModel.daysData[index].num2;
            }
            ItemVO itemVo = _newItemModel.InitItemVo(itemId, num, false);
            // Integer division groups types by hundreds: 200 to 299, 400 to 499 and 500 to 599
            // open the equipment detail, and 300 to 399 open the DanYao detail. Type 1000 gives
            // 10, matches nothing, and goes on to the checks below.
            switch (itemVo.type / 100)
            {
                case 2:
                case 4:
                case 5:
                    // Each view is requested through CREAT_GAME_OBJ with a prefab path, the UI
                    // canvas as parent, the view name and its data, always in See mode.
                    BackpackDetailComeType backpackDetailComeType = new BackpackDetailComeType();
                    backpackDetailComeType.itemVO = itemVo;
                    backpackDetailComeType.backpackItemType = BackpackItemType.See;
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                        new CreatObjVO("ui_4/backpack/ZhuangBeiDetailUI",
                            uiCanvas.transform,
                            EquipDetailUI.NAME,
                            backpackDetailComeType));
                    return;
                case 3:
                    BackpackDetailComeType backpackDetailComeType1 = new BackpackDetailComeType();
                    backpackDetailComeType1.itemVO = itemVo;
                    backpackDetailComeType1.backpackItemType = BackpackItemType.See;
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                        new CreatObjVO("ui_4/backpack/DanYaoDetailUI",
                            uiCanvas.transform,
                            DanYaoDetailUI.NAME,
                            backpackDetailComeType1));
                    return;
            }

            // Types 1000 and 1100 look up their gt or skill config by the item's gtId or gfId and
            // open the matching detail view; every other type ends in ItemDescribePop.
            if (itemVo.type == 1000)
            {
                GongTiShuDetailData gongTiShuDetailData = new GongTiShuDetailData();
                gongTiShuDetailData.itemVO = itemVo;
                gongTiShuDetailData.gt = configModel.gtDic[itemVo.gtId];
                gongTiShuDetailData.comeType = BackpackItemType.See;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, 
                    new CreatObjVO("ui_4/dadian/gtgfShu/GongTiShuDetailUI",
                        uiCanvas.transform, 
                        GongTiShuDetailUI.NAME, 
                        gongTiShuDetailData));
                return;
            }
            else if (itemVo.type == 1100)
            {
                FajueShuDetailData gfShuDetailData = new FajueShuDetailData();
                gfShuDetailData.itemVO = itemVo;
                gfShuDetailData.skill = configModel.skillDic[itemVo.gfId];
                gfShuDetailData.comeType = BackpackItemType.See;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/gtgfShu/FajueShuDetailUI",
                    uiCanvas.transform,
                    FajueShuDetailUI.NAME,
                    gfShuDetailData));
                return;
            }
            BackpackDetailComeType backpackDetailComeType2 = new BackpackDetailComeType();
            backpackDetailComeType2.itemVO = itemVo;
            backpackDetailComeType2.backpackItemType = BackpackItemType.See;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO("ui_4/backpack/ItemDescribePop",
                    uiCanvas.transform,
                    ItemDescribePop.NAME,
                    backpackDetailComeType2));
        }
    }
}
