/*
 * Shows one realm-level reward row with two rewards, each with its own claim button, locked until
 * the user's top realm reaches the row's level. init gathers models and services and reads the
 * row's LevelAward, then InitUI fills icons, counts and the hint label and calls ResetState to
 * choose which widgets are visible. Key minus one is the realm index throughout: in the hint, the
 * lock test and the claim call. Clicking an icon opens a detail panel chosen by item type.
 * Clicking a claim button sends the claim, marks that half as had, refreshes the widgets and adds
 * the item to the backpack.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views.ActivityUI
{
    public class LevelActItem : MVCSView
    {
        public static string NAME = "LevelActItem";

        ActivityService activitySevice;
        GameModel gameModel;
        UserAttributeModel userModel;
        /// <summary>
        /// Row data cast from the view data; Key, item1/item2, num1/num2 and the claim states
        /// xs1/xs2 drive every method here.
        /// </summary>
        LevelAward _data;
        ConfigModel configModel;
        private NewItemModel _newItemModel;
        private NewItemService _newItemService;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<LevelActItem>();
        }

        public override void init()
        {
            this._data = this.data as LevelAward;
            this.userModel = this.getModel(UserAttributeModel.NAME) as UserAttributeModel;
            this.activitySevice = this.getService(ActivityService.NAME) as ActivityService;
            this.gameModel = this.getModel(GameModel.NAME) as GameModel;
            this.configModel = this.getModel(ConfigModel.NAME) as ConfigModel;
            this._newItemService = (NewItemService)this.getService(NewItemService.NAME);
            this._newItemModel = (NewItemModel)this.getModel(NewItemModel.NAME);
            // InitUI reads _data, userModel and gameModel, so it must stay after all the lookups
            // above.
            InitUI();
        }

        void InitUI()
        {
            this.gameModel.SetIcon(this.objDic["obj_item_icon1"], this._data.item1);
            this.gameModel.SetIcon(this.objDic["obj_item_icon2"], this._data.item2);
            this.objDic["obj_item_num1"].GetComponent<UILabel>().text = "" + _data.num1;
            this.objDic["obj_item_num2"].GetComponent<UILabel>().text = "" + _data.num2;
            // The realm name uses Key - 1, e.g. Key 3 shows the name for realm 2, which matches
            // the lock threshold in ResetState.
            this.objDic["obj_hint_txt"].GetComponent<UILabel>().text = "有弟子境界达到" + Utils.GetJingJieName(_data.Key - 1);

            ResetState();
        }

        /// <summary>
        /// Hides all six state widgets first, so exactly one widget per reward ends up visible:
        /// both locks, or for each slot either the had mark or the claim button.
        /// </summary>
        public void ResetState()
        {
            this.objDic["obj_item_had1"].SetActive(false);
            this.objDic["obj_btn_get1"].SetActive(false);
            this.objDic["obj_item_had2"].SetActive(false);
            this.objDic["obj_btn_get2"].SetActive(false);
            this.objDic["obj_item_lock1"].SetActive(false);
            this.objDic["obj_item_lock2"].SetActive(false);
            // The row is locked while TopJingJie is below Key - 1, e.g. Key 3 with TopJingJie 1
            // shows both locks, while TopJingJie 2 unlocks the row; both rewards lock and unlock
            // together.
            if(this.userModel.FinalUserAttrib.TopJingJie < _data.Key - 1)
            {
                this.objDic["obj_item_lock1"].SetActive(true);
                this.objDic["obj_item_lock2"].SetActive(true);
            }
            else
            {
                if (_data.xs1 == XSDayGetState.had)
                {
                    this.objDic["obj_item_had1"].SetActive(true);
                }
                else
                    this.objDic["obj_btn_get1"].SetActive(true);
                if (_data.xs2 == XSDayGetState.had)
                {
                    this.objDic["obj_item_had2"].SetActive(true);
                }
                else
                    this.objDic["obj_btn_get2"].SetActive(true);
            }
        }

        public override void OnRegister()
        {
            // Both buttons share GetLevelAward and both icons share ShowItemDes. The handlers tell
            // them apart by the trailing digit of the widget name, so these objDic names must keep
            // ending in 1 or 2.
            UIEventListener.Get(this.objDic["obj_btn_get1"]).onClick = (UIEventListener.VoidDelegate)GetLevelAward;
            UIEventListener.Get(this.objDic["obj_btn_get2"]).onClick = (UIEventListener.VoidDelegate)GetLevelAward;
            UIEventListener.Get(this.objDic["obj_item_icon1"]).onClick = (UIEventListener.VoidDelegate)ShowItemDes;
            UIEventListener.Get(this.objDic["obj_item_icon2"]).onClick = (UIEventListener.VoidDelegate)ShowItemDes;
        }

        private void ShowItemDes(GameObject go)
        {
            // Reads the icon's own name, unlike the active-award row, which reads the parent slot;
            // obj_item_icon1 selects item1 and any other digit selects item2.
            int id = int.Parse(go.name.Substring(go.name.Length - 1, 1));
            int itemId;
            int itemNum;
            if (id == 1)
            {
                itemId = this._data.item1;
                itemNum = this._data.num1;
            }
            else
            {
                itemId = this._data.item2;
                itemNum = this._data.num2;
            }
            var itemVO = this._newItemModel.InitItemVo(itemId, itemNum, true);
            // Same type grouping as the active-award row: type / 100 of 2, 4 or 5 opens the
            // ZhuangBei panel and 3 opens the DanYao panel. Exact 1000 and 1100 open the GongTi
            // and FajueShu panels with entries looked up in gtDic and skillDic, and anything else
            // opens the generic popup.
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
                        gtData.gt = configModel.gtDic[itemVO.gtId];
                        gtData.comeType = BackpackItemType.See;
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/gtgfShu/GongTiShuDetailUI",
                            uiCanvas.transform,
                            GongTiShuDetailUI.NAME,
                            gtData));
                    }
                    else
                    {
                        if(itemVO.type == 1100)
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

        private void GetLevelAward(GameObject go)
        {
            // Button obj_btn_get1 sends slot index 0 and obj_btn_get2 sends 1, both with realm Key
            // - 1, e.g. Key 3 and the second button call GetLevelAward(2, 1).
            if(int.Parse(go.name.Substring(go.name.Length - 1, 1)) == 1)
            {
                this.activitySevice.GetLevelAward(this._data.Key - 1, 0);
                // The state is set before ResetState so the claim button is swapped for the had
                // mark at once, and the item is added to the backpack last, without checking any
                // result from the service call.
                this._data.xs1 = XSDayGetState.had;
                ResetState();
                _newItemService.AddItem(this._data.item1, this._data.num1, false, "-10000");
            }
            else
            {
                this.activitySevice.GetLevelAward(this._data.Key - 1, 1);
                this._data.xs2 = XSDayGetState.had;
                ResetState();
                _newItemService.AddItem(this._data.item2, this._data.num2, false, "-10000");
            }
        }

        public override int depth()
        {
            return 65;
        }

        public override void OnRemove()
        {
        }
    }
}
