/*
 * Moves the player's Spine character over a grid map, either walking or flying along a list of
 * points, and runs in-map and cross-map transfers. init reads the spawn point from data, pulls
 * services and models, and picks the skeleton; OnRegister maps global events onto handlers such as
 * PlayMoveAnimation and the transfer handlers. Each step takes the head of _waitPosList, checks
 * it, sets speed, depth and fog, and starts a TweenPosition. The tween's finish callback updates
 * the stored position, judges grid events and starts the next step until the list empties or
 * _isTriggerEvent is set. CanMove keeps _isTriggerEvent and the broadcast MAP_TOUCH flag as
 * opposites, and TransferProcess runs transfers on a timed fade.
 */
using System;
using System.Collections.Generic;
using HotFix_XXGame.constant.map;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using HotFix_XXGame.unitls.map;
using ILRuntimeMVCS;
using Spine.Unity;
using UnityEngine;
using UnityEngine.Serialization;
using Map;
using MapType = HotFix_XXGame.models.MapType;

namespace HotFix_XXGame.views
{
  	public class MapPlayer:MVCSView
    {
	    /// <summary>
	    /// All service and model fields are filled only in init, so every handler below needs init
	    /// to have run first.
	    /// </summary>
	    private FogService _fogService;
	    private FogCloudService _fogCloudService;
	    private MapService _mapService;
	    private MapItemService _mapItemService;
	    private CameraService _cameraService;
	    private MapProbeService _mapProbeService;
	    private UserAttributeService _userAttributeService;
	    private SingleMapModel _singleMapModel;
	    private MapModel _mapModel;
	    private LotDrawModel _lotDrawModel;
	    private GameModel _gameModel;
	    private ConfigModel _configModel;
	    private EscortTaskModel _escortTaskModel;
	    private UserAttributeModel _userAttributeModel;
	    private FightReadyModel _fightReadyModel;
	    private FightReadyService _fightReadyService;
	    private EscortTaskService _escortTaskService;
	    
        public static string NAME = "MapPlayer";

        /// <summary>
        /// Uniform skeleton scale; setPlayer negates only its x component to mirror the
        /// right-facing directions.
        /// </summary>
        private float _playerScale = 15f;

        /// <summary>
        /// Overwritten in init from the model registry, so any serialized value is replaced at
        /// startup.
        /// </summary>
        [FormerlySerializedAs("_MapEventModel")]
        public MapEventModel mapEventModel;

        /// <summary>
        /// Starts at (1,1), so the first gameUpdate reports the position unless the player spawned
        /// exactly there.
        /// </summary>
        private Vector2 _curPosToGuide = Vector2.one;
        /// <summary>
        /// Pixels per second, used as a divisor for tween time; written only by SetLandEffect, so
        /// it stays 0 until that has run once.
        /// </summary>
        private float MoveSpeed
        {
	        set => _moveSpeed = value;
	        get => _moveSpeed;
        }

		/// <summary>
		/// Queue of remaining target points; each step removes the head. In walk mode it is the
		/// caller's own list object, so that list is consumed. Clearing it lets the current tween
		/// finish and then stops.
		/// </summary>
		private List<Vector2> _waitPosList;
        /// <summary>
        /// Replaced on every PlayMoveAnimation call, and becomes null when no action is passed.
        /// </summary>
        private Action<Vector2> stepEndAction;

        //当前方向 
        private MapPlayerDirection _currentDirection;
        //当前状态
        private MapPlayerState _currentState;

        /// <summary>
        /// At YuJian exactly 10, FlyJudge warns and clears the queue; below 10 it warns whenever
        /// the remaining step count is a multiple of FLY_STEP_TIP_NUM.
        /// </summary>
        private const int FLY_PRE_TIP_NUM = 10;
        private const int FLY_STEP_TIP_NUM = 3;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<MapPlayer>();
        }

        /// <summary>
        /// The cast of data to Vector2Util and the MapConfigDic lookup for the current map both
        /// throw if their inputs are absent. InitPlayerSpine runs last because it needs startPos,
        /// _gameModel and the models fetched above.
        /// </summary>
        public override void init()
        {
            _fogService = getService(FogService.NAME) as FogService;
            _mapService = getService(MapService.NAME) as MapService;
            _mapItemService = getService(MapItemService.NAME) as MapItemService;
            _singleMapModel = getModel(SingleMapModel.NAME) as SingleMapModel;
            _mapModel = getModel(MapModel.NAME) as MapModel;
            _lotDrawModel = (LotDrawModel)getModel(LotDrawModel.NAME);
            _gameModel = (GameModel)getModel(GameModel.NAME);
            _configModel = (ConfigModel)getModel(ConfigModel.NAME);
            mapEventModel = (MapEventModel)getModel(MapEventModel.NAME);
            _cameraService = getService(CameraService.NAME) as CameraService;
            _mapProbeService = getService(MapProbeService.NAME) as MapProbeService;
            _fogCloudService = getService(FogCloudService.NAME) as FogCloudService;
            _escortTaskModel = getModel("EscortTaskModel") as EscortTaskModel;
            _escortTaskService = (EscortTaskService)getService("EscortTaskService");
            _userAttributeService = (UserAttributeService)getService("UserAttributeService");
            _userAttributeModel  = (UserAttributeModel)getModel("UserAttributeModel");
            _fightReadyModel = (FightReadyModel)getModel("FightReadyModel");
            _fightReadyService = (FightReadyService)getService("FightReadyService");
            //位置
            startPos = ((global::unitls.Vector2Util)data).vector2;
            //缩放比例
            _playerScale = 15;
            // Position is set before the grid point is derived, so listeners get the spawn cell at
            // once.
            gameObject.transform.localPosition = startPos;
            _isTriggerEvent = false;
            // Collisions are ignored until the first PlayMoveAnimation sets CanTrigger.
            CanTrigger = false;
            _fogId = _configModel.MapConfigDic[_mapModel.curMapId].fogId;
			//向引导发送位置信息
            Vector2 pos = _singleMapModel.getGridPointByCenterPoint(startPos);
	        dispatchEvent(GlobalEvent.MAP_POS_CHANGE, $"{pos.x},{pos.y}");
			//初始化小人Spine动画
			InitPlayerSpine();
        }

