/*
 * Shows a detail panel for one gt entry of a role and lets the player open an upgrade panel, open
 * a change panel or take the gt off. init reads the models and services, casts the view data to
 * DDGongTiDetailData, keeps its gongti in m_gt and calls updateUI, which fills names, rank
 * sprites, colors, passive-skill text, unlock states and the attribute summary from m_gt and
 * ConfigModel tables. OnRegister binds the buttons and three global events, and OnRemove unbinds
 * the same three events. The up and change buttons first ask NewRoleService whether the role can
 * act, then dispatch CREAT_GAME_OBJ with a CreatObjVO for the next panel, or show a toast.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class DDGongTiDetailUIView : MVCSView
    {
        /// <summary>
        /// Identifier string for this view, in the same form as the NAME values passed to
        /// CreatObjVO below.
        /// </summary>
        public static string NAME = "DDGongTiDetailUIView";
        /// <summary>
        /// View data cast in init; supplies the role (roleVo) and the gt (gongti) shown here.
        /// </summary>
        DDGongTiDetailData m_gongTiDetailData = null;
        ConfigModel m_configModel = null;
        GameModel m_gameModel = null;
        NewRoleService _newRoleService;
        /// <summary>
        /// Set once in init from m_gongTiDetailData.gongti; every render and key comparison below
        /// reads it.
        /// </summary>
        gt m_gt;
        RedPointModel _redPointModel;
        RedPointService _redPointService;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DDGongTiDetailUIView>();
        }

        public override void init()
        {
            m_configModel = getModel(ConfigModel.NAME) as ConfigModel;
            m_gameModel = getModel(GameModel.NAME) as GameModel;
            _newRoleService = getService(NewRoleService.NAME) as NewRoleService;
            m_gongTiDetailData = this.data as DDGongTiDetailData;
            // These direct casts throw InvalidCastException on a wrong type, unlike the as casts
            // above, which give null.
            _redPointModel = (RedPointModel)getModel(RedPointModel.NAME);
            _redPointService = (RedPointService)getService(RedPointService.NAME);
            m_gt = m_gongTiDetailData.gongti;
            updateUI();
        }

        public override void OnRegister()
        {
            // Clicking the background mask closes the panel through onClose.
            UIEventListener.Get(this.objDic["obj_zsy_bl_mask"]).onClick = onClose;
            // Unity's GameObject truth test is false when the object is null or destroyed;
            // updateUI may DestroyImmediate obj_btn_up, so these checks skip buttons that are
            // gone.
            if (this.objDic["obj_btn_up"] as GameObject)
            {
                UIEventListener.Get(this.objDic["obj_btn_up"]).onClick = onUpHandler;
            }
            if (this.objDic["obj_btn_change"] as GameObject)
            {
                UIEventListener.Get(this.objDic["obj_btn_change"]).onClick = onChangeHandler;
            }
            if (this.objDic["obj_btn_down"] as GameObject)
            {
                UIEventListener.Get(this.objDic["obj_btn_down"]).onClick = onDownGt;
            }
            // Each listener added here has a matching removeEventListener in OnRemove; keep the
            // two lists in step.
            this.addEventListener(GlobalEvent.DD_GONGTI_UP, gtUpHandler);
            this.addEventListener(GlobalEvent.GONGTI_CHANGE_UPDATE, changeHandler);
            this.addEventListener(GlobalEvent.REFRESH_RED_POINT, RefreshRedPoint);
        }
        public override void OnRemove()
        {
            this.removeEventListener(GlobalEvent.REFRESH_RED_POINT, RefreshRedPoint);
            this.removeEventListener(GlobalEvent.GONGTI_CHANGE_UPDATE, changeHandler);
            this.removeEventListener(GlobalEvent.DD_GONGTI_UP, gtUpHandler);
        }

        public override int depth()
        {
            return 80;
        }

        private void gtUpHandler(GEvent gEvent)
        {
            // Only an upgrade event whose gt has the same Key as m_gt refreshes this panel; events
            // with null data, other types or other gts are ignored.
            if (gEvent.data == null) return;
            gt gt = gEvent.data as gt;
            if (gt == null) return;
            if (gt.Key == m_gt.Key)
            {
                // Marks the role's details as changed before redrawing with the updated m_gt.
                m_gongTiDetailData.roleVo.DetailChange();
                updateUI();
            }
        }

        /// <summary>
        /// Every path destroys the panel: null data, another type, a different Key or the same Key.
        /// The branches differ only in whether a log line is written.
        /// </summary>
        private void changeHandler(GEvent obj)
        {
            gt gt = obj.data as gt;
            if (gt != null)
            {
                if (gt.Key != m_gt.Key)
                {
                    Destroy(this.gameObject);
                    return;
                }

                Debug.Log("功体卸下，删除详情页");
                Destroy(gameObject);
                return;
            }
            Debug.Log("功体卸下，删除详情页");
            Destroy(gameObject);
        }

        private void onClose(GameObject btn)
        {
            // Tells role-detail listeners that this panel is closing before the object is
            // destroyed.
            this.dispatchEvent(GlobalEvent.DD_ROLEDETAIL_CHANGE_STATUS);
            GameObject.Destroy(this.gameObject) ;
        }

        private void onUpHandler(GameObject btn)
        {
            // Upgrading is allowed only when the role can do other actions; otherwise a toast
            // names the role's current status.
            if (_newRoleService.judgeRoleCanDoOthers(m_gongTiDetailData.roleVo))
            {
                //准备传递的数据
                GtUpUiData gtUpUiData = new GtUpUiData();
                gtUpUiData.roleVO = m_gongTiDetailData.roleVo;
                // The upgrade panel gets both the role and the gt through GtUpUiData.
                gtUpUiData.gt = m_gt;

                //创建UI
                CreatObjVO creatObjVO = new CreatObjVO("ui_4/dadian/gtgf/DDGongTiUpUI", uiCanvas.transform, DDGongTiUpUIView.NAME, gtUpUiData);

                //派发UI创建事件
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, creatObjVO);
            }
            else
            {
                // Toast text joins a fixed prefix, the status string from getRoleStatus and a
                // fixed suffix.
                string tip = "弟子" + _newRoleService.getRoleStatus(m_gongTiDetailData.roleVo) + ",无法进阶";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, tip);
            }
        }
        private void onChangeHandler(GameObject btn)
        {
            // Same gate as onUpHandler, here guarding the change panel, which gets role and gt
            // through ChangeGtData.
            if (_newRoleService.judgeRoleCanDoOthers(m_gongTiDetailData.roleVo))
            {
                ChangeGtData gtData = new ChangeGtData();
                gtData.role = m_gongTiDetailData.roleVo;
                gtData.gt = m_gt;
                //创建UI
                CreatObjVO creatObjVO = new CreatObjVO("ui_4/dadian/gtgf/GongTiChangeUI", uiCanvas.transform, GongTiChangeUI.NAME, gtData);
                //派发UI创建事件
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, creatObjVO);
            }
            else
            {
                // Same toast pattern as the upgrade refusal, with a different suffix.
                string tip = "弟子" + _newRoleService.getRoleStatus(m_gongTiDetailData.roleVo) + ",无法更换功体";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, tip);
            }
        }

        private void onDownGt(GameObject btn)
        {
            // Clears every slot of the role's gtArr, not only a slot holding m_gt.
            for (int i = 0; i < m_gongTiDetailData.roleVo.gtArr.Length; i++)
            {
                m_gongTiDetailData.roleVo.gtArr[i] = null;
            }

            //派发 功体变化的事件 ,如果是 当前选中的弟子 则 刷新 功体
            m_gongTiDetailData.roleVo.DetailChange();
            dispatchEvent(GlobalEvent.DD_GONGTI_CHANGE);

            _redPointService.RefreshRoleGtEquipRedPointWithDispatchEvent(m_gongTiDetailData.roleVo);

            dispatchEvent(GlobalEvent.DD_ROLEDETAIL_CHANGE_STATUS);
            Destroy(this.gameObject);
        }

        /// <summary>
        /// 刷新UI
        /// </summary>
        private void updateUI()
        {
            // The name sprite is chosen by the gt Key turned into a string.
            objDic["obj_gt_name"].GetComponent<UILabel>().text = m_gt.name;
            objDic["obj_gt_nameSp"].GetComponent<UISprite>().spriteName = m_gt.Key.ToString();

            objDic["obj_jianjieLab"].GetComponent<UILabel>().text = "简介";
            ChangeAtlasAndSprite.ChangeGtIcon(objDic["obj_gt_icon"], m_gt, true);
            Debug.Log("功体等级" + m_gt.lv);

            int lv = m_gt.lv;
            // Levels 1–4 each pick a rank sprite, name background, rank object and name color;
            // level 5 reuses the level 4 look. Any other level leaves these widgets as they were.
            switch (lv)
            {
                case 1:
                    objDic["obj_pinjie"].GetComponent<UISprite>().spriteName = "huang";
                    objDic["obj_namedi"].GetComponent<UISprite>().spriteName = "zidise----";
                    SetSpine("huang");
                    objDic["obj_gt_name"].GetComponent<UILabel>().color = new Color((0xaa) / 255f, (0xee) / 255f, (0xd7) / 255f);
                    break;
                case 2:
                    objDic["obj_pinjie"].GetComponent<UISprite>().spriteName = "xuan";
                    objDic["obj_namedi"].GetComponent<UISprite>().spriteName = "zidise--";
                    SetSpine("xuan");
                    objDic["obj_gt_name"].GetComponent<UILabel>().color = new Color((0x72) / 255f, (0xa5) / 255f, (0xbc) / 255f);
                    break;
                case 3:
                    objDic["obj_pinjie"].GetComponent<UISprite>().spriteName = "di";
                    objDic["obj_namedi"].GetComponent<UISprite>().spriteName = "zidise---";
                    SetSpine("di");
                    objDic["obj_gt_name"].GetComponent<UILabel>().color = new Color((0xbc) / 255f, (0x73) / 255f, (0x94) / 255f);
                    break;
                case 4:
                    objDic["obj_pinjie"].GetComponent<UISprite>().spriteName = "tian";
                    objDic["obj_namedi"].GetComponent<UISprite>().spriteName = "zidise-";
                    SetSpine("tian");
                    objDic["obj_gt_name"].GetComponent<UILabel>().color = new Color((0xef) / 255f, (0xc2) / 255f, (0x81) / 255f);
                    break;
                case 5:     //先天功
                    objDic["obj_pinjie"].GetComponent<UISprite>().spriteName = "tian";
                    objDic["obj_namedi"].GetComponent<UISprite>().spriteName = "zidise-";
                    SetSpine("tian");
                    objDic["obj_gt_name"].GetComponent<UILabel>().color = new Color((0xef) / 255f, (0xc2) / 255f, (0x81) / 255f);
                    break;
            }

            //物理 魔法 神魂 命魂技能属性
            UILabel path1 = objDic["obj_sxName_1"].GetComponent<UILabel>();
            UILabel path2 = objDic["obj_sxName_2"].GetComponent<UILabel>();
            UILabel path3 = objDic["obj_sxName_3"].GetComponent<UILabel>();

            Transform lvRoot1 = this.objDic["obj_jiesuo1"].transform;
            Transform lvRoot2 = this.objDic["obj_jiesuo2"].transform;
            Transform lvRoot3 = this.objDic["obj_jiesuo3"].transform;

            // Level 1 hides the second and third decorations, level 2 hides only the third;
            // nothing in this method sets them active again.
            if (m_gt.lv <= 1)
            {
                this.objDic["obj_adorn_2"].SetActive(false);
                this.objDic["obj_adorn_3"].SetActive(false);
            }
            else if (m_gt.lv <= 2)
            {
                this.objDic["obj_adorn_3"].SetActive(false);
            }

            // A skill id of 0 means no skill and gives an empty label; any other id is looked up
            // in bdjnDic and shown in brackets.
            path1.text = m_gt.bd1 == 0 ? "" : "[" + this.m_configModel.bdjnDic[m_gt.bd1].name + "]";
            path2.text = m_gt.bd5 == 0 ? "" : "[" + this.m_configModel.bdjnDic[m_gt.bd5].name + "]";
            path3.text = m_gt.bd10 == 0 ? "" : "[" + this.m_configModel.bdjnDic[m_gt.bd10].name + "]";

            // Offset is label width / 4 + 80 with integer division; a width of 203 gives 50 + 80 =
            // 130.
            lvRoot1.localPosition = new Vector3((path1.width / 4) + 80, lvRoot1.localPosition.y, 0);
            lvRoot2.localPosition = new Vector3((path2.width / 4) + 80, lvRoot2.localPosition.y, 0);
            lvRoot3.localPosition = new Vector3((path3.width / 4) + 80, lvRoot3.localPosition.y, 0);

            // Background width simplifies to width / 4 + 110; a label width of 200 gives 50 + 110
            // = 160.
            objDic["obj_sxName1_bg"].GetComponent<UIWidget>().width = 220 + (path1.width / 4 - 110);
            objDic["obj_sxName2_bg"].GetComponent<UIWidget>().width = 220 + (path2.width / 4 - 110);
            objDic["obj_sxName3_bg"].GetComponent<UIWidget>().width = 220 + (path3.width / 4 - 110);


            objDic["obj_shuxing_1"].GetComponent<UILabel>().text = m_gt.bd1 == 0 ? "" : this.m_configModel.bdjnDic[m_gt.bd1].msg;
            objDic["obj_shuxing_2"].GetComponent<UILabel>().text = m_gt.bd5 == 0 ? "" : this.m_configModel.bdjnDic[m_gt.bd5].msg;
            objDic["obj_shuxing_3"].GetComponent<UILabel>().text = m_gt.bd10 == 0 ? "" : this.m_configModel.bdjnDic[m_gt.bd10].msg;


            // Types 1–4 choose the type sprite; any other type leaves the sprite as it was.
            int typeId = m_gt.type;
            switch (typeId)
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
            }

            objDic["obj_shuxing"].GetComponent<UILabel>().text = "属性加成:";

            int nowChongLv;
            // Level 5 shares the level 4 entry, so the table index is lv − 1 with 5 mapped to 4;
            // level 2 reads gtLvBattle[1], level 5 reads gtLvBattle[3].
            nowChongLv = (lv == 5) ? 4 : lv;

            // When nowChong equals the level's cap, the upgrade button is removed at once, so
            // Reposition below lays out the grid without it.
            if (m_gt.nowChong == m_configModel.gtLvBattle[nowChongLv - 1])
            {
                if (objDic["obj_btn_up"] as GameObject)
                {
                    UnityEngine.Object.DestroyImmediate(objDic["obj_btn_up"]);
                }
            }

            // Shows nowChong as a Chinese numeral followed by the layer character.
            objDic["obj_lable_pinjie"].GetComponent<UILabel>().text = NumToChinese.GetChineseNum(m_gt.nowChong) + "重";

            objDic["obj_jiesuo1"].GetComponent<UISprite>().spriteName = "1chongtian-1";
            // The second skill unlocks at 5 layers; below that its background is hidden, its icons
            // use the locked sprites and its texts turn grey.
            if (m_gt.nowChong < 5)
            {
                objDic["obj_sxName2_bg"].SetActive(false);
                objDic["obj_jiesuo2"].GetComponent<UISprite>().spriteName = "5chongtian-0";
                objDic["obj_adorn_2"].GetComponent<UISprite>().spriteName = "dian-2";
                objDic["obj_sxName_2"].GetComponent<UILabel>().color = new Color((0x85) / 255f, (0x81) / 255f, (0x76) / 255f);
                objDic["obj_shuxing_2"].GetComponent<UILabel>().color = new Color((0x85) / 255f, (0x81) / 255f, (0x76) / 255f);
            }
            else
            {
                objDic["obj_sxName2_bg"].SetActive(true);
                objDic["obj_jiesuo2"].GetComponent<UISprite>().spriteName = "5chongtian-1";
                objDic["obj_adorn_2"].GetComponent<UISprite>().spriteName = "dian-1";
                objDic["obj_sxName_2"].GetComponent<UILabel>().color = new Color(0xff / 255f, (0xe6) / 255f, (0xa2) / 255f);
                objDic["obj_shuxing_2"].GetComponent<UILabel>().color = new Color((0xed) / 255f, (0xd4) / 255f, (0x8f) / 255f);
            }

            // The third skill unlocks at 8 layers for level 3 and at 10 for other levels; level 3
            // at 8 is unlocked, level 4 at 8 is still locked.
            if (m_gt.nowChong < (m_gt.lv == 3 ? 8 : 10))
            {
                objDic["obj_sxName3_bg"].SetActive(false);
                objDic["obj_jiesuo3"].GetComponent<UISprite>().spriteName = m_gt.lv == 3 ? "8chongtian-0" : "10chongtian-0";
                objDic["obj_adorn_3"].GetComponent<UISprite>().spriteName = "dian-2";
                objDic["obj_sxName_3"].GetComponent<UILabel>().color = new Color((0x85) / 255f, (0x81) / 255f, (0x76) / 255f);
                objDic["obj_shuxing_3"].GetComponent<UILabel>().color = new Color((0x85) / 255f, (0x81) / 255f, (0x76) / 255f);
            }
            else
            {
                objDic["obj_sxName3_bg"].SetActive(true);
                objDic["obj_jiesuo3"].GetComponent<UISprite>().spriteName = m_gt.lv == 3 ? "8chongtian-1" : "10chongtian-1";
                objDic["obj_adorn_3"].GetComponent<UISprite>().spriteName = "dian-1";
                objDic["obj_sxName_3"].GetComponent<UILabel>().color = new Color(0xff / 255f, (0xe6) / 255f, (0xa2) / 255f);
                objDic["obj_shuxing_3"].GetComponent<UILabel>().color = new Color((0xed) / 255f, (0xd4) / 255f, (0x8f) / 255f);
            }


            // Re-lays out the button grid after the upgrade button may have been destroyed.
            objDic["obj_btnGrid"].GetComponent<UIGrid>().Reposition();

            string shuLabStr = "";
            // Asks ConfigModel for this gt's fight data with −1 as the second argument; its
            // hasShuxingNameList names the attribute members to show.
            FightDataGTVO gtFightAtt = m_configModel.GetFightDataGtvo(m_gt, -1);
            int tmpShuxingValue = 0;
            for (int i = 0; i < gtFightAtt.hasShuxingNameList.Count; i++)               //会获得的属性名字列表
            {
                tmpShuxingValue = 0;
                Debug.Log(string.Format("工体Id-{0}--工体属性加成数量{1}--{2}", m_gt.Key, gtFightAtt.hasShuxingNameList.Count, gtFightAtt.hasShuxingNameList[i]));
                // Resolves each name by reflection: a field on the runtime type, then a field on
                // its base type, then a property two levels up. Every value is unboxed to int.
                FieldInfo tmpField = gtFightAtt.GetType().GetField(gtFightAtt.hasShuxingNameList[i]);
                if (tmpField == null)
                {
                    tmpField = gtFightAtt.GetType().BaseType.GetField(gtFightAtt.hasShuxingNameList[i]);
                    if (tmpField == null)
                    {
                        PropertyInfo tmpPropertrtInfo = gtFightAtt.GetType().BaseType.BaseType.GetProperty(gtFightAtt.hasShuxingNameList[i]);
                        // If no earlier level matched, this uses the property from two levels up;
                        // a name found nowhere leaves tmpPropertrtInfo null and throws.
                        tmpShuxingValue = tmpShuxingValue + (int)tmpPropertrtInfo.GetValue(gtFightAtt);
                    }
                    else
                    {
                        tmpShuxingValue = tmpShuxingValue + (int)tmpField.GetValue(gtFightAtt);
                    }
                }
                else
                {
                    tmpShuxingValue = tmpShuxingValue + (int)tmpField.GetValue(gtFightAtt);
                }

                // Zero-valued attributes are left out of the summary.
                if (tmpShuxingValue != 0)
                {
                    // Percent attributes are stored in tenths: a value of 125 prints as +12.5%.
                    if (Utils.IsPercent(gtFightAtt.hasShuxingNameList[i]))
                    {
                        shuLabStr += GetAttributesNameZh.getNameZh(gtFightAtt.hasShuxingNameList[i]) + "   " + "+" + tmpShuxingValue / 10f + "%";
                    }
                    else
                    {
                        // Entries are appended one after another with no separator between them.
                        shuLabStr += GetAttributesNameZh.getNameZh(gtFightAtt.hasShuxingNameList[i]) + "   " + "+" + tmpShuxingValue;
                    }
                }
            }
            objDic["obj_shuxing_lab"].GetComponent<UILabel>().text = shuLabStr;
            Vector2 loc = objDic["obj_shuxing_lab"].transform.localPosition;

        }

        /// <summary>
        /// 设置spine
        /// </summary>
        /// <param name="folder"></param>
        private void SetSpine(string folder)
        {
            // Turns off all four spine objects and all four rank objects, then turns on only obj_
            // plus the given name; the spine objects stay off.
            objDic["obj_spine_huang"].SetActive(false);
            objDic["obj_spine_xuan"].SetActive(false);
            objDic["obj_spine_di"].SetActive(false);
            objDic["obj_spine_tian"].SetActive(false);
            objDic["obj_di"].SetActive(false);
            objDic["obj_xuan"].SetActive(false);
            objDic["obj_huang"].SetActive(false);
            objDic["obj_tian"].SetActive(false);
            objDic["obj_" + folder].SetActive(true);
        }

        /// <summary>
        /// Linear scan of learnGtList; true on the first entry whose Key equals gtId, false for an
        /// empty list or no match.
        /// </summary>
        public bool hasLearnedGt(RoleVO roleVo,int gtId)
        {
            for (int i = 0; i < roleVo.learnGtList.Count; i++)
            {
                if (roleVo.learnGtList[i].Key == gtId)
                {
                    return true;
                }
            }
            return false;
        }

        protected override void ShowRedPoint()
        {
            // Turns on the change-button red point if any shown entry has the gt-equip VoId and a
            // key whose second underscore-separated part equals this role's DBId.
            foreach (var item in _redPointModel.CurRedPointDatas)
            {
                if (item.Value.VoId == "ZD_@roleId_@tabId_gtEquip" && item.Value.IsShow)
                {
                    string[] strs = item.Key.Split('_');
                    // Entries for other roles are skipped, so only this role's red point can light
                    // the dot.
                    if (strs[1] != m_gongTiDetailData.roleVo.DBId) continue;


                    // This method only ever switches the dot on; RefreshRedPoint hides it first so
                    // it matches the current data.
                    objDic["obj_redPoint_change"].SetActive(true);
                }
            }
        }
        void RefreshRedPoint(GEvent obj)
        {
            // Hides the dot before recomputing, so a red point that is gone leaves it hidden.
            objDic["obj_redPoint_change"].SetActive(false);

            ShowRedPoint();
        }
        
    }

    /// <summary>
    /// Payload built in onUpHandler and carried by CreatObjVO to the upgrade panel: the role and
    /// the gt to upgrade.
    /// </summary>
    public class GtUpUiData
    {
        public RoleVO roleVO;
        public gt gt;
    }
}
