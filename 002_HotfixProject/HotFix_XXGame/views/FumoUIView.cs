/*
 * Shows one piece of equipment for enchanting: its icon, name, grade, base and advanced
 * attributes, and up to two enchant slots, each with a button that opens a detail panel. init
 * takes the item from the passed completion data, which locks selection. Otherwise it leaves the
 * item empty and loads a list that gameUpdate spawns into a grid, one entry per frame. A pick
 * arrives through the SELECT_PROPS event but is applied only when the send button is pressed.
 * updateUI drives GetAttr and ShowFumoKong, which calls SetKongShuXing per slot, and that calls
 * GetFumoCount to decide whether the slot's button stays usable. The view registers with the
 * casting service from OnRegister until OnRemove, and its fumoCompleteHandler callback simply
 * redraws.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.models;
using HotFix_XXGame.services;
using System.Collections.Generic;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.views
{
    public class FumoUIView : MVCSView, ICasting_FuMoBackHandlerToUI
    {
        public static string NAME = "FumoUIView";
        CastingModel castingModel;
        CastingService castingService;
        GameModel gameModel;
        CompleteToCastView completeData;

        /// <summary>
        /// Null means the empty placeholder is shown; updateUI, onStartFumo and the slot methods
        /// all read this field as the current item.
        /// </summary>
        ItemVO itemVo;  //三个传入方式：1.按钮，2.完成炼制传入物品，3.附魔界面里的道具列表进行可点击选择
        List<ItemVO> itemListData;
        Transform parent;
        int curIndex;
        /// <summary>
        /// Pending pick from the prop list; it becomes itemVo only when sendItemToFumo runs, so
        /// closing the panel discards nothing but also applies nothing.
        /// </summary>
        ItemVO sendItemVO;
        private NewItemService _newItemService;
        /// <summary>
        /// False when the view was opened with completion data; this stops gameUpdate from spawning
        /// list entries and keeps itemListData empty.
        /// </summary>
        bool canSelectOtherProp = true;

        
        public override void addComponent(GameObject view)
        {
            view.AddComponent<FumoUIView>();
        }
        /// <summary>
        /// Resets all per-open state before reading models, because the same component may be
        /// initialised again for a new opening.
        /// </summary>
        public override void init()
        {
            itemListData = new List<ItemVO>();
            canSelectOtherProp = true;
            curIndex = 0;
            castingModel = getModel(CastingModel.NAME) as CastingModel;
            castingService = getService(CastingService.NAME) as CastingService;
            gameModel = getModel(GameModel.NAME) as GameModel;

            // The selection panel is hidden by alpha rather than by deactivation, and the same
            // alpha toggle is used to open and close it elsewhere.
            this.objDic["obj_xuanzeZhuangbei"].GetComponent<UIPanel>().alpha = 0;
            this.objDic["obj_biaoti_spine"].SetActive(false);

            parent = this.objDic["obj_Grid_Recipe"].transform;

            // Null whenever the view data is not a CompleteToCastView, which selects the
            // free-selection mode.
            completeData = this.data as CompleteToCastView;

            this._newItemService = (NewItemService)this.getService(NewItemService.NAME);

            //为已炼制并且新的道具被点击
            itemVo = null;
            if (completeData != null)
            {
                canSelectOtherProp = false;
                itemVo = completeData.itemVO;
            }

            // Runs before the list is loaded because the display depends only on itemVo, not on
            // the list.
            updateUI();

            //附魔新界面下，该界面的道具列表才为可点击状态
            if (canSelectOtherProp)
            {
                // In locked mode this is skipped, so the list stays empty and onOpenItemList
                // answers with a toast instead of opening the panel.
                itemListData = this._newItemService.GetItemByType(200, -1, "-10000");
            }
        }
        /// <summary>
        /// castingService needs to have been set by init before this runs, since registerFuMo is
        /// called on it.
        /// </summary>
        public override void OnRegister()
        {
            castingService.registerFuMo(this);

            UIEventListener.Get(this.objDic["obj_btn_nullItem"]).onClick = this.onOpenItemList;
            UIEventListener.Get(this.objDic["obj_changeIten_btn"]).onClick = this.onOpenItemList;
            UIEventListener.Get(this.objDic["obj_send_item"]).onClick = this.sendItemToFumo;
            UIEventListener.Get(this.objDic["obj_zsy_bl_maskBg"]).onClick = this.closeItemPanel;

            UIEventListener.Get(this.objDic["obj_btn_1"]).onClick = this.onStartFumo;
            UIEventListener.Get(this.objDic["obj_btn_2"]).onClick = this.onStartFumo;

            base.addEventListener(GlobalEvent.SELECT_PROPS, this.selectEndHandler);
        }
        public override void OnRemove()
        {
            // Unregisters from the same service used in OnRegister so the service stops calling
            // back into a removed view.
            castingService.logoutFuMo( this);

            base.removeEventListener(GlobalEvent.SELECT_PROPS, this.selectEndHandler);
        }


        //--------------------接口开始-------------------
        public void startFuMo(int id, int kongIndex)
        {
        }
        /// <summary>
        /// Redraws from the current itemVo, so updated counts and attributes on that object show
        /// up, and a slot at its limit switches to the full state.
        /// </summary>
        public void fumoCompleteHandler(int itemId, int kongIndex)
        {
            updateUI();
        }
        //--------------------接口结束-------------------

        public override int  depth()
        {
            return 5;
        }

        void onOpenItemList(GameObject go)
        {
            // Empty either in locked mode or when the lookup returned nothing; in both cases the
            // player is told to craft equipment first.
            if (itemListData.Count == 0)
            {
                base.dispatchEvent( GlobalEvent.SHOW_TOAST_MSG, "请先炼制装备");
                return;
            }

            this.objDic["obj_xuanzeZhuangbei"].GetComponent<UIPanel>().alpha = 1;
            this.objDic["obj_biaoti_spine"].SetActive(true);
        }

        void selectEndHandler(GEvent gEvent)
        {
            // The as cast yields null for any other payload, and sendItemToFumo then ignores the
            // press.
            sendItemVO = gEvent.data as ItemVO;
        }

        /// <summary>
        /// Applies the pending pick, hides the panel and redraws; with no pick the press does
        /// nothing and the panel stays open.
        /// </summary>
        void sendItemToFumo(GameObject go)
        {
            if (sendItemVO != null)
            {
                itemVo = sendItemVO;

                this.objDic["obj_xuanzeZhuangbei"].GetComponent<UIPanel>().alpha = 0;
                this.objDic["obj_biaoti_spine"].SetActive(false);

                updateUI();
            }
        }
        void closeItemPanel(GameObject go)
        {
            this.objDic["obj_xuanzeZhuangbei"].GetComponent<UIPanel>().alpha = 0;
            this.objDic["obj_biaoti_spine"].SetActive(false);
        }

        void onStartFumo(GameObject btn)
        {
            // The last character of the clicked button's name picks the slot, 1 or 2; a non-digit
            // makes Convert.ToInt32 throw a FormatException.
            int kongId = System.Convert.ToInt32( btn.name.Substring(btn.name.Length-1,1));

            FuMoInfoData obj = new FuMoInfoData();
            // Slot 1 maps to Kong, KongFumoCount and addFightDataArr[0]; slot 2 maps to TsKong,
            // TsKongFumoCount and addFightDataArr[1]. kongId is then overwritten with the item's
            // own slot id.
            if (kongId ==1)
            {
                kongId = itemVo.Kong;
                obj.FumoCount = itemVo.KongFumoCount;
                obj.FightDataVo = itemVo.addFightDataArr[0];
            }
            else if (kongId == 2)
            {
                kongId = itemVo.TsKong;
                obj.FumoCount = itemVo.TsKongFumoCount;
                obj.FightDataVo = itemVo.addFightDataArr[1];
            }
            else
            {
                // On any other digit, kongId keeps the parsed value, FumoCount stays at its
                // default and FightDataVo is filled in below.
                DebugTest.Error($"!!!!!!!!!!!!出错了，按钮最后一位{kongId}");
            }

            obj.ItemVo = itemVo;
            obj.KongId = kongId;

            //前三孔30次，后两孔20次
            int maxFumoCount = 30;
            // The limit depends on the slot id, not on the button: TsKong = 5 gives 20, Kong = 2
            // gives 30. This matches the limits used in GetFumoCount.
            if (obj.KongId > 3)
                maxFumoCount = 20;

            // An empty slot may have no attribute data yet, so the panel always receives an
            // object.
            if (obj.FightDataVo == null)
                obj.FightDataVo = new FightDataVO();

            obj.MAXFumoCount = maxFumoCount;

            // The panel is created under this view's canvas with the filled FuMoInfoData as its
            // data and is not pooled.
            base.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/cast/FuMoInfoUI", this.uiCanvas.transform, FuMoInfoUI.NAME, obj, isPool: false, skeletonA: 1));
        }

        /// <summary>
        /// Spawns at most one list entry per frame; curIndex walks the list once and never resets
        /// until init runs again.
        /// </summary>
        protected override void gameUpdate()
        {
            if (canSelectOtherProp == false)
                return;

            if (curIndex < itemListData.Count && itemListData.Count > 0)
            {
                // Entries are spawned only when they have a normal slot, or a special slot
                // together with a grade above 1; curIndex still advances past skipped entries.
                if (itemListData[curIndex].Kong!=-1 || (itemListData[curIndex].TsKong != -1 && itemListData[curIndex].lv > 1))
                    base.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/cast/SelectPropsItem", this.parent, SelectPropsItem.NAME, itemListData[curIndex]));
                curIndex++;

                // Reposition runs on every step, skipped or not, so the grid lays out each new
                // child as it arrives.
                parent.GetComponent<UIGrid>().Reposition();
            }
            
        }


        /// <summary>
        /// Returns 1 while the slot can still be enchanted, 0 when it is at its limit (after
        /// showing a toast), and -1 when no count was found.
        /// </summary>
        int GetFumoCount(ItemVO itemVO, int kongIndex)
        {
            int kongVal = 0;
            //判断检测附魔次数是否上线
            if (kongIndex == 1)
            {
                kongVal = itemVO.Kong;
            }
            else
            {
                kongVal = itemVO.TsKong;
            }

            int itemCount =  -1;//已使用次数
            int itemMaxCount = 30;//总次数
            if (kongVal > 3)//后两孔
                itemMaxCount = 20;

            // When Kong and TsKong hold the same id, both checks match and the special slot's
            // count wins.
            if (kongVal == itemVO.Kong)
            {
                itemCount = itemVO.KongFumoCount;
            }
            if (kongVal == itemVO.TsKong)
            {
                itemCount = itemVO.TsKongFumoCount;
            }
            if (itemCount == -1)
            {
                DebugTest.Error("fumoui附魔孔传递的id不对");
                return -1;
            }

            DebugTest.Error($"已附魔次数：{itemCount}，最高次数：{itemMaxCount}");
            // Example: Kong = 4 with KongFumoCount = 20 gives a limit of 20, so 20 >= 20 returns
            // 0. Slot id 2 with a count of 12 against 30 returns 1.
            if (itemCount >= itemMaxCount)
            {
                base.dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "附魔达到上限");
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Switches between the empty placeholder and the item display; the item branch rebuilds
        /// every label, so calling it again after data changes is enough to refresh.
        /// </summary>
        void updateUI()
        {
            if (itemVo == null)
            {
                this.objDic["obj_nullItem"].SetActive(true);
                this.objDic["obj_btnSpine_fumo"].SetActive(true);

                
                this.objDic["obj_nullTip"].SetActive(true);
                this.objDic["obj_btn_nullItem"].SetActive(true);
                this.objDic["obj_item"].SetActive(false);
            }
            else
            {
                this.objDic["obj_nullTip"].SetActive(false);
                this.objDic["obj_btnSpine_fumo"].SetActive(false);

                this.objDic["obj_nullItem"].SetActive(false);
                this.objDic["obj_btn_nullItem"].SetActive(false);
                this.objDic["obj_item"].SetActive(true);

                //道具图标
                ChangeAtlasAndSprite.ChangeItemVOIcon(this.objDic["obj_zhuangbei_icon"], itemVo);
                this.objDic["obj_zhuangbei_name"].GetComponent<UILabel>().text = itemVo.name;

                //道具品阶
                this.objDic["obj_item_lv"].GetComponent<UISprite>().spriteName = string.Format("biao_{0}",itemVo.lv);

                //道具属性
                GetAttr();

                //显示附魔孔位
                ShowFumoKong();
            }
        }




        /// <summary>
        /// 显示装备属性
        /// </summary>
        void GetAttr()
        {
            // Row counters for the base (jichu) and advanced (gaoji) groups, both starting at 1
            // because the label keys are numbered from 1.
            int index1 = 1, index2 = 1;
            //base类型属性
            foreach (var item in this.itemVo.fightData.getAttrDic())
            {
                if (item.Value != null)
                {
                    // Only non-null int values are shown, and zero values are skipped, so an
                    // attribute the item lacks takes no row.
                    if (item.Value.GetType() == typeof(int))
                    {
                        int intItem = (int)item.Value;
                        if (intItem !=0)
                        {
                            Debug.Log($"Key = {item.Key}, Value = {item.Value}");

                            if (Utils.IsPercent(item.Key.ToString()))
                            {
                                // The cast happens before the division, so the division is
                                // floating point: 1250 becomes 12.5 and is shown as "12.5%".
                                float floatValue = (float)intItem / 100;
                                // Utils.IsLevel, given the key and the item type, decides whether
                                // the attribute goes in the advanced group; otherwise it goes in
                                // the base group.
                                if (Utils.IsLevel(item.Key.ToString(),this.itemVo.type))
                                {
                                    this.objDic[$"obj_gaoji_attrName{index2}"].GetComponent<UILabel>().text = GetAttributesNameZh.getNameZh(item.Key.ToString());
                                    this.objDic[$"obj_gaoji_attrNum{index2}"].GetComponent<UILabel>().text = floatValue + "%";
                                    index2++;
                                }
                                else
                                {
                                    this.objDic[$"obj_jichu_attrName{index1}"].GetComponent<UILabel>().text = GetAttributesNameZh.getNameZh(item.Key.ToString());
                                    this.objDic[$"obj_jichu_attrNum{index1}"].GetComponent<UILabel>().text = floatValue + "%";
                                    index1++;
                                }
                            }
                            else
                            {
                                if (Utils.IsLevel(item.Key.ToString(), this.itemVo.type))
                                {
                                    this.objDic[$"obj_gaoji_attrName{index2}"].GetComponent<UILabel>().text = GetAttributesNameZh.getNameZh(item.Key.ToString());
                                    this.objDic[$"obj_gaoji_attrNum{index2}"].GetComponent<UILabel>().text = intItem.ToString();
                                    index2++;
                                }
                                else
                                {
                                    this.objDic[$"obj_jichu_attrName{index1}"].GetComponent<UILabel>().text = GetAttributesNameZh.getNameZh(item.Key.ToString());
                                    this.objDic[$"obj_jichu_attrNum{index1}"].GetComponent<UILabel>().text = intItem.ToString();
                                    index1++;
                                }
                            }
                        }
                    }
                }
            }

            //补齐高级属性与基础属性格子
            if (index1 >= 1 && index1 < 3)
            {
                // Clears the rows from the next free index through row 2, so a previous item's
                // text does not remain. For example, one base attribute leaves index1 at 2, and
                // row 2 is blanked.
                for (int i = index1; i < 3; i++)
                {
                    this.objDic[$"obj_jichu_attrName{i}"].GetComponent<UILabel>().text = "";
                    this.objDic[$"obj_jichu_attrNum{i}"].GetComponent<UILabel>().text= "";
                }
            }
            if (index2 >= 1 && index2 < 3)
            {
                for (int i = index2; i < 3; i++)
                {
                    this.objDic[$"obj_gaoji_attrName{i}"].GetComponent<UILabel>().text = "";
                    this.objDic[$"obj_gaoji_attrNum{i}"].GetComponent<UILabel>().text = "";
                }
            }
        }



        /// <summary>
        /// 显示附魔孔情况
        /// </summary>
        void ShowFumoKong()
        {
            //初始化默认为隐藏
            this.objDic["obj_kong_1"].SetActive(false);
            // Both slots are hidden first so a previously shown item's slots do not linger; -1 in
            // Kong or TsKong means the item has no such slot.
            this.objDic["obj_kong_2"].SetActive(false);
            if (itemVo.Kong == -1 && itemVo.TsKong == -1)
                return;

            if (itemVo.Kong != -1)
            {
                Debug.Log($"--------附魔特殊孔id：{(GlobalFMKey)itemVo.Kong}");
                this.objDic[$"obj_kong_{1}"].SetActive(true);

                // The slot index passed here (1 or 2) selects the labels and button named with
                // that digit, and the matching entry of addFightDataArr.
                SetKongShuXing(itemVo.addFightDataArr[0], 1);
            }
            if (itemVo.TsKong!=-1)
            {
                Debug.Log($"--------附魔特殊孔id：{(GlobalFMKey)itemVo.TsKong}");
                this.objDic[$"obj_kong_{2}"].SetActive(true);

                SetKongShuXing(itemVo.addFightDataArr[1], 2);
            }
        }


        void SetKongShuXing(FightDataVO fightDataVo, int kongIndex)
        {
            // A missing data object is treated as having no attributes, which leads to the
            // fallback name and a value of "0".
            if(fightDataVo==null)
                fightDataVo = new FightDataVO();

            string kongNameStr = "";
            string kongValStr = "";
            foreach (var item in fightDataVo.getAttrDic())
            {
                if (item.Value.GetType() == typeof(int))
                {
                    int intItem = (int)item.Value;
                    if (intItem != 0)
                    {
                        Debug.Log($"Key = {item.Key}, Value = {item.Value}");

                        // Names and values of all non-zero int attributes are joined with no
                        // separator.
                        kongNameStr = kongNameStr + GetAttributesNameZh.getNameZh(item.Key.ToString());
                        if (Utils.IsPercent(item.Key.ToString()))
                        {
                            // Percent values always get a leading "+": 250 becomes "+2.5%", and
                            // -250 becomes "+-2.5%".
                            kongValStr =kongValStr+ "+" + (float)intItem / 100 + "%";

                        }
                        else
                        {
                            // Flat values get "+" only when they are not negative: 5 becomes "+5",
                            // and -3 stays "-3".
                            kongValStr = kongValStr + (intItem >= 0 ? "+" + intItem : intItem.ToString());

                        }
                    }
                }
            }
            // With nothing to show, the name is taken from the slot's GlobalFMKey id; an id not
            // listed in the switch leaves the name empty.
            if (kongNameStr == "")
            {
                int kongVal = 0;
                if (kongIndex == 1)
                {
                    kongVal = itemVo.Kong;
                }
                else
                {
                    kongVal = itemVo.TsKong;
                }

                switch ((GlobalFMKey)kongVal)
                {
                    case GlobalFMKey.XX:
                        kongNameStr = "吸血";
                        break;
                    case GlobalFMKey.HF:
                        kongNameStr = "回复";
                        break;
                    case GlobalFMKey.JS:
                        kongNameStr = "溅射";
                        break;
                    case GlobalFMKey.LJ:
                        kongNameStr = "连击";
                        break;
                    case GlobalFMKey.FJ:
                        kongNameStr = "反击";
                        break;
                    case GlobalFMKey.FS:
                        kongNameStr = "反伤";
                        break;
                    case GlobalFMKey.DZ:
                        kongNameStr = "斗转";
                        break;
                    case GlobalFMKey.XT:
                        kongNameStr = "协同攻击";
                        break;
                    default:
                        break;
                }

                kongValStr = "0";
            }
            this.objDic[$"obj_kong{kongIndex}_num"].GetComponent<UILabel>().text = kongValStr;
            this.objDic[$"obj_kong{kongIndex}_name"].GetComponent<UILabel>().text = kongNameStr;

            Color color = Color.white;


            // Only a result of 1 keeps the button visible and colours the value green; 0 or -1
            // hides the button, colours it orange and appends the full-level suffix.
            if (GetFumoCount(itemVo, kongIndex) == 1)
            {
                //未满级
                this.objDic[$"obj_btn_{kongIndex}"].SetActive(true);
                ColorUtility.TryParseHtmlString("#22ec6e", out color);
            }
            else
            {
                this.objDic[$"obj_btn_{kongIndex}"].SetActive(false);
                ColorUtility.TryParseHtmlString("#ffaf30", out color);
                this.objDic[$"obj_kong{kongIndex}_num"].GetComponent<UILabel>().text += "(满级)";
            }

            this.objDic[$"obj_kong{kongIndex}_num"].GetComponent<UILabel>().color =color;
            
        }
    }

    /// <summary>
    /// Plain data holder with public fields only; it has no behaviour of its own.
    /// </summary>
    public class ProductionLineShowData
    {
        //道具id
        public int id;

        //是否显示锤子
        public bool isShow;

        //造物线类型每个造物线类型都不一样
        public LineBuild lineType;

        //选中孩子
        public int childIndex;
    }

    /// <summary>
    /// Plain data holder that pairs an id and a clicked GameObject with a red-dot type; it has no
    /// behaviour of its own.
    /// </summary>
    public class Fundchld
    {
        //id用来判断属性是加成还是其它效果
        public int id;

        //fund点击对象
        public GameObject go;

        //根据不同的endlinebuild去设置不同的红点类型
        public RedObjtype redObjtype;
    }

}
