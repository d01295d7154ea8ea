/*
 * Drives the map screen's HUD: it labels the current map and position, shows the ShenShi and
 * YuJian bars, and turns button presses into events that open panels, start or end flying, probe,
 * or leave the map. Most buttons are wired through onPress, so each handler sees a press with
 * state true and a release with false, and typically dispatches MAP_TOUCH false on press to block
 * map input while a panel opens. gameUpdate polls MapProbeService.OpenTime every frame to show or
 * hide a countdown. Leaving goes through a confirm popup whose callback dispatches MAP_CLOSE_UI,
 * which clears pools, removes sidebars and reopens the main UI.
 */
using System;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using HotFix_XXGame.unitls.TimerTask;
using HotFix_XXGame.views.task;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class MapUIView : MVCSView
    {
        public static string NAME = "MapUIView"; 

        private ConfigModel _configModel;
        private MapModel _mapModel;
        private SingleMapModel _singleMapModel;
        private UserAttributeModel _userAttributeModel;
        private EscortTaskModel _escortTaskModel;
        private FightReadyService _frService;
        private TimerSystemService _timerSystemService;
        private MapProbeService _mapProbeService;

        private MapEventService _mapEventService;
        private MapService _mapService;

        public GameObject btnTeam;

        /// <summary>
        /// Last position string shown; lets updataInfo skip label writes when the same position
        /// arrives again.
        /// </summary>
        private string CurrentMapPos;

        /// <summary>
        /// Map id whose name is shown; read from the view's data in init and replaced on
        /// MAP_CHANGED.
        /// </summary>
        private int CurrentMapId;

        /// <summary>
        /// Mirrors whether obj_cdBg is active, so SetActive runs only when the countdown appears or
        /// disappears.
        /// </summary>
        private bool _ssCdIsShow;
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<MapUIView>();
        }
        public override void init()
        {
            _configModel = (ConfigModel)getModel(ConfigModel.NAME);
            _mapModel = (MapModel)getModel(MapModel.NAME);
            _singleMapModel = (SingleMapModel)getModel(SingleMapModel.NAME);
            _userAttributeModel = getModel(UserAttributeModel.NAME) as UserAttributeModel;
            _escortTaskModel = getModel("EscortTaskModel") as EscortTaskModel;
            _timerSystemService = getService(TimerSystemService.NAME) as TimerSystemService;
            _frService = getService(FightReadyService.NAME) as FightReadyService;
            _mapProbeService = getService(MapProbeService.NAME) as MapProbeService;
            _mapEventService = getService(MapEventService.NAME) as MapEventService;
            _mapService = getService(MapService.NAME) as MapService;
           
            // data must be a boxed int map id; any other payload makes this cast throw.
            CurrentMapId = (int)data;
            btnTeam = objDic["obj_btn_team"];
            InitUI();
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO((int)XSYD_GUID.地图初始剧情));
        }


        public override void OnRegister()
        {
            addEventListener(GlobalEvent.MAP_POS_CHANGE, updataInfo);
            addEventListener(GlobalEvent.MAP_SS_CHANGE, ShowShenshi);
            addEventListener(GlobalEvent.MAP_YJZ_CHANGE, ShowYuJian);
            addEventListener(GlobalEvent.MAP_CLOSE_UI, closeHandler);
            addEventListener(GlobalEvent.MAP_CLOSE_BTN, CloseBtn);
            addEventListener(GlobalEvent.MAP_CHANGED, MapChange);
            addEventListener(GlobalEvent.MAP_UPDATE_POS_INFO, onMapClick);
            addEventListener(GlobalEvent.MAP_HIDE_UI, HideShowMapUI);
            addEventListener(GlobalEvent.MAP_START_FLY, startFlyHandler);
            addEventListener(GlobalEvent.MAP_FINISH_FLY, finishFlyHandler);
            // onPress fires on both press and release, and each handler below branches on its
            // state argument.
            UIEventListener.Get(objDic["obj_nav_setting"]).onPress = onPressSetting;
            UIEventListener.Get(objDic["obj_btn_chat"]).onPress = onPressChat;
            UIEventListener.Get(objDic["obj_btn_bag"]).onPress = OnBagBtnHandler;
            UIEventListener.Get(objDic["obj_btn_return"]).onPress = onCloseHandler;
            UIEventListener.Get(objDic["obj_btn_select"]).onPress = onSelectHandler;
            UIEventListener.Get(objDic["obj_btn_team"]).onPress = OnBtnTeamClick;
            UIEventListener.Get(objDic["obj_btn_task"]).onPress = OnBtnTaskClick;
            UIEventListener.Get(objDic["obj_btn_more"]).onPress = OpenBtn;
            UIEventListener.Get(objDic["obj_btn_fly"]).onPress = OnFlyBtn;
        }


        /// <summary>
        /// Every event listener added in OnRegister is removed here with the same delegate; the
        /// button callbacks are not reset.
        /// </summary>
        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.MAP_POS_CHANGE, updataInfo);
            removeEventListener(GlobalEvent.MAP_SS_CHANGE, ShowShenshi);
            removeEventListener(GlobalEvent.MAP_YJZ_CHANGE, ShowYuJian);
            removeEventListener(GlobalEvent.MAP_CLOSE_UI, closeHandler);
            removeEventListener(GlobalEvent.MAP_CLOSE_BTN, CloseBtn);
            removeEventListener(GlobalEvent.MAP_CHANGED, MapChange);
            removeEventListener(GlobalEvent.MAP_UPDATE_POS_INFO, onMapClick);
            removeEventListener(GlobalEvent.MAP_HIDE_UI, HideShowMapUI);
            removeEventListener(GlobalEvent.MAP_START_FLY, startFlyHandler);
            removeEventListener(GlobalEvent.MAP_FINISH_FLY, finishFlyHandler);
        }
        protected override void gameUpdate()
        {
            // OpenTime at or below zero hides the countdown, above zero shows it; the flag keeps
            // this a transition check instead of a per-frame SetActive.
            if (_mapProbeService.OpenTime <= 0)
            {
                if (_ssCdIsShow)
                {
                    objDic["obj_cdBg"].SetActive(false);
                    _ssCdIsShow = false;
                }
            }
            else
            {
                if (!_ssCdIsShow)
                {
                    objDic["obj_cdBg"].SetActive(true);
                    _ssCdIsShow = true;
                }
            }
            
            if (_ssCdIsShow)
            {
                // The int cast truncates the remaining time toward zero, e.g. 12.8 is formatted as
                // 12.
                objDic["obj_cdLabel"].GetComponent<UILabel>().text = TimeNumToStr.getTimeStr((int)_mapProbeService.OpenTime);
            }
        }

        private void onMapClick(GEvent g)
        {
            // A map click re-enables touch and dispatches MAP_CLOSE_BTN, which CloseBtn uses to
            // schedule collapsing the expanded buttons.
            dispatchEvent(GlobalEvent.MAP_TOUCH,true);
            dispatchEvent(GlobalEvent.MAP_CLOSE_BTN);
        }

        private void updataInfo(GEvent gEvent)
        {
            if (gEvent.data == null)
            {
                return;
            }

            // Repeats of the current position are ignored, so the label changes only when the
            // string differs.
            if (CurrentMapPos != null && CurrentMapPos == (string)gEvent.data)
                return;
            CurrentMapPos = (string)gEvent.data;
            objDic["obj_nav_pos"].GetComponent<UILabel>().text = CurrentMapPos;
        }

        private void closeHandler(GEvent gEvent)
        {
            _frService.SetFightRoleWorkType();
            // Clears the current position and empties the map cloud pool and then all pools before
            // the main UI is opened.
            _mapModel.CurPos = "";
            MVCSPool.clearPool("map/MapCloudItem");
            MVCSPool.clearAllPool();
            CommonObjectPool.ClearAllPool();
            dispatchEvent(GlobalEvent.MAP_REMOVE_DUNGEON_SIDEBAR);
            dispatchEvent(GlobalEvent.MAP_REMOVE_TASK_SIDEBAR);
            dispatchEvent(GlobalEvent.MAP_CLOSE);
            // The main UI is requested before this view destroys itself, so the screen is not left
            // without a UI.
            dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/mainui/mainUI", uiCanvas.transform, MainUIView.NAME,null,true));
            UnityEngine.Object.Destroy(gameObject);
        }

        private void CloseBtn(GEvent gEvent)
        {
            // Only one MapBtnClose timer exists at a time; a repeated MAP_CLOSE_BTN while it is
            // pending does nothing.
            if (!_timerSystemService.HasTimerTask(TimerTaskKey.MapBtnClose))
            {
                var alpha = objDic["obj_btnParent"].GetComponent<UIPanel>().alpha;
                // Scheduling requires the expanded state that OpenBtn sets: button panel alpha at
                // least 0.9 and the more-button background fully transparent.
                if(alpha >= 0.9f && objDic["obj_btnMoreBg"].GetComponent<UISprite>().alpha == 0)
                {
                    _timerSystemService.AddTimeTask(TimerTaskKey.MapBtnClose,arg =>
                    {
                        // The timer callback reverses OpenBtn's alpha values, hiding the buttons
                        // and showing the more background again.
                        objDic["obj_btnParent"].GetComponent<UIPanel>().alpha = 0;
                        objDic["obj_btnMoreBg"].GetComponent<UISprite>().alpha = 1;
                    }, null,2,1,PeTimerUnit.Second);
                }
            }
        }
        private void MapChange(GEvent gEvent)
        {
            MapLoadData loadData = gEvent.data as MapLoadData;
            // Payloads that are not MapLoadData are ignored.
            if(loadData == null) return;
            CurrentMapId = loadData.mapID;
            // Unlike InitUI this indexes MapConfigDic without ContainsKey, so the new map id must
            // be configured.
            objDic["obj_mapName"].GetComponent<UILabel>().text = _configModel.MapConfigDic[CurrentMapId].mapName;

            ShowSideBar(loadData);
        }

        private void HideShowMapUI(GEvent gEvent)
        {
            // The payload must be a boxed bool; true sets the panel alpha to 0 and false sets it
            // to 1.
            bool show = (bool)gEvent.data;
            if (show)
            {
                GetComponent<UIPanel>().alpha = 0;
            }

            else
            {
                GetComponent<UIPanel>().alpha = 1;
            }
        }

        private void startFlyHandler(GEvent gEvent)
        {
            // Road nodes are rebuilt at both start and finish, and the cost background follows
            // IsFlyModel, which flyJudge sets true before MAP_START_FLY.
            _singleMapModel.InitRoadNodes();
            objDic["obj_yjCost_Bg"].SetActive(_mapModel.IsFlyModel);
        }

        private void finishFlyHandler(GEvent gEvent)
        {
            _mapModel.IsFlyModel = false;
            _singleMapModel.InitRoadNodes();
            objDic["obj_yjCost_Bg"].SetActive(_mapModel.IsFlyModel);
        }

       

        void onPressChat(GameObject g, bool state = false)
        {
            // Only the press acts: touch off, player stopped, chat opened; the release dispatches
            // nothing.
            if (state)
            {
                dispatchEvent(GlobalEvent.MAP_TOUCH,false);
                dispatchEvent(GlobalEvent.MAP_STOP_PLAYER_MOVE);
                dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui/chat/ChatMainUI", uiCanvas.transform, ChatMainUIView.NAME));
            }
           
        }

        void onPressSetting(GameObject g, bool state = false)
        {
            if (state)
            {
                dispatchEvent(GlobalEvent.MAP_TOUCH,false);
                dispatchEvent(GlobalEvent.MAP_STOP_PLAYER_MOVE);
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/set/setbasUIPanel", uiCanvas.transform, GamesetUIView.NAME));
            }
            
            
        }

        private void OnFlyBtn(GameObject go,bool state)
        {
            // Press blocks touch and runs flyJudge; release restores touch whatever flyJudge
            // decided.
            if (state)
            {
                dispatchEvent(GlobalEvent.MAP_TOUCH, false);
                flyJudge();
            }
            else
            {
                dispatchEvent(GlobalEvent.MAP_TOUCH, true);
            }
          
        }
        
        private void OpenBtn(GameObject go,bool state)
        {
            // Press expands the buttons with panel alpha 1 and background alpha 0, the state
            // CloseBtn later reverses; release restores touch.
            if (state)
            {
                dispatchEvent(GlobalEvent.MAP_TOUCH, false);
                objDic["obj_btnParent"].GetComponent<UIPanel>().alpha = 1;
                objDic["obj_btnMoreBg"].GetComponent<UISprite>().alpha = 0;
            }
            else
            {
                dispatchEvent(GlobalEvent.MAP_TOUCH, true);
            }
        }
        
        private void OnBtnTaskClick(GameObject btn, bool state)
        {
            // Release is ignored, so touch is disabled only on press before the task panel opens
            // with MapToTask(1) as data.
            if(!state) return;
            dispatchEvent(GlobalEvent.MAP_TOUCH,false);
            dispatchEvent(GlobalEvent.MAP_STOP_PLAYER_MOVE);
            MapToTask  data = new MapToTask(1);
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/taskNew/Task", uiCanvas.transform, TaskMainUIView.NAME, data));
        }

        private void OnBtnTeamClick(GameObject btn, bool state = false)
        {
            // Same press-only pattern as the task button, opening the team panel defined alongside
            // this view.
            if(!state) return;
            dispatchEvent(GlobalEvent.MAP_STOP_PLAYER_MOVE);
            dispatchEvent(GlobalEvent.MAP_TOUCH,false);
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/mapui/MapTeamRoleUI", uiCanvas.transform, MapTeamUIView.NAME));
        }
        
        void onCloseHandler(GameObject btn, bool state)
        {
            // Press blocks touch and stops movement; the decision to leave runs on release.
            if (state)
            {
                dispatchEvent(GlobalEvent.MAP_TOUCH,false);
                dispatchEvent(GlobalEvent.MAP_STOP_PLAYER_MOVE);
            }
            else
            {
                // Escort tasks and dungeon maps both refuse leaving; each refusal shows a toast
                // and restores touch.
                if (_escortTaskModel.IsInEscortTask)
                {
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "护送任务中，不允许返回");
                    dispatchEvent(GlobalEvent.MAP_TOUCH,true);
                    return;
                }
                if (_mapModel.curMapType == MapType.Dungeon)
                {
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "此地无法使用该功能");
                    dispatchEvent(GlobalEvent.MAP_TOUCH,true);
                    return;
                }
                ConfirmPopupData confirmPopupData = new ConfirmPopupData();
                confirmPopupData.popupDes = "是否结束本次探索，直接返回门派？";
                confirmPopupData.cancleBtnDes = "取消";
                confirmPopupData.sureBtnDes = "确定";
                confirmPopupData.sureCB = backHandler;
                // Cancel re-enables touch; confirm runs backHandler, which dispatches MAP_CLOSE_UI
                // and so reaches closeHandler.
                confirmPopupData.cancelCB = o => dispatchEvent(GlobalEvent.MAP_TOUCH,true);
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, confirmPopupData));
                // Touch is re-enabled right after the popup is requested, apart from whichever
                // popup button is pressed.
                dispatchEvent(GlobalEvent.MAP_TOUCH,true);
            }
        }

        private void OnBagBtnHandler(GameObject btn, bool state)
        {
            if(!state) return;
            dispatchEvent(GlobalEvent.MAP_STOP_PLAYER_MOVE);
            dispatchEvent(GlobalEvent.MAP_TOUCH,false);
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/jiezidai/najie", uiCanvas.transform, MapBagUIView.NAME));
        }
        void onSelectHandler(GameObject btn, bool state)
        {
            if (state)
            {
                dispatchEvent(GlobalEvent.MAP_TOUCH,false);
                // While flying, probing is refused and the early return leaves touch off until the
                // release branch.
                if (_mapModel.IsFlyModel)
                {
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "飞行中，无法神识探索");
                    return;
                }
                _mapProbeService.JudgeProbe();
            }
            else
            {
                // On release touch is restored only when no map events are pending; with events
                // present it stays off.
                if (_mapEventService.CurrentMapEvents.Count <= 0)
                {
                    dispatchEvent(GlobalEvent.MAP_TOUCH, true);
                }
            }
        }

        private void InitUI()
        {
            // Passing null works because both handlers ignore their event argument.
            ShowShenshi(null);
            ShowYuJian(null);
            objDic["obj_yjCost_Bg"].SetActive(_mapModel.IsFlyModel);
            // ContainsKey guards an unknown starting id, leaving the map name label as it was.
            if (_configModel.MapConfigDic.ContainsKey(CurrentMapId))
            {
                objDic["obj_mapName"].GetComponent<UILabel>().text = _configModel.MapConfigDic[CurrentMapId].mapName;
            }
        }

        private void ShowShenshi(GEvent gEvent)
        {
            objDic["obj_spirit_text"].GetComponent<UILabel>().text = _userAttributeModel.FinalUserAttrib.ShenShi + "/" + _userAttributeModel.FinalUserAttrib.TopShenShi;
            // The slider shows ShenShi over TopShenShi, e.g. 30 of 120 gives 0.25.
            objDic["obj_spirit_pb_bg"].GetComponent<UISlider>().value = (float)_userAttributeModel.FinalUserAttrib.ShenShi / (float)_userAttributeModel.FinalUserAttrib.TopShenShi;
        }

        private void ShowYuJian(GEvent gEvent)
        {
            objDic["obj_fly_text"].GetComponent<UILabel>().text = _userAttributeModel.FinalUserAttrib.YuJian + "/" + _userAttributeModel.FinalUserAttrib.TopYuJian;
            // The fill uses the same ratio for YuJian, e.g. 5 of 20 gives 0.25.
            objDic["obj_fly_pb"].GetComponent<UISprite>().fillAmount = (float)_userAttributeModel.FinalUserAttrib.YuJian / (float)_userAttributeModel.FinalUserAttrib.TopYuJian;
        }

        private void backHandler(object o)
        {
            dispatchEvent(GlobalEvent.MAP_CLOSE_UI);
        }

        private void flyJudge()
        {
            // Checks run in order: the map must have canFly 1, no probe countdown may be running,
            // then YuJian is checked.
            if (_configModel.MapConfigDic[_mapModel.curMapId].canFly != 1)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "该地图无法飞行");
                return;
            }

            if (_mapProbeService.OpenTime > 0)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "神识探索中，无法飞行");
                return;
            }
            int yj = _userAttributeModel.FinalUserAttrib.YuJian;
            // YuJian must be above 0 only to start flying; a running flight can always be asked to
            // end, even at 0.
            if (!_mapModel.IsFlyModel && yj <= 0)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "御剑值不足，无法御剑飞行");
                return;
            }                

            if (!_mapModel.IsFlyModel)
            {
                _mapModel.IsFlyModel = true;
                dispatchEvent(GlobalEvent.MAP_START_FLY);
            }
            else
            {
                // Ending is only requested here; finishFlyHandler clears IsFlyModel once
                // MAP_FINISH_FLY arrives.
                dispatchEvent(GlobalEvent.MAP_JUDGE_FINISH_FLY);
            }
        }

        // 显示或隐藏右侧导航栏
        private void ShowSideBar(MapLoadData mapLoadData)
        {
            // Dungeon maps replace the task sidebar with a dungeon sidebar.
            if (_mapService.MapModel.curMapType == MapType.Dungeon)
            {
                dispatchEvent(GlobalEvent.MAP_REMOVE_TASK_SIDEBAR);
                ShowDungeonSidebar(mapLoadData);
            }
            else
            {
                // On other maps the task sidebar is created when lastMapID is strictly between
                // 10000 and 100000, removing the dungeon sidebar first, or when it is 0; e.g.
                // 12345 or 0 creates it, while 5 or 100000 create nothing.
                if (mapLoadData.lastMapID > 10000 && mapLoadData.lastMapID < 100000)
                {
                    dispatchEvent(GlobalEvent.MAP_REMOVE_DUNGEON_SIDEBAR);
                    ShowTaskSidebar();
                }
                else if (mapLoadData.lastMapID == 0)
                {
                    ShowTaskSidebar();
                }
            }
        }

        // 显示任务快捷导航栏
        private void ShowTaskSidebar()
        {
            // The sidebar is parented under obj_sideBar with no data.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/mapui/MapTaskSideBar", objDic["obj_sideBar"].transform, MapTaskSidebar.NAME));
        }

        // 显示秘境快捷导航栏
        private void ShowDungeonSidebar(MapLoadData mapLoadData)
        {
            // The dungeon sidebar receives the new map id as its data.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/mapui/DungeonSideBar", objDic["obj_sideBar"].transform, DungeonSideBar.NAME, mapLoadData.mapID));
        }
    }

    public class ItemPickUpUtil
    {
        public string name;
        public int num;
    }
}
