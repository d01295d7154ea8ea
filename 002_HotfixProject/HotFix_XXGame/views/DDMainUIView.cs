/*
 * Drives the hall screen, which hosts three tab panels inside obj_sp_contentBg: tab 0 shows
 * DDZhengDianUI, tab 1 shows DDFuDianSelectUI and tab 2 shows DDPianDianUI. BuildUnlockModel gates
 * tabs 1 and 2. Each panel is created through a CREAT_GAME_OBJ event the first time its tab is
 * chosen, and after that it is only toggled active, so a panel's own state survives tab switches.
 * Global events hide or restore the whole screen, hide the bottom button bar and refresh two tab
 * red points read from RedPointModel. Closing the screen drops its listeners, requests the main UI
 * and destroys this object.
 */
using ILRuntimeMVCS;
using System;
using UnityEngine;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.views
{
    public class DDMainUIView : MVCSView
    {
        public static string NAME = "DDMainUIView";
        private RedPointService _redPointService;
        private RedPointModel _redPointModel;
        private BuildUnlockModel _buildUnlockModel;
        private AffairTaskService _affairTaskService;
        private DaDianModel _daDianModel;
        /// <summary>
        /// Index of the tab now shown. The starting value -1 means none, so the first press of tab
        /// 0 is never refused as a repeat.
        /// </summary>
        private int _curSelectIndex = -1;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<DDMainUIView>();
        }

        /// <summary>
        /// The tab gate and the red point methods read the fields set here, so those fields stay
        /// null until init has run.
        /// </summary>
        public override void init()
        {
            _affairTaskService = (AffairTaskService)getService(AffairTaskService.NAME);
            dispatchEvent(GlobalEvent.PLAY_BGM, "bgm_menpai");
            _curSelectIndex = -1;
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(10, null));
            _redPointService = getService(RedPointService.NAME) as RedPointService;
            _redPointModel = getModel(RedPointModel.NAME) as RedPointModel;
            _daDianModel = getModel(DaDianModel.NAME) as DaDianModel;
            _buildUnlockModel = getModel(BuildUnlockModel.NAME) as BuildUnlockModel;
            dispatchEvent(GlobalEvent.UI_STATUS_UPDATE);
        }

        public override void OnRegister()
        {
            // Every listener added here is removed in OnRemove with the same handler. closeHandler
            // calls OnRemove directly before the object is destroyed.
            UIEventListener.Get(objDic["obj_btn_close"]).onClick = closeHandler;
            addEventListener(GlobalEvent.SET_ACTIVITE_PANEL, RestorePanelHandler);
            addEventListener(GlobalEvent.SET_HIDE_PANEL, HidePanelHandler);
            addEventListener(GlobalEvent.REFRESH_RED_POINT, RefreshRedPoint);
            addEventListener(GlobalEvent.DD_FUDIAN_SELECT_CHANGE, HideBottomButtons);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.SET_ACTIVITE_PANEL, RestorePanelHandler);
            removeEventListener(GlobalEvent.SET_HIDE_PANEL, HidePanelHandler);
            removeEventListener(GlobalEvent.REFRESH_RED_POINT, RefreshRedPoint);
            removeEventListener(GlobalEvent.DD_FUDIAN_SELECT_CHANGE, HideBottomButtons);
            Utils.CollectGc();
        }
        public override int depth()
        {
            return 1;
        }

        private void RestorePanelHandler(GEvent evt)
        {
            // evt.data must box a GlobalBuildIndex. Only ZDMAIN affects this screen, and any other
            // value is ignored.
            if (evt.data != null &&
                (GlobalBuildIndex)evt.data == GlobalBuildIndex.ZDMAIN)
            {
                gameObject.SetActive(true);
                // The path reaches the level-up button inside the ZhengDian panel. Transform.Find
                // gives null when that panel has not been created yet, and XSYD step 11 is
                // dispatched with whatever it found.
                dispatchEvent(GlobalEvent.XSYD,
                    new XSYDDataVO(11, uiCanvas.transform.Find("DDMainUI(Clone)/obj_sp_contentBg/DDZhengDianUI(Clone)/obj_zsy_top_upPanel/all_lv/obj_lvup")));
            }
        }

        /// <summary>
        /// 设置底部按钮状态
        /// </summary>
        private void HideBottomButtons(GEvent evt)
        {
            // evt.data must be a boxed bool: true hides the bottom button panel and false shows
            // it.
            objDic["obj_zsy_bottom_xxxbtnPanel"].SetActive(!((bool)evt.data));
        }

        private void HidePanelHandler(GEvent evt)
        {
            if (evt.data != null &&
                (GlobalBuildIndex)evt.data == GlobalBuildIndex.ZDMAIN)
            {
                gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Gate for the tab group. It returns false to refuse a press when the tab is locked (a
        /// toast explains the unlock condition) or is already selected. It returns true otherwise,
        /// which covers any key other than tit and any index above 2. The click sound plays even
        /// when the press is refused.
        /// </summary>
        protected override bool pressGroupHasConditionHandler(string key, int index)
        {
            if (key == "tit")
            {
                dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOCHANGEBTN);
                switch (index)
                {
                    case 0:
                        if (_curSelectIndex == index)
                            return false;
                        showZhengDianUI();
                        _curSelectIndex = index;
                        break;
                    case 1:
                        // The lock check runs before the repeat check, so a locked tab shows its
                        // toast on every press.
                        if (!_buildUnlockModel.IsUnclock(BuildName.Fudian))
                        {
                            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "首次收集到功法解锁");
                            return false;
                        }
                        if (_curSelectIndex == index)
                            return false;
                        showFuDianUI();
                        _curSelectIndex = index;
                        break;
                    case 2:
                        if (!_buildUnlockModel.IsUnclock(BuildName.Piandian))
                        {
                            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "地图探索到任意其他门派解锁");
                            return false;
                        }
                        if (_curSelectIndex == index)
                            return false;
                        showPianDianUI();
                        _curSelectIndex = index;
                        break;
                    default:
                        break;
                }
            }
            return true;
        }

        private void closeHandler(GameObject btn)
        {
            //问道任务关闭弟子界面
            _affairTaskService.UpdateCount(TargetType.RoleLv, "", -1, true);
            // OnRemove runs here explicitly so the event listeners are gone before DestroyService
            // removes the object.
            OnRemove();
            // Ids 13 and 23 are the XSYD entries that DDZhengDianUIView.init attaches to this
            // screen's close button, so they are removed before the button goes away.
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 13);
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 23);
            dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/mainui/mainUI", uiCanvas.transform, MainUIView.NAME, null, true));
            DestroyService destroyService = (DestroyService)getService(DestroyService.NAME);
            destroyService.DestroyObj(gameObject);
        }
        /// <summary>
        /// Activates the child named DDZhengDianUI(Clone) under obj_sp_contentBg and deactivates
        /// every other child; the (Clone) suffix is the name Unity gives instantiated objects. If
        /// no such child exists, it requests creation under the same parent. showPianDianUI and
        /// showFuDianUI follow the same pattern with their own names and prefabs.
        /// </summary>
        private void showZhengDianUI()
        {
            bool b = false;
            var panel = objDic["obj_sp_contentBg"].transform;
            for (int i = 0; i < panel.childCount; i++)
            {
                var child = panel.GetChild(i);
                if (child.gameObject.name == "DDZhengDianUI(Clone)")
                {
                    child.gameObject.SetActive(true);
                    b = true;
                }
                else
                {
                    child.gameObject.SetActive(false);
                }
            }
            if (!b)
            {
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/DDZhengDianUI", objDic["obj_sp_contentBg"].transform, DDZhengDianUIView.NAME, null, false));
            }
        }
        private void showPianDianUI()
        {
            bool b = false;
            var panel = objDic["obj_sp_contentBg"].transform;
            for (int i = 0; i < panel.childCount; i++)
            {
                var child = panel.GetChild(i).gameObject;
                if (child.name == "DDPianDianUI(Clone)")
                {
                    child.SetActive(true);
                    b = true;
                }
                else
                {
                    child.SetActive(false);
                }
            }
            if (!b)
            {
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/piandian/DDPianDianUI", objDic["obj_sp_contentBg"].transform, DDPianDianUIView.NAME, null, false));
            }
        }
        private void showFuDianUI()
        {
            Debug.Log("--------showFuDianUI");
            bool b = false;
            var panel = objDic["obj_sp_contentBg"].transform;
            for (int i = 0; i < panel.childCount; i++)
            {
                var child = panel.GetChild(i).gameObject;
                if (child.name == "DDFuDianSelectUI(Clone)")
                {
                    child.SetActive(true);
                    b = true;
                }
                else
                {
                    child.SetActive(false);
                }
            }
            if (!b)
            {
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/fudian/DDFuDianSelectUI", objDic["obj_sp_contentBg"].transform, DDFuDianSelectUI.NAME, null, false));
            }
        }

        /// <summary>
        /// Both tab dots are only switched on here. RefreshRedPoint switches them off first, so a
        /// dot whose data has cleared disappears.
        /// </summary>
        protected override void ShowRedPoint()
        {
            ShowFdRedPoint();
            ShowZdRedPoint();
        }

        private void RefreshRedPoint(GEvent obj)
        {
            RefreshRedPointFd(obj);
            RefreshRedPointZd(obj);
        }

        #region FD.FD红点

        /// <summary>
        /// Lights obj_redPoint_1 when any shown entry has a path starting with DD.FD and a key that
        /// splits on underscores into at least four parts. For example, a shown key a_b_c_d counts
        /// and a_b_c does not.
        /// </summary>
        private void ShowFdRedPoint()
        {
            bool isCanShow = false;
            foreach (var keyValuePair in _redPointModel.CurRedPointDatas)
            {
                if (keyValuePair.Value.Path.StartsWith("DD.FD"))
                {
                    var array = keyValuePair.Key.Split('_');
                    if (array.Length >= 4 && keyValuePair.Value.IsShow)
                    {
                        isCanShow = true;
                        break;
                    }
                }
            }
            if (isCanShow)
            {
                objDic["obj_redPoint_1"].SetActive(true);
            }
        }

        private void RefreshRedPointFd(GEvent obj)
        {
            objDic["obj_redPoint_1"].SetActive(false);
            ShowFdRedPoint();
        }

        #endregion

        #region ZD.ZD红点

        /// <summary>
        /// Lights obj_redPoint_0 at the first shown entry under DD.ZD. This includes DD.ZD.ZMSW
        /// entries, which DDZhengDianUIView uses for its own dot, so those also mark tab 0.
        /// </summary>
        private void ShowZdRedPoint()
        {
            foreach (var keyValuePair in _redPointModel.CurRedPointDatas)
            {
                if (keyValuePair.Value.IsShow && keyValuePair.Value.Path.StartsWith("DD.ZD"))
                {
                    objDic["obj_redPoint_0"].SetActive(true);
                    break;
                }
            }
        }

        private void RefreshRedPointZd(GEvent obj)
        {
            objDic["obj_redPoint_0"].SetActive(false);
            ShowZdRedPoint();
        }

        #endregion

    }

}
