/*
 * A player-info panel that shows the UID and sect name from GameModel and draws up to four team
 * slots from TeamModel and NewRoleModel. Clicking a slot opens the role selector. The
 * SET_ZHENRONG_CHANGE listener, added in OnRegister and removed in OnRemove, redraws the slots
 * whenever the team changes. Closing commits a non-empty name from the input to GameModel and
 * sends it through XSYDService, and reopening the settings panel goes through the same close path.
 */
using UnityEngine;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
using System;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using System.Linq;

namespace HotFix_XXGame.views
{
    public class MessagesetUIView : MVCSView
    {
        public static string NAME = "MessagesetUIView";
        private GameModel _gameModel;
        private UIInput mpUIInput;
        private TeamModel _teamModel;
        private NewRoleModel _newRoleModel;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<MessagesetUIView>();
        }

        public override void init()
        {
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _teamModel = getModel(TeamModel.NAME) as TeamModel;
            _newRoleModel = getModel(NewRoleModel.NAME) as NewRoleModel;

            objDic["obj_ID_text"].GetComponent<UILabel>().text = "UID:" + _gameModel.UID;
            mpUIInput = objDic["obj_united_name"].GetComponent<UIInput>();
            objDic["obj_united_name"].GetComponent<UILabel>().text = _gameModel.mpName;

            MainUIView.doNotMove = true;

            InitRolePic();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_jcque_btn"]).onClick = setmessageHandler;
            UIEventListener.Get(objDic["obj_zsy_bl_xxx"]).onClick = closeUI;
            UIEventListener.Get(objDic["obj_zsy_bl_xxx"]).onPress = MapTouchHandler;
            UIEventListener.Get(objDic["obj_roleBg_0"]).onClick = OpenSelectRoleUI;
            UIEventListener.Get(objDic["obj_roleBg_1"]).onClick = OpenSelectRoleUI;
            UIEventListener.Get(objDic["obj_roleBg_2"]).onClick = OpenSelectRoleUI;
            UIEventListener.Get(objDic["obj_roleBg_3"]).onClick = OpenSelectRoleUI;
            this.addEventListener(GlobalEvent.SET_ZHENRONG_CHANGE, ChangeTeamHandler);
        }
        public override void OnRemove()
        {
            this.removeEventListener(GlobalEvent.SET_ZHENRONG_CHANGE, ChangeTeamHandler);
        }

        public override int depth()
        {
            return 50;
        }

        public void closeUI(GameObject go)
        {
            UnityEngine.Object.Destroy(gameObject);
            MainUIView.doNotMove = false;

            // The panel is already destroyed and doNotMove cleared before this check, so an empty
            // or null input still closes the panel without sending anything.
            if(mpUIInput.value == "" || mpUIInput.value == null)
            {
                return;
            }

            GameModel _gameModel = getModel(GameModel.NAME) as GameModel;
            // mpName is written before sendCreatMenPaiMsg runs, so the new name is already in
            // GameModel when the send happens.
            _gameModel.mpName = mpUIInput.value;
            XSYDService _xSYDService = getService(XSYDService.NAME) as XSYDService;
            _xSYDService.sendCreatMenPaiMsg();
        }

        void MapTouchHandler(GameObject go ,bool state)
        {
            // Inverts the press state: pressing the close button (true) turns map touch off, and
            // releasing it turns map touch back on.
            dispatchEvent(GlobalEvent.MAP_TOUCH,!state);
        }

        private void setmessageHandler(GameObject go)
        {
            // Passing null goes through closeUI, so a pending name edit is still committed before
            // the settings panel is opened.
            closeUI(null);
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/set/setbasUIPanel", uiCanvas.transform, GamesetUIView.NAME));
        }

        private void OpenSelectRoleUI(GameObject go)
        {
            // All four slots open the same selector with SETTEAM and no work type; the clicked
            // slot is not passed on.
            var info = new SelectInfo();
            info.buildIndex = GlobalBuildIndex.SETTEAM;
            info.workType = (int)WorkType.Model_None;
            info.workChildType = (int)WorkChildType.None;
            this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,new CreatObjVO("ui_4/Selectdisciple/SelectdiscipleUI", uiCanvas.transform, SetInSelectRoleUIView.NAME,info));
        }

        protected override void gameUpdate() { }

        private void ChangeTeamHandler(GEvent obj)
        {
            InitRolePic();
        }

        private void InitRolePic()
        {
            // Only the first team whose Type is TeamType.Group is shown. With no such team, the
            // else branch blanks all four slots.
            var _teamData = _teamModel.TeamDatas.FirstOrDefault(q => q.Type == (int)TeamType.Group);
            if (_teamData != null)
            {
                for (int i = 0; i < _teamData.MaxRoleCount; i++)
                {
                    // The Count > i test sits inside the predicate, so slots past the filled ones
                    // never index TeamRoleDatas. With no match, FirstOrDefault yields a default
                    // pair whose Value is null. For example, MaxRoleCount 4 with two entries fills
                    // slots 0 and 1 (if their roles are in DDRoles) and blanks slots 2 and 3.
                    var roleVo = _newRoleModel.DDRoles.FirstOrDefault(q => _teamData.TeamRoleDatas.Count > i && q.Value.DBId == _teamData.TeamRoleDatas[i].RoleId).Value;
                    if (roleVo != null)
                    {
                        UISprite sprite = objDic[$"obj_roleBg_{i}"].GetComponent<UISprite>();
                        sprite.spriteName = roleVo.zizhi.ToString();
                        objDic[$"obj_roleLihui_{i}"].GetComponent<UISprite>().spriteName = roleVo.pic;
                        objDic[$"obj_roleNameBg_{i}"].GetComponent<UISprite>().spriteName = "name_" + roleVo.zizhi;
                        objDic[$"obj_roleName_{i}"].GetComponent<UILabel>().text = roleVo.name;
                        objDic[$"obj_Panel_{i}"].SetActive(true);
                
                    }
                    else
                    {
                        // An empty slot gets the sprite named "1" and has its panel hidden,
                        // matching the reset in the no-team branch.
                        objDic[$"obj_roleBg_{i}"].GetComponent<UISprite>().spriteName = "1";
                        objDic[$"obj_Panel_{i}"].SetActive(false);
                    }

                }
            }
            else
            {
                for (int i = 0; i < 4; i++)
                {

                    objDic[$"obj_roleBg_{i}"].GetComponent<UISprite>().spriteName = "1";
                    objDic[$"obj_Panel_{i}"].SetActive(false);
                }
            }
        }
    }
}
