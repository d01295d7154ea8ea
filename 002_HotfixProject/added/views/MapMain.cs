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
    /// 在起始点放上玩家（MapPlayer），散开脚下的云雾，然后关闭地图的 loading（MapLoadingUIView）。
    /// </summary>
    public class MapMain : MVCSView
    {
        public static string NAME = "MapMain";

        private MapModel _mapModel;
        private SingleMapModel _singleMapModel;
        private MapItemService _mapItemService;
        private FogCloudService _fogCloudService;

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
            int mapId = (int)data;

            TextAsset mapJson = resLoader.Load<TextAsset>("map/data/" + mapId);
            _singleMapModel.InitMapData(mapJson.text);
            _singleMapModel.InitRoadNodes();
            // 地图的像素范围：格子中心点的最大值（小人只在其内移动）
            foreach (global::Map.GridData grid in _singleMapModel.GridDataDictionary.Values)
            {
                Vector2 center = _singleMapModel.getCenterPointByWordPoint(new Vector2(grid.WordPosX, grid.WordPosY));
                _singleMapModel.MapWidth = Mathf.Max(_singleMapModel.MapWidth, center.x);
                _singleMapModel.MapHeight = Mathf.Max(_singleMapModel.MapHeight, center.y);
            }
            _singleMapModel.AnalyzeDbMapData(mapId);

            _mapItemService.InitData(objDic["obj_itemContent"].transform);
            _fogCloudService.InitMapCloudFogData(gameObject);

            Vector2 startPos = _singleMapModel.GetStartPos();
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("map/MapPlayer", objDic["obj_playerContent"].transform, MapPlayer.NAME, new global::unitls.Vector2Util(startPos)));
            _fogCloudService.InitMapCloudFog(startPos);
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
        }

        private void closeHandler(GEvent evt)
        {
            Destroy(gameObject);
        }

        //地图可否点击：弹窗、事件进行中为 false（MAP_TOUCH）
        private bool _canTouch = true;

        private void touchStateHandler(GEvent evt)
        {
            _canTouch = (bool)evt.data;
        }

        /// <summary>
        /// 点击地图：点中的格子，从小人所在格子 A* 寻路过去，路径各格的中心点（不含起点）交给小人行走（同地图编辑器 OnSearchSelect）
        /// </summary>
        private void mapClickHandler(GameObject go)
        {
            if (!_canTouch) return;
            Transform playerContent = objDic["obj_playerContent"].transform;
            Vector3 worldPoint = UICamera.currentCamera.ScreenToWorldPoint(UICamera.mouse0.pos);
            string toPosKey = _singleMapModel.getCurrentClickedRoadKey(playerContent.InverseTransformPoint(worldPoint));
            string currentPosKey = _singleMapModel.getCurrentClickedRoadKey(playerContent.GetChild(0).localPosition);
            Dictionary<string, global::Map.RoadNode> roadNodes = _singleMapModel.RoadNodesDictionary;
            //点在格子之外
            if (!roadNodes.ContainsKey(toPosKey)) return;

            List<global::Map.RoadNode> roadList;
            global::Map.AStarRoadSeeker.Result result = new global::Map.AStarRoadSeeker(roadNodes).SeekPath(roadNodes[currentPosKey], roadNodes[toPosKey], out roadList);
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
