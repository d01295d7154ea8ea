/*
 * A Unity view, drawn at depth 80, that shows one skill of a role and lets the player raise its
 * skillLv. init takes the skill from the passed DDGongFaDetailData and calls updateUI. updateUI
 * fills the labels and sprites, rebuilds the requirement grid and picks m_skillLvUp from config.
 * The up button runs gfUpJudge, which needs updateUI to have run first because it reads
 * m_skillLvUp and the grid's child count. A successful raise changes the shared skill and role
 * objects in place, then broadcasts DD_GONGFA_UP, which gfUpHandler also listens for to refresh
 * when the skill Key matches.
 */
using ILRuntimeMVCS;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;


using Random = UnityEngine.Random;

namespace HotFix_XXGame.views
{
    public class DDGongFaXiuLianUIView : MVCSView
    {
        public static string NAME = "DDGongFaXiuLianUIView";

        /// <summary>
        /// Shared with the opener: roleVo and skill are the same objects other code holds, so the
        /// level and exp changes made here are seen outside this view.
        /// </summary>
        private DDGongFaDetailData m_gongFaDetailData;
        private models.ConfigModel m_configModel;
        private services.NewRoleService _newRoleService;
        private services.NewItemService _newItemService;
        private services.AchievementService achievementService;
        private services.AffairTaskService _affairTaskService;


        /// <summary>
        /// The skill on display; onNextGF swaps it, and everything else reads it.
        /// </summary>
        private models.vo.skill m_skill;
        /// <summary>
        /// Config entry for m_skill; updateUI looks it up again on each call so it stays paired
        /// with m_skill after onNextGF.
        /// </summary>
        private models.vo.skillMsg _skillMsg;
        /// <summary>
        /// Set by updateUI only when a config entry matches the current layer. It is never cleared,
        /// so it keeps the last match; gfUpJudge reads its CL1 and CL2 material pairs.
        /// </summary>
        private models.vo.newskillLvUp m_skillLvUp;

        public override void addComponent(GameObject obj)
        {

            obj.AddComponent<DDGongFaXiuLianUIView>();
        }

        public override void init()
        {

            // Everything below reads m_gongFaDetailData, so data must be a DDGongFaDetailData
            // carrying roleVo and skill.
            m_gongFaDetailData = data as DDGongFaDetailData;
            m_configModel = (models.ConfigModel)getModel(models.ConfigModel.NAME);
            achievementService = (services.AchievementService)getService(services.AchievementService.NAME);
            _newRoleService = (services.NewRoleService)getService(services.NewRoleService.NAME);
            _affairTaskService = (services.AffairTaskService)getService(services.AffairTaskService.NAME);
            _newItemService = (services.NewItemService)getService(services.NewItemService.NAME);

            m_skill = m_gongFaDetailData.skill;
            _skillMsg = m_configModel.skillMsgDic[m_skill.Key];
            updateUI();
        }

        public override void OnRegister()
        {
            // Listeners set here are undone by OnRemove only for the DD_GONGFA_UP event; the click
            // handlers go away with the objects.
            UIEventListener.Get(this.objDic["obj_zsy_bl_mask"]).onClick = onCloseHandler;
            UIEventListener.Get(this.objDic["obj_btn_up"]).onClick = onUpHandler;
            UIEventListener.Get(this.objDic["obj_btn_next"]).onClick = onNextGF;
            this.addEventListener(global::HotFix_XXGame.globals.GlobalEvent.DD_GONGFA_UP, this.gfUpHandler);

        }
        public override void OnRemove()
        {
            this.removeEventListener(global::HotFix_XXGame.globals.GlobalEvent.DD_GONGFA_UP, this.gfUpHandler);
        }
        public override int depth()
        {
            return 80;
        }

        private void onNextGF(GameObject btn)
        {
            // Collects the role's non-null skills in skillArr order, skipping empty slots.
            List<models.vo.skill> dIfaList = new List<models.vo.skill>();
            for (int i = 0; i < m_gongFaDetailData.roleVo.skillArr.Length; i++)
            {
                if (m_gongFaDetailData.roleVo.skillArr[i] != null)
                {
                    dIfaList.Add(m_gongFaDetailData.roleVo.skillArr[i]);
                }
            }

            // Wraps around: with skills [A, B, C], being on C moves to A, while being on A finds A
            // at index 0 and moves to B in the loop below. Skills are matched with ==.
            if (dIfaList[dIfaList.Count - 1] == m_skill)
            {

                m_skill = dIfaList[0];
                updateUI();
                return;
            }
            for (int i = 0; i < dIfaList.Count; i++)
            {
                if (dIfaList[i] == m_skill)
                {
                    m_skill = dIfaList[i + 1];
                    updateUI();
                    return;
                }
            }
        }

