/*
 * Shows the detail popup for one skill book item, using the book data passed in as this view's
 * data. init reads the book's skill, looks up its config entry in skillMsgDic, fills the panel
 * through updateUI and GetTsxgAttr, and then posts the guide events. The buttons close the popup,
 * teach the skill to the role carried in the book data, sell or discard the item, or open the
 * item's source popup. The view also destroys itself when either sell-close event arrives.
 * OnRegister and OnRemove add and remove the same two listeners.
 */
using System.Collections.Generic;
using HotFix_XXGame.models.vo;
using UnityEngine;
using ILRuntimeMVCS;
using HotFix_XXGame.models;
using HotFix_XXGame.unitls;
using HotFix_XXGame.services;
using HotFix_XXGame.globals;
using HotFix_XXGame.views.setout;

namespace HotFix_XXGame.views
{
    public class FajueShuDetailUI : MVCSView
    {
        /// <summary>
        /// View名称
        /// </summary>
        public static string NAME = "FajueShuDetailUI";

        private ConfigModel m_configModel;
        private GameModel m_gameModel;


        private NewItemService _newItemService;
        private NewRoleService _newRoleService;

        /// <summary>
        /// Input from the opener. Its role, itemVO, comeType, isOnlyStudy and isSell fields decide
        /// which buttons show and what studying or selling changes.
        /// </summary>
        private FajueShuDetailData bookData;
        private skill m_skill;
        /// <summary>
        /// Config entry for m_skill, keyed by m_skill.Key. It must be set before updateUI,
        /// GetSkillMaxLv or GetTsxgAttr run.
        /// </summary>
        private skillMsg _skillMsg;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<FajueShuDetailUI>();
        }

