/*
 * Keeps per-map-item counters for interactions, battle wins and battle losses, keyed by item id.
 * The counters are loaded from the server's ActiveItem records, whose ExInfo holds each record as
 * JSON. They are sent back as a CmdSaveMapActive protobuf packet over the WebSocket service. init
 * must run before LoadData because it creates the dictionary. ClearData zeroes every counter and
 * sends the whole set, and condition checks read the counts through GetMapItemActNum and
 * GetBattleWinCount.
 */
using System.Collections.Generic;
using Google.Protobuf;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using LitJson;
using UnityEngine;

namespace HotFix_XXGame.models
{
    public class MapItemModel : ILRuntimeMVCS.MVCSModel
    {
        //字段/属性区域
        public static string NAME = "MapItemModel";
        /// <summary>
        /// Cached in init; MapItemVoDic reads through it, so it is unusable before init.
        /// </summary>
        private ConfigModel _configModel;

        public Dictionary<int, MapItemVo> MapItemVoDic => _configModel.MapItemVoDic;

        /// <summary>
        /// 地图互动物品参与数
        /// </summary>
        public Dictionary<int, DbMapActItem> DbMapActItems { get; private set; }

        //方法区域
        public override void init()
        {
            _configModel = getModel(ConfigModel.NAME) as ConfigModel;
            DbMapActItems = new Dictionary<int, DbMapActItem>();
        }

        /// <summary>
        /// Uses Dictionary.Add, so a repeated ActiveId, or calling this twice without a fresh init,
        /// throws. Blank, "{}" or "[]" ExInfo yields a record with all counters at zero.
        /// </summary>
        public void LoadData(Google.Protobuf.Collections.RepeatedField<Xiuxian.Zhangmen.Road.ActiveItem> repeatedField)
        {
            foreach (var item in repeatedField)
            {
                DbMapActItems.Add(item.ActiveId, JsonToDbMapActItem(item.ExInfo) ?? new DbMapActItem(item.ActiveId, 0, 0, 0));
            }
        }

        /// <summary>
        /// Sends the record that DbMapActItems holds for this item's Id, not the passed object
        /// itself, so the item must already be in the dictionary; otherwise ExInfo is given null.
        /// </summary>
        public void SaveData(DbMapActItem dbMapActItem)
        {
            SendBuildMsg(dbMapActItem);
        }
        
        private void SaveData(Dictionary<int, DbMapActItem> dbMapActItems)
        {
            SendBuildMsg(dbMapActItems);
        }
        
        /// <summary>
        /// Builds one MapActiveInfo with an entry per stored record, then wraps its serialized
        /// bytes as the packet body before serializing and sending the whole packet.
        /// </summary>
        private void SendBuildMsg(Dictionary<int, DbMapActItem> dbMapActItems)
        {
            WebSocketService webSocketService = MVCSBaseData.serviceDic[WebSocketService.NAME] as WebSocketService;
            var packet = new Xiuxian.Zhangmen.Road.Packet()
            {
                Command = Xiuxian.Zhangmen.Road.Command.CmdSaveMapActive,
            };

            var activeInfo = new Xiuxian.Zhangmen.Road.MapActiveInfo();
            foreach (var item in dbMapActItems)
            {
                var mapActive = new Xiuxian.Zhangmen.Road.ActiveItem()
                {
                    ActiveId = item.Value.Id,
                    ExInfo = DbMapActItemToJson(item.Value.Id)
                };
                activeInfo.Items.Add(mapActive);
            }
            var bodyBytes = activeInfo.ToByteArray();
            packet.Body = Google.Protobuf.ByteString.CopyFrom(bodyBytes);
            var proBytes = packet.ToByteArray();
            webSocketService.sendMsg(proBytes);
        }
        
