/*
 * Shows a detail popup for one equipment item and runs the actions offered on it. The popup's data
 * is a BackpackDetailComeType that carries the item, an optional role and the source it was opened
 * from (Backpack, JieZiDai, RoleDetail, BattleRes or See). init reads that data, fetches the
 * models and services, and calls updateUI. updateUI fills the icon, texts, grade sprites, enchant
 * slots and attribute rows, then removes the buttons that source does not offer. OnRegister binds
 * clicks and subscribes to three global events that OnRemove unsubscribes; several action handlers
 * call a service, dispatch global events and destroy the popup.
 */
using System;
using System.Collections.Generic;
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
    /// An MVCSView popup that owns the item detail widgets found through objDic. Its state is the
    /// current item plus the source data, both set in init.
    /// </summary>
    public class EquipDetailUI:MVCSView
    {
        /// <summary>
        /// The item on display. It starts as comeType.itemVO, and propChangeHandler can replace it
        /// with a newly selected item.
        /// </summary>
        private ItemVO m_itemVO;
        /// <summary>
        /// The source data. It decides which buttons survive, the panel depths and whether a role's
        /// level correction applies.
        /// </summary>
        private BackpackDetailComeType comeType;
        private ConfigModel configModel;
        private GameModel m_gameModel;
        private NewRoleService _newRoleService;
        private SetOutService _setOutService;
        private NewItemService _newItemService;
        public static string NAME = "EquipDetailUI";
        /// <summary>
        /// Attaches a fresh EquipDetailUI component to the given view object.
        /// </summary>
        public override void addComponent(GameObject view)
        {
            view.AddComponent<EquipDetailUI>();
        }
        /// <summary>
        /// data must be a BackpackDetailComeType with a non-null itemVO, because both are
        /// dereferenced at once.
        /// </summary>
        public override void init()
        {
            comeType = data as BackpackDetailComeType;
            m_itemVO = comeType.itemVO;
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            m_gameModel = getModel(GameModel.NAME) as GameModel;
            _setOutService = getService(SetOutService.NAME) as SetOutService;
            _newRoleService = getService(NewRoleService.NAME) as NewRoleService;
            _newItemService = (NewItemService) getService(NewItemService.NAME);
            // A popup opened from battle results lifts its panel to 507 and the icon mask to 510,
            // so the mask draws above the panel. The RoleDetail and See sources set their own
            // depth pairs inside updateUI instead.
            if (comeType.backpackItemType==BackpackItemType.BattleRes)
            {
                GetComponent<UIPanel>().depth = 507;
                GetComponent<UIPanel>().sortingOrder = 507;

                objDic["obj_icon_Mask"].GetComponent<UIPanel>().depth = 510;
                objDic["obj_icon_Mask"].GetComponent<UIPanel>().sortingOrder = 510;
                
            }
           
            updateUI();
        }

        /// <summary>
        /// The mask, the correction icon and the correction background are bound without a check.
        /// Action buttons are bound only when they still exist. Unity objects compare equal to null
        /// once destroyed, so buttons that updateUI has already removed are skipped.
        /// </summary>
        public override void OnRegister()
        {
            
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick=closeHandler;
            UIEventListener.Get(objDic["obj_roleCorrect"]).onClick=OnCorrectClick;
            UIEventListener.Get(objDic["obj_zsy_bl_xinxiBg"]).onClick=CloseCorrect;
            if (objDic["obj_btn_sure"] != null)
            {
                UIEventListener.Get(objDic["obj_btn_sure"]).onClick=OnSureClick;
            }

            if (objDic["obj_btn_sell"] != null)
            {
                UIEventListener.Get(objDic["obj_btn_sell"]).onClick=sellHandler;
            }

            if (objDic["obj_btn_diuqi"] != null)
            {
                UIEventListener.Get(objDic["obj_btn_diuqi"]).onClick=diuqiHandler;
            }
            if (objDic["obj_btn_fenjie"] != null)
            {
                UIEventListener.Get(objDic["obj_btn_fenjie"]).onClick=fenjieHandler;
            }
           
            if (objDic["obj_btn_get"] != null)
            {
                UIEventListener.Get(objDic["obj_btn_get"]).onClick = onGetClick;
            }
            
           
            // A backpack change may close the popup once the item runs out. A sell-complete event
            // closes it. The end of an equipment selection swaps in the chosen item.
            addEventListener(GlobalEvent.BACKPACK_CHANGE_UPDATE_SCROLLVIEW,UpdateUIHandler);
            addEventListener(GlobalEvent.SELL_MAXADD_CLOSE_DETAIL,afterSellHandler);
            addEventListener(GlobalEvent.DD_PROP_SELECT_END,propChangeHandler);
            
        }

        /// <summary>
        /// Removes the same three listeners that OnRegister added.
        /// </summary>
        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.BACKPACK_CHANGE_UPDATE_SCROLLVIEW,UpdateUIHandler);
            removeEventListener(GlobalEvent.SELL_MAXADD_CLOSE_DETAIL,afterSellHandler);
            removeEventListener(GlobalEvent.DD_PROP_SELECT_END,propChangeHandler);
        }

        public override int  depth()
        {
            return 24;
        }
        /// <summary>
        /// The payload must be a SelectZhuangBeiData whose data field holds the new ItemVO. The
        /// popup keeps its comeType and redraws everything for the new item. An event with null
        /// data is ignored.
        /// </summary>
        private void propChangeHandler(GEvent gEvent)
        {
            if(gEvent.data==null)
                return;
            ItemVO v = (gEvent.data as SelectZhuangBeiData).data as ItemVO;
            m_itemVO = v;
            updateUI();
        }
        private void afterCloseHandler(GEvent gEvent)
        {
            Destroy(this.gameObject);
            
        }

        /// <summary>
        /// Closes the popup only when the shown item's quantity has dropped to zero or below, for
        /// example after the last copy is sold elsewhere. Otherwise the popup stays open.
        /// </summary>
        private void UpdateUIHandler(GEvent obj)
        {
            if (m_itemVO.num<=0)
            {
                Destroy(this.gameObject);
            }
        }
        private void afterSellHandler(GEvent obj)
        {
            Destroy(this.gameObject);
        }


        /// <summary>
        /// The correction panel always opens, but its text is filled only when a role is present.
        /// Each level covers two jj steps (jj 0–1 is level 1, jj 2–3 is level 2). Example: jj 3
        /// gives curLv 2; an item of lv 4 gives (1 − 2×0.2)×100, and Convert.ToInt32 rounds that to
        /// 60%. The realm name is looked up with index lv×2−2, which is 6 for that item.
        /// </summary>
        private void OnCorrectClick(GameObject go)
        {
            objDic["obj_roleCorrect_Detail"].SetActive(true);
            if(comeType.roleVO==null) return;
            int curLv = comeType.roleVO.jj / 2 + 1;
            int attr = Convert.ToInt32((1 - (m_itemVO.lv - curLv) * 0.2F) * 100);
            objDic["obj_jingjiexiuzheng_lab"].GetComponent<UILabel>().text = string.Format("未达到[{0}]境界，只能发挥[ff5a39]{1}%[-]的威能",
                Utils.GetJingJieName(m_itemVO.lv * 2-1-1),attr);
        }

        private void CloseCorrect(GameObject go)
        {
            objDic["obj_roleCorrect_Detail"].SetActive(false);
        }
        
        /// <summary>
        /// 关闭界面
        /// </summary>
        /// <param name="btn"></param>
        private void closeHandler(GameObject btn)
        {
            // Notifies the role detail view and plays the close sound before the popup destroys
            // itself.
            dispatchEvent(GlobalEvent.DD_ROLEDETAIL_CHANGE_STATUS);
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOPOPCLOSE);
            Destroy(this.gameObject);

            
        }

        /// <summary>
        /// 点击确定按钮
        /// </summary>
        /// <param name="btn"></param>
        private void OnSureClick(GameObject btn)
        {
            // Only popups opened from a role's detail page do anything here. Other sources only
            // log.
            if (comeType.backpackItemType == BackpackItemType.RoleDetail)
            {
                // If the role is busy, the else branch shows a toast built from the role's status
                // instead of opening the selector.
                if (_newRoleService.judgeRoleCanDoOthers(comeType.roleVO))
                {
                    Debug.Log("更换");

                    List<ItemVO> equipList=new List<ItemVO>();
                    int split = 0;
                    // Maps the item type to the slot category that GetEquip and the selector use.
                    // Types 200–230 give 1, 231 gives 2, 241 gives 3, 261 gives 5, 500 gives 500,
                    // and any other type stays 0. Example: type 202 divides to 2 and is at most
                    // 230, so it gives 1. diuqiHandler uses a narrower rule that maps only 201–204
                    // to 1.
                    if (m_itemVO.type / 100 == 2 && m_itemVO.type <= 230)
                    {
                        split = 1;
                    }
                    else if (m_itemVO.type == 231)
                    {
                        split = 2;
                    }
                    else if (m_itemVO.type == 241)
                    {
                        split = 3;
                    }
                    else if (m_itemVO.type == 261)
                    {
                        split = 5;
                    }
                    else if (m_itemVO.type == 500)
                    {
                        split = 500;
                    }

                    // Fetches the candidate equipment for that category and hands the role, the
                    // item level, the list and the category to the selection view. This popup is
                    // then destroyed, so the selector takes its place.
                    equipList = _newItemService.GetEquip(split);
                    SelectZhuangBeiData gData=new SelectZhuangBeiData
                    {
                        roleVo = comeType.roleVO,
                        lv = m_itemVO.lv,
                        data = equipList,
                        type = split
                    };
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/roleDetail/DDZhuangBeiSelectUI",
                        uiCanvas.transform, DDZhuangBeiSelectUIView.NAME, gData));
       
                    Destroy(this.gameObject);
                }
                else
                {
                    string msg =  "弟子" + _newRoleService.getRoleStatus(comeType.roleVO) + ",无法更换";
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, msg); 
                }
                
                
            }
            else
            {
                Debug.Log("装备");
            }
           
        }
        
        /// <summary>
        /// Opens the sell dialog for this item and leaves this popup open. afterSellHandler closes
        /// it when SELL_MAXADD_CLOSE_DETAIL is dispatched.
        /// </summary>
        private void sellHandler(GameObject btn)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/backpack/SellItemUI",
                uiCanvas.transform, SellItemUI.NAME, m_itemVO));
        }
        /// <summary>
        /// Decomposes the item through the service and broadcasts a backpack change that this view
        /// also listens for. It then destroys the popup whatever the remaining quantity is.
        /// </summary>
        private void fenjieHandler(GameObject btn)
        {
            _setOutService.fenjieItem(m_itemVO);

            dispatchEvent(GlobalEvent.BACKPACK_CHANGE_UPDATE_SCROLLVIEW);
            Debug.Log("分解");
            Destroy(this.gameObject);
        }
        /// <summary>
        /// One button does two jobs. On a role's detail page it unequips the item from that role;
        /// elsewhere it discards one copy of the item.
        /// </summary>
        private void diuqiHandler(GameObject btn)
        {
            if (comeType.backpackItemType==BackpackItemType.RoleDetail)
            {
                // Without a role the popup logs an error and stays open.
                if (comeType.roleVO==null)
                {
                    Debug.LogError("卸下装备对应的弟子为空！！");
                    return;
                }

                // After removal, the slot category is broadcast with REMOVE_ROLE_PROP so listeners
                // can clear that slot. Here only types 201–204 map to category 1. Unlisted types
                // send 0.
                _newRoleService.RemoveRoleEquip(comeType.roleVO, m_itemVO);

                int split = 0;
                if (m_itemVO.type == 201||m_itemVO.type == 202||m_itemVO.type == 203||m_itemVO.type == 204)
                {
                    split = 1;
                }else if (m_itemVO.type == 231)
                {
                    split = 2;
                }else if (m_itemVO.type == 241)
                {
                    split = 3;
                }
                else if (m_itemVO.type == 261)
                {
                    split = 5;
                }
                else if (m_itemVO.type == 500)
                {
                    split = 500;
                }

                dispatchEvent(GlobalEvent.REMOVE_ROLE_PROP, split);
                Destroy(this.gameObject);
                return;
            }
            else
            {
               
                // Takes exactly one unit of this itemId out of the bag and asks the map bag to
                // refresh before the popup closes.
                _newItemService.ReduceItemByItemId(m_itemVO.itemId,1);
                dispatchEvent(GlobalEvent.REFRESH_MAPBAG1);
            }

            Destroy(this.gameObject);
            Debug.Log("丢弃");
        }
        
        
        /// <summary>
        /// updateUI removes this button when the config has no entry for the item. After that
        /// removal a click can only come when the lookup key exists. The same "no source" test as
        /// updateUI is repeated here: a null array, or a single entry of 0.
        /// </summary>
        private void onGetClick(GameObject go)
        {
            ItemFromData data=new ItemFromData();
            data.m_itemVO = m_itemVO;
            data.fromID = configModel.ItemFromCfgDic[m_itemVO.itemId].fromIDs;
            if (data.fromID==null||(data.fromID.Length==1&&data.fromID[0]==0))
            {
                Debug.Log("fromid没有");
            }
            else
            {
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("ui/other/ItemFormPopup", uiCanvas.transform, ItemFromView.NAME, data));
            }
            
        }
        
        
        /// <summary>
        /// DestroyImmediate removes the button in the same frame. Because of this, the
        /// UIGrid.Reposition at the end of updateUI lays out only the buttons that remain. Calling
        /// this again on an already destroyed button is skipped by the Unity null check.
        /// </summary>
        private void DestroyBtn(string key)
        {
            if (objDic[key] != null)
                DestroyImmediate(objDic[key].gameObject);
        }

        /// <summary>
        /// The order matters. Content is filled first, then buttons are removed for the source,
        /// then the get button is judged, and only then is the grid repositioned. This method also
        /// runs again after propChangeHandler, so every step sets its widgets fully.
        /// </summary>
        private void updateUI()
        {
            
            ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_icon"],m_itemVO);
            objDic["obj_des"].GetComponent<UILabel>().text = m_itemVO.des;
            objDic["obj_name"].GetComponent<UILabel>().text = m_itemVO.name;
            
            InitUIAccordIngToLv();
            ShowFumoKong();
            GetShuxingList(m_itemVO,comeType.roleVO);
            // The grid is captured before any buttons are destroyed. It is repositioned once at
            // the end.
            Transform grid_btn=objDic["obj_grid_btn"].transform;
            // The sources keep these action buttons: Backpack keeps sell and decompose; JieZiDai
            // keeps discard; RoleDetail keeps discard and confirm, which are re-skinned as unequip
            // and replace. BattleRes and See remove all four. The get button is decided separately
            // below.
            switch (comeType.backpackItemType)
            {
                case BackpackItemType.Backpack:
                    DestroyBtn("obj_btn_diuqi");
                    DestroyBtn("obj_btn_sure");
                    break;
                case BackpackItemType.JieZiDai:
                    DestroyBtn("obj_btn_sell");
                    DestroyBtn("obj_btn_fenjie");
                    DestroyBtn("obj_btn_sure");
                    break;
                case BackpackItemType.RoleDetail:
                    DestroyBtn("obj_btn_sell");
                    DestroyBtn("obj_btn_fenjie");
                    objDic["obj_btn_diuqi"].GetComponent<UISprite>().spriteName = "btn_1_xx";
                    objDic["obj_btn_diuqi"].GetComponent<UIButton>().normalSprite= "btn_1_xx";
                    objDic["obj_btn_diuqi"].GetComponent<UIButton>().pressedSprite= "btn_1_xx_a";



                    objDic["obj_btn_sure"].GetComponent<UIButton>().pressedSprite="btn_1_gh_a";
                    objDic["obj_btn_sure"].GetComponent<UISprite>().spriteName= "btn_1_gh";
                    objDic["obj_btn_sure"].GetComponent<UIButton>().normalSprite = "btn_1_gh";

                    // On a role's detail page the popup sits at depth 50 and the icon mask at 51,
                    // again one above the panel.
                    gameObject.GetComponent<UIPanel>().depth = 50;
                    gameObject.GetComponent<UIPanel>().sortingOrder = 50;

                    objDic["obj_icon_Mask"].GetComponent<UIPanel>().depth = 51;
                    objDic["obj_icon_Mask"].GetComponent<UIPanel>().sortingOrder = 51;

                    break;
                case BackpackItemType.BattleRes:
                    DestroyBtn("obj_btn_sell");
                    DestroyBtn("obj_btn_fenjie");
                    DestroyBtn("obj_btn_sure");
                    DestroyBtn("obj_btn_diuqi");
                    
                    break;
                case BackpackItemType.See:
                    // View-only popups use depth 65 and a mask at 66, then remove every action
                    // button.
                    gameObject.GetComponent<UIPanel>().depth = 65;
                    gameObject.GetComponent<UIPanel>().sortingOrder = 65;
                    
                    objDic["obj_icon_Mask"].GetComponent<UIPanel>().depth = 66;
                    objDic["obj_icon_Mask"].GetComponent<UIPanel>().sortingOrder = 66;


                    DestroyBtn("obj_btn_sell");
                    DestroyBtn("obj_btn_fenjie");
                    DestroyBtn("obj_btn_sure");
                    DestroyBtn("obj_btn_diuqi");
                    
                    
                    break;
            }

            // The get button survives only when three things hold: the config has an entry for the
            // item, the source allows it (isShowGetBtn), and fromIDs is non-null and not a single
            // 0.
            if (configModel.ItemFromCfgDic.ContainsKey(m_itemVO.itemId))
            {
                int[] fromId = configModel.ItemFromCfgDic[m_itemVO.itemId].fromIDs;
                if (!comeType.isShowGetBtn || fromId==null ||(fromId.Length==1&&fromId[0]==0))
                {
                    DestroyBtn("obj_btn_get");
                }
            }
            else
            {
                DestroyBtn("obj_btn_get");
            }
            
            
            grid_btn.GetComponent<UIGrid>().Reposition();
        }

        /// <summary>
        /// Sets the popup background, the grade sprite, the item frame and the type icon from the
        /// item's lv and type.
        /// </summary>
        private void InitUIAccordIngToLv()
        {
            ChangeAtlasAndSprite.ChangePopBg(objDic["obj_mainBg"],m_itemVO);
            
            string pinjieSpriteName="";
            string itemBgSpriteName="";
            Debug.Log(string.Format("装备的品阶{0}",m_itemVO.lv));
            // Grades 1–5 map to grade sprites "0"–"4" (lv − 1) and a matching frame. Any other lv
            // logs an error and leaves both sprite names empty.
            switch (m_itemVO.lv)
            {
                case 1:
                    pinjieSpriteName = "0";
                    itemBgSpriteName = "wuqidi_fan";
                    break;
                case 2:
                    pinjieSpriteName = "1";
                    itemBgSpriteName = "wuqidi_huang";
                    break;
                case 3:
                    pinjieSpriteName = "2";
                    itemBgSpriteName = "wuqidi_xuan";
                    break;
                case 4:
                    pinjieSpriteName = "3";
                    itemBgSpriteName = "wuqidi_di";
                    break;
                case 5:
                    pinjieSpriteName = "4";
                    itemBgSpriteName = "wuqidi_tian";
                    break;
                default:
                    Debug.LogError(string.Format("装备品阶{0}",m_itemVO.lv));
                    break;
            }
            objDic["obj_pinjie"].GetComponent<UISprite>().spriteName = pinjieSpriteName;
            objDic["obj_item_bg"].GetComponent<UISprite>().spriteName = itemBgSpriteName;


            string typeSpriteName = "";
            // Only types 201, 202, 204, 231, 261 and 241 have an icon. Other types, such as 203 or
            // 500, get an empty sprite name.
            switch (m_itemVO.type)
            {
                case 201:
                    typeSpriteName = "icon_jian";
                    break;
                case 202:
                    typeSpriteName = "icon_dao";
                    break;
                case 204:
                    typeSpriteName = "icon_shan";
                    break;
                case 231:
                    typeSpriteName = "icon_shang";
                    break;
                case 261:
                    typeSpriteName = "icon_shi";
                    break;
                case 241:
                    typeSpriteName = "icon_xue";
                    break;
            }
            objDic["obj_type"].GetComponent<UISprite>().spriteName = typeSpriteName;
            
            
        }

        /// <summary>
        /// Both slots are hidden first, so a redraw for a new item never leaves the previous item's
        /// slots visible. The normal slot Kong fills slot 1 from addFightDataArr[0], and the
        /// special slot TsKong fills slot 2 from addFightDataArr[1].
        /// </summary>
        private void ShowFumoKong()
        {
            objDic["obj_kong_1"].SetActive(false);
            objDic["obj_kong_2"].SetActive(false);

            if (m_itemVO.Kong==(int)GlobalFMKey.NONE&&m_itemVO.TsKong==(int)GlobalFMKey.NONE)
            {
                return;
            }
            if (m_itemVO.Kong!=(int)GlobalFMKey.NONE)
            {
                Debug.Log("--------附魔特殊孔id："+(GlobalFMKey)m_itemVO.Kong);
                objDic[string.Format("obj_kong_{0}",1)].SetActive(true);
                SetKongShuXing(m_itemVO.addFightDataArr[0],1);
            }
            if (m_itemVO.TsKong!=(int)GlobalFMKey.NONE)
            {
                Debug.Log("--------附魔特殊孔id："+(GlobalFMKey)m_itemVO.TsKong);
                objDic[string.Format("obj_kong_{0}",2)].SetActive(true);
                SetKongShuXing(m_itemVO.addFightDataArr[1],2);
            }
        }
        /// <summary>
        /// 设置孔的属性
        /// </summary>
        /// <param name="fightDataVo"></param>
        /// <param name="kongIndex"> 1:孔1 2:孔2 </param>
        private void SetKongShuXing(FightDataVO fightDataVo,int kongIndex)
        {
            if (fightDataVo==null)
            {
                fightDataVo=new FightDataVO();
            }
            string nameTex = "";
            string numTex = "";
            

            
                // Only nonzero int values are shown. With several attributes, names and numbers
                // are joined with no separator.
                foreach (KeyValuePair<object, object> itemAttr in fightDataVo.getAttrDic())
                {
                    if (itemAttr.Value.GetType()!=typeof(int))
                    {
                        continue;
                    }

                    int v = (int)itemAttr.Value;
                    if (v==0)
                    {
                        continue;
                    }
                    Debug.Log("Key = " + itemAttr.Key + ", Value = " + itemAttr.Value);
                    nameTex += GetAttributesNameZh.getNameZh(itemAttr.Key.ToString());
                    // Percent attributes are stored ×100, so a value of 250 shows as "+2.5%". Flat
                    // values keep their own sign: 5 shows "+5" and −3 shows "−3".
                    if (Utils.IsPercent(itemAttr.Key.ToString()))
                    {
                        numTex += "+" +(float) v / 100+ "%";
                    }
                    else
                    {
                        numTex += v >= 0 ? "+" + v.ToString() : v.ToString();
                    }

                }

                // When no attribute is shown, the name comes from the slot's enchant key and the
                // number is "0". A key outside the eight listed cases leaves the name empty.
                if (nameTex == "")
                {
                    int fumoKey = 0;
                    if (kongIndex==1)
                    {
                         fumoKey = m_itemVO.Kong;
                    }
                    else
                    {
                         fumoKey = m_itemVO.TsKong;
                    }
                    

                    switch ((GlobalFMKey) fumoKey)
                    {
                        case GlobalFMKey.XX:
                            nameTex = "吸血";
                            break;
                        case GlobalFMKey.HF:
                            nameTex = "回复";
                            break;
                        case GlobalFMKey.JS:
                            nameTex = "溅射";
                            break;
                        case GlobalFMKey.LJ:
                            nameTex = "连击";
                            break;
                        case GlobalFMKey.FJ:
                            nameTex = "反击";
                            break;
                        case GlobalFMKey.FS:
                            nameTex = "反伤";
                            break;
                        case GlobalFMKey.DZ:
                            nameTex = "斗转";
                            break;
                        case GlobalFMKey.XT:
                            nameTex = "协同攻击";
                            break;
                    }

                    numTex = "0";
                }

                objDic[string.Format("obj_kong{0}_num",kongIndex)].GetComponent<UILabel>().text = numTex;
                objDic[string.Format("obj_kong{0}_name",kongIndex)].GetComponent<UILabel>().text = nameTex;

                Color textColor = Color.white;
                // Green (#22ec6e) means the slot can still be enchanted. Any other result from
                // GetFumoCount turns the number orange (#ffaf30) and appends the full-level mark
                // to it.
                if (GetFumoCount(m_itemVO, kongIndex) == (int) FumoFlagType.FUMO_FLAG_ENABLE)
                {
                    ColorUtility.TryParseHtmlString("#22ec6e", out textColor);
                }
                else
                {
                    ColorUtility.TryParseHtmlString("#ffaf30", out textColor);
                    objDic[string.Format("obj_kong{0}_num",kongIndex)].GetComponent<UILabel>().text += "(满级)";
                    
                }

                objDic[string.Format("obj_kong{0}_num",kongIndex)].GetComponent<UILabel>().color = textColor;
        }
        /// <summary>
        /// 获取附魔计数，判断是否达到上限
        /// </summary>
        /// <param name="itemVO"></param>
        /// <param name="kongIndex">孔index</param>
        /// <returns></returns>
        private int GetFumoCount(ItemVO itemVO, int kongIndex)
        {
            int itemKongTypeKey = 0;
            if (kongIndex == 1)
            {
                itemKongTypeKey = itemVO.Kong;
            }
            else
            {
                itemKongTypeKey = itemVO.TsKong;
            }

            int curkongfumoCount = -1;

            // The cap is 30, or 20 when the slot's enchant key is above 3. Example: key 2 with a
            // count of 30 reaches 30 ≥ 30, so the result is FULL.
            int maxFumoCount=30;
            if (itemKongTypeKey>3)
            {
                //特殊附魔上限次数
                maxFumoCount = 20;
            }

            // The count is chosen by comparing key values, not by the slot index. When Kong and
            // TsKong hold the same key, the second check wins, so both slots read TsKongFumoCount.
            // The key always equals one of the two, so −1 is returned only when the chosen stored
            // count is itself −1.
            if (itemKongTypeKey==itemVO.Kong)
            {
                curkongfumoCount = itemVO.KongFumoCount;
            }

            if (itemKongTypeKey==itemVO.TsKong)
            {
                curkongfumoCount = itemVO.TsKongFumoCount;
            }

            if (curkongfumoCount==-1)
            {
                DebugTest.Error("fumoui附魔孔传递的id不对");
                return -1;
            }

            DebugTest.Error(string.Format("已附魔次数：{0}，最高次数：{1}",curkongfumoCount,maxFumoCount));
            if (curkongfumoCount>=maxFumoCount)
            {
                DebugTest.Error("附魔达到上限");
                
                return (int)FumoFlagType.FUMO_FLAG_FULL;
            }

            return (int)FumoFlagType.FUMO_FLAG_ENABLE;
        }
        
        
        /// <summary>
        /// Writes each positive int attribute into the next numbered "gaoji" row when Utils.IsLevel
        /// says so, and into the next "jichu" row otherwise. The row counters start at 1, so the
        /// view needs one label pair per attribute shown.
        /// </summary>
        public void GetShuxingList(ItemVO item, RoleVO role)
        {
            
            int xj = 1, gj = 1;
           
            bool isCorrect = false;
            // A role whose level (jj/2+1) is below the item's lv shows the correction icon. The
            // penalty branch below is used only then, so role is known to be non-null there.
            if (role!=null)
            {
                int curLv = role.jj / 2 + 1;
                if (curLv < item.lv)
                {
                    objDic["obj_roleCorrect"].SetActive(true);
                    isCorrect = true;
                }
                else
                {
                    objDic["obj_roleCorrect"].SetActive(false);
                }
            }
            else
            {
                objDic["obj_roleCorrect"].SetActive(false);
            }
            
            
            

            foreach (KeyValuePair<object, object> kp in item.fightData.getAttrDic())
            {
                if (kp.Value==null||kp.Value.GetType() != typeof(int))
                    continue;
                if ((int) kp.Value <= 0) continue;//数值小于零 高阶属性没有负的
                string attrN = GetAttributesNameZh.getNameZh(kp.Key.ToString());
                DebugTest.Error(string.Format("属性名称：{0}，值{1}",attrN,(int)kp.Value));
                // With a penalty of d = item.lv − curLv, 1 − (1 − d×0.2) reduces to d×0.2, the
                // share that is lost. Example: a 12.5% attribute with d = 2 shows "12.5% -5%".
                // Flat values are cast to int, which truncates.
                if (isCorrect)
                {
                    int curLv = role.jj / 2 + 1;
                    if (Utils.IsLevel(kp.Key.ToString(), item.type))
                    {
                        objDic["obj_gaoji_attrName" +gj].GetComponent<UILabel>().text = attrN;
                        if (Utils.IsPercent(kp.Key.ToString()))
                        {
                            float old = (int) kp.Value / 100f;
                            float newV = old * (1 - (1 - (item.lv - curLv) * 0.2F));
                            objDic["obj_gaoji_attrNum" + gj].GetComponent<UILabel>().text =
                                string.Format(
                                    "[ffebc6]{0}%[-][ff5a39] -{1}%[-]", Math.Round((Double) old,1), Math.Round((Double) newV,1));
                        }
                        else
                        {
                            int old = (int) kp.Value;
                            int newV = (int) ((int) kp.Value * (1 - (1 - (item.lv - curLv) * 0.2F)));
                            
                            
                            objDic["obj_gaoji_attrNum" + gj].GetComponent<UILabel>().text =
                                string.Format(
                                    "[ffebc6]{0}[-][ff5a39] -{1}[-]", old , newV );
                        }

                        gj++;
                    }
                    else
                    {
                        objDic["obj_jichu_attrName" + xj].GetComponent<UILabel>().text = attrN;
                        if (Utils.IsPercent(kp.Key.ToString()))
                        {
                            float old = (int) kp.Value / 100f;
                            float newV = old * (1 - (1 - (item.lv - curLv) * 0.2F));
                            
                            objDic["obj_jichu_attrNum" + xj].GetComponent<UILabel>().text =
                                string.Format(
                                    "[ffebc6]{0}%[-][ff5a39] -{1}%</size>[-]", Math.Round((Double) old,1), Math.Round((Double) newV,1));
                        }
                        else
                        {
                            int old = (int) kp.Value;
                            int newV = (int) (old * (1 - (1 - (item.lv - curLv) * 0.2F)));
                            objDic["obj_jichu_attrNum" + xj].GetComponent<UILabel>().text =
                                string.Format(
                                    "[ffebc6]{0}[-][ff5a39] -{1}[-]", old,newV);
                        }

                        xj++;
                    }
                }
                else
                {
                    // Without a penalty, each value is split into a base part, value / attrAdd,
                    // and the remainder as the bonus. Example: a flat 150 with attrAdd 2 shows
                    // base 75 and "+75". A percent 1000 with attrAdd 2 shows "5% +5%".
                    if (Utils.IsLevel(kp.Key.ToString(), item.type))
                    {
                        objDic["obj_gaoji_attrName" +gj].GetComponent<UILabel>().text = attrN;
                        if (Utils.IsPercent(kp.Key.ToString()))
                        {
                            float old = (int) kp.Value / 100f;
                            float oo = ((int) kp.Value / (item.attrAdd)) / 100f;
                            float newV =  old - oo;
                            
                            objDic["obj_gaoji_attrNum" + gj].GetComponent<UILabel>().text =
                                string.Format(
                                    "[ffebc6]{0}%[-][22ec6e] +{1}%[-]", Math.Round((Double) oo,1), Math.Round((Double) newV,1));
                        }
                        else
                        {
                            int old = (int) kp.Value ;
                            int oo = (int) ((int) kp.Value / (item.attrAdd));
                            int newV = old - oo;
                            
                            objDic["obj_gaoji_attrNum" + gj].GetComponent<UILabel>().text =
                                string.Format(
                                    "[ffebc6]{0}[-][22ec6e] +{1}[-]", oo , newV );
                        }

                        gj++;
                    }
                    else
                    {
                        objDic["obj_jichu_attrName" + xj].GetComponent<UILabel>().text = attrN;
                        if (Utils.IsPercent(kp.Key.ToString()))
                        {
                            float old = (int) kp.Value / 100f;
                            float oo = ((int) kp.Value / (item.attrAdd)) / 100f;
                            float newV =  old - oo;
                            
                            objDic["obj_jichu_attrNum" + xj].GetComponent<UILabel>().text =
                                string.Format(
                                    "[ffebc6]{0}%[-][22ec6e] +{1}%[-]", Math.Round((Double) oo,1), Math.Round((Double) newV,1));
                        }
                        else
                        {
                            int old = (int) kp.Value;
                            int oo = (int) ((int) kp.Value / (item.attrAdd));
                            int newV = old - oo;
                             objDic["obj_jichu_attrNum" + xj].GetComponent<UILabel>().text =
                                string.Format(
                                    "[ffebc6]{0}[-][22ec6e] +{1}[-]", oo, newV);
                        }

                        xj++;
                    }
                }
                
            }
        }
        
        
    }
}
