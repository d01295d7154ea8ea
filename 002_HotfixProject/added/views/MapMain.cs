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

            dispatchEvent(GlobalEvent.MAP_LOADING_CLOSE);
        }

        public override void OnRegister()
        {
            addEventListener(GlobalEvent.MAP_CLOSE, closeHandler);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.MAP_CLOSE, closeHandler);
        }

        private void closeHandler(GEvent evt)
        {
            Destroy(gameObject);
        }
    }
}
