/*
 * Holds the tile data of the loaded map and prepares it for play. InitMapData parses a map string
 * into grid and region dictionaries; AnalyzeDbMapData and AnalyzeRegionData then mark tiles with
 * saved, adventure, fixed and randomly rolled events, and InitRoadNodes builds a passability graph
 * from the grid. Tiles are keyed by "x_y" strings, and the conversion methods move between world
 * tile coordinates, diamond-layout center and pixel positions, and column/row grid indices using
 * GridWidth and GridHeight. Reset empties every list that AnalyzeRegionData appends to, so
 * InitMapData must come before each analysis pass. init must run first, because most methods read
 * the models it resolves.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using HotFix_XXGame.services;
using Xiuxian.Zhangmen.Road;
using HotFix_XXGame.models.vo;
using Map;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;

namespace HotFix_XXGame.models
{
    public class SingleMapModel : MVCSModel
    {
        public static string NAME = "SingleMapModel";

        public static bool ShowFog = true;

        public static bool ShowGrid = false;

        //显示网格数据
        public static bool ShowGridInfo = false;

        public static bool TestJQ = false;

        /// <summary>
        /// 特殊点传送坐标
        /// </summary>
        public Vector2 TransferPos = Vector2.zero;
        /// <summary>
        /// Pixel size of one diamond tile. InitMapData replaces the 80/40 defaults and Reset sets
        /// them to zero, so the conversion methods that divide by these values need InitMapData to
        /// have run first.
        /// </summary>
        public int GridWidth { get; set; }= 80;
        public int GridHeight { get; set; }= 40;
        #region Models
        private MapModel _mapModel;
        private GameModel _gameModel;

        /// <summary>
        /// Looked up from the model registry on every access rather than cached in init.
        /// </summary>
        private AdventureModel _adventureModel => getModel(AdventureModel.NAME) as AdventureModel;
        private NewRoleModel _newRoleModel;
        #endregion

        /// <summary>
        /// 当前每列共有多少行
        /// </summary>
        /// <value>The col count.</value>
        public int ColCount { get; set; }

        /// <summary>
        /// 传送网格列表
        /// </summary>
        public List<GridData> TransferGridData = new List<GridData>();

        /// <summary>
        /// 副本宝箱网格列表
        /// </summary>
        public List<GridData> DungeonBoxGridData = new List<GridData>();

        #region 网格相关
        /// <summary>
        /// 地图网格列表    Key-- X+"_"+Y
        /// </summary>
        public Dictionary<string, GridData> GridDataDictionary = new Dictionary<string, GridData>();
        /// <summary>
        /// 地图区域
        /// </summary>
        public Dictionary<string, RegionData> RegionDataDictionary = new Dictionary<string, RegionData>();

        /// <summary>
        /// 道路网络
        /// </summary>
        public Dictionary<string, Map.RoadNode> RoadNodesDictionary = new Dictionary<string, Map.RoadNode>();

        #endregion

        #region 剧情相关 
        /// <summary>
        /// 剧情点 Key："plotId"  Value："x_y"
        /// </summary>
        public Dictionary<int, List<string>> PlotPointDictionary = new Dictionary<int, List<string>>();
        #endregion

        #region 注释数据
        /// <summary>
        /// The array lengths matter, not just the labels: GetColorByLand and GetColorByFixedPoint
        /// divide the hue range by Length - 1, so adding an entry re-spaces every colour.
        /// </summary>
        public string[] LandDescribe = { "0平原", "1森林", "2山", "3河流" };

        public string[] RandomTouchDescribe = { "0怪物", "1资源", "2NPC", "3隐藏物体", "4门派弟子" };

        //固定点交互类型（都是交互物体,随机触发）: 1 怪物 2 资源 3 NPC 4 起始点 5 传送点 6 隐藏物体 7 剧情触发
        public string[] FixedTouchDescribe = {"0无", "1怪物", "2资源", "3NPC", "4起始点", "5传送点", "6隐藏物体", "7剧情触发" };
        #endregion

        /// <summary>
        /// 门派列表信息（随机生成门派弟子）
        /// </summary>
        public Dictionary<int, List<string>> MPRoles = new Dictionary<int, List<string>>();

        /// <summary>
        /// Resolves the sibling models that the analysis and start-position methods read without
        /// null checks, so it has to run before them.
        /// </summary>
        public override void init()
        {
            _mapModel = getModel(MapModel.NAME) as MapModel;
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _newRoleModel= getModel(NewRoleModel.NAME) as NewRoleModel;
        }

        public float MapWidth;
        public float MapHeight;
        /// <summary>
        /// 重置地图网格数据
        /// </summary>
        public void Reset()
        {
            // Zeroes the tile size and empties every collection filled by parsing and analysis.
            // TransferPos, ColCount, MPRoles and the map size fields are left as they are.
            GridWidth = 0;
            GridHeight = 0;
            GridDataDictionary?.Clear();
            RegionDataDictionary?.Clear();
            PlotPointDictionary?.Clear();
            RoadNodesDictionary?.Clear();
            TransferGridData?.Clear();
            DungeonBoxGridData?.Clear();
        }

        /// <summary>
        /// 获得当前地块实际颜色
        /// </summary>
        /// <returns>The color by land.</returns>
        /// <param name="land">Land.</param>
        public Color GetColorByLand(int land)
        {
            // Non-positive values give fully transparent white. Otherwise the hue is (land - 1) /
            // (LandDescribe.Length - 1): with four labels, land 1 gives hue 0 (red), 2 gives 1/3
            // (green) and 3 gives 2/3 (blue), at full saturation and value.
            Color result = new Color(1, 1, 1, 0);
            if (land > 0)
            {
                result = Color.HSVToRGB(1f / (LandDescribe.Length - 1) * (land - 1), 1, 1);
            }
            return result;
        }

        /// <summary>
        /// 获得十字区域对应颜色
        /// </summary>
        /// <returns>The color by region.</returns>
        /// <param name="region">Region.</param>
        public Color GetColorByRegion(int region)
        {
            Color result = new Color(1, 1, 1, 0);
            if (region > 0)
            {
                // Same scheme with a fixed divisor of 39, so regions 1 to 40 spread from hue 0 to
                // hue 1, and larger ids go past 1.
                result = Color.HSVToRGB(1f / 39 * (region-1), 1, 1);
            }
            return result;
        }

        /// <summary>
        /// 获得固定点颜色
        /// </summary>
        /// <returns>The color by fixed point.</returns>
        /// <param name="fixedPoint">Fixed point.</param>
        public Color GetColorByFixedPoint(int fixedPoint)
        {
            Color result = new Color(1, 1, 1, 0);
            if (fixedPoint > 0)
            {
                // With eight FixedTouchDescribe labels the step is 1/7, so fixed point 1 gets hue
                // 0 and fixed point 5 gets hue 4/7.
                result = Color.HSVToRGB(1f / (FixedTouchDescribe.Length - 1) * (fixedPoint - 1), 1, 1);
            }
            return result;
        }

        /// <summary>
        /// 通过世界坐标获取该坐标对应的网格坐标
        /// </summary>
        /// <returns>The grid point by word point.</returns>
        /// <param name="wp">Wp.</param>
        public Vector2 getGridPointByWordPoint(Vector2 wp,int mapId)
        {
            //下列为两次转换
            int w;
            int h;
            // Picks its own tile size by map id (60x30 for map 100, 80x40 for any other) instead
            // of using GridWidth and GridHeight, so it works before InitMapData but ignores the
            // loaded map's size. Example with 80x40: world (3, 1) becomes center (80, 80) and then
            // grid (2, 2).
            if(mapId==100)
            {
                 w = 60;
                 h = 30;
            }else
            {
                 w= 80;
                 h= 40;
            }
         
            Vector2 centerPoint = getCenterPointByWordPoint1(wp,w,h);
            return getGridPointByCenterPoint1(centerPoint,w,h);
        }
        /// <summary>
        /// Diamond projection: x grows with the difference of the world axes and y with their sum,
        /// each scaled by half the tile size and floored.
        /// </summary>
        public Vector2 getCenterPointByWordPoint1(Vector2 v2, int w, int h)
        {
            int x = Mathf.FloorToInt(((v2.x - v2.y) * w / 2));
            int y = Mathf.FloorToInt(((v2.x + v2.y) * h / 2));
            return new Vector2(x, y);
        }
        public Vector2 getGridPointByCenterPoint1(Vector2 v2, int w, int h)
        {
            // w / 2 is integer division, so an odd width loses its half pixel (81 behaves as 80).
            // Column steps are half a tile wide; rows are a full tile high.
            int x = Mathf.FloorToInt(v2.x / (w / 2));
            int y = Mathf.FloorToInt((v2.y / (h)));
            return new Vector2(x, y);
        }

        /// <summary>
        /// 传入中心坐标，得到网格坐标信息
        /// </summary>
        /// <returns>The grid point by center point.</returns>
        /// <param name="v2">V2.</param>
        public Vector2 getGridPointByCenterPoint(Vector2 v2)
        {
            // Inverse of getCenterPointByGridPoint for non-negative columns. GridWidth / 2 is
            // integer division, and a GridWidth of zero, as Reset leaves it, makes the divisor
            // zero.
            int x = Mathf.FloorToInt((v2.x / (GridWidth / 2)));
            int y = Mathf.FloorToInt((v2.y / (GridHeight)));
            return new Vector2(x, y);
        }

        /// <summary>
        /// 传入网格坐标，得到中心坐标信息
        /// </summary>
        /// <returns>The center point by grid point.</returns>
        /// <param name="v2">V2.</param>
        public Vector2 getCenterPointByGridPoint(Vector2 v2)
        {
            int x = Mathf.FloorToInt((v2.x * (GridWidth / 2)));
            // Odd columns are shifted down by half a tile so the diamonds interlock: grid (3, 2)
            // with 80x40 gives x = 120 and y = 2 * 40 + 1 * 40 / 2 = 100. For negative columns the
            // C# remainder is negative, so the shift goes the other way.
            int y = Mathf.FloorToInt((v2.y * GridHeight + (v2.x % 2) * GridHeight / 2));
            return new Vector2(x, y);
        }

        /// <summary>
        /// 通过中心点坐标获取世界坐标
        /// </summary>
        /// <returns>The word point by center point.</returns>
        /// <param name="v2">The v2.</param>
        public Vector2 getWordPointByCenterPoint(Vector2 v2)
        {
            // Inverse of getCenterPointByWordPoint: center (80, 80) with 80x40 gives wx = floor(1
            // + 2) = 3 and wy = floor(2 - 1) = 1, which recovers world (3, 1).
            int wx = Mathf.FloorToInt(v2.x / GridWidth + v2.y / GridHeight);
            int wy = Mathf.FloorToInt(v2.y / GridHeight - v2.x / GridWidth);
            return new Vector2(wx, wy);
        }

        /// <summary>
        /// 通过世界坐标获取中心点坐标
        /// </summary>
        /// <returns>The center point by word point.</returns>
        /// <param name="v2">The v2.</param>
        public Vector2 getCenterPointByWordPoint(Vector2 v2)
        {
            // Same projection as getCenterPointByWordPoint1, but using the loaded tile size.
            int cx = Mathf.FloorToInt((v2.x - v2.y) * GridWidth / 2);
            int cy = Mathf.FloorToInt((v2.x + v2.y) * GridHeight / 2);
            return new Vector2(cx, cy);
        }

        /// <summary>
        /// 通过像素坐标获取世界坐标
        /// </summary>
        /// <returns>The word point by pixel.</returns>
        /// <param name="v2">The v2.</param>
        public Vector2 getWorldPointByPixel(Vector2 v2)
        {
            // Rounds to the nearest tile instead of flooring, because the ceiling of a value minus
            // 0.5 is that value rounded, with ties going down. Pixel (80, 80) with 80x40 gives x =
            // ceil(1 - 0.5 + 2) = 3 and y = -ceil(1 - 0.5 - 2) = -ceil(-1.5) = 1, the tile whose
            // center is that pixel.
            int x = Mathf.CeilToInt(v2.x / GridWidth - 0.5f + v2.y / GridHeight);
            int y = -Mathf.CeilToInt(v2.x / GridWidth - 0.5f - v2.y / GridHeight);
            return new Vector2(x, y);
        }

        /// <summary>
        /// 根据点击点的中心点 获取点击节点
        /// </summary>
        /// <returns>The center nod by vector2.</returns>
        /// <param name="v2">The v2.</param>
        public Vector2 GetCenterPointByPixel(Vector2 v2)
        {
            // Snaps a pixel to the center of its tile by rounding to a world tile and projecting
            // back.
            var worldNode = getWorldPointByPixel(v2);
            return getCenterPointByWordPoint(worldNode);
        }

        /// <summary>
        /// 获取当前地图点击的点 用来判断点击的是哪条路 key=x_y
        /// </summary>
        /// <returns>The current clicked road key.</returns>
        /// <param name="localPos">Local position.</param>
        public string getCurrentClickedRoadKey(Vector3 localPos)
        {
            // The Vector3 is converted to Vector2, which drops z. The key uses the grid
            // dictionary's x_y format, and whole-number floats print without a decimal part, so
            // tile (3, 1) gives "3_1".
            Vector2 worldPoint = getWorldPointByPixel(localPos);
            return worldPoint.x + "_" + worldPoint.y;
        }

        /// <summary>
        /// 获得地图的渲染层级
        /// </summary>
        /// <returns>The depth by pixel position.</returns>
        public int GetDepthByPixelPos(Vector2 pixelPos)
        {
           // Sorting order falls as pixel y rises, in half-tile steps, so sprites lower on screen
           // draw over higher ones. Example with GridHeight 40 and ColCount 30: y = 100 gives 100
           // / 20 + 0.5 = 5.5, truncated to 5, so the depth is 30 - 5 + 1 = 26. The + 0.5 rounds
           // to nearest only for non-negative y, because the int cast truncates toward zero.
           return ColCount - (int)(pixelPos.y / (GridHeight / 2f) + 0.5f) + 1;
        }

        /// <summary>
        /// 解析地图数据
        /// </summary>
        public void InitMapData(string mapString)
        {
            // Parsing happens before Reset, so if parsing throws, the old data is never cleared.
            // The parsed grid and region dictionaries are adopted by reference. Plot points, road
            // nodes and the transfer and box lists stay empty until AnalyzeRegionData and
            // InitRoadNodes refill them.
            MapData mapData = MapData.AnalysisMapData(mapString);
            //清除之前的数据
            Reset();

            GridWidth = mapData.GridWidth;
            GridHeight = mapData.GridHeight;
            GridDataDictionary = mapData.GridDataDictionary;
            RegionDataDictionary = mapData.RegionDataDictionary;
        }

        public void InitRoadNodes()
        {
            // Replaces the road graph wholesale. Each node's Pass is fixed when it is built, so
            // this runs after the grid is loaded and again whenever fly mode changes.
            RoadNodesDictionary = GetCurrentRoadNodesDictionary();
        }

        /// <summary>
        /// 获取当前地图路的字典
        /// </summary>
        /// <returns>The current road nodes dictionary.</returns>
        public Dictionary<string, RoadNode> GetCurrentRoadNodesDictionary()
        {
            // Builds one node per grid tile under the same key, positioned by the tile's world
            // coordinates. In fly mode every node is passable; otherwise Pass follows the tile's
            // CanPass.
            Dictionary<string, RoadNode> roadNodesDictionary = new Dictionary<string, RoadNode>();
            foreach (KeyValuePair<string, GridData> kvp in GridDataDictionary)
            {
                RoadNode node = new RoadNode
                {
                    Cx = kvp.Value.WordPosX,
                    Cy = kvp.Value.WordPosY,
                    Pass = kvp.Value.CanPass() || _mapModel.IsFlyModel
                };
                roadNodesDictionary.Add(kvp.Key, node);
            }
            return roadNodesDictionary;
        }

        /// <summary>
        /// Passes the map id to the adventure model; nothing on this model changes.
        /// </summary>
        public void GenerateAdventureJudge(int mapId)
        {
            Debug.Log("SingleMap--生成奇遇事件");
            _adventureModel.StartAdventureTrigger(mapId);
        }

        public void AnalyzeDbMapData(int mapId)
        {
            // Entering a dungeon from an entrance (lastMapId non-zero) wipes that map's saved
            // records so it starts fresh. Any other entry replays the saved records onto the
            // freshly parsed grid.
            if (_mapModel.curMapType == MapType.Dungeon && _mapModel.lastMapId != 0)
            {
                Debug.Log("SingleMap--从副本入口 进入副本，清除副本的信息");
                //进入副本 如果存储的有该地图的信息
                List<DbMapData> dbMapDatas;
                if (_mapModel.DbMapDatas.TryGetValue(mapId, out dbMapDatas))
                {
                    //清除服务端存储的地图信息
                    dbMapDatas.Clear();
                    // The stored list is cleared before the service lookup, so if the lookup gives
                    // no MapService, the local records are still emptied but nothing is saved.
                    MapService mapService = MVCSBaseData.serviceDic[MapService.NAME] as MapService;
                    if (mapService == null)
                    {
                        return;
                    }
                    mapService.SaveMapInfo(mapId);
                }
            }
            else
            {
                Debug.Log("SingleMap--根据服务端存储的地图信息，修改对应的配置信息");
                // A map with no saved records keeps all its configured triggers.
                if (!_mapModel.DbMapDatas.ContainsKey(mapId))
                {
                    return;
                }
                List<DbMapData> dbMapDatas = _mapModel.DbMapDatas[mapId];
                foreach (var dbMapData in dbMapDatas)
                {
                    if (dbMapData.IsDel)
                    {
                        //已交互触发物
                        //判断当前dbMap存储的坐标的地块存储的触发物 确实存在 即只会修改已经交互过的一次性物体
                        if (GridDataDictionary.ContainsKey(dbMapData.Key) && GridDataDictionary[dbMapData.Key].Touch == dbMapData.Touch
                            && GridDataDictionary[dbMapData.Key].TouchId == dbMapData.TouchId)
                        {
                            // Only records flagged IsDel are applied, and only when the tile still
                            // holds the same Touch and TouchId as the record. A tile whose
                            // configured trigger differs from the saved one keeps its trigger.
                            GridDataDictionary[dbMapData.Key].ResetTouch();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Must run once per InitMapData, because it appends to TransferGridData,
        /// DungeonBoxGridData and PlotPointDictionary without clearing them and relies on Reset for
        /// that. MPRoles is cleared here so sect disciples are dealt out afresh for each analysis.
        /// </summary>
        public void AnalyzeRegionData()
        {
            Debug.Log("SingleMap--解析地图区域数据");
            MPRoles.Clear();
            // Adventure tiles are placed first so the region pass below can leave them out of the
            // random pool.
            List<string> adventureGridList=InitAdventure();

            //Key---regionId Value-- regionGridList
            Dictionary<int, List<string>> regionGridDic = new Dictionary<int, List<string>>();
            //先添加一些固定交互点 同时存储十字区域 key 与坐标
            foreach (KeyValuePair<string, GridData> kvp in GridDataDictionary)
            {
       
                // Handles fixed triggers from the map data. Hidden objects become non-interactive,
                // plot triggers are registered under their TouchId, touches 4, 5 and 9 go to the
                // transfer list, and touch 10 goes to the dungeon box list. Other values are left
                // untouched.
                switch (kvp.Value.Touch)
                {
                    case 6:
                        //隐藏物体
                        kvp.Value.CanInteractive = false;
                        break;
                    case 7:
                        //剧情触发点
                        AddPlotPoint(kvp.Value.TouchId,kvp.Key);
                        break;
                    case 4:
                    case 5:
                    case 9:
                        //传送 施法
                        TransferGridData.Add( kvp.Value);
                        break;
                    case 10:
                        //施法对象
                        DungeonBoxGridData.Add( kvp.Value);
                        break;
                    default:
                        break;

                }

                // Only region tiles with no fixed trigger enter the random pool. Adventure tiles
                // still have Touch 0, because InitAdventure writes Type rather than Touch, so they
                // need the explicit exclusion. That list lookup is linear for each tile.
                if (kvp.Value.Region != 0 &&   kvp.Value.Touch == 0)
                {
                    //如果地块的Region不为0 即是十字区域的话 并且该地块上没有固定事件的话 存储到regionGridDic 中 该情况下会筛选奇遇事件地块 进行过滤的
                    if (adventureGridList.Contains(kvp.Value.GetKey())) continue;
                    if (!regionGridDic.ContainsKey(kvp.Value.Region))
                    {
                        //如果没有该值 则 存储该区域地块 key为该值的结果   
                        regionGridDic[kvp.Value.Region] = new List<string>{kvp.Key};
                    }
                    else
                    {
                        regionGridDic[kvp.Value.Region].Add(kvp.Key);
                    }
                }
            }
            //到这里，regionGridDic 按十字区域分好的地块dic，GridDataDictionary 固定事件数据分析完毕 TransferGridData DungeonBoxGridData 记录好的对应特殊坐标网格数据;

            //Key---regionId Value-- RegionData
            //循环
            foreach (KeyValuePair<string, RegionData> kvp in RegionDataDictionary)
            {
                // Region keys are strings that must parse as integers, or int.Parse throws. A
                // region with data but no eligible tiles is logged and skipped.
                int dictKeyIntValue = int.Parse(kvp.Key);
                RegionData curRegionData = kvp.Value;
                if (!regionGridDic.ContainsKey(dictKeyIntValue))
                {
                    Debug.Log(("SingleMap--网格信息中未配置该区域的地块"));
                    continue;
                }
                List<string> regionGridList = regionGridDic[dictKeyIntValue];
                SetRegionData(regionGridList, curRegionData);
            }
        }

        /// <summary>
        /// 根据十字区域网格列表 和 区域的数据 分配奇遇地块 后的
        /// 进行网格的设置
        /// </summary>
        /// <param name="gridList">Grid list.</param>
        /// <param name="curRegionData">Current region data.</param>
        void SetRegionData(List<string> gridList, RegionData curRegionData)
        {
            //1、如果该十字区域为剧情段，则区域相关的设置只生成 剧情点事件
            if (curRegionData.RefreshCount.ContainsKey("5") && curRegionData.RefreshCount["5"] > 0)
            {
                // A positive count under key "5" marks a plot region. Every eligible tile becomes
                // Type 5, with the count value used as both its TypeId and its plot id, and no
                // other event type is rolled.
                foreach (var gridKey in gridList)
                {
                    GridDataDictionary[gridKey].Type = 5;
                    GridDataDictionary[gridKey].TypeId = curRegionData.RefreshCount["5"];
                    //剧情点 没玩
                    AddPlotPoint(curRegionData.RefreshCount["5"], gridKey);
                }
                return;
            }
            // Keys are copied to a list so each type can be addressed by position. The sect table
            // is built at most once per analysis, by the first region with a positive "4" count.
            List<string> regionTypeKeys = new List<string>();
            //2、不是剧情点，则按公式正常生成事件点
            //将该区域的生成字符串数据 解析出来
            foreach (string key in curRegionData.RefreshCount.Keys)
            {
                regionTypeKeys.Add(key);
            }

            //如果存在门派则先初始化门派
            if (curRegionData.RefreshCount.ContainsKey("4")&& curRegionData.RefreshCount["4"]>0 && MPRoles.Count == 0)
            {
                //进行门派列表信息的初始化
                InitMpRolesDic();
            }
            //循环生成
            for (int i = 0; i < regionTypeKeys.Count; i++)
            {
                //门派单独在这里进行管理（位置在地图控制器 GetCurrentRegionMap() 方法中）
                if (i == 5)
                {
                    // The check is on the position i, not on the key text, so the skipped type is
                    // whichever key the dictionary enumerates sixth.
                    continue;
                }
                // Types with a zero or negative count are not rolled.
                if (!curRegionData.RefreshCount.ContainsKey(regionTypeKeys[i])||curRegionData.RefreshCount[regionTypeKeys[i]] <= 0)
                {
                    continue;
                }

                //事件类型的概率表 字符串
                List<string> regionRefreshStr = curRegionData.RefreshProbability[regionTypeKeys[i]];

                //分别存储 id 和概率
                List<int> typeId = new List<int>();
                // Each probability entry is read as an id and a weight separated by '_'.
                // GLRand.Rand's result indexes typeId, so the two lists must stay parallel.
                // Example: entries "101_30" and "102_70" give ids [101, 102] and weights [30, 70],
                // with a total of 100.
                List<int> prob = new List<int>();
                //遍历 分离 存储
                foreach (string str in regionRefreshStr)
                {
                    int[] numArr = XmlHelp.XmlToIntArr1(str, '_');
                    typeId.Add(numArr[0]);
                    prob.Add(numArr[1]);
                }

                //循环生成 值
                for (int j = 0; j < curRegionData.RefreshCount[regionTypeKeys[i]]; j++)
                {

                    //判断是否还有地块
                    if (gridList.Count == 0)
                    {
                        // The count is an upper bound. Once the region runs out of free tiles, the
                        // remaining events of this type and of every later type get nothing.
                        Debug.Log(("SingleMap--缺少地块。"));
                        break;
                    }

                    // Random.Range with int bounds excludes the upper one, so every index in the
                    // list is equally likely.
                    string randKey = gridList[Random.Range(0, gridList.Count)];
                    if (int.Parse(regionTypeKeys[i]) == 4)
                    {
                        //如果是门派则特殊处理
                        if (SetOtherMpRole(randKey, typeId[0]))
                        {
                            // Sect placements use only the first entry's id as the sect id. A tile
                            // is removed only when a disciple was placed. After a failure the tile
                            // stays in the pool, marked Type -1, and a later roll can still take
                            // it, yet the failed attempt still counts toward this type's total.
                            gridList.Remove(randKey);
                        }

                        continue;
                    }
                    //移除使用过的地块
                    gridList.Remove(randKey);
                    //按比随机
                    int probRandom = GLRand.Rand(prob, prob.Sum());

                    //存储类型
                    GridDataDictionary[randKey].Type = int.Parse(regionTypeKeys[i]);
                    // Removing the tile before assignment limits each tile to one rolled event.
                    // Example: counts {"1": 2, "3": 1} over five free tiles leave two tiles of
                    // Type 1, one of Type 3 and two untouched.
                    GridDataDictionary[randKey].TypeId = typeId[probRandom];

                    //怪物是不可交互的
                    if (GridDataDictionary[randKey].Type == 3)
                    {
                        // Type 3 tiles are flagged non-interactive, just as hidden objects are in
                        // the fixed pass.
                        GridDataDictionary[randKey].CanInteractive = false;
                    }
              
                }
            }
        }

        /// <summary>
        /// Groups the role model's disciples by sect id into lists of DBIds, which SetOtherMpRole
        /// then consumes.
        /// </summary>
        private void InitMpRolesDic()
        {
            Debug.Log("SingleMap--初始化门派信息表");
            //第一步初始化信息
            MPRoles.Clear();
            foreach (RoleVO roleVo in _newRoleModel.MPRoles.Values)
            {        
                if (MPRoles.ContainsKey(roleVo.menPaiId))
                {
                    MPRoles[roleVo.menPaiId].Add(roleVo.DBId);
                }
                else
                {
                    MPRoles[roleVo.menPaiId] = new List<string> {roleVo.DBId};
                }
            }
            foreach (var kvp in MPRoles)
            {
                Debug.Log(($"initMPRolesDic-------：门派【{kvp.Key}】中各弟子id:" + (string.Join(",", kvp.Value.ToArray()))));
            }
        }

        private bool SetOtherMpRole(string gridKey, int mpId)
        {
            // Each disciple is drawn at random and removed, so no disciple is placed twice in one
            // analysis. Once a sect's list is empty, every further placement for that sect fails.
            // Success sets Type 4 and stores the disciple id in ExtraInfo, leaving TypeId as it
            // was.
            if (MPRoles.ContainsKey(mpId) && MPRoles[mpId].Count > 0)
            {
                //2、设置弟子id
                string mpRoleId = MPRoles[mpId][Random.Range(0, MPRoles[mpId].Count)];
                //使用过的弟子 移除
                MPRoles[mpId].Remove(mpRoleId);
                //3、    存储类型 model测试 需要给服务端提需求
                GridDataDictionary[gridKey].Type = 4; //修改此处 原本为触发物的权宜之计
                GridDataDictionary[gridKey].ExtraInfo = mpRoleId;
                return true;
            }
            else
            {
                Debug.Log($"没有该门派（{mpId}）对应的弟子信息 或 该门派的弟子已经分配完了 则不设置弟子");
                // Writes Type -1 and an empty ExtraInfo, so the tile that stays in the caller's
                // pool carries no disciple.
                GridDataDictionary[gridKey].Type = -1;
                GridDataDictionary[gridKey].TypeId = 0;
                GridDataDictionary[gridKey].ExtraInfo = "";
                return false;
            }
        }

        /// <summary>
        /// Places pending adventures for the current map and returns the keys of the tiles used, so
        /// AnalyzeRegionData can exclude them. The log line reads AdventureUtils for every server
        /// entry, so each entry needs a matching util or the indexer throws.
        /// </summary>
        private List<string> InitAdventure()
        {
            List<string> gridList = new List<string>();
            foreach (KeyValuePair<string,AdventureInfo> kvp in _adventureModel.AdventureServerDataDic)
            {
                Debug.Log($"---随机事件判断--：{kvp.Value.EventId}, status:{kvp.Value.Status}, "+
                        $"LeftTime:{_adventureModel.AdventureUtils[kvp.Key].LeftTime},"+
                        $"mapId:{_adventureModel.AdventureUtils[kvp.Key].MapId}");
                
                // Places only status 1 events whose util targets the current map and still has
                // time left. A position outside the grid is reported as an error and skipped.
                if (kvp.Value.Status == 1)
                {
                    //尚未完成的奇遇事件 才进行依次判定
                    AdventureUtil curAdvUitl= _adventureModel.AdventureUtils[kvp.Key];
     
                    //当前事件需要且只能再当前生成的地图上 且剩余时间大于0
                    if (curAdvUitl.MapId == _mapModel.curMapId  && curAdvUitl.LeftTime> 0)
                    {
                        //进行此次生成
                        string generatePos = $"{curAdvUitl.MapPosX}_{curAdvUitl.MapPosY}";
         
                        if (GridDataDictionary.ContainsKey(generatePos))
                            {
                                // A tile with a fixed trigger keeps it; the adventure is not
                                // placed there, so its key is not returned either.
                                if (GridDataDictionary[generatePos].Touch != 0)
                                {
                                    Debug.Log("奇遇事件设置失败，该地图已有其他固定事件," +
                                              $"Touch:{GridDataDictionary[generatePos].Touch}" + $"TouchId:{GridDataDictionary[generatePos].TouchId}");
                                }
                                else
                                {
                                    int eventId = _adventureModel.AdventureVoDic[kvp.Value.EventId].Key; 
                                    //如果是门派事件则添加
                                    GridDataDictionary[generatePos].Type = (eventId == 900001 || eventId == 900002||eventId == 900003)? 101:100;
                                    // The three listed event ids get Type 101 and all others get
                                    // 100. The adventure's AdventureId goes into ExtraInfo.
                                    GridDataDictionary[generatePos].TypeId = eventId;
                                    GridDataDictionary[generatePos].ExtraInfo = kvp.Value.AdventureId;
                                    Debug.Log($"-----触发 奇遇---id：{GridDataDictionary[generatePos].TypeId}");
                                //奇遇添加到入口
                                gridList.Add(generatePos);
                                }
                            }
                            else
                            {
                                DebugTest.Error("随机事件生成地点错误:地点  " + generatePos);
                            }
                    }
                }
            }
            return gridList;
        }

        /// <summary>
        /// Duplicates are kept, so a tile registered twice under the same plot appears twice in
        /// that plot's list.
        /// </summary>
        private void AddPlotPoint(int plotId,string curKey)
        {
            //剧情添加
            if (!PlotPointDictionary.ContainsKey(plotId))
            {
                PlotPointDictionary[plotId] = new List<string>();
            }

            PlotPointDictionary[plotId].Add(curKey);
        }
        
        /// <summary>
        /// 获取地图的开始点
        /// 1、上次保存的位置
        /// 2、地图切换传入的点
        /// 3、寻找地图设置的起始点
        /// </summary>
        /// <returns></returns>
        public Vector2 GetStartPos()
        {
            // A saved position comes first; an empty string means there is none. It must be an
            // "x_y" pair of numbers and is returned as parsed, without the world-to-center
            // conversion the other branches apply.
            if (_mapModel.CurPos != "")
            {
                Debug.Log("SingleMap--1、获取上次保存的坐标点:" + _mapModel.CurPos);
                string[] posCoord = _mapModel.CurPos.Split('_');
                return new Vector2(float.Parse(posCoord[0]), float.Parse(posCoord[1]));
            }
            // A TransferPos of exactly (0, 0) counts as unset, so a transfer to world tile (0, 0)
            // falls through to the map's start point.
            if (TransferPos != Vector2.zero)
            {
                var startPoint = getCenterPointByWordPoint(new Vector2(TransferPos.x, TransferPos.y));      
                Debug.Log($"SingleMap--2、地图切换 WX:{TransferPos.x}, WY:{TransferPos.y}, CX:{startPoint.x}, CY:{startPoint.y}");
                // Consumed on use, so a later call without a new transfer falls through to the
                // preset start tile.
                TransferPos = Vector2.zero;
                return startPoint;
            }

            // Takes the first tile with Touch 4 in the dictionary's enumeration order, so a map
            // with several start tiles depends on that order.
            foreach (GridData grid in GridDataDictionary.Values)
                if (grid.Touch == 4)
                {
                    var startPoint = getCenterPointByWordPoint(new Vector2(grid.WordPosX, grid.WordPosY));
                    Debug.Log($"SingleMap--3、获取地图预设的起始点 WX:{grid.WordPosX}, WY:{grid.WordPosY}");
                    return startPoint;
                }

            Debug.Log(GridDataDictionary.Count + "SingleMap----4、WARNING！ 未获得起始点 地图id: " + _mapModel.curMapId);
            // Fixed fallback position used when the map defines no start tile.
            return new Vector2(300, 400);
        }

        public void InitObjectDepth(GameObject p)
        {
            if (p == null || p.transform.childCount == 0)
            {
                return;
            }

            // Each direct child is sorted by the y of its anchor: the child's local position,
            // offset by its obj_dot child's local position when that exists. Every child needs a
            // SpriteRenderer, because the lookup result is used without a null check.
            foreach (Transform obj in p.transform)
            {
                Transform objDot=obj.Find("obj_dot");
                Vector3 pos = obj.localPosition;
                if (objDot!=null)
                {
                    pos= obj.localPosition + objDot.localPosition;  
                }             
                int depth = GetDepthByPixelPos(pos);
                obj.GetComponent<SpriteRenderer>().sortingOrder = depth;
                if (objDot != null)
                {
                    // obj_dot only marks the anchor and is hidden once used; Transform.Find still
                    // locates inactive children, so later calls get the same anchor.
                    objDot.gameObject.SetActive(false);
                }
            }
        }
    }
}
