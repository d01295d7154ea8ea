/*
 * Runs the retreat screen: it shows one slot of the retreat dictionary, the building's level and
 * speed bonus, and the retreat and breakthrough buttons. init looks up the services and models,
 * then shows either the slot passed in as data or the first occupied slot. UpdateUI switches
 * panels by comparing the role's end time with server time, and gameUpdate refreshes the countdown
 * every frame. OnRegister registers the view with JLZServices, which later calls the
 * IJLZBackHandlerToUI methods. A breakthrough runs onPoJing, then an optional pill dialog, then
 * startPojing, the lightning animation, spineComplete and StartTuPo; the result returns through
 * ThroughHandler or Throughfailure.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using Spine;
using Spine.Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// The view must be registered with JLZServices (done in OnRegister) before the service's
    /// callbacks can reach it; OnRemove undoes this.
    /// </summary>
    class JlzUIView : MVCSView, IJLZBackHandlerToUI
    {
        public static string NAME = "JlzUIView";
        JLZServices JServices;
        NewItemService _newItemService;
        JLZModel jlzModel;
        ConfigModel configModel;
        GameModel gameModel;
        NewRoleModel _newRoleModel;

        /// <summary>
        /// Set true in startPojing and cleared by ThroughHandler and Throughfailure; while true,
        /// TiaoXiEnd does not redraw, so the breakthrough animation is not interrupted.
        /// </summary>
        public bool isPojing = false;//是否在播破境动画

        RoleVO showRole = null;//界面显示的角色
        private int danYaoNum;
        private int danYaoTotalNum;
        int tpGL;
        /// <summary>
        /// Key into jlzModel.ClosedRoleDic, counted from 1; getFistClosed falls back to 1 when no
        /// slot is occupied.
        /// </summary>
        public int CurKengwei = 0;//当前界面展示=坑位号
        /// <summary>
        /// OnUpLv returns at once while this is true; allAboutLvUp and the end of the level-up
        /// animation reset it.
        /// </summary>
        public bool isMove;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<JlzUIView>();
        }
        public override void init()
        {
            // Two BGM names are sent together, as the event's string-array payload.
            dispatchEvent(GlobalEvent.PLAY_BGM_OBO, new string[] { "bgm_juling_duan", "bgm_juling" });
            JServices = getService(JLZServices.NAME) as JLZServices;
            _newItemService = getService(NewItemService.NAME) as NewItemService;
            jlzModel = getModel(JLZModel.NAME) as JLZModel;
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            gameModel = getModel(GameModel.NAME) as GameModel;
            _newRoleModel = getModel(NewRoleModel.NAME) as NewRoleModel;
            // The level labels depend only on jlzModel.lv, so they are filled before any slot is
            // chosen.
            allAboutLvUp();
            isPojing = false;
            if (data != null)
            {
                // Data is the slot number chosen by the caller; the dictionary indexer throws if
                // that key is missing, and a null entry leaves showRole null, so UpdateUI shows
                // the empty state.
                CurKengwei = (int)data;
                showRole = jlzModel.ClosedRoleDic[CurKengwei];
                UpdateUI();
            }
            else
            {
                getFistClosed();
            }
        }
        /// <summary>
        /// Scans slots 1 to maxIndex inclusive and keeps the first non-null role; for example, slot
        /// 1 null and slot 2 holding a role gives CurKengwei 2. If none is found, showRole stays
        /// null and CurKengwei is 1.
        /// </summary>
        private void getFistClosed()
        {
            showRole = null;
            CurKengwei = 1;
            for (int i = 1; i <= jlzModel.maxIndex; i++)
            {
                RoleVO tempRole;
                if (jlzModel.ClosedRoleDic.TryGetValue(i, out tempRole))
                {
                    if (tempRole != null)
                    {
                        showRole = tempRole;
                        CurKengwei = i;
                        break;
                    }
                }
            }
            UpdateUI();
        }

        //全部于建筑升级相关的UI
        public void allAboutLvUp()
        {
            isMove = false;
            objDic["obj_text_lv2"].GetComponent<UILabel>().text = NumToChinese.GetChineseNum(jlzModel.lv) + "级";
            // The config entry for the current level must exist, or the indexer throws.
            objDic["obj_speed_add"].GetComponent<UILabel>().text = configModel.JlzLvupVODic[jlzModel.lv].expadd + "%";
        }

        public override void OnRegister()
        {
            // Registers so JLZServices can push level-up, retreat and breakthrough results back
            // through this view's interface methods.
            JServices.register(this);
            UIEventListener.Get(objDic["obj_lvup"]).onClick = OnUpLv;
            UIEventListener.Get(objDic["obj_btn_close"]).onClick = CloseUIView;
            UIEventListener.Get(objDic["obj_help"]).onClick = HelpHandler;
            UIEventListener.Get(objDic["obj_btn_selectRole"]).onClick = OpenSelectdisciple;
            UIEventListener.Get(objDic["obj_btn_Terminate"]).onClick = OnTerminate;             // 终止调息
            UIEventListener.Get(objDic["obj_btn_pojing"]).onClick = onPoJing;                                //破境
            UIEventListener.Get(objDic["obj_btn_tiaoxizhong"]).onClick = JiaSuTiaoxi;                        //1X 加速
            // All three slot buttons share one handler, which reads the slot number from the
            // clicked object's name.
            UIEventListener.Get(objDic["obj_keng_1"]).onClick = OnKengClick;                        //点击坑位
            UIEventListener.Get(objDic["obj_keng_2"]).onClick = OnKengClick;
            UIEventListener.Get(objDic["obj_keng_3"]).onClick = OnKengClick;
            addEventListener(GlobalEvent.BUILD_ENOUGH_LVUP, buildEnoughLvupHandler);
            addEventListener(GlobalEvent.JLZ_START_POJING, StartPojingHandler);
        }

        public override void OnRemove()
        {
            JServices.logout(this);
            removeEventListener(GlobalEvent.BUILD_ENOUGH_LVUP, buildEnoughLvupHandler);
            removeEventListener(GlobalEvent.JLZ_START_POJING, StartPojingHandler);
        }

        public override int depth()
        {
            return 1;
        }

        /// <summary>
        /// Plays the Spine clip "1" once at normal speed. The level labels change later, on the
        /// clip's "color" event, while the button glow is refreshed at once and the new level is
        /// sent on as CJ_INFO_SEND data.
        /// </summary>
        public void buildLvupHandler(int lv, int addVelocitybonus)
        {
            objDic["obj_lvSpine"].SetActive(true);
            TrackEntry tempEntry = objDic["obj_lvSpine"].GetComponent<SkeletonAnimation>().state.SetAnimation(0, "1", false);
            objDic["obj_lvSpine"].GetComponent<SkeletonAnimation>().state.TimeScale = 1;
            tempEntry.Complete += lvupSineComplete;
            tempEntry.Event += lvupSpineEvent;
            InitLvStatusUI();
            dispatchEvent(GlobalEvent.CJ_INFO_SEND, new System.ValueTuple<int, int>((int)CaiJiIndex.JLZULEVEL, lv));
        }
        public void lvupSpineEvent(TrackEntry trackIndex, Spine.Event e)
        {
            // Only the "color" event updates the labels, so the text changes in step with the
            // visual effect.
            if (e.Data.Name == "color")
            {
                //数据也在这个时间点改变
                objDic["obj_text_lv2"].GetComponent<UILabel>().text = NumToChinese.GetChineseNum(jlzModel.lv) + "级";
                objDic["obj_speed_add"].GetComponent<UILabel>().text = configModel.JlzLvupVODic[jlzModel.lv].expadd + "%";
            }
        }
        private void lvupSineComplete(TrackEntry trackEntry)
        {
            isMove = false;
        }

        //炼体池升级成功或者开始的时候，根据材料和元宝想过不足改变button上光效的显示
        private void InitLvStatusUI()
        {
            // A null result means the building is at its highest level.
            LvupNeedVO vo = jlzModel.needBuildLvup();
            bool isup = true;
            //当前进度没有达到最大等级时，刚好炼体池材料都破或者只差元宝情况下要显示光效
            if (vo != null)
            {
                // The next level's item id list sets how many material entries are compared;
                // proNumArr and hasProNumArr are read at the same indexes.
                int[] needProidArr = configModel.JlzLvupVODic[jlzModel.lv + 1].proIdArr;
                for (int i = 0; i < needProidArr.Length; i++)
                {
                    if (vo.proNumArr[i] > vo.hasProNumArr[i])
                    {
                        isup = false;
                        break;
                    }
                }
                // Having enough rmb overrides a material shortage. For example, 3 needed and 2
                // owned sets isup false, but rmb at or above bq_rmb sets it back to true.
                if (gameModel.rmb >= vo.bq_rmb)
                {
                    isup = true;
                }
                // The glow animation and the plain sprite are exclusive: one shows exactly when
                // the other is hidden.
                objDic["obj_lvSpine_huo"].SetActive(isup);
                objDic["obj_lv_sprite"].GetComponent<UISprite>().enabled = !isup;
            }
            else//当前进度已达最大等级不显示光效
            {
                objDic["obj_lvSpine_huo"].SetActive(false);
                objDic["obj_lv_sprite"].GetComponent<UISprite>().enabled = false;
            }
        }

        /// <summary>
        /// Runs every frame; the countdown only applies when a role is shown.
        /// </summary>
        protected override void gameUpdate()
        {
            if (showRole == null)
                return;
            ShowCountDown();
        }
        /// <summary>
        /// 一直通天
        /// </summary>
        /// <param name="baseRoleDataVo"></param>
        public void ThroughHandler(BaseRoleDataVO baseRoleDataVo)
        {
            JlzEndData data = new JlzEndData();
            data.roleVo = showRole;
            // A change of +1 tells the result screen the role rose one realm; the old role data
            // lets it show the before and after.
            data.jjChange = 1;
            data.oldRoleDataVO = baseRoleDataVo;
            data.isForcedOut = false;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/jlz/JlzEndUI", uiCanvas.transform, JlzEndUIView.NAME, data));
            isPojing = false;
            // After the result screen opens, the view reselects the first occupied slot instead of
            // keeping the current one.
            getFistClosed();
        }
        /// <summary>
        /// 通天失败
        /// </summary>
        public void Throughfailure(int downLv, BaseRoleDataVO baseRoleDataVo, bool isForcedOut)
        {
            JlzEndData data = new JlzEndData();
            data.roleVo = showRole;
            //境界下降
            data.jjChange = downLv * -1;
            data.oldRoleDataVO = baseRoleDataVo;
            data.isForcedOut = isForcedOut;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/jlz/JlzEndUI", uiCanvas.transform, JlzEndUIView.NAME, data));
            isPojing = false;
            getFistClosed();
        }
        //弟子调息结束切下一个信息
        public void TiaoXiEnd(RoleVO roleVo)
        {
            //在闭关打开游历过程中，调息结束发生数值变化
            if (roleVo.DBId == showRole.DBId)
            {
                if (isPojing == false)
                    UpdateUI();
            }
        }

        //新开始调息
        public void StartTiaoxi(int index, RoleVO roleVo)
        {
            // A newly started retreat takes over the display, even if another slot was being
            // viewed.
            showRole = roleVo;
            CurKengwei = index;
            UpdateUI();
        }
        private void buildEnoughLvupHandler(GEvent evt)
        {
            LvupNeedVO vo = evt.data as LvupNeedVO;
            // BUILD_ENOUGH_LVUP is shared by buildings; only the JLZ index is handled here, and
            // vo.obj must hold a boxed int level.
            if (vo.buildIndex == GlobalBuildIndex.JLZ)
            {
                int lv = (int)vo.obj;
                JServices.buildLvup(lv);
            }
        }
        private void StartPojingHandler(GEvent evt)
        {
            // The payload is an int; any positive value means a pill is eaten.
            int eat = (int)evt.data;
            startPojing(eat > 0);
        }
        public void OnKengClick(GameObject obj)
        {

            // Only the last character of the object name is parsed, so a name ending in 3 gives
            // slot 3, and slot numbers above 9 cannot be represented.
            int index = Convert.ToInt32(obj.name.Last().ToString());
            // Empty slots and the slot already shown are logged and ignored; the indexer throws if
            // the key is absent.
            if (jlzModel.ClosedRoleDic[index] == null)
            {
                DebugTest.Error(string.Format("{0}坑位没有弟子", index));
                return;
            }
            if (CurKengwei == index)
            {
                DebugTest.Error(string.Format("{0}已经是该坑位", index));
                return;
            }
            showRole = jlzModel.ClosedRoleDic[index];
            CurKengwei = index;
            UpdateUI();
        }
        private void OnUpLv(GameObject btn)
        {
            if (isMove == true)
                return;

            LvupNeedVO vo = jlzModel.needBuildLvup();
            if (vo == null)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "已达到最高等级");
                return;
            }
            DaDianModel dianModel = getModel(DaDianModel.NAME) as DaDianModel;
            // The building's level may not pass the main hall's level; when they are equal the
            // upgrade is refused with a toast.
            if (jlzModel.lv == dianModel.lv)
            {
                string toast = "建筑等级已达上限，请先提升大殿等级";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, toast);
                return;
            }
            vo.buildIndex = GlobalBuildIndex.JLZ;
            string addStr = "修炼加成上升";
            // The preview shows the next level's bonus, so a next-level expadd of 20 reads as the
            // rise text followed by "20%".
            string str = configModel.JlzLvupVODic[jlzModel.lv + 1].expadd.ToString();
            List<string> addList = new List<string>();
            string des = addStr + str + "%";
            addList.Add(des);
            vo.obj = addList;
            // The shared upgrade dialog receives the needs object with the JLZ index and the bonus
            // text in vo.obj.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/BuildLvUp/BuildLvUpUI", transform, UPupgradeUIView.NAME, vo, false, 1f));
        }
        void HelpHandler(GameObject btn)
        {
            string str = getLanguage("JLZHELP1");
            string str2 = getLanguage("JLZHELP2");
            string str3 = getLanguage("JLZHELP3");
            string str4 = getLanguage("JLZHELP4");
            // The four help paragraphs are joined with blank lines into one tip.
            string strStr = str + "\n\n" + str2 + "\n\n" + str3 + "\n\n" + str4;
            dispatchEvent(GlobalEvent.SHOW_TIP_MSG, strStr);
        }
        void CloseUIView(GameObject btn)
        {
            // The main UI is reopened before this view's GameObject is destroyed.
            dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/mainui/mainUI", uiCanvas.transform, MainUIView.NAME, null, true));
            DestroyService destroyService = getService(DestroyService.NAME) as DestroyService;
            destroyService.DestroyObj(gameObject);
        }
        void OpenSelectdisciple(GameObject btn)
        {
            // Role selection only fills slot 1; if slot 1 is occupied, the button just logs.
            if (jlzModel.ClosedRoleDic[1] != null)
            {
                DebugTest.Error("1号坑位有人闭关");
                return;
            }
            // CurKengwei is set to 1 before the candidate list is checked.
            CurKengwei = 1;
            List<RoleVO> canList = jlzModel.GetCanRetreatRoleList();
            if (canList.Count == 0)
            {
                string toast = "没有可调息弟子";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, toast);
                return;
            }
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOPOPOPEN);
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/jlz/TiaoxiSelectRoleUI", uiCanvas.transform, TiaoxiSelectRoleUI.NAME, canList));
        }

        //终止调息
        void OnTerminate(GameObject btn)
        {
            RoleVO roleVo;
            // A confirmation appears only for a role whose retreat has not ended; ended or empty
            // slots do nothing, and confirming calls forcedOut.
            if (jlzModel.ClosedRoleDic.TryGetValue(CurKengwei, out roleVo))
            {
                if (roleVo != null)
                {
                    if (roleVo.closedEndTime > gameModel.CurrentServerTime)//没结束的话显示
                    {
                        ConfirmPopupData popData = new ConfirmPopupData();
                        popData.popupDes = "强行终止不会返还丹药，并可能导致等级下降，是否仍要继续？";
                        popData.cancleBtnDes = "放弃";
                        popData.sureBtnDes = "确定";
                        popData.sureCB = forcedOut;
                        popData.cancelCB = null;
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, popData));
                    }
                }
            }
        }
        public void startPojing(bool eatDanyao)
        {
            // Set first, so a retreat-end callback arriving during the animation does not redraw
            // the panel.
            isPojing = true;
            objDic["obj_pojing"].SetActive(false);
            if (eatDanyao)
            {
                RoleVO m_RoleVO = jlzModel.ClosedRoleDic[CurKengwei];
                // Eating a pill recomputes the role's breakthrough chance, removes one pill item
                // from the inventory and reports it for achievements.
                m_RoleVO.tupoGL = JServices.getTupoFinalGL(m_RoleVO, 1);
                ItemVO itemVO = JServices.getTupoYao(m_RoleVO);
                _newItemService.ReduceItemByItemId(itemVO.itemId, 1);
                (MVCSBaseData.serviceDic[AchievementService.NAME] as AchievementService).EatDanyaoAchievement(itemVO.itemId, 1);
            }
            objDic["obj_pojing"].SetActive(false);
            objDic["obj_zsy_scalebl_shandian"].SetActive(true);
            SkeletonAnimation skeletonAnimation = objDic["obj_zsy_scalebl_shandian"].GetComponent<SkeletonAnimation>();
            // Clearing track 0 restarts the clip from its beginning, even if a previous run is
            // still on the track.
            skeletonAnimation.state.ClearTrack(0);
            TrackEntry trackEntry = skeletonAnimation.state.SetAnimation(0, "1", false);
            trackEntry.Complete += spineComplete;
        }

        public void JiaSuTiaoxi(GameObject btn)
        {
            DebugTest.Error("点击了调息中");
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/jlz/TiaoXizhongUI", uiCanvas.transform, TiaoXizhongUI.NAME, jlzModel.ClosedRoleDic[CurKengwei]));
        }

        public void onPoJing(GameObject btn)
        {
            // With no pill configured for the role's realm, the pill dialog is skipped and the
            // breakthrough starts without a pill; otherwise PojingUI decides.
            RoleVO m_RoleVO = jlzModel.ClosedRoleDic[CurKengwei];
            ItemVO itemVO = JServices.getTupoYao(m_RoleVO);
            if (itemVO == null)
            {
                DebugTest.Error("低境界配置表没有突破丹药");
                startPojing(false);
            }
            else
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/jlz/PojingUI", uiCanvas.transform, PojingUIView.NAME, m_RoleVO));
        }
        private void spineComplete(TrackEntry trackEntry)
        {
            objDic["obj_zsy_scalebl_shandian"].SetActive(false);
            // The breakthrough itself starts only after the lightning clip finishes; its outcome
            // returns through ThroughHandler or Throughfailure.
            JServices.StartTuPo(CurKengwei);
        }
        public void ShowCountDown()
        {
            if (showRole == null)
                return;
            if (showRole.closedEndTime > gameModel.CurrentServerTime)//没结束的话显示
            {
                // Remaining time is end time minus server time. The bar fills by the remaining
                // share: 300 left of 1200 gives 0.25, so it empties toward the end. Once the time
                // has passed, this method stops updating the label and bar.
                int time = (showRole.closedEndTime - gameModel.CurrentServerTime);
                objDic["obj_time"].GetComponent<UILabel>().text = TimeNumToStr.getTimeStr(time, false);
                objDic["obj_ProgressBar_sprite"].GetComponent<UISprite>().fillAmount = time * 1f / showRole.closedNeedTime;
            }
        }
        void UpdateUI()
        {
            if (showRole != null)
            {
                objDic["obj_shandian"].SetActive(false);
                objDic["obj_shitou"].SetActive(false);
                objDic["obj_role"].SetActive(true);
                objDic["obj_role_name"].GetComponent<UILabel>().text = showRole.name;
                // Strict less-than: a role whose end time equals the server time still counts as
                // being in retreat.
                if (showRole.closedEndTime < gameModel.CurrentServerTime)//调息结束
                {
                    DebugTest.Error("调息结束");
                    objDic["obj_tiaoxi"].SetActive(false);
                    objDic["obj_pojing"].SetActive(true);
                }
                else
                {
                    DebugTest.Error("调息中");
                    // The realm and tier sprites are refreshed only in this in-retreat branch.
                    objDic["obj_role_jj"].GetComponent<UISprite>().spriteName = "jj_" + showRole.jj;
                    objDic["obj_role_chong"].GetComponent<UISprite>().spriteName = "chong_" + showRole.jjChong;
                    objDic["obj_tiaoxi"].SetActive(true);
                    objDic["obj_pojing"].SetActive(false);
                }
            }
            else
            {
                // Empty state: the lightning and stone decorations replace the role panel.
                objDic["obj_shandian"].SetActive(true);
                objDic["obj_shitou"].SetActive(true);
                objDic["obj_role"].SetActive(false);
            }
        }

        public void forcedOut(System.Object oj)
        {
            // After the service removes the role from the current slot, the display moves to the
            // first occupied slot.
            JServices.Discipleretreat(CurKengwei, null, 0, false);
            getFistClosed();
        }
    }
}