        /// <summary>
        /// Fires for any skill raised elsewhere; only a skill with the same Key as the one shown
        /// refreshes the role details and the view.
        /// </summary>
        private void gfUpHandler(global::ILRuntimeMVCS.GEvent gEvent)
        {
            if (gEvent.data == null)
            {
                return;
            }
            models.vo.skill sd = gEvent.data as models.vo.skill;
            if (sd == null)
            {
                return;
            }

            if (sd.Key == m_skill.Key)
            {
                m_gongFaDetailData.roleVo.DetailChange();
                updateUI();
            }

        }


        private void onCloseHandler(UnityEngine.GameObject btn)
        {
            // Reports the AnyGtGfLvUp target to the task service before destroying the window.
            _affairTaskService.UpdateCount(models.vo.TargetType.AnyGtGfLvUp, "", -1, true);
            GameObject.Destroy(this.gameObject);
        }



        private void onUpHandler(GameObject btn)
        {
            // Raising is allowed only when the role service says the role is free; otherwise a
            // toast is built from the role's status text.
            if (_newRoleService.judgeRoleCanDoOthers(m_gongFaDetailData.roleVo))
            {

                

                gfUpJudge();
            }
            else
            {
                string roleName = "弟子" + _newRoleService.getRoleStatus(m_gongFaDetailData.roleVo) + ",无法升级";
                this.dispatchEvent(global::HotFix_XXGame.globals.GlobalEvent.SHOW_TOAST_MSG, (object)roleName);
            }
        }

        private void gfUpJudge()
        {
            // Nothing happens once the skill is at its cap from GetSkillMaxLv.
            if (m_skill.skillLv >= GetSkillMaxLv()) { return; }

            // The exp table is indexed by lv minus one, with lv 5 sharing lv 4's column: lv 3
            // reads exp[2], and lv 4 and 5 both read exp[3].
            var skillLv = m_skill.lv == 5 ? 4 : m_skill.lv;

                // Cost is taken from the row for the next level, skillLv + 1.
                var needExp = m_configModel.skillLvUpDic[m_skill.skillLv + 1].exp[skillLv - 1];

            var hasExp = m_gongFaDetailData.roleVo.gfexp;


            int bookOneNum = 0;
            int bookTwoNum = 0;
            models.vo.ItemVO itemData = null;
            models.vo.ItemVO itemData1 = null;
            var WrapContainer = objDic["obj_need_grid"].transform;
            // The grid holds one child when updateUI added only its fixed item, and three when it
            // also added the two material items for the current layer. Material counts and item
            // objects are fetched only in the second case.
            if (WrapContainer.childCount > 1)
            {
                bookOneNum = _newItemService.GetCountByItemId(m_skillLvUp.CL1[0]);
                bookTwoNum = _newItemService.GetCountByItemId(m_skillLvUp.CL2[0]);

                itemData = _newItemService.GetFirstItemVoByItemId(m_skillLvUp.CL1[0], "-10000");
                itemData1 = _newItemService.GetFirstItemVoByItemId(m_skillLvUp.CL2[0], "-10000");
            }

                // Exp-only path: with just the fixed item in the grid, enough gfexp is the whole
                // requirement.
                if (hasExp >= needExp && WrapContainer.childCount == 1)
                {
                    // Both the skill and the role are changed in place; no copy is made.
                    m_skill.skillLv++;
                    m_gongFaDetailData.roleVo.gfexp -= needExp;

                    // Reaching the cap grants the skill achievement and closes the window. Unity's
                    // Destroy takes effect after the current frame, so the dispatches below still
                    // run.
                    if (m_skill.skillLv == GetSkillMaxLv())
                    {
                        achievementService.SkillUpAchievement(m_skill);
                        string roleName = "已升至满级";
                        this.dispatchEvent(global::HotFix_XXGame.globals.GlobalEvent.SHOW_TOAST_MSG, (object)roleName);


                        GameObject.Destroy(this.gameObject);
                    }
                    else
                    {
                        string roleName = "升级成功";
                        this.dispatchEvent(global::HotFix_XXGame.globals.GlobalEvent.SHOW_TOAST_MSG, (object)roleName);
                        updateUI();
                    }

                this.dispatchEvent(global::HotFix_XXGame.globals.GlobalEvent.DAILY_TASK_INFO_SEND, 40015);
                // This view listens for this event too, so if it reaches this view, gfUpHandler
                // refreshes the role details and the UI again.
                this.dispatchEvent(global::HotFix_XXGame.globals.GlobalEvent.DD_GONGFA_UP, (object)m_skill);

            }
                else
            {
                // Material path: needs the three-item grid, enough gfexp, and at least CL1[1] and
                // CL2[1] of the two items. For example, a CL1 of {id, 5} with 7 owned passes,
                // leaving 2.
                if (WrapContainer.childCount == 3 && hasExp >= needExp && m_skillLvUp.CL1[1] <= bookOneNum && m_skillLvUp.CL2[1] <= bookTwoNum)
                {
                    m_skill.skillLv++;
                    m_gongFaDetailData.roleVo.gfexp -= needExp;
                    // Counts are subtracted straight from the first ItemVO that
                    // GetFirstItemVoByItemId returned for each item id.
                    itemData.num -= m_skillLvUp.CL1[1];
                    itemData1.num -= m_skillLvUp.CL2[1];
                    if (m_skill.skillLv == GetSkillMaxLv())
                    {
                        achievementService.SkillUpAchievement(m_skill);
                        string roleName = "已升至满级";
                        this.dispatchEvent(global::HotFix_XXGame.globals.GlobalEvent.SHOW_TOAST_MSG, (object)roleName);

                        GameObject.Destroy(this.gameObject);
                    }
                    else
                    {
                        string roleName = "升级成功";
                        this.dispatchEvent(global::HotFix_XXGame.globals.GlobalEvent.SHOW_TOAST_MSG, (object)roleName);
                        updateUI();
                    }
                    this.dispatchEvent(global::HotFix_XXGame.globals.GlobalEvent.DAILY_TASK_INFO_SEND, 40015);
                    this.dispatchEvent(global::HotFix_XXGame.globals.GlobalEvent.DD_GONGFA_UP, (object)m_skill);
                // studyNum counts raises that used materials; updateUI compares it with each
                // entry's studysum to decide which layer entries still apply.
                m_skill.studyNum++;
            }
                else
                {
                    // Any unmet condition shows a single-button confirm popup in place of raising.
                    var popupData = new ConfirmPopupData();
                    popupData.popupDes = "弟子升级条件不足，无法升级";
                popupData.sureBtnDes = "确认";
                    popupData.isSingle = true;
                    dispatchEvent(global::HotFix_XXGame.globals.GlobalEvent.CREAT_GAME_OBJ, new models.vo.CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, views.ConfirmPopupView.NAME, popupData, false, 1f, Vector3.zero));
                }

            }
        }

