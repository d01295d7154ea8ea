/*
 * Shows a detail popup for one inventory item. It reads a BackpackDetaicLComeType from the view
 * data and fills in the icon, name colour, grade sprite, kind label, enchant slots and attribute
 * text. It keeps or removes the action buttons depending on where the item was opened from
 * (Backpack, JieZiDai or BattleRes) and on the item's type and lv. A button either opens another
 * view through a CREAT_GAME_OBJ event, or changes the item through SetOutService or GameModel and
 * then closes the popup. Global backpack events close the popup or refresh its owned-count label,
 * and the view unsubscribes from them in OnRemove.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;
using ItemVO = HotFix_XXGame.models.vo.ItemVO;

namespace HotFix_XXGame.views.setout
{
    /// <summary>
    /// Payload handed to this view as its data, and built again by ZhuangBeiOrEatYaoHandler for the
    /// pick view it opens. backpackItemType picks which branch of updateUI runs, and itemVO is the
    /// item being shown.
    /// </summary>
    public class BackpackDetaicLComeType
    {
        /// <summary>
        /// Set to 2 when the payload is forwarded to WuPinDiZiPickUI; this view only writes the
        /// field and never reads it.
        /// </summary>
        public int type;
        public BackpackItemType backpackItemType;
        public ItemVO itemVO;
    }

    /// <summary>
    /// Detail popup view. init must see data already set to a BackpackDetaicLComeType, and every
    /// handler works on the single ItemVO cached there.
    /// </summary>
    public class BackpackDetaicIUI : MVCSView
    {
        /// <summary>
        /// Registration name passed by other views when they ask for this view to be created.
        /// </summary>
        public static String NAME = "BackpackDetaicIUI";

        /// <summary>
        /// The item on display, taken by reference from comeType.itemVO, so changes made to that
        /// same object (such as num) show up when UpdateUIHandler reads it.
        /// </summary>
        private ItemVO m_itemVO;
        /// <summary>
        /// The incoming payload, kept because updateUI branches on its backpackItemType and the
        /// equip handler reuses that value.
        /// </summary>
        private BackpackDetaicLComeType comeType;
        private ConfigModel configModel;
        private GameModel m_gameModel;
        private SetOutService _setOutService;

        public override void addComponent(GameObject view)
        {
            // Attaches this view type as a component on the GameObject the framework creates for
            // it.
            view.AddComponent<BackpackDetaicIUI>();
        }

        public override void init()
        {
            // The cast uses as, so any other data type leaves comeType null and the next line
            // throws; callers must pass a BackpackDetaicLComeType.
            comeType = data as BackpackDetaicLComeType;
            m_itemVO = comeType.itemVO;
            // The model and service lookups must come before updateUI, which calls m_gameModel
            // (GetShuxingText, getItemVOByItemId) while it builds the page.
            configModel = this.getModel(ConfigModel.NAME) as ConfigModel;
            m_gameModel = this.getModel(GameModel.NAME) as GameModel;
            _setOutService = this.getService(SetOutService.NAME) as SetOutService;
            updateUI();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = closeHandler;
            UIEventListener.Get(objDic["obj_roleCorrect"]).onClick = OnCorrectClick;
            UIEventListener.Get(objDic["obj_zsy_bl_xinxiBg"]).onClick = CloseCorrect;
            // The action buttons are wired only when their entries are non-null, because updateUI
            // removes different buttons for different origins and item levels.
            if (objDic["obj_btn_zhuangbei"] != null)
            {
                UIEventListener.Get(objDic["obj_btn_zhuangbei"]).onClick = ZhuangBeiOrEatYaoHandler;
            }

            if (objDic["obj_btn_sell"] != null)
            {
                UIEventListener.Get(objDic["obj_btn_sell"]).onClick = sellHandler;
            }

            if (objDic["obj_btn_diuqi"] != null)
            {
                UIEventListener.Get(objDic["obj_btn_diuqi"]).onClick = diuqiHandler;
            }

            if (objDic["obj_btn_fenjie"] != null)
            {
                UIEventListener.Get(objDic["obj_btn_fenjie"]).onClick = fenjieHandler;
            }

            // These three subscriptions are matched one for one by removeEventListener calls in
            // OnRemove.
            addEventListener(GlobalEvent.BACKPACK_UPDATE_MESSAGE, afterCloseHandler);
            addEventListener(GlobalEvent.BACKPACK_CHANGE_UPDATE_SCROLLVIEW, UpdateUIHandler);
            addEventListener(GlobalEvent.SELL_MAXADD_CLOSE_DETAIL, afterSellHandler);
        }

        private void OnCorrectClick(GameObject go)
        {
            // Opens the obj_Correct panel. Clicking obj_zsy_bl_xinxiBg hides it again through
            // CloseCorrect.
            objDic["obj_Correct"].SetActive(true);
        }

        private void CloseCorrect(GameObject go)
        {
            objDic["obj_Correct"].SetActive(false);
        }

        public override void OnRemove()
        {
            // Removes exactly the three global listeners added in OnRegister, so a destroyed popup
            // no longer receives backpack events.
            removeEventListener(GlobalEvent.BACKPACK_UPDATE_MESSAGE, afterCloseHandler);
            removeEventListener(GlobalEvent.BACKPACK_CHANGE_UPDATE_SCROLLVIEW, UpdateUIHandler);
            removeEventListener(GlobalEvent.SELL_MAXADD_CLOSE_DETAIL, afterSellHandler);
        }

        public override int depth()
        {
            // Reports the fixed depth 24 to the MVCS framework.
            return 24;
        }
        private void afterCloseHandler(GEvent gEvent)
        {
            // Any backpack update message closes the popup outright rather than refreshing it.
            GameObject.Destroy(gameObject);
        }

        /// <summary>
        /// 出售后更新详情
        /// </summary>
        /// <param name="obj"></param>
        private void UpdateUIHandler(GEvent obj)
        {
            // Re-reads the shared item after a change. For example, num 3 with maxAdd 99 shows
            // "拥有:3", num 1 with maxAdd 1 clears the label, and num 0 closes the popup.
            if (m_itemVO.num > 0)
            {
                if (m_itemVO.maxAdd > 1)
                {
                    objDic["obj_icon_num"].GetComponent<UILabel>().text = ("拥有:") + m_itemVO.num;
                }
                else
                {
                    objDic["obj_icon_num"].GetComponent<UILabel>().text = "";
                }
            }
            else
            {
                //关闭详情
                GameObject.Destroy(gameObject);
            }
        }

        private void afterSellHandler(GEvent obj)
        {
            // Sent after a sale from SellItemUI finishes, so the detail popup closes along with
            // it.
            GameObject.Destroy(gameObject);
        }

        private void closeHandler(GameObject btn)
        {
            // Tapping the background mask closes the popup.
            GameObject.Destroy(gameObject);
        }

        /// <summary>
        /// 装备或者食用 
        /// </summary>
        /// <param name="btn"></param>
        private void ZhuangBeiOrEatYaoHandler(GameObject btn)
        {
            //带上武魄弟子的界面，执行武魄装配或者妖丹食用界面
            var backpackDetaicLComeType = new BackpackDetaicLComeType();
            // Builds a fresh payload instead of reusing comeType, so setting type to 2 here leaves
            // this view's own payload unchanged. The popup stays open underneath the new view.
            backpackDetaicLComeType.itemVO = this.m_itemVO;
            backpackDetaicLComeType.backpackItemType = comeType.backpackItemType;
            backpackDetaicLComeType.type = 2;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO("ui_4/backpack/WuPinDiZiPickUI", uiCanvas.transform, WuPinDiZiPickUIView.NAME,
                    backpackDetaicLComeType));
        }

        /// <summary>
        /// 出售界面
        /// </summary>
        /// <param name="btn"></param>
        private void sellHandler(GameObject btn)
        {
            // Unlike the equip path, SellItemUI receives the bare ItemVO as its data, not a
            // BackpackDetaicLComeType.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO("ui_4/backpack/SellItemUI", uiCanvas.transform, SellItemUI.NAME, this.m_itemVO));
        }

        /// <summary>
        /// 分解按钮事件
        /// </summary>
        /// <param name="btn"></param>
        private void fenjieHandler(GameObject btn)
        {
            // Order matters here: the service call changes the item first, then the scroll-view
            // refresh is announced, and only then is the popup destroyed.
            _setOutService.fenjieItem(m_itemVO);
            dispatchEvent(GlobalEvent.BACKPACK_CHANGE_UPDATE_SCROLLVIEW);
            Debug.Log("分解");
            GameObject.Destroy(gameObject);
        }


        private void diuqiHandler(GameObject btn)
        {
            // Removes exactly one unit of the item through GameModel, whatever the stack size,
            // then asks the map bag to refresh and closes the popup.
            m_gameModel.ReduceItem(m_itemVO, 1);
            dispatchEvent(GlobalEvent.REFRESH_MAPBAG1);
            GameObject.Destroy(gameObject);
            Debug.Log("丢弃");
        }


        /// <summary>
        /// 更新界面
        /// </summary>
        private void updateUI()
        {
            // Cached before the switch so the button grid can be re-laid out once the unwanted
            // buttons are gone.
            Transform btnGrid = objDic["obj_grid_btn"].transform;
            ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_icon"], m_itemVO);
            objDic["obj_jianjieLab"].GetComponent<UILabel>().text = m_itemVO.des;
            // Name, grade and kind label are filled first, then the enchant slots, and only then
            // does the origin-specific switch adjust the panels and buttons.
            InitUIAccordIngToLv();
            ShowFumoKong();

            // Each origin keeps a different set of buttons. Backpack drops discard, JieZiDai drops
            // sell and fenjie, and BattleRes drops all four.
            switch (comeType.backpackItemType)
            {
                case BackpackItemType.Backpack:
                    // DestroyImmediate is used instead of Destroy because Unity defers Destroy
                    // until after the current frame, and the Reposition call at the end must lay
                    // out only the buttons that remain.
                    GameObject.DestroyImmediate(objDic["obj_btn_diuqi"].gameObject);
                    // Items with lv 5 or higher also lose sell and fenjie, so a lv 5 backpack item
                    // shows only the zhuangbei button.
                    if (m_itemVO.lv > 4)
                    {
                        GameObject.DestroyImmediate(objDic["obj_btn_sell"].gameObject);
                        GameObject.DestroyImmediate(objDic["obj_btn_fenjie"].gameObject);
                    }

                   // Only items shown from the backpack get the full two-label attribute
                   // breakdown. The other origins use GameModel.GetShuxingText for type 2xx items
                   // instead.
                   GetShuxingList(m_itemVO);

                    break;
                case BackpackItemType.JieZiDai:
                    GameObject.DestroyImmediate(objDic["obj_btn_fenjie"].gameObject);
                    GameObject.DestroyImmediate(objDic["obj_btn_sell"].gameObject);

                    // Type 300 hides the equipment panel, switches the action button sprite to
                    // fuyong, and puts the description on both the obj_danyaoFabao_des and
                    // obj_xioaguo labels.
                    if (m_itemVO.type == 300)
                    {
                        objDic["obj_zhuangbei"].SetActive(false);
                        objDic["obj_btn_zhuangbeiSp"].GetComponent<UISprite>().spriteName = "fuyong";
                        objDic["obj_danyaoFabao_des"].GetComponent<UILabel>().text = m_itemVO.des;
                        objDic["obj_xioaguo"].GetComponent<UILabel>().text = m_itemVO.des;
                    }
                    else if (m_itemVO.type == 400)
                    {
                        // For type 400 the action button's sprite object is removed entirely, and
                        // both the equipment and obj_danyaoFabao panels are hidden.
                        GameObject.DestroyImmediate(objDic["obj_btn_zhuangbeiSp"].gameObject);
                        objDic["obj_danyaoFabao"].SetActive(false);
                        objDic["obj_zhuangbei"].SetActive(false);
                        objDic["obj_danyaoFabao_des"].GetComponent<UILabel>().text = m_itemVO.des;
                        objDic["obj_xioaguo"].GetComponent<UILabel>().text = m_itemVO.des;
                    }
                    else if (m_itemVO.type / 100 == 2)
                    {
                        objDic["obj_btn_zhuangbeiSp"].GetComponent<UISprite>().spriteName = "zhuangbei";
                        objDic["obj_jianjieLab"].GetComponent<UILabel>().text = m_itemVO.des;
                        objDic["obj_danyaoFabao"].SetActive(false);
                        objDic["obj_shuxing_lab"].GetComponent<UILabel>().text = m_gameModel.GetShuxingText(m_itemVO);
                    }

                    break;
                case BackpackItemType.BattleRes:
                    // BattleRes only changes the panels and the tip sprite per type; whatever the
                    // type, the buttons below are then removed.
                    if (m_itemVO.type == 300)
                    {
                        //妖丹
                        objDic["obj_zhuangbei"].SetActive(false);
                        objDic["obj_danyaofabao_tip"].GetComponent<UISprite>().spriteName = "fygx";
                        objDic["obj_danyaoFabao_des"].GetComponent<UILabel>().text = m_itemVO.des;
                        objDic["obj_xioaguo"].GetComponent<UILabel>().text = m_itemVO.des;
                    }
                    else if (m_itemVO.type / 100 == 2)
                    {
                        //武器
                        objDic["obj_jianjieLab"].GetComponent<UILabel>().text = m_itemVO.des;
                        objDic["obj_danyaoFabao"].SetActive(false);
                        objDic["obj_shuxing_lab"].GetComponent<UILabel>().text = m_gameModel.GetShuxingText(m_itemVO);
                    }
                    else if (m_itemVO.type == 500)
                    {
                        //特殊效果
                        objDic["obj_zhuangbei"].SetActive(false);
                        objDic["obj_danyaoFabao_des"].GetComponent<UILabel>().text = m_itemVO.des;
                        objDic["obj_xioaguo"].GetComponent<UILabel>().text = m_itemVO.des;
                        objDic["obj_danyaofabao_tip"].GetComponent<UISprite>().spriteName = "tsxg";
                    }
                    else if (m_itemVO.type == 400)
                    {
                        //法宝 
                        objDic["obj_zhuangbei"].SetActive(false);
                        objDic["obj_danyaoFabao_des"].GetComponent<UILabel>().text = m_itemVO.des;
                        objDic["obj_xioaguo"].GetComponent<UILabel>().text = m_itemVO.des;
                    }

                    // Runs after the type-specific setup for every BattleRes item, so items opened
                    // from there offer no actions at all.
                    GameObject.DestroyImmediate(objDic["obj_btn_zhuangbei"].gameObject);
                    GameObject.DestroyImmediate(objDic["obj_btn_sell"].gameObject);
                    GameObject.DestroyImmediate(objDic["obj_btn_fenjie"].gameObject);
                    GameObject.DestroyImmediate(objDic["obj_btn_diuqi"].gameObject);
                    break;
            }

            // Re-lays out the button grid so the remaining buttons close the gaps left by the
            // removed ones.
            btnGrid.GetComponent<UIGrid>().Reposition();
        }
        private void InitUIAccordIngToLv()
        {
            UILabel m_kindLabel = objDic["obj_type"].GetComponent<UILabel>();

            // Only six kind codes get a label. Any other type leaves obj_type with whatever text
            // it already had.
            switch (m_itemVO.type)
            {
                case 201:
                    m_kindLabel.text = "[剑]";
                    break;
                case 202:
                    m_kindLabel.text = "[刀]";
                    break;
                case 204:
                    m_kindLabel.text = "[扇]";
                    break;
                case 231:
                    m_kindLabel.text = "[衣服]";
                    break;
                case 241:
                    m_kindLabel.text = "[鞋靴]";
                    break;
                case 261:
                    m_kindLabel.text = "[配饰]";
                    break;
            }

            UILabel m_nameLabel = objDic["obj_name"].GetComponent<UILabel>();
            String pinjiedaixing = "";
            // Levels 1 to 5 each pick a grade sprite prefix and wrap the name in an NGUI colour
            // tag closed by [-]. Any other lv leaves the sprite name empty and does not set the
            // name label.
            switch (m_itemVO.lv)
            {
                case 1:
                    pinjiedaixing = "fan-";
                    m_nameLabel.text = "[ffebc6]" + m_itemVO.name + "[-]";
                    break;
                case 2:
                    pinjiedaixing = "huang-";
                    m_nameLabel.text = "[aaeed7]" + m_itemVO.name + "[-]";
                    break;
                case 3:
                    pinjiedaixing = "xuan-";
                    m_nameLabel.text = "[72a5bc]" + m_itemVO.name + "[-]";
                    break;
                case 4:
                    pinjiedaixing = "di-";
                    m_nameLabel.text = "[b47394]" + m_itemVO.name + "[-]";
                    break;
                case 5:
                    pinjiedaixing = "tian-";
                    m_nameLabel.text = "[efc281]" + m_itemVO.name + "[-]";
                    break;
            }

            objDic["obj_pinjie"].GetComponent<UISprite>().spriteName = pinjiedaixing;
            // Moves the kind label right by the name label's width, added to its current x. A
            // width of 120 with x at 10 gives 130, and a second call would shift it again.
            objDic["obj_type"].transform.localPosition =
                new Vector3(m_nameLabel.localSize.x + objDic["obj_type"].transform.localPosition.x,
                    objDic["obj_type"].transform.localPosition.y,
                    objDic["obj_type"].transform.localPosition.z);
        }

        #region 显示孔位

        /// <summary>
        /// Fills the three enchant slot widgets from the item's kong (common) and tsKong (special)
        /// counts. The common slots come first and take slots 1 upward; the special ones all use
        /// slot 3.
        /// </summary>
        private void ShowFumoKong()
        {
            //关闭
            objDic["obj_kong_1"].SetActive(false);
            // All slots start hidden, so an item with no slots shows none and a later loop only
            // turns on the ones it uses.
            objDic["obj_kong_2"].SetActive(false);
            objDic["obj_kong_3"].SetActive(false);

            if (m_itemVO.kong == 0 && m_itemVO.tsKong == 0)
            {
                return;
            }

            UnityEngine.Debug.Log("--------附魔普通孔数量：" + m_itemVO.kong);
            UnityEngine.Debug.Log("--------附魔特殊孔数量：" + m_itemVO.tsKong);

            // A single index runs through both loops, so the special slots read the array entries
            // that follow the common ones. With kong 2 and tsKong 1, entries 0 and 1 fill slots 1
            // and 2, and entry 2 fills slot 3.
            int addItemIndex = 0;


            //旧版通用孔
            for (int i = 0; i < m_itemVO.kong; i++)
            {
                objDic[String.Format("obj_kong_{0}", i + 1)].SetActive(true);
                // addFightDataArr and addFumoPropIdArr are read at the same index and must hold at
                // least kong + tsKong entries. A null entry means the slot is empty.
                if (m_itemVO.addFightDataArr[addItemIndex] == null)
                {
                    objDic[String.Format("obj_kong_icon{0}", i + 1)].SetActive(false);
                    //隐藏遮罩
                    objDic[String.Format("obj_gai_{0}", i + 1)].SetActive(false);
                    // An empty slot shows the plain frame with its icon and cover hidden. A filled
                    // slot uses the frame ending in -- plus the enchant item's icon and its
                    // attribute text.
                    objDic[String.Format("obj_kong_{0}", i + 1)].GetComponent<UISprite>().spriteName = "dakong-1";
                }
                else
                {
                    objDic[String.Format("obj_kong_{0}", i + 1)].GetComponent<UISprite>().spriteName = "dakong-1--";
                    objDic[String.Format("obj_kong_icon{0}", i + 1)].SetActive(true);
                    objDic[String.Format("obj_gai_{0}", i + 1)].SetActive(true);
                    ChangeAtlasAndSprite.ChangeItemVOIcon(objDic[String.Format("obj_kong_icon{0}", i + 1)],
                        m_gameModel.getItemVOByItemId(m_itemVO.addFumoPropIdArr[addItemIndex]));
                    SetKongShuXing(m_itemVO.addFightDataArr[addItemIndex], i + 1);
                }

                addItemIndex++;
            }

            //新版特殊孔
            for (int i = 0; i < m_itemVO.tsKong; i++)
            {
                // Every special-slot pass writes to slot 3, so when tsKong is more than 1 each
                // pass overwrites the one before it.
                objDic[String.Format("obj_kong_{0}", 3)].SetActive(true);
                if (m_itemVO.addFightDataArr[addItemIndex] == null)
                {
                    objDic[String.Format("obj_kong_icon{0}", 3)].SetActive(false);
                    //隐藏遮罩
                    objDic[String.Format("obj_gai_{0}", 3)].SetActive(false);
                    objDic[String.Format("obj_kong_{0}", 3)].GetComponent<UISprite>().spriteName = "dakong-2";
                }
                else
                {
                    objDic[String.Format("obj_kong_{0}", 3)].GetComponent<UISprite>().spriteName = "dakong-2--";
                    objDic[String.Format("obj_kong_icon{0}", 3)].SetActive(true);
                    objDic[String.Format("obj_gai_{0}", 3)].SetActive(true);
                    ChangeAtlasAndSprite.ChangeItemVOIcon(objDic[String.Format("obj_kong_icon{0}", 3)],
                        m_gameModel.getItemVOByItemId(m_itemVO.addFumoPropIdArr[addItemIndex]));
                    SetKongShuXing(m_itemVO.addFightDataArr[addItemIndex], 3);
                }

                addItemIndex++;
            }
        }

        #endregion

        /// <summary>
        /// 设置孔属性
        /// </summary>
        /// <param name="fightDataVo"></param>
        /// <param name="kongIndex"></param>
        private void SetKongShuXing(FightDataVO fightDataVo, int kongIndex)
        {
            String shuxingTitle = "";
            String shuxingValue = "";
            // Values come boxed from getAttrDic. Only Int32 values are used, and zero values are
            // skipped, so only non-zero integer attributes appear.
            foreach (var attr in fightDataVo.getAttrDic())
            {
                if (attr.Value.GetType() == typeof(System.Int32))
                {
                    Int32 value = (Int32) attr.Value;
                    if (value != 0)
                    {
                        UnityEngine.Debug.Log("Key = " + attr.Key + ", Value = " + attr.Value);
                        shuxingTitle += GetAttributesNameZh.getNameZh(attr.Key.ToString());
                        // Zero is already excluded, so positive values get a plus sign and
                        // negative ones keep their own minus. For example, 15 and -3 give "+15 -3
                        // ", with the names in the same order on the title label.
                        shuxingValue += value >= 0 ? "+" + value.ToString() : value.ToString();
                        shuxingTitle += " ";
                        shuxingValue += " ";
                    }
                }
            }

            // kongIndex picks the label pair, such as obj_kong3_num and obj_kong3_name for the
            // special slot.
            objDic[String.Format("obj_kong{0}_num", kongIndex)].GetComponent<UILabel>().text = shuxingValue;
            objDic[String.Format("obj_kong{0}_name", kongIndex)].GetComponent<UILabel>().text = shuxingTitle;
        }

        /// <summary>
        /// 属性显示
        /// </summary>
        /// <param name="item"></param>
        public void GetShuxingList(ItemVO item)
        {
            List<String> this_shuxing_list = new List<String>();
            String shuxingValue = "";
            String levelupValue = "";
            //遍历属性 
            foreach (var attr in item.fightData.getAttrDic())
            {
                // Only positive Int32 values are listed here, and null values are skipped
                // explicitly before GetType is called.
                if (attr.Value != null && attr.Value.GetType() == typeof(System.Int32))
                {
                    Int32 shuxingIntValue = (Int32) attr.Value;
                    if (shuxingIntValue > 0)
                    {
                        UnityEngine.Debug.Log("Key = " + attr.Key + ", Value = " + attr.Value);
                        //显示百分比属性（百分比属性很特殊）
                        if (isJiabaifenhao(attr.Key.ToString()))
                        {
                            // For a percentage key the stored value is 100 times the percent. With
                            // value 1500 and attrAdd 2, the full value is 15, the base is 7.5 and
                            // the bonus is 7.5, shown as the base followed by the green bonus.
                            float baiFenShiLiangIni = ((float) shuxingIntValue / (float) 100);
                            float NolmalValue = (float) ((float) shuxingIntValue / (float) item.attrAdd / (float) 100);
                            float upvlaue = baiFenShiLiangIni - NolmalValue;

                            //品级
                            if (isLevel(attr.Key.ToString()))
                            {
                                // Lines are joined with newlines only after the first entry, so
                                // neither label starts with a blank line.
                                if (levelupValue != "")
                                {
                                    levelupValue += "\n";
                                }

                                // A positive bonus is wrapped in the green tag and a negative one
                                // in the red tag. Each is shown after the base value.
                                if (upvlaue > 0)
                                {
                                    levelupValue += GetAttributesNameZh.getNameZh(attr.Key.ToString()) + "   "
                                                                                                       + NolmalValue +
                                                                                                       "%" +
                                                                                                       string.Format(
                                                                                                           "[22ec6e]  +{0}%[-]",
                                                                                                           upvlaue);
                                }
                                else if (upvlaue < 0)
                                {
                                    levelupValue += GetAttributesNameZh.getNameZh(attr.Key.ToString()) + "   "
                                                                                                       + NolmalValue +
                                                                                                       "%" +
                                                                                                       string.Format(
                                                                                                           "[ff5a39]  -{0}%[-]",
                                                                                                           upvlaue);
                                }
                                else
                                {
                                    // When attrAdd makes no difference (for example attrAdd 1),
                                    // only the full value is shown, with no coloured bonus.
                                    levelupValue += GetAttributesNameZh.getNameZh(attr.Key.ToString())
                                                    + "   " + baiFenShiLiangIni + "%";
                                }
                            }
                            else
                            {
                                // Keys that are not in isLevel go to shuxingValue, which becomes
                                // obj_shuxing_lab. Keys in isLevel go to levelupValue, which
                                // becomes obj_tsxg_lable.
                                if (shuxingValue != "")
                                {
                                    shuxingValue += "\n";
                                }

                                if (upvlaue > 0)
                                {
                                    shuxingValue += GetAttributesNameZh.getNameZh(attr.Key.ToString()) + "   "
                                                                                                       + NolmalValue +
                                                                                                       "%" +
                                                                                                       string.Format(
                                                                                                           "[22ec6e]  +{0}%[-]",
                                                                                                           upvlaue);
                                }
                                else if (upvlaue < 0)
                                {
                                    shuxingValue += GetAttributesNameZh.getNameZh(attr.Key.ToString()) + "   "
                                                                                                       + NolmalValue +
                                                                                                       "%" +
                                                                                                       string.Format(
                                                                                                           "[ff5a39]  -{0}%[-]",
                                                                                                           upvlaue);
                                }
                                else
                                {
                                    shuxingValue += GetAttributesNameZh.getNameZh(attr.Key.ToString())
                                                    + "   " + baiFenShiLiangIni + "%";
                                }
                            }
                        }
                        else
                        {
                            // For a plain integer key with value 30 and attrAdd 2, the base is 15
                            // and the bonus is 15, giving the name, three spaces, 15 and a green
                            // +15.
                            int values = shuxingIntValue;
                            int NolmalValue = (int) (shuxingIntValue / item.attrAdd);
                            int upvlaue = values - NolmalValue;
                            //品级
                            if (isLevel(attr.Key.ToString()))
                            {
                                if (levelupValue != "")
                                {
                                    levelupValue += "\n";
                                }

                                if (upvlaue > 0)
                                {
                                    levelupValue += GetAttributesNameZh.getNameZh(attr.Key.ToString()) + "   "
                                                                                                       + NolmalValue +
                                                                                                       string.Format(
                                                                                                           "[22ec6e]  +{0}[-]",
                                                                                                           upvlaue);
                                }
                                else if (upvlaue < 0)
                                {
                                    levelupValue += GetAttributesNameZh.getNameZh(attr.Key.ToString()) + "   "
                                                                                                       + NolmalValue +
                                                                                                       string.Format(
                                                                                                           "[ff5a39]  -{0}[-]",
                                                                                                           upvlaue);
                                }
                                else
                                {
                                    // shuxingIntValue is always positive here, so the branch that
                                    // adds the three spaces is the one that runs.
                                    levelupValue += GetAttributesNameZh.getNameZh(attr.Key.ToString()) + (shuxingIntValue >= 0
                                                        ? "   " + shuxingIntValue.ToString()
                                                        : shuxingIntValue.ToString());
                                }
                            }
                            else
                            {
                                if (shuxingValue != "")
                                {
                                    shuxingValue += "\n";
                                }

                                if (upvlaue > 0)
                                {
                                    shuxingValue += GetAttributesNameZh.getNameZh(attr.Key.ToString()) + "   " +
                                                    NolmalValue +
                                                    string.Format("[22ec6e]  +{0}[-]", upvlaue);
                                }
                                else if (upvlaue < 0)
                                {
                                    shuxingValue += GetAttributesNameZh.getNameZh(attr.Key.ToString()) + "   " +
                                                    NolmalValue +
                                                    string.Format("[ff5a39]  -{0}[-]", upvlaue);
                                }
                                else
                                {
                                    shuxingValue = shuxingValue + GetAttributesNameZh.getNameZh(attr.Key.ToString()) +
                                                   (shuxingIntValue >= 0
                                                       ? "   " + shuxingIntValue.ToString()
                                                       : shuxingIntValue.ToString());
                                }
                            }
                        }
                    }
                }
            }

            this_shuxing_list.Add(shuxingValue);
            this_shuxing_list.Add(levelupValue);

            // The two strings built above go to two separate labels: the general attributes and
            // the list filtered by isLevel.
            objDic["obj_shuxing_lab"].GetComponent<UILabel>().text = shuxingValue;
            objDic["obj_tsxg_lable"].GetComponent<UILabel>().text = levelupValue;
        }
        /// <summary>
        /// Returns true when an attribute key is stored as hundredths and shown as a percent. It
        /// uses exact, case-sensitive string matching and builds a new list on every call.
        /// </summary>
        public bool isJiabaifenhao(String str)
        {
            List<String> slist = new List<String>()
            {
                "subHurt",
                "bj",
                "rx",
                "xx",
                "hf",
                "js",
                "lj",
                "fj",
                "fs",
                "dz",
                "coo",
                "addHurt",
                "kb",
            };

            if (slist.Contains(str))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Picks the keys listed on the second label. The set overlaps isJiabaifenhao but differs:
        /// subHurt is a percentage that stays on the first label, and bjHurt goes to the second
        /// label but is shown as an integer.
        /// </summary>
        public bool isLevel(String str)
        {
            List<String> no_level_up = new List<String>()
            {
                "bj",
                "rx",
                "xx",
                "hf",
                "js",
                "lj",
                "fj",
                "fs",
                "dz",
                "coo",
                "addHurt",
                "kb",
                "bjHurt"
            };

            if (no_level_up.Contains(str))
            {
                return true;
            }

            return false;
        }
    }
}