        /// <summary>
        /// Single-record form of the packet built above; the JSON is again looked up by id from
        /// DbMapActItems.
        /// </summary>
        private void SendBuildMsg(DbMapActItem dbMapActItem)
        {
            WebSocketService webSocketService = MVCSBaseData.serviceDic[WebSocketService.NAME] as WebSocketService;
            var packet = new Xiuxian.Zhangmen.Road.Packet()
            {
                Command = Xiuxian.Zhangmen.Road.Command.CmdSaveMapActive,
            };

            var activeInfo = new Xiuxian.Zhangmen.Road.MapActiveInfo();
            var mapActive = new Xiuxian.Zhangmen.Road.ActiveItem()
            {
                ActiveId = dbMapActItem.Id,
                ExInfo = DbMapActItemToJson(dbMapActItem.Id)
            };
            activeInfo.Items.Add(mapActive);
            var bodyBytes = activeInfo.ToByteArray();
            
            packet.Body = Google.Protobuf.ByteString.CopyFrom(bodyBytes);
            var proBytes = packet.ToByteArray();
            webSocketService.sendMsg(proBytes);
        }

        /// <summary>
        /// Counters are reset in place on the existing records, then every record is sent in one
        /// packet.
        /// </summary>
        public void ClearData()
        {
            foreach (var mapActItem in DbMapActItems)
            {
                mapActItem.Value.GetMapItemActCount = 0;
                mapActItem.Value.BattleWin = 0;
                mapActItem.Value.BattleLost = 0;
            }

            SaveData(DbMapActItems);
        }
        
        /// <summary>
        /// Returns null for an id with no record; otherwise LitJson serializes all four properties.
        /// </summary>
        public string DbMapActItemToJson(int id)
        {
            if (!DbMapActItems.ContainsKey(id))
            {
                return null;
            }
            return JsonMapper.ToJson(DbMapActItems[id]);
        }
        /// <summary>
        /// Fills every public property by name through MyString.GetValueInt, so the JSON keys must
        /// match the property names and every property must be an int. A null return tells LoadData
        /// to use an all-zero record.
        /// </summary>
        private DbMapActItem JsonToDbMapActItem(string json)
        {
            DebugTest.Print("交互物品数据："+json);
            if(json == "{}" || string.IsNullOrEmpty(json) || json == "[]") return null;
            JsonData jd = JsonMapper.ToObject(json);
            System.Reflection.PropertyInfo[] propertys = typeof(DbMapActItem).GetProperties();
            DbMapActItem dbMapActItem = new DbMapActItem();
            foreach (var propertyInfo in propertys)
            {
                propertyInfo.SetValue(dbMapActItem,MyString.GetValueInt(jd,propertyInfo.Name));
            }
            return dbMapActItem;
        }
        /// <summary>
        /// 获取当该地图物品的参与次数
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int GetMapItemActNum(int id)
        {
            // Ids with no record count as 0 interactions rather than failing.
            if (DbMapActItems.ContainsKey(id))
            {
                return DbMapActItems[id].GetMapItemActCount;
            }
            return 0;
        }
        /// <summary>
        /// 获取战斗胜利次数
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int GetBattleWinCount(int id)
        {
            // Ids with no record count as 0 wins.
            if (DbMapActItems.ContainsKey(id))
            {
                return DbMapActItems[id].BattleWin;
            }
            return 0;
        }
    }

    /// <summary>
    /// Serialized record for one map item; its property names double as the JSON keys, and the
    /// parameterless constructor is what reflection-based loading uses.
    /// </summary>
    public class DbMapActItem
    {
        public DbMapActItem(){}
        public DbMapActItem(int id, int getMapItemActCount, int battleWin, int battleLost)
        {
            Id = id;
            GetMapItemActCount = getMapItemActCount;
            BattleWin = battleWin;
            BattleLost = battleLost;
        }

        /// <summary>
        /// 地图物品id
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 获取参与次数
        /// </summary>
        public int GetMapItemActCount { get; set; }
        /// <summary>
        /// 战胜的次数
        /// </summary>
        public int BattleWin { get; set; }
        /// <summary>
        /// 战斗失败的次数
        /// </summary>
        public int BattleLost { get; set; }
    }
}
