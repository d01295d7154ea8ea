/*
 * Runs the forging building screen: it shows the building's level, marks whether the next upgrade
 * is affordable, and swaps the content area between three tabs (casting, recasting and
 * enchanting). Init reads the casting, config and game models, fills the level label, decides the
 * upgrade glow and sets the fire sprite sorting. OnRegister registers the view with the casting
 * service as its build-level callback, and OnRemove undoes it. The service later calls
 * buildLvupHandler, which plays the level-up animation and rechecks affordability. The upgrade
 * button opens a separate upgrade popup, and that popup's BUILD_ENOUGH_LVUP event brings control
 * back here to ask the service for the upgrade.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Spine.Unity;
using ILRuntimeMVCS;
namespace HotFix_XXGame.views
{
    /// <summary>
    /// 炼器界面
    /// </summary>
    public class CastingBuildUIView : MVCSView , services.ICasting_BuildBackHandlerToUI
    {
        public static string NAME = "CastingBuildUIView";

        private models.CastingModel castingModel;
        private models.ConfigModel configModel;
        private models.GameModel gameModel;
        private services.CastingService castingService;
        /// <summary>
        /// Starts at -1 in init so that the first tab press, even on tab 0, loads its content
        /// instead of hitting the same-tab early return.
        /// </summary>
        private int curSelectIndex;
        private services.RedPointService _redPointService;
        /// <summary>
        /// onUpGrade ignores clicks while this is true; the level-up animation's Complete handler
        /// clears it.
        /// </summary>
        public bool isMove = false; //是否在升级
        private models.RedPointModel _redPointModel;
        /// <summary>
        /// Jump request from the crafting result popup, kept so the recast or enchant tab passes
        /// the crafted item into its child view.
        /// </summary>
        private CompleteToCastView completeData = null;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<CastingBuildUIView>();
        }

        public override void init()
        {
            //播放炼器的背景音乐
            this.dispatchEvent(globals.GlobalEvent.PLAY_BGM_OBO, new string[] { "", "bgm_yuanhuo" });

            completeData = null;
          
            castingModel = this.getModel(models.CastingModel.NAME) as models.CastingModel;
            configModel = this.getModel(models.ConfigModel.NAME) as models.ConfigModel;
            gameModel = this.getModel(models.GameModel.NAME) as models.GameModel;
            castingService = this.getService(services.CastingService.NAME) as services.CastingService;
            _redPointModel = (models.RedPointModel)getModel(models.RedPointModel.NAME);
            _redPointService = (services.RedPointService)getService(services.RedPointService.NAME);

            curSelectIndex = -1;
            allAboutLvUp();//打铁炉，进度条，升级按钮特效
            InitLvStatusUI();//升级需要的东西是否足够
            ShowSpine(CastSpineType.castBuild);

            //ui引导通知
            this.dispatchEvent(globals.GlobalEvent.XSYD, new services.XSYDDataVO(398, objDic["obj_btn_close"].transform));
        }
        public void allAboutLvUp()//打铁炉，进度条，升级按钮特效
        {
            isMove = false;
            // Level shown as Chinese numerals plus "级", for example level 3 gives "三级".
            objDic["obj_text_lv2"].GetComponent<UILabel>().text = unitls.NumToChinese.GetChineseNum(castingModel.lv) + "级";
        }

        public override void OnRegister()
        {
            // Lets the casting service call buildLvupHandler when the server confirms a building
            // level-up.
            castingService.registerBuild(this);

            UIEventListener.Get(objDic["obj_btn_close"]).onClick = onClose;
            UIEventListener.Get(objDic["obj_lvup"]).onClick = onUpGrade;

            addEventListener(globals.GlobalEvent.BUILD_ENOUGH_LVUP, this.buildLevelUpHandler);
            addEventListener(globals.GlobalEvent.RESULT_JUMP_TO_CASTVIEW, this.completeToCastView);
            addEventListener(globals.GlobalEvent.REFRESH_RED_POINT, this.RefreshRedPoint);//刷新界面红点定义

            //调整spine层级
            addEventListener(globals.GlobalEvent.CAST_SPINE_ORDER_CHANGE, this.ChangeSpineOrder);
        }
        public override void OnRemove()
        {
            castingService.logoutBuild(this);
            removeEventListener(globals.GlobalEvent.BUILD_ENOUGH_LVUP, this.buildLevelUpHandler);
            removeEventListener(globals.GlobalEvent.RESULT_JUMP_TO_CASTVIEW, this.completeToCastView);
            removeEventListener(globals.GlobalEvent.REFRESH_RED_POINT, this.RefreshRedPoint);

            removeEventListener(globals.GlobalEvent.CAST_SPINE_ORDER_CHANGE, this.ChangeSpineOrder);
        }


        /// <summary>
        /// Callback from the casting service after an upgrade. It plays animation "1" once on track
        /// 0. The level label is refreshed by the "color" spine event, so the new number appears
        /// partway through the animation rather than immediately. The CJ_INFO_SEND tuple pairs a
        /// fixed id with the new level.
        /// </summary>
        public void buildLvupHandler(int lv, Dictionary<int, bool> openCastingDic, Dictionary<int, bool> openFabaoDic, Dictionary<int, bool> openFuluDic)
        {
            objDic["obj_lvSpine"].SetActive(true);
            Spine.TrackEntry track = objDic["obj_lvSpine"].GetComponent<SkeletonAnimation>().state.SetAnimation(0, "1", false);
            track.Complete += lvupSineComplete;
            track.Event += lvupSpineEvent;
            InitLvStatusUI();
            this.dispatchEvent(globals.GlobalEvent.CJ_INFO_SEND, new ValueTuple<int, int>(20008, lv));//建筑升级，渊火阁


        }
        private void lvupSineComplete(Spine.TrackEntry trackEntry)
        {
            isMove = false;
        }
        public void lvupSpineEvent(Spine.TrackEntry trackIndex, Spine.Event e)
        {
            // Only the "color" keyframe event updates the label; other spine events on this track
            // are ignored.
            if (e.Data.Name == "color")
            {
                objDic["obj_text_lv2"].GetComponent<UILabel>().text = unitls.NumToChinese.GetChineseNum(castingModel.lv) + "级";
            }
        }

        private void InitLvStatusUI()
        {
            // needBuildLvup returns null at the highest level, which is the same case onUpGrade
            // reports as max level.
            models.vo.LvupNeedVO vo = castingModel.needBuildLvup();
            bool isVisibily = true;
            if (vo != null)
            {
                // Material ids for the next level; only their count is used, to bound the
                // comparison of required against owned amounts in vo.
                int[] needs = configModel.CastingLvupVODic[castingModel.lv + 1].proIdArr;//材料id
                for (int i = 0; i < needs.Length; i++)
                {
                    // Any single material short makes the upgrade unaffordable, for example
                    // needing [5,3] while holding [5,2].
                    if (vo.proNumArr[i] > vo.hasProNumArr[i])
                    {
                        isVisibily = false;
                        break;
                    }
                }
                // Enough currency overrides a material shortfall: with the example above, rmb 100
                // against bq_rmb 80 still turns the glow on.
                if (this.gameModel.rmb >= vo.bq_rmb)
                {
                    isVisibily = true;
                }


                // The flame spine and the plain sprite are opposite indicators: flame when
                // affordable, sprite when not.
                objDic["obj_lvSpine_huo"].SetActive(isVisibily);
                objDic["obj_lv_sprite"].GetComponent<UISprite>().enabled = !isVisibily;

            }
            else
            {
                // At max level both indicators are hidden.
                objDic["obj_lvSpine_huo"].SetActive(false);
                objDic["obj_lv_sprite"].GetComponent<UISprite>().enabled = false;
            }
        }

        #region 调整spine层次顺序


        private void ChangeSpineOrder(ILRuntimeMVCS.GEvent evt)
        {
            if (evt.data == null)
            {
                return;
            }

            // Data that is not a CastSpineType falls back to the enum's default value rather than
            // failing.
            CastSpineType type = (CastSpineType)(evt.data as CastSpineType? ?? default);

            ShowSpine(type);
        }
        #endregion

        #region 合成后跳转
        private void completeToCastView(ILRuntimeMVCS.GEvent evt)
        {
            if (evt.data == null)
            {
                return;
            }

            // Stored before the tab switch so that pressGroupHandler can hand it to ShowReCasting
            // or showFumo.
            CompleteToCastView completeToCast = evt.data as CompleteToCastView;

            completeData = completeToCast;

            // viewIndex 1 selects tab 1 (recast); any other value selects tab 2 (enchant).
            if (completeToCast.viewIndex == 1)
            {
                this.setGroupIndex("tit", 1);
            }
            else
            {
                this.setGroupIndex("tit", 2);
            }

        }
        #endregion

        private void buildLevelUpHandler(ILRuntimeMVCS.GEvent evt)
        {
            // The event is shared by all buildings, and here vo.obj is expected to hold the level
            // as an int.
            models.vo.LvupNeedVO vo = (models.vo.LvupNeedVO) evt.data;
            //服务器升级
            int lv = (int) vo.obj;
            UnityEngine.Debug.Log("升级炼器建筑，升级类型：" + lv);

            // Other buildings' upgrades arrive on the same event and are ignored here.
            if (vo.buildIndex == globals.GlobalBuildIndex.CASTING)
            {
                castingService.buildLvup(lv);
                this.dispatchEvent(globals.GlobalEvent.BUILD_LVUP_UPDATEVIEW, true);
            }

        }



        protected override void pressGroupHandler(string key, int index)
        {
            if (key == "tit")
            {
                this.dispatchEvent(globals.GlobalEvent.PLAY_UIAUDIO, globals.GlobaRes.AUDIOCHANGEBTN);
                switch (index)
                {
                    case 0:
                        // Re-pressing the active tab returns early, so its content is not rebuilt.
                        if (curSelectIndex == index)
                        {
                            return;
                        }
                        curSelectIndex = index;
                        showCastingSelect();
                        ShowSpine(CastSpineType.castBuild);
                        break;
                    case 1:
                        // Locked tabs show a toast and break without changing curSelectIndex, so
                        // the group index reset below puts the highlight back on the previous tab.
                        if (!castingModel.isUnlockChongzhu)
                        {
                            dispatchEvent(globals.GlobalEvent.SHOW_TOAST_MSG, "请提升渊火阁等级至十一级解锁重铸");
                            break;
                        }
                        if (curSelectIndex == index)
                        {
                            return;
                        }
                        curSelectIndex = index;

                        ShowReCasting(completeData);

                        //spine播放
                        ShowSpine(CastSpineType.chongzhu);
                        break;
                    case 2:
                        if (!castingModel.isUnlockFumo)
                        {
                            dispatchEvent(globals.GlobalEvent.SHOW_TOAST_MSG, "请提升渊火阁等级至九级解锁附魔");
                            break;
                        }
                        if (curSelectIndex == index)
                        {
                            return;
                        }
                        curSelectIndex = index;

                        showFumo(completeData);

                        ShowSpine(CastSpineType.fumo);
                        break;

                    default:
                        break;
                }
            }

            // Resyncs the tab highlight to the actual selection, which matters after a locked tab
            // was refused.
            this.setGroupIndex("tit", curSelectIndex);

        }

        private void onClose(GameObject btn)
        {
            dispatchEvent(globals.GlobalEvent.REMOVE_XSYD_UI, 398);

            // Reopens the main UI before destroying this screen.
            dispatchEvent(globals.GlobalEvent.CREAT_OPEN_UI, new models.vo.CreatObjVO("ui_4/mainui/mainUI", uiCanvas.transform, MainUIView.NAME, null, true));

            ((services.DestroyService)getService(services.DestroyService.NAME)).DestroyObj(this.gameObject);
        }

        private void onUpGrade(GameObject btn)
        {
            if (isMove)
            {
                return;
            }
            models.vo.LvupNeedVO vo = castingModel.needBuildLvup();
            if (vo == null)
            {
                dispatchEvent(globals.GlobalEvent.SHOW_TOAST_MSG, "已达到最高等级");
                return;
            }

            models.DaDianModel dadian = (models.DaDianModel)getModel(models.DaDianModel.NAME);
            // The building may not exceed the main hall's level, so equal levels block the
            // upgrade.
            if (castingModel.lv == dadian.lv)
            {
                string tipstr = "建筑等级已达上限，请先提升大殿等级";
                dispatchEvent(globals.GlobalEvent.SHOW_TOAST_MSG, tipstr);
                return;
            }

            string headStr = "解锁新功能:";

            string unlockStr = String.Empty;
            string nextStr = "";
            models.ConfigModel configModel = (models.ConfigModel)getModel(models.ConfigModel.NAME);
            List<string> castingList = new List<string>();
            // The list handed to the upgrade popup always starts with an empty string, followed by
            // the unlock header if one is found.
            castingList.Add(nextStr);

            // Assumes the config has an entry for the next level, which holds because vo was
            // non-null.
            string nextUnlock = configModel.CastingLvupVODic[castingModel.lv + 1].UnlockFunction;
            if (nextUnlock != "")
            {
                unlockStr = nextUnlock;
                castingList.Add(headStr);
                vo.obj2 = unlockStr;
            }
            else
            {
                // Scans ahead for the nearest level that unlocks something. This assumes levels
                // are keyed consecutively up to Count. For example, at level 5 with the first
                // unlock at level 8, the header becomes "差3级解锁新功能:". If no level unlocks anything,
                // the list keeps only the empty string and obj2 is left unchanged.
                for (int i = castingModel.lv + 1; i <= configModel.CastingLvupVODic.Count; i++)
                {
                    if (configModel.CastingLvupVODic[i].UnlockFunction != "")
                    {
                        headStr = string.Format("差{0}级解锁新功能:", i - castingModel.lv);
                        castingList.Add(headStr);
                        vo.obj2 = configModel.CastingLvupVODic[i].UnlockFunction;
                        break;
                    }
                }
            }

            vo.obj = castingList;

            vo.buildIndex = globals.GlobalBuildIndex.CASTING;
            // Opens the upgrade popup with vo. Its confirmation comes back through
            // BUILD_ENOUGH_LVUP to buildLevelUpHandler.
            dispatchEvent(globals.GlobalEvent.CREAT_GAME_OBJ, new models.vo.CreatObjVO("ui_4/BuildLvUp/BuildLvUpUI", uiCanvas.transform, UPupgradeUIView.NAME, vo, false));
        }

        /// <summary>
        /// 重铸
        /// </summary>
        private void ShowReCasting(CompleteToCastView completeToCast)
        {
            // Clears the previous tab's child view before creating the new one under the same
            // content parent.
            NGUITools.DestroyChildren(objDic["obj_sp_contentBg"].transform);
            dispatchEvent(globals.GlobalEvent.CREAT_GAME_OBJ, new models.vo.CreatObjVO("ui_4/cast/ReCastingUI", objDic["obj_sp_contentBg"].transform, ReCastingUIView.NAME, completeToCast, false));
            completeToCast = null;
        }

        /// <summary>
        /// 附魔
        /// </summary>
        private void showFumo(CompleteToCastView completeToCast)
        {
            NGUITools.DestroyChildren(objDic["obj_sp_contentBg"].transform);
            dispatchEvent(globals.GlobalEvent.CREAT_GAME_OBJ, new models.vo.CreatObjVO("ui_4/cast/FuMoUI", objDic["obj_sp_contentBg"].transform, FumoUIView.NAME, completeToCast, false));

            completeToCast = null;
        }

        private void showCastingSelect()
        {
            NGUITools.DestroyChildren(objDic["obj_sp_contentBg"].transform);
            dispatchEvent(globals.GlobalEvent.CREAT_GAME_OBJ, new models.vo.CreatObjVO("ui_4/cast/CastingSelectUi", objDic["obj_sp_contentBg"].transform, CastingSelectUiView.NAME, null, false));
        }


        /// <summary>
        /// Sets the sorting orders of the three fire layers. For castBuild, chongzhu and fumo,
        /// obj_huo gets 8, obj_huoxinzi 7 and obj_yan 9. For cast the values are 18, 17 and 19,
        /// which lifts them above the rest. Any other value leaves 0, 0-1=-1 and 0.
        /// </summary>
        private void ShowSpine(CastSpineType ennmType)
        {
            int huoOrder = 0;
            int huoxinziOrder = 0;
            switch (ennmType)
            {
                case CastSpineType.castBuild:
                    huoOrder = 9;
                    huoxinziOrder = 8;
                    break;
                case CastSpineType.cast:
                    huoOrder = 19;
                    huoxinziOrder = 18;
                    break;
                case CastSpineType.chongzhu:
                    huoOrder = 9;
                    huoxinziOrder = 8;
                    break;
                case CastSpineType.fumo:
                    huoOrder = 9;
                    huoxinziOrder = 8;
                    break;
                default:
                    break;
            }
            this.objDic["obj_huo"].GetComponent<MeshRenderer>().sortingOrder = huoxinziOrder;
            // Always one below obj_huo, so that pair keeps its relative stacking whatever the
            // type.
            this.objDic["obj_huoxinzi"].GetComponent<MeshRenderer>().sortingOrder = huoxinziOrder - 1;
            this.objDic["obj_yan"].GetComponent<MeshRenderer>().sortingOrder = huoOrder;

        }


        protected override void ShowRedPoint()
        {
            foreach (var item in _redPointModel.CurRedPointDatas)
            {
                if (item.Value.IsShow)
                {
                    // A red point counts only if its key starts with the LianQi type name and
                    // splits into at least two '_' parts, for example "LianQi_3".
                    if (item.Key.StartsWith(models.RedPointType.LianQi.ToString()))
                    {
                        string[] keys = item.Key.Split('_');
                        if (keys.Length >= 2)
                        {
                            objDic["obj_redPoint_LianQi"].SetActive(true);
                        }
                    }

                }
            }
        }
        private void RefreshRedPoint(ILRuntimeMVCS.GEvent obj)
        {
            // Hidden first so it clears when no matching red point remains; ShowRedPoint only ever
            // turns it on.
            objDic["obj_redPoint_LianQi"].SetActive(false);

            ShowRedPoint();
        }
    }

    /// <summary>
    /// 合成成功后跳转的炼器界面
    /// viewIndex 1为重铸界面2为附魔
    /// </summary>
    public class CompleteToCastView
    {
        /// <summary>
        /// 1 opens the recast tab; other values open the enchant tab.
        /// </summary>
        public int viewIndex;
        public HotFix_XXGame.models.vo.ItemVO itemVO = null;
    }
}
