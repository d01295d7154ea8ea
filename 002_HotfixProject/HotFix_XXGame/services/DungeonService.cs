/*
 * Keeps per-dungeon progress in DungeonModel.DungeonDic, keyed by map id, and writes the whole
 * model as JSON under "DungeonData" after each change. Entering a dungeon clears killed monsters
 * and opened boxes and counts an exploration. Killing every listed monster reveals the transfer
 * and box grids, and opening a box grants random items and records that box. Most writers need a
 * record created earlier by GetSingleDungeonData; without one they log an error and return.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using HotFix_XXGame.unitls.map;
using ILRuntimeMVCS;
using Map;
using System.Linq;
using UnityEngine;

namespace HotFix_XXGame.services
{
    public class DungeonService : MVCSService
    {
        public static string NAME = "DungeonService";
        private DungeonModel _model;
        private ConfigModel _configModel;
        private GameModel _gameModel;
        private SingleMapModel _singleMapModel;
        private MapModel _mapModel;
        private MapService _mapService;
        private NewItemService _newItemService;
        /// <summary>
        /// These two services are looked up on every access rather than cached in init.
        /// </summary>
        private KeyValueSaveLoadService KvslService => (KeyValueSaveLoadService)getService(KeyValueSaveLoadService.NAME);
        private NewRoleService NewRoleService => (NewRoleService)getService(NewRoleService.NAME);
        protected override void init()
        {
            _model = getModel(DungeonModel.NAME) as DungeonModel;
            _configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _singleMapModel = getModel(SingleMapModel.NAME) as SingleMapModel;
            _mapModel = getModel(MapModel.NAME) as MapModel;
            _mapService = getService(MapService.NAME) as MapService;
            _newItemService = (NewItemService)getService(NewItemService.NAME);
        }
        public void SaveData()
        {
            string json = _model.DataToJson();
            DebugTest.Print(json);
            KvslService.Save("DungeonData", json);
        }
        /// <summary>
        /// Returns the strongest monster group rather than a sum: groups worth 500 and 800 give
        /// 800.
        /// </summary>
        public int GetRecommendPower(int curId)
        {
            //获取副本指定怪物组的战力汇总
            int[] monIds = _configModel.DungeonVODic[curId].monList;
            int power = 0;
            foreach (int monId in monIds)
            {
                int p = GetMonPower(monId);
                power = power > p ? power : p;
            }
            return power;
        }
        /// <summary>
        /// Sums the fixed monsters of one group, offsetting each id by 1000 to get its fight id,
        /// then adds 20% and truncates. For example, 300 + 400 gives 840.
        /// </summary>
        private int GetMonPower(int monId)
        {
            int[] monIds = _configModel.MapMonsterDic[monId].fixedList;
            int power = 0;
            foreach (int id in monIds)
            {
                int fightId = id + 1000;
                RoleVO roleVO = NewRoleService.CreateMon(fightId);
                power += roleVO.Zhanli;
            }
            power = (int)(power * 1.2f);
            return power;
        }
        public SingleDungeonData GetSingleDungeonData(int curId)
        {
            if (_model.DungeonDic.TryGetValue(curId, out SingleDungeonData data))
            {
                return data;
            }
            // On first access a default record is created and saved at once, so later writers find
            // it.
            SingleDungeonData singleDungeonData = new SingleDungeonData(curId, 0, 0, 1);
            _model.DungeonDic.Add(curId, singleDungeonData);
            SaveData();
            return singleDungeonData;
        }
        public SingleDungeonData ResetExploreCount(int curId)
        {
            if (!_model.DungeonDic.TryGetValue(curId, out SingleDungeonData data))
            {
                DebugTest.Error($"未找到 副本 {curId}， 对应的数据！");
                return null;
            }
            // A reset counts in both ResetCount and TotalCount and clears the run state, just as
            // entering does.
            data.ResetCount++;
            data.TotalCount++;
            data.DieMonList.Clear();
            data.OpenedBoxList.Clear();
            SaveData();
            return data;

        }
        public void EnterDungeon(int curId)
        {
            if (!_model.DungeonDic.TryGetValue(curId, out SingleDungeonData data))
            {
                DebugTest.Error($"未找到 副本 {curId}， 对应的数据！");
                return;
            }
            data.ExploreCount++;
            data.DieMonList.Clear();
            data.OpenedBoxList.Clear();
            SaveData();
        }
        public void KillDungeonMon(int monId)
        {
            int curId = _mapModel.curMapId;
            if (!_model.DungeonDic.TryGetValue(curId, out SingleDungeonData data))
            {
                Debug.LogError($"副本：{curId}，数据错误：未找到副本数据！");
                return;
            }
            DungeonVO dungeonVO = _configModel.DungeonVODic[curId];
            // The kill is ignored if the monster is not in this dungeon's list or is already
            // recorded, which keeps DieMonList free of duplicates.
            if (!dungeonVO.monList.Contains(monId) || data.DieMonList.Contains(monId))
            {
                return;
            }
            data.DieMonList.Add(monId);
            SaveData();
            // When the dead count reaches the length of the config list, every transfer grid and
            // dungeon box grid on the current map is shown.
            if (dungeonVO.monList.Length == data.DieMonList.Count)
            {
                foreach (var item in _singleMapModel.TransferGridData)
                {
                    _mapService.ShowMapItem(item.GetKey());
                }
                foreach (var item in _singleMapModel.DungeonBoxGridData)
                {
                    _mapService.ShowMapItem(item.GetKey());
                }
            }
        }
        public void OpenBox(GridData gd)
        {
            // The grid's element id is both the config box key and the id recorded in
            // OpenedBoxList.
            int index = gd.GetElementID();
            //获取奖励
            if (!_configModel.DungeonBoxDic.TryGetValue(index, out DungeonBox value))
            {
                DebugTest.Error($"未知的 副本宝箱id：{index}");
                return;
            }
            //获取内容
            foreach (var id in value.detailArr)
            {
                // Items are granted before the dungeon record is checked, so a missing record
                // still gives rewards but the box is neither recorded nor removed.
                getBoxDetail(id);
            }
            //去除显示，处理数据
            //获取副本id
            int curId = _mapModel.curMapId;
            if (!_model.DungeonDic.TryGetValue(curId, out SingleDungeonData data))
            {
                Debug.LogError($"副本：{curId}，数据错误：未找到副本数据！");
                return;
            }
            if (!data.OpenedBoxList.Contains(index))
            {
                data.OpenedBoxList.Add(index);
                SaveData();
            }
            _mapService.DeleteItem(gd.GetKey(), false);
        }
        private void getBoxDetail(int id)
        {
            DungeonBoxDetail detail = _configModel.DungeonBoxDetailDic[id];
            int randIndex = GLRand.Rand(detail.gl);
            int itemId = detail.items[randIndex];
            // Unity's int Range excludes max, so counts run from min to max-1.
            int randCount = UnityEngine.Random.Range(detail.min, detail.max);
            _newItemService.AddItem(itemId, randCount, false, "-10000");
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, $"{_configModel.ItemVODic[itemId].name}x{randCount}");
        }
        /// <summary>
        /// 副本内BOSS是否被打死
        /// </summary>
        /// <param name="mapID"></param>
        /// <returns></returns>
        public bool IsBossClear(int mapID)
        {
            if (!_model.DungeonDic.TryGetValue(mapID, out SingleDungeonData data))
            {
                return false;
            }
            if (!_configModel.DungeonVODic.ContainsKey(mapID))
            {
                return false;
            }
            int total = _configModel.DungeonVODic[mapID].monList.Length;
            int dieCount = data.DieMonList.Count;
            return total == dieCount;
        }

        /// <summary>
        /// Returns -1 when there is no record, 3 when gd.TouchId is in OpenedBoxList, 1 while
        /// monsters remain, and 2 once all are dead and the box is unopened.
        /// </summary>
        public int GetFubenHideBoxType(GridData gd, int mapID)
        {
            if (!_model.DungeonDic.TryGetValue(mapID, out SingleDungeonData data))
            {
                return -1;
            }
            if (data.OpenedBoxList.Contains(gd.TouchId))
            {
                return 3;
            }
            else
            {
                if (!IsBossClear(mapID))
                {
                    return 1;
                }
                else
                {
                    return 2;
                }
            }
        }
        public void ResetDungeon_Test()
        {
            // Schedules the next reset time with TimeUtil from the current server time, then wipes
            // every dungeon record and saves.
            _model.UpdateTime = TimeUtil.GetNextDayTaskTime(_gameModel.CurrentServerTime, 8);
            _model.DungeonDic.Clear();
            SaveData();
        }
    }
}
