/*
 * Keeps the game's random events ("adventures"): it loads the server's records, starts new ones
 * from config when a trigger fires, moves them through status 1 and 2 to 3 or 4, and sends every
 * change to the server as a CmdSaveAdventure packet. Server records live in AdventureServerDataDic
 * and display helpers in AdventureUtils; both are keyed by the same AdventureId and always filled
 * together. init must run before LoadData, and LoadData before any trigger method, because those
 * calls create the two dictionaries. Each record's ExInfo string "contentIndex_addressIndex" is
 * what AdventureUtil turns into display text and a map position.
 */
using ILRuntimeMVCS;
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;
using HotFix_XXGame;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using UnityEngine;
using Xiuxian.Zhangmen.Road;
using Command = Xiuxian.Zhangmen.Road.Command;

namespace HotFix_XXGame.models
{
    public class AdventureModel : MVCSModel
    {
        private GameModel _gameModel;
        private ConfigModel _configModel;
        public static string NAME = "AdventureModel";
        /// <summary>
        /// Looked up through getModel on every access rather than cached in init.
        /// </summary>
        private MapEventModel MapEventModel => getModel(MapEventModel.NAME) as MapEventModel;

        /// <summary>
        /// Config keyed by event id; every lookup by a record's EventId throws KeyNotFoundException
        /// if the server sends an id that is missing from config.
        /// </summary>
        public Dictionary<int, AdventureVo> AdventureVoDic => _configModel.AdventureVoDic;
        //服务器数据
        public Dictionary<string,AdventureInfo> AdventureServerDataDic;
        /// <summary>
        /// Filled in step with AdventureServerDataDic, so a key in one is expected in the other.
        /// </summary>
        public Dictionary<string, AdventureUtil> AdventureUtils{ get; set; }

        //配置的每天最大次数
        private int _dayMaxCount = 50;
        /// <summary>
        /// Limit on records with status 1 or 2 at once, checked through SameTimeCount.
        /// </summary>
        private int _sameTimeMaxCount = 3;
        /// <summary>
        /// Trigger types that carry an id; InformAdventureAll only accepts events whose
        /// TriggerTypeId contains the given id for these types.
        /// </summary>
        private int[] HasIdStyle { get; set; }

        /// <summary>
        /// Rebuilt by scanning every record on each read: counts records whose config has IsCounter
        /// and whose StartTime is at or after today's start from TimeUtil (FourOclock). Example: a
        /// day start of 1000 with records starting at 999 and 1200 gives 1.
        /// </summary>
        private int DayReceiveCount
        {
            get
            {
                int temp = 0;
                foreach (var variable in AdventureServerDataDic.Values)
                {
                    if (variable!=null && AdventureVoDic[variable.EventId].IsCounter)
                    {
                        int tempTime = variable.StartTime;
                        int currentTime =
                            TimeUtil.GetToadyStartTime(_gameModel.CurrentServerTime, TimeUtil.StartClass.FourOclock);
                        if (tempTime >= currentTime)
                        {
                            temp++;
                        }
                    }
                }

                return temp;
            }
        }
        /// <summary>
        /// Counts records in status 1 or 2 at any time of day, so a record started yesterday and
        /// still open takes up a slot.
        /// </summary>
        private int SameTimeCount
        {
            get
            {
                int temp = 0;
                foreach (var variable in AdventureServerDataDic.Values)
                {
                    if (variable==null)
                    {
                        continue;
                    }

                    if (variable.Status == 1 || variable.Status == 2)
                    {
                        temp++;
                    }
                }

                return temp;
            }
        }

        /// <summary>
        /// Sets the model references that almost every other method reads, so it must run first.
        /// </summary>
        public override void init()
        {
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _configModel = getModel(ConfigModel.NAME) as ConfigModel;
            HasIdStyle = new[]
            {
                100,
                101,
                102
            };
        }

