/*
 * Runs the equipment-casting screen. It reads the assigned casting disciple from the casting
 * model, builds a recipe from that disciple, shows each material with owned and needed counts, and
 * decides whether the cast button may start a cast. init fetches the models and services, resets
 * the recipe state and calls updateRoleUI, which loads _CastVo and then fills the material grid
 * (updataEquip) and the level odds (RefershLvInfo). OnRegister hooks the casting service and
 * global events, and OnRemove unhooks them. IsHasXpcl is set by the optional-item event and
 * cleared after each cast or role change.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using System.Collections.Generic;
using UnityEngine;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// Implements the casting callback interface so CastingService can report role changes and
    /// finished casts back to this view while it is registered.
    /// </summary>
    class CastingEquipUIView : MVCSView, ICasting_CastingBackHandlerToUI
    {
        private CastingModel castingModel;
        private ConfigModel configModel;
        private CastingService castingService;
        private GameModel gameModel;
        private NewItemModel _newItemModel;
        private NewItemService _newItemService;
        private RedPointModel _redPointModel;
        private RedPointService _redPointService;
        public static string NAME = "CastingEquipUIView";
        private RoleVO pickRoleVO;
        /// <summary>
        /// Set from the view's open data in init; OnRegister subtracts one because the tab group is
        /// zero-based, so type 1 selects tab 0.
        /// </summary>
        private int SelectType;//1:武器,2:衣服,3:鞋子,4:配饰
        /// <summary>
        /// After pressGroupHandler runs, this holds the tab index plus one (1 to 4); 0 means no tab
        /// has been pressed yet. It is passed to startPeiFangCasting and GetYulanList.
        /// </summary>
        public int curSelectIndex = 0;//当前选择类型
        /// <summary>
        /// Recomputed by updataEquip: it starts true and turns false if any material needs more
        /// than is owned.
        /// </summary>
        public bool isCanCsting;//能否开炼
        //配方材料
        public List<CastingNeedData> CastingNeedDataList;
        //配方表
        public  CastVO _CastVo;
        //炼器秘录满足情况
        public bool IsHasXpcl = false;
        
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<CastingEquipUIView>();
        }

        public override void init()
        {
            // Stays false until OnRegister has made the first tab selection, so any
            // pressGroupHandler call during that selection skips red-point removal.
            _isSelect = false;
            // Unboxes data directly to int, so the view must be opened with an int equipment type;
            // any other payload throws.
            SelectType = (int)data;
            castingModel = getModel(CastingModel.NAME) as CastingModel;
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            castingService = getService(CastingService.NAME) as CastingService;
            gameModel = getModel(GameModel.NAME) as GameModel;
            _redPointModel = (RedPointModel)getModel(RedPointModel.NAME);
            _newItemModel = (NewItemModel)getModel(NewItemModel.NAME);
            _newItemService = (NewItemService)getService(NewItemService.NAME);
            _redPointService = (RedPointService)getService(RedPointService.NAME);
            // Reset here because updateRoleUI, called below, appends to this list and reads
            // _CastVo.
            CastingNeedDataList = new List<CastingNeedData>();
            _CastVo = null;
            curSelectIndex = 0;
            IsHasXpcl = false;
            // Must run after the models are fetched; it loads _CastVo for the current role and
            // draws the grid and odds.
            updateRoleUI();
            showSpine();
            // Shows guide step 393 anchored on the role slot; onSettleIn removes the same id when
            // that slot is clicked.
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(393, objDic["obj_role_di"].transform));
        }

        public override void OnRegister()
        {
            // Lets the service call castingRoleHandler and castingCompleteHandler; OnRemove calls
            // logoutCasting to undo it.
            castingService.registerCasting(this);
            setGroupIndex("equ", SelectType - 1);
            _isSelect = true;
            
            UIEventListener.Get(objDic["obj_btn_close"]).onClick = onClose;
            UIEventListener.Get(objDic["obj_role_di"]).onClick = onSettleIn;
            UIEventListener.Get(objDic["obj_btn_change"]).onClick = onSettleIn;
            UIEventListener.Get(objDic["obj_btn_Casting"]).onClick = onCasting;
            // Both material slots share ItemFrom, which works out which slot was clicked from the
            // last character of the object name.
            UIEventListener.Get(objDic["obj_itemBg_little_0"]).onClick = ItemFrom;
            UIEventListener.Get(objDic["obj_itemBg_little_1"]).onClick = ItemFrom;
            UIEventListener.Get(objDic["obj_itemBg_little_xp"]).onClick = XpBtn;
            UIEventListener.Get(objDic["obj_btn_help"]).onClick = onHelp;
            UIEventListener.Get(objDic["obj_btn_result"]).onClick = onYulan;
            // Each listener added here has a matching removeEventListener in OnRemove, so the two
            // lists must be kept in step.
            addEventListener(GlobalEvent.IN_DISCIPLE, settleInHandler);
            addEventListener(GlobalEvent.BUILD_LVUP_UPDATEVIEW, buildLvupUpdateHandler);
            addEventListener(GlobalEvent.RESULT_JUMP_TO_CASTVIEW, DestroyThis);
            addEventListener(GlobalEvent.REFRESH_RED_POINT, RefreshRedPoint);
            addEventListener(GlobalEvent.CASTING_XPITEM_SURE, XpItemHandler);
        }

        public override void OnRemove()
        {
            castingService.logoutCasting(this);
            removeEventListener(GlobalEvent.IN_DISCIPLE, settleInHandler);
            removeEventListener(GlobalEvent.BUILD_LVUP_UPDATEVIEW, buildLvupUpdateHandler);
            removeEventListener(GlobalEvent.RESULT_JUMP_TO_CASTVIEW, DestroyThis);
            removeEventListener(GlobalEvent.REFRESH_RED_POINT, RefreshRedPoint);
            removeEventListener(GlobalEvent.CASTING_XPITEM_SURE, XpItemHandler);
        }
        public void XpItemHandler(GEvent gEvent)
        {
            // Marks the optional item as chosen; the flag is passed to startPeiFangCasting and
            // cleared again by castingCompleteHandler and updateRoleUI.
            IsHasXpcl = true;
        }

        private void DestroyThis(GEvent gEvent)
        {
            // Destroys the view only when the event carries data; a null payload leaves it open.
            if (gEvent.data != null)
                GameObject.Destroy(this.gameObject);
        }

        public void buildLvupUpdateHandler(GEvent evt)
        {
            _ = (bool)evt.data;
        }

        public void startCasting(int castingMapId, CastingNeedVO castingNeedVo, Dictionary<int, int> proDic)
        {
        }

        public void startByPeifangCasting(CastVO castingVo, Dictionary<int, int> proDic)
        {
        }

        public void castingCompleteHandler(bool isSucc, ItemVO itemVO)
        {
            // On success, opens the gain popup with the produced item; on failure, it only logs.
            if (isSucc)
            {
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/cast/CastingGainUI", uiCanvas.transform, CastingGainUIView.NAME, itemVO));
            }
            else
            {
                UnityEngine.Debug.Log("炼制不成功 ");
            }
            // The flag is reset whatever the outcome, and the grid is redrawn so the owned counts
            // reflect current stock.
            IsHasXpcl = false;
            updataEquip();

        }

        public override int depth()
        {
            return 16;
        }
        public void castingRoleHandler(RoleVO firstRole, float add)
        {
            // The service passes a role and a value, but this reads only castingModel.castingRole
            // through updateRoleUI.
            updateRoleUI();
        }

        private void onHelp(GameObject go)
        {
            string str = "炼器建筑为门派内打造装备武器的建筑，主要材料为庚金谷生产。";
            string str1 = "升级建筑等级，可以解锁更高阶的炼制。";
            string str2 = "神器炼制需要蓝图，蓝图可以通过击杀野外boss、商店购买等途径获得。";
            string str3 = str + "\n\n" + str1 + "\n\n" + str2;
            dispatchEvent(GlobalEvent.SHOW_TIP_MSG, str3);
        }

        private void onCasting(GameObject btn)
        {
            // Swaps guide steps: it removes 396 and shows 397 on the close button, which onClose
            // later removes.
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 396);
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(397, objDic["obj_btn_close"].transform));
            // Uses the value from the last updataEquip call; stock changes made since then are not
            // seen until the grid is redrawn.
            if (isCanCsting)
            {
                if (castingModel.castingRole == null)
                {
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, getLanguage("NULLROLE"));
                    return;
                }
                // Passes only the tab index and the optional-item flag; the outcome arrives later
                // in castingCompleteHandler.
                castingService.startPeiFangCasting(curSelectIndex,IsHasXpcl);
                _redPointService.LianQiRedPoint();
            }
            else
            {
                string toMsg = "材料不足";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, toMsg);
            }
        }

        private void settleInHandler(GEvent evt)
        {
            // This handler does not redraw anything itself; updateRoleUI runs from
            // castingRoleHandler.
            pickRoleVO = (RoleVO)evt.data;
            castingService.setRole(pickRoleVO, 100, 0);
        }

        private void ItemFrom(GameObject btn)
        {
            if (castingModel.castingRole == null)
            {
                //有弟子才能做炼制 应该进不到这里
                DebugTest.Error("出错！！没入住弟子应进不来");
                return;
            }
            // Slot objects end in their index digit, e.g. obj_itemBg_little_1 gives 1, which then
            // indexes needItemIdArr; only one trailing digit is read.
            int index = System.Convert.ToInt32(btn.name.Substring(btn.name.Length - 1, 1));
            // An item id of 2 returns without opening a popup.
            if (_CastVo.needItemIdArr[index] == 2)
                return;
            else
            {
                ItemFromData itemFromData = new ItemFromData();
                itemFromData.m_itemVO = configModel.ItemVODic[_CastVo.needItemIdArr[index]];
                // Items with no source entry, or whose source list is null or just {0}, only log
                // and open nothing.
                if (!configModel.ItemFromCfgDic.ContainsKey(itemFromData.m_itemVO.itemId))
                {
                    DebugTest.Print(string.Format("道具来源表里没有{0}{1}", itemFromData.m_itemVO.name, itemFromData.m_itemVO.itemId));
                    return;
                }
                itemFromData.fromID = configModel.ItemFromCfgDic[itemFromData.m_itemVO.itemId].fromIDs;
                if (itemFromData.fromID == null||(itemFromData.fromID.Length ==1&&itemFromData.fromID[0] ==0))
                {
                    DebugTest.Print(string.Format("道具来源表里没有{0}{1}", itemFromData.m_itemVO.name, itemFromData.m_itemVO.itemId));
                    return;
                }
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/other/ItemFormPopup", uiCanvas.transform, ItemFromView.NAME, itemFromData));
            }
        }
        private void XpBtn(GameObject btn)
        {
            if (castingModel.castingRole == null)
            {
                //有弟子才能做炼制 应该进不到这里
                DebugTest.Error("出错！！没入住弟子应进不来");
                return;
            }
            if (_CastVo.xpItemId == 0)//是这件装备炼制方法之外的东西
                return;
            // The popup receives the whole recipe object rather than just the item id.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/cast/CastXpItemPopUI", uiCanvas.transform, CastXpItemPopUI.NAME, _CastVo));
        }
        private bool _isSelect;
        protected override void pressGroupHandler(string key, int index)
        {
            if (key == "equ")
            {
                DebugTest.Error(string.Format("点击炼器类型,key:{0},index:{1},curSelectIndex:{2}", key, index, curSelectIndex));
                // Before the tab changes, clears the red point of the tab being left
                // (curSelectIndex 1 to 4); nothing is cleared when it is 0 or before OnRegister
                // has finished.
                if (_isSelect)
                {
                    switch (curSelectIndex)
                    {
                        case 1:
                            _redPointService.RemoveRedPointLianQi(1);
                            break;
                        case 2:
                            _redPointService.RemoveRedPointLianQi(2);
                            break;
                        case 3:
                            _redPointService.RemoveRedPointLianQi(3);
                            break;
                        case 4:
                            _redPointService.RemoveRedPointLianQi(4);
                            break;
                        default:
                            break;
                    }
                }
                // Tab index 0 to 3 becomes curSelectIndex 1 to 4; e.g. index 2 sets 3, redraws the
                // grid and shows the shoe icon. Any other index changes nothing except the resize
                // below.
                switch (index)
                {
                    case 0:
                        curSelectIndex = index + 1;
                        updataEquip();
                        UnityEngine.Debug.Log("武器" + curSelectIndex);
                        objDic["obj_result_icon"].GetComponent<UISprite>().spriteName = "wuqi";
                        break;
                    case 1:
                        curSelectIndex = index + 1;
                        updataEquip();
                        UnityEngine.Debug.Log("衣服" + curSelectIndex);
                        objDic["obj_result_icon"].GetComponent<UISprite>().spriteName = "yifu";
                        break;
                    case 2:
                        curSelectIndex = index + 1;
                        updataEquip();
                        UnityEngine.Debug.Log("鞋子" + curSelectIndex);
                        objDic["obj_result_icon"].GetComponent<UISprite>().spriteName = "xiexue-icon";
                        break;
                    case 3:
                        curSelectIndex = index + 1;
                        updataEquip();
                        UnityEngine.Debug.Log("配饰" + curSelectIndex);
                        objDic["obj_result_icon"].GetComponent<UISprite>().spriteName = "peishi";
                        break;
                    default:
                        break;
                }
                // Resizes the sprite to match its newly assigned image.
                objDic["obj_result_icon"].GetComponent<UISprite>().MakePixelPerfect();
            }
        }
        private void onYulan(GameObject btn)
        {
            UnityEngine.Debug.Log("装备预览");
            // GetYulanList reads castingRole.jj, so this null check has to come first.
            if (castingModel.castingRole == null)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, getLanguage("NULLROLE"));
                return;
            }
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/cast/ZhuangbeiYulanUI", uiCanvas.transform, zhaungbeiYulanUI.NAME, GetYulanList(curSelectIndex)));
        }
        private void onClose(GameObject btn)
        {

            switch (curSelectIndex)
            {
                case 2:
                    _redPointService.RemoveRedPointLianQi(3);
                    break;
                case 3:
                    _redPointService.RemoveRedPointLianQi(2);
                    break;
                case 4:
                    _redPointService.RemoveRedPointLianQi(1);
                    break;
                default:
                    break;
            }

            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 397);
            // Hands the guide to step 398 on the building screen's close button, which is found by
            // its clone path; Find returns null if that object is missing.
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(398, uiCanvas.transform.Find("CastingBuildUI(Clone)/obj_btn_close")));
            // Restores the spine ordering for the build screen before this view is destroyed.
            dispatchEvent(GlobalEvent.CAST_SPINE_ORDER_CHANGE, CastSpineType.castBuild);
            GameObject.Destroy(this.gameObject);
        }


        private void onSettleIn(GameObject btn)
        {
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 393);
            // Builds the request for the disciple picker popup, using the casting building index
            // and fixed work type values.
            SelectInfo selectInfo = new SelectInfo();
            selectInfo.buildIndex = GlobalBuildIndex.CASTING;
            selectInfo.workType = 4;
            selectInfo.workChildType = 100;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/Selectdisciple/SelectdiscipleUI", uiCanvas.transform, SetInSelectRoleUIView.NAME, selectInfo));
        }

        private void updateRoleUI()
        {
            // With a role, shows its portrait, name, title and proficiency, then loads the recipe.
            // Without one, only the empty-slot look is shown and _CastVo keeps whatever value it
            // had before.
            if (castingModel.castingRole != null)
            {
                objDic["obj_hasRole"].SetActive(true);
                objDic["obj_sprite_role"].GetComponent<UISprite>().atlas = resLoader.Load<GameObject>("atlas/head Atlas/headYuanAtlas").GetComponent<UIAtlas>();
                objDic["obj_sprite_role"].GetComponent<UISprite>().spriteName = castingModel.castingRole.pic;
                objDic["obj_roleName"].GetComponent<UILabel>().text = castingModel.castingRole.name;
                int castLv = castingModel.castingRole.castingSldLv;
                string chenghao = configModel.castChenghao[castingModel.castingRole.castChenghao];
                string castLvC = unitls.NumToChinese.GetChineseNum(castLv) + "级";
                // The title template has its underscore replaced by the level from
                // NumToChinese.GetChineseNum followed by 级.
                string sldlv = chenghao.Replace("_", castLvC);
                objDic["obj_role_sld"].GetComponent<UILabel>().text = sldlv;
                objDic["obj_role_di"].GetComponent<UISprite>().spriteName = "touxiang1";
                int Xingxiu = castingModel.ReturnID(castingModel.castingRole.castChenghao, castingModel.castingRole.castingSldLv);
                // Fill is the returned value divided by 50, so 25 gives a half bar.
                objDic["obj_slider_sld"].GetComponent<UISprite>().fillAmount =Xingxiu/50f;
                // The recipe is built from the role with 0 as the second argument; updataEquip,
                // ItemFrom and XpBtn all read the result.
                _CastVo = castingModel.needCastingPeiFang(castingModel.castingRole, 0);
            }
            else
            {
                objDic["obj_hasRole"].SetActive(false);
                objDic["obj_role_di"].GetComponent<UISprite>().spriteName = "touxiang2";
            }
            // Cleared first because updataEquip only appends, so otherwise the previous role's
            // materials would remain in the list.
            CastingNeedDataList.Clear();
            IsHasXpcl = false;
            updataEquip();
            // Runs after IsHasXpcl is reset, so the odds shown are the plain ones.
            RefershLvInfo();
        }
        #region MyRegion

        //配方界面和仓库数据统一方法
        public void updataEquip()
        {
            // Returns before touching _CastVo, which can still be null when no role has been
            // assigned.
            if (castingModel.castingRole==null)
            {
                objDic["obj_cailiao_grid"].SetActive(false);
                objDic["obj_itemBg_little_xp"].SetActive(false);
                return;
            }
            objDic["obj_itemBg_little_xp"].SetActive(true);
            objDic["obj_cailiao_grid"].SetActive(true);
            // Starts true, and any shortfall in the loop turns it off; e.g. a recipe needing 5
            // with 3 owned makes it false.
            isCanCsting = true;
            for (int i = 0; i < _CastVo.needItemIdArr.Length; i++)
            {
                CastingNeedData CastingNeedData = new CastingNeedData();
                CastingNeedData.itemId = _CastVo.needItemIdArr[i];
                CastingNeedData.itemNum = _CastVo.needINumArr[i];
                CastingNeedData.hasItemNum = _newItemService.GetCountByItemId(CastingNeedData.itemId);
                CastingNeedDataList.Add(CastingNeedData);
                if (_CastVo.needINumArr[i] >_newItemService.GetCountByItemId(_CastVo.needItemIdArr[i]))
                {
                    isCanCsting = false;
                }
                // Slot objects obj_sprite_icon_i and obj_label_needNum_i must exist for every
                // recipe entry; if the array has more entries than the prefab has slots, the
                // dictionary lookup throws.
                ChangeAtlasAndSprite.ChangeItemVOIcon(objDic[string.Format("obj_sprite_icon_{0}", i)], configModel.ItemVODic[CastingNeedData.itemId]);
                // The label reads owned/needed, e.g. 3/5.
                objDic[string.Format("obj_label_needNum_{0}", i)].GetComponent<UILabel>().text = IntNumToStringNum.GetStringNum(CastingNeedData.hasItemNum) + "/" + IntNumToStringNum.GetStringNum(CastingNeedData.itemNum);
                Color lableColor = Color.white;
                // A shortfall is shown in red-orange (#ff5a39) and enough stock in green
                // (#22ec6e).
                if (CastingNeedData.itemNum > CastingNeedData.hasItemNum)
                {
                    ColorUtility.TryParseHtmlString("#ff5a39", out lableColor);
                }
                else
                {
                    ColorUtility.TryParseHtmlString("#22ec6e", out lableColor);
                }
                objDic[string.Format("obj_label_needNum_{0}", i)].GetComponent<UILabel>().color = lableColor;
            }
            // Without an optional item, the slot is hidden and moved out of the grid so Reposition
            // leaves no gap; with one, it is put back in the grid as an empty plus icon.
            if(_CastVo.xpItemId == 0)
            {
                objDic["obj_itemBg_little_xp"].SetActive(false);
                objDic["obj_itemBg_little_xp"].transform.SetParent(objDic["obj_cailiao_grid"].transform.parent);
            }
            else
            {
                objDic["obj_itemBg_little_xp"].transform.SetParent(objDic["obj_cailiao_grid"].transform);
                objDic["obj_itemBg_little_xp"].GetComponent<UISprite>().atlas = resLoader.Load<GameObject>("atlas_4/cast/castEquip").GetComponent<UIAtlas>();
                objDic["obj_itemBg_little_xp"].GetComponent<UISprite>().spriteName = "jiahao";
                objDic["obj_itemBg_little_xp"].SetActive(true);
                objDic["obj_sprite_xp"].SetActive(false);
                objDic["obj_label_xpNum"].GetComponent<UILabel>().text = "";
            }
            // Runs last so the grid lays out after the optional slot has been moved in or out.
            objDic["obj_cailiao_grid"].GetComponent<UIGrid>().Reposition();
        }
        public List<ZhuangbeiYulanData> GetYulanList(int yulanType)
        {
            List<ZhuangbeiYulanData> equipVOList = new List<ZhuangbeiYulanData>();
            // Asks the model for item ids using the given type, the role's jj and 5 as the third
            // argument.
            int[] itemIDarr = castingModel.GetItemIDArr(yulanType,castingModel.castingRole.jj, 5);
           
            for (int i = 0; i < itemIDarr.Length; i++)
            {
                ZhuangbeiYulanData ZhuangbeiYulanData = new ZhuangbeiYulanData();
                ZhuangbeiYulanData.itemVO = configModel.ItemVODic[itemIDarr[i]];
                // Every preview entry is marked unlocked, whatever the role's state.
                ZhuangbeiYulanData.isUnclock = true;
                equipVOList.Add(ZhuangbeiYulanData);
            }
            return equipVOList;
        }

        public void RefershLvInfo()
        {
            if (castingModel.castingRole == null)
            {
                objDic["obj_lvGl"].SetActive(false);
                return;
            }
            objDic["obj_lvGl"].SetActive(true);
            // The array is cumulative, and each label shows the gap between neighbouring values;
            // e.g. {0,40,70,100} gives 40%, 30% and 30% on obj_gl_1 to obj_gl_3.
            int[] gls = GetLvGl(castingModel.castingRole,IsHasXpcl);
            for (int i= 1;i <= gls.Length -1 ;i++)
            objDic[string.Format("obj_gl_{0}",i)].GetComponent<UILabel>().text = (gls[i] - gls[i-1])+"%";
        }
        /// <summary>
        /// 返回等级概率
        /// </summary>
        /// <param name="roleVo"></param>
        /// <param name="hasXp"></param>
        /// <returns></returns>
        public int[] GetLvGl(RoleVO roleVo,bool hasXp)
        {
            // Looks the recipe up by the role's jj rather than using _CastVo, so that key must
            // exist in CastVODic. It returns xpGl when hasXp is true and the recipe has an
            // optional item, null when hasXp is true but it has none, and gl otherwise.
            CastVO CastVO = configModel.CastVODic[roleVo.jj];
            if (hasXp)
            {
                if(CastVO.xpItemId == 0)
                {
                    return null;
                }
                return CastVO.xpGl;
            }
            else
            {
                return CastVO.gl;
            }
        }
        public void showSpine()
        {
            SpineManageData data = new SpineManageData();
            // Requests a looping animation named 1 at sort order 18, parented under this view's
            // object.
            data.Order = 18;
            data.isLoop = true;
            data.animationName = "1";
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/uiSpine/cast/jingwen", gameObject.transform, PublicSpineManage.NAME, data));
        }
        #endregion

        protected override void ShowRedPoint()
        {
        }

        private void RefreshRedPoint(GEvent obj)
        {
        }
    }
}
