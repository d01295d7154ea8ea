/*
 * A settings panel that restores two on/off toggles from PlayerPrefs, opens sub-panels through
 * CREAT_GAME_OBJ events and logs out through LoginService. init looks up the service and then
 * calls the same toggle handlers the buttons use, passing null. Startup and clicks therefore share
 * one path, which swaps the paired open/close buttons and writes the preference back. While the
 * panel is up, MainUIView.doNotMove is held true, and the press handler on the close button
 * releases it.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using System;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class GamesetUIView : MVCSView
    {
        public static string NAME = "GamesetUIView";
        private LoginService loginService;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<GamesetUIView>();
        }

        public override void init()
        {
            loginService = getService(LoginService.NAME) as LoginService;
            int s1 = PlayerPrefs.GetInt("mcc");
            int s2 = PlayerPrefs.GetInt("mxc");
            // PlayerPrefs.GetInt returns 0 for a missing key, so on first run both toggles start
            // in the closed state and 0 is written back.
            if (s1 == 0)
            {
               
                closeMcc(null);
            }
            else
            {
                openMcc(null);
            }
            if (s2 == 0)
            {
                closeMxc(null);
            }
            else
            {
                openMxc(null);
            }

            MainUIView.doNotMove = true;
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_xinx"]).onClick = setmessageHandler;
            UIEventListener.Get(objDic["obj_code_btn"]).onClick = setCode;
            UIEventListener.Get(objDic["obj_lxkf_btn"]).onClick = setlxkf;
            // This is bound to onPress, not onClick, so closeUI runs twice per tap: once with
            // state true on press and once with state false on release.
            UIEventListener.Get(objDic["obj_zsy_bl_xxx"]).onPress = closeUI;
            UIEventListener.Get(objDic["obj_mcc_open"]).onClick = openMcc;
            UIEventListener.Get(objDic["obj_mcc_close"]).onClick = closeMcc;
            UIEventListener.Get(objDic["obj_mxc_open"]).onClick = openMxc;
            UIEventListener.Get(objDic["obj_mxc_close"]).onClick = closeMxc;
            UIEventListener.Get(objDic["obj_logout"]).onClick = logOut;
        }
        void logOut(GameObject go)
        {
            loginService.SendLogout();
        }

        private void setmessageHandler(GameObject go)
        {
        
            // The settings panel is destroyed before the message panel is requested.
            // MessagesetUIView.init sets doNotMove to true again.
            UnityEngine.Object.Destroy(gameObject);
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/set/setmessageUIPanel", uiCanvas.transform, MessagesetUIView.NAME));
        }

        private void setCode(GameObject go)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/set/setcode", uiCanvas.transform, CodeUIView.NAME));
        }

        private void setlxkf(GameObject go)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/set/setserviceUI", uiCanvas.transform, SetlxkfUIView.NAME));
        }

        private void closeUI(GameObject go, bool state =false)
        {
            // On release (state false), map touch is re-enabled and the panel is destroyed. On
            // press (state true), map touch is disabled and doNotMove is cleared first.
            if (!state)
            {
                dispatchEvent(GlobalEvent.MAP_TOUCH, true);
                Destroy(gameObject);
            }
            else
            {
                dispatchEvent(GlobalEvent.MAP_TOUCH, false);
                MainUIView.doNotMove = false;
            }
        }

        private void closeMcc(GameObject go)
        {
            // Only the mcc toggle dispatches a music event; the mxc pair below only swaps buttons
            // and stores the value.
            dispatchEvent(GlobalEvent.HF_BGM);
            objDic["obj_mcc_open"].SetActive(true);
            objDic["obj_mcc_close"].SetActive(false);
            PlayerPrefs.SetInt("mcc",0);
        }
        private void openMcc(GameObject go)
        {
            dispatchEvent(GlobalEvent.JY_BGM);
            objDic["obj_mcc_close"].SetActive(true);
            objDic["obj_mcc_open"].SetActive(false);
            PlayerPrefs.SetInt("mcc", 1);
        }

        private void closeMxc(GameObject go)
        {
            objDic["obj_mxc_open"].SetActive(true);
            objDic["obj_mxc_close"].SetActive(false);
            PlayerPrefs.SetInt("mxc", 0);
        }
        private void openMxc(GameObject go)
        {
            objDic["obj_mxc_open"].SetActive(false);
            objDic["obj_mxc_close"].SetActive(true);
            PlayerPrefs.SetInt("mxc", 1);
        }

        public override void OnRemove()
        {
        
        }

        protected override void gameUpdate() { }

        /// <summary>
        /// Returns 200, one below the 201 used by CodeUIView and SetlxkfUIView, which this panel
        /// opens.
        /// </summary>
        public override int depth()
        {
            return 200;
        }
    }
}
