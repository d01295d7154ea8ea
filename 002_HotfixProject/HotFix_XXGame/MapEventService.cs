/*
 * Runs chains of map events started by touching a grid, entering a node, an NPC, a team, a map
 * item or an adventure. Each entry handler picks a start MapEventVo, puts it in CurrentMapEvents
 * and calls MapEventRun, which dispatches on the head's ActEventType. Most handlers apply one
 * effect and call ToNext, which swaps the head for its condition-checked children and runs again.
 * Dialogue, list, equipment and battle events stop the chain until an outside call resumes it;
 * battles come back through SetCurrentBattleResult. An empty queue ends the chain through
 * ExitMapEvent.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using HotFix_XXGame.unitls.map;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using Map;
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;

namespace HotFix_XXGame
{
    /// <summary>
    /// The queue, the grid that started the chain and the last battle and equipment-change results
    /// are shared by all handlers below. IsExecuting makes ToNext ignore calls while a battle, list
    /// or equipment view is pending.
    /// </summary>
    public class MapEventService : MVCSService
    {
        /// <summary>
        /// Key under which the service is registered, in the same way as the getService(...NAME)
        /// lookups below.
        /// </summary>
        public static string NAME = "MapEventService";
        //根地图数据
        private MapEventModel _mapEventModel;
        //地图交互事件
        private MapItemModel _mapItemModel;
        //npc模块
        private NpcModel _npcModel;
        //游戏模块
        private GameModel _gameModel;
        //人物数据模块
        private NewRoleModel _newRoleModel;
        //地图奇遇模块
        private AdventureModel _adventureModel;
        //神像匣服务
        private ShenShiBoxService _shenShiBoxService => getService(ShenShiBoxService.NAME) as ShenShiBoxService;

        //电子匠服务
        private DZJService _dzjService;
        //任务服务
        private TaskService _taskService;
        //地图服务
        private MapService _mapService;
        //战斗准备服务
        private FightReadyService _fightReadyService;
        //掉落，获得服务
        private NewItemService _newItemService;
        //门派修行任务服务
        private AffairTaskService _affairTaskService => getService(AffairTaskService.NAME) as AffairTaskService;
        //护送任务服务
        private EscortTaskService _escortTaskService => getService("EscortTaskService") as EscortTaskService;


        //地图事件队列
        public Queue<MapEventVo> CurrentMapEvents;

        //地图事件是否在执行
        public bool IsExecuting;

        //战斗结果
        public BattleResult CurrentEventBattleResult { get; set; }

        //更换装备结果
        public ChangeItemResult CurrentChangeItemResult { get; set; }

        //当前选择修改的装备
        public ItemVO CurrentSelectItem { get; set; }

        //事件触发时名格子数据
        public GridData GridData;
        /// <summary>
        /// InitData runs first so CurrentMapEvents exists before any listener can fire. Models and
        /// services are then cached by name; the ones fetched with as become null on a type
        /// mismatch, while the cast ones throw.
        /// </summary>
        protected override void init()
        {
            InitData();
            _newItemService = getService(NewItemService.NAME) as NewItemService;
            _mapEventModel = getModel(MapEventModel.NAME) as MapEventModel;
            _npcModel = getModel(NpcModel.NAME) as NpcModel;
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _mapItemModel = getModel(MapItemModel.NAME) as MapItemModel;
            _adventureModel = (AdventureModel)getModel(AdventureModel.NAME);
            _newRoleModel = (NewRoleModel)getModel(NewRoleModel.NAME);

            _dzjService = getService(DZJService.NAME) as DZJService;
            _taskService = getService(TaskService.NAME) as TaskService;
            _mapService = getService(MapService.NAME) as MapService;
            _fightReadyService = (FightReadyService)getService(FightReadyService.NAME);
            //地图相关事件
            addEventListener(GlobalEvent.MAP_EVENT_NPC, MapEventEntryByNpc);
            // Each interaction kind has its own entry handler, and each of them drops the trigger
            // while a chain is running.
            addEventListener(GlobalEvent.MAP_EVENT_TEAM_ROLE, MapEventEntryByTeam);
            addEventListener(GlobalEvent.MAP_EVENT_NODE, MapEventEntryByNode);
            addEventListener(GlobalEvent.MAP_EVENT_NODE_ID, MapEventEntryByNodeWithId);
            addEventListener(GlobalEvent.MAP_EVENT_MAP_ITEM, MapEventEntryByMapItem);
            addEventListener(GlobalEvent.MAP_EVENT_ADVENTURE, MapEventEntryByAdventure);
        }


        /// <summary>
        /// Returns the event under one of four fixed keys chosen at random. It serves as the NPC
        /// fallback and as the start for every team. A key missing from MapEventDic throws.
        /// </summary>
        private MapEventVo GetRandom()
        {
            int n = GLRand.RandList<int>(new int[] { -99999, -100000, -100001, -100002 });
            return _mapEventModel.MapEventDic[n.ToString()];
        }

        //初始化
        private void InitData()
        {
            // Replaces the queue with a new empty one and resets the grid and results; IsExecuting
            // is left as it is.
            GridData = null;
            CurrentEventBattleResult = BattleResult.Default;
            CurrentChangeItemResult = ChangeItemResult.Default;
            CurrentSelectItem = null;
            CurrentMapEvents = new Queue<MapEventVo>();
        }
        /// <summary>
        /// If GetFhByNpc finds nothing, a random event is used, so an NPC always starts a chain.
        /// </summary>
        private void InitEventByNpc(models.vo.NPC npc)
        {
            CurrentMapEvents.Clear();

            MapEventVo startMapEvent = GetFhByNpc(npc);
            if (startMapEvent == null)
            {
                startMapEvent = GetRandom();
            }
            CurrentMapEvents.Enqueue(startMapEvent);
            MapEventRun();
        }
        /// <summary>
        /// The team id is not used; teams always start from a random event.
        /// </summary>
        private void InitEventByTeam(int team)
        {
            CurrentMapEvents.Clear();
            var startMapEvent = GetFhByTeam(team);
            CurrentMapEvents.Enqueue(startMapEvent);
            MapEventRun();
        }
        /// <summary>
        /// A map item without a usable start event exits at once, which also sends EXIT_MAP_EVENT.
        /// </summary>
        private void InitEventByMapItem(MapItemVo mapItemVo)
        {
            CurrentMapEvents.Clear();
            MapEventVo startActIds = GetFhByMapItem(mapItemVo);
            if (startActIds == null)
            {
                ExitMapEvent();
                return;
            }
            CurrentMapEvents.Enqueue(startActIds);
            MapEventRun();
        }
        /// <summary>
        /// Unlike the other starters this does not clear the queue, since the IsEventRunning guard
        /// in both callers already ensures it is empty. nodeId must be a key of MapEventDic and a
        /// numeric string, because it is indexed and passed to int.Parse.
        /// </summary>
        private void InitEventByNode(string nodeId)
        {
            MapEventVo vo = GetNodeByNodeId(nodeId);
            // This one node also removes its guide UI, even when its condition fails and the chain
            // exits.
            if (nodeId == "10000101")
            {
                dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, (int)XSYD_GUID.地图初始剧情);
            }
            if (vo == null)
            {
                ExitMapEvent();
                return;
            }

            CurrentMapEvents.Enqueue(vo);
            // The plot point is removed only when the node's condition held and its event was
            // queued.
            dispatchEvent(GlobalEvent.MAP_REMOVE_PLOTPOINT, int.Parse(nodeId));
            MapEventRun();
        }

        #region 事件系统
        /// <summary>
        /// True while any event is queued; entry handlers use it to refuse a second chain.
        /// </summary>
        public bool IsEventRunning => CurrentMapEvents.Count > 0;


        //进入地图节点事件
        private void MapEventEntryByNode(GEvent gEvent)
        {

            // The entry handlers share this shape: a payload of the wrong type or a running chain
            // drops the trigger. Otherwise GridData is stored for later events such as cell
            // removal and battles, and MAP_EVENT_ONENABLE is sent before the chain starts.
            if (!(gEvent.data is GridData gridData))
                return;
            if (IsEventRunning)
                return;

            GridData = gridData;
            dispatchEvent(GlobalEvent.MAP_EVENT_ONENABLE);
            string nodeId = GridData.GetElementID().ToString();
            InitEventByNode(nodeId);
        }

        //进入地图节点事件
        private void MapEventEntryByNodeWithId(GEvent gEvent)
        {
            // Takes the node id directly and leaves GridData as it was.
            if (!(gEvent.data is string nodeId))
                return;
            if (IsEventRunning)
                return;

            dispatchEvent(GlobalEvent.MAP_EVENT_ONENABLE);
            InitEventByNode(nodeId);
        }

        //进入NPC事件
        private void MapEventEntryByNpc(GEvent gEvent)
        {
            if (!(gEvent.data is GridData gridData))
                return;
            if (IsEventRunning)
                return;

            GridData = gridData;
            dispatchEvent(GlobalEvent.MAP_EVENT_ONENABLE);
            int npcId = GridData.GetElementID();
            // NpcDic is indexed directly, so an element id without an NPC throws
            // KeyNotFoundException.
            NPC npc = _npcModel.NpcDic[npcId];
            InitEventByNpc(npc);
        }
        //进入队伍事件
        private void MapEventEntryByTeam(GEvent gEvent)
        {
            if (!(gEvent.data is GridData gridData))
                return;
            if (IsEventRunning)
                return;

            GridData = gridData;
            dispatchEvent(GlobalEvent.MAP_EVENT_ONENABLE);
            int team = gridData.GetElementID();
            InitEventByTeam(team);
        }
        //进入地图交互事件
        private void MapEventEntryByMapItem(GEvent gEvent)
        {

            if (!(gEvent.data is GridData gridData))
                return;
            if (IsEventRunning)
                return;

            GridData = gridData;
            dispatchEvent(GlobalEvent.MAP_EVENT_ONENABLE);
            int mapItemId = GridData.GetElementID();
            // Indexed directly; an unknown map item id throws.
            MapItemVo mapItemVo = _mapItemModel.MapItemVoDic[mapItemId];
            InitEventByMapItem(mapItemVo);
        }

        //进入奇遇
        private void MapEventEntryByAdventure(GEvent gEvent)
        {
            if (!(gEvent.data is GridData gridData))
                return;
            if (IsEventRunning)
                return;

            GridData = gridData;
            dispatchEvent(GlobalEvent.MAP_EVENT_ONENABLE);
            int adventureId = GridData.GetElementID();
            // Indexed directly; an unknown adventure id throws.
            AdventureVo adventureVo = _adventureModel.AdventureVoDic[adventureId];
            // The adventure start is built inline; a null start exits at once, as for map items.
            CurrentMapEvents.Clear();
            MapEventVo startMapEvent = GetFhByAdventure(adventureVo);
            if (startMapEvent == null)
            {
                ExitMapEvent();
                return;
            }
            CurrentMapEvents.Enqueue(startMapEvent);
            MapEventRun();

        }

        //事件执行
        private void MapEventRun()
        {
            // An empty queue ends the chain and re-enables movement.
            if (CurrentMapEvents.Count == 0)
            {
                ExitMapEvent();
                return;
            }

            // Two or more queued events are siblings produced by the last step. They are handed to
            // the list UI together instead of being run in order.
            if (CurrentMapEvents.Count >= 2)
            {
                OnBtnAndProgressEvent();
                return;
            }

            // Past the checks above exactly one event remains, and its type picks the handler.
            if (CurrentMapEvents.Count != 1) return;
            switch (CurrentMapEvents.Peek().ActEventType)
            {
                //逻辑事件
                case 1:
                    ToNext(); //继续方法
                    break;
                //吐司事件
                case 2:
                    OnToastEvent();
                    break;
                //动画事件
                case 3:
                    OnAnimeEvent();
                    break;
                //退出地图
                case 4:
                    OnExitMap();
                    break;
                //传送地图
                case 5:
                    OnToNextMap();
                    break;
                //普通npc对话
                case 10:
                    // Types 10 to 12 all go to the narrate view and do not advance; the chain
                    // waits for a later ToNext.
                    OnNarrateEvent();
                    break;
                //包含战斗的npc对话
                case 11:
                    OnNarrateEvent();
                    break;
                //回答专注力问题
                case 12:
                    OnNarrateEvent();
                    break;
                case 13:
                    // Types 13 and 14, like 71 and 72, go to the list UI even when they are the
                    // only event.
                    OnBtnAndProgressEvent();
                    break;
                case 14:
                    OnBtnAndProgressEvent();
                    break;
                //接取任务
                case 21:
                    OnReceiveTaskEvent();
                    break;
                //提交任务
                case 22:
                    OnCompleteTaskEvent();
                    break;
                //进入NPC战斗
                case 31:
                    OnCommonBattleEvent();
                    break;
                //进入队伍战斗
                case 32:
                    OnCompareBattleEvent();
                    break;
                //进入奇遇战斗
                case 33:
                    OnAdventureBattleEvent();
                    break;
                //移除地图可交互物事件
                case 41:
                    OnActMapCellRemove();
                    break;
                //改变地图可交互物事件(改事件id)
                case 42:
                    OnActMapCellChange();
                    break;
                //移除交互格子
                case 43:
                    OnMapCellRemove();
                    break;
                //更改交互格子
                case 44:
                    OnMapCellChange();
                    break;
                //显示交互格子
                case 45:
                    OnMapCellShow();
                    break;
                //获得道具
                case 51:
                    OnGainItemEvent();
                    break;
                //损失道具
                case 52:
                    OnLostItemEvent();
                    break;
                //更换装备
                case 53:
                    OnChangeLostItemEvent();
                    break;
                //获得道具
                case 54:
                    OnGainAdventureItemEvent();
                    break;
                case 55:
                    OnSsBoxItemEvent();
                    break;
                //改变触发事件次数
                case 61:
                    CellActCountChange();
                    break;
                //改变战斗胜利触发事件次数
                case 62:
                    BattleActCountChange();
                    break;
                //地图选择
                case 71:
                    OnBtnAndProgressEvent();
                    break;
                //奇遇选择
                case 72:
                    OnBtnAndProgressEvent();
                    break;
                //奇遇目标完成
                case 81:
                    OnAdventureWinEvent();
                    break;
                //奇遇目标失败
                case 82:
                    OnAdventureLoseEvent();
                    break;
                //奇遇触发事件
                case 83:
                    OnAdventureTriggerEvent();
                    break;
                case 111:
                    OnAffairTaskEvent();
                    break;
                case 121:
                    OnEscortTaskEvent();
                    break;
                // Unknown types run nothing and move straight to their children.
                default:
                    ToNext();
                    break;
            }
        }

        //执行下一个
        public void ToNext()
        {
            // Advances the chain by dropping the head, queuing its children and running the new
            // head. While IsExecuting is set the call is ignored; within this class only
            // AfterBattle clears it.
            if (IsExecuting) return;

            // A running DZJ service absorbs this call. It is stopped and the chain stays on the
            // current event until ToNext is called again.
            if (_dzjService.isRun)
            {
                _dzjService.stop();
                return;
            }

            ToNextMapEventVos();

            // The battle result is reset only after the children are picked, so it is still set
            // while their conditions are checked.
            CurrentEventBattleResult = BattleResult.Default;
            MapEventRun();

        }

        //退出地图事件系统,开启移动
        private void ExitMapEvent()
        {
            // InitData runs before the dispatches, so EXIT_MAP_EVENT listeners already see an
            // empty queue and IsEventRunning false.
            DebugTest.Print("关闭对话");
            InitData();
            //剧情引导
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO((int)XSYD_GUID.地图交互退出按钮, uiCanvas.transform.Find("mainUI(Clone)/obj_zsy_bl_bg/obj_l4/obj_btn_setOut")));
            dispatchEvent(GlobalEvent.EXIT_MAP_EVENT);
        }

        //吐司事件
        private void OnToastEvent()
        {
            // Shows the event's Content as a toast and continues without waiting.
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, CurrentMapEvents.Peek().Content);
            ToNext();
        }
        //动画事件
        private void OnAnimeEvent()
        {
            ToNext();
        }
        //退出地图
        private void OnExitMap()
        {
            // Role death is judged before the chain state is cleared and the map UI closes.
            _fightReadyService.JudgeRoleDeath();
            ExitMapEvent();
            dispatchEvent(GlobalEvent.MAP_CLOSE_UI);
        }
        //跳转其他地图事件
        private void OnToNextMap()
        {
            // ActExtraInfo is read first because ExitMapEvent replaces the queue, after which Peek
            // would throw on the empty queue.
            string ExtraInfo = CurrentMapEvents.Peek().ActExtraInfo;
            ExitMapEvent();
            dispatchEvent(GlobalEvent.MAP_TRANSFER_DYNAMIC, ExtraInfo);
        }

        //对白事件
        private void OnNarrateEvent()
        {
            // The head stays queued and the view gets it; nothing advances here.
            dispatchEvent(GlobalEvent.MAP_EVENT_NARRATE, CurrentMapEvents.Peek());
        }
        private void OnBtnAndProgressEvent()
        {
            // Moves the whole queue, in order, into a list for the UI, so queue [A, B] becomes
            // list [A, B] and the queue is empty. IsExecuting is set first, so ToNext, which would
            // dequeue from that empty queue, is ignored meanwhile.
            IsExecuting = true;
            List<MapEventVo> mapEventVos = new List<MapEventVo>();
            while (CurrentMapEvents.Count > 0)
            {
                mapEventVos.Add(CurrentMapEvents.Dequeue());
            }
            dispatchEvent(GlobalEvent.MAP_EVENT_BTN_PROGRESS, mapEventVos);
        }
        //接取任务
        private void OnReceiveTaskEvent()
        {
            // ActEventId is the task id; the chain continues right after.
            var taskId = CurrentMapEvents.Peek().ActEventId;
            _taskService.ReceiveTask(taskId);
            ToNext();
        }
        //提交任务
        private void OnCompleteTaskEvent()
        {
            var taskId = CurrentMapEvents.Peek().ActEventId;
            _taskService.CompleteTask(taskId);
            ToNext();
        }
        //进入npc战斗
        private void OnCommonBattleEvent()
        {
            DebugTest.Print("进入普通战斗");
            // BeforeBattle locks ToNext and map touch. The head stays queued, so
            // SetCurrentBattleResult can tell an event battle by its type.
            BeforeBattle();

            FightReadyData fightReadyData = new FightReadyData
            {
                mapMonsterId = CurrentMapEvents.Peek().ActEventId
            };

            _fightReadyService.GotoFight(fightReadyData);
        }

        //开启奇遇战斗
        private void OnAdventureBattleEvent()
        {
            BeforeBattle();
            // Adventure battles use a fixed monster id and fight type rather than values from the
            // event.
            FightReadyData fightReadyData = new FightReadyData
            {
                mapMonsterId = 4,
                fightType = 0,
            };
            _fightReadyService.GotoFight(fightReadyData);
        }
        //进入队伍战斗
        private void OnCompareBattleEvent()
        {
            BeforeBattle();

            FightReadyData fightReadyData = new FightReadyData();
            // The grid that started the chain decides the fight. Element type 2 fights the grid's
            // element id with fight type 3. Element type 6 fights the role found in MPRoles under
            // the grid's ExtraInfo with fight type 1. Any other type sends an unfilled
            // FightReadyData.
            switch (GridData.GetElementType())
            {
                //比试
                case 2:
                    fightReadyData.fightType = 3;
                    fightReadyData.mapMonsterId = GridData.GetElementID();
                    break;
                //切磋
                case 6:
                    fightReadyData.fightType = 1;
                    fightReadyData.roles = new List<RoleVO>() { _newRoleModel.MPRoles[GridData.ExtraInfo] };
                    break;
            }

            _fightReadyService.GotoFight(fightReadyData);
        }

        //获得道具
        private void OnGainItemEvent()
        {
            MapEventVo currentMapEvent = CurrentMapEvents.Peek();
            // ActEventId 0 gives nothing, 1 adds to money, 2 adds to rmb, and any other id is an
            // item id. ActEventNum is cast to int, so ActEventId 1 with ActEventNum 50 raises
            // money by 50.
            switch (currentMapEvent.ActEventId)
            {
                case 0:
                    DebugTest.Print("什么都没有获得");
                    break;
                case 1:
                    _gameModel.money += (int)currentMapEvent.ActEventNum;
                    break;
                case 2:
                    _gameModel.rmb += (int)currentMapEvent.ActEventNum;
                    break;
                default:
                    _newItemService.AddItemWithEmail(currentMapEvent.ActEventId,
                        (int)currentMapEvent.ActEventNum, "获得道具", "道具超出上线:");
                    break;
            }
            ToNext();
        }
        //获得道具
        private void OnGainAdventureItemEvent()
        {
            // ActEventId is passed as is to InitAdvDrop.
            MapEventVo currentMapEvent = CurrentMapEvents.Peek();
            _fightReadyService.InitAdvDrop(currentMapEvent.ActEventId);
            ToNext();
        }
        //获得道具
        private void OnSsBoxItemEvent()
        {
            // Uses the TypeId of the grid that started the chain, not a value from the event.
            _shenShiBoxService.OpenSsBox(GridData.TypeId);
            ToNext();
        }
        //损失道具
        private void OnLostItemEvent()
        {
            MapEventVo currentMapEvent = CurrentMapEvents.Peek();
            // Mirrors OnGainItemEvent: 0 does nothing, 1 lowers money, 2 lowers rmb, and any other
            // id removes that many items.
            switch (currentMapEvent.ActEventId)
            {
                case 0:
                    DebugTest.Print("什么都没有获得");
                    break;
                case 1:
                    _gameModel.money -= (int)currentMapEvent.ActEventNum;
                    break;
                case 2:
                    _gameModel.rmb -= (int)currentMapEvent.ActEventNum;
                    break;
                default:
                    _newItemService.ReduceItemByItemId(currentMapEvent.ActEventId, (int)currentMapEvent.ActEventNum);
                    break;
            }
            ToNext();
        }
        //换装备时弹出背包
        private void OnChangeLostItemEvent()
        {
            // Sets IsExecuting and opens the item-give view; the chain stays on this event.
            IsExecuting = true;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/mapEvent/MapEventItemGive", uiCanvas.transform, "MapEventItemGiveUIView"));
        }
        //改变地图交互格子事件次数
        private void CellActCountChange()
        {
            // A missing record is created with zero counts before adding. For example, id 7 with
            // ActEventNum 2 and no record gives a new record whose GetMapItemActCount is 2, which
            // is then saved.
            MapEventVo mapEventVo = CurrentMapEvents.Peek();
            int id = mapEventVo.ActEventId;
            int count = (int)mapEventVo.ActEventNum;
            if (!_mapItemModel.DbMapActItems.ContainsKey(id))
            {
                _mapItemModel.DbMapActItems.Add(id, new DbMapActItem(id, 0, 0, 0));
            }
            _mapItemModel.DbMapActItems[id].GetMapItemActCount += count;
            _mapItemModel.SaveData(_mapItemModel.DbMapActItems[id]);
            dispatchEvent(GlobalEvent.ACT_EVENT_TIP);
            //改变门派派发任务的进度
            _affairTaskService.UpdateCount(TargetType.Other, "", -1);
            ToNext();
        }
        //改变战斗胜利触发事件次数
        private void BattleActCountChange()
        {
            // Same as CellActCountChange, except the amount is added to BattleWin.
            MapEventVo mapEventVo = CurrentMapEvents.Peek();
            int id = mapEventVo.ActEventId;
            int count = (int)mapEventVo.ActEventNum;
            if (!_mapItemModel.DbMapActItems.ContainsKey(id))
            {
                _mapItemModel.DbMapActItems.Add(id, new DbMapActItem(id, 0, 0, 0));
            }
            _mapItemModel.DbMapActItems[id].BattleWin += count;
            _mapItemModel.SaveData(_mapItemModel.DbMapActItems[id]);
            dispatchEvent(GlobalEvent.ACT_EVENT_TIP);
            //改变门派派发任务的进度
            _affairTaskService.UpdateCount(TargetType.Other, "", -1);
            ToNext();
        }
        //移除地图交互格子
        private void OnActMapCellRemove()
        {
            // Element type 5 passes true to DeleteItem and every other type passes false; both
            // then continue.
            if (GridData.GetElementType() == 5)
            {
                _mapService.DeleteItem(GridData.GetKey(), true);
                ToNext();
                return;
            }
            _mapService.DeleteItem(GridData.GetKey(), false);
            ToNext();
        }
        //改变地图格子
        private void OnActMapCellChange()
        {
            // ActExtraInfo holds the new numeric id for the trigger grid; a non-numeric value
            // makes int.Parse throw.
            _mapService.ChangeItem(GridData.GetKey(), int.Parse(CurrentMapEvents.Peek().ActExtraInfo));
            ToNext();
        }
        //显示地图交互格子
        private void OnMapCellShow()
        {
            // ActExtraInfo is "type_typeId_x_y" with optional extra parts. For example, "3_12_5_8"
            // creates type 3, typeId 12 at (5, 8) with extra type 0. Fewer than four parts throws.
            string[] param = CurrentMapEvents.Peek().ActExtraInfo.Split('_');
            int type = int.Parse(param[0]);
            int typeId = int.Parse(param[1]);
            int x = int.Parse(param[2]);
            int y = int.Parse(param[3]);
            // The sixth part is optional and defaults to 0; the fifth part is not read.
            int exTratype = param.Length > 5 ? int.Parse(param[5]) : 0;
            _mapService.CreateMapEle(type, typeId, x, y, exTratype);
            ToNext();
        }
        //改变地图格子
        private void OnMapCellChange()
        {
            // ActExtraInfo is "x_y_id". For example, "4_9_120" changes the cell at (4, 9) to id
            // 120.
            string[] param = CurrentMapEvents.Peek().ActExtraInfo.Split('_');
            int x = int.Parse(param[0]);
            int y = int.Parse(param[1]);
            int id = int.Parse(param[2]);
            _mapService.ChangeItem(x, y, id);
            ToNext();
        }
        //移除地图格子
        private void OnMapCellRemove()
        {
            // ActExtraInfo is "type_typeId"; note that DeleteItem takes typeId before type.
            string[] param = CurrentMapEvents.Peek().ActExtraInfo.Split('_');
            int type = int.Parse(param[0]);
            int typeId = int.Parse(param[1]);
            _mapService.DeleteItem(typeId, type, false);
            ToNext();
        }
        //奇遇成功
        private void OnAdventureWinEvent()
        {
            // The adventure id comes from the trigger grid's ExtraInfo; a blank value skips the
            // update but still continues.
            if (!string.IsNullOrWhiteSpace(GridData.ExtraInfo))
            {
                string adventureId = GridData.ExtraInfo;
                _adventureModel.CompleteAdventure(adventureId);
            }
            ToNext();
        }
        //奇遇失败
        private void OnAdventureLoseEvent()
        {
            if (!string.IsNullOrWhiteSpace(GridData.ExtraInfo))
            {
                string adventureId = GridData.ExtraInfo;
                _adventureModel.FailComplete(adventureId);
            }
            ToNext();
        }
        // 进入奇遇触发的事件，只有进入类型的奇遇走这里回调
        private void OnAdventureTriggerEvent()
        {
            // ActEventId names the adventure whose map event is started; the chain continues
            // afterwards.
            int adventureId = CurrentMapEvents.Peek().ActEventId;
            _adventureModel.StartAdventureMapEvent(adventureId);

            ToNext();
        }
        #endregion

        //门派事务
        private void OnAffairTaskEvent()
        {
            // Passes the event's id as a string and its number cast to int to the affair task
            // count.
            DebugTest.Error($"触发门派事务:{TargetType.Other},{CurrentMapEvents.Peek().ActEventId},{(int)CurrentMapEvents.Peek().ActEventNum}");
            _affairTaskService.UpdateCount(TargetType.Other, CurrentMapEvents.Peek().ActEventId.ToString(), (int)CurrentMapEvents.Peek().ActEventNum);
            ToNext();
        }
        //护送任务
        private void OnEscortTaskEvent()
        {
            DebugTest.Error("执行护送任务:" + CurrentMapEvents.Peek().ActExtraInfo);
            // ActExtraInfo is "id" or "id_level". For id 1 the second part is cast to Lv and
            // applied first; the call with Lv.Default then runs for every id.
            string[] param = CurrentMapEvents.Peek().ActExtraInfo.Split('_');
            int id = int.Parse(param[0]);
            if (id == 1)
            {
                Lv lv = (Lv)int.Parse(param[1]);
                _escortTaskService.StatusChange(id, lv);
            }
            _escortTaskService.StatusChange(id, Lv.Default);
            ToNext();
        }
        #region 事件队列方法

        /// <summary>
        /// 获取符合条件的节点事件
        /// </summary>
        /// <returns></returns>
        private MapEventVo GetNodeByNodeId(string id)
        {
            // Returns the node's event only when its condition holds, otherwise null, which makes
            // InitEventByNode exit. Indexing throws for an unknown id.
            if (_mapEventModel.IsValidCondition(_mapEventModel.MapEventDic[id].Condition))
            {
                return _mapEventModel.MapEventDic[id];
            }
            return null;
        }

        /// <summary>
        /// 获取符合条件的起点事件
        /// </summary>
        /// <returns></returns>
        private MapEventVo GetFhByNpc(models.vo.NPC npc)
        {
            // Returns the first id that is non-blank, not "0", present in MapEventDic and whose
            // condition holds, in list order.
            foreach (string eventVo in npc.fhids)
            {
                if (!string.IsNullOrWhiteSpace(eventVo) && eventVo != "0" && _mapEventModel.MapEventDic.ContainsKey(eventVo) && _mapEventModel.IsValidCondition(_mapEventModel.MapEventDic[eventVo].Condition))
                {
                    return _mapEventModel.MapEventDic[eventVo];
                }
            }
            // If none qualifies, the first id's event is returned without a condition check. An
            // empty id list makes this index throw.
            if (_mapEventModel.MapEventDic.ContainsKey(npc.fhids[0]))
            {
                return _mapEventModel.MapEventDic[npc.fhids[0]];
            }
            return null;
        }

        /// <summary>
        /// 获取符合条件的起点事件
        /// </summary>
        /// <returns></returns>
        private MapEventVo GetFhByMapItem(MapItemVo mapItemVo)
        {
            // Same selection as GetFhByNpc, applied to the item's start ids.
            foreach (string eventVo in mapItemVo.startActIds)
            {
                if (!string.IsNullOrWhiteSpace(eventVo) && eventVo != "0" && _mapEventModel.MapEventDic.ContainsKey(eventVo) && _mapEventModel.IsValidCondition(_mapEventModel.MapEventDic[eventVo].Condition))
                {
                    return _mapEventModel.MapEventDic[eventVo];
                }
            }
            if (_mapEventModel.MapEventDic.ContainsKey(mapItemVo.startActIds[0]))
            {
                return _mapEventModel.MapEventDic[mapItemVo.startActIds[0]];
            }
            return null;
        }
        /// <summary>
        /// 获取队伍的起点事件
        /// </summary>
        /// <returns></returns>
        private MapEventVo GetFhByTeam(int team)
        {
            // The team id is ignored.
            return GetRandom();
        }
        // 获取奇遇事件
        private MapEventVo GetFhByAdventure(AdventureVo adventureVo)
        {
            // Blank, "0" or unknown ids give null. Any other id returns its event, whether or not
            // its condition holds, since both later branches return the same entry.
            string adventureEventId = adventureVo.MapEventId;
            if (string.IsNullOrWhiteSpace(adventureEventId) || adventureEventId == "0" ||
                !_mapEventModel.MapEventDic.ContainsKey(adventureEventId))
            {
                return null;
            }
            
            if (_mapEventModel.IsValidCondition(_mapEventModel.MapEventDic[adventureEventId].Condition))
            {
                return _mapEventModel.MapEventDic[adventureEventId];
            }
            if (_mapEventModel.MapEventDic.ContainsKey(adventureEventId))
            {
                return _mapEventModel.MapEventDic[adventureEventId];
            }
            return null;
        }
        //下一个地图事件对象入队列
        private void ToNextMapEventVos()
        {
            //当前地图事件出队列
            MapEventVo curMapEvent = CurrentMapEvents.Dequeue();
            //互斥分组List
            List<int> mutextGroupList = new List<int>();
            //对当前事件的子Id进行迭代
            foreach (var nextId in curMapEvent.NextIds)
            {
                //Id不为空
                if (!string.IsNullOrWhiteSpace(nextId))
                {
                    // Each non-blank child id is looked up directly, and an unknown id throws. A
                    // child with mutex group 0 is queued if its condition holds. The first child
                    // of a non-zero group triggers one weighted pick among all children in that
                    // group, and later siblings of the group are skipped. For example, children
                    // [a, b, c] with a and b in group 3 give one pick between a and b, plus c.
                    var mapEventVo = _mapEventModel.MapEventDic[nextId];
                    MapEventVo curMapEventVo;
                    //互斥分组不为0
                    if (mapEventVo.MutexGroup != 0)
                    {
                        //互斥分组
                        int mutexGroup = mapEventVo.MutexGroup;
                        if (mutextGroupList.Contains(mutexGroup))
                        {
                            continue;
                        }
                        else
                        {
                            mutextGroupList.Add(mutexGroup);
                        }

                        // Candidates are searched over all events by Id membership in NextIds, so
                        // the picked event may be a sibling rather than the current nextId.
                        var filterEvent = _mapEventModel.MapEventDic.Values.Where(q => curMapEvent.NextIds.Contains(q.Id) && q.MutexGroup == mutexGroup).ToArray();
                        curMapEventVo = GetMutexGroupEvent(filterEvent);
                    }
                    else
                    {
                        curMapEventVo = mapEventVo;
                    }

                    // The condition is checked after the pick, so a failed pick queues nothing for
                    // that whole group.
                    if (_mapEventModel.IsValidCondition(curMapEventVo.Condition))
                    {
                        CurrentMapEvents.Enqueue(curMapEventVo);
                    }
                }
            }
        }

        //互斥组获取元素
        private MapEventVo GetMutexGroupEvent(IEnumerable<MapEventVo> mapEventVos)
        {
            // Builds a weight per candidate. ProbType 0 reads MutexProb as a number and ProbType 1
            // evaluates it as a formula. Candidates with any other ProbType are left out of the
            // pick.
            var mapDic = new Dictionary<MapEventVo, float>();
            foreach (var eventVo in mapEventVos)
            {
                //固定概率
                if (eventVo.ProbType == 0)
                {
                    // Invariant culture makes "0.25" parse the same under any system locale.
                    mapDic.Add(eventVo, float.Parse(eventVo.MutexProb, CultureInfo.InvariantCulture));
                }
                //脚本概率
                else if (eventVo.ProbType == 1)
                {
                    mapDic.Add(eventVo, _mapEventModel.CalculateFormulaProb(eventVo.MutexProb));
                }
            }
            // GLRand.Rand chooses one candidate from these weights.
            return GLRand.Rand(mapDic);
        }

        #endregion

        #region 事件不执行，点击消失
        /// <summary>
        /// 战斗前的处理
        /// </summary>
        private void BeforeBattle()
        {
            // IsExecuting makes ToNext ignore calls until AfterBattle. Map touch is turned off and
            // the event UI is refreshed with 0.
            IsExecuting = true;
            dispatchEvent(GlobalEvent.MAP_TOUCH, false);
            dispatchEvent(GlobalEvent.MAP_EVENT_REFRESH_UI, 0);
        }

        /// <summary>
        /// 战斗后的处理
        /// </summary>
        private void AfterBattle()
        {
            DebugTest.Error("d");
            // Clears IsExecuting before ToNext, which would otherwise return at once, and
            // refreshes the UI with 1.
            IsExecuting = false;
            dispatchEvent(GlobalEvent.MAP_EVENT_REFRESH_UI, 1);
            ToNext();
        }

        /// <summary>
        /// A result whose queue head is not a battle event belongs to a fight started outside a
        /// chain. Map touch comes back only when no fights are left in FightReadyQueue. A loss
        /// clears the remaining fights, and a win schedules the next one.
        /// </summary>
        public void SetCurrentBattleResult(BattleResult battleResult)
        {
            //地图上的战斗
            if (!IsCurrentEventBattle())
            {
                if (_fightReadyService.FightReadyQueue.Count <= 0)
                {
                    DoInvoke(MapTouch, 0.1f, true);
                }
                // In a dungeon the player is moved to the first transfer grid whose Touch is 5. If
                // there is none, the method just returns, and outside a dungeon the map UI closes.
                if (battleResult == BattleResult.Lose)
                {
                    _fightReadyService.FightReadyQueue.Clear();
                    if (_mapService.MapModel.curMapType == MapType.Dungeon)
                    {
                        foreach (GridData gridData in _mapService.SingleMapModel.TransferGridData)
                        {
                            if (gridData.Touch == 5)
                            {
                                dispatchEvent(GlobalEvent.MAP_TRANSFER_TO_CUR_MAP_POS, gridData);
                                return;
                            }
                        }
                    }
                    else
                    {
                        dispatchEvent(GlobalEvent.MAP_CLOSE_UI);
                        return;
                    }
                }
                else
                {
                    // Schedules ToFightReady through DoInvoke with a 0.1 delay argument, so the
                    // next queued fight is judged after this call returns.
                    DoInvoke(ToFightReady, 0.1f, null);
                }
                return;
            }
            //地图事件中的战斗
            CurrentEventBattleResult = battleResult;
            // The result is kept for the next step, and AfterBattle moves on to the battle event's
            // children.
            AfterBattle();
        }

        //是否是当前对话下的战斗
        public bool IsCurrentEventBattle()
        {

            // Types 31 to 33 are the battle events; an empty queue means no event battle.
            return CurrentMapEvents.Count > 0 && (CurrentMapEvents.Peek().ActEventType == 31 || CurrentMapEvents.Peek().ActEventType == 32 || CurrentMapEvents.Peek().ActEventType == 33);
        }
        #endregion

        //地图是否支持点击
        private void MapTouch(object isMapTouch)
        {
            // Forwards the scheduled argument unchanged as the MAP_TOUCH payload.
            dispatchEvent(GlobalEvent.MAP_TOUCH, isMapTouch);
        }

        //npc对话执行完毕后开始战斗
        private void ToFightReady(object obj)
        {
            // The scheduled argument is unused; it only asks FightReadyService to judge its fight
            // queue.
            _fightReadyService.JudgeFightQueue();
        }
    }
}
