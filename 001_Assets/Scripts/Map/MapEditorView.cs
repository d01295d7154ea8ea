/*
 * Drives an editor screen for isometric tile maps. It loads a background image and a JSON grid
 * description, lets the user paint land, region and respawn data onto diamond cells, and saves the
 * result back to disk. In work mode it walks a player marker along an A* path. Per-cell data lives
 * in MapDataManager.GridDataDictionary under "x_y" world keys, while RoadGrid objects in
 * roadGridDictionary are created lazily, only for painted cells or cells that already carry data.
 * Four conversions link pixel, center, staggered-grid and world coordinates, and clicks, walls,
 * path steps and the position label all go through them. InitMap must run after a texture is
 * assigned, since it builds roadGridDictionary and reveals the mode buttons.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CoolFramework;
using LitJson;
using UnityEngine;

namespace Map
{
    public class MapEditorView : UIBase
    {
        /// <summary>
        /// Its UIWidget width and height are the visible viewport that UpdatePosition compares with
        /// the scaled texture size.
        /// </summary>
        [SerializeField] private Transform mapContent; //底部背景

        /// <summary>
        /// Holds the map image and is the parent of every instantiated grid cell; its local space
        /// is the pixel space the coordinate conversions read.
        /// </summary>
        [SerializeField] private UITexture bgTexture;

        /// <summary>
        /// The node that zoom scales and the scroll bars move, both applied in the zoom handlers
        /// and UpdatePosition.
        /// </summary>
        [SerializeField] private Transform posScaleContent;
        [SerializeField] private UIScrollBar verticalScrollBar; //垂直滚动条
        [SerializeField] private UIScrollBar horizontalScrollBar; //水平滚动条

        [SerializeField] private UILabel posLabel; //坐标点

        [SerializeField] private GameObject enlargeButton; //放大按钮
        [SerializeField] private GameObject narrowButton; //缩小按钮
        [SerializeField] private GameObject regionButton; //区域按钮
        [SerializeField] private GameObject landButton; //地形按钮
        [SerializeField] private GameObject createButton; //新建按钮
        [SerializeField] private GameObject saveButton; //保存按钮
        [SerializeField] private GameObject fixedPointButton; //重生点按钮
        [SerializeField] private GameObject openButton; //打开按钮
        [SerializeField] private GameObject openFileButton; //打开文件按钮
        [SerializeField] private GameObject showAllGridInfoButton; //展示所有块状信息
        [SerializeField] private GameObject workButton; //调试按钮
        [SerializeField] private GameObject addWallButton; //添加墙壁按钮
        [SerializeField] private GameObject showGridButton; //显示网格按钮
        [SerializeField] private GameObject gridPrefab; //块预设体

        [SerializeField] private GameObject regionContent; //区域界面
        [SerializeField] private GameObject landContent; //地形界面
        [SerializeField] private GameObject fixedPointContent; //重生点界面

        /// <summary>
        /// Shown only in work mode; its local position is converted back to a world key at the
        /// start of each search.
        /// </summary>
        [SerializeField] private MapPlayer mapPlayer; //地图玩家执行点
        /// <summary>
        /// Marks the selected respawn cell and is resized to exactly one cell in InitMap.
        /// </summary>
        [SerializeField] private Transform blinkSprite; //闪烁精灵
        /// <summary>
        /// Scaled in InitMap relative to a 32-pixel cell height and toggled by showGrid.
        /// </summary>
        [SerializeField] private Transform gridLine; //中线

        /// <summary>
        /// Set only in OnSavePopEnd and copied into MapDataManager there.
        /// </summary>
        private int mainLevel; //主关卡
        private int secondLevel; //子关卡

        /// <summary>
        /// Tag painted by OnGridSelect and OnFillOtherRegion; reset to 0 whenever the region panel
        /// is opened.
        /// </summary>
        private int currentRegionTag; //当前选择的区域
        private int currentLandTag; //当前选择的地形
        /// <summary>
        /// World key of the cell chosen in respawn mode, in "x_y" form; OnFixedPointSelect parses
        /// it back into two integers.
        /// </summary>
        private string currentFixedPointKey; //当前重生点键值对

        /// <summary>
        /// Null until the first InitMap, which replaces it; keyed by truncated world coordinates in
        /// the same "x_y" form as GridDataDictionary.
        /// </summary>
        private Dictionary<string, RoadGrid> roadGridDictionary; //块状的字典

        /// <summary>
        /// True only in work mode; the press handler reads it to choose between painting and
        /// path-finding.
        /// </summary>
        private bool isWork; //是否是工作状态

        /// <summary>
        /// Rebuilt on every search with a freshly copied node table.
        /// </summary>
        private AStarRoadSeeker aStarRoadSeeker;
        /// <summary>
        /// World key of the player's cell; overwritten at the start of each search and after each
        /// animated step.
        /// </summary>
        private String currentPosKey;
        /// <summary>
        /// Timestamp that ShowTime measures from and then advances.
        /// </summary>
        private float loadTime;

        //地图底图缩放值
        private float bgTextureScale = 1;
        /// <summary>
        /// Zoom moves in steps of 0.1 between these bounds; the zoom handlers check the bound
        /// before stepping.
        /// </summary>
        private float bgTextureMaxScale = 2;
        private float bgTextureMinScale = 0.25f;

        public override UILayer UILayer
        {
            get { return Map.UILayer.View; }
        }

        /// <summary>
        /// Wires message and UI callbacks each time the view is enabled and hides every tool button
        /// except create, open and open folder, which work before any map exists. The hidden
        /// buttons stay hidden until InitMap shows them, so the handlers that walk
        /// roadGridDictionary cannot be clicked while it is still null.
        /// </summary>
        private void OnEnable()
        {
            Singleton<MsgManager>.Instance.Register(MsgName.CreatePopEnd, OnCreatePopEnd);
            Singleton<MsgManager>.Instance.Register<SavePopData>(MsgName.SavePopEnd, OnSavePopEnd);
            Singleton<MsgManager>.Instance.Register<int>(MsgName.RegionChange, OnRegionSelect);
            Singleton<MsgManager>.Instance.Register<int>(MsgName.LandChange, OnLandSelect);
            Singleton<MsgManager>.Instance.Register(MsgName.AddWallMSG, OnAddWall);
            Singleton<MsgManager>.Instance.Register(MsgName.CleanAllRegion, OnCleanAllRegion);
            Singleton<MsgManager>.Instance.Register(MsgName.CleanAllLand, OnCleanAllLand);
            Singleton<MsgManager>.Instance.Register<int>(MsgName.FixedPointSelect, OnFixedPointSelect);
            Singleton<MsgManager>.Instance.Register<String>(MsgName.FixedPointClear, OnFixedPointClear);
            UIEventListener.Get(enlargeButton).onClick = OnEnlargeClicked;
            UIEventListener.Get(narrowButton).onClick = OnNarrowClicked;
            UIEventListener.Get(regionButton).onClick = OnRegionClicked;
            UIEventListener.Get(landButton).onClick = OnLandClicked;
            UIEventListener.Get(createButton).onClick = OnCreateClicked;
            UIEventListener.Get(saveButton).onClick = OnSaveClicked;
            UIEventListener.Get(openButton).onClick = OnOpenClicked;
            UIEventListener.Get(openFileButton).onClick = OnOpenFileClicked;
            UIEventListener.Get(showAllGridInfoButton).onClick = OnShowAllGridInfoClicked;
            UIEventListener.Get(fixedPointButton).onClick = OnFiexedPointClicked;
            UIEventListener.Get(workButton).onClick = OnWorkClicked;
            UIEventListener.Get(addWallButton).onClick = addWall;
            UIEventListener.Get(showGridButton).onClick = showGrid;
            EventDelegate.Add(verticalScrollBar.onChange, OnVerticalMove);
            EventDelegate.Add(horizontalScrollBar.onChange, OnHorizontalMove);
            // Plain assignment, so any handler already on UICamera.onMouseMove is replaced rather
            // than added to.
            UICamera.onMouseMove = OnMouseMove;

            //初始化模式
            isWork = false;

            //按钮可见性
            enlargeButton.SetActive(false);
            narrowButton.SetActive(false);
            saveButton.SetActive(false);
            landButton.SetActive(false);
            showAllGridInfoButton.SetActive(false);
            regionButton.SetActive(false);
            fixedPointButton.SetActive(false);
            workButton.SetActive(false);
            addWallButton.SetActive(false);
            showGridButton.SetActive(false);

            // Each drag event repaints the cell under the cursor, so dragging paints a stroke in
            // whichever panel is open; in work mode all panels are closed and dragging changes
            // nothing.
            UIEventListener.Get(bgTexture.gameObject).onDrag = (go, delta) =>
            {
                //拖拽设定地形和区域
                OnGridSelect();
            };
            // onPress fires with true on press and false on release. In work mode only the press
            // starts a search; in edit mode both press and release call OnGridSelect, which
            // repaints the same cell with the same values.
            UIEventListener.Get(bgTexture.gameObject).onPress = (go, click) =>
            {
                if (isWork)
                {
                    if (click)
                    {
                        //调试模式需要实时点击
                        OnSearchSelect();
                    }
                }
                else
                {
                    //编辑模式不需要实时点击
                    OnGridSelect();
                }
            };
        }

        /// <summary>
        /// Removes the message registrations and scroll-bar callbacks added in OnEnable; the button
        /// onClick fields are assignments, so the next OnEnable overwrites them.
        /// </summary>
        private void OnDisable()
        {
            Singleton<MsgManager>.Instance.UnRegister(MsgName.CreatePopEnd, OnCreatePopEnd);
            Singleton<MsgManager>.Instance.UnRegister<SavePopData>(MsgName.SavePopEnd, OnSavePopEnd);
            Singleton<MsgManager>.Instance.UnRegister<int>(MsgName.RegionChange, OnRegionSelect);
            Singleton<MsgManager>.Instance.UnRegister<int>(MsgName.LandChange, OnLandSelect);
            Singleton<MsgManager>.Instance.UnRegister(MsgName.CleanAllRegion, OnCleanAllRegion);
            Singleton<MsgManager>.Instance.UnRegister(MsgName.CleanAllLand, OnCleanAllLand);
            Singleton<MsgManager>.Instance.UnRegister<int>(MsgName.FixedPointSelect, OnFixedPointSelect);
            Singleton<MsgManager>.Instance.UnRegister<String>(MsgName.FixedPointClear, OnFixedPointClear);
            EventDelegate.Remove(verticalScrollBar.onChange, OnVerticalMove);
            EventDelegate.Remove(horizontalScrollBar.onChange, OnHorizontalMove);
        }

        /// <summary>
        /// Path-finds from the player's cell to the clicked cell and animates the walk. Both keys
        /// are used to index the node table directly, and that table is copied from
        /// GridDataDictionary, so a click on a key outside it throws KeyNotFoundException.
        /// </summary>
        private void OnSearchSelect()
        {
            // The player's local position is read as a pixel point and snapped to a world cell,
            // e.g. (64,64) with 64x32 cells gives world (3,1).
            Vector2 worldPoint = getWorldPointByPixel(mapPlayer.transform.localPosition);
            currentPosKey = worldPoint.x + "_" + worldPoint.y;
            string toPosKey = getCurrentClickedRoadKey();
            Dictionary<string, RoadNode> roadNodesDictionary = getCurrentRoadNodesDictionary();

            //创建寻路组件
            aStarRoadSeeker = new AStarRoadSeeker(roadNodesDictionary);

            //寻路
            List<RoadNode> roadList;
            AStarRoadSeeker.Result result =
                aStarRoadSeeker.SeekPath(roadNodesDictionary[currentPosKey], roadNodesDictionary[toPosKey],
                    out roadList);
            // Moves only when the seeker returns something other than OutOfStepRange and the path
            // holds at least two nodes.
            if (result != AStarRoadSeeker.Result.OutOfStepRange && roadList.Count > 1)
            {
                //走路组件
                List<Vector2> posLIst = new List<Vector2>();
                // Starting at 1 leaves out the path's first node; each remaining world point
                // becomes a cell center, e.g. world (3,1) with 64x32 cells becomes (64,64).
                for (int i = 1; i < roadList.Count; i++)
                {
                    //转换为坐标点
                    Vector2 pointerVector2 = getCenterPointByWordPoint(new Vector2(roadList[i].Cx, roadList[i].Cy));
                    posLIst.Add(pointerVector2);
                }

                // The per-step callback keeps currentPosKey in step with the player while it
                // walks.
                mapPlayer.PlayMoveAnimation(posLIst, OnRunOneGridEndAction);
            }
        }

        //当一个格子播放结束后的委托
        private void OnRunOneGridEndAction(Vector2 vector2)
        {
            Vector2 worldPoint = getWordPointByCenterPoint(vector2);
            currentPosKey = worldPoint.x + "_" + worldPoint.y;
        }

        /// <summary>
        /// 点选了重生点编号
        /// </summary>
        private void OnFixedPointSelect(int tag)
        {
            //从工具获取区域颜色并设定到对应格子
            Color color = Singleton<MapDataManager>.Instance.GetColorByFixedPoint(tag);
            //同时更新区域列表
            string[] keyArray = currentFixedPointKey.Split('_');
            Vector2 pos = new Vector2(int.Parse(keyArray[0]), int.Parse(keyArray[1]));
            getRoadGrid(pos.x, pos.y).setFixedPointColor(color);
        }

        /// <summary>
        /// 清除了重生点编号
        /// </summary>
        private void OnFixedPointClear(String key)
        {
            //从工具获取区域颜色并设定到对应格子
            Color color = Singleton<MapDataManager>.Instance.GetColorByFixedPoint(0);
            //同时更新区域列表
            string[] keyArray = key.Split('_');
            Vector2 pos = new Vector2(int.Parse(keyArray[0]), int.Parse(keyArray[1]));
            getRoadGrid(pos.x, pos.y).setFixedPointColor(color);
        }

        /// <summary>
        /// 网格选择
        /// </summary>
        private void OnGridSelect()
        {
            Vector2 posV2 = getCurrentClickedRoadPos();
            String key = (int) posV2.x + "_" + (int) posV2.y;
            if (regionContent.activeSelf) //如果区域UI激活，在此设定区域
            {
                //从工具获取区域颜色并设定到对应格子
                Color color = Singleton<MapDataManager>.Instance.GetColorByRegion(currentRegionTag);
                // The region tag is passed along with the color, unlike land, which only takes a
                // color.
                getRoadGrid(posV2.x, posV2.y).setRegionColor(color, currentRegionTag);

                //同时更新区域列表
                Singleton<MapDataManager>.Instance.GridDataDictionary[key].Region = currentRegionTag;
            }

            if (landContent.activeSelf) //如果地形UI激活，在此设定区域
            {
                //从工具获取区域颜色并设定到对应格子
                Color color = Singleton<MapDataManager>.Instance.GetColorByLand(currentLandTag);
                getRoadGrid(posV2.x, posV2.y).setLandColor(color);

                //同时更新区域列表
                Singleton<MapDataManager>.Instance.GridDataDictionary[key].Land = currentLandTag;
            }

            if (fixedPointContent.activeSelf) //如果重生点UI激活，在此设定重生点
            {
                // Respawn mode only selects: it stores the key, hands it to FixedPointNode and
                // moves the blinking marker onto the cell.
                currentFixedPointKey = key;
                fixedPointContent.GetComponent<FixedPointNode>().InitData(key);
                //闪烁光暗摆放位置
                blinkSprite.localPosition = getRoadGrid(posV2.x, posV2.y).transform.localPosition;
            }
        }

        /// <summary>
        /// Walks roadGridDictionary, so only cells that have a RoadGrid are reset to land 0, both
        /// in color and in GridDataDictionary.
        /// </summary>
        private void OnCleanAllLand()
        {
            foreach (var kv in roadGridDictionary)
            {
                Color color = Singleton<MapDataManager>.Instance.GetColorByLand(0);
                kv.Value.setLandColor(color);
                Singleton<MapDataManager>.Instance.GridDataDictionary[kv.Key].Land = 0;
            }
        }

        /// <summary>
        /// Same as OnCleanAllLand for regions; cells without a RoadGrid are not visited.
        /// </summary>
        private void OnCleanAllRegion()
        {
            foreach (var kv in roadGridDictionary)
            {
                Color color = Singleton<MapDataManager>.Instance.GetColorByRegion(0);
                kv.Value.setRegionColor(color, 0);
                Singleton<MapDataManager>.Instance.GridDataDictionary[kv.Key].Region = 0;
            }
        }

        /// <summary>
        /// Gives every RoadGrid cell whose region is still 0 the current region tag; cells without
        /// a RoadGrid are not visited.
        /// </summary>
        private void OnFillOtherRegion()
        {
            foreach (var kv in roadGridDictionary)
            {
                if (Singleton<MapDataManager>.Instance.GridDataDictionary[kv.Key].Region == 0)
                {
                    Color color = Singleton<MapDataManager>.Instance.GetColorByRegion(currentRegionTag);
                    kv.Value.setRegionColor(color, currentRegionTag);

                    Singleton<MapDataManager>.Instance.GridDataDictionary[kv.Key].Region = currentRegionTag;
                }
            }
        }

        /// <summary>
        /// Stored for the next paint stroke; the region panel's open handler resets it to 0.
        /// </summary>
        private void OnRegionSelect(int regionTag)
        {
            currentRegionTag = regionTag;
        }

        /// <summary>
        /// Stored for the next paint stroke; the land panel's open handler resets it to 0.
        /// </summary>
        private void OnLandSelect(int landTag)
        {
            currentLandTag = landTag;
        }

        /// <summary>
        /// The same pixel-to-world chain as getCurrentClickedRoadPos, returned as a key; the values
        /// are whole numbers, so the float text matches the integer keys, e.g. "3_1" or "-2_5".
        /// </summary>
        private string getCurrentClickedRoadKey()
        {
            Vector3 inputPosition = UICamera.mouse0.pos;
            Vector3 worldPoint = UICamera.currentCamera.ScreenToWorldPoint(inputPosition);
            Vector3 localPoint = bgTexture.transform.InverseTransformPoint(worldPoint);
            Vector2 roadPos = getWorldPointByPixel(localPoint);
            return roadPos.x + "_" + roadPos.y;
        }

        /// <summary>
        /// Converts the mouse screen position to a camera world point, then to bgTexture local
        /// pixels, then snaps it to the world cell under the cursor.
        /// </summary>
        private Vector2 getCurrentClickedRoadPos()
        {
            Vector3 inputPosition = UICamera.mouse0.pos;
            Vector3 worldPoint = UICamera.currentCamera.ScreenToWorldPoint(inputPosition);
            Vector3 localPoint = bgTexture.transform.InverseTransformPoint(worldPoint);
            return getWorldPointByPixel(localPoint);
        }

        /// <summary>
        /// 设定墙壁
        /// </summary>
        private void OnAddWall()
        {
            int rowCount = Singleton<MapDataManager>.Instance.RowCount; //宽
            int colCount = Singleton<MapDataManager>.Instance.ColCount; //高
            for (int j = 0; j <= colCount; j++)
            {
                setWall(new Vector2(0, j));
                setWall(new Vector2(rowCount, j));
            }

            for (int i = 0; i <= rowCount; i++)
            {
                if (i % 2 == 0)
                {
                    setWall(new Vector2(i, 0));
                    setWall(new Vector2(i, colCount));
                }
            }
        }

        /// <summary>
        /// 获取鼠标所落的方格的坐标
        /// </summary>
        /// <param name="move"></param>
        private void OnMouseMove(Vector2 move)
        {
            Vector3 inputPosition = UICamera.mouse0.pos;
            Vector3 worldPoint = UICamera.currentCamera.ScreenToWorldPoint(inputPosition);
            Vector3 localPoint = bgTexture.transform.InverseTransformPoint(worldPoint);

            //世界坐标
            Vector2 roadPos = getWorldPointByPixel(localPoint);
            //转换为坐标点
            Vector2 pointerVector2 = getCenterPointByWordPoint(roadPos);
            //转换为格子序号
            Vector2 grivVector2 = getGridPointByCenterPoint(pointerVector2); //转换为格子序号

            posLabel.text = "世界位置：" + (int) roadPos.x + "," + (int) roadPos.y +
                            "\n中心位置：" + (int) pointerVector2.x + "," + (int) pointerVector2.y +
                            "\n方格位置：" + (int) grivVector2.x + "," + (int) grivVector2.y;
        }

        /// <summary>
        /// 点击了放大按钮
        /// </summary>
        /// <param name="go"></param>
        private void OnEnlargeClicked(GameObject go)
        {
            if (bgTextureScale < bgTextureMaxScale)
            {
                bgTextureScale += 0.1f;
            }

            posScaleContent.localScale = new Vector3(bgTextureScale, bgTextureScale);
            UpdatePosition();
        }

        /// <summary>
        /// 点击了缩小按钮
        /// </summary>
        /// <param name="go"></param>
        private void OnNarrowClicked(GameObject go)
        {
            if (bgTextureScale > bgTextureMinScale)
            {
                bgTextureScale -= 0.1f;
            }

            posScaleContent.localScale = new Vector3(bgTextureScale, bgTextureScale);
            UpdatePosition();
        }

        /// <summary>
        /// 查看所有属性
        /// </summary>
        private void OnShowAllGridInfoClicked(GameObject go)
        {
            hideOtherRoleGrid(0);
        }

        /// <summary>
        /// 点击了地形按钮
        /// </summary>
        /// <param name="go"></param>
        private void OnLandClicked(GameObject go)
        {
            isWork = false;
            currentLandTag = 0;
            regionContent.SetActive(false);
            landContent.SetActive(true);
            fixedPointContent.SetActive(false);
            mapPlayer.gameObject.SetActive(false);
            blinkSprite.gameObject.SetActive(false);
            hideOtherRoleGrid(1);
        }

        /// <summary>
        /// 点击了区域按钮
        /// </summary>
        /// <param name="go"></param>
        private void OnRegionClicked(GameObject go)
        {
            isWork = false;
            currentRegionTag = 0;
            regionContent.SetActive(true);
            landContent.SetActive(false);
            fixedPointContent.SetActive(false);
            mapPlayer.gameObject.SetActive(false);
            blinkSprite.gameObject.SetActive(false);
            hideOtherRoleGrid(2);
        }

        /// <summary>
        /// 点击了重生点按钮
        /// </summary>
        private void OnFiexedPointClicked(GameObject go)
        {
            isWork = false;
            regionContent.SetActive(false);
            landContent.SetActive(false);
            fixedPointContent.SetActive(true);
            mapPlayer.gameObject.SetActive(false);
            blinkSprite.gameObject.SetActive(true);
            //默认0,0
            currentFixedPointKey = "0_0";
            fixedPointContent.GetComponent<FixedPointNode>().InitData(currentFixedPointKey);
            //闪烁光暗摆放位置
            blinkSprite.localPosition = getRoadGrid(0, 0).transform.localPosition;
            //筛选展示
            hideOtherRoleGrid(3);
        }

        /// <summary>
        /// 初始化UI状态
        /// </summary>
        private void initUIStatus()
        {
            isWork = false;
            currentLandTag = 0;
            currentRegionTag = 0;
            regionContent.SetActive(false);
            landContent.SetActive(false);
            fixedPointContent.SetActive(false);
            mapPlayer.gameObject.SetActive(false);
            blinkSprite.gameObject.SetActive(false);
        }

        /// <summary>
        /// 进入工作模式
        /// </summary>
        private void OnWorkClicked(GameObject go)
        {
            isWork = true;
            regionContent.SetActive(false);
            landContent.SetActive(false);
            fixedPointContent.SetActive(false);
            mapPlayer.gameObject.SetActive(true);
            blinkSprite.gameObject.SetActive(false);
            mapPlayer.transform.localPosition = Vector3.zero;
        }

        /// <summary>
        /// 创建地图
        /// </summary>
        private void OnCreateClicked(GameObject go)
        {
            UIManager.Instance.OpenUI<CreatePop>(null);
        }

        /// <summary>
        /// 保存地图
        /// </summary>
        /// <param name="go"></param>
        private void OnSaveClicked(GameObject go)
        {
            String floderPath = Singleton<MapDataManager>.Instance.MapDictionary;
            String jsonPath =
                floderPath + Singleton<MapDataManager>.Instance.MainLevel + ".json";
            if (File.Exists(jsonPath))
            {
                //显示地图保存写入关卡
                SavePopData savePopData = new SavePopData
                {
                    MainLevel = Singleton<MapDataManager>.Instance.MainLevel,
                    SecondLevel = Singleton<MapDataManager>.Instance.SecondLevel
                };
                OnSavePopEnd(savePopData);
            }
            else
            {
                //显示地图保存写入关卡
                UIManager.Instance.OpenUI<SavePop>(null);
            }
        }

        /// <summary>
        /// 打开文件夹
        /// </summary>
        /// <param name="go"></param>
        private void OnOpenFileClicked(GameObject go)
        {
            System.Diagnostics.Process.Start("explorer.exe",
                Singleton<MapDataManager>.Instance.MapDictionary.Replace('/', '\\'));
        }

        /// <summary>
        /// 点击打开按钮，打开客户端某个地图的文件夹路径，读取json文件，并生成地图
        /// </summary>
        /// <param name="go"></param>
        private void OnOpenClicked(GameObject go)
        {
            string filePath = CoolFramework.OpenFileDialog.OpenFile(
                Singleton<MapDataManager>.Instance
                    .MapDictionary //选择地图路径
                , "json");
            if (filePath != string.Empty)
            {
                roadGridDictionary?.Clear();
                //删除场景中所有格子
                for (int i = 0; i < bgTexture.transform.childCount; i++)
                {
                    Destroy(bgTexture.transform.GetChild(i).gameObject);
                }

                initUIStatus();

                //通过选择的地址搜索对应的json文件，读取json文件，并解析成需要的数据
                String json = CoolTool.ReadFile(filePath);
                MapData mapData = MapData.AnalysisMapData(json);

                //获取路径最后的名称作为关卡名称
                String mainLevel = Path.GetFileNameWithoutExtension(filePath);
                Debug.Log("关卡名:" + mainLevel);
                Singleton<MapDataManager>.Instance.MainLevel = int.Parse(mainLevel);
                // The background image is expected beside the JSON file under the same base name.
                Singleton<MapDataManager>.Instance.BgFilePath = filePath.Replace("json", "png");
                Singleton<MapDataManager>.Instance.GridWidth = mapData.GridWidth;
                Singleton<MapDataManager>.Instance.GridHeight = mapData.GridHeight;
                Singleton<MapDataManager>.Instance.GridDataDictionary = mapData.GridDataDictionary;
                Singleton<MapDataManager>.Instance.RegionDataDictionary = mapData.RegionDataDictionary;
                //开始读取图片
                loadTime = Time.realtimeSinceStartup;
                UIManager.Instance.DownloadTexture(Singleton<MapDataManager>.Instance.BgFilePath, texture =>
                {
                    bgTexture.mainTexture = texture;
                    //生成方格
                    InitMap();
                    ShowTime("2创建各个子节点");
                });
            }
        }

        /// <summary>
        /// 地板上设定墙壁
        /// </summary>
        /// <param name="go"></param>
        private void addWall(GameObject go)
        {
            // Opens the wall popup; its AddWallMSG message, registered in OnEnable, arrives at
            // OnAddWall.
            UIManager.Instance.OpenUI<AddWallPop>(null);
        }

        /// <summary>
        /// 显示或隐藏网格线
        /// </summary>
        /// <param name="go"></param>
        private void showGrid(GameObject go)
        {
            // Flips the line's visibility based on whether it is active in the hierarchy.
            gridLine.gameObject.SetActive(!gridLine.gameObject.activeInHierarchy);
        }

        /// <summary>
        /// Walls one cell given in staggered grid coordinates: grid to center to world key, then
        /// land 2 is set in both the RoadGrid color and GridDataDictionary. Example with 64x32
        /// cells: grid (3,1) becomes center (96,48), then world (3,0) and key "3_0". That entry
        /// must already exist.
        /// </summary>
        private void setWall(Vector2 gridPoint)
        {
            Vector2 centerPosV2 = getCenterPointByGridPoint(gridPoint);
            Vector2 worldV2 = getWordPointByCenterPoint(centerPosV2);
            String keyVector2 = worldV2.x + "_" + worldV2.y;
            RoadGrid roadGrid = getRoadGrid(worldV2.x, worldV2.y);
            Color color = Singleton<MapDataManager>.Instance.GetColorByLand(2); //墙壁地形
            roadGrid.setLandColor(color);
            Singleton<MapDataManager>.Instance.GridDataDictionary[keyVector2].Land = 2;
        }

        /// <summary>
        /// 垂直滚动
        /// </summary>
        private void OnVerticalMove()
        {
            // Each scroll change recomputes the full offset from both bar values rather than
            // applying a delta.
            UpdatePosition();
        }

        /// <summary>
        /// 水平滚动
        /// </summary>
        private void OnHorizontalMove()
        {
            UpdatePosition();
        }

        /// <summary>
        /// 隐藏其它角色的格子
        /// </summary>
        /// <param name="showID"></param>
        private void hideOtherRoleGrid(int showID)
        {
            // Calls showInfo on every created RoadGrid; it needs roadGridDictionary to exist,
            // which only InitMap provides.
            foreach (KeyValuePair<string, RoadGrid> kv in roadGridDictionary)
            {
                kv.Value.showInfo(showID);
            }
        }

        /// <summary>
        /// 更新位置
        /// </summary>
        private void UpdatePosition()
        {
            float x = (mapContent.GetComponent<UIWidget>().width - bgTexture.width * bgTextureScale) *
                      horizontalScrollBar.value;
            float y = (mapContent.GetComponent<UIWidget>().height - bgTexture.height * bgTextureScale) *
                      (1 - verticalScrollBar.value);
            posScaleContent.localPosition = new Vector2(x, y);
        }

        /// <summary>
        /// 创建地图弹窗结束
        /// </summary>
        private void OnCreatePopEnd()
        {
            Singleton<MapDataManager>.Instance.GridDataDictionary = new Dictionary<string, GridData>();
            Singleton<MapDataManager>.Instance.RegionDataDictionary = new Dictionary<string, RegionData>();
            UIManager.Instance.DownloadTexture(Singleton<MapDataManager>.Instance.BgFilePath, texture =>
            {
                roadGridDictionary?.Clear();
                //删除场景中所有格子
                for (int i = 0; i < bgTexture.transform.childCount; i++)
                {
                    Destroy(bgTexture.transform.GetChild(i).gameObject);
                }

                initUIStatus();
                bgTexture.mainTexture = texture;
                InitMap();
            });
        }

        /// <summary>
        /// 保存地图弹窗结束
        /// </summary>
        /// <param name="data"></param>
        private void OnSavePopEnd(SavePopData data)
        {
            mainLevel = data.MainLevel;
            secondLevel = data.SecondLevel;
            Singleton<MapDataManager>.Instance.MainLevel = mainLevel;
            Singleton<MapDataManager>.Instance.SecondLevel = secondLevel;
            String folderPath = Singleton<MapDataManager>.Instance.MapDictionary;
            string levelName = mainLevel + "";
            String pngPath =
                folderPath + levelName + ".png";
            String jsonPath =
                folderPath + levelName + ".json";
            //保存关卡底图
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }

            // An existing PNG is left as it is, so the copy happens only on the first save of a
            // level.
            if (!File.Exists(pngPath))
            {
                File.Copy(Singleton<MapDataManager>.Instance.BgFilePath,
                    pngPath, true);
            }

            //保存json文件
            MapData mapData = new MapData
            {
                GridWidth = Singleton<MapDataManager>.Instance.GridWidth, //Config里的width
                GridHeight = Singleton<MapDataManager>.Instance.GridHeight, //Config里的height
                GridDataDictionary = Singleton<MapDataManager>.Instance.GridDataDictionary,
                RegionDataDictionary = Singleton<MapDataManager>.Instance.RegionDataDictionary
            };
            // The result of ToMapSaveData is serialised, not the MapData object itself.
            String json = JsonMapper.ToJson(mapData.ToMapSaveData());
            CoolTool.WriteFile(json, jsonPath);
            UIManager.Instance.OpenUI<Toast>("保存成功！");
        }


        private void Update()
        {
        }

        /// <summary>
        /// 获取方形块状
        /// </summary>
        /// <param name="worldPosX"></param>
        /// <param name="worldPosY"></param>
        private RoadGrid getRoadGrid(float worldPosX, float worldPosY)
        {
            string key = (int) worldPosX + "_" + (int) worldPosY;
            if (roadGridDictionary.ContainsKey(key))
            {
                Debug.Log("getRoadGrid 已存在---key：" + key);
                return roadGridDictionary[key];
            }
            else
            {
                Debug.Log("getRoadGrid 新建---key：" + key);
                Vector2 pos = getCenterPointByWordPoint(new Vector2(worldPosX, worldPosY));
                Transform copyGrid = Instantiate(gridPrefab).transform;
                copyGrid.name = key;
                //格子父类
                copyGrid.transform.SetParent(bgTexture.transform, false);
                copyGrid.localPosition = pos;
                copyGrid.GetComponent<RoadGrid>().Init();
                roadGridDictionary.Add(key, copyGrid.GetComponent<RoadGrid>());
                return copyGrid.GetComponent<RoadGrid>();
            }
        }

        /// <summary>
        /// 初始化地图
        /// </summary>
        private void InitMap()
        {
            enlargeButton.SetActive(true);
            narrowButton.SetActive(true);
            saveButton.SetActive(true);
            landButton.SetActive(true);
            showAllGridInfoButton.SetActive(true);
            regionButton.SetActive(true);
            fixedPointButton.SetActive(true);
            workButton.SetActive(true);
            addWallButton.SetActive(true);
            showGridButton.SetActive(true);

            int width = bgTexture.mainTexture.width;
            int height = bgTexture.mainTexture.height;
            blinkSprite.GetComponent<UIWidget>().width = Singleton<MapDataManager>.Instance.GridWidth;
            blinkSprite.GetComponent<UIWidget>().height = Singleton<MapDataManager>.Instance.GridHeight;
            //重绘背景图
            bgTexture.GetComponent<UIWidget>().width = width;
            bgTexture.GetComponent<UIWidget>().height = height;
            Debug.Log(Singleton<MapDataManager>.Instance.GridHeight);
            // A GridHeight of 32 gives line scale 1; a GridHeight of 64 gives 2.
            float lineScale = (float) Singleton<MapDataManager>.Instance.GridHeight / 32;
            gridLine.localScale = new Vector3(lineScale, lineScale, lineScale);
            //初始化缩放
            posScaleContent.localPosition = Vector3.zero;
            posScaleContent.localScale = Vector3.one;
            horizontalScrollBar.value = 0;
            verticalScrollBar.value = 1;
            bgTextureScale = 1;
            // A fresh dictionary, so cells from a previous map are not carried over.
            roadGridDictionary = new Dictionary<string, RoadGrid>();
            int rowCount = height / Singleton<MapDataManager>.Instance.GridHeight + 1; //屏幕中垂直显示行数
            int colCount = width / Singleton<MapDataManager>.Instance.GridWidth + 1; //屏幕中水平显示格子数
            int index = -1;
            // Columns are half a cell width apart, so twice the column count plus one is needed to
            // span the width.
            for (int col = 0; col < 2 * colCount + 1; col++)
            {
                for (int row = 0; row < rowCount + 1; row++)
                {
                    index++;
                    Vector2 posV2 = getCenterPointByGridPoint(new Vector2(col, row));
                    Vector2 worldV2 = getWordPointByCenterPoint(posV2);

                    //处理字典
                    string keyVector2 = worldV2.x + "_" + worldV2.y;
                    //补充json数据文件中没有的数据
                    if (!Singleton<MapDataManager>.Instance.GridDataDictionary.ContainsKey(keyVector2))
                    {
                        Singleton<MapDataManager>.Instance.GridDataDictionary.Add(keyVector2, new GridData
                        {
                            Region = 0, Land = 0, WordPosX = (int) worldV2.x, WordPosY = (int) worldV2.y
                        });
                    }

                    Color color = Singleton<MapDataManager>.Instance.GetColorByLand(
                        Singleton<MapDataManager>.Instance.GridDataDictionary[keyVector2].Land);
                    Color color1 = Singleton<MapDataManager>.Instance.GetColorByRegion(
                        Singleton<MapDataManager>.Instance.GridDataDictionary[keyVector2].Region);
                    Color color2 = Singleton<MapDataManager>.Instance.GetColorByFixedPoint(
                        Singleton<MapDataManager>.Instance
                            .GridDataDictionary[keyVector2].Touch);
                    // Only cells with a nonzero land, region or touch value get a RoadGrid now;
                    // blank cells are created when they are first painted.
                    if (Singleton<MapDataManager>.Instance.GridDataDictionary[keyVector2].Land != 0 ||
                        Singleton<MapDataManager>.Instance.GridDataDictionary[keyVector2].Region != 0 ||
                        Singleton<MapDataManager>.Instance
                            .GridDataDictionary[keyVector2].Touch != 0)
                    {
                        //从工具获取初始颜色并设定到对应格子
                        RoadGrid roadGrid = getRoadGrid(worldV2.x, worldV2.y);
                        roadGrid.setLandColor(color);
                        roadGrid.setRegionColor(color1,
                            Singleton<MapDataManager>.Instance.GridDataDictionary[keyVector2].Region);
                        roadGrid.setFixedPointColor(color2);
                    }
                }
            }

            //删除多余的本地图
            for (int i = index + 1; i < bgTexture.transform.childCount; i++)
            {
                bgTexture.transform.GetChild(i).gameObject.SetActive(false);
            }

            Debug.Log(String.Format("roadGridDictionary:{0}", roadGridDictionary.Count));
        }

        /// <summary>
        /// 为寻路收集字段集合
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, RoadNode> getCurrentRoadNodesDictionary()
        {
            Dictionary<string, RoadNode> roadNodes = new Dictionary<string, RoadNode>();
            foreach (KeyValuePair<String, GridData> kv in Singleton<MapDataManager>.Instance.GridDataDictionary)
            {
                RoadNode mRoadNode = new RoadNode
                {
                    Cx = kv.Value.WordPosX,
                    Cy = kv.Value.WordPosY,
                    Pass = kv.Value.Land != 2 && kv.Value.Land != 3 //墙壁和水面无法寻路
                };
                roadNodes.Add(kv.Key, mRoadNode);
            }

            return roadNodes;
        }

        //展示打印信息
        private void ShowTime(String s)
        {
            float endTime = Time.realtimeSinceStartup;
            Debug.Log("-----" + s + " 耗时:" + (endTime - loadTime));
            loadTime = endTime;
        }

        /// <summary>
        /// 通过中心坐标获取方格坐标
        /// </summary>
        /// <param name="v2"></param>
        /// <returns></returns>
        private Vector2 getGridPointByCenterPoint(Vector2 v2)
        {
            int outputVec2x = Mathf.FloorToInt(
                (v2.x / (Singleton<MapDataManager>.Instance.GridWidth / 2)));
            int outputVec2y =
                Mathf.FloorToInt(
                    (v2.y / Singleton<MapDataManager>.Instance.GridHeight));
            return new Vector2(outputVec2x, outputVec2y);
        }

        /// <summary>
        /// 通过方格坐标获取中心坐标
        /// </summary>
        /// <param name="v2"></param>
        /// <returns></returns>
        private Vector2 getCenterPointByGridPoint(Vector2 v2)
        {
            int outputVec2x = Mathf.FloorToInt(
                (v2.x * (Singleton<MapDataManager>.Instance.GridWidth / 2)));
            int outputVec2y =
                Mathf.FloorToInt(
                    (v2.y * Singleton<MapDataManager>.Instance.GridHeight +
                     v2.x % 2 * Singleton<MapDataManager>.Instance.GridHeight / 2));
            return new Vector2(outputVec2x, outputVec2y);
        }

        /// <summary>
        /// 通过中心坐标获取世界坐标
        /// </summary>
        /// <param name="v2"></param>
        /// <returns></returns>
        private Vector2 getWordPointByCenterPoint(Vector2 v2)
        {
            int outputVec2x = Mathf.FloorToInt(
                (v2.x / Singleton<MapDataManager>.Instance.GridWidth +
                 v2.y / Singleton<MapDataManager>.Instance.GridHeight));
            int outputVec2y =
                Mathf.FloorToInt(
                    (v2.y / Singleton<MapDataManager>.Instance.GridHeight -
                     v2.x / Singleton<MapDataManager>.Instance.GridWidth));
            return new Vector2(outputVec2x, outputVec2y);
        }

        /// <summary>
        /// 读取需要像素下的xy值，换算世界坐标
        /// </summary>
        /// <param name="v2"></param>
        /// <returns></returns>
        private Vector2 getWorldPointByPixel(Vector2 v2)
        {
            //x计算出高度包含垂直高度，x减半，y加半，垂直偏移
            //y计算出宽度包含水平宽度，y减半
            int outputVec2x = Mathf.CeilToInt(
                (v2.x / Singleton<MapDataManager>.Instance.GridWidth - 0.5f +
                 v2.y / Singleton<MapDataManager>.Instance.GridHeight));
            int outputVec2y = -Mathf.CeilToInt(
                (v2.x / Singleton<MapDataManager>.Instance.GridWidth - 0.5f -
                 v2.y / Singleton<MapDataManager>.Instance.GridHeight));
            return new Vector2(outputVec2x, outputVec2y);
        }

        /// <summary>
        /// 通过世界坐标获取中心坐标
        /// </summary>
        /// <param name="v2"></param>
        /// <returns></returns>
        private Vector2 getCenterPointByWordPoint(Vector2 v2)
        {
            int outputVec2x = Mathf.FloorToInt(
                ((v2.x - v2.y) * Singleton<MapDataManager>.Instance.GridWidth / 2));
            int outputVec2y =
                Mathf.FloorToInt(
                    ((v2.x + v2.y) * Singleton<MapDataManager>.Instance.GridHeight / 2));
            return new Vector2(outputVec2x, outputVec2y);
        }
    }
}
