/*
 * Detail popup for the gt carried in a GongTiShuDetailData. It shows the gt's attribute bonuses,
 * grade, type and three passive entries, and offers study, sell or discard depending on how it was
 * opened. init fetches models and services, swaps one guide prompt for another anchored on the
 * study button, and calls updateUI. updateUI also records whether the guide overlay is present.
 * Studying adds a new entry to the role's learnGtList, lowers the item count, broadcasts refresh
 * events and opens a result popup; that popup's second button can lead on to GongTiChangeUI. The
 * popup closes on the mask, on either sell-close event, or after a discard.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using HotFix_XXGame.views.setout;
using ILRuntimeMVCS;
using System;
using System.Reflection;
using UnityEngine;

namespace HotFix_XXGame.views
{

    public class GongTiShuDetailUI : MVCSView
    {
        public static string NAME = "GongTiShuDetailUI";

        private ConfigModel m_configModel = null;

        private GameModel m_gameModel = null;

        private NewItemService _newItemService;

        private RedPointService _redPointService;

        private NewRoleService _newRoleService;
        public override void addComponent(UnityEngine.GameObject obj)
        {
            obj.AddComponent<GongTiShuDetailUI>();
        }

        private GongTiShuDetailData bookData = null;

        /// <summary>
        /// Taken from bookData in init. updateUI reads its Key, lv, type and bd1/bd5/bd10, and
        /// studying uses its Key.
        /// </summary>
        private gt m_gt = null;

        /// <summary>
        /// Set at the end of updateUI from whether xsydUI(Clone) sits directly under the canvas. It
        /// decides whether the study result popup is single.
        /// </summary>
        private bool isXSYD = false;
        public override void init()
        {
            bookData = data as GongTiShuDetailData;
            m_gt = bookData.gt;

            m_configModel = getModel(ConfigModel.NAME) as ConfigModel;
            m_gameModel = getModel(GameModel.NAME) as GameModel;
            _newItemService = (NewItemService)getService(NewItemService.NAME);
            _redPointService = (RedPointService)getService(RedPointService.NAME);
            _newRoleService = getService(NewRoleService.NAME) as NewRoleService;

            // Removes guide prompt 29005 and shows prompt 29006 anchored on the study button.
            // objDic must already hold the button at this point.
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 29005);
            dispatchEvent(GlobalEvent.XSYD, new services.XSYDDataVO(29006, objDic["obj_btn_study"].transform));
            updateUI();
        }

        public override void OnRegister()
        {

            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = onClose;
            UIEventListener.Get(objDic["obj_btn_study"]).onClick = onStudyHandler;
            UIEventListener.Get(objDic["obj_btn_sell"]).onClick = onSellHandler;

            // Both events close this popup without the close sound that onClose plays.
            addEventListener(GlobalEvent.SELL_CLOSE_DETAIL, closeHandler);
            addEventListener(GlobalEvent.SELL_MAXADD_CLOSE_DETAIL, closeHandler);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.SELL_CLOSE_DETAIL, closeHandler);
            removeEventListener(GlobalEvent.SELL_MAXADD_CLOSE_DETAIL, closeHandler);
        }

        public override int depth()
        {
            return 80;
        }

        private void onClose(GameObject btn)
        {
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOPOPCLOSE);
            GameObject.Destroy(base.gameObject);
        }
        private void closeHandler(GEvent obj)
        {
            GameObject.Destroy(base.gameObject);
        }

        private void onSellHandler(GameObject go)
        {
            // isSell picks between opening SellItemUI for the item and discarding one unit at
            // once. Only the discard path refreshes the map bag and closes this popup here.
            if (bookData.isSell)
            {
                Debug.Log("出售");
                dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOSELLTHING);
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("ui_4/backpack/SellItemUI", uiCanvas.transform, SellItemUI.NAME, bookData.itemVO));
            }
            else
            {
                Debug.Log("丢弃");
                _newItemService.ReduceItemByItemId(bookData.itemVO.itemId, 1);
                dispatchEvent(GlobalEvent.REFRESH_MAPBAG1, bookData.itemVO);
                GameObject.Destroy(base.gameObject);
            }
        }
        /// <summary>
        /// Linear scan of the role's learned list. It returns true on the first entry whose Key
        /// equals gtId, and false for an empty list.
        /// </summary>
        private bool hasLearnedGt(RoleVO roleVo, int gtId)
        {
            foreach (var item in roleVo.learnGtList)
            {
                if (item.Key == gtId)
                {
                    return true;
                }
            }
            return false;
        }
        private void onStudyHandler(GameObject btn)
        {
            // With no role in bookData, the study button does nothing.
            if (bookData.role != null)
            {
                // A duplicate is refused with a single-button notice, and the item count is left
                // unchanged.
                if (hasLearnedGt(bookData.role, m_gt.Key))
                {
                    ConfirmPopupData repeatPopData = new ConfirmPopupData();
                    repeatPopData.popupDes = "该弟子已经学习过该功体，无法重复学习。";
                    repeatPopData.sureBtnDes = "确认";
                    repeatPopData.isSingle = true;
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                        new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, repeatPopData));
                    return;
                }
                // The role's list, the item count and DetailChange are all updated before any of
                // the events below are dispatched.
                bookData.role.learnGtList.Add(m_configModel.creatNewGT(m_gt.Key));

                // Only the count field is lowered here. The discard path instead goes through
                // NewItemService.ReduceItemByItemId.
                bookData.itemVO.num--;

                bookData.role.DetailChange();

                _redPointService.RefreshRedPointGt();
                dispatchEvent(GlobalEvent.DD_LEARN_GTGF, new DDMPResData
                {
                    _type = DDMPResStatus.GT,
                    _id = m_gt.Key
                });
                dispatchEvent(GlobalEvent.DD_LEARDED_GTGF_NOTICE);
                dispatchEvent(GlobalEvent.BACKPACK_CHANGE_UPDATE_SCROLLVIEW);

                var popData = new ConfirmPopupData();
                popData.popupDes = "已修习完功体 【" + m_gt.name + "】";
                popData.sureBtnDes = "确认";
                popData.cancleBtnDes = "装备";
                // During the guide, isXSYD makes the result popup single, the same way the
                // duplicate notice is built.
                popData.isSingle = isXSYD;

                // Sure only closes this detail popup.
                popData.sureCB = (o) =>
                {
                    GameObject.Destroy(base.gameObject);
                };
                // The second button is labelled for equipping. It opens GongTiChangeUI with the
                // role's current gt as gt and the newly learned one as xiuxi. If
                // judgeRoleCanDoOthers returns false, it instead shows a toast that includes the
                // role's status text.
                popData.cancelCB = (p) =>
                {
                    gt curGt = _newRoleService.getRoleCurSelectGt(bookData.role);
                    if (_newRoleService.judgeRoleCanDoOthers(bookData.role))
                    {
                        var data = new ChangeGtData();
                        data.role = bookData.role;
                        data.gt = curGt;
                        data.xiuxi = m_gt;
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                            new CreatObjVO("ui_4/dadian/gtgf/GongTiChangeUI", uiCanvas.transform, GongTiChangeUI.NAME, data));
                    }
                    else
                    {
                        var msg = "弟子" + _newRoleService.getRoleStatus(bookData.role) + ",无法更换功体";
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, msg);
                    }
                };
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, popData));
                dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOGTGFSTUDY);
                _redPointService.RefreshRoleGtEquipRedPointWithDispatchEvent(bookData.role);
            }
        }

        private void updateUI()
        {
            // See mode hides both buttons. isOnlyStudy shows only study. Otherwise only the sell
            // button shows, with its sprite chosen by isSell. The visible button is moved to x =
            // 0.
            if (bookData.comeType == BackpackItemType.See)
            {
                objDic["obj_btn_study"].SetActive(false);
                objDic["obj_btn_sell"].SetActive(false);
            }
            else if (bookData.isOnlyStudy)
            {
                objDic["obj_btn_sell"].SetActive(false);
                objDic["obj_btn_study"].SetActive(true);
                objDic["obj_btn_study"].transform.localPosition = new Vector3(0, objDic["obj_btn_study"].transform.localPosition.y, objDic["obj_btn_study"].transform.localPosition.z);

            }
            else
            {
                objDic["obj_btn_study"].SetActive(false);
                objDic["obj_btn_sell"].SetActive(true);
                if (bookData.isSell)
                {
                    objDic["obj_btn_sell"].GetComponent<UISprite>().spriteName = "btn_1_cs";
                }
                else
                {
                    objDic["obj_btn_sell"].GetComponent<UISprite>().spriteName = "btn_1_dq";
                }
                objDic["obj_btn_sell"].transform.localPosition = new Vector3(0, objDic["obj_btn_sell"].transform.localPosition.y, objDic["obj_btn_sell"].transform.localPosition.z);
            }


            objDic["obj_jianjieLab"].GetComponent<UILabel>().text = "简介";

            string str = "";


            // Levels 4 and 5 read the same gtLvBattle row: lv 5 becomes 4, which is index 3, and
            // lv 1 is index 0. lv must be at least 1 for the index to be valid.
            var lv = m_gt.lv;
            lv = (lv == 5) ? 4 : lv;
            var temp = m_configModel.gtLvBattle[lv - 1];
            FightDataGTVO fightData = m_configModel.GetFightDataGtvo(m_gt, temp);
            int t;
            // Each attribute name is resolved by reflection. It is tried first as a public field
            // of the runtime type, then as a field of its base type, then as a property of the
            // base type's base. The value is cast to int.
            for (int i = 0; i < fightData.hasShuxingNameList.Count; i++)
            {
                Debug.Log(string.Format("工体Id-{0}--工体属性加成数量{1}--{2}", m_gt.Key, fightData.hasShuxingNameList.Count, fightData.hasShuxingNameList[i]));
                t = 0;
                FieldInfo field;
                field = fightData.GetType().GetField(fightData.hasShuxingNameList[i]);
                if (field == null)
                {
                    field = fightData.GetType().BaseType.GetField(fightData.hasShuxingNameList[i]);
                    if (field == null)
                    {
                        PropertyInfo property = fightData.GetType().BaseType.BaseType
                            .GetProperty(fightData.hasShuxingNameList[i]);

                        // A name found on none of the three types leaves property null, so every
                        // name in hasShuxingNameList must exist on one of them.
                        t += (int)property.GetValue(fightData);

                    }
                    else
                    {
                        t += (int)field.GetValue(fightData);
                    }
                }
                else
                {
                    t += (int)field.GetValue(fightData);
                }
                // Zero bonuses are left out. Percent attributes are stored in tenths, so t = 155
                // prints +15.5%, while other attributes print the raw integer.
                if (t != 0)
                {
                    if (Utils.IsPercent(fightData.hasShuxingNameList[i]))
                    {
                        str = str + GetAttributesNameZh.getNameZh(fightData.hasShuxingNameList[i]) + "   +" + (float)t / 10f + "%";
                    }
                    else
                    {
                        str = str + GetAttributesNameZh.getNameZh(fightData.hasShuxingNameList[i]) + "   +" + t;
                    }
                }
            }
            var shuxingLab = objDic["obj_shuxing_lab"].GetComponent<UILabel>();
            shuxingLab.text = str;
            var shuxingLabTrans = objDic["obj_shuxing_lab"].transform.localPosition;
            // The tip moves left by a quarter of the label width, minus 9, using integer division.
            // A width of 400 places it 100 - 9 = 91 left of the label's x.
            objDic["obj_shuxing_lab_tip"].transform.localPosition = new Vector3(shuxingLabTrans.x -
                shuxingLab.width / 4 + 9,
                shuxingLabTrans.y, 0
                );


            ChangeAtlasAndSprite.ChangeGtIcon(objDic["obj_gt_icon"], m_gt, true);
            objDic["obj_gt_nameSp"].GetComponent<UISprite>().spriteName = m_gt.Key.ToString();

            // Type 0, or any value outside 1 to 4, leaves the type sprite unchanged.
            if (m_gt.type != 0)
            {
                switch (m_gt.type)
                {
                    case 1:
                        objDic["obj_gt_type"].GetComponent<UISprite>().spriteName = "xian";
                        break;
                    case 2:
                        objDic["obj_gt_type"].GetComponent<UISprite>().spriteName = "mo";
                        break;
                    case 3:
                        objDic["obj_gt_type"].GetComponent<UISprite>().spriteName = "shen";
                        break;
                    case 4:
                        objDic["obj_gt_type"].GetComponent<UISprite>().spriteName = "ming";
                        break;
                    default:
                        break;
                }
            }

            // Level 5 reuses the level 4 sprites and grade object. A level outside 1 to 5 changes
            // none of them.
            switch (m_gt.lv)
            {
                case 1:
                    objDic["obj_pinjie"].GetComponent<UISprite>().spriteName = "huang";
                    objDic["obj_namedi"].GetComponent<UISprite>().spriteName = "zidise----";
                    SetSpine("huang");
                    break;
                case 2:
                    objDic["obj_pinjie"].GetComponent<UISprite>().spriteName = "xuan";
                    objDic["obj_namedi"].GetComponent<UISprite>().spriteName = "zidise--";
                    SetSpine("xuan");
                    break;
                case 3:
                    objDic["obj_pinjie"].GetComponent<UISprite>().spriteName = "di";
                    objDic["obj_namedi"].GetComponent<UISprite>().spriteName = "zidise---";
                    SetSpine("di");
                    break;
                case 4:
                    objDic["obj_pinjie"].GetComponent<UISprite>().spriteName = "tian";
                    objDic["obj_namedi"].GetComponent<UISprite>().spriteName = "zidise-";
                    SetSpine("tian");
                    break;
                case 5:
                    objDic["obj_pinjie"].GetComponent<UISprite>().spriteName = "tian";
                    objDic["obj_namedi"].GetComponent<UISprite>().spriteName = "zidise-";
                    SetSpine("tian");
                    break;
            }

            var sxName1 = objDic["obj_sxName_1"].GetComponent<UILabel>();
            var sxName2 = objDic["obj_sxName_2"].GetComponent<UILabel>();
            var sxName3 = objDic["obj_sxName_3"].GetComponent<UILabel>();

            objDic["obj_jiesuo1"].GetComponent<UISprite>().spriteName = "1chongtian-1";
            objDic["obj_jiesuo2"].GetComponent<UISprite>().spriteName = "5chongtian-1";
            // Only lv 3 gets a different third badge sprite.
            objDic["obj_jiesuo3"].GetComponent<UISprite>().spriteName = m_gt.lv == 3 ? "8chongtian-1" : "10chongtian-1";

            var jiesuo1Trans = objDic["obj_jiesuo1"].transform;
            var jiesuo2Trans = objDic["obj_jiesuo2"].transform;
            var jiesuo3Trans = objDic["obj_jiesuo3"].transform;



            // Level 1 hides adornments 2 and 3, and level 2 hides adornment 3. Higher levels leave
            // both unchanged.
            if (m_gt.lv <= 1)
            {
                objDic["obj_adorn_2"].SetActive(false);
                objDic["obj_adorn_3"].SetActive(false);
            }
            else if (m_gt.lv <= 2)
            {
                objDic["obj_adorn_3"].SetActive(false);
            }

            // A zero bd id gives an empty name. A nonzero id must be a key of bdjnDic, or the
            // lookup throws. The same holds for the msg lookups below.
            sxName1.text = m_gt.bd1 != 0 ? "[" + m_configModel.bdjnDic[m_gt.bd1].name +
                "]" : "";
            sxName2.text = m_gt.bd5 != 0 ? "[" + m_configModel.bdjnDic[m_gt.bd5].name +
                "]" : "";
            sxName3.text = m_gt.bd10 != 0 ? "[" + m_configModel.bdjnDic[m_gt.bd10].name +
                "]" : "";

            // Each badge moves right by a quarter of its label width from its current position; a
            // width of 320 adds 80. The label texts are set just above, so the widths are read
            // after the text changes.
            jiesuo1Trans.localPosition = new Vector3(sxName1.width / 4 + jiesuo1Trans.localPosition.x, jiesuo1Trans.localPosition.y, 0);
            jiesuo2Trans.localPosition = new Vector3(sxName2.width / 4 + jiesuo2Trans.localPosition.x, jiesuo2Trans.localPosition.y, 0);
            jiesuo3Trans.localPosition = new Vector3(sxName3.width / 4 + jiesuo3Trans.localPosition.x, jiesuo3Trans.localPosition.y, 0);

            // Background width works out to 110 + width / 4. A label width of 320 gives 220 + (80
            // - 110) = 190.
            objDic["obj_sxName1_bg"].GetComponent<UIWidget>().width = 220 + (sxName1.width / 4 - 110);
            objDic["obj_sxName2_bg"].GetComponent<UIWidget>().width = 220 + (sxName2.width / 4 - 110);
            objDic["obj_sxName3_bg"].GetComponent<UIWidget>().width = 220 + (sxName3.width / 4 - 110);

            objDic["obj_shuxing_1"].GetComponent<UILabel>().text = m_gt.bd1 != 0 ?
                m_configModel.bdjnDic[m_gt.bd1].msg : "";
            objDic["obj_shuxing_2"].GetComponent<UILabel>().text = m_gt.bd5 != 0 ?
                m_configModel.bdjnDic[m_gt.bd5].msg : "";
            objDic["obj_shuxing_3"].GetComponent<UILabel>().text = m_gt.bd10 != 0 ?
                m_configModel.bdjnDic[m_gt.bd10].msg : "";

            // Transform.Find with a plain name looks only at direct children of the canvas. A
            // Transform converts to true when it is found.
            if (uiCanvas.transform.Find("xsydUI(Clone)"))
            {
                Debug.Log("当前为新手引导");
                isXSYD = true;
            }
            else
            {
                Debug.Log("当前不是新手引导");
                isXSYD = false;
            }
        }

        /// <summary>
        /// Switches off all four grade objects, then switches on obj_ followed by folder. folder
        /// must be di, xuan, huang or tian, or the objDic lookup fails.
        /// </summary>
        private void SetSpine(string folder)
        {
            objDic["obj_di"].SetActive(false);
            objDic["obj_xuan"].SetActive(false);
            objDic["obj_huang"].SetActive(false);
            objDic["obj_tian"].SetActive(false);
            objDic["obj_" + folder].SetActive(true);
        }
    }
}
