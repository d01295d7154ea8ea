/*
 * Keeps per-dungeon counters keyed by dungeon id, plus the server time of the next daily reset,
 * and loads them from and saves them to JSON. init must run first, because InitData and
 * UptateDungeon read the current server time from the GameModel that init stores. When the loaded
 * reset time has passed, UptateDungeon resets every dungeon's counters, schedules the next reset
 * and asks DungeonService to save.
 */
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using LitJson;
using UnityEngine;


namespace HotFix_XXGame.models
{
    public class DungeonModel: MVCSModel
    {
        public const string Key = "DungeonData";
        public static string NAME = "DungeonModel";
        private GameModel _gameModel;
        private MapModel MapModel
        {
            get { return (MapModel)getModel(HotFix_XXGame.models.MapModel.NAME); }
        }
        public int UpdateTime { get; set; }
        public Dictionary<int,SingleDungeonData> DungeonDic = new Dictionary<int,SingleDungeonData>();

        public override void init()
        {
            _gameModel = getModel(GameModel.NAME) as GameModel;
        }

        /// <summary>
        /// An empty string, "{}" or "[]" means there is no saved data: only the next reset time is
        /// set, and DungeonDic stays as it is.
        /// </summary>
        public void InitData(string info="")
        {
            if (info=="{}" || info == "" || info == "[]")
            {
                UpdateTime = TimeUtil.GetNextDayTaskTime(_gameModel.CurrentServerTime,8);
            }
            else
            {
                JsonToData(info);
                // A reset time at or before now means the daily reset was missed while offline, so
                // it is applied at once.
                if (UpdateTime <= _gameModel.CurrentServerTime)
                {
                    UptateDungeon();
                }
            }
        }

        /// <summary>
        /// Resets ExploreCount and ResetCount to 0 and TotalCount to 1 for each dungeon, while
        /// DieMonList and OpenedBoxList are kept. The save is skipped when the registered service
        /// is not a DungeonService.
        /// </summary>
        public void UptateDungeon()
        {
            UpdateTime = TimeUtil.GetNextDayTaskTime(_gameModel.CurrentServerTime, 8);
            foreach (var item in DungeonDic.Values)
            {
                item.ExploreCount = 0;
                item.ResetCount = 0;
                item.TotalCount = 1;
            }
            (MVCSBaseData.serviceDic[DungeonService.NAME] as DungeonService)?.SaveData();
        }

        private void JsonToData(string json)
        {
            Debug.LogError("json:" + json);
            JsonData jd = JsonMapper.ToObject(json);
            UpdateTime = MyString.GetValueInt(jd, "UpdateTime");
            // Each array element is re-serialised and mapped onto SingleDungeonData; ids must be
            // unique, because Dictionary.Add throws on a repeated key.
            foreach (var item in jd["DungeonDic"])
            {
                SingleDungeonData data = JsonMapper.ToObject<SingleDungeonData>(((JsonData)item).ToJson());
                // Saves may lack OpenedBoxList, so it is replaced by an empty list; DieMonList
                // gets no such default.
                if (data.OpenedBoxList == null)
                {
                    data.OpenedBoxList = new List<int>();
                }
                DungeonDic.Add(data.Id, data);
            }
        }

        /// <summary>
        /// Writes the same two keys that JsonToData reads, with DungeonDic stored as an array of
        /// its values rather than as a keyed object.
        /// </summary>
        public string DataToJson()
        {
            JsonData jd = new JsonData();
            jd["UpdateTime"] = UpdateTime;
            jd["DungeonDic"] = JsonMapper.ToObject(JsonMapper.ToJson(DungeonDic.Values.ToArray()));
            return jd.ToJson();
        }
    }

    public class SingleDungeonData
    {
        public SingleDungeonData(int id, int exploreCount, int resetCount, int totalCount)
        {
            Id = id;
            ExploreCount = exploreCount;
            ResetCount = resetCount;
            TotalCount = totalCount;
            DieMonList = new List<int>();
            OpenedBoxList=new List<int>();
        }
        public int Id { get; set; }
        public int ExploreCount { get; set; }
        public int ResetCount { get; set; }
        public int TotalCount { get; set; }
        public List<int> DieMonList;
        public List<int> OpenedBoxList;
    }
}