        private void updateUI()
        {
           
            _skillMsg = m_configModel.skillMsgDic[m_skill.Key];
            objDic["obj_cengshu_num"].GetComponent<UILabel>().text = m_skill.skillLv + "/" + GetSkillMaxLv();
            if (m_skill.skillLv >= GetSkillMaxLv())
            {
                // At the cap the up button is hidden and the next-level label is blanked.
                objDic["obj_btn_up"].SetActive(false);
                objDic["obj_cengshu_num_1"].GetComponent<UILabel>().text ="";
            }
            else
            {
                objDic["obj_btn_up"].SetActive(true);
                objDic["obj_cengshu_num_1"].GetComponent<UILabel>().text = (m_skill.skillLv + 1) + "/" + GetSkillMaxLv();
            }

            // Only hurtType values 1 to 4 have entries in this lookup.
            Dictionary<int, string> typeDic = new Dictionary<int, string>() { { 1, "物攻" },{2,"法攻" }, { 3, "真实伤害" }, { 4, "治疗值" } };
            objDic["obj_label_attack"].GetComponent<UILabel>().text = typeDic[_skillMsg.hurtType] + "：";

            Dictionary<int, string> bgDic = new Dictionary<int, string>() { { 1, "xian" }, { 2, "shen" }, { 3, "mo" }, { 4, "ming" } };
            string bgColor;
            // A gfType without an entry leaves the background sprite as it was.
            if (bgDic.TryGetValue(m_skill.gfType, out bgColor))
            {
                objDic["obj_itemBg_big"].GetComponent<UISprite>().spriteName = "fajue_"+bgColor+"_di";
            }

            objDic["obj_gtzhonglei"].GetComponent<UISprite>().spriteName = "bia_use_" + _skillMsg.useType;
            objDic["obj_gf_lv"].GetComponent<UISprite>().spriteName = m_skill.lv.ToString();
            objDic["obj_gf_name"].GetComponent<UISprite>().spriteName = "skill_" + m_skill.Key;
            unitls.ChangeAtlasAndSprite.ChangeFajueIcon(objDic["obj_gf_icon"], m_skill, true);
            // Skills of skillType 3 show no numbers; their label and both value labels are blanked
            // below.
            if (_skillMsg.skillType != 3)
            {
                models.vo.SkillNumDataVO obj;
                models.vo.SkillNumDataVO nextObj;
                // The values table is indexed first by lv, then by skillLv; nextObj stays null at
                // the cap, which blanks the next-value label.
                obj = m_configModel.skillDataNum[m_skill.lv][m_skill.skillLv];
                nextObj = null;
                if (m_skill.skillLv+1 <= GetSkillMaxLv())
                {
                    nextObj = m_configModel.skillDataNum[m_skill.lv][m_skill.skillLv + 1];
                }

                // hurtType 4 shows the zl_ fields, every other hurtType the at_ fields. useType 1
                // picks the _dt column and 2 the _qt column; any other useType leaves both labels
                // untouched.
                if (_skillMsg.hurtType == 4)
                {
                    if (_skillMsg.useType == 1)
                    {
                        objDic["obj_gongfa_num"].GetComponent<UILabel>().text = obj.zl_dt + "";
                        if (nextObj != null)
                        {
                            objDic["obj_gongfa_num_1"].GetComponent<UILabel>().text = nextObj.zl_dt + "";
                        }
                        else
                        {
                            objDic["obj_gongfa_num_1"].GetComponent<UILabel>().text = "";
                        }
                    }
                    else if (_skillMsg.useType == 2)
                    {

                        objDic["obj_gongfa_num"].GetComponent<UILabel>().text = obj.zl_qt + "";
                        if (nextObj != null)
                        {
                            objDic["obj_gongfa_num_1"].GetComponent<UILabel>().text = nextObj.zl_qt + "";
                        }
                        else
                        {
                            objDic["obj_gongfa_num_1"].GetComponent<UILabel>().text = "";
                        }
                    }

                }
                else
                {
                    if (_skillMsg.useType == 1)
                    {
                        objDic["obj_gongfa_num"].GetComponent<UILabel>().text = obj.at_dt + "";
                        if (nextObj != null)
                        {
                            objDic["obj_gongfa_num_1"].GetComponent<UILabel>().text = nextObj.at_dt + "";
                        }
                        else
                        {
                            objDic["obj_gongfa_num_1"].GetComponent<UILabel>().text = "";
                        }
                    }

                    else if (_skillMsg.useType == 2)
                    {
                        objDic["obj_gongfa_num"].GetComponent<UILabel>().text = obj.at_qt + "";
                        if (nextObj != null)
                        {
                            objDic["obj_gongfa_num_1"].GetComponent<UILabel>().text = nextObj.at_qt + "";
                        }
                        else
                        {
                            objDic["obj_gongfa_num_1"].GetComponent<UILabel>().text = "";
                        }
                    }
                }
            }
            else
            {
                objDic["obj_label_attack"].GetComponent<UILabel>().text ="";
                objDic["obj_gongfa_num"].GetComponent<UILabel>().text = "";
                objDic["obj_gongfa_num_1"].GetComponent<UILabel>().text = "";
            }
            

            // gfType 0 hides the type sprite through alpha, not SetActive.
            if (m_skill.gfType != 0)
            {

                objDic["obj_gf_type"].GetComponent<UISprite>().spriteName = "gt_type_" + m_skill.gfType;
                objDic["obj_gf_type"].GetComponent<UISprite>().alpha = 1;
            }
            else
            {
                objDic["obj_gf_type"].GetComponent<UISprite>().alpha = 0;
            }




            objDic["obj_nowCeng"].GetComponent<UILabel>().text = unitls.NumToChinese.GetChineseNum(m_skill.skillLv) + "层";





            // Rebuilds the requirement grid from empty: first one item with fixed id and counts,
            // then possibly two material items. gfUpJudge later tells these cases apart by child
            // count.
            NGUITools.DestroyChildren(objDic["obj_need_grid"].transform);
            GFXiuXiItemData xx = new GFXiuXiItemData();
            xx.itemNum = 30;
            xx.hasItemNum = 60;
            xx.itemId = 106002;
            xx.m_skill = m_skill;
            xx.m_gongFaDetailData = m_gongFaDetailData;
            var ItemGrid = objDic["obj_need_grid"].transform;
            dispatchEvent(global::HotFix_XXGame.globals.GlobalEvent.CREAT_GAME_OBJ, new models.vo.CreatObjVO("ui_4/dadian/gtgf/newgf/GFxiulianNeedItem", ItemGrid, GFXiuXiItem.NAME, xx, false, 1f, Vector3.zero));
            ItemGrid.GetComponent<UIGrid>().Reposition();

            // Keys pack three digits: key / 100 must equal lv, and the tens digit must be 1 for
            // hurtType 1 or 2 and 3 otherwise. Key 312 gives 3 and 1, so it matches a lv 3 skill
            // with hurtType up to 2, and only while studyNum is below that entry's studysum.
            foreach (var item in m_configModel.newskillLvUpDic)
            {
                if (item.Key / 100 == m_skill.lv)
                {
                    if ((item.Key / 10) % 10 == (m_skill.hurtType <= 2 ? 1 : 3) && m_skill.studyNum<item.Value.studysum)
                    {
                        Debug.Log(item);
                        Debug.Log("================");
                        // Material items appear only when the current layer equals the entry's
                        // ceng. CL1 and CL2 each hold an item id at [0] and a required count at
                        // [1].
                        if (m_skill.skillLv == item.Value.ceng)
                        {
                            m_skillLvUp = item.Value;
                            GFXiuXiItemData xx0 = new GFXiuXiItemData();
                            xx0.m_gongFaDetailData = m_gongFaDetailData;
                            xx0.itemId = item.Value.CL1[0];
                            xx0.itemNum = item.Value.CL1[1];
                            xx0.m_skill = m_skill;

                            xx0.hasItemNum = _newItemService.GetCountByItemId(item.Value.CL1[0]);
                            dispatchEvent(global::HotFix_XXGame.globals.GlobalEvent.CREAT_GAME_OBJ, new models.vo.CreatObjVO("ui_4/dadian/gtgf/newgf/GFxiulianNeedItem", ItemGrid, GFXiuXiItem.NAME, xx0, false, 1f, Vector3.zero));

                            GFXiuXiItemData xx1 = new GFXiuXiItemData();
                            xx1.m_gongFaDetailData = m_gongFaDetailData;
                            xx1.itemId = item.Value.CL2[0];
                            xx1.itemNum = item.Value.CL2[1];
                            xx1.m_skill = m_skill;
                            xx1.hasItemNum = _newItemService.GetCountByItemId(item.Value.CL2[0]);
                            dispatchEvent(global::HotFix_XXGame.globals.GlobalEvent.CREAT_GAME_OBJ, new models.vo.CreatObjVO("ui_4/dadian/gtgf/newgf/GFxiulianNeedItem", ItemGrid, GFXiuXiItem.NAME, xx1, false, 1f, Vector3.zero));
                        }
                        // The unlock labels are written for every matching entry, so the last
                        // match in dictionary enumeration order is what shows.
                        objDic["obj_jiesuo_label"].GetComponent<UILabel>().text = item.Value.ceng + "";
                        objDic["obj_jiesuo_jj"].GetComponent<UILabel>().text = unitls.Utils.GetJingJieName(item.Value.jj);
                       

                    }
                }
            }
        }

