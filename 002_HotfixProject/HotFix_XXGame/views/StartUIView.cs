/*
 * Drives the start screen: init shows the device identifier, hides the mask, looks up the login
 * service and the map, game and role models, starts the login connection and, through initUI,
 * either offers the stored account or opens LoginUI. The start button copies stored credentials
 * into GameModel, then either opens LoginUI or dispatches WEBSOCKET_CONNECT_COMPLETE. After that,
 * events drive the screen: USER_LOGIN shows the mask, SHOW_AGAIN_LOGIN brings the start button
 * back, and LOGIN_COMPLETE routes to a map, role creation or the main UI before the screen removes
 * itself. OnRemove removes the three event listeners that OnRegister adds.
 */
using UnityEngine;
using ILRuntimeMVCS;
using HotFix_XXGame;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.views
{
    public class StartUIView : MVCSView
    {
        public static string NAME = "StartUIView";

        private LoginService loginService;
        private MapModel mapModel;
        private GameModel _gameModel;
        private NewRoleModel _newRoleModel;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<StartUIView>();
        }

        public override void init()
        {
            objDic["obj_jqm"].GetComponent<UILabel>().text = "id:" + SystemInfo.deviceUniqueIdentifier;
            // The mask stays hidden until a USER_LOGIN event reaches BeginStart, which turns it on
            // at full alpha.
            objDic["obj_mask"].SetActive(false);
            loginService = (LoginService)getService(LoginService.NAME);
            mapModel = (MapModel)getModel(MapModel.NAME);
            _gameModel = (GameModel)getModel(GameModel.NAME);
            _newRoleModel = (NewRoleModel)getModel(NewRoleModel.NAME);
            MVCSPool.creatPool("ui/other/openUI", 1);
            loginService.connect();
            initUI();
            dispatchEvent(GlobalEvent.PLAY_BGM, "bgm_login");
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn_start"]).onClick = startHandler;
            UIEventListener.Get(objDic["obj_btn_change"]).onClick = ChangeHandler;
            UIEventListener.Get(objDic["obj_btn_notice"]).onClick = noticeHandler;
            UIEventListener.Get(objDic["obj_btn_player"]).onClick = playerHandler;
            UIEventListener.Get(objDic["obj_btn_bug"]).onClick = bugHandler;
            UIEventListener.Get(objDic["obj_btn_xiufu"]).onClick = xiufuHandler;
            addEventListener(GlobalEvent.LOGIN_COMPLETE, loginCompleteHandler);
            addEventListener(GlobalEvent.USER_LOGIN,BeginStart);
            addEventListener(GlobalEvent.SHOW_AGAIN_LOGIN,ShowStart);
        }


        /// <summary>
        /// Deleting both stored keys means initUI and startHandler later find no credentials and
        /// send the player to LoginUI; both buttons stay hidden while that screen is open.
        /// </summary>
        private void ChangeHandler(GameObject go)
        {

            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/Loginui/LoginUI", uiCanvas.transform, LoginUI.NAME));
            LocalData.DeleteKey("PlayerUserID");
            LocalData.DeleteKey("PlayerPassword");
            objDic["obj_btn_start"].SetActive(false);
            objDic["obj_btn_change"].SetActive(false);
        }
        private void xiufuHandler(GameObject go)
        {
        }
        private void bugHandler(GameObject go)
        {

            Debug.Log("bug提交界面");
        }
        private void playerHandler(GameObject go)
        {

            Debug.Log("修复界面");
        }

        private void noticeHandler(GameObject go)
        {

            Debug.Log("公告界面");
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.LOGIN_COMPLETE, loginCompleteHandler);
            removeEventListener(GlobalEvent.USER_LOGIN, BeginStart);
            removeEventListener(GlobalEvent.SHOW_AGAIN_LOGIN, ShowStart);
        }
        /// <summary>
        /// Chat is initialised first, then one destination is picked (saved map, CreatMPUI or
        /// mainUI), and in both branches this screen is removed 0.2 seconds later through
        /// waitRemove.
        /// </summary>
        private void loginCompleteHandler(GEvent evt)
        {
            GameModel gm = (GameModel)getModel(GameModel.NAME);
            ChatModel chatModel = ((ChatModel)getModel(ChatModel.NAME));
            chatModel.InitTest();
            ChatService chatService = (ChatService)getService(ChatService.NAME);
            chatService.initChats();
            // With no roles in DDRoles the saved map is discarded on the shared MapModel, e.g.
            // curMapId 5 becomes -1, so the map branch is skipped and mpName alone decides the
            // screen.
            if (_newRoleModel.DDRoles.Count == 0)
            {
                mapModel.curMapId = -1;
            }
            if (mapModel.curMapId != -1)
            {
                GotoMap(mapModel.curMapId);
                DoInvoke(waitRemove, 0.2f, null);
            }
            else
            {
                // An empty mpName opens CreatMPUI; any other name opens mainUI.
                if (gm.mpName == "")
                {
                    dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/xsyd/CreatMPUI", uiCanvas.transform, NewUIView.NAME));
                }
                else
                {
                    dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/mainui/mainUI", uiCanvas.transform, MainUIView.NAME, null, true));
                }
                DoInvoke(waitRemove, 0.2f, null);
            }
        }

        /// <summary>
        /// Unity's Destroy takes effect at the end of the frame, so alpha is set to 0 first to hide
        /// the panel at once; the startBack object held by Main goes with it.
        /// </summary>
        private void waitRemove(object obj)
        {
            GameObject.Destroy(Main.Instance.startBack.gameObject);
            gameObject.GetComponent<UIPanel>().alpha = 0;
            GameObject.Destroy(gameObject);
        }

        private void GotoMap(int mapId)
        {
            // StartEnterMapTime is stamped from the current server time before MapLoadingUI is
            // requested with the map id in MapLoadData.
            mapModel.StartEnterMapTime = _gameModel.CurrentServerTime;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/mapui/MapLoadingUI", uiCanvas.transform, MapLoadingUIView.NAME, new MapLoadData() { mapID = mapId, fromID = 3 }));
        }

        private void startHandler(GameObject btn)
        {
            // Credentials are re-read from LocalData on each press and written into GameModel
            // before either event is dispatched; missing keys come back as empty strings.
            string username = LocalData.GetString("PlayerUserID", "");
            string password = LocalData.GetString("PlayerPassword", "");
            _gameModel.PlayerUserID = username;
            _gameModel.PlayerPassword = password;
            // The start button is hidden on every press; within this view only ShowStart, on
            // SHOW_AGAIN_LOGIN, shows it again.
            objDic["obj_btn_start"].SetActive(false);
            // Either value missing, e.g. a stored user id with an empty password, opens LoginUI
            // instead of dispatching WEBSOCKET_CONNECT_COMPLETE.
            if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password))
            {
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/Loginui/LoginUI", uiCanvas.transform, LoginUI.NAME));
            }
            else
            {
                dispatchEvent(GlobalEvent.WEBSOCKET_CONNECT_COMPLETE); 
            }

        }
        public void ShowStart(GEvent evt)
        {
            objDic["obj_btn_start"].SetActive(true);
        }
        public void BeginStart(GEvent evt)
        {
            objDic["obj_mask"].GetComponent<UIPanel>().alpha = 1;
            objDic["obj_mask"].SetActive(true);
        }

        private void exitHandler(GameObject btn)
        {
            Debug.Log("Game Over");
            Application.Quit();
        }

        /// <summary>
        /// Runs once from init with the same LocalData read as startHandler: with both credentials
        /// stored it only reveals the change-account button and leaves the start button as the
        /// prefab set it; otherwise it opens LoginUI and hides both buttons.
        /// </summary>
        private void initUI()
        {
            //自动登录部分
            string username = LocalData.GetString("PlayerUserID", "");
            string password = LocalData.GetString("PlayerPassword", "");
            _gameModel.PlayerUserID = username;
            _gameModel.PlayerPassword = password;
            if (!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(password))
            {
                objDic["obj_btn_change"].SetActive(true);
            }
            else
            {
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/Loginui/LoginUI", uiCanvas.transform, LoginUI.NAME));
                objDic["obj_btn_start"].SetActive(false);
                objDic["obj_btn_change"].SetActive(false);
            }
        }

        public override int depth()
        {
            return 50;
        }
    }
}
