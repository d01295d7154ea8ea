/*
 * Fills one disciple card of a selection list from the GigdistoItem given as the view's data, then
 * hands the finished card back through that item's backFunHandler. For team setup the card shows
 * only name, portrait and an in-team marker. For a building it also shows the disciple's skill
 * value, proficiency or title and a computed bonus, and greys out when NewRoleService says the
 * disciple cannot take other work. Broadcast pick and cancel events toggle the marker on the card
 * whose DBId matches, and a click either dispatches PICK_DISCIPLE or shows a status toast.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HotFix_XXGame.views
{
    class SetInRoleItem : MVCSView
    {
        public static string NAME = "SelectDiscipleItem";
        private GameModel gameModel;
        private AlchemyModel alchemyModel;
        private ConfigModel configModel;
        private YaoyuanModel yyModel;
        private GJGModel gjgModel;
        private NewRoleService _newRoleService;
        private GigdistoItem gigdistoItem;
        public RoleVO roleVO;
        public float xishu;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<SetInRoleItem>();
        }
        #region 基本方法

        public override void init()
        {
            gameModel = getModel(GameModel.NAME) as GameModel;
            alchemyModel = getModel(AlchemyModel.NAME) as AlchemyModel;
            yyModel = getModel(YaoyuanModel.NAME) as YaoyuanModel;
            gjgModel = getModel(GJGModel.NAME) as GJGModel;
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _newRoleService = getService(NewRoleService.NAME) as NewRoleService;
            gigdistoItem = data as GigdistoItem;
            // roleVO and gigdistoItem.roleVO are the same object, and the methods below use both
            // names for it. The view's data must be a GigdistoItem, or the cast above gives null
            // and this line throws.
            roleVO = gigdistoItem.roleVO;
            xishu = 1f;
            Debug.Log(("gigdistoItem.AllRoleVO[0].inBUILDPos" + gigdistoItem.roleVO.inBUILDPos));
            RoleBasicInfo();
            // SETTEAM cards skip the building stats entirely; every other build index goes through
            // the switch in ShowIndiscipleInfModel.
            if (gigdistoItem.globaBuildIndex == GlobalBuildIndex.SETTEAM)
            {
                Debug.Log("-------队伍选弟子");
                ShowRolesForTeam();
            }
            else
            {
                ShowIndiscipleInfModel();
            }
            
            // Runs last so the owner receives the card's GameObject and list index only after all
            // labels and sprites are set.
            gigdistoItem.backFunHandler(this.gameObject, gigdistoItem.index);
        }
        /// <summary>
        /// Clicks land on the background sprite. The three events are broadcast to every card and
        /// each handler filters by DBId. CANCEL_ROLE_IN and CANCEL_ROLE_PICK share one handler
        /// because both only hide the marker.
        /// </summary>
        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_xinxiBg"]).onClick = pickHandler;
            addEventListener(GlobalEvent.PICK_REFRESH_ROLE_UI, pickStatusHandler);
            addEventListener(GlobalEvent.CANCEL_ROLE_IN, CancelStatusHandler);
            addEventListener(GlobalEvent.CANCEL_ROLE_PICK, CancelStatusHandler);
        }
        /// <summary>
        /// Removes exactly the three listeners added in OnRegister, with the same handler
        /// references, so a removed card stops reacting to broadcasts.
        /// </summary>
        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.PICK_REFRESH_ROLE_UI, pickStatusHandler);
            removeEventListener(GlobalEvent.CANCEL_ROLE_IN, CancelStatusHandler);
            removeEventListener(GlobalEvent.CANCEL_ROLE_PICK, CancelStatusHandler);
        }

        public override int depth()
        {
            return 155;
        }

        #endregion
        public void RoleBasicInfo()
        {
            objDic["obj_roleName"].GetComponent<UILabel>().text = roleVO.name;
            objDic["obj_role_pic"].GetComponent<UISprite>().spriteName = roleVO.pic;
            // The background sprite name comes from zizhi, e.g. zizhi 3 selects p_roleBg_3, so
            // every zizhi value needs a matching sprite.
            objDic["obj_xinxiBg"].GetComponent<UISprite>().spriteName = string.Format("p_roleBg_{0}", roleVO.zizhi);
        }
        /// <summary>
        /// Each case sets the skill label and value, and most compute xishuValue, a bonus fraction
        /// (0.13 means 13%) compared with the case's baseAdd to pick a colour. The code after the
        /// switch renders whatever the case filled. Empty name, zero value, empty chenghao and
        /// empty pinjieTitle are the defaults that make those later blocks show blanks or skip.
        /// </summary>
        public void ShowIndiscipleInfModel()
        {
            ShowRoleInformation();
            string name = "";
            int value = 0;
            // Stays -1 unless alchemy or casting sets it; it is read only when chenghao is
            // non-empty, which only those two cases set.
            int shulianduLevel = -1;
            string chenghao = "";
            float xishuValue = 0;
            string pinjieTitle = "";
            float baseAdd = 0.0f;
            switch (gigdistoItem.globaBuildIndex)
            {
                case GlobalBuildIndex.GJG:
                    baseAdd = 0.3f;
                    name = "采矿值:";
                    value = gigdistoItem.roleVO.gjg;
                    pinjieTitle = "产量加成";
                    objDic["obj_sld_name"].GetComponent<UILabel>().text = "熟练度:";
                    // Level 0 shows a bare 0 instead of 0级.
                    if (gigdistoItem.roleVO.gjgShengChanSldLv == 0)
                    {
                        objDic["obj_sld_num"].GetComponent<UILabel>().text = "0";
                    }else
                    {
                        objDic["obj_sld_num"].GetComponent<UILabel>().text = string.Format("{0}级", gigdistoItem.roleVO.gjgShengChanSldLv);
                    }
                    
                    // From level 30 the extra sprite appears at x equal to a quarter of the number
                    // label's width, at that label's y.
                    if (gigdistoItem.roleVO.gjgShengChanSldLv >= 30)
                    {
                        objDic["obj_sld_sprite"].SetActive(true);
                        objDic["obj_sld_sprite"].transform.localPosition = new Vector3(objDic["obj_sld_num"].GetComponent<UILabel>().width / 4, objDic["obj_sld_num"].transform.localPosition.y, 0);
                    }
                    // lv / 10 is integer division, so the multiplier rises by 0.1 every ten
                    // levels: level 35 gives 3 / 10f + 0.1 = 0.4.
                    float shulianduValue = (gigdistoItem.roleVO.gjgShengChanSldLv / 10 / 10f) + 0.1f;
                    // With level 35 and gjg 60: (0.8 × 35 / 100 + 0.4 × 60 / 100) × 0.25 = (0.28 +
                    // 0.24) × 0.25 = 0.13. That is below baseAdd 0.3, so it shows as 13 in the
                    // normal colour.
                    xishuValue = (0.8f * gigdistoItem.roleVO.gjgShengChanSldLv / 100 + shulianduValue * gigdistoItem.roleVO.gjg / 100) * 0.25f;
                    xishuValue = (float)Math.Round(xishuValue, 3);
                    break;
                case GlobalBuildIndex.YAOYUAN:
                    baseAdd = 0.3f;
                    name = "采药值:";
                    value = gigdistoItem.roleVO.yaoyuan;
                    objDic["obj_sld_name"].GetComponent<UILabel>().text = "熟练度:";
                    pinjieTitle = "产量加成";
                    if (gigdistoItem.roleVO.yaoyuanShengChanSldLv == 0)
                    {
                        objDic["obj_sld_num"].GetComponent<UILabel>().text = "0";
                    }
                    else
                    {
                        objDic["obj_sld_num"].GetComponent<UILabel>().text = string.Format("{0}级", gigdistoItem.roleVO.yaoyuanShengChanSldLv);
                    }

                    if (gigdistoItem.roleVO.yaoyuanShengChanSldLv >= 30)
                    {
                        objDic["obj_sld_sprite"].SetActive(true);
                        objDic["obj_sld_sprite"].transform.localPosition = new Vector3(objDic["obj_sld_num"].GetComponent<UILabel>().width / 4, objDic["obj_sld_num"].transform.localPosition.y, 0);
                    }
                    // Same formula as the GJG case, using yaoyuanShengChanSldLv and yaoyuan
                    // instead.
                    float shulianduValue_yaoyuan = (gigdistoItem.roleVO.yaoyuanShengChanSldLv / 10 / 10f) + 0.1f;
                    xishuValue = (0.8f * gigdistoItem.roleVO.yaoyuanShengChanSldLv / 100 + shulianduValue_yaoyuan * gigdistoItem.roleVO.yaoyuan / 100) * 0.25f;
                    xishuValue = (float)Math.Round(xishuValue, 3);
                    break;
                case GlobalBuildIndex.ALCHEMY:
                    baseAdd = 0.42f;
                    name = "炼丹值:";
                    value = gigdistoItem.roleVO.alchemy;
                    // The role's alchemyChenghao indexes the configured title templates; that text
                    // must be non-empty for the title line to be drawn.
                    chenghao = configModel.alchemyChenghao[gigdistoItem.roleVO.alchemyChenghao];
                    shulianduLevel = gigdistoItem.roleVO.alchemySldLv;
                    pinjieTitle = "炼制加速";
                    float tempXiShu = 0;
                    // There is no break, so when several entries share the title the last one
                    // enumerated wins. With no match tempXiShu stays 0 and only the proficiency
                    // term counts.
                    foreach (KeyValuePair<int, alchemyADD> kv in configModel.alchemyADDDic)
                    {
                        if (kv.Value.chenghao == gigdistoItem.roleVO.alchemyChenghao)
                        {
                            tempXiShu = (kv.Value.add) / 100f;
                        }
                    }
                    // Level 5, title 2, add 20 and alchemy 50 give 0.7 × (5 + 20) / 100 + 0.2 × 50
                    // / 100 = 0.175 + 0.1 = 0.275. That is below baseAdd 0.42, so it shows as 27.5
                    // in the normal colour.
                    xishuValue = (0.7f * (gigdistoItem.roleVO.alchemySldLv + gigdistoItem.roleVO.alchemyChenghao * 10) / 100 + tempXiShu * gigdistoItem.roleVO.alchemy / 100);
                    xishuValue = (float)Math.Round(xishuValue, 3);
                    break;
                case GlobalBuildIndex.CASTING:
                    name = "炼器值:";
                    value = gigdistoItem.roleVO.casting;
                    shulianduLevel = gigdistoItem.roleVO.castingSldLv;
                    chenghao = configModel.castChenghao[gigdistoItem.roleVO.castChenghao];
                    // Only CASTINGZD computes a bonus. For CASTINGFABAO and any other child type
                    // pinjieTitle stays empty, so the bonus block after the switch is skipped.
                    if (gigdistoItem.castWorkChildType == (int)GlobalChildWorkIndex.CASTINGZD)
                    {
                        baseAdd = 0.66f;
                        pinjieTitle = "属性加成";
                        float tempCastaddValue = 0;
                        // Unlike the alchemy loop, this stops at the first entry matching the
                        // title.
                        foreach (KeyValuePair<int, castAdd> kv in configModel.castAddDic)
                        {
                            if (kv.Value.chenghao == gigdistoItem.roleVO.castChenghao)
                            {
                                tempCastaddValue = (kv.Value.add) / 100f;
                                break;
                            }
                        }
                        // The integer level sum is divided by 100f so it is not truncated. Level
                        // 12, title 1, add 30 and casting 40 give 22 / 100f + 0.3 × 40 / 100 =
                        // 0.22 + 0.12 = 0.34.
                        xishuValue = (gigdistoItem.roleVO.castingSldLv + gigdistoItem.roleVO.castChenghao * 10) / 100f + tempCastaddValue * gigdistoItem.roleVO.casting / 100;
                        xishuValue = (float)Math.Round(xishuValue, 3);
                    }
                    else if (gigdistoItem.castWorkChildType == (int)GlobalChildWorkIndex.CASTINGFABAO)
                    {
                        objDic["obj_jjLab_fabao"].GetComponent<UILabel>().text = "可提升成功率";
                    }
                    break;
            }
            objDic["obj_base_Num"].GetComponent<UILabel>().text = string.Format("{0}", value);
            objDic["obj_base_name"].GetComponent<UILabel>().text = name;
            // A skill value of 60 or more reveals the sprite beside the number, placed the same
            // way as the proficiency sprite.
            if (value >= 60)
            {
                objDic["obj_base_sprite"].SetActive(true);
                objDic["obj_base_sprite"].transform.localPosition = new Vector3(objDic["obj_base_Num"].GetComponent<UILabel>().width / 4, objDic["obj_base_Num"].transform.localPosition.y, 0);
            }
            // Only alchemy and casting get here. Every underscore in the template is replaced by
            // the level from NumToChinese.GetChineseNum followed by 级.
            if (chenghao != "")
            {
                string tempLevel = NumToChinese.GetChineseNum(shulianduLevel) + "级";
                string chenghap = chenghao.Replace("_", tempLevel);
                objDic["obj_sld_chenghao"].GetComponent<UILabel>().text = chenghap;
            }
            if (pinjieTitle != "")
            {
                objDic["obj_jjLab"].GetComponent<UILabel>().text = pinjieTitle;
                // Reaching the case's baseAdd switches number and percent sign to [ff5a39],
                // otherwise [ffebc6]; these [rrggbb]…[-] pairs are NGUI colour markup. The number
                // is the fraction times 100 rounded to one place, so 0.275 shows as 27.5.
                if (xishuValue >= baseAdd)
                {
                    objDic["obj_add_lab"].GetComponent<UILabel>().text = string.Format("[ff5a39]{0}[-]", System.Math.Round(xishuValue * 100, 1));
                    // Every case that sets pinjieTitle also sets a non-zero baseAdd, so the
                    // percent sign is always drawn when this block runs.
                    objDic["obj_xiao_fuhao"].GetComponent<UILabel>().text = baseAdd != 0 ? "[ff5a39]%[-]" : "";
                }
                else
                {
                    objDic["obj_add_lab"].GetComponent<UILabel>().text = string.Format("[ffebc6]{0}[-]", System.Math.Round(xishuValue * 100, 1));
                    objDic["obj_xiao_fuhao"].GetComponent<UILabel>().text = baseAdd != 0 ? "[ffebc6]%[-]" : "";
                }

                Vector3 tempVec3 = objDic["obj_add_lab"].transform.localPosition;
                // Repositioned on every fill because the number's width follows its text: x is the
                // number's x plus a quarter of its width plus 2, and y is fixed at -5.
                objDic["obj_xiao_fuhao"].transform.localPosition = new Vector3(tempVec3.x + objDic["obj_add_lab"].GetComponent<UILabel>().width / 4 + 2.0f, -5, 0);
            }
        }

        /** 是否展示休息 */
        public void ShowRoleInformation()
        {
            // The marker is reset to hidden first, so only the last branch below makes it visible.
            objDic["obj_rolePos"].GetComponent<UISprite>().alpha = 0;

            string roleStateChinese = _newRoleService.getRoleStatus(gigdistoItem.roleVO);
            // Checked in order: idle (workType 0, isDeath -1) hides the badge. A work type
            // different from roleWorkType, or any isDeath other than -1, shows the status text.
            // The same work type with a different child type at or above CASTINGZD also shows it.
            // What remains is a role already on this list's work, which gets the marker instead.
            if (roleVO.workType == 0 && roleVO.isDeath == -1)
            {
                /** 无状态 */
                objDic["obj_workType"].SetActive(false);
            }
            else if (roleVO.workType != gigdistoItem.roleWorkType || roleVO.isDeath != -1)
            {
                /** 有状态,弟子在队伍中 */
                objDic["obj_workType"].SetActive(true);
                objDic["obj_workType_lab"].GetComponent<UILabel>().text = roleStateChinese;

            }else if(roleVO.workChildType >= (int)GlobalChildWorkIndex.CASTINGZD && roleVO.workChildType != gigdistoItem.castWorkChildType)
            {
                /** 有状态,弟子在队伍中 */
                objDic["obj_workType"].SetActive(true);
                objDic["obj_workType_lab"].GetComponent<UILabel>().text = roleStateChinese;
            }
            else
            {
                /** 有状态，弟子不在队伍中 */
                objDic["obj_workType"].SetActive(false);
                objDic["obj_rolePos"].GetComponent<UISprite>().alpha = 1;
            }

            /** 不能操作的置灰 */
            this.setGray(!_newRoleService.judgeRoleCanDoOthers(roleVO));
        }
        /// <summary>
        /// ShowRoleInformation passes the negation of judgeRoleCanDoOthers. One new material from
        /// the Custom/MaskGray2 shader is shared by eight sprites, and false clears the material on
        /// the same eight. Any sprite added to one branch must be added to the other.
        /// </summary>
        private void setGray(bool isGray)
        {
            if (isGray)
            {
                Material grayMat = new Material(Shader.Find("Custom/MaskGray2"));
                objDic["obj_xinxiBg"].GetComponent<UISprite>().material = grayMat;
                objDic["obj_role_pic"].GetComponent<UISprite>().material = grayMat;
                objDic["obj_name_di"].GetComponent<UISprite>().material = grayMat;
                objDic["obj_workType"].GetComponent<UISprite>().material = grayMat;
                objDic["obj_jiacheng_bg"].GetComponent<UISprite>().material = grayMat;
                objDic["obj_sld_sprite"].GetComponent<UISprite>().material = grayMat;
                objDic["obj_base_sprite"].GetComponent<UISprite>().material = grayMat;
                objDic["obj_roleMask"].GetComponent<UISprite>().material = grayMat;
            }
            else
            {
                objDic["obj_xinxiBg"].GetComponent<UISprite>().material = null;
                objDic["obj_role_pic"].GetComponent<UISprite>().material = null;
                objDic["obj_name_di"].GetComponent<UISprite>().material = null;
                objDic["obj_workType"].GetComponent<UISprite>().material = null;
                objDic["obj_jiacheng_bg"].GetComponent<UISprite>().material = null;
                objDic["obj_sld_sprite"].GetComponent<UISprite>().material = null;
                objDic["obj_base_sprite"].GetComponent<UISprite>().material = null;
                objDic["obj_roleMask"].GetComponent<UISprite>().material = null;
            }
        }

        /// <summary>
        /// Hides the mask, bonus background, skill label and number, status badge, proficiency
        /// label and title, leaving name, portrait and marker.
        /// </summary>
        private void ShowRolesForTeam()
        {
            objDic["obj_roleMask"].SetActive(false);
            objDic["obj_jiacheng_bg"].SetActive(false);
            objDic["obj_base_name"].SetActive(false);
            objDic["obj_base_Num"].SetActive(false);
            objDic["obj_workType"].SetActive(false);
            objDic["obj_sld_name"].SetActive(false);
            objDic["obj_sld_chenghao"].SetActive(false);
            RoleStatusForTeam();
        }
        /** 展示是否在队伍中 */
        private void RoleStatusForTeam()
        {
            objDic["obj_rolePos"].GetComponent<UISprite>().alpha = 0;
            // For team setup the marker follows gigdistoItem.isTeam rather than the role's work
            // state.
            if (gigdistoItem.isTeam)
            {
                objDic["obj_rolePos"].GetComponent<UISprite>().alpha = 1;
            }
        }
        /// <summary>
        /// Every card receives this broadcast, and only the card whose role DBId matches shows its
        /// marker. The event data must be a RoleVO.
        /// </summary>
        private void pickStatusHandler(GEvent obj)
        {
            if (gigdistoItem.roleVO.DBId == (obj.data as RoleVO).DBId)
            {
                objDic["obj_rolePos"].GetComponent<UISprite>().alpha = 1;
            }
                
        }
        /// <summary>
        /// Either cancel event hides the marker only on the matching card; other cards keep their
        /// state.
        /// </summary>
        private void CancelStatusHandler(GEvent evt)
        {
            if (gigdistoItem.roleVO.DBId == (evt.data as RoleVO).DBId)
            {
                objDic["obj_rolePos"].GetComponent<UISprite>().alpha = 0;
            }
        }
        /// <summary>
        /// Every click, whatever the outcome, removes XSYD UI 16, 26, 32 and 394 and dispatches
        /// XSYD 17, 27, 33 and 395. Each targets the confirm button under SelectdiscipleUI(Clone),
        /// and Transform.Find gives null if that path is absent.
        /// </summary>
        public void pickHandler(GameObject go)
        {
            this.dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 16);
            this.dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(17, uiCanvas.transform.Find("SelectdiscipleUI(Clone)/Bg/obj_btn_sure")));
            this.dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 26);
            this.dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(27, uiCanvas.transform.Find("SelectdiscipleUI(Clone)/Bg/obj_btn_sure")));
            this.dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 32);
            this.dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(33, uiCanvas.transform.Find("SelectdiscipleUI(Clone)/Bg/obj_btn_sure")));
            this.dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 394);
            this.dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(395, uiCanvas.transform.Find("SelectdiscipleUI(Clone)/Bg/obj_btn_sure")));
            // Team setup accepts any disciple. Elsewhere the role service decides, and a refused
            // pick gets a toast and the failure sound instead of PICK_DISCIPLE.
            if (gigdistoItem.globaBuildIndex == GlobalBuildIndex.SETTEAM)
            {

                this.dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOSTUJOIN);
                this.dispatchEvent(GlobalEvent.PICK_DISCIPLE, roleVO);
                return;
            }
            else
            {
                if (_newRoleService.judgeRoleCanDoOthers(roleVO))
                {
                    this.dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOSTUJOIN);
                    this.dispatchEvent(GlobalEvent.PICK_DISCIPLE, roleVO);
                    return;
                }
                else
                {
                    string statusTitle = _newRoleService.getRoleStatus(roleVO);
                    // The toast reuses the same status string the card's badge shows.
                    string msg = "弟子" + statusTitle + ",无法操作";
                    this.dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, msg);
                    this.dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOSELECTINSTUFAIL);
                }
            }
        }
    }
}