        /// <summary>
        /// The cap depends on skillType and lv: skillType 3 reads fzSkillMaxLv, every other type
        /// reads gjzlSkillMaxLv. It relies on _skillMsg belonging to the current m_skill.
        /// </summary>
        public int GetSkillMaxLv()
        {
            if (_skillMsg.skillType == 3)
            {
                return m_configModel.fzSkillMaxLv[m_skill.lv];
            }
            else
            {
                return m_configModel.gjzlSkillMaxLv[m_skill.lv];
            }
            
        }

        /// <summary>
        /// Linear scan of the role's learned skills, matching on Key; the result is true on the
        /// first match and false for an empty list.
        /// </summary>
        public bool hasLearnedGf(models.vo.RoleVO roleVo, int gfId)
        {
            for (int i = 0; i < roleVo.learnSkillList.Count; i++)
            {
                if (roleVo.learnSkillList[i].Key == gfId)
                {
                    return true;
                }
            }
            return false;
        }


    }

    /// <summary>
    /// Input handed to the view through data; this view reads roleVo and skill.
    /// </summary>
    public class DDGongFaDetailData
    {
        public bool isFuDian;
        public bool isReplace;
        public models.vo.RoleVO roleVo;
        public models.vo.ItemVO itemVo;
        public models.vo.skill skill;
      
    }


}
