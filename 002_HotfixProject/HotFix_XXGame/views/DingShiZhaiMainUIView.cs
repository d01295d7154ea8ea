/*
 * Runs a screen with two tabs that sit above one shared child container. On init it plays
 * background music, fills the container with a task-list prefab and looks up the services and
 * models it uses. Tab presses reach pressGroupHandler, which shows the first tab's content or a
 * toast for the second, then syncs the tab highlight to _curSelectIndex. The close button opens
 * the main UI again before it destroys this view, and a SET_HIDE_PANEL event whose payload is
 * ZDMAIN hides this view without destroying it.
 */
using UnityEngine;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views
{
    public class DingShiZhaiMainUIView : MVCSView
    {
        public static string NAME = "DingShiZhaiMainUIView";

        /// <summary>
        /// Index of the open tab; -1 means none, so the first press of tab 0 is not rejected as a
        /// repeat.
        /// </summary>
        private int _curSelectIndex = -1;

        private ExperienceService _experienceService;

        private RedPointService _redPointService;
        private RedPointModel _redPointModel;
        private BuildUnlockModel _buildUnlockModel;
        private GetRoleModel _getRoleModel;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<DingShiZhaiMainUIView>();
        }

        public override void init()
        {

            dispatchEvent(GlobalEvent.PLAY_BGM, "bgm_menpai");

            UnityEngine.Debug.Log("++++++++++++++++++++++++++++++++++++++");
            // Reset on each init so a reused view does not treat tab 0 as already open.
            _curSelectIndex = -1;
            dispatchEvent(GlobalEvent.UI_STATUS_UPDATE);


            // Creates the first tab's content at once, so a later showLiLianUI call finds the
            // existing clone and only reactivates it.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/renwu/renwu_list", objDic["obj_parent_renwu"].transform, DingShiZhaiUIView.NAME));

            _experienceService = (ExperienceService)getService(ExperienceService.NAME);
            _redPointService = (RedPointService)getService(RedPointService.NAME);
            _redPointModel = (RedPointModel)getService(RedPointModel.NAME);
            _getRoleModel = (GetRoleModel)getService(GetRoleModel.NAME);
            _buildUnlockModel = getModel(BuildUnlockModel.NAME) as BuildUnlockModel;
            dispatchEvent(GlobalEvent.UI_STATUS_UPDATE);
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn_close"]).onClick = closeHandler;
            addEventListener(GlobalEvent.SET_HIDE_PANEL, HidePanelHandler);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.SET_HIDE_PANEL, HidePanelHandler);
            Utils.CollectGc();
        }

        public override int depth()
        {
            return 1;
        }

        private void HideBottomButtons(GEvent evt)
        {
            objDic["obj_zsy_bottom_xxxbtnPanel"].SetActive(!(bool)evt.data);
        }

        protected override void pressGroupHandler(string key, int index)
		{
            int a = 0;
            if (key == "tit")
            {
				dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOCHANGEBTN);
                switch (index)
                {
                    case 0:
                        // Pressing the tab that is already open returns early and skips
                        // setGroupIndex below, leaving the highlight as it is.
                        if (_curSelectIndex == index) return;
                        showLiLianUI();
                        _curSelectIndex = index;
                        break;
                    case 1:
                        // With a set to 0 just above, tab 1 only shows a toast and leaves
                        // _curSelectIndex unchanged, so the setGroupIndex call below moves the
                        // highlight back to the previous tab.
                        if(a==0)
                        {
                            string showToastMsg = "暂未开放该功能";
                            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG,showToastMsg);
                        }
                        else
                        {
                             if (_curSelectIndex == index) return;
                             showJianWenUI();
                             _curSelectIndex = index;
                        }
                        
                        break;
                    default:
                        break;
                }
            }
			// Keeps the tab group's visual selection in step with the stored index. For example,
			// it restores -1 if tab 1 is pressed before any tab was opened.
			setGroupIndex("tit", _curSelectIndex);
		}


        //关闭游戏主界面
        private void closeHandler(GameObject btn)
        {

            // The main UI is requested before this view is destroyed, so the screen is never left
            // without a panel.
            dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/mainui/mainUI", uiCanvas.transform, MainUIView.NAME, null, true));
            DestroyService _destroyService = (DestroyService)getService(DestroyService.NAME);
            _destroyService.DestroyObj(gameObject);
        }

        private void showLiLianUI()
        {

            // Set when a task-list clone is found, so the prefab is created only if none exists
            // yet.
            bool isActive = false;
            Transform parent = objDic["obj_parent_renwu"].transform;
            for (int i = 0; i < parent.childCount; i++)
            {
                // Unity names instantiated prefabs with a "(Clone)" suffix. This child is
                // activated and every sibling under the same parent is deactivated.
                if (parent.GetChild(i).gameObject.name == "renwu_list(Clone)")
                {
                    parent.GetChild(i).gameObject.SetActive(true);
                    isActive = true;
                }
                else
                {
                    parent.GetChild(i).gameObject.SetActive(false);
                }
            }

            // No clone was found, for example after it was destroyed elsewhere, so a new one is
            // created under the same parent with the same view name.
            if (isActive == false)
            {
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/renwu/renwu_list", objDic["obj_parent_renwu"].transform, DingShiZhaiUIView.NAME));
            }
        }
        private void showJianWenUI()
        {
            string showToastMsg = "暂未开放该功能";
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG,showToastMsg);
        }



        private void HidePanelHandler(GEvent evt)
        {
            // The null check comes before the unboxing cast, because unboxing a null payload to
            // the enum would throw.
            if (evt.data != null && (GlobalBuildIndex)evt.data == GlobalBuildIndex.ZDMAIN)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