        public override void init()
        {
            // data must be a FajueShuDetailData. If it is not, the `as` cast yields null and the
            // next line throws.
            bookData = this.data as FajueShuDetailData;
            m_skill = bookData.skill;

            m_configModel = getModel(ConfigModel.NAME) as ConfigModel;
            m_gameModel = getModel(GameModel.NAME) as GameModel;

            _newItemService = (NewItemService)getService(NewItemService.NAME);
            _newRoleService = (NewRoleService)getService(NewRoleService.NAME);

            // Dictionary indexer, so a skill key with no config entry throws here, before any UI
            // is filled.
            _skillMsg = m_configModel.skillMsgDic[m_skill.Key];

            updateUI();
            //引导
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 29005);
            // The guide steps are anchored on obj_btn_study's transform, so they run after
            // updateUI has set that button's visibility and position.
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 29010);
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(29011, objDic["obj_btn_study"].transform));
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 29012);
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(29013, objDic["obj_btn_study"].transform));
        }

        public override void OnRegister()
        {
            // Tapping the background mask counts as closing, the same as onClose.
            UIEventListener.Get(this.objDic["obj_zsy_bl_mask"]).onClick = this.onClose;
            UIEventListener.Get(this.objDic["obj_btn_study"]).onClick = this.onStudyHandler;
            UIEventListener.Get(this.objDic["obj_btn_sell"]).onClick = this.onSellHandler;
            UIEventListener.Get(this.objDic["obj_btn_get"]).onClick = this.onGetGF;

            // Both sell outcomes close this detail popup, because the sell flow opened from
            // onSellHandler leaves it behind.
            this.addEventListener(GlobalEvent.SELL_CLOSE_DETAIL, closeHandler);
            this.addEventListener(GlobalEvent.SELL_MAXADD_CLOSE_DETAIL, closeHandler);
        }

        public override void OnRemove()
        {
            this.removeEventListener(GlobalEvent.SELL_CLOSE_DETAIL, closeHandler);
            this.removeEventListener(GlobalEvent.SELL_MAXADD_CLOSE_DETAIL, closeHandler);
        }

        public override int depth()
        {
            return 80;
        }

        /// <summary>
        /// Destroys the whole popup without the close sound or close-guide event that onClose
        /// sends.
        /// </summary>
        private void closeHandler(GEvent obj)
        {
            UnityEngine.GameObject.Destroy(base.gameObject);
        }

        private void onClose(GameObject btn)
        {
            //播放音效
            this.dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOPOPCLOSE);
            // Tells the guide system that the popup closed by the user's hand, which closeHandler
            // does not report.
            this.dispatchEvent(GlobalEvent.FaJueShu_Close_XSYD);
            UnityEngine.GameObject.Destroy(base.gameObject);
        }

        private void onGetGF(GameObject btn)
        {
            ItemFromData _tmp = new ItemFromData();
            // The book's item id is the skill key offset by 700000. For example, skill Key 123
            // looks up item 700123. Both this lookup and the ItemFromCfgDic lookup throw if the id
            // is missing.
            _tmp.m_itemVO = m_configModel.ItemVODic[700000+m_skill.Key];
            _tmp.fromID = m_configModel.ItemFromCfgDic[_tmp.m_itemVO.itemId].fromIDs;
            // No source list, or a list holding only 0, means the item has nowhere to come from.
            // In that case only a log line is written and no popup opens.
            if (_tmp.fromID == null || (_tmp.fromID.Length == 1 && _tmp.fromID[0]==0))
            {
                Debug.Log("fromid没有");
                return;
            }
            this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO(
                "ui/other/ItemFormPopup", uiCanvas.transform, ItemFromView.NAME, _tmp));
        }

        private void onStudyHandler(GameObject btn)
        {
            // Without a target role nothing is learned and the method returns before the guide
            // cleanup at its end.
            if (bookData.role != null)
            {
                    // The skill's lv is checked with canLearnGt, the same level check used for gt
                    // books. A failing role gets a single-button notice and nothing changes.
                    if (!_newRoleService.canLearnGt(bookData.role, m_skill.lv))
                    {
                        ConfirmPopupData _tmp101 = new ConfirmPopupData();
                        _tmp101.popupDes = "境界不足，无法学习，请先提升弟子境界。";
                        _tmp101.sureBtnDes = "确认";
                        _tmp101.isSingle = true;
                        this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO(
                            "ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, _tmp101));
                        return;
                    }
                // Duplicate guard: the role keeps at most one entry per skill key from this path.
                if (_newRoleService.HasLearnedGf(bookData.role, m_skill.Key))
                {
                    ConfirmPopupData _tmp102 = new ConfirmPopupData();
                    _tmp102.popupDes = "该弟子已经学习过该功法，无法重复学习。";
                    _tmp102.sureBtnDes = "确认";
                    _tmp102.isSingle = true;
                    this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO(
                        "ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, _tmp102));
                    return;
                }
                // The learned copy is a fresh skill built from config by key, not the book's
                // m_skill instance. The book's count drops by one, and DetailChange runs after the
                // list change.
                bookData.role.learnSkillList.Add(m_configModel.creatNewSkill(m_skill.Key));
                bookData.itemVO.num--;
                bookData.role.DetailChange();
                // _type 2 marks a skill (功法) in DD_LEARN_GTGF. The gt path in
                // XiuXiGtGfSelectRoleUI sends 1.
                this.dispatchEvent(GlobalEvent.DD_LEARN_GTGF, new DDMPResData() { _type = 2, _id = m_skill.Key });
                //刷新弟子功法功体里
                this.dispatchEvent(GlobalEvent.DD_LEARDED_GTGF_NOTICE);
                dispatchEvent(GlobalEvent.BACKPACK_CHANGE_UPDATE_SCROLLVIEW);

                ConfirmPopupData _tmp = new ConfirmPopupData();
                _tmp.popupDes = "已修习完功法 【" + m_skill.name + "】";
                _tmp.sureBtnDes = "确认";
                _tmp.isSingle = true;
                // The popup stays open behind the confirmation and is destroyed only when the user
                // confirms it.
                _tmp.sureCB = (o) =>
                {
                    GameObject.Destroy(base.gameObject);
                };
                this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO(
                    "ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, _tmp));
                this.dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOGTGFSTUDY);
            }
            else
            {
                return;
            }
            //引导
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 29011);
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 29013);
        }

        private void onSellHandler(GameObject go)
        {         
            // isSell chooses between opening the sell screen, which closes this popup later
            // through SELL_CLOSE_DETAIL or SELL_MAXADD_CLOSE_DETAIL, and discarding right away.
            if (bookData.isSell)
            {
                Debug.Log("出售");
                //出售
                this.dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOSELLTHING);
                this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/backpack/SellItemUI",
                    uiCanvas.transform, SellItemUI.NAME, bookData.itemVO));
            }
            else
            {
                Debug.Log("丢弃");
                // Discarding removes exactly one of this item id through the item service, then
                // refreshes the bag view with the same itemVO.
                _newItemService.ReduceItemByItemId(bookData.itemVO.itemId, 1);
                this.dispatchEvent(GlobalEvent.REFRESH_MAPBAG1, bookData.itemVO);
                //整个界面关闭
                UnityEngine.GameObject.Destroy(base.gameObject);
            }
        }

        private void updateUI()
        {
            // Button layout has three cases. See mode hides both buttons. isOnlyStudy shows only
            // study. Any other case shows only sell, skinned as sell or discard by isSell. The
            // remaining button is moved to x = 0 so that it sits centred.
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

            ChangeAtlasAndSprite.ChangeFajueIcon(objDic["obj_gf_icon"], m_skill, false);
            objDic["obj_jianjieLab"].GetComponent<UILabel>().text = "一本功法书";
            objDic["obj_gf_name"].GetComponent<UISprite>().spriteName = string.Format("skill_{0}", m_skill.Key);

            // gfType 0 hides the type badge by alpha instead of deactivating it. Values 1 to 5 map
            // to a background sprite name. Any other non-zero value throws on the _tmpDic lookup.
            if (m_skill.gfType != 0)
            {
                Dictionary<int, string> _tmpDic = new Dictionary<int, string>();
                _tmpDic.Add(1, "xian");
                _tmpDic.Add(2, "mo");
                _tmpDic.Add(3, "shen");
                _tmpDic.Add(4, "ming");
                _tmpDic.Add(5, "yao");

                // For example, gfType 2 gives background "fajue_mo_di" and badge "gt_type_2".
                objDic["obj_itemBg_big"].GetComponent<UISprite>().spriteName = "fajue_" + _tmpDic[m_skill.gfType] + "_di";
                objDic["obj_gf_type"].GetComponent<UISprite>().spriteName = "gt_type_" + m_skill.gfType;
                objDic["obj_gf_type"].GetComponent<UISprite>().alpha = 1;
            }else
            {
                objDic["obj_gf_type"].GetComponent<UISprite>().alpha = 0;
            }

            objDic["obj_gtzhonglei"].GetComponent<UISprite>().spriteName = "biao_use_" + _skillMsg.useType;
            objDic["obj_gfattack"].GetComponent<UISprite>().spriteName = "biao_hurt_" + _skillMsg.hurtType;
            objDic["obj_gf_lv"].GetComponent<UISprite>().spriteName = "" + m_skill.lv;
            // The radixNum text is overwritten below in both branches of the skillType test.
            objDic["obj_attack_num"].GetComponent<UILabel>().text = m_skill.radixNum + "";
            
            // skillType 3 shows no attack number and hides the hurt-type icon.
            if(_skillMsg.skillType!=3)
            {
                string _tmpStr = "";
                // Numbers come from a table indexed first by the config entry's lv and then by the
                // max level that GetSkillMaxLv picks for this skill's lv.
                SkillNumDataVO _tmpSkillND = m_configModel.skillDataNum[_skillMsg.lv][GetSkillMaxLv()];

                // hurtType 4 reads the zl_* pair and any other hurtType reads the at_* pair.
                // useType 1 takes *_dt and 2 takes *_qt. Any other useType leaves the label empty.
                if (_skillMsg.hurtType == 4)
                {
                    if (_skillMsg.useType == 1)
                    {
                        _tmpStr = _tmpSkillND.zl_dt + "";
                    }
                    else if (_skillMsg.useType == 2)
                    {
                        _tmpStr = _tmpSkillND.zl_qt + "";
                    }
                }
                else
                {

                    if (_skillMsg.useType == 1)
                    {
                        _tmpStr = _tmpSkillND.at_dt + "";
                    }
                    else if (_skillMsg.useType == 2)
                    {
                        _tmpStr = _tmpSkillND.at_qt + "";
                    }
                }
                objDic["obj_attack_num"].GetComponent<UILabel>().text = _tmpStr;
            }else
            {
                objDic["obj_attack_num"].GetComponent<UILabel>().text = "";
                objDic["obj_gfattack"].SetActive(false);
            }

            GetTsxgAttr();
        }

        /// <summary>
        /// Chooses the max-level table by skill kind. skillType 3 uses fzSkillMaxLv and all other
        /// types use gjzlSkillMaxLv. Both are indexed by m_skill.lv, not by the config entry's lv.
        /// </summary>
        public int GetSkillMaxLv()
        {
            if(_skillMsg.skillType ==3)
            {
                return m_configModel.fzSkillMaxLv[m_skill.lv];
            }else
            {
                return m_configModel.gjzlSkillMaxLv[m_skill.lv];
            }
        }

        /// <summary>
        /// Fills the base-effect text, then the up to three extra effect rows. Effect ids of 0 mean
        /// none. Each later slot is read only when the one before it is non-zero.
        /// </summary>
        private void GetTsxgAttr()
        {
            if (_skillMsg.baseEffect1 != 0)
            {
                //基础效果1
                skillEffect _tmpSE101 = m_configModel.skillEffectDic[_skillMsg.baseEffect1];
                objDic["obj_jichuxiaoguo"].GetComponent<UILabel>().text = _tmpSE101.name + ":" + _tmpSE101.msg;
                // The second base effect is appended on a new line only when the first exists.
                if (_skillMsg.baseEffect2 != 0)
                {
                    skillEffect _tmpSE102 = m_configModel.skillEffectDic[_skillMsg.baseEffect2];
                    objDic["obj_jichuxiaoguo"].GetComponent<UILabel>().text += "\n" + _tmpSE102.name + ":" + _tmpSE102.msg;
                }
            }


            // The extra-effects block is shifted to follow the base-effect label's height. offset
            // = ((height / 4) / 24 - 1) * 20, using integer division. Height 96 gives 1, so no
            // shift. Height 192 gives 2, so the block moves down 20. Height 80 gives 0, so it
            // moves up 20.
            int minHeight = (objDic["obj_jichuxiaoguo"].GetComponent<UILabel>().height) / 4;
            Debug.Log(string.Format("x:{0},minHeight:{1}", minHeight, objDic["obj_jichuxiaoguo"].GetComponent<UILabel>().height));
            objDic["obj_gffujia"].transform.localPosition = new Vector3(-185,
                objDic["obj_gffujia"].transform.localPosition.y - ((minHeight / 24) - 1) * 20
                , 0);

            // Trigger chances are matched to effect slots by position: slot 1 uses element 0 and
            // so on. A slot whose index is past the list's end keeps the prefab's chance text.
            List<SkillGLVO> _tmpList = m_configModel.gjzlSkillGLVODic[_skillMsg.lv];

            // Rows obj_jineng1 to obj_jineng3 are only turned on here and never turned off, so the
            // prefab must start with them hidden.
            if (_skillMsg.effect1 != 0)
            {
                objDic["obj_jineng1"].SetActive(true);
                SetDiguangPos(m_configModel.skillEffectDic[_skillMsg.effect1].name.Length, 1);
                objDic["obj_numHurt_lable1"].GetComponent<UILabel>().text = "[" + m_configModel.skillEffectDic[_skillMsg.effect1].name + "]";
                objDic["obj_tsxg_lable1"].GetComponent<UILabel>().text = m_configModel.skillEffectDic[_skillMsg.effect1].msg;
                if (_tmpList.Count >= 1)
                {
                    objDic["obj_gailv1"].GetComponent<UILabel>().text = string.Format("触发概率:{0}%", _tmpList[0].gl);
                }

                if (_skillMsg.effect2 != 0)
                {
                    objDic["obj_jineng2"].SetActive(true);
                    SetDiguangPos(m_configModel.skillEffectDic[_skillMsg.effect2].name.Length, 2);
                    objDic["obj_numHurt_lable2"].GetComponent<UILabel>().text = "[" + m_configModel.skillEffectDic[_skillMsg.effect2].name + "]";
                    objDic["obj_tsxg_lable2"].GetComponent<UILabel>().text = m_configModel.skillEffectDic[_skillMsg.effect2].msg;
                    if (_tmpList.Count >= 2)
                    {
                        objDic["obj_gailv2"].GetComponent<UILabel>().text = string.Format("触发概率:{0}%", _tmpList[1].gl);
                    }

                    if (_skillMsg.effect3 != 0)
                    {
                        objDic["obj_jineng3"].SetActive(true);
                        SetDiguangPos(m_configModel.skillEffectDic[_skillMsg.effect3].name.Length, 3);
                        objDic["obj_numHurt_lable3"].GetComponent<UILabel>().text = "[" + m_configModel.skillEffectDic[_skillMsg.effect3].name + "]";
                        objDic["obj_tsxg_lable3"].GetComponent<UILabel>().text = m_configModel.skillEffectDic[_skillMsg.effect3].msg;
                        if (_tmpList.Count >= 3)
                        {
                            objDic["obj_gailv3"].GetComponent<UILabel>().text = string.Format("触发概率:{0}%", _tmpList[2].gl);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Places the highlight behind an effect name by the name's length. A length of 3 or less
        /// puts it at x -40.3, exactly 4 at x -18.9, and longer names at x 5. Every case uses y 18.
        /// objIndex selects obj_diguang_1 to obj_diguang_3.
        /// </summary>
        private void SetDiguangPos(int length, int objIndex)
        {
            UnityEngine.Vector3 _tmpVec3 = UnityEngine.Vector3.zero;
            if (length <= 3)
            {
                _tmpVec3 = new UnityEngine.Vector3(-40.3f, 18, 0);
            }
            else if (length == 4)
            {
                _tmpVec3 = new UnityEngine.Vector3(-18.9f, 18, 0);
            }
            else
            {
                _tmpVec3 = new UnityEngine.Vector3(5, 18, 0);
            }
            objDic[string.Format("obj_diguang_{0}", objIndex)].transform.localPosition = _tmpVec3;
        }
    }
}
