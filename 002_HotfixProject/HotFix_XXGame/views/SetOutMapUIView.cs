/*
 * A map-selection screen. Init resolves its services and models, picks map 100 by default, reads
 * the team id from the view's data and spawns one map item per entry in posList. Items report a
 * choice through SETOUTMAP_SELECT events, which update the selected id. The set-out button
 * notifies SetOutService, stamps the entry time, opens the loading UI for the chosen map and
 * destroys this view. Back reopens the set-out UI, and the tower buttons open the tower selection
 * UI.
 */
using HotFix_XXGame.commands;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    //选择地图
    public class SetOutMapUIView:MVCSView
    {
        public static string NAME = "SetOutMapUIView";

        private SetOutService _setOutService;
        private TaskService _taskService;
        private DaDianModel _daDianModel;
        private GameModel _gameModel;
        private MapModel _mapModel;

        //当前选中的地图
        private int m_selectMapId;
        private int teamId;
        
        /// <summary>
        /// Local positions under obj_mapBg: entry i places the item for map id (i+1)*100, so the
        /// array length sets how many maps appear.
        /// </summary>
        private Vector3[] posList;


        public override void addComponent(GameObject view)
        {
            view.AddComponent<SetOutMapUIView>();
        }

        public override void init()
        {
            _setOutService = getService(SetOutService.NAME) as SetOutService;
            _taskService = getService(TaskService.NAME) as TaskService;
            _daDianModel = getModel(DaDianModel.NAME) as DaDianModel;
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _mapModel = getModel(MapModel.NAME) as MapModel;

            posList = new Vector3[]
            {
                new Vector3(0,0,0),
                new Vector3(-200,-128,0),
                new Vector3(105,-330,0),
                new Vector3(-307,-404,0),
                new Vector3(183,-534,0)
            };

            // Map 100 is the default choice and is also the one map updateUI marks open
            // unconditionally.
            m_selectMapId = 100;
            // data is unboxed straight to int, so this view must be created with an int team id,
            // or the cast throws.
            teamId = (int)data;
            updateUI();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn_back"]).onClick = backHandler;
            UIEventListener.Get(objDic["obj_btn_setOut"]).onClick = setOutHandler;
            
            UIEventListener.Get(objDic["obj_single_tower"]).onClick = SingleTower;
            UIEventListener.Get(objDic["obj_multi_tower"]).onClick = SingleTower;
            
            // Paired with the removal in OnRemove so the handler stops receiving selections once
            // the view is removed.
            addEventListener(GlobalEvent.SETOUTMAP_SELECT,selectHandler);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.SETOUTMAP_SELECT,selectHandler);
        }
        

        public override int depth()
        {
            return 15;
        }

        void selectHandler(GEvent evt)
        {
            // No validation here: setOutHandler sends whichever id arrived last.
            m_selectMapId = (int) evt.data;
        }
        
        public void SingleTower(GameObject btn)
        {
            //关闭选择地图UI
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO("ui_4/tower/TowerSelectUI", uiCanvas.transform, HotFix_XXGame.views.TowerSelectUI.NAME));
            // Destruction waits 0.5 seconds, whereas the back and set-out handlers destroy at
            // once.
            GameObject.Destroy(gameObject, 0.5f);
        }

        void backHandler(GameObject btn)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO("ui_4/chufa/SetOutUI", uiCanvas.transform, HotFix_XXGame.views.SetOutUIView.NAME));
            GameObject.Destroy(gameObject);
        }


        void setOutHandler(GameObject btn)
        {
            _setOutService.sendBuildMsg();
            _setOutService.chufaSetWorkType(teamId);

            // Entry time is taken from the current server time before the loading UI is created.
            _mapModel.StartEnterMapTime = _gameModel.CurrentServerTime;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO("ui_4/mapui/MapLoadingUI", uiCanvas.transform, HotFix_XXGame.views.MapLoadingUIView.NAME,
                    new MapLoadData { mapID = m_selectMapId, fromID = 1 }));
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOTPGOTO);

            dispatchEvent(GlobalEvent.DAILY_TASK_INFO_SEND,40018);
            GameObject.Destroy(gameObject);
        }

        void updateUI()
        {
            for (int i = 0; i < posList.Length; i++)
            {
                SetOutMapData data = new SetOutMapData();
                    // For example, i = 2 gives map id 300, placed at (105,-330,0).
                    data.mapId=(i+1)*100;
                    // Map 100 is open even when it is absent from UnlockedMapList.
                    data.isOpen = (data.mapId == 100) || (_daDianModel.UnlockedMapList.Contains(data.mapId));
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/chufa/SetOutMapItem",objDic["obj_mapBg"].transform,SetOutMapItem.NAME,data,false,1,posList[i]));
            }
        }

    }
}
