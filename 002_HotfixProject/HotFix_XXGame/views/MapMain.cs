/*
 * init works in a fixed order. It parses the map JSON and builds road nodes first, because the
 * extents, grid analysis, item placement, player start and camera bounds all read the parsed grid.
 * The player must exist before its GameObject is handed to the camera and probe services. Later,
 * clicks pass through _canTouch, which MAP_TOUCH events switch, and become paths sent as
 * MAP_PLAY_MOVE_ANIMATION. Each frame, CameraService scales the camera, and removal stops camera
 * following and probing.
 */
using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// 藏宝谷地图（map/mapMain，数据为地图 id）：读入该地图的格子数据（地图编辑器存下的 json，map/data/地图id），
    /// 交给 SingleMapModel 解析并生成寻路节点；把元素、云雾的父节点交给 MapItemService、FogCloudService；
    /// 按格子摆放地图元素（MapItemService）；在起始点放上玩家（MapPlayer），散开脚下的云雾；
    /// 启动跟随玩家的地图相机（CameraService）与神识探索（MapProbeService），打开任务指引（MapTaskGuide），然后关闭地图的 loading（MapLoadingUIView）；
    /// 此后点击地图行走（A* 寻路）、双指缩放相机。
    /// </summary>
    public class MapMain : MVCSView
    {
        public static string NAME = "MapMain";

        private MapModel _mapModel;
        private SingleMapModel _singleMapModel;
        private MapItemService _mapItemService;
        private FogCloudService _fogCloudService;
        private CameraService _cameraService;
        private MapProbeService _mapProbeService;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<MapMain>();
        }

        public override void init()
        {
            _mapModel = getModel(MapModel.NAME) as MapModel;
            _singleMapModel = getModel(SingleMapModel.NAME) as SingleMapModel;
            _mapItemService = getService(MapItemService.NAME) as MapItemService;
            _fogCloudService = getService(FogCloudService.NAME) as FogCloudService;
            _cameraService = getService(CameraService.NAME) as CameraService;
            _mapProbeService = getService(MapProbeService.NAME) as MapProbeService;
            // data must be the map id as a boxed int. The same id names the JSON asset (id 12
            // loads map/data/12) and is passed to the analysis steps.
            int mapId = (int)data;

            TextAsset mapJson = resLoader.Load<TextAsset>("map/data/" + mapId);
            _singleMapModel.InitMapData(mapJson.text);
            _singleMapModel.InitRoadNodes();
            // 地图的像素范围：格子中心点的最大值（小人只在其内移动）
            _singleMapModel.MapWidth = 0;
            // Both extents restart at 0 because SingleMapModel comes from the shared model table
            // and may still hold an earlier size. Centres below 0 therefore never lower them.
            _singleMapModel.MapHeight = 0;
            foreach (global::Map.GridData grid in _singleMapModel.GridDataDictionary.Values)
            {
                // Example: grid centres at (100, 50) and (300, 200) give a MapWidth of 300 and a
                // MapHeight of 200.
                Vector2 center = _singleMapModel.getCenterPointByWordPoint(new Vector2(grid.WordPosX, grid.WordPosY));
                _singleMapModel.MapWidth = Mathf.Max(_singleMapModel.MapWidth, center.x);
                _singleMapModel.MapHeight = Mathf.Max(_singleMapModel.MapHeight, center.y);
            }
            _singleMapModel.AnalyzeDbMapData(mapId);
            _singleMapModel.GenerateAdventureJudge(mapId);
            _singleMapModel.AnalyzeRegionData();

            // MapItemService must receive the item container before createMapItems asks it to
            // build GameObjects.
            _mapItemService.InitData(objDic["obj_itemContent"].transform);
            createMapItems(mapId);
            // Fog data is set up from this map object before InitMapCloudFog works around the
            // start point.
            _fogCloudService.InitMapCloudFogData(gameObject);

            Vector2 startPos = _singleMapModel.GetStartPos();
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("map/MapPlayer", objDic["obj_playerContent"].transform, MapPlayer.NAME, new global::unitls.Vector2Util(startPos)));
            _fogCloudService.InitMapCloudFog(startPos);
            // The player is read back as child 0 of the player container. This relies on the
            // CREAT_GAME_OBJ dispatch above having created it immediately, and before MapTaskGuide
            // joins the same parent.
            GameObject player = objDic["obj_playerContent"].transform.GetChild(0).gameObject;
            initMapCamera(player, startPos);
            //神识探索：以玩家为中心显出附近的隐藏物体
            _mapProbeService.InitProbe(player, gameObject, objDic["obj_probeOuter"].transform);
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("map/MapTaskGuide", objDic["obj_playerContent"].transform, MapTaskGuide.NAME));
            // Clicks are hooked up only after the map, player and camera exist, and the loading
            // screen closes last.
            UIEventListener.Get(objDic["obj_mapBg"]).onClick = mapClickHandler;

            dispatchEvent(GlobalEvent.MAP_LOADING_CLOSE);
        }

        public override void OnRegister()
        {
            addEventListener(GlobalEvent.MAP_CLOSE, closeHandler);
            addEventListener(GlobalEvent.MAP_TOUCH, touchStateHandler);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.MAP_CLOSE, closeHandler);
            removeEventListener(GlobalEvent.MAP_TOUCH, touchStateHandler);
            // 地图关闭：相机不再跟随，神识探索关闭
            _cameraService?.ClearMapCamera();
            _mapProbeService?.CloseProbe();
        }

        /// <summary>
        /// 摆放地图元素：带元素的格子（剧情点没有物体）按其类型交给 MapItemService 创建，名字为格子的 key（x_y）
        /// </summary>
        private void createMapItems(int mapId)
        {
            foreach (KeyValuePair<string, global::Map.GridData> kvp in _singleMapModel.GridDataDictionary)
            {
                // Grids of type -1 and plot grids are skipped. dungeonItemPlaced runs before
                // itemData is built, so any CanInteractive it turns off is what isShow reads.
                int type = kvp.Value.GetElementType();
                if (type == -1 || type == (int)MapItemType.Plot || !dungeonItemPlaced(kvp.Value, type, mapId))
                {
                    continue;
                }
                MapItemData itemData = new MapItemData
                {
                    itemName = kvp.Key,
                    localPosition = _singleMapModel.getCenterPointByWordPoint(new Vector2(kvp.Value.WordPosX, kvp.Value.WordPosY)),
                    mapId = mapId,
                    type = type,
                    id = kvp.Value.GetElementID(),
                    extraInfo = kvp.Value.ExtraInfo,
                    isShow = kvp.Value.CanInteractive,  //隐藏物体现身后才显示
                };
                _mapItemService.CreateMapItemGO(type, itemData);
            }
        }

        /// <summary>
        /// 副本地图（DungeonService.GetFubenHideBoxType）：怪物未清完时传送点与宝箱隐藏、不可交互（KillDungeonMon 清完后再显示），已开过的宝箱不再摆放
        /// </summary>
        private bool dungeonItemPlaced(global::Map.GridData grid, int type, int mapId)
        {
            // Outside dungeon maps, and for any type other than transfer points and dungeon boxes,
            // the item is placed unchanged.
            if (_mapModel.curMapType != MapType.Dungeon || (type != (int)MapItemType.Transfer && type != (int)MapItemType.DungeonBox))
            {
                return true;
            }
            DungeonService dungeonService = getService(DungeonService.NAME) as DungeonService;
            int hideType = dungeonService.GetFubenHideBoxType(grid, mapId);
            // A dungeon box with hide type 3 is not placed at all; other hidden types still place
            // the item.
            if (type == (int)MapItemType.DungeonBox && hideType == 3)
            {
                return false;
            }
            // Any hide type other than -1 makes the grid non-interactive while IsBossClear is
            // false for this map. The grid data itself is changed, so the flag stays on the model.
            if (hideType != -1 && !dungeonService.IsBossClear(mapId))
            {
                grid.CanInteractive = false;
            }
            return true;
        }

        /// <summary>
        /// 地图相机：跟随玩家。CameraService 让相机在其父节点内、以父节点为中心按地图宽高限位，所以父节点放在地图中心
        /// </summary>
        private void initMapCamera(GameObject player, Vector2 startPos)
        {
            GameObject mapCamera = objDic["obj_camera"];
            // Example: a 2000×1000 map puts the camera parent at (1000, 500), and a start at (300,
            // 200) is passed as the offset (-700, -300) from that centre.
            Vector2 center = new Vector2(_singleMapModel.MapWidth / 2, _singleMapModel.MapHeight / 2);
            mapCamera.transform.parent.localPosition = center;
            _cameraService.InitCamera(player, mapCamera, gameObject, _singleMapModel.MapWidth, _singleMapModel.MapHeight, startPos - center);
        }

        //每帧：双指缩放地图相机（CameraService.CameraScale）
        protected override void gameUpdate()
        {
            _cameraService.CameraScale();
        }

        private void closeHandler(GEvent evt)
        {
            Destroy(gameObject);
        }

        //地图可否点击：弹窗、事件进行中为 false（MAP_TOUCH）
        private bool _canTouch = true;

        private void touchStateHandler(GEvent evt)
        {
            // The event data must be a bool; true re-enables clicks, as the chat window's close
            // sends.
            _canTouch = (bool)evt.data;
        }

        /// <summary>
        /// 点击地图：点中的格子，从小人所在格子 A* 寻路过去，路径各格的中心点（不含起点）交给小人行走（同地图编辑器 OnSearchSelect）
        /// </summary>
        private void mapClickHandler(GameObject go)
        {
            if (!_canTouch) return;
            Transform playerContent = objDic["obj_playerContent"].transform;
            //点击位置经地图相机转到地图坐标
            Vector3 worldPoint = objDic["obj_camera"].GetComponent<Camera>().ScreenToWorldPoint(UICamera.mouse0.pos);
            // Both the click and the player's position are converted into the player container's
            // local space before becoming road keys, so they are compared in one coordinate frame.
            string toPosKey = _singleMapModel.getCurrentClickedRoadKey(playerContent.InverseTransformPoint(worldPoint));
            string currentPosKey = _singleMapModel.getCurrentClickedRoadKey(playerContent.GetComponentInChildren<MapPlayer>().transform.localPosition);
            Dictionary<string, global::Map.RoadNode> roadNodes = _singleMapModel.RoadNodesDictionary;
            //点在格子之外
            if (!roadNodes.ContainsKey(toPosKey)) return;

            List<global::Map.RoadNode> roadList;
            global::Map.AStarRoadSeeker.Result result = new global::Map.AStarRoadSeeker(roadNodes).SeekPath(roadNodes[currentPosKey], roadNodes[toPosKey], out roadList);
            // Paths flagged OutOfStepRange, or with fewer than two nodes, produce no move.
            // Otherwise every node after the first becomes a centre point; for example, 4 nodes
            // give 3 positions for MAP_PLAY_MOVE_ANIMATION.
            if (result != global::Map.AStarRoadSeeker.Result.OutOfStepRange && roadList.Count > 1)
            {
                List<Vector2> posList = new List<Vector2>();
                for (int i = 1; i < roadList.Count; i++)
                {
                    posList.Add(_singleMapModel.getCenterPointByWordPoint(new Vector2(roadList[i].Cx, roadList[i].Cy)));
                }
                dispatchEvent(GlobalEvent.MAP_PLAY_MOVE_ANIMATION, posList);
            }
        }
    }
}