        /// <summary>
        /// Replaces both dictionaries completely; a duplicate AdventureId in the list makes Add
        /// throw, leaving the dictionaries partly filled.
        /// </summary>
        public void LoadData(Google.Protobuf.Collections.RepeatedField<AdventureInfo>
            adventureInfoAdventures)
        {
            DebugTest.Print($"随机事件数量{adventureInfoAdventures.Count}");
            AdventureServerDataDic = new Dictionary<string, AdventureInfo>();
            AdventureUtils = new Dictionary<string, AdventureUtil>();
            foreach (AdventureInfo variable in adventureInfoAdventures)
            {
                AdventureServerDataDic.Add(variable.AdventureId,variable);
                AdventureUtils.Add(variable.AdventureId,new AdventureUtil(variable,AdventureVoDic[variable.EventId]));
            }
        }
        /// <summary>
        /// Wraps the serialized record in a Packet body. If the service is not registered, or is
        /// not a WebSocketService, it returns without sending, and callers still update their local
        /// dictionaries.
        /// </summary>
        public void SaveData(AdventureInfo adventureInfo)
        {
            if (!MVCSBaseData.serviceDic.ContainsKey(WebSocketService.NAME))
            {
                DebugTest.Error("AdventureModel调用WebSocketService失败");
                return ;
            }
            Packet packet = new Packet
            {
                Command = Xiuxian.Zhangmen.Road.Command.CmdSaveAdventure,
            };
            byte[] adventureInfoBytes = adventureInfo.ToByteArray();
            packet.Body = Google.Protobuf.ByteString.CopyFrom(adventureInfoBytes);
            byte[] packetBytes = packet.ToByteArray();
            WebSocketService tmpWebSocketService = MVCSBaseData.serviceDic[WebSocketService.NAME] as WebSocketService;
            if (tmpWebSocketService == null) { return; }
            tmpWebSocketService.sendMsg(packetBytes);
        }
        /// <summary>
        /// Creates a status 1 record at a random unlocked address and adds an adventure red point
        /// with key "-1"; unlike ReceiveAdventureDirect it dispatches no REFRESH_ADVENTURE.
        /// </summary>
        private void InformAdventure(int id) //开启随机事件
        {
            AdventureInfo adventureInfo = CreateNewAdventure(id, 1);
            if (adventureInfo==null)
            {
                DebugTest.Print("随机事件触发失败，触发的地点都没有解锁！");
                return;
            }
            //向服务器发送信息
            SaveData(adventureInfo);
            // Add throws if the generated AdventureId already exists; the packet has already been
            // sent by then.
            AdventureServerDataDic.Add(adventureInfo.AdventureId,adventureInfo);
            AdventureUtils.Add(adventureInfo.AdventureId,new AdventureUtil(adventureInfo,AdventureVoDic[adventureInfo.EventId]));
            var redPointService = (RedPointService) MVCSBaseData.serviceDic[RedPointService.NAME];
            redPointService.AddRedPoint(RedPointType.Adventure,"-1");
        }

        /// <summary>
        /// Also creates the record in status 1. With index -1 the address is random among unlocked
        /// maps; otherwise index picks both content and address in ConfirmVariable.
        /// </summary>
        private void ReceiveAdventureDirect(int id,int index=-1) //接受随机事件
        {
            AdventureInfo adventureInfo=CreateNewAdventure(id, 1,index);
            if (adventureInfo==null)
            {
                DebugTest.Print("随机事件触发失败，触发的地点都没有解锁！");
                return;
            }

            SaveData(adventureInfo);
            AdventureServerDataDic.Add(adventureInfo.AdventureId, adventureInfo);
            AdventureUtils.Add(adventureInfo.AdventureId,new AdventureUtil(adventureInfo,AdventureVoDic[adventureInfo.EventId]));
            Dispatcher.getInstance().dispatchEvent(GlobalEvent.REFRESH_ADVENTURE);
        }

        public void ReceiveAdventureIndirect(string adventureId) //接受随机事件
        {
            // The indexer throws for an unknown adventureId; the later status check does not guard
            // against that.
            AdventureInfo adventureInfo = AdventureServerDataDic[adventureId];
            // Only moves 1 to 2; any other status is left as it is and nothing is sent.
            if (adventureInfo.Status != 1)
            {
                return;
            }
            AdventureStatusChange(adventureInfo,2);
            //向服务器发送信息
            SaveData(adventureInfo);
        }

