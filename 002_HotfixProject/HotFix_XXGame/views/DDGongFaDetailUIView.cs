/*
 * Shows the detail panel for one skill (功法) of a disciple, and lets the player level it, swap it,
 * or look up where its item is obtained. init reads the DDGongFaDetailData passed in, caches the
 * models and services, and draws the panel through updateUI, which also fills the buff rows
 * through GetTsxgAttr. Button handlers either open another UI by dispatching CREAT_GAME_OBJ and
 * destroying this one, or change the shared role and skill objects in place and then redraw.
 * gfUpHandler listens for DD_GONGFA_UP so the panel redraws when the same skill is leveled
 * elsewhere.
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

namespace HotFix_XXGame.views
{
    /// <summary>
    /// MVCS view for the skill detail popup; its data must be a DDGongFaDetailData whose skill is
    /// set, because init and updateUI dereference it at once.
    /// </summary>
    public class DDGongFaDetailUIView : MVCSView
    {
        public static string NAME = "DDGongFaDetailUIView";

        /// <summary>
        /// Shared with the opener: roleVo, skill and itemVo are the same objects other views read,
        /// so edits here change game state directly.
        /// </summary>
        private DDGongFaDetailData m_gongFaDetailData;

        private GameModel m_gameModel;
        private ConfigModel m_configModel;
        private NewRoleService _newRoleService;
        private AchievementService achievementService; //成就系统

        /// <summary>
        /// Same skill object as m_gongFaDetailData.skill, so skillLv changes made here appear on
        /// the role's copy too.
        /// </summary>
        private skill m_skill;

        private bool m_btnPressed; //按钮是否点击
        /// <summary>
        /// Seconds built up since the last repeat step in gameUpdate; reset to 0 after each step
        /// and by stopUpdate.
        /// </summary>
        private float m_addTime;
        /// <summary>
        /// Cleared in init and set once gfUpJudge passes its max-level check.
        /// </summary>
        private bool m_hasRunUpFun;

        private AffairTaskService _affairTaskService; //任务系统

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DDGongFaDetailUIView>();
        }


        public override void init()
        {
            m_btnPressed = false;
            m_addTime = 0;
            m_hasRunUpFun = false;
            m_gongFaDetailData = data as DDGongFaDetailData;
            m_gameModel = getModel(GameModel.NAME) as GameModel;
            m_configModel = getModel(ConfigModel.NAME) as ConfigModel;
            achievementService = getService(AchievementService.NAME) as AchievementService;
            _newRoleService = getService(NewRoleService.NAME) as NewRoleService;
            _affairTaskService = (AffairTaskService) getService(AffairTaskService.NAME);

            m_skill = m_gongFaDetailData.skill;
            // Runs after every field above is set, because updateUI reads the models, the skill
            // and roleVo.
            updateUI();
        }


        public override void OnRegister()
        {
            // Clicking the background mask closes the panel; the upgrade button uses onPress
            // rather than onClick, so it gets a pressed flag.
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = onCloseHandler;
            UIEventListener.Get(objDic["obj_btn_up"]).onPress = onUpHandler;
            UIEventListener.Get(objDic["obj_btn_change"]).onClick = onChangeHandler;
            UIEventListener.Get(objDic["obj_btn_get"]).onClick = onGetGF;
            // Paired with removeEventListener in OnRemove so a destroyed panel does not keep
            // getting level-up events.
            addEventListener(GlobalEvent.DD_GONGFA_UP,gfUpHandler);
        }


        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.DD_GONGFA_UP,gfUpHandler);
        }


        public override int depth()
        {
            // Draw depth that places this popup above lower UI layers.
            return 80;
        }

        /// <summary>
        /// Opens the item source popup for the skill's book item; the item id is 700000 plus the
        /// skill key, so key 123 looks up item 700123 in ItemVODic and ItemFromCfgDic, and both
        /// lookups throw if the entry is missing.
        /// </summary>
        private void onGetGF(GameObject btn)
        {
            ItemFromData itemFromData = new ItemFromData();
            itemFromData.m_itemVO = m_configModel.ItemVODic[700000 + m_skill.Key];
            itemFromData.fromID = m_configModel.ItemFromCfgDic[itemFromData.m_itemVO.itemId].fromIDs;
            // A null source list, or one holding only 0, means no source is set up, so the popup
            // is skipped and only a log line is written.
            if (itemFromData.fromID==null ||(itemFromData.fromID.Length ==1 && itemFromData.fromID[0]==0))
            {
                Debug.Log("fromid没有");
                return;
            } 
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,new CreatObjVO("ui/other/ItemFormPopup",uiCanvas.transform,ItemFromView.NAME,itemFromData));
        }
        /// <summary>
        /// 监听功法升级
        /// </summary>
        /// <param name="gEvent"></param>
        private void gfUpHandler(GEvent gEvent)
        {
            // Other listeners may dispatch this event with no data or with data of another type;
            // both are ignored.
            if (gEvent.data == null)
            {
                return;
            }
            skill sk = gEvent.data as skill;
            if (sk == null)
            {
                return;
            }

            // Only redraws when the leveled skill is the one shown here; DetailChange recalculates
            // the role's stats first, so the redraw shows current values.
            if (sk.Key == m_skill.Key)
            {
                m_gongFaDetailData.roleVo.DetailChange();//功法属性变更
                updateUI();
            }
        }

        private void onCloseHandler(GameObject btn)
        {
            
            //计算任务进度
            _affairTaskService.UpdateCount(TargetType.AnyGtGfLvUp,"",-1,true);
            
            Destroy(gameObject);
        }

        /// <summary>
        /// Unequips the shown skill: it finds the first slot in the role's skill array with a
        /// matching key, sets that slot to null without moving the other slots, recalculates stats,
        /// tells listeners that equipped skills changed, and closes.
        /// </summary>
        private void onDownHandler(GameObject go)
        {
            if (!hasLearnedGf(m_gongFaDetailData.roleVo, m_skill.Key))
            {
                return;
            }

            Debug.Log("点击卸下");

            skill[] skillArr = m_gongFaDetailData.roleVo.skillArr;
            for (int i = 0; i < skillArr.Length; i++)
            {
                if (skillArr[i] == null)
                {
                    continue;
                }

                if (skillArr[i].Key == m_skill.Key)
                {
                    skillArr[i] = null;
                    m_gongFaDetailData.roleVo.DetailChange();
                    dispatchEvent(GlobalEvent.DD_GONGFA_CHANGE);
                    Destroy(this.gameObject);
                    return;
                }
            }
        }

        /// <summary>
        /// Hands off to the cultivation UI: this panel is destroyed through DestroyService and
        /// DDGongFaXiuLianUI is created with the same data object.
        /// </summary>
        private void onUpHandler(GameObject btn, bool isPressed)
        {
            ((DestroyService) getService(DestroyService.NAME)).DestroyObj(gameObject);
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO("ui_4/dadian/gtgf/newgf/DDGongFaXiuLianUI", uiCanvas.transform, DDGongFaXiuLianUIView.NAME,
                    data));
        }

        /// <summary>
        /// Repeat upgrade while held: deltaTime is added each frame while m_btnPressed is true, and
        /// gfUpJudge runs once the total passes 0.2 s, which gives about five attempts per second.
        /// </summary>
        protected override void gameUpdate()
        {
            if (m_btnPressed)
            {
                m_addTime += Time.deltaTime;
                if (m_addTime > 0.2f)
                {
                    m_addTime = 0;
                    gfUpJudge();
                }
            }
        }

        /// <summary>
        /// 功法升级逻辑
        /// </summary>
        private void gfUpJudge()
        {
            // Level 99 is the cap, and no config row is looked up past it.
            if (m_skill.skillLv >= 99)
            {
                return;
            }

            m_hasRunUpFun = true;
            // The cost comes from the row for the next level, with the column picked by skill
            // grade: grade 1 to 4 use index 0 to 3, and grade 5 reuses index 3. For example,
            // skillLv 10 and lv 3 read skillLvUpDic[11].exp[2]; a row or grade outside the table
            // throws.
            int lvUpNum = m_configModel.skillLvUpDic[m_skill.skillLv + 1].exp[
                (m_skill.lv == 5 ? 4 : m_skill.lv) - 1];
            // The role's shared gfexp pool pays for the level; at lvUpNum 300 and gfexp 500, the
            // skill gains one level and 200 remains.
            if (m_gongFaDetailData.roleVo.gfexp >= lvUpNum)
            {
                //升级
                m_skill.skillLv++;
                m_gongFaDetailData.roleVo.gfexp -= lvUpNum;


                // Reaching the cap stops the repeat timer, reports the achievement, shows a toast
                // and closes the panel.
                if (m_skill.skillLv == 99)
                {
                    //功法满级成就通知
                    achievementService.SkillUpAchievement(m_skill);
                    stopUpdate(); //达到满级时 在增加后直接停止升级  加按钮抬起时不请求
                    String str = "已升至满级";
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, str);
                    // Unity's Destroy takes effect at the end of the frame, so the task and
                    // level-up dispatches below still run on the max-level path.
                    Destroy(gameObject);
                }
                else
                {
                    String str = "升级成功";
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, str);
                    updateUI();
                }


                //功法升级任务打点
                dispatchEvent(GlobalEvent.DAILY_TASK_INFO_SEND, 40015);
                // The same event this view listens for; other views showing the skill, and
                // gfUpHandler, redraw from it.
                dispatchEvent(GlobalEvent.DD_GONGFA_UP, m_skill);
            }
            else
            {
                //派发提示特训点数不够
                stopUpdate();

                ConfirmPopupData confirmPopupData = new ConfirmPopupData();
                confirmPopupData.popupDes = "弟子经验不足，无法升级";
                confirmPopupData.sureBtnDes = "确认";
                confirmPopupData.isSingle = true;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME,
                        confirmPopupData));
            }
        }

        /// <summary>
        /// Ends the repeat cycle started by m_btnPressed and resets the timer, so the next press
        /// waits a full 0.2 s.
        /// </summary>
        private void stopUpdate()
        {
            m_btnPressed = false;
            m_addTime = 0;
        }


        /// <summary>
        /// Learning from a skill book, checked in this order: no disciple gives a toast, a disciple
        /// busy elsewhere gives a toast with its status, a realm too low for the skill grade gives
        /// a popup, and an already learned skill gives a popup.
        /// </summary>
        private void onStudyHandler(GameObject btn)
        {
            if (m_gongFaDetailData.roleVo == null)
            {
                var str = "暂未开放学习路径，请去正殿修习";
                //派发提示
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, str);
                return;
            }

            //所有者不可操作 给提示
            if (!_newRoleService.judgeRoleCanDoOthers(m_gongFaDetailData.roleVo))
            {
                var str = "弟子" + _newRoleService.getRoleStatus(m_gongFaDetailData.roleVo) + ",无法修习";
                //派发提示
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, str);
                return;
            }


            if (!_newRoleService.canLearnGt(m_gongFaDetailData.roleVo, m_skill.lv))
            {
                //派发提示功法不满足
                ConfirmPopupData confirmPopupData = new ConfirmPopupData();
                confirmPopupData.popupDes = "境界不足，无法学习，请先提升弟子境界。";
                confirmPopupData.sureBtnDes = "确认";
                confirmPopupData.isSingle = true;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME,
                        confirmPopupData));
                return;
            }

            if (hasLearnedGf(m_gongFaDetailData.roleVo, m_skill.Key))
            {
                //派发提示功法已学
                ConfirmPopupData confirmPopupData = new ConfirmPopupData();
                confirmPopupData.popupDes = "该弟子已经学习过该功法，无法重复学习。";
                confirmPopupData.sureBtnDes = "确认";
                confirmPopupData.isSingle = true;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME,
                        confirmPopupData));
                return;
            }

            // A new skill object is built from config instead of reusing m_skill, so the learned
            // copy starts from its own config values.
            m_gongFaDetailData.roleVo.learnSkillList.Add(m_configModel.creatNewSkill(m_skill.Key)); //弟子对象 添加功法对象
            // Uses one copy of the book item; its count is changed in place on the shared item
            // object.
            m_gongFaDetailData.itemVo.num--; //功法数量--
            m_gongFaDetailData.roleVo.DetailChange(); //属性变更
            dispatchEvent(GlobalEvent.DD_LEARN_GTGF,
                new DDMPResData() {_type = 2, _id = m_skill.Key}); //派发弟子修习功法通知
            dispatchEvent(GlobalEvent.DD_LEARDED_GTGF_NOTICE);

            ConfirmPopupData confirmPopupData2 = new ConfirmPopupData();
            confirmPopupData2.popupDes = "已修习完功法 【" + m_skill.name + "】";
            confirmPopupData2.sureBtnDes = "确认";
            confirmPopupData2.isSingle = true;
            // This view is only destroyed when the player confirms the success popup, so it stays
            // open until then.
            confirmPopupData2.sureCB = (o =>
            {
                Destroy(gameObject);
            });
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME,
                    confirmPopupData2));
        }

        /// <summary>
        /// Opens the skill replace UI for the current disciple, unless there is none or the
        /// disciple is busy, and then closes this panel.
        /// </summary>
        private void onChangeHandler(GameObject btn)
        {
            if (m_gongFaDetailData.roleVo == null)
            {
                return;
            }

            //所有者不可操作 给提示

            if (!_newRoleService.judgeRoleCanDoOthers(m_gongFaDetailData.roleVo))
            {
                var str = "弟子" + _newRoleService.getRoleStatus(m_gongFaDetailData.roleVo) + ",无法更换功法";
                //派发提示
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, str);
                return;
            }


            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/gtgf/DDGtGfReplaceUI",uiCanvas.transform,DDGfReplaceUIView.NAME,m_gongFaDetailData.roleVo));
            Destroy(gameObject);
        }

        /// <summary>
        /// 刷新ui
        /// </summary>
        private void updateUI()
        {
            // Visibility is set in several steps and later steps override earlier ones: learned
            // state, then isReplace, then the level cap, then isFuDian, which runs last and hides
            // both buttons whatever came before.
            if (m_gongFaDetailData.roleVo != null)
            {
                //按钮是否显示
                objDic["obj_btn_up"].SetActive(hasLearnedGf(m_gongFaDetailData.roleVo, m_skill.Key));
                objDic["obj_btn_change"].SetActive(hasLearnedGf(m_gongFaDetailData.roleVo, m_skill.Key));
            }
            else
            {
                //按钮是否显示
                objDic["obj_btn_up"].SetActive(false);
                objDic["obj_btn_change"].SetActive(false);
            }


            //替换功法 后续点进去是显示 隐藏按钮
            if (m_gongFaDetailData.isReplace)
            {
                objDic["obj_btn_change"].SetActive(false);
            }


            // At the cap the upgrade button is hidden; below it, the button shows for any disciple
            // at all, which replaces the learned check made above.
            if (m_skill.skillLv >= 99)
            {
                objDic["obj_btn_up"].SetActive(false);
            }
            else
            {
                objDic["obj_btn_up"].SetActive(false);
                if (m_gongFaDetailData.roleVo != null)
                {
                    objDic["obj_btn_up"].SetActive(true);
                    SetGfLvupUI();
                }
            }

            //功法属性 显示
            objDic["obj_attack_num"].GetComponent<UILabel>().text = m_skill.radixNum.ToString();

            // Maps gfType 1 to 5 to a frame name suffix; any other type leaves the frame sprite as
            // it was.
            Dictionary<int, string> bgColorDic = new Dictionary<int, string>();
            bgColorDic.Add(1, "xian");
            bgColorDic.Add(2, "mo");
            bgColorDic.Add(3, "shen");
            bgColorDic.Add(4, "ming");
            bgColorDic.Add(5, "yao");
            //显示外框
            string bgColor;
            if (bgColorDic.TryGetValue(m_skill.gfType, out bgColor))
            {
                objDic["obj_itemBg_big"].GetComponent<UISprite>().spriteName = "fajue_" + bgColor + "_di"; //fajue_xian_di
            }

            objDic["obj_gtzhonglei"].GetComponent<UISprite>().spriteName = "usetype_" + m_skill.useType;
            objDic["obj_gfattack"].GetComponent<UISprite>().spriteName = "hurttype_" + m_skill.hurtType;
            objDic["obj_gf_lv"].GetComponent<UISprite>().spriteName = m_skill.lv.ToString();
            objDic["obj_gf_name"].GetComponent<UISprite>().spriteName = "skill_" + m_skill.Key;
            objDic["obj_jianjieLab"].GetComponent<UILabel>().text = m_skill.msg;

            // The icon is swapped through the shared helper, which picks the atlas and sprite for
            // this skill.
            HotFix_XXGame.unitls.ChangeAtlasAndSprite.ChangeFajueIcon(objDic["obj_gf_icon"], m_skill, true);
            Debug.Log("功法等级" + m_skill.lv);


            // Shown attack grows linearly with level: radixNum 50, num 5 and skillLv 10 show 100.
            objDic["obj_attack_num"].GetComponent<UILabel>().text =
                (m_skill.radixNum + m_skill.num * m_skill.skillLv).ToString();


            // Type 0 has no type icon, so the sprite is made fully transparent rather than
            // deactivated.
            if (m_skill.gfType != 0)
            {
                objDic["obj_gf_type"].GetComponent<UISprite>().spriteName = "gt_type_" + m_skill.gfType;
                objDic["obj_gf_type"].GetComponent<UISprite>().alpha = 1;
            }
            else
            {
                objDic["obj_gf_type"].GetComponent<UISprite>().alpha = 0;
            }

            Debug.Log("-----------------" + m_skill.msg);
            objDic["obj_jichu_lable"].GetComponent<UILabel>().text = m_skill.msg;



            if (m_gongFaDetailData.isFuDian)
            {
                objDic["obj_btn_up"].SetActive(false);
                objDic["obj_btn_change"].SetActive(false);
                // In this mode the layer text is fixed at ninety-nine, whatever the real skillLv
                // is.
                objDic["obj_nowCeng"].GetComponent<UILabel>().text = "九十九层";
                
            }
            else
            {
                // The level is written as Chinese numerals plus 层, for example 12 becomes 十二层.
                objDic["obj_nowCeng"].GetComponent<UILabel>().text = HotFix_XXGame.unitls.NumToChinese.GetChineseNum(m_skill.skillLv) + "层";
            }
            
            // Fills the buff rows last, because it moves the extra attributes panel using the
            // description label's height set just above.
            GetTsxgAttr();
        }

        /// <summary>
        /// Runs only when a disciple is present and the skill is below the cap; it reads the
        /// next-level cost with the same row and column rule as gfUpJudge, so its lookup throws in
        /// the same cases.
        /// </summary>
        private void SetGfLvupUI() //刷新升级ui
        {
            if (m_skill.skillLv < 99)
            {
                int lvUpNum = m_configModel.skillLvUpDic[m_skill.skillLv + 1].exp[
                    (m_skill.lv == 5 ? 4 : m_skill.lv) - 1];
            }
            float myExp = m_gongFaDetailData.roleVo.gfexp;
        }

        /// <summary>
        /// Fills numbered effect rows in order: each nonzero buff or debuff id takes the next slot
        /// from 1, so with buf1 and debuf2 set, slot 1 shows buf1 and slot 2 shows debuf2. Up to
        /// eight rows can be used, and each needs matching objDic entries and a bufDic entry.
        /// </summary>
        private void GetTsxgAttr()
        {
            if (m_skill == null)
            {
                return;
            }

            ConfigModel m_configModel = getModel(ConfigModel.NAME) as ConfigModel;
            string content = "";
            // The slot counter starts at 1 again on every redraw, so after a level-up the same
            // rows are overwritten instead of added.
            int addNum = 0;

            if (m_skill.buf1 != 0)
            {
                addNum++;
                content = m_configModel.bufDic[m_skill.buf1].name;
                objDic["obj_numHurt_lable" + addNum].GetComponent<UILabel>().text = content;
                content = m_configModel.bufDic[m_skill.buf1].msg + "\n";
                objDic["obj_tsxg_lable" + addNum].GetComponent<UILabel>().text = content;
                content = m_skill.gl1.ToString();
                objDic["obj_gailv" + addNum].GetComponent<UILabel>().text = "触发概率:" + content;
                objDic["obj_jineng" + addNum].SetActive(true);
            }

            if (m_skill.buf2 != 0)
            {
                addNum++;
                content = m_configModel.bufDic[m_skill.buf2].name;
                objDic["obj_numHurt_lable" + addNum].GetComponent<UILabel>().text = content;
                content = m_configModel.bufDic[m_skill.buf2].msg + "\n";
                objDic["obj_tsxg_lable" + addNum].GetComponent<UILabel>().text = content;
                content = m_skill.gl2.ToString();
                objDic["obj_gailv" + addNum].GetComponent<UILabel>().text = "触发概率:" + content;
                objDic["obj_jineng" + addNum].SetActive(true);
            }

            if (m_skill.buf3 != 0)
            {
                addNum++;
                content = m_configModel.bufDic[m_skill.buf3].name;
                objDic["obj_numHurt_lable" + addNum].GetComponent<UILabel>().text = content;
                content = m_configModel.bufDic[m_skill.buf3].msg + "\n";
                objDic["obj_tsxg_lable" + addNum].GetComponent<UILabel>().text = content;
                content = m_skill.gl3.ToString();
                objDic["obj_gailv" + addNum].GetComponent<UILabel>().text = "触发概率:" + content;
                objDic["obj_jineng" + addNum].SetActive(true);
            }

            if (m_skill.buf4 != 0)
            {
                addNum++;
                content = m_configModel.bufDic[m_skill.buf4].name;
                objDic["obj_numHurt_lable" + addNum].GetComponent<UILabel>().text = content;
                content = m_configModel.bufDic[m_skill.buf4].msg + "\n";
                objDic["obj_tsxg_lable" + addNum].GetComponent<UILabel>().text = content;
                content = m_skill.gl4.ToString();
                objDic["obj_gailv" + addNum].GetComponent<UILabel>().text = "触发概率:" + content;
                objDic["obj_jineng" + addNum].SetActive(true);
            }

            if (m_skill.debuf1 != 0)
            {
                addNum++;
                content = m_configModel.bufDic[m_skill.debuf1].name;
                objDic["obj_numHurt_lable" + addNum].GetComponent<UILabel>().text = content;
                content = m_configModel.bufDic[m_skill.debuf1].msg + "\n";
                objDic["obj_tsxg_lable" + addNum].GetComponent<UILabel>().text = content;
                content = m_skill.gl1.ToString();
                objDic["obj_gailv" + addNum].GetComponent<UILabel>().text = "触发概率:" + content;
                objDic["obj_jineng" + addNum].SetActive(true);
            }

            if (m_skill.debuf2 != 0)
            {
                addNum++;
                content = m_configModel.bufDic[m_skill.debuf2].name;
                objDic["obj_numHurt_lable" + addNum].GetComponent<UILabel>().text = content;
                content = m_configModel.bufDic[m_skill.debuf2].msg + "\n";
                objDic["obj_tsxg_lable" + addNum].GetComponent<UILabel>().text = content;
                content = m_skill.gl2.ToString();
                objDic["obj_gailv" + addNum].GetComponent<UILabel>().text = "触发概率:" + content;
                objDic["obj_jineng" + addNum].SetActive(true);
            }

            if (m_skill.debuf3 != 0)
            {
                addNum++;
                content = m_configModel.bufDic[m_skill.debuf3].name;
                objDic["obj_numHurt_lable" + addNum].GetComponent<UILabel>().text = content;
                content = m_configModel.bufDic[m_skill.debuf3].msg + "\n";
                objDic["obj_tsxg_lable" + addNum].GetComponent<UILabel>().text = content;
                content = m_skill.gl3.ToString();
                objDic["obj_gailv" + addNum].GetComponent<UILabel>().text = "触发概率:" + content;
                objDic["obj_jineng" + addNum].SetActive(true);
            }

            if (m_skill.debuf4 != 0)
            {
                addNum++;
                content = m_configModel.bufDic[m_skill.debuf4].name;
                objDic["obj_numHurt_lable" + addNum].GetComponent<UILabel>().text = content;
                content = m_configModel.bufDic[m_skill.debuf4].msg + "\n";
                objDic["obj_tsxg_lable" + addNum].GetComponent<UILabel>().text = content;
                content = m_skill.gl4.ToString();
                objDic["obj_gailv" + addNum].GetComponent<UILabel>().text = "触发概率:" + content;
                objDic["obj_jineng" + addNum].SetActive(true);
            }

            UILabel jichuLable = objDic["obj_jichu_lable"].GetComponent<UILabel>();
            // The extra panel moves down and the scroll clip shrinks by one sixth of the
            // description height. With label height 120 the panel drops 20 units and the clip
            // becomes 608 by 285. The shift is applied to the current position each time this
            // runs.
            Vector3 jichuPanlePos = objDic["obj_gffujia"].transform.localPosition;
            objDic["obj_gffujia"].transform.localPosition =
                new Vector3(jichuPanlePos.x, jichuPanlePos.y - jichuLable.height / 6, 0);
            objDic["obj_ScrollView"].GetComponent<UIPanel>().baseClipRegion =
                new Vector4(0, 0, 608, 305 - jichuLable.height / 6);
        }

        /// <summary>
        /// 查询是否已修习此功法
        /// </summary>
        /// <param name="roleVo">弟子vo</param>
        /// <param name="gfId">功法id</param>
        /// <returns>是否</returns>
        public bool hasLearnedGf(RoleVO roleVo, int gfId)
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
}