        /// <summary>
        /// Each listener here has a matching removal in OnRemove; add and remove them in pairs.
        /// </summary>
        public override void OnRegister()
        {
	        addEventListener(GlobalEvent.MAP_PLAY_MOVE_ANIMATION, moveHandler);
	        addEventListener(GlobalEvent.MAP_TRANSFER_POPUP, transferHandler);
	        addEventListener(GlobalEvent.MAP_STOP_PLAYER_MOVE, stopMoveHandler);
	        addEventListener(GlobalEvent.MAP_TRANSFER_DYNAMIC, DynamicMapTransfer);
	        addEventListener(GlobalEvent.MAP_TRANSFER_DIRECT, DirectMapTransfer);
	        addEventListener(GlobalEvent.MAP_TRANSFER_NO_DOOR, NoDoorTransfer);
	        addEventListener(GlobalEvent.MAP_TRANSFER_TO_CUR_MAP_POS, curMapTransfer);
	        addEventListener(GlobalEvent.MAP_TRANSFER_PLOT, judgeTransferPlot);
	        addEventListener(GlobalEvent.MAP_START_FLY, startFlyHandler);
	        addEventListener(GlobalEvent.MAP_FINISH_FLY, finishFlyHandler);
	        addEventListener(GlobalEvent.MAP_JUDGE_FINISH_FLY, judgeFinishFlyHandler);
        }

        public override void OnRemove()
        {
	        removeEventListener(GlobalEvent.MAP_PLAY_MOVE_ANIMATION, moveHandler);
	        removeEventListener(GlobalEvent.MAP_TRANSFER_POPUP, transferHandler);
	        removeEventListener(GlobalEvent.MAP_STOP_PLAYER_MOVE, stopMoveHandler);
	        removeEventListener(GlobalEvent.MAP_TRANSFER_DYNAMIC, DynamicMapTransfer);
	        removeEventListener(GlobalEvent.MAP_TRANSFER_DIRECT, DirectMapTransfer);
	        removeEventListener(GlobalEvent.MAP_TRANSFER_NO_DOOR, NoDoorTransfer);
	        removeEventListener(GlobalEvent.MAP_TRANSFER_TO_CUR_MAP_POS, curMapTransfer);
	        removeEventListener(GlobalEvent.MAP_TRANSFER_PLOT, judgeTransferPlot);
	        removeEventListener(GlobalEvent.MAP_START_FLY, startFlyHandler);
	        removeEventListener(GlobalEvent.MAP_FINISH_FLY, finishFlyHandler);
	        removeEventListener(GlobalEvent.MAP_JUDGE_FINISH_FLY, judgeFinishFlyHandler);
        }

        public override int depth()
        {
	        return 30;
        }

        /// <summary>
        /// Each frame this reports a changed local position to the guide, and drives the alpha ramp
        /// that TransferProcess starts.
        /// </summary>
        protected override void gameUpdate()
        {
			if (!_curPosToGuide.Equals((Vector2)gameObject.transform.localPosition))
			{
				_curPosToGuide = gameObject.transform.localPosition;
				dispatchEvent(GlobalEvent.MAP_GUIDE_PLAYER_POS_CHANGE, new global::unitls.Vector2Util(_curPosToGuide));
			}
            if (_startfadeOut)
	        {
		        float opacity = _playerAnima.Skeleton.A;
		        // The flag is computed before the increment. Starting from A = 1, the value
		        // reaches the 255 cap on the 13th frame, and the flag turns false on the frame
		        // after that.
		        _startfadeOut = opacity < 255;
		        opacity += 20.833334f;
		        opacity = Mathf.Min(opacity, 255);
		        _playerAnima.Skeleton.A = opacity;
		        
	        }
        }


        //剧情 触发
        private void judgeTransferPlot(GEvent evt)
        {
	        if (evt.data == null)
	        {
		        return;
	        }
	        // The direct indexer throws KeyNotFoundException for an unknown key, unlike the
	        // TryGetValue lookups elsewhere.
	        string key = (string) evt.data;
	        GridData grid = _singleMapModel.GridDataDictionary[key];
	        if (grid.Touch == (int)TouchType.TRANSFER_BY_NODOR || grid.Touch == (int)TouchType.TRANSFER_BY_HAS_DOOR || grid.Touch == (int)TouchType.TRANSFER_TO_CUR_MAP_POS)
	        {
		        MapTransfer transfer = _configModel.MapTransferDic[grid.TouchId];
		        bool isPlotDialogTransfer = transfer.transferPlot.Length > 0;
	        }
        }

        private void moveHandler(GEvent evt)
        {
	        // The list is consumed in walk mode, because PlayMoveAnimation keeps this same list
	        // object.
	        List<Vector2> posList = (List<Vector2>) evt.data;
	        PlayMoveAnimation(posList);
        }