        public void CompleteAdventure(string adventureId) //完成随机事件
        {
            AdventureInfo adventureInfo = AdventureServerDataDic[adventureId];
            // Accepts status 1 or 2, so a record can be completed without ever being moved to 2.
            if (adventureInfo.Status != 2&&adventureInfo.Status!=1)
            {
                return;
            }
            AdventureStatusChange(adventureInfo,3);
            //向服务器发送信息
            SaveData(adventureInfo);
            // Passes 50015 as the event payload for the daily task listeners.
            Dispatcher.getInstance().dispatchEvent(GlobalEvent.DAILY_TASK_INFO_SEND, 50015);
            Dispatcher.getInstance().dispatchEvent(GlobalEvent.REFRESH_ADVENTURE);
        }

        public void FailComplete(string adventureId) //完成随机事件
        {
            AdventureInfo adventureInfo = AdventureServerDataDic[adventureId];
            // This guard makes repeated calls, such as each read of AdventureUtil.LeftTime after
            // expiry, do nothing after the first one.
            if (adventureInfo.Status != 2&&adventureInfo.Status!=1)
            {
                return;
            }
            AdventureStatusChange(adventureInfo,4);
            //向服务器发送信息
            SaveData(adventureInfo);
            Dispatcher.getInstance().dispatchEvent(GlobalEvent.REFRESH_ADVENTURE);
        }

        private void AdventureStatusChange(AdventureInfo adventureInfo,int adventureStatus)
        {
            adventureInfo.Status = adventureStatus;
            // OverTime is set only for end states; IsRefreshCycle reads it as the start of the
            // cooldown.
            if (adventureStatus == 3||adventureStatus==4)
            {
                var adventureVo = AdventureVoDic[adventureInfo.EventId];
                // OverTime is the earlier of now and the scheduled end. Example: StartTime 1000,
                // DurationTime 600, now 1800 gives 1600; now 1300 gives 1300.
                int tempTime = adventureInfo.StartTime+adventureVo.DurationTime;
                adventureInfo.OverTime = _gameModel.CurrentServerTime >tempTime? tempTime : _gameModel.CurrentServerTime;
            }
        }

        /// <summary>
        /// 用于提示随机事件判定，目前用于 地点 时间 和 cd
        /// </summary>
        public bool InformAdventureAll(int informStyle,int informStyleId = 0)
        {
            DebugTest.Print($"触发随机事件判定,判定方式{informStyle},判定id{informStyleId}");
            // Scans config in dictionary order and stops at the first event that passes. It
            // returns true once InformAdventureAllUtil passes, even if StartAdventureInformed then
            // stops because of the caps or a running record.
            foreach (var variable in AdventureVoDic)
            {
                if (!variable.Value.TriggerType.Contains(informStyle))
                {
                    continue;
                }

                if (!IsValid(variable.Key))
                {
                    continue;
                }

                if (!IsRefreshCycle(variable.Key))
                {
                    continue;
                }
                // For id-bearing trigger types, an event goes on only when its TriggerTypeId lists
                // informStyleId; the inner check repeats the outer one, so an event without the id
                // is always skipped.
                if (HasIdStyle.Contains(informStyle))
                {
                    if (variable.Value.TriggerTypeId.Contains(informStyleId)) //判定类型拥有id，而且id依旧符合（地点）
                    {
                        if (InformAdventureAllUtil(variable.Value,informStyle,informStyleId))
                        {
                            return true;
                        }
                        continue;
                    }

                    if (HasIdStyle.Contains(informStyle)) //判定类型拥有id，id不符合
                    {
                        continue;
                    }
                }
                // Reached only for trigger types without an id.
                if (InformAdventureAllUtil(variable.Value,informStyle,informStyleId))
                {
                    return true;
                }

            }
            DebugTest.Print($"此次判断随机事件全部失败,判定方式{informStyle},判定id{informStyleId}");
            return false;
        }

