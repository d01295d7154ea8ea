/*
 * Keeps the player's map state: the current map id and fly mode, the saved position, fog strings
 * for each map, and per-map object records from the server. Changing curMapId or IsFlyModel
 * through their setters serializes both values to JSON and saves them under Key through
 * KeyValueSaveLoadService. InitData restores those two values by writing the backing fields, so
 * restoring saves nothing. Position and fog strings go to LocalData directly. InitMapInfo and
 * LoadMapData fill DbMapDatas from server data, and SaveMapDbData appends one record and asks
 * MapService to save that map.
 */
using System.Collections.Generic;
using Google.Protobuf.Collections;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using LitJson;
using UnityEngine;
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.models
{
    public class MapModel : MVCSModel
    {
        /// <summary>
        /// 新地图数据
        /// </summary>
        public Dictionary<int, List<DbMapData>> DbMapDatas = new Dictionary<int, List<DbMapData>>();

        public const string Key = "MapModelData";
        public static readonly string NAME = "MapModel";
        public MapType curMapType = MapType.Normal;
        public int lastMapId;
        public int WeakenCount { get; set; }

        /// <summary>
        /// 开始进入地图的 时间
        /// </summary>
        public int StartEnterMapTime { get; set; }


        /// <summary>
        /// -1 means no current map. InitData resets to it when given empty data.
        /// </summary>
        private int _curMapId = -1;
        public int curMapId
        {
            get => _curMapId;
            set
            {
                // Skipping unchanged values avoids a save. Any real change saves the whole
                // snapshot, fly mode included.
                if (_curMapId == value)
                {
                    return;
                }
                _curMapId = value;
                SendMsg();
            }
        }


        private bool _isFlyModel;

        public bool IsFlyModel
        {
            get => _isFlyModel;
            set
            {
                if (_isFlyModel == value)
                {
                    return;
                }
                _isFlyModel = value;
                SendMsg();
            }
        }


        private string _curPos = "";

        public string CurPos
        {
            get => _curPos;
            set
            {
                // Only a different value is written. Setting "" deletes the stored key rather than
                // storing an empty string.
                if (_curPos != value)
                {
                    _curPos = value;
                    SaveMapCurPos(_curPos);
                }
            }
        }


        /// <summary>
        /// 保存地图雾气 到本体
        /// </summary>
        /// <param name="mapFogData"></param>
        public void SaveMapFog(string mapFogData)
        {
            // The key is the fixed prefix followed by the map id, so map 3 uses "MAP_FOG_603". Set
            // curMapId first, or the fog is written under the previous map.
            var key = $"MAP_FOG_60{curMapId}";
            LocalData.SetString(key, mapFogData);
        }

        /// <summary>
        /// 获取保存的雾气
        /// </summary>
        /// <returns></returns>
        public string GetMapFog()
        {
            var key = $"MAP_FOG_60{curMapId}";
            var fogData = LocalData.GetString(key, "");
            return fogData;
        }

        /// <summary>
        /// 保存地图的云雾
        /// </summary>
        /// <param name="mapFogData"></param>
        public void SaveMapCloudFog(string mapFogData)
        {
            // Same scheme as the plain fog with its own prefix, so map 3 uses "MAP_CLOUD_FOG_513".
            var key = $"MAP_CLOUD_FOG_51{curMapId}";
            LocalData.SetString(key, mapFogData);
        }

        /// <summary>
        /// 获取保存的地图云雾
        /// </summary>
        /// <returns></returns>
        public string GetMapCloudFog()
        {
            var key = $"MAP_CLOUD_FOG_51{curMapId}";
            var fogData = LocalData.GetString(key, "");
            return fogData;
        }

        private static void SaveMapCurPos(string pos)
        {
            if (pos == "")
            {
                Debug.Log("MapModel--删除 当前位置");
                LocalData.DeleteKey("MAP_CUR_POS");
            }
            else
            {
                LocalData.SetString("MAP_CUR_POS", pos);
            }
        }

        /// <summary>
        /// Goes through the CurPos setter, so a stored value equal to the current one causes no
        /// write, and a different one is written back unchanged.
        /// </summary>
        public void GetMapCurPos()
        {
            var curPos = LocalData.GetString("MAP_CUR_POS", "");
            Debug.Log("MapModel--获取 当前位置 " + curPos);
            CurPos = curPos;
        }

        private KeyValueSaveLoadService KvslService =>
            MVCSBaseData.serviceDic[KeyValueSaveLoadService.NAME] as KeyValueSaveLoadService;

        public void InitData(string info = "")
        {
            // These three forms count as no data. The fields are reset directly so no save is
            // triggered.
            if (info == "{}" || info == "" || info == "[]")
            {
                _curMapId = -1;
                _isFlyModel = false;
                return;
            }

            JsonToData(info);
        }

        public string DataToJson()
        {
            var jd = new JsonData();
            jd["curMapId"] = curMapId;
            // Fly mode is stored as 1 or 0. JsonToData treats only 1 as true.
            jd["IsFlyModel"] = IsFlyModel ? 1 : 0;
            return jd.ToJson();
        }

        private void JsonToData(string json)
        {
            JsonData jd = JsonMapper.ToObject(json);
            // Writes backing fields, so loading does not call SendMsg.
            _curMapId = MyString.GetValueInt(jd, "curMapId");
            _isFlyModel = MyString.GetValueInt(jd, "IsFlyModel") == 1;
        }


        /// <summary>
        /// Saves the full JSON snapshot under Key each time either tracked property changes.
        /// </summary>
        private void SendMsg()
        {
            var info = DataToJson();
            DebugTest.Error("MapModel ----- " + info);
            KvslService.Save(Key, info);
        }


        public void InitMapInfo(RepeatedField<MapInfo> mapData)
        {
            foreach (var info in mapData)
            {
                Debug.Log($"加载地图数据 mapId:{info.MapId}, ExInfo:{info.ExInfo}");
                LoadMapData(info.MapId, info.ExInfo);
            }
        }


      
        /// <summary>
        /// 加载保存到服务端的地图数据
        /// </summary>
        /// <param name="id"></param>
        /// <param name="exInfo"></param>
        public void LoadMapData(int id, string exInfo)
        {
            DebugTest.Print($"MapModel--加载保存到服务端的地图数据，MapId：{id}");
            Debug.Log($"MapModel--加载保存到服务端的地图数据，MapId：{id}， 信息:{exInfo}");
            // Empty, null, "{}" and "[]" leave any existing records for this map untouched.
            if (exInfo == "" || exInfo == "{}" || string.IsNullOrEmpty(exInfo) || exInfo == "[]")
            {
                return;
            }
            // Clearing makes a reload replace the map's records instead of duplicating them. The
            // list object is reused.
            if (DbMapDatas.ContainsKey(id))
            {
                DbMapDatas[id].Clear();
              
            }
            JsonData jsonData = JsonMapper.ToObject(exInfo);
            Debug.Log($"MapModel--LoadMapData--Count:{jsonData.Count}");
            // Entries are read by the string keys "0", "1" and so on, up to Count. Each entry is
            // round-tripped through ToJson and parsed again before its fields are read.
            for (var i = 0; i < jsonData.Count; i++)
            {
                JsonData data = JsonMapper.ToObject(jsonData[i.ToString()].ToJson());
                //地图数据的 模型ID
                var resId = (int)data["id"];
                //地图数据的  模型key
                var resKey = (string)data["k"];
                //触摸时 type
                var resTouch = (int)data["t"];
                //触摸时 获得的具体Id
                var resTouchId = (int)data["tId"];
                //是否删除
                var resIsDel = ((int)data["isDel"] == 1);

                // The entry's "id" goes into MapId. The map id itself is only the dictionary key.
                // An "isDel" of 1 marks the record deleted.
                DbMapData dbMapData = new DbMapData
                {
                    MapId = resId,
                    Key = resKey,
                    Touch = resTouch,
                    TouchId = resTouchId,
                    IsDel = resIsDel
                };
                AddMapDbData(id, dbMapData);
            }
            Debug.Log($"Load Data End");
        }

        /// <summary>
        /// Creates the list on a map's first record and appends after that.
        /// </summary>
        private void AddMapDbData(int mapId, DbMapData dbMapData)
        {
            if (DbMapDatas.ContainsKey(mapId))
            {
                DbMapDatas[mapId].Add(dbMapData);
            }
            else
            {
                DbMapDatas[mapId] = new List<DbMapData> { dbMapData };
            }
        }

        public void SaveMapDbData(int mapId, DbMapData dbMapData)
        {
            AddMapDbData(mapId, dbMapData);
            // AddMapDbData has just created the entry, so this holds. The ?. skips the save if the
            // registered service is not a MapService.
            if (DbMapDatas.ContainsKey(mapId))
            {
                (MVCSBaseData.serviceDic[MapService.NAME] as MapService)?.SaveMapInfo(mapId);
            }

        }
    }

    /// <summary>
    /// One object record on a map, as parsed from the server's "id", "k", "t", "tId" and "isDel"
    /// fields.
    /// </summary>
    public class DbMapData
    {
        public int MapId { get; set; }
        public string Key { get; set; }
        public int Touch { get; set; }
        /// <summary>
        /// 触摸时 获得的具体Id
        /// </summary>
        public int TouchId { get; set; }

        /// <summary>
        /// Both constructors leave IsDel true unless told otherwise. LoadMapData always sets it
        /// explicitly.
        /// </summary>
        public bool IsDel { get; set; } = true;

        public DbMapData(int mapId, string key, int touch, int touchId, bool isDel = true)
        {
            MapId = mapId;
            Key = key;
            Touch = touch;
            TouchId = touchId;
            IsDel = isDel;
        }

        public DbMapData()
        {
        }
    }
}
