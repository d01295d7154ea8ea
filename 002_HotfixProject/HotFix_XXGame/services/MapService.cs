/*
 * Routes map-grid interactions, map element changes, map saving and inter-map route finding for
 * the game map. The `init` method resolves the socket service, the models and the helper services
 * that every later method reads. `InitMapData` records the current map, unlocks it and classifies
 * it before prepping fight roles. `TriggerEvent` sends each touched grid to a handler that either
 * raises a global event or asks for a UI prefab through `CREAT_GAME_OBJ`. `GetTransferPosByMapId`
 * runs a depth-first search over each map's related ids, then finds the portal grid in the current
 * map that leads to the first hop.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls.map;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using Map;
using UnityEngine;
using Xiuxian.Zhangmen.Road;
using Object = UnityEngine.Object;
using System;
using System.Collections.Generic;
using Google.Protobuf;
using LitJson;

namespace HotFix_XXGame.services
{
    public class MapService : MVCSService
    {
        public static readonly string NAME = "MapService";
        
        // 点击采摘UI 队列
        public Queue<GridData> PickUpQueue = new Queue<GridData>();
        
        private WebSocketService _webSocketService;
        public SingleMapModel SingleMapModel;
        public MapModel MapModel;
        private ConfigModel _configModel;
        private DaDianService _daDianService;
        private MPRoleService _mpRoleService;
        /// <summary>
        /// Resolved through `getService` on every access instead of being cached in `init`.
        /// </summary>
        private FightReadyService _frService 
        {
            get { return getService(FightReadyService.NAME) as FightReadyService; }
        }
        /// <summary>
        /// Set to true in `GotoPickUpUI`, and nothing here sets it back. Whatever closes the panel
        /// must clear it and call `GotoPickUpUI` again, or the rest of the queue is never shown.
        /// </summary>
        public bool HasPickUpUI = false;

        /// <summary>
        /// Must run before any other method, since they all read these fields. The `as` casts leave
        /// a field null on a type mismatch, while the direct cast for the socket service throws
        /// instead.
        /// </summary>
        protected override void init()
        {
            _webSocketService = (WebSocketService) getService(WebSocketService.NAME);
            MapModel = getModel(MapModel.NAME) as MapModel;
            SingleMapModel = getModel(SingleMapModel.NAME) as SingleMapModel;
            _configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _daDianService = getService(DaDianService.NAME) as DaDianService;
            _mpRoleService = getService(MPRoleService.NAME) as MPRoleService;
        }

        #region 初始化
        /// <summary>
        /// Only `fromID` values 1 and 3 do extra work. Any other value just records the ids,
        /// unlocks the map and sets the map type.
        /// </summary>
        public void InitMapData(int mapID, int fromID, int lastMapId)
        {
            MapModel.curMapId = mapID;
            MapModel.lastMapId = lastMapId;
            //到达地图：解锁该地图与地图所在的门派
            UnlockMap(mapID);
            // Only maps 203 and 204 unlock a sect (see `UnlockMpByMapId`); every other id is a
            // no-op here.
            UnlockMpByMapId(mapID);
            //副本类地图判定： 大于10000 小于 100000
            if (mapID > 10000 && mapID < 100000)
            {
                // Both bounds are exclusive: 10001 and 99999 are dungeons, while 10000 and 100000
                // are Normal.
                MapModel.curMapType = MapType.Dungeon;
            }
            else
            {
                MapModel.curMapType = MapType.Normal;
            }
            //地图id 1 进入 ：从战斗结束进来 初始化战斗准备的五人
            if (fromID == 1)
            {
                _frService.InitFightReadyRoles(true);
            }
            //地图id 3 进入 ：新存档 3级队伍信息来了 初始化战斗准备的五人 and 设置地图初始坐标
            else if (fromID == 3)
            {
                _frService.InitFightReadyRoles(false);
                // The current position is read only for the new-save case; the return-from-fight
                // case keeps the existing position.
                MapModel.GetMapCurPos();
            }
        }
        #endregion
        
        #region 触发事件
        //触发事件
        public void TriggerEvent(GridData gridData)
        {
            // Types missing from the switch, such as 8, produce only this log line and no other
            // effect.
            var eleType = gridData.GetElementType();
            var eleId = gridData.GetElementID();
            Debug.Log($" ++++ 触发地图事件,type:{eleType}, Id:{eleId}");
            switch (eleType)
            {
                // 战斗
                case 0:
                    TriggerFight(gridData);
                    break;
                // 采摘
                case 1:
                    TriggerPick(gridData);
                    break;
                // NPC
                case 2:
                    TriggerNpc(gridData);
                    break;
                //传送点or副本进入
                case 3:
                    TriggerTransferPoint(gridData);
                    break;
                //剧情
                case 4:
                    TriggerPlot(gridData);
                    break;
                //地图物品交互
                case 5:
                    TriggerActItem(gridData);
                    break;
                //其他门派弟子
                case 6:
                    TriggerOtherMpRole(gridData);
                    break;
                //副本宝箱
                case 7:
                    TriggerDungeonBox(gridData);
                    break;
                // 奇遇点
                case 100:
                    TriggerAdventure(gridData);
                    break;
            }
        }


        // 触发战斗事件
        void TriggerFight(GridData gridData)
        {
            Debug.Log($"触发战斗---怪物 id：{gridData.GetElementID()}");
            var data = new FightReadyData()
            {
                gridData = gridData,
                mapMonsterId = gridData.GetElementID(),
            };
            _frService.GotoFight(data);
        }

        // 触发采摘事件
        void TriggerPick(GridData gridData)
        {
            Debug.Log($"触发采摘---物品 id：{gridData.GetElementID()}");
            // Enqueue first so that, if a panel is already open, this grid simply waits its turn.
            PickUpQueue.Enqueue(gridData);
            GotoPickUpUI();
        }

        /// <summary>
        /// 去打开采摘UI面板
        /// </summary>
        public void GotoPickUpUI()
        {
            //采摘队列里有数据 且 UI面板未打开
            if (PickUpQueue.Count > 0 && HasPickUpUI == false)
            {
                HasPickUpUI = true;
                // Takes one grid per call. With a panel closed and three grids queued, three
                // open-and-call cycles are needed.
                var gridData = PickUpQueue.Dequeue();
                var creatObjVo = new CreatObjVO("ui_4/mapui/MapPickUpUI",uiCanvas.transform,MapPickResUIView.NAME,gridData);
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,creatObjVo);
            }
        }

        void TriggerNpc(GridData gridData)
        {
            Debug.Log($"触发NPC---NPC id：{gridData.GetElementID()}");
            dispatchEvent(GlobalEvent.MAP_EVENT_NPC, gridData);
        }

        void TriggerTransferPoint(GridData gridData)
        {
            //先判断是否是副本入口
            MapTransfer mapTransfer = _configModel.MapTransferDic[gridData.TouchId];
            // Uses the same exclusive dungeon range as `InitMapData`. For example, `toId` 10005
            // opens `DungeonEnterUI` and returns early, while `toId` 203 falls through to the
            // transfer popup.
            if(mapTransfer.toId > 10000 && mapTransfer.toId < 100000)
            {
                Debug.Log($"触发副本判断 id：{gridData.TouchId}");
                var creatObjVo = new CreatObjVO("ui_4/mapui/DungeonEnterUI",uiCanvas.transform,DungeonEnterUIView.NAME,gridData);
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,creatObjVo);
                return;
            }
            
	        Debug.Log($"触发传送点---传送点 id：{gridData.TypeId}");
            dispatchEvent(GlobalEvent.MAP_TRANSFER_POPUP,gridData);
        }

        void TriggerPlot(GridData gridData)
        {
            Debug.Log($"触发 剧情点---剧情点 id：{gridData.GetElementID()}");
	        dispatchEvent(GlobalEvent.MAP_EVENT_NODE,gridData);
        }

        void TriggerActItem(GridData gridData)
        {
            Debug.Log($"触发 物品交互--- id：{gridData.GetElementID()}");
	        dispatchEvent(GlobalEvent.MAP_EVENT_MAP_ITEM,gridData);
        }
        
        void TriggerOtherMpRole(GridData gridData)
        {
            Debug.Log($"触发 其他门派弟子--- id：{gridData.GetElementID()}");
	        dispatchEvent(GlobalEvent.MAP_EVENT_TEAM_ROLE,gridData);
        }
        
        void TriggerAdventure(GridData gridData)
        {
            Debug.Log($"触发 奇遇---奇遇 id：{gridData.TypeId}");
	        dispatchEvent(GlobalEvent.MAP_EVENT_ADVENTURE,gridData);
        }

        void TriggerDungeonBox(GridData gridData)
        {
            Debug.Log($"触发 副本宝箱---宝箱 id：{gridData.TouchId}");
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,new CreatObjVO("ui_4/mapui/DungeonBox",uiCanvas.transform,MapOpenBoxUIView.NAME,gridData));
        }
        #endregion
        
        /// <summary>
        /// 显示地图元素
        /// </summary>
        /// <param name="key">维度key值</param>
        public void ShowMapItem(string key)
        {
            // The show, delete and change overloads differ only in the two fixed numbers passed to
            // `MapEleVo`. Show passes -1 then 1, delete passes -2 then -1, and change passes the
            // status then -1. The `MAP_ELE_CHANGE` listener interprets these values.
            MapEleVo eleVo = new MapEleVo(key, -1, 1);
            dispatchEvent(GlobalEvent.MAP_ELE_CHANGE, eleVo);
        }

        /// <summary>
        /// 显示地图元素
        /// </summary>
        /// <param name="id">元素ID</param>
        /// <param name="type">元素类型</param>
        public void ShowMapItem(int id, int type)
        {
            MapEleVo eleVo = new MapEleVo(id, type, -1, 1);
            dispatchEvent(GlobalEvent.MAP_ELE_CHANGE, eleVo);
        }

        /// <summary>
        /// 删除元素
        /// </summary>
        /// <param name="key">维度key值</param>
        /// <param name="isDeleteForever">是否永久删除</param>
        public void DeleteItem(string key, bool isDeleteForever = false)
        {
            MapEleVo eleVo = new MapEleVo(key, -2, -1, isDeleteForever);
            dispatchEvent(GlobalEvent.MAP_ELE_CHANGE, eleVo);
        }

        /// <summary>
        /// 删除元素
        /// </summary>
        /// <param name="id">元素ID</param>
        /// <param name="type">元素类型</param>
        /// <param name="isDeleteForever">是否永久删除</param>
        public void DeleteItem(int id, int type, bool isDeleteForever = false)
        {
            MapEleVo eleVo = new MapEleVo(id, type, -2, -1, isDeleteForever);
            dispatchEvent(GlobalEvent.MAP_ELE_CHANGE, eleVo);
        }

        /// <summary>
        /// 修改元素状态
        /// </summary>
        /// <param name="key">维度key值</param>
        /// <param name="status">元素状态</param>
        public void ChangeItem(string key, int status)
        {
            MapEleVo eleVo = new MapEleVo(key, status, -1);
            dispatchEvent(GlobalEvent.MAP_ELE_CHANGE, eleVo);
        }

        /// <summary>
        /// 修改元素状态
        /// </summary>
        /// <param name="id">元素ID</param>
        /// <param name="type">元素类型</param>
        /// <param name="status">元素状态</param>
        public void ChangeItem(int id, int type, int status)
        {
            MapEleVo eleVo = new MapEleVo(id, type, status, -1);
            dispatchEvent(GlobalEvent.MAP_ELE_CHANGE, eleVo);
        }
        
        
        /// <summary>
        /// 创建一个新元素
        /// </summary>
        public void CreateMapEle(int type, int id, int posX, int posY, int status = 0)
        {
            // Position is given in world grid coordinates; `Status` defaults to 0 when omitted.
            MapEleCreateVo eleVo = new MapEleCreateVo()
            {
                Type = type,
                Id = id,
                WordPosX = posX,
                WordPosY = posY,
                Status = status
            };
            dispatchEvent(GlobalEvent.MAP_ELE_CREATE, eleVo);
        }

        /// <summary>
        /// These three getters log and return null for unknown ids, so callers must null-check the
        /// result.
        /// </summary>
        public MapRes GetMapResById(int id)
        {
            if (!_configModel.MapResDic.ContainsKey(id))
            {
                Debug.Log($"！！！未知的地图资源id：{id}");
                return null;
            }
            return _configModel.MapResDic[id];
        }

        public MapMonster GetMapMonsterById(int id)
        {
            if (!_configModel.MapMonsterDic.ContainsKey(id))
            {
                Debug.Log($"！！！未知的地图怪物id：{id}");
                return null;
            }
            return _configModel.MapMonsterDic[id];
        }
        
        public NPC GetNpcById(int id)
        {
            if (!_configModel.NPCDic.ContainsKey(id))
            {
                Debug.Log($"！！！未知的NPC id：{id}");
                return null;
            }
            return _configModel.NPCDic[id];
        }
        
        /// <summary>
        /// The grid records for `mapId` become a JSON string in `ExInfo`. The serialized `MapInfo`
        /// is then wrapped as the body of a `CmdSaveMapInfo` packet.
        /// </summary>
        public void SaveMapInfo(int mapId)
        {
            //构建 地图数据包
            MapInfo settingData = new MapInfo()
            {
                MapId = mapId,
                ExInfo = ListToJson(MapModel.DbMapDatas[mapId]).ToJson()
            };

            //构建总包
            Packet packet = new Packet()
            {
                Command = Command.CmdSaveMapInfo,
                Body = ByteString.CopyFrom(settingData.ToByteArray())
            };

            //发送给服务器
            _webSocketService.sendMsg(packet.ToByteArray());
        }
        
        private static JsonData ListToJson(List<DbMapData> list)
        {
            // Builds a JSON object keyed by the list index as a string, not a JSON array. `IsDel`
            // is written as 1 or 0.
            JsonData ret = new JsonData();

            for (int i = 0; i < list.Count; i++)
            {
                JsonData data = new JsonData()
                {
                    ["id"] = list[i].MapId,
                    ["k"] = list[i].Key,
                    ["t"] = list[i].Touch,
                    ["tId"] = list[i].TouchId,
                    ["isDel"] = list[i].IsDel ? 1 : 0,
                };

                // For example, two entries produce `{"0":{...},"1":{...}}`, with keys in list
                // order.
                ret[$"{i}"] = data;
            }
            
            return ret;
        }
        /// <summary>
        /// 解锁门派
        /// </summary>
        public void UnlockMpByMapId(int mapId)
        {
            // Each case initializes the sect's roles before unlocking the sect: map 203 maps to
            // sect 2 and map 204 to sect 3.
            switch (mapId)
            {
                case 203:
                    _mpRoleService.InitMPRoles(2);
                    _daDianService.UnLockMP(2);
                    break;
                case 204:
                    _mpRoleService.InitMPRoles(3);
                    _daDianService.UnLockMP(3);
                    break;
            }
        }

        /// <summary>
        /// 解锁地图
        /// </summary>
        /// <param name="mapId">解锁地图Id</param>
        public void UnlockMap(int mapId)
        {
            _daDianService.UnLockMap(mapId);
        }
        
        /// <summary>
        /// 根据当前地图查找到达目标地图的地图id路径
        /// </summary>
        /// <param name="curMapId">当前地图ID</param>
        /// <param name="targetMapId">目标地图Id</param>
        /// <param name="ret">返回的路径集合</param>
        /// <returns>是否找到路径</returns>
        private bool GetMapRoad(int curMapId, int targetMapId, ref List<int> ret)
        {
            Debug.Log($" @@@@@@@@@@@@@ curMapId:{curMapId}, targetMapId:{targetMapId}, List:{string.Join(",", ret)}");
            bool isSearchEnd = false;
            
            // The indexer throws if `curMapId` has no config entry.
            foreach (int id in _configModel.MapConfigDic[curMapId].related)
            {
                // The target check comes before the visited check, so the target is accepted even
                // if it is already in `ret`.
                if (id == targetMapId)
                {
                    ret.Add(id);
                    isSearchEnd = true;
                    break;
                }
                if (!ret.Contains(id))
                {
                    ret.Add(id);
                    isSearchEnd = GetMapRoad(id, targetMapId, ref ret);
                    if (isSearchEnd)
                    {
                        break;
                    }
                }
            }

            if (!isSearchEnd)
            {
                // Backtracks by removing the map being expanded, which the caller appended. If the
                // top-level call fails, this also removes the starting map, leaving the list
                // empty.
                ret.Remove(curMapId);
            }
            return isSearchEnd;

        }

        /// <summary>
        /// 根据地图ID 获取传送门位置
        /// </summary>
        /// <param name="mapId">地图ID</param>
        /// <param name="destPos">目标地图 传送门坐标</param>
        /// <param name="key">目标传送门维度key值</param>
        /// <returns>是否找到地图路径</returns>
        public bool GetTransferPosByMapId(int mapId, ref Vector2 destPos, out string key)
        {
            // Assigned up front so the out parameter is set on every return path.
            key = "";
            // Seeded with the current map so it is never revisited and index 1 is the first hop.
            var roadList = new List<int> { MapModel.curMapId };
            var ret = GetMapRoad ( MapModel.curMapId, mapId, ref roadList);
            Debug.Log($" ########### 是否找到路径：{ret}，路径：{string.Join(",", roadList)}");
            if (!ret || roadList.Count <= 1)
            {
                return false;
            }
            // Only the first hop matters, because the portal must sit on the current map's grids.
            int nextMapId = roadList[1];
            foreach (var grid in SingleMapModel.GridDataDictionary.Values)
            {
                // Only grids whose `Touch` is 5 are looked up in `MapTransferDic`. The first match
                // in dictionary enumeration order wins.
                if (grid.Touch == 5 && _configModel.MapTransferDic[grid.TouchId].toId == nextMapId)
                {
                    // Converts the grid's world coordinates to the centre point used as the walk
                    // destination.
                    var pos = SingleMapModel.getCenterPointByWordPoint(new Vector2(grid.WordPosX, grid.WordPosY));
                    destPos = pos;
                    key = grid.GetKey();
                    return true;
                }
            }
            Debug.Log($"该地图未找到 传送至地图ID： {nextMapId}，的传送门坐标");
            return false;
        }
    }
}