        /// <summary>
        /// 开启随机判定,通知,更新UI
        /// </summary>
        private void StartAdventureInformed(int id)
        {
            // Daily and simultaneous caps are checked first, then a record of the same event still
            // open blocks a second one.
            if (!CanStartAdventure())
            {
                return;
            }

            if (IsExecutingById(id))
            {
                return;
            }
            InformAdventure(id);
        }

        /// <summary>
        /// Handles trigger type 1 (entering a map). It can start several events in one call because
        /// there is no early return; CanStartAdventure is re-read after each addition, so the caps
        /// still hold. It does not check IsRefreshCycle.
        /// </summary>
        public void StartAdventureTrigger(int mapId) //触发随机事件
        {
            foreach (var variable in AdventureVoDic)
            {
                // Addresses use the form "mapId_x_y", so the first part is the map id.
                List<string> mapIdList = variable.Value.Addresses.Select((q) => q.Split('_')[0]).ToList();
                
                if (!variable.Value.TriggerType.Contains(1)) 
                {
                    continue;
                }

                if (!mapIdList.Contains(mapId.ToString()))
                {
                    continue;
                }

                if (!CanStartAdventure())
                {
                    continue;
                }
                if (!IsValid(variable.Key))
                {
                    continue;
                }

                if (IsExecutingById(variable.Key))
                {
                    continue;
                }
                // Passes the position of the first address on this map. Example: Addresses
                // ["3_10_4","7_2_2"] with mapId 7 gives index 1, so ExInfo is "1_1", or "0_1" if
                // there is only one content.
                ReceiveAdventureDirect(variable.Key, mapIdList.IndexOf(mapId.ToString()));
            }
        }

        /// <summary>
        /// Checks condition, cooldown and running records, but not the daily or simultaneous caps.
        /// </summary>
        public void StartAdventureMapEvent(int id)
        {
            if (!IsValid(id))
            {
                return;
            }

            if (!IsRefreshCycle(id))
            {
                return;
            }

            if (IsExecutingById(id))
            {
                return;
            }
            ReceiveAdventureDirect(id);
        }

        /// <summary>
        /// Skips every check, including a record of the same event already open.
        /// </summary>
        public void ForceStartAdventureMapEvent(int id)
        {
            ReceiveAdventureDirect(id);
        }

        #region Method

        private bool InformAdventureAllUtil(AdventureVo x, int informStyle, int informStyleId)
        {
            // The position of informStyle in TriggerType selects the matching TriggerTypeCondition
            // entry; -1 means the type was not found.
            int index = Utils.GetIndex(x.TriggerType, informStyle);
            if (index == -1)
            {
                Debug.LogError("随机事件判定，多个条件错误");
                return false;
            }
            if (!IsValid(x.Key, index))
            {
                DebugTest.Print($"随机事件判定失败,条件验证未通过,判定方式{informStyle},判定id{informStyleId}");
                return false;
            }
            StartAdventureInformed(x.Key);
            DebugTest.Print($"随机事件判定成功,判定方式{informStyle},判定id{informStyleId}");
            return true;
        }

        /// <summary>
        /// 符合当前门派发生事件数量上限
        /// </summary>
        /// <returns></returns>
        private bool CanStartAdventure()
        {
            return DayReceiveCount < _dayMaxCount && SameTimeCount < _sameTimeMaxCount;
        }

        /// <summary>
        /// 符合当前门派的条件
        /// </summary>
        /// <param name="id"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private bool IsValid(int id,int index=-1)
        {
            // Index -1 uses the general Condition. An index past the end of TriggerTypeCondition
            // passes with no check; otherwise MapEventModel evaluates the condition string.
            DebugTest.Print($"判断随机事件的条件,id:{id},选中的类型下标:{index}");
            AdventureVo adventureVo = AdventureVoDic[id];
            string condition;
            if (index==-1)
            {
                condition = adventureVo.Condition;
            }
            else
            {
                if(index>=adventureVo.TriggerTypeCondition.Length) return true;
                condition = adventureVo.TriggerTypeCondition[index];
            }
            DebugTest.Print("判断随机事件的条件,condition:"+condition); 
            return MapEventModel.IsValidCondition(condition);
        }

