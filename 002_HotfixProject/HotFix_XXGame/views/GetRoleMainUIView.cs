/*
 * Runs a screen with two tabs that share one child container, obj_parent_zmdz. On init it plays
 * background music, creates the first tab's prefab in that container and sends an XSYD event. Tab
 * presses go to pressGroupHandler, which switches which child prefab is active and creates it when
 * needed. The second tab opens the view handled by GetRoleFuLouUIView. Closing sends
 * REMOVE_XSYD_UI, opens the main UI and destroys this view, and SET_HIDE_PANEL with ZDMAIN hides
 * it.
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
    public class GetRoleMainUIView : MVCSView
    {
        public static string NAME = "GetRoleMainUIView";

        /// <summary>
        /// Index of the open tab. It starts at -1 even though the first tab's content already
        /// exists, so the first press of tab 0 is not rejected as a repeat and simply reactivates
        /// that clone.
        /// </summary>
        private int _curSelectIndex = -1;
        private RedPointService _redPointService;
        private RedPointModel _redPointModel;
        private BuildUnlockModel _buildUnlockModel;
        private GetRoleModel _getRoleModel;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<GetRoleMainUIView>();
        }

        public override void init()
        {

            dispatchEvent(GlobalEvent.PLAY_BGM, "bgm_menpai");

            UnityEngine.Debug.Log("++++++++++++++++++++++++++++++++++++++");
            _curSelectIndex = -1;
            dispatchEvent(GlobalEvent.UI_STATUS_UPDATE);


            // Creates the first tab's content at once, so showZhuLouUI later finds the "(Clone)"
            // child and does not create a duplicate.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/zmdz/zmdz_zhulouUI", objDic["obj_parent_zmdz"].transform, GetRoleZhuLouUIView.NAME));

            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(10, null));
            _redPointService = getService(RedPointService.NAME) as RedPointService;
            _redPointModel = getModel(RedPointModel.NAME) as RedPointModel;
            _getRoleModel = getModel(GetRoleModel.NAME) as GetRoleModel;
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
            if (key == "tit")
            {
				dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOCHANGEBTN);
                switch (index)
                {
                    case 0:
                        // A press on the tab that is already open returns before setGroupIndex and
                        // changes nothing.
                        if (_curSelectIndex == index) return;
                        showZhuLouUI();
                        _curSelectIndex = index;
                        break;
                    case 1:
                        if (_curSelectIndex == index) return;
                        showFuLouUI();
                        _curSelectIndex = index;
                        break;
                    default:
                        break;
                }
            }
			// Keeps the tab group's visual selection equal to the stored index after each press.
			setGroupIndex("tit", _curSelectIndex);
		}


        //关闭游戏主界面
        private void closeHandler(GameObject btn)
        {
            // The XSYD removal event is sent before the main UI opens and this view is destroyed.
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 8);
            dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/mainui/mainUI", uiCanvas.transform, MainUIView.NAME, null, true));
            DestroyService _destroyService = (DestroyService)getService(DestroyService.NAME);
            _destroyService.DestroyObj(gameObject);
        }

        private void showZhuLouUI()
        {

            bool isActive = false;
            Transform parent = objDic["obj_parent_zmdz"].transform;
            for (int i = 0; i < parent.childCount; i++)
            {
                // The child named after the prefab's Unity "(Clone)" instance is activated and
                // every other child is deactivated, so only one tab's content is visible.
                if (parent.GetChild(i).gameObject.name == "zmdz_zhulouUI(Clone)")
                {
                    parent.GetChild(i).gameObject.SetActive(true);
                    isActive = true;
                }
                else
                {
                    parent.GetChild(i).gameObject.SetActive(false);
                }
            }

            // The prefab is created only when no clone was found under the container.
            if (isActive == false)
            {
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/zmdz/zmdz_zhulouUI", objDic["obj_parent_zmdz"].transform, GetRoleZhuLouUIView.NAME));
            }
        }
        private void showFuLouUI()
        {
            Debug.Log("--------showFuDianUI");
            bool isActive = false;
            Transform parent = objDic["obj_parent_zmdz"].transform;
            for (int i = 0; i < parent.childCount; i++)
            {
                if (parent.GetChild(i).gameObject.name == "zmdz_fulouUI(Clone)")
                {
                    parent.GetChild(i).gameObject.SetActive(true);
                    isActive = true;
                }
                else
                {
                    parent.GetChild(i).gameObject.SetActive(false);
                }
            }

            if (isActive == false)
            {
                // The second tab's prefab is bound to GetRoleFuLouUIView, whose button opens the
                // reward popup.
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/zmdz/zmdz_fulouUI", objDic["obj_parent_zmdz"].transform, GetRoleFuLouUIView.NAME));
            }
        }

        private void HidePanelHandler(GEvent evt)
        {
            // The null check guards the unboxing cast, which would throw on a null payload. Only
            // the ZDMAIN value hides this view.
            if (evt.data != null && (GlobalBuildIndex)evt.data == GlobalBuildIndex.ZDMAIN)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