        private void transferHandler(GEvent evt)
        {
	        GridData grid = evt.data as GridData;
	        if (grid == null)
	        {
		        Debug.Log("传送失败,传送的信息为空！");
		        CanMove(true);
		        return;
	        }

	        // Looked up before the switch, so every touch type that reaches this handler needs a
	        // MapTransferDic entry.
	        MapTransfer mapTransfer = _configModel.MapTransferDic[grid.TouchId];
	        switch (grid.Touch)
	        {
		        case (int)TouchType.TRANSFER_BY_NODOR:
			        // A no-door transfer is refused during an escort task, and movement is
			        // unlocked again.
			        if (_escortTaskModel.IsInEscortTask)
			        {
				        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "护送任务中，不允许返回");
				        CanMove(true);
				        return;
			        }
			        TransferToHome(grid); 
			        break;
		        case (int)TouchType.TRANSFER_BY_HAS_DOOR:
			        // A door whose target is the current map moves the player within this map
			        // after the fade. Any other target asks for confirmation and then loads a new
			        // map.
			        if (mapTransfer.toId == _mapModel.curMapId)
			        {
				        TransferProcess(TransferToPosFun, grid);
			        }
			        else
			        {
				        TransferToOtherMap(grid);
			        }
			        break;
		        default:
			        TransferToOtherMap(grid);
			        break;
	        }
        }

        private void stopMoveHandler(GEvent evt)
        {
	        // Stops only after the running tween: OnTweenPositionFinished then sees an empty list
	        // and plays idle.
	        _waitPosList?.Clear();
        }

        /// <summary>
        /// Expects a string like "12_3_4", which gives map 12 and transfer cell (3,4). Fewer than
        /// three parts, or non-numeric parts, throw.
        /// </summary>
        private void DynamicMapTransfer(GEvent evt)
        {
	        if (evt.data == null)
	        {
		        return;
	        }
	        string str = (string) evt.data;
	        string[] infos = str.Split('_');
	        // CurPos is cleared because the saved position belongs to the map being left.
	        _mapModel.CurPos = "";
	        _singleMapModel.TransferPos = new Vector2(int.Parse(infos[1]), int.Parse(infos[2]));
	        // The current map is closed first, then the loading UI is created with the target map
	        // and the previous map id.
	        dispatchEvent(GlobalEvent.MAP_CLOSE);
	        MapLoadData mapLoadData = new MapLoadData();
			mapLoadData.mapID = int.Parse(infos[0]);
			mapLoadData.lastMapID = _mapModel.curMapId;
			mapLoadData.isCreateUI = false;
			mapLoadData.fromID = 2;
			dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
		        new CreatObjVO("ui_4/mapui/MapLoadingUI", uiCanvas.transform, MapLoadingUIView.NAME, mapLoadData));
        }

        private void DirectMapTransfer(GEvent evt)
        {
	        GridData grid = evt.data as GridData;
	        if (grid == null)
	        {
		        Debug.Log("1传送到副本失败,传送的信息为空！");
		        CanMove(true);
		        return;
	        }
	        // Unlike transferHandler, this runs the fade sequence with no confirmation popup.
	        TransferProcess(TransferToOtherMapFun, grid);
        }

        private void NoDoorTransfer(GEvent evt)
        {
	        GridData grid = evt.data as GridData;
	        if (grid == null)
	        {
		        Debug.Log("2传送到副本失败,传送的信息为空！");
		        CanMove(true);
		        return;
	        }
	        // Loads the target map at once, with neither popup nor fade.
	        TransferToOtherMapFun(grid);
        }

        private void curMapTransfer(GEvent evt)
        {
	        GridData grid = evt.data as GridData;
	        if (grid == null)
	        {
		        Debug.Log("2传送到副本失败,传送的信息为空！");
		        CanMove(true);
		        return;
	        }
	        // Movement stays locked during the jump and is released 0.25 s later by the delayed
	        // callback.
	        CanMove(false);
	        Vector2 transferPos = new Vector2(grid.WordPosX, grid.WordPosY);
	        ChangePosInMapToTransfer(transferPos);
	        DoInvoke(o =>
	        {
		        CanMove(true);
	        }, 0.25f);
        }
	    
	    #region 飞行功能
	    private void startFlyHandler(GEvent gEvent)
	    {
		    // Any pending walk path is dropped when flight starts.
		    _waitPosList?.Clear();
		    // Passing null is only accepted in fly mode, because SetLandEffect's fly branch
		    // returns before it reads gridData. That branch sets flying speed and alpha, and
		    // SetDepth then gives the fly depth, whatever the position.
		    SetLandEffect(null);
		    SetDepth(new Vector2());
	    }
	    
	    private void finishFlyHandler(GEvent gEvent)
	    {
		    _waitPosList?.Clear();
	    }

	    //判断 落地
	    private void judgeFinishFlyHandler(GEvent gEvent)
	    {
		    //得到 主人 格子点
		    Vector3 pixel = transform.localPosition;
		    // Uses the pixel-to-world conversion, as FlyJudge does, rather than the center-point
		    // conversion used while walking.
		    Vector2 gid = _singleMapModel.getWorldPointByPixel(pixel);

		    string key = gid.x + "_" + gid.y;
		    GridData gridData;
		    if (!_singleMapModel.GridDataDictionary.TryGetValue(key, out gridData))
		    {
			    DebugTest.Error("未知的 地图 key ：" + key);
			    return;
		    }

		    // Landing is allowed only on a passable cell; otherwise a toast is shown and flight
		    // continues.
		    if (gridData.CanPass())
		    {
			    dispatchEvent(GlobalEvent.MAP_FINISH_FLY);
				SetLandEffect(gridData);
		    }
		    else
		    {
			    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "此处无法降落");
		    }
	    }
	    
	    #endregion 飞行功能

	    
	    #region 动画部分
		 private void InitPlayerSpine()
        {
	        #region 设置小人
			// Sex 2 selects the "nvSpine" child; any other value selects "naSpine".
			GameObject player = (_gameModel.sex == 2) ? transform.Find("nvSpine").gameObject : transform.Find("naSpine").gameObject;
			_playerGo = player;
			_playerAnima = player.GetComponent<SkeletonAnimation>();
			player.transform.localScale = Vector3.one * _playerScale;

			//设置小人初始状态
			_currentDirection = MapPlayerDirection.Down;
			// State None differs from every real state, so the PlayAnimation call below is never
			// skipped by its no-change check.
			_currentState = MapPlayerState.None;
			_playerAnima.state.SetAnimation(0, "1_1", true);
			// The panel depth, its sorting order and the mesh sorting order are kept equal, here
			// and in SetDepth and ChangePosInMapToTransfer.
			int depth = _singleMapModel.GetDepthByPixelPos(transform.localPosition);
			transform.GetComponent<UIPanel>().depth = depth;
			transform.GetComponent<UIPanel>().sortingOrder = depth;
			_playerGo.GetComponent<MeshRenderer>().sortingOrder = depth;
			
			#endregion 设置小人

			#region 根据出生坐标设置小人朝向
			//小人朝向
			Vector2 worldPoint = _singleMapModel.getWordPointByCenterPoint(startPos);
			// A player spawned on a transfer cell faces the direction configured for that
			// transfer. Otherwise the "1_1" loop set above stays.
			if (_singleMapModel.GridDataDictionary.TryGetValue($"{worldPoint.x}_{worldPoint.y}", out var tmpGridData))
			{
				if (tmpGridData.Touch == (int)TouchType.TRANSFER_BY_HAS_DOOR || tmpGridData.Touch == (int)TouchType.TRANSFER_BY_NODOR || tmpGridData.Touch == (int)TouchType.TRANSFER_TO_CUR_MAP_POS)
				{
					MapTransfer tmpTransfer = _configModel.MapTransferDic[tmpGridData.TouchId];
					DebugTest.Error($"小人方向：{tmpTransfer.direction}, {(MapPlayerDirection) tmpTransfer.direction}");
					var direction = (MapPlayerDirection) tmpTransfer.direction;
					PlayAnimation(direction, MapPlayerState.Idle);
				}
			} 
			#endregion 根据出生坐标设置小人朝向
        }

        /// <summary>
        /// 播放移动动画
        /// </summary>
        /// <param name="posList">路径数组</param>
        /// <param name="action">每走一步执行一次，走完所有步骤后置空此回调。ParamIndex:走完那一步传to</param>
        public void PlayMoveAnimation(List<Vector2> posList, Action<Vector2> action = null)
        {
	        CanTrigger = true;
	        stepEndAction = action;
			if (_mapModel.IsFlyModel)
			{
		        // In flight the route becomes a straight line with the same number of steps.
		        List<Vector2> newPosList = GetNewPosList(posList);
		        _waitPosList = newPosList;
		        // If no speed has been set yet, the fly speed is set here, so Fly never divides by
		        // zero.
		        if (MoveSpeed <= 0)
		        {
			        SetLandEffect(null);
		        }
				Fly();
			}
			else
			{
				_waitPosList = posList;
		        UpdateTweenPosition();
			}
        }

        /// <summary>
        /// 获取新的路径点
        /// </summary>
        /// <returns></returns>
        private List<Vector2> GetNewPosList(List<Vector2> posList)
        {
	        List<Vector2> newPosList = new List<Vector2>();
	        Vector2 curPos = transform.localPosition;
	        Vector2 desPos = posList[posList.Count - 1];
	        float stepValue = 1f / posList.Count;
	        for (var i = 1; i <= posList.Count; i++)
	        {
		        Vector2 pos;
		        pos.x = curPos.x + (desPos.x - curPos.x) * stepValue * i;
		        pos.y = curPos.y + (desPos.y - curPos.y) * stepValue * i;
				newPosList.Add(pos);
	        }

	        return newPosList;
        }
        
        /// <summary>
        /// One flight step. An out-of-bounds point or a non-zero FlyJudge result stops the flight
        /// in idle and leaves the rest of the queue unused. Unlike walking, it does not update
        /// depth, land effect or probing per step.
        /// </summary>
        private void Fly()
        {
	        Vector2 destPos = _waitPosList[0];
	        _waitPosList.RemoveAt(0);

	        if (destPos.x > _singleMapModel.MapWidth || destPos.x < 0 || destPos.y > _singleMapModel.MapHeight || destPos.y < 0)
	        {
		        PlayAnimation(_currentDirection, MapPlayerState.Idle);
		        return;
	        }
	        int flyFlag = FlyJudge(destPos);

                if (flyFlag != 0)
                {
                    DebugTest.Error(string.Format("无法继续 飞行，canFlyFlag：{0}", flyFlag));
                    PlayAnimation(_currentDirection, MapPlayerState.Idle);
                    return;
                }

                Vector2 curPos = transform.localPosition;
	        float time = Vector2.Distance(curPos, destPos) / MoveSpeed;
	        float angle = VectorAngle(destPos - curPos, Vector2.right);
	        MapPlayerDirection curDirection = getMapPlayerDirection(angle);

	        PlayAnimation(curDirection, MapPlayerState.Run, MoveSpeed);
	        
	        // The tween still goes to destPos, but fog and the finish callback use the cell
	        // center, so CurPos records the center.
	        Vector2 cp = _singleMapModel.GetCenterPointByPixel(destPos);
	        Dispersethefog(false, cp);
	        TweenPosition.Begin(transform.gameObject, time, destPos).AddOnFinished(() => { 
		        OnTweenPositionFinished(cp); 
	        });
        }

        //飞行判断
        private int FlyJudge(Vector2 localPos)
        {
	        Vector2 gid = _singleMapModel.getWorldPointByPixel(localPos);
	        string key = gid.x + "_" + gid.y;
	        GridData gridData;
		    //判断 坐标 是否在 全局 re
	        if (!_singleMapModel.GridDataDictionary.TryGetValue(key, out gridData))
	        {
		        DebugTest.Error("未知的 地图 key ：" + key);
		        return 1;
	        }
	        //是否飞到有结界 地块
	        if (gridData.Land == (int)LandType.OBSTACLE_LAND)
	        {
		        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "一道结界阻拦了你的去路，无法通过");
		        return 2;
	        }

	        if (_userAttributeModel.FinalUserAttrib.YuJian <= 0)
	        {
		        FlyEndJudge(key);
		        return 3;
	        }
	        
	        // At exactly 10 the queue is cleared, so this step is the last. With 9 left and 6
	        // steps still queued, 6 % 3 == 0 and the second warning shows.
	        if (_userAttributeModel.FinalUserAttrib.YuJian == FLY_PRE_TIP_NUM)
	        {
		        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "御剑值即将耗尽.");
		        _waitPosList?.Clear();
	        }
	        if (_waitPosList != null)
	        {
		        // This counts the steps left after the current one, because Fly has already
		        // removed the head.
		        int waitCount = _waitPosList.Count;
		        if (_userAttributeModel.FinalUserAttrib.YuJian <FLY_PRE_TIP_NUM && waitCount % FLY_STEP_TIP_NUM == 0)
		        {
			        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "御剑值即将耗尽！");
		        }
	        }
	        _userAttributeService.ChangeUserAttribute(Xiuxian.Zhangmen.Road.UserAttribId.AttribYuJian, -1);
	        return 0;
        }

        //飞行结束判断
        private void FlyEndJudge(string key)
        {
	        if (!_singleMapModel.GridDataDictionary.TryGetValue(key, out var gridData))
	        {
		        Debug.Log("未定义的Key值：" + key);
		        return;
	        }
	        dispatchEvent(GlobalEvent.MAP_FINISH_FLY);
	        if (gridData.Land == (int) LandType.DEFAULT_LAND || gridData.Land == (int) LandType.WATER_LAND)
	        {
		        SetLandEffect(gridData);
		        return;
	        }
	        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "御剑值不足，从空中坠落……");
	        MapConfig mapConfig = _configModel.MapConfigDic[_mapModel.curMapId];
	        if (mapConfig.flyDropPos != "")
	        {
		        // flyDropPos is used directly as a grid key, so it must match a GridDataDictionary
		        // entry.
		        GridData dropGrid = _singleMapModel.GridDataDictionary[mapConfig.flyDropPos];
		        dispatchEvent(GlobalEvent.MAP_TRANSFER_TO_CUR_MAP_POS, dropGrid);
	        }
	        bool isReduceSuccess = _fightReadyModel.ReduceRolePercentHP(0.2f);

			if (isReduceSuccess)
	        {
		        _fightReadyService.JudgeRoleDeath();
		        dispatchEvent(GlobalEvent.MAP_CLOSE_UI);
	        }

        }
	    

	    /// <summary>
	    /// One walking step. The head is removed first, so a step cancelled by an event is not
	    /// retried later.
	    /// </summary>
	    private void UpdateTweenPosition()
        {
			Vector2 destPos = _waitPosList[0];
	        _waitPosList.RemoveAt(0);
	        
	        if (destPos.x > _singleMapModel.MapWidth || destPos.x < 0 || destPos.y > _singleMapModel.MapHeight || destPos.y < 0)
	        {
		        PlayAnimation(_currentDirection, MapPlayerState.Idle);
		        return;
	        }

            Vector2 gid = _singleMapModel.getWordPointByCenterPoint(destPos);
	        string key = $"{gid.x}_{gid.y}";

	        // An unknown cell ends the walk quietly, with no idle animation.
	        if (!_singleMapModel.GridDataDictionary.TryGetValue(key, out var gridData))
	        {
		        DebugTest.Error("未知的 地图 key ：" + key);
		        return;
	        }
			// A triggered event calls CanMove(false), which sets _isTriggerEvent. The player then
			// stays on the current cell, and the flag is reset for the next move.
			NextPosJudge(gridData);
	        if (_isTriggerEvent)
	        {
		        _isTriggerEvent = false;
		        return;
	        }
			//设地块特效
			SetLandEffect(gridData);
	        //设置 人物深度
	        SetDepth(destPos);
	        Dispersethefog(false, destPos);
	        _mapProbeService.ProbeMap(destPos);
	        Vector2 curPos = transform.localPosition;
			float time = Vector2.Distance(curPos, destPos) / MoveSpeed;
			float angle = VectorAngle(destPos - curPos, Vector2.right);
			MapPlayerDirection curDirection = getMapPlayerDirection(angle);

	        PlayAnimation(curDirection, MapPlayerState.Run, MoveSpeed);
	        
	        TweenPosition.Begin(transform.gameObject, time, destPos).AddOnFinished(() => { 
		        OnTweenPositionFinished(destPos); 
	        });
        }
        
        /// <summary>
        /// Order after each step: step callback, stored position, arrival events, escort battle
        /// check, then either the next step or idle.
        /// </summary>
        private void OnTweenPositionFinished(Vector2 destPos)
        {
	        stepEndAction?.Invoke(destPos);
	        updatePlayerStatus(destPos);
	        Vector2 gid = _singleMapModel.getWordPointByCenterPoint(destPos);
	        string key = gid.x + "_" + gid.y;
	        JudgeEventByPos(key);
	        if (_escortTaskService.ToBattle())
	        {
		        CanMove(false);
	        }
	        // _isTriggerEvent may have been set just above by JudgeEventByPos or by the escort
	        // battle check.
	        if (!_isTriggerEvent && _waitPosList.Count > 0)
	        {
		        if (_mapModel.IsFlyModel)
		        {
			        //飞行时 检测 燃料是否为空  为 0表示 燃料不足
			        if (_userAttributeModel.FinalUserAttrib.YuJian <= 0)
			        {
				        FlyEndJudge(key);
				        PlayAnimation(_currentDirection, MapPlayerState.Idle);
				        return;
			        }
			        Fly();
		        }
		        else
		        {
			        UpdateTweenPosition();
		        }
	        }
	        else
	        {
		        PlayAnimation(_currentDirection, MapPlayerState.Idle);
		        // Clearing the flag here stops it from blocking the next walk; MAP_TOUCH has
		        // already told listeners that movement is locked.
		        _isTriggerEvent = false;
	        }
        }
        
        private void updatePlayerStatus(Vector2 destPos)
        {
	        // CurPos is stored in pixel center coordinates as "x_y", while the guide receives grid
	        // coordinates as "x,y".
	        _mapModel.CurPos = $"{destPos.x}_{destPos.y}";
			dispatchEvent(GlobalEvent.MAP_GUIDE_IS_SHOW);
	        
			Vector2 pos = _singleMapModel.getGridPointByCenterPoint(destPos);
			dispatchEvent(GlobalEvent.MAP_POS_CHANGE, $"{pos.x},{pos.y}");
        }
        
        private void SetDepth(Vector2 destPos)
        {
	        // Flying uses a fixed depth of 999999, which draws the player above every depth the
	        // map gives by position.
	        int depth = _mapModel.IsFlyModel ? 999999 : _singleMapModel.GetDepthByPixelPos(destPos);
	        transform.GetComponent<UIPanel>().depth = depth;
	        transform.GetComponent<UIPanel>().sortingOrder = depth;
	        _playerGo.GetComponent<MeshRenderer>().sortingOrder = depth;
        }

        /// <summary>
        /// 地块特效
        /// </summary>
        /// <param name="gridData">当前格子</param>
        private void SetLandEffect(GridData gridData)
        {
	        // In every case speed is a multiplier from LotDrawModel. With a value of 1, flying
	        // gives 170, non-default land gives 65 at alpha 150, and default land gives 85 at
	        // alpha 1.
	        float speed = _lotDrawModel.GetLotDrawDataDefaultOne(4, new int[] { 50000 });
	        if (_mapModel.IsFlyModel)
	        {
		        MoveSpeed = speed * 85 * 2f;
		        _playerAnima.Skeleton.A = 1;
		        return;
	        }
	        if (gridData.Land != (int) LandType.DEFAULT_LAND)
	        {
		        _playerAnima.Skeleton.A = 150;
		        MoveSpeed = speed * 65f;
	        }
	        else
	        {
		        _playerAnima.Skeleton.A = 1;
		        MoveSpeed = speed * 85;
	        }
        }

        #endregion 动画部分
        /// <summary>
        /// 播放行走动画
        /// </summary>
        /// <param name="direction">朝向</param>
        /// <param name="state">状态</param>
        /// <param name="speed">速度 留给 飞行模式 使用</param>
        public void PlayAnimation(MapPlayerDirection direction, MapPlayerState state, float speed = -1)
        {
	        // Repeated calls with the same direction and state do nothing, so the Run loop is not
	        // restarted on each step.
	        if (_currentDirection != direction || _currentState != state)
	        {
				_currentDirection = direction;
				_currentState = state;
				 if (state == MapPlayerState.Idle)
				 {
					 _playerAnima.timeScale = 1;
				 }
				 else if (state == MapPlayerState.Run)
				 {
					 // Run plays at 1.2× when MoveSpeed is at least 60. The value used is the
					 // current MoveSpeed, not the speed argument.
					 _playerAnima.timeScale = MoveSpeed >= 60 ? 1.2f : 1;
				 }
				switch (direction)
				{
					case MapPlayerDirection.Up:
						setPlayer(state, "2");
						break;
					case MapPlayerDirection.LeftUp:
						setPlayer(state, "5");
						break;
					case MapPlayerDirection.Left:
						setPlayer(state, "4");
						break;
					case MapPlayerDirection.LeftDown:
						setPlayer(state, "3");
						break;

					case MapPlayerDirection.Down:
						setPlayer(state, "1");
						break;
					// The three right-side directions reuse the left-side animations, mirrored by
					// setPlayer.
					case MapPlayerDirection.RightDown:
						setPlayer(state, "3", false);
						break;
					case MapPlayerDirection.Right:
						setPlayer(state, "4", false);
						break;
					case MapPlayerDirection.RigthUp:
						setPlayer(state, "5", false);
						break;
				} 
	        }
        }
        private void setPlayer(MapPlayerState state, string animationName, bool isNormal = true)
        {
            // Scale is applied for any state, but only Idle, which uses the name plus "_1", and
            // Run change the animation.
            _playerGo.transform.localScale = isNormal ? Vector3.one * _playerScale : new Vector3(-_playerScale, _playerScale, 1);
            if (state == MapPlayerState.Idle)
	        {
		        _playerAnima.state.SetAnimation(0, animationName + "_1", true);
	        }
	        else if (state == MapPlayerState.Run)
	        {
		        _playerAnima.state.SetAnimation(0, animationName, true);
	        }

        }

        /// <summary>
        /// Returns the counterclockwise angle of `from` measured from +x, in [0, 360). Cross(from,
        /// right).z equals -from.y, so a downward vector (0,-1) gives 360-90 = 270, and (0,1) stays
        /// 90.
        /// </summary>
        private float VectorAngle(Vector2 from, Vector2 to)
        {
	        Vector3 cross = Vector3.Cross(from, to);
	        float angle = Vector2.Angle(from, to);
	        if (cross.z > 0)
	        {
		        angle = 360 - angle;
	        }
	        return angle;
        }

        /// <summary>
        /// Eight 45° sectors are centered on multiples of 45. For example, 100° lies in (67.5,
        /// 112.5), which gives enum value 2. Angles near 0/360 and exact sector edges such as 22.5
        /// fall through to the default, Right.
        /// </summary>
        private MapPlayerDirection getMapPlayerDirection(float angle)
        {
	        MapPlayerDirection direction = MapPlayerDirection.Right;
	        float step = 360 / 8;
	        for (int i = 1; i < 8; i++)
	        {
		        float dir = i * step;
		        if (angle > dir - step / 2 && angle < dir + step / 2)
		        {
			        direction = (MapPlayerDirection) i;
			        break;
		        }
	        }

	        return direction;
        }

        private float _moveSpeed;

        private Vector2 startPos;

        /// <summary>
        /// 是否触发事件(传送)
        /// </summary>
        private bool _isTriggerEvent;
        /// <summary>
        /// Set true by each PlayMoveAnimation and cleared after a collision triggers, so each move
        /// call fires at most one collision event.
        /// </summary>
        public bool CanTrigger;

        private bool _startfadeOut = false;
        private bool _startfadeIn = false;

        private bool _showGuide = false;

        //战争迷雾ID
        private int _fogId;
        
        private GameObject _playerGo;
        private SkeletonAnimation _playerAnima;

        #region 触发地块事件

        /// <summary>
        /// The grid key is the name of the collider's parent object. Collisions are ignored in
        /// flight and while CanTrigger is false.
        /// </summary>
        private void OnTriggerEnter2D(Collider2D other)
        {
	        Debug.Log("Trigger Enter----- other tag:" + other.tag + ", name:"+ other.name);
	        if (!CanTrigger || _mapModel.IsFlyModel) return;

	        string key = other.transform.parent.name;
	        if (!_singleMapModel.GridDataDictionary.TryGetValue(key, out var gridData) || !gridData.CanInteractive)
	        {
		        Debug.Log("未定义的地图Key值：" + key);
		        return;
	        }

	        // A cell fires if it has a type of 0 or more, or any touch other than none or a
	        // no-door transfer. No-door transfers are handled on arrival by JudgeEventByPos.
	        bool canTouch = gridData.Type >= 0 ||
	                        (gridData.Touch != 0 && gridData.Touch != (int) TouchType.TRANSFER_BY_NODOR);
	        if (canTouch)
	        {
		        CanMove(false);
		        CanTrigger = false;
		        _mapService.TriggerEvent(gridData);
	        }
        }

        //当前事件是否响应完毕
        private void NextPosJudge(GridData gridData)
        {
	        if (_mapModel.IsFlyModel) return;
	        if (!gridData.CanInteractive) return;
	        if (gridData.GetElementType() == 4)
	        {
		        //剧情事件
		        String eventKey = String.Empty + gridData.GetElementID();
		        Debug.Log("判断是否触发剧情, 剧情id：" + eventKey);
		        if (
			        mapEventModel.MapEventDic.ContainsKey(eventKey)
			        && mapEventModel.IsValidCondition(mapEventModel.MapEventDic[eventKey].Condition)
		        )
		        {
			        CanMove(false);
			        _mapService.TriggerEvent(gridData);
		        }
	        }
	        else if (gridData.Touch == (int)TouchType.TRIGGER ||
	                (gridData.Touch == 8 && (gridData.TouchId == 1 || gridData.TouchId == 3)))
	        {
		        CanMove(false);
		        _mapService.TriggerEvent(gridData);
	        }
        }

        //判断事件
        private void JudgeEventByPos(string key)
        {
	        if (_mapModel.IsFlyModel) return;
	        if (!_singleMapModel.GridDataDictionary.TryGetValue(key, out var gridData) || !gridData.CanInteractive)
	        {
		        Debug.Log("未定义的Key值：" + key);
		        return;
	        }

	        switch (gridData.Touch)
	        {
		        case (int) TouchType.TRANSFER_BY_NODOR:
		        CanMove(false);
		        _mapService.TriggerEvent(gridData);
		        break;
		        case (int)TouchType.TRANSFER_BY_HAS_DOOR:
		        case (int)TouchType.TRANSFER_TO_CUR_MAP_POS:
		        if (SingleMapModel.TestJQ)
		        {
			        CanMove(false);
			        _mapService.TriggerEvent(gridData);
			        return;
		        }
		        MapTransfer transfer = _configModel.MapTransferDic[gridData.TouchId];
		        string condition = transfer.condition;
		        if (mapEventModel.IsValidCondition(condition))
		        {
			        CanMove(false);
			        _mapService.TriggerEvent(gridData);
		        }
		        else if (!string.IsNullOrEmpty(transfer.tipId))
		        {
			        CanMove(false);
			        dispatchEvent(GlobalEvent.MAP_EVENT_NODE_ID, transfer.tipId);
		        }
		        break;
	        }
        }

        #endregion 触发地块事件

        /// <summary>
        /// 设置是否可以
        /// </summary>
        /// <param name="canMove">要设置的值</param>
        private void CanMove(bool canMove)
        {
	        // _isTriggerEvent is always the opposite of the flag broadcast with MAP_TOUCH.
	        _isTriggerEvent = !canMove;
	        dispatchEvent(GlobalEvent.MAP_TOUCH, canMove);
        }

        #region 传送到其他地图

        /// <summary>
        /// 返回门派
        /// </summary>
        /// <param name="grid"></param>
        private void TransferToHome(GridData grid)
        {
	        // Confirming runs the fade sequence and closes the UI. Cancelling only unlocks
	        // movement.
	        var confirmPopData = new ConfirmPopupData()
	        {
		        popupDes = "是否返回门派？",
		        cancleBtnDes = "取消",
		        sureBtnDes = "确定",
		        sureCB = o => { TransferProcess(TransferToHomeFun, grid);},
		        cancelCB = o => { CanMove(true); },
	        };
			dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, confirmPopData));
        }

        /// <summary>
        /// 传送到地图内的某个位置
        /// </summary>
        /// <param name="grid"></param>
        private void TransferToPos(GridData grid)
        {
			// Confirming moves the player within the map at once, without TransferProcess's fade.
			var confirmPopData = new ConfirmPopupData()
	        {
		        popupDes = "是否传送？",
		        cancleBtnDes = "取消",
		        sureBtnDes = "确定",
		        sureCB = o =>
			        { TransferToPosFun(grid); },
		        cancelCB = o => { CanMove(true); },
	        };
	        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, confirmPopData));
        }

        /// <summary>
        /// 传送的弹窗
        /// </summary>
        /// <param name="grid"></param>
        private void TransferToOtherMap(GridData grid)
        {
	        String des = "";
	        // In a dungeon the no-return warning is shown and the transfer's target name is not
	        // looked up.
	        if(_mapModel.curMapType == MapType.Dungeon)
	        {
		        des = "离开后将无法再次进入当前副本，是否确定离开?";
	        }
	        else
	        {
		        MapTransfer mapTransfer = _configModel.MapTransferDic[grid.TouchId];
				des = "是否传送到 " + _configModel.MapConfigDic[mapTransfer.toId].mapName;
	        }
	        var confirmPopData = new ConfirmPopupData()
	        {
				popupDes = des,
		        cancleBtnDes = "取消",
		        sureBtnDes = "确定",
		        sureCB = o => { TransferProcess(TransferToOtherMapFun, grid);},
		        cancelCB = o => { CanMove(true); },
	        };
			dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, confirmPopData));
        }

        #region 界面回调
        
		/// <summary>
		/// Timeline: at 0 s movement locks and MAP_START_TRANSFER is sent; at 0.5 s the alpha ramp
		/// starts; at 1.2 s action(arg) runs; at 1.5 s alpha is set to 1. Movement is not unlocked
		/// here: the action must do that, as TransferToPosFun does at 1.45 s.
		/// </summary>
		private void TransferProcess(Action<object> action, object arg)
		{
			GridData grid = arg as GridData;
			CanMove(false);
			if (grid != null)
			{
				dispatchEvent(GlobalEvent.MAP_START_TRANSFER, grid.GetKey());
			}
			DoInvoke(o =>
			{
				_startfadeOut = true;
			}, 0.5f);
			DoInvoke(action, 1.2f, arg);
			DoInvoke(o =>
			{
				_playerAnima.Skeleton.A = 1;
			}, 1.5f);
		}

		private void TransferToHomeFun(object arg)
		{
			// Only closes the map UI; leaving the map is up to whatever handles MAP_CLOSE_UI.
			dispatchEvent(GlobalEvent.MAP_CLOSE_UI);
		}

		private void TransferToPosFun(object arg)
        {
            GridData grid = arg as GridData;
            //执行传送
            if (grid != null)
            {
                MapTransfer transfer = _configModel.MapTransferDic[grid.TouchId];
                int endPointX = transfer.posX;
                int endPointY = transfer.posY;
                Vector2 endPoint = new Vector2(endPointX, endPointY);
                ChangePosInMapToTransfer(endPoint);
            }

            // Movement is unlocked even when grid is null.
            DoInvoke(o =>
            {
                CanMove(true);
            }, 0.25f);
        }

        //改变地图中小人的位置 由传送点传送
        private void ChangePosInMapToTransfer(Vector2 transferPos)
        {
            Vector2 centerPos = _singleMapModel.getCenterPointByWordPoint(transferPos);
            //设置深度
            int depth = _singleMapModel.GetDepthByPixelPos(centerPos);
            transform.GetComponent<UIPanel>().depth = depth;
            transform.GetComponent<UIPanel>().sortingOrder = depth;
            _playerGo.GetComponent<MeshRenderer>().sortingOrder = depth;
            //设置战争迷雾
            Dispersethefog(true, centerPos);
            //改变小人的位置
            gameObject.transform.localPosition = centerPos;
            _mapModel.CurPos = $"{centerPos.x}_{centerPos.y}";
            PlayAnimation(MapPlayerDirection.Down, MapPlayerState.Idle);
            //化地块
            string key = transferPos.x + "_" + transferPos.y;
            dispatchEvent(GlobalEvent.MAP_START_TRANSFER, key);
        }

        private void TransferToOtherMapFun(object arg)
        {
            GridData grid = arg as GridData;
            // CurPos is cleared before the null check, so a null argument still loses the saved
            // position and movement stays locked.
            _mapModel.CurPos = "";
            if (grid == null)
            {
                return;
            }
            MapTransfer transfer = _configModel.MapTransferDic[grid.TouchId];
            Vector2 targetWorldPoint = new Vector2(transfer.posX, transfer.posY);
            // The target cell is stored for the next map to read once MapLoadingUI has loaded it.
            _singleMapModel.TransferPos = targetWorldPoint;
            dispatchEvent(GlobalEvent.MAP_CLOSE);
            MapLoadData mapLoadData = new MapLoadData();
            mapLoadData.isCreateUI = false;
			mapLoadData.mapID = transfer.toId;
			mapLoadData.lastMapID = _mapModel.curMapId;
			mapLoadData.fromID = 2;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO("ui_4/mapui/MapLoadingUI", uiCanvas.transform, MapLoadingUIView.NAME, mapLoadData));
        }
        #endregion 界面回调

        /// <summary>
        /// 战争迷雾  
        /// </summary>
        /// <param name="isTransfer">是不是传送</param>
        /// <param name="pos">要散开的中心点</param>
        private void Dispersethefog(bool isTransfer, Vector2 pos)
        {
	        // _fogId comes from the map config in init. With 0 there is no fog; 1 uses the fog
	        // service; 2 uses cloud fog; any other value only logs an error.
	        if (!SingleMapModel.ShowFog) return;
	        switch (_fogId)
	        {
		        case 0:
			        return;
		        case 1:
			        // This tests the player's current local position, not pos. During a walk step
			        // that is still the cell being left.
			        if (transform.localPosition.x > 0 && transform.localPosition.y > 0)
			        {
				        _fogService.Dispersethefog(pos, true);
			        }
			        break;
		        case 2:
			        _fogCloudService.DisperseCloudFog(pos);
			        break;
		        default:
			        Debug.LogError($"战争迷雾 ID：{_fogId}，配置错误。");
			        break;
	        }
        }

        #endregion 传送到其他地图

    }
}