        /// <summary>
        /// 符合 刷新cd 或者 对应类型的id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private bool IsRefreshCycle(int id)
        {
            // Cooldown starts at the latest OverTime among this event's records; open records have
            // OverTime 0, and with no records the test is now > RefreshCycle.
            AdventureVo adventureVo = AdventureVoDic[id];
            int timeMax = 0;
            foreach (var variable in AdventureServerDataDic)
            {
                if (variable.Value.EventId != id)
                {
                    continue;
                }

                timeMax = variable.Value.OverTime > timeMax?variable.Value.OverTime:timeMax;
            }
            // Strict comparison. Example: last OverTime 5000 and RefreshCycle 3600 fail at now
            // 8600 and pass at 8601.
            bool flag = _gameModel.CurrentServerTime - timeMax > adventureVo.RefreshCycle;
            return flag;
        }

        /// <summary>
        /// 当前随机事件是否是进行中的(k:id对应的唯一adventureid)
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private bool IsExecutingById(int id)
        {
            // Statuses 1 and 2 are the only ones treated as open.
            return AdventureServerDataDic.Any(x => x.Value.EventId == id && (x.Value.Status == 1|| x.Value.Status == 2));
        }

        /// <summary>
        /// 创建新随机事件
        /// </summary>
        /// <param name="id"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        private AdventureInfo CreateNewAdventure(int id,int status,int index=-1)
        {
            AdventureInfo adventureInfo = new AdventureInfo
            {
                AdventureId = guid,
                EventId = id,
                ExInfo = ConfirmVariable(id, index), //根据id随机确定一个可变参数
                OverTime = 0,
                StartTime = _gameModel.CurrentServerTime,
                Status = status,
            };
            // An empty ExInfo, meaning no unlocked address, turns into null, and callers then
            // abort without sending anything.
            return string.IsNullOrEmpty(adventureInfo.ExInfo) ? null : adventureInfo;
        }

        /// <summary>
        /// 确定可变参数
        /// </summary>
        /// <param name="id"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private string ConfirmVariable(int id,int index=-1)
        {
            // Returns "contentIndex_addressIndex" or an empty string when no address could be
            // chosen.
            AdventureVo adventureVo = AdventureVoDic[id];
            int contentIndex;
            int addressIndex=-1;
            if (index==-1)
            {
                var unloackedMap = ((DaDianModel) getModel(DaDianModel.NAME)).UnlockedMapList;

                List<string> unlockedMapString = new List<string>();
                // Keeps only addresses whose map id is in DaDianModel's unlocked list; int.Parse
                // throws if the prefix is not a number.
                foreach (var variable in adventureVo.Addresses)
                {
                    int tempInt = int.Parse(variable.Split('_')[0]);

                    if (!unloackedMap.Contains(tempInt))
                    {
                        continue;
                    }

                    unlockedMapString.Add(variable);


                }

                if (unlockedMapString.Count<=0)
                {
                    return string.Empty;
                }
                // Unity's integer Random.Range excludes the upper bound, so this picks any entry
                // of the unlocked list.
                int tempCountIndex = UnityEngine.Random.Range(0,unlockedMapString.Count);
                // Maps the chosen string back to its position in the full Addresses array; if the
                // same address string appears twice, the first one wins.
                for (int i = 0; i < adventureVo.Addresses.Length; i++)
                {
                    if (unlockedMapString[tempCountIndex]!=adventureVo.Addresses[i])
                    {
                        continue;
                    }

                    addressIndex = i;
                    break;
                }
                if (addressIndex==-1)
                {
                    return string.Empty;
                }
                // The content is chosen at random, independently of the address.
                contentIndex = UnityEngine.Random.Range(0, adventureVo.Contents.Length);
            }
            else
            {
                // Clamps index to the last entry of each array. Example: index 4 with 2 contents
                // and 5 addresses gives "1_4".
                contentIndex = index >= adventureVo.Contents.Length
                    ? adventureVo.Contents.Length - 1
                    : index;
                addressIndex = index >= adventureVo.Addresses.Length
                    ? adventureVo.Addresses.Length - 1
                    : index;
            }
            string resultID = $"{contentIndex}_{addressIndex}";
            return resultID;
        }

        public static string ReplaceAddress(string content, string address)
        {
            //内容@address
            content = content.Replace("@address", TranslateAddress(address));
            return content;
        }

        public static string TranslateAddress(string address)
        {
            // Expects at least three '_' parts, map id, x and y; fewer parts or non-numeric parts
            // throw.
            string[] addressArray = address.Split('_');
            int mapId = int.Parse(addressArray[0]);
            string mapName = ((ConfigModel) MVCSBaseData.modelDic[ConfigModel.NAME]).MapConfigDic[mapId]
                .mapName;
            var wordVector = new Vector2(int.Parse(addressArray[1]), int.Parse(addressArray[2]));
            // Converts the stored world coordinates to grid coordinates on that map before
            // formatting them as "name(x,y)".
            Vector2 gridPoint = ((SingleMapModel) MVCSBaseData.modelDic[SingleMapModel.NAME])
                .getGridPointByWordPoint(wordVector, mapId);
            return string.Format("{0}({1},{2})", mapName, gridPoint.x, gridPoint.y);
        }

        #endregion
    }

    /// <summary>
    /// Display data built once from a record and its config; Content and Address do not change
    /// after construction.
    /// </summary>
    public class AdventureUtil
    {
        public AdventureUtil(AdventureInfo adventureInfo, AdventureVo adventureVo)
        {
            Id = adventureInfo.AdventureId;
            // ExInfo holds content index first and address index second, as written by
            // ConfirmVariable.
            int addressIndex = int.Parse(adventureInfo.ExInfo.Split('_')[1]);
            Address = adventureVo.Addresses[addressIndex];
            int contentIndex = int.Parse(adventureInfo.ExInfo.Split('_')[0]);
            //修改内容中的地点
            Content = AdventureModel.ReplaceAddress(adventureVo.Contents[contentIndex], Address);
        }
        public string Id { get; }
        public string Content { get; }
        public string Address { get; }
        /// <summary>
        /// Remaining time is DurationTime minus the time since StartTime. Reading it has a side
        /// effect: at zero or below it calls FailComplete, which marks an open record as status 4,
        /// sends it and dispatches a refresh. Example: start 1000, duration 600, now 1700 gives
        /// -100, and the record fails.
        /// </summary>
        public int LeftTime
        {
            get
            {
                var adventureModel = (AdventureModel) MVCSBaseData.modelDic[AdventureModel.NAME];
                var gameModel = (GameModel) MVCSBaseData.modelDic[GameModel.NAME];
                AdventureInfo adventureInfo = adventureModel.AdventureServerDataDic[Id];
                AdventureVo adventureVo = adventureModel.AdventureVoDic[adventureInfo.EventId];
                int currentLostTime = gameModel.CurrentServerTime - adventureInfo.StartTime;
                int result =  adventureVo.DurationTime - currentLostTime;
                if (result<=0)
                {
                    adventureModel.FailComplete(Id);
                }
                return result;

            }
        }

        /// <summary>
        /// These parse the raw address, so MapPosX and MapPosY are the stored coordinates, not the
        /// grid point shown by TranslateAddress.
        /// </summary>
        public int MapId => int.Parse(Address.Split('_')[0]);

        /// <summary>
        /// 已经修改随机事件坐标地点
        /// </summary>
        public int MapPosX => int.Parse(Address.Split('_')[1]);

        /// <summary>
        /// 已经修改随机事件坐标地点
        /// </summary>
        public int MapPosY => int.Parse(Address.Split('_')[2]);
    }
}
