/*
 * Keeps the player's item inventory in step with the game server, and is the path through which
 * item counts change. Adds and reductions edit NewItemModel, or the rmb and money counters on
 * GameModel for item ids 1 and 2. Changed entries are announced with UPDATE_ITEM_DATA, which this
 * service itself listens for so it can queue their DB ids. A timer then batches the queued ids
 * into one CmdSaveProp request, and ids leave the pending list only when the server's save
 * acknowledgement names them, with delayed retries on failure. Deletions send CmdDelProp at once
 * and then remove entries from the model, and slot-count helpers compare bag use with the backpack
 * capacity from SetOutModel to decide how much can be taken before the rest goes by mail.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using HotFix_XXGame.unitls.TimerTask;
using ILRuntimeMVCS;
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xiuxian.Zhangmen.Road;

/// <summary>
/// 此功能处理的是道具相关的信息    新道具处理类型 
/// 道具的数量增减全部通过此功能处理
/// </summary>
namespace HotFix_XXGame.services
{
    public class NewItemService : MVCSService, INetDataHandler
    {
        private WebSocketService _webSocketService;
        private TimerSystemService _timerSystemService;

        private NewItemModel _newItemModel;
        private ConfigModel _configModel;
        private GameModel _gameModel;
        private SetOutModel _setOutModel;

        public static string NAME = "NewItemService";
        public static bool IsRun = false;

        /// <summary>
        /// DB ids marked changed since the last flush; the insert keeps out duplicates, and
        /// UpdateProp moves them all into ToSaveDbIdList and then clears this list.
        /// </summary>
        private List<string> WaitSaveDbIdList { get; } = new List<string>();
        /// <summary>
        /// DB ids sent in save requests but not yet confirmed; an id is removed only when a
        /// successful CmdSaveProp acknowledgement lists it, so any unconfirmed id is sent again
        /// with the next flush.
        /// </summary>
        private List<string> ToSaveDbIdList { get; } = new List<string>();

        /// <summary>
        /// Counts consecutive failed save replies and is reset to 0 by any successful save. It is
        /// also the retry delay in seconds, and once it passes 3 the player is told to log in again
        /// and no retry is scheduled.
        /// </summary>
        private int _saveNetErrorCount = 0;
        /// <summary>
        /// The models and services are fetched before registering for network packets and the
        /// UPDATE_ITEM_DATA event, since both handlers use _newItemModel and _timerSystemService as
        /// soon as they run.
        /// </summary>
        protected override void init()
        {
            IsRun = false;
            _configModel = (ConfigModel) getModel(ConfigModel.NAME);
            _gameModel = (GameModel) getModel(GameModel.NAME);
            _newItemModel = (NewItemModel) getModel(NewItemModel.NAME);
            _setOutModel = (SetOutModel) getModel(SetOutModel.NAME);

            _timerSystemService = (TimerSystemService) getService(TimerSystemService.NAME);
            _webSocketService = (WebSocketService) getService(WebSocketService.NAME);
            _webSocketService.register(this);

            addEventListener(GlobalEvent.UPDATE_ITEM_DATA, UpdateItemData);
        }

        #region 道具数据更改通用处理

        /// <summary>
        /// Queues one item's DB id for saving. The event data is the DB id string, and ids that are
        /// blank or no longer in AllItemVos are ignored. Every accepted call schedules UpdateProp
        /// 0.5 seconds later under the shared SaveItemData key, and since UpdateProp sends
        /// everything queued, several changes made before it fires go out in one request.
        /// </summary>
        private void UpdateItemData(GEvent gEvent)
        {
            var data = gEvent.data.ToString();
            if (string.IsNullOrWhiteSpace(data))
            {
                return;
            }

            if (!_newItemModel.AllItemVos.ContainsKey(data))
            {
                return;
            }

            // The Contains check stops an id that changes several times before the flush from
            // being listed twice.
            if (!WaitSaveDbIdList.Contains(data))
            {
                WaitSaveDbIdList.Add(data);
            }

            _timerSystemService.AddTimeTask(TimerTaskKey.SaveItemData, UpdateProp, null, 0.5f, 1, PeTimerUnit.Second);
        }

        #endregion


        #region 网络数据回调处理

        /// <summary>
        /// Failed replies are logged and dropped for every command except CmdSaveProp, whose
        /// failures must reach OnSaveProp to drive the retry counter. Successful CmdGetProp and
        /// CmdDelProp replies need no action here.
        /// </summary>
        public void netDataHandler(Packet pkt)
        {
            if (pkt.Result != 0 && pkt.Command != Command.CmdSaveProp)
            {
                Debug.LogError($"netDataHandler（NewItemService）--CMD:{pkt.Command}  ERROR:{pkt.Error}");
                return;
            }

            switch (pkt.Command)
            {
                case Command.CmdGetProp:
                    break;
                case Command.CmdSaveProp:
                    OnSaveProp(pkt);
                    break;
                case Command.CmdDelProp:
                    break;
                default:
                    return;
            }
        }

        //收到保存回调  清空
        private void OnSaveProp(Packet pkt)
        {
            // On success only the ids listed in the AckSaveProp body are removed from
            // ToSaveDbIdList; ids that were sent but are not listed stay pending for the next
            // flush.
            if (pkt.Result == 0)
            {
                _saveNetErrorCount = 0;
                var ack = AckSaveProp.Parser.ParseFrom(pkt.Body);
                foreach (var id in ack.PropIds)
                {
                    ToSaveDbIdList.Remove(id);
                }
            }
            else
            {
                // On failure the retry waits _saveNetErrorCount seconds: 1 s after the first
                // failure, 2 s after the second and 3 s after the third. The fourth consecutive
                // failure makes the count 4, which passes the limit, shows the relogin tip and
                // schedules nothing.
                Debug.LogError($"netDataHandler（NewRoleService）--CMD:{pkt.Command}  ERROR:{pkt.Error}");
                _saveNetErrorCount++;
                if (_saveNetErrorCount > 3)
                {
                    TipNetError("道具数据异常，请重新登录！");
                    return;
                }

                _timerSystemService.AddTimeTask(TimerTaskKey.SaveItemData, UpdateProp, null, _saveNetErrorCount, 1,
                    PeTimerUnit.Second);
            }
        }

        #endregion


        /// <summary>
        /// Flushes pending saves. Waiting ids are merged into ToSaveDbIdList without duplicates, so
        /// the whole pending set goes into one ReqSaveProp, including ids from earlier failed or
        /// unconfirmed sends. Example: waiting {a, b} and pending {b, c} give a request for a, b
        /// and c.
        /// </summary>
        private void UpdateProp(object obj)
        {
            if (WaitSaveDbIdList.Count <= 0 && ToSaveDbIdList.Count <= 0)
            {
                return;
            }

            foreach (string id in WaitSaveDbIdList)
            {
                if (!ToSaveDbIdList.Contains(id))
                {
                    ToSaveDbIdList.Add(id);
                }
            }

            // Clearing here means ids queued while this request is in flight start a new waiting
            // batch.
            WaitSaveDbIdList.Clear();

            // Ids deleted from the model since they were queued are dropped here, because the
            // AllItemVos lookup below needs every remaining id to be present.
            ToSaveDbIdList.RemoveAll(id => !_newItemModel.AllItemVos.ContainsKey(id));
            var req = new ReqSaveProp();
            foreach (var id in ToSaveDbIdList)
            {
                req.Props.Add(ItemVoToPropInfo(_newItemModel.AllItemVos[id]));
            }

            _webSocketService.SendMsg(Command.CmdSaveProp, req, true);
            DebugTest.Print($"发送道具数据到服务器端，数量：{ToSaveDbIdList.Count}");
        }

        /// <summary>
        /// Sends one CmdDelProp request naming every given DB id; it does not touch the local
        /// model, so the callers here pair it with DeleteItemLocal.
        /// </summary>
        private void DeleteProp(IEnumerable<string> ids)
        {
            var req = new ReqDelProp();
            req.PropIds.AddRange(ids);
            _webSocketService.SendMsg(Command.CmdDelProp, req, true);
            DebugTest.Print($"删除道具数据到服务器端，数量：{ids?.Count()}");
        }

        /// <summary>
        /// 为玩家增加道具
        /// </summary>
        /// <param name="itemId">配置表道具Id</param>
        /// <param name="num">道具数量</param>
        /// <param name="isCast">如果是装备、法宝，isCast为是否炼制</param>
        /// <param name="owner">如果是装备、法宝，owner为归属</param>
        /// <returns></returns>
        public List<ItemVO> AddItem(int itemId, int num = 1, bool isCast = false, string owner = OwnerType.Bag)
        {
            // Item ids 1 and 2 are not inventory entries: the amount goes straight onto GameModel
            // rmb or money. The returned list holds the ItemVODic entry for that id with num set
            // to the amount, so callers can show what was gained.
            if (itemId == 1 /*仙玉*/)
            {
                _gameModel.rmb += num;
                ItemVO itemVo = _configModel.ItemVODic[itemId];
                itemVo.num = num;
                return new List<ItemVO> {itemVo};
            }
            else if (itemId == 2 /*灵石*/)
            {
                _gameModel.money += num; 
                ItemVO itemVo = _configModel.ItemVODic[itemId];
                itemVo.num = num;
                return new List<ItemVO> {itemVo};
            }

            // Other ids need an ItemVODic entry, whose is_add flag picks the branch below. Both
            // branches register new entries with ClassifyItemVo and dispatch UPDATE_ITEM_DATA so
            // that UpdateItemData queues them for saving.
            DebugTest.Print($"增加道具:{itemId},数量：{num}, 是否炼制：{isCast},归属：{owner}");
            ItemVO itemDetails = _configModel.ItemVODic[itemId];
            var ret = new List<ItemVO>();
            //不可叠加，按数量生成多个道具数据
            if (itemDetails.is_add == 0)
            {
                // Non-stackable: num separate entries of quantity 1 are created. For example, num
                // 3 gives three entries with three DB ids and three queued saves. If creation
                // fails the method returns null, and entries made in earlier passes stay in the
                // model.
                for (int i = 0; i < num; i++)
                {
                    ItemVO itemVo = _newItemModel.InitItemVoWithDbId(itemId, isCast, owner, 1);
                    if (itemVo == null)
                    {
                        DebugTest.Error("初始化道具失败");
                        return null;
                    }

                    ret.Add(itemVo);
                    _newItemModel.ClassifyItemVo(itemVo);
                    dispatchEvent(GlobalEvent.UPDATE_ITEM_DATA, itemVo.DBId);
                }
            }
            //可叠加，如果已有此归属的道具，增加数量,没有，创建新的道具数据,
            else
            {
                // Stackable: the first existing entry for this itemId with the same owner grows in
                // place, so a stack in the bag and one held by another owner are kept apart. A new
                // entry with quantity num is created only when no entry with this owner exists.
                bool needNewItem = false;
                if (_newItemModel.AllItemVosByItemId.ContainsKey(itemId) &&
                    _newItemModel.AllItemVosByItemId[itemId] != null &&
                    _newItemModel.AllItemVosByItemId[itemId].Count > 0) //这个道具有数据
                {
                    //找同一归属的
                    ItemVO thisItemVo =
                        _newItemModel.AllItemVosByItemId[itemId].FirstOrDefault(
                            q => q.Owner == owner);
                    if (thisItemVo != null)
                    {
                        thisItemVo.num += num;
                        ret.Add(thisItemVo);
                    }
                    else
                    {
                        needNewItem = true;
                    }
                }
                else
                {
                    needNewItem = true;
                }

                if (needNewItem)
                {
                    ItemVO thisItemVo = _newItemModel.InitItemVoWithDbId(itemId, isCast, owner, num);
                    if (thisItemVo == null)
                    {
                        DebugTest.Error("初始化道具失败");
                        return null;
                    }

                    ret.Add(thisItemVo);
                    _newItemModel.ClassifyItemVo(thisItemVo);
                    dispatchEvent(GlobalEvent.UPDATE_ITEM_DATA, thisItemVo.DBId);
                }
            }

            // Every returned entry refreshes the map bag view and is passed to MarkGtGf; for a
            // grown stack the entry carries its new total, not just num.
            foreach (var itemVo in ret)
            {
                dispatchEvent(GlobalEvent.REFRESH_MAPBAG1, itemVo);
                MarkGtGf(itemVo);
            }

            return ret;
        }

        /// <summary>
        /// Coroutine form of the per-item refresh that also adds red points. It yields once before
        /// each item, so when run as a coroutine the refresh for a long list is spread across
        /// frames.
        /// </summary>
        IEnumerator UpdateItemRedPoint(List<ItemVO> ret)
        {
            foreach (var itemVo in ret)
            {
                yield return 0;
                dispatchEvent(GlobalEvent.REFRESH_MAPBAG1, itemVo);
                AddItemRedPoint(itemVo);
                MarkGtGf(itemVo);
            }
        }


        /// <summary>
        /// 给玩家发送道具获取邮件
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="count"></param>
        /// <param name="title"></param>
        /// <param name="content"></param>
        /// <param name="comeType"></param>
        public void AddItemWithEmail(int itemId, int count, string title = "获得道具", string content = "道具超出上线:",
            int comeType = 0)
        {
            // Splits a grant between bag and mail using CanGetItemCount. Example: count 30 with
            // room for 25 adds 25 through AddItem and mails an entry of 5. Room for 0 mails all
            // 30, and room for 30 or more adds all 30. Mailed entries are built with InitItemVo
            // rather than InitItemVoWithDbId.
            EmailService ems = (EmailService) getService(EmailService.NAME);
            ItemVO configItemDetails = _configModel.ItemVODic[itemId];

            var itemCanGet = CanGetItemCount(itemId, count);
            if (itemCanGet == 0)
            {
                var itemVo = _newItemModel.InitItemVo(itemId);
                itemVo.num = count;
                ems.sendNewEmail(title, content, new List<ItemVO> {itemVo});
            }
            else if (itemCanGet >= count)
            {
                AddItem(itemId, count, false);
            }
            else
            {
                AddItem(itemId, itemCanGet, false);
                ItemVO itemVo = _newItemModel.InitItemVo(itemId);
                itemVo.num = count - itemCanGet;
                ems.sendNewEmail(title, content, new List<ItemVO> {itemVo});
            }

            // With comeType 1 a toast shows the full requested count, including any part that was
            // mailed.
            if (comeType == 1)
            {
                Dispatcher.getInstance()
                    .dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, $"{configItemDetails.name} X{count}");
            }

            Debug.Log("获取道具：" + itemId + "数量：" + count);
        }

        /// <summary>
        /// 减少道具
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="num"></param>
        public void ReduceItemByItemId(int itemId, int num)
        {
            // A zero amount is logged and ignored. For ids 1 and 2 the counter is reduced only
            // when it covers num; otherwise the attempt is logged and nothing changes.
            if (num == 0)
            {
                DebugTest.Error($"减少道具，数量为0，itemId：{itemId},num:{num}");
                return;
            }

            if (itemId == 1 /*仙玉*/)
            {
                if (_gameModel.rmb < num)
                {
                    DebugTest.Error($"减少仙玉失败，<需要减少的数量{num},现有有数量:{_gameModel.rmb}");
                    return;
                }

                _gameModel.rmb -= num;
                return;
            }
            else if (itemId == 2 /*灵石*/)
            {
                if (_gameModel.money < num)
                {
                    DebugTest.Error($"减少灵石失败，<需要减少的数量{num},现有有数量:{_gameModel.money}");
                    return;
                }

                _gameModel.money -= num;
                return;
            }

            DebugTest.Error($"减少道具，itemId：{itemId},num:{num}");

            // Non-stackable items are removed one entry per unit. Each pass deletes the first
            // bag-owned entry with a positive num through DeleteItem, which sends a delete request
            // and removes the entry locally. If the bag runs out partway, for example num 3 with
            // only two entries, those two are already deleted when the error is logged.
            if (_configModel.ItemVODic[itemId].is_add == 0) //不可叠加
            {
                for (int i = 0; i < num; i++)
                {
                    ItemVO itemVo = _newItemModel.AllItemVosByItemId[itemId]
                        .FirstOrDefault(q => q.Owner == OwnerType.Bag && q.num > 0); //找背包中的

                    if (itemVo == null)
                    {
                        DebugTest.Error($"减少道具失败，仓库里未找到此道具，itemId:{itemId}");
                        return;
                    }

                    DeleteItem(itemVo);
                }

                return;
            }

            #region 可叠加

            // Stackable items are taken only from the first bag-owned entry for this itemId. If it
            // holds fewer than num nothing changes; otherwise num is subtracted in place. Entries
            // held by other owners are never touched.
            if (_newItemModel.AllItemVosByItemId.ContainsKey(itemId) &&
                _newItemModel.AllItemVosByItemId[itemId].Count > 0) //这个道具有数据
            {
                ItemVO itemVo =
                    _newItemModel.AllItemVosByItemId[itemId].FirstOrDefault(q => q.Owner == OwnerType.Bag);
                if (itemVo != null) //找背包中的
                {
                    if (itemVo.num < num)
                    {
                        DebugTest.Error($"减少道具失败，仓库道具<需要减少的数量，itemId:{itemId},已有数量:{itemVo.num},需要数量：{num}");
                        return;
                    }

                    itemVo.num -= num;

                    //如果数量扣完了，且不可叠加，删除此道具
                    if (itemVo.is_add == 0 && itemVo.num == 0)
                    {
                        DeleteItem(itemVo.DBId);
                    }

                    return;
                }
            }

            // Reached when the itemId has no entries at all or none owned by the bag.
            DebugTest.Error($"减少道具失败，仓库里未找到此道具，itemId:{itemId}");

            #endregion
        }

        /// <summary>
        /// 根据道具dbId，减少道具数量
        /// </summary>
        /// <param name="dbId"></param>
        /// <param name="num"></param>
        public void ReduceItemByDbId(string dbId, int num)
        {
            // Unlike the itemId form, this targets one exact entry whatever its owner. A missing
            // entry, an empty entry or a count below num all leave it unchanged. After
            // subtracting, a non-stackable entry that reaches 0 is deleted on the server and
            // locally.
            if (num == 0)
            {
                DebugTest.Error($"减少道具，数量为0，dbId：{dbId},num:{num}");
                return;
            }

            DebugTest.Error($"减少道具，dbId：{dbId},num:{num}");
            if (!_newItemModel.AllItemVos.ContainsKey(dbId))
            {
                DebugTest.Print("需要减少的道具不存在,dbId:" + dbId);
                return;
            }

            var itemVo = _newItemModel.AllItemVos[dbId];
            if (itemVo.num == 0)
            {
                DebugTest.Print("需要减少的道具数量为0,dbId:" + dbId);
                return;
            }

            if (itemVo.num < num)
            {
                DebugTest.Print($"需要减少的道具数量不足,dbId:{dbId},已有的数量：{itemVo.num}，需要的数量:{num}");
                return;
            }

            itemVo.num -= num;
            if (itemVo.is_add == 0 && itemVo.num == 0)
            {
                DeleteItem(itemVo.DBId);
            }
        }

        /// <summary>
        /// 删除账号所有道具
        /// </summary>
        public void DeleteAllItems()
        {
            // Keys.ToList copies the ids into a new list before DeleteItems starts removing
            // entries, so the removal does not run over the dictionary's live key collection.
            DeleteItems(_newItemModel.AllItemVos.Keys.ToList());
        }

        /// <summary>
        /// 仓库超出上限，移除道具出仓库
        /// </summary>
        /// <param name="itemDbIds"></param>
        public void DeleteItems(List<string> itemDbIds)
        {
            // An empty list returns before any request is sent. Otherwise one CmdDelProp covers
            // all the ids and each is then removed locally, so every id must still be a key in
            // AllItemVos for the local lookup.
            if (itemDbIds.Count == 0)
            {
                return;
            }

            DeleteProp(itemDbIds);
            foreach (var itemDbId in itemDbIds)
            {
                DeleteItemLocal(_newItemModel.AllItemVos[itemDbId]);
            }
        }

        /// <summary>
        /// Rejects a blank id, then deletes on the server and locally. The local step looks the
        /// entry up by id, so the entry must exist in AllItemVos.
        /// </summary>
        public void DeleteItem(string itemDbId)
        {
            if (string.IsNullOrWhiteSpace(itemDbId))
            {
                DebugTest.Error("需要删除的道具dbid为空！");
                return;
            }

            DeleteProp(new[] {itemDbId});
            DeleteItemLocal(_newItemModel.AllItemVos[itemDbId]);
        }

        /// <summary>
        /// Works like the string overload but reads the id from the entry. The local step still
        /// goes through AllItemVos with that id, not through the object passed in.
        /// </summary>
        public void DeleteItem(ItemVO itemVo)
        {
            string itemDbId = itemVo.DBId;
            if (string.IsNullOrWhiteSpace(itemDbId))
            {
                DebugTest.Error("需要删除的道具dbid为空！");
                return;
            }

            DeleteProp(new[] {itemDbId});
            DeleteItemLocal(_newItemModel.AllItemVos[itemDbId]);
        }

        /// <summary>
        /// Local removal is done entirely by NewItemModel.SubClassifyItemVo; no save is queued and
        /// no red point changes here.
        /// </summary>
        private void DeleteItemLocal(ItemVO itemVo)
        {
            _newItemModel.SubClassifyItemVo(itemVo);
        }

        /// <summary>
        /// 将道具的数据转成服务器需要的json数据格式
        /// </summary>
        /// <param name="itemVo"></param>
        /// <returns></returns>
        public JsonData ItemVoToJson(ItemVO itemVo)
        {
            // Every item gets an owner key. The full attribute set is written only for types 200
            // to 299 (type / 100 == 2 in integer division, so 263 / 100 is 2), 400 and 500. Any
            // other type serializes to the owner alone.
            JsonData json = new JsonData();
            json["owner"] = itemVo.Owner;

            //封印忽略
            if (itemVo.type / 100 == 2 || itemVo.type == 400 || itemVo.type == 500)
            {
                json["kong"] = itemVo.Kong; //是必须的
                json["kNum"] = itemVo.KongFumoCount; //是必须的
                json["tsKong"] = itemVo.TsKong; //必须有
                json["tskNum"] = itemVo.TsKongFumoCount; //可能为空
                json["attrAdd"] = itemVo.attrAdd.ToString(); //可能为空
                json["tp"] = itemVo.tp; //必须有
                json["gj"] = itemVo.gj; //必须有
                json["hfsm"] = itemVo.hfsm; //可能为0

                json["hp"] = itemVo.fightData.hp; //必须有
                json["mp"] = itemVo.fightData.mp; //必须有 
                json["at"] = itemVo.fightData.at; //可能为0
                json["acc"] = itemVo.fightData.acc; //可能为0
                json["wf"] = itemVo.fightData.wf; //必须有
                json["mf"] = itemVo.fightData.mf; //必须有

                json["bj"] = itemVo.fightData.bj; //必须有
                json["bjHurt"] = itemVo.fightData.bjHurt; //必须有
                json["sb"] = itemVo.fightData.sb; //可能为0
                json["rx"] = itemVo.fightData.rx; //必须有
                json["zx"] = itemVo.fightData.zx; //可能为0
                json["xx"] = itemVo.fightData.xx; //可能为0

                json["hf"] = itemVo.fightData.hf; //必须有
                json["js"] = itemVo.fightData.js; //必须有
                json["lj"] = itemVo.fightData.lj; //必须有
                json["fj"] = itemVo.fightData.fj; //必须有
                json["coo"] = itemVo.fightData.coo; //必须有
                json["speed"] = itemVo.fightData.speed; //可能为0

                json["subHurt"] = itemVo.fightData.subHurt; //必须有
                json["fs"] = itemVo.fightData.fs; //可能为0

                json["dz"] = itemVo.fightData.dz; //可能为0
                json["addHurt"] = itemVo.fightData.addHurt; //必须有
                json["kb"] = itemVo.fightData.kb; //可能为0


                //特殊处理，附加包
                if (itemVo.addFightDataArr != null && itemVo.addFightDataArr.Length > 0)
                {
                    json["afdl"] = itemVo.addFightDataArr.Length; //附加包的长度
                    int len = itemVo.addFightDataArr.Length;
                    for (int i = 0; i < len; i++)
                    {
                        if (itemVo.addFightDataArr[i] != null)
                        {
                            json["afd_" + i] = 1;
                            json["hp_" + i] = itemVo.addFightDataArr[i].hp;
                            json["mp_" + i] = itemVo.addFightDataArr[i].mp;
                            json["at_" + i] = itemVo.addFightDataArr[i].at;
                            json["acc_" + i] = itemVo.addFightDataArr[i].acc;
                            json["wf_" + i] = itemVo.addFightDataArr[i].wf;
                            json["mf_" + i] = itemVo.addFightDataArr[i].mf;

                            json["bj_" + i] = itemVo.addFightDataArr[i].bj;
                            json["bjHurt_" + i] = itemVo.addFightDataArr[i].bjHurt;
                            json["sb_" + i] = itemVo.addFightDataArr[i].sb;
                            json["rx_" + i] = itemVo.addFightDataArr[i].rx;
                            json["xx_" + i] = itemVo.addFightDataArr[i].xx;

                            json["hf_" + i] = itemVo.addFightDataArr[i].hf;
                            json["js_" + i] = itemVo.addFightDataArr[i].js;
                            json["lj_" + i] = itemVo.addFightDataArr[i].lj;
                            json["fj_" + i] = itemVo.addFightDataArr[i].fj;
                            json["coo_" + i] = itemVo.addFightDataArr[i].coo;
                            json["speed_" + i] = itemVo.addFightDataArr[i].speed;

                            json["subHurt_" + i] = itemVo.addFightDataArr[i].subHurt;
                            json["fs_" + i] = itemVo.addFightDataArr[i].fs;

                            json["dz_" + i] = itemVo.addFightDataArr[i].dz;
                            json["addHurt_" + i] = itemVo.addFightDataArr[i].addHurt;
                            json["kb_" + i] = itemVo.addFightDataArr[i].kb;
                        }
                        else
                        {
                            json["afd_" + i] = 0;
                            json["afpid_" + i] = -1;
                        }
                    }
                }
                else
                {
                    // A null or empty array writes afdl 0 and no suffixed keys.
                    json["afdl"] = 0; //附加包的长度
                }
            }

            return json;
        }

        /// <summary>
        /// Builds the save record: the DB id, config item id and quantity go in as fields, and
        /// everything else goes into Attrib as the JSON string from ItemVoToJson. UpdateProp uses
        /// the default flag 2.
        /// </summary>
        private PropInfo ItemVoToPropInfo(ItemVO itemVo, int flag = 2)
        {
            PropInfo info = new PropInfo
            {
                PropId = itemVo.DBId,
                ItemId = itemVo.itemId,
                Quantity = itemVo.num,
                Flag = flag
            };

            JsonData data = ItemVoToJson(itemVo);
            info.Attrib = data.ToJson();
            return info;
        }


        /// <summary>
        /// Only entries that occupy the bag (isInbag not 0) and are owned by the bag get a red
        /// point. Types 200 to 299 and ITEM_TYPE_FABAO also refresh equipment red points, and
        /// ITEM_TYPE_GONGFA or ITEM_TYPE_TIANFU refresh the other group.
        /// </summary>
        private void AddItemRedPoint(ItemVO itemVo)
        {
            if (itemVo.isInbag == 0 || itemVo.Owner != OwnerType.Bag)
            {
                return;
            }

            RedPointService redPointService = (RedPointService) getService(RedPointService.NAME);
            redPointService.AddRedPointItem(itemVo);

            if (itemVo.type / 100 == 2 || itemVo.type == ItemTypeId.ITEM_TYPE_FABAO) //装备受到道具影响
            {
                redPointService.RefreshRedPointEquip();
            }

            if (itemVo.type == ItemTypeId.ITEM_TYPE_GONGFA || itemVo.type == ItemTypeId.ITEM_TYPE_TIANFU) //更改功法、天赋 红点
            {
                redPointService.RefreshRedPointGt();
            }
        }

        /// <summary>
        /// Reports ITEM_TYPE_GONGFA entries as kind 1 with gtId and ITEM_TYPE_TIANFU entries as
        /// kind 2 with gfId. The report goes to DaDianService, fetched from MVCSBaseData.serviceDic
        /// directly, and other types are not reported.
        /// </summary>
        private void MarkGtGf(ItemVO itemVo)
        {
            if (itemVo.type == ItemTypeId.ITEM_TYPE_GONGFA)
            {
                DaDianService kb = (DaDianService) MVCSBaseData.serviceDic[DaDianService.NAME];
                kb.AddGetGTorGf(1, itemVo.gtId);
            }
            else if (itemVo.type == ItemTypeId.ITEM_TYPE_TIANFU)
            {
                DaDianService kb = (DaDianService) MVCSBaseData.serviceDic[DaDianService.NAME];
                kb.AddGetGTorGf(2, itemVo.gfId);
            }
        }

        /// <summary>
        /// Sums slot use over every entry in AllItemVos whatever its owner; GetSlotCountByItem
        /// returns 0 for entries with isInbag 0 or num 0.
        /// </summary>
        public int GetCurrentSlotCount()
        {
            int slotCount = 0;
            foreach (var vo in _newItemModel.AllItemVos)
            {
                slotCount += GetSlotCountByItem(vo.Value);
            }

            return slotCount;
        }

        /// <summary>
        /// Slots are num / maxAdd rounded up, written in integers as (num - 1) / maxAdd + 1.
        /// Example: with maxAdd 10, num 25 gives 24 / 10 + 1 = 3, num 10 gives 1 and num 11 gives
        /// 2. Non-stackable or unlimited (maxAdd -1) entries take 1 slot.
        /// </summary>
        private int GetSlotCountByItem(ItemVO itemVo)
        {
            if (itemVo.num == 0 || itemVo.isInbag == 0) //不占用格子
            {
                return 0;
            }

            if (itemVo.is_add == 0 || itemVo.maxAdd == -1) //不可叠加或者无限制堆叠
            {
                return 1;
            }

            return (itemVo.num - 1) / itemVo.maxAdd + 1;
        }

        /// <summary>
        /// Applies the same rule to a planned count of an itemId, read from its config entry. It
        /// has no isInbag check, so it counts the items as if they sit in the bag.
        /// </summary>
        private int GetSlotCountByItem(int itemId, int count)
        {
            ItemVO itemVoConfig = _configModel.ItemVODic[itemId];
            if (count == 0) //不占用格子
            {
                return 0;
            }

            if (itemVoConfig.is_add == 0 || itemVoConfig.maxAdd == -1) //不可叠加或者无限制堆叠
            {
                return 1;
            }

            return (count - 1) / itemVoConfig.maxAdd + 1;
        }

        /// <summary>
        /// Returns how many of count fit. Free slots are the backpack capacity for the current
        /// backpackLv minus GetCurrentSlotCount, and unlimited stacks (maxAdd -1) always fit.
        /// Otherwise the result is the room left in the slots the bag stack already uses plus the
        /// free slots. Example: capacity 50, 48 used, maxAdd 10, 15 owned, count 30. That needs 3
        /// slots with 2 free, so (2 + 2) * 10 - 15 = 25 fit. Max with 0 keeps an over-full bag from
        /// giving a negative result.
        /// </summary>
        public int CanGetItemCount(int itemId, int count)
        {
            ItemVO itemVoConfig = _configModel.ItemVODic[itemId];
            int currentSlotCount = GetCurrentSlotCount();
            int backSlotCount = _setOutModel.getBackpackConfig(_setOutModel.backpackLv).rongliang - currentSlotCount;
            int needSlotCount = GetSlotCountByItem(itemId, count);
            if (backSlotCount >= needSlotCount || itemVoConfig.maxAdd == -1)
            {
                return count;
            }

            int ownCount = GetCountByItemId(itemId);
            return Mathf.Max(0, Mathf.Min((GetSlotCountByItem(itemId, ownCount) + backSlotCount) * itemVoConfig.maxAdd - ownCount, count));
        }

        /// <summary>
        /// Contents are the entries whose Owner is the chest's DB id. They are collected first so
        /// the adds and deletes below don't change AllItemVos while it is being enumerated. Each
        /// content goes to the bag with its full num through AddItem, its own entry is deleted, and
        /// the chest entry is deleted last.
        /// </summary>
        public void OpenChest(ItemVO itemVo)
        {
            //找到打开的道具
            List<ItemVO> petGetVo = new List<ItemVO>();
            foreach (var keyValuePair in _newItemModel.AllItemVos)
            {
                if (keyValuePair.Value.Owner == itemVo.DBId && keyValuePair.Value.num > 0)
                {
                    petGetVo.Add(keyValuePair.Value);
                }
            }


            foreach (var vo in petGetVo)
            {
                AddItem(vo.itemId, vo.num, false);

                DeleteItem(vo);
            }

            DeleteItem(itemVo);
        }


        /// <summary>
        /// Returns the first entry of itemId with the given owner, or null when there is none.
        /// </summary>
        public ItemVO GetFirstItemVoByItemId(int itemId, string owner = OwnerType.Bag)
        {
            if (_newItemModel.AllItemVosByItemId.ContainsKey(itemId) &&
                _newItemModel.AllItemVosByItemId[itemId] != null &&
                _newItemModel.AllItemVosByItemId[itemId].Count > 0) //这个道具有数据
            {
                ItemVO itemVo =
                    _newItemModel.AllItemVosByItemId[itemId].FirstOrDefault(q => q.Owner == owner); //找指定归属的
                return itemVo;
            }

            return null;
        }

        /// <summary>
        /// 获取所有符合条件的装备（道具类型）
        /// </summary>
        /// <param name="type">带小类型的3位类型，不是大类型，如勾玉：263</param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public List<ItemVO> GetItemByType(int type, int childType = -1, string owner = OwnerType.Bag)
        {
            return _newItemModel.GetItemByType(type, childType, owner);
        }


        /// <summary>
        /// 获取所有装备
        /// </summary>
        /// <param name="type">
        /// 0无类型装备
        /// 1武器
        /// 2衣服
        /// 3鞋子
        /// 5勾玉
        /// 500法宝
        /// </param>
        /// <returns></returns>
        [Obsolete("请使用 GetItemByType")]
        public List<ItemVO> GetEquip(int type, string owner = OwnerType.Bag)
        {
            // Scans EquipItemVos for entries with the given owner and keeps those matching the
            // type category. TYPE_NULL keeps all of them, weapons match a range of types, and the
            // other categories match one exact type each. TYPE_HUIMO skips every entry, and an
            // unknown type logs once per owner-matching entry and returns an empty list.
            List<ItemVO> ret = new List<ItemVO>();

            foreach (var keyValuePair in _newItemModel.EquipItemVos)
            {
                if (keyValuePair.Value.Owner != owner)
                {
                    continue;
                }

                switch (type)
                {
                    case ItemUse.TYPE_HUIMO:
                        continue;
                    case ItemUse.TYPE_NULL:
                        ret.Add(keyValuePair.Value);
                        break;
                    case ItemUse.TYPE_WEAPON:
                        if (keyValuePair.Value.type < ItemUse.TYPE_BEGIN_WEAPON ||
                            keyValuePair.Value.type > ItemUse.TYPE_END_WEAPON)
                        {
                            continue;
                        }

                        ret.Add(keyValuePair.Value);
                        break;
                    case ItemUse.TYPE_CLOTH:
                        if (keyValuePair.Value.type != ItemUse.TYPE_BEGIN_CLOTH)
                        {
                            continue;
                        }

                        ret.Add(keyValuePair.Value);
                        break;
                    case ItemUse.TYPE_BOOT:
                        if (keyValuePair.Value.type != ItemUse.TYPE_BEGIN_BOOT)
                        {
                            continue;
                        }

                        ret.Add(keyValuePair.Value);
                        break;
                    case ItemUse.TYPE_GJ:
                        if (keyValuePair.Value.type != ItemUse.TYPE_BEGIN_JADE)
                        {
                            continue;
                        }

                        ret.Add(keyValuePair.Value);
                        break;
                    case ItemUse.TYPE_BEGIN_FABAO:
                        if (keyValuePair.Value.type != ItemUse.TYPE_BEGIN_FABAO)
                        {
                            continue;
                        }

                        ret.Add(keyValuePair.Value);
                        break;
                    default:
                        DebugTest.Error($"查找装备错误,type:{type},owner:{owner}");
                        break;
                }
            }

            return ret;
        }

        /// <summary>
        /// 获取拥有某道具的数量
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public int GetCountByItemId(int itemId)
        {
            // Ids 1 and 2 read the GameModel counters. For other ids only the num of the first
            // bag-owned entry is returned, and entries held by other owners are not counted.
            if (itemId == 1 /*仙玉*/)
            {
                return _gameModel.rmb;
            }
            else if (itemId == 2 /*灵石*/)
            {
                return _gameModel.money;
            }
            else
            {
                foreach (var keyValuePair in _newItemModel.AllItemVosByItemId)
                {
                    if (keyValuePair.Key == itemId && keyValuePair.Value.Count > 0)
                    {
                        ItemVO itemVo = keyValuePair.Value.FirstOrDefault(q => q.Owner == OwnerType.Bag);
                        return itemVo == null ? 0 : itemVo.num;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// 根据itemId获取名字
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public string GetNameByItemId(int itemId)
        {
            return _configModel.ItemVODic[itemId].name;
        }

        /// <summary>
        /// Lists the itemIds of ITEM_TYPE_FABAO entries in EquipItemVos, whatever their owner. lv 0
        /// means any level; any other value keeps only that level. An itemId appears once per
        /// matching entry, so it can appear more than once.
        /// </summary>
        public List<int> GetFaBaoIdList(int lv = 0)
        {
            List<int> fabaoIdList = new List<int>();
            foreach (var itemVo in _newItemModel.EquipItemVos)
            {
                if (lv != 0)
                {
                    if (itemVo.Value.type == ItemTypeId.ITEM_TYPE_FABAO && itemVo.Value.lv == lv)
                    {
                        fabaoIdList.Add(itemVo.Value.itemId);
                    }
                }
                else if (itemVo.Value.type == ItemTypeId.ITEM_TYPE_FABAO)
                {
                    fabaoIdList.Add(itemVo.Value.itemId);
                }
            }

            return fabaoIdList;
        }

        /// <summary>
        /// Builds a string of the level followed by a category digit. Example: lv 3 on a
        /// TYPE_BEGIN_JADE entry gives "31". Types above 200 and below TYPE_END_WEAPON give "0",
        /// TYPE_BEGIN_BOOT gives "2" and TYPE_BEGIN_CLOTH gives "3". Any other type gives the level
        /// alone, such as "3".
        /// </summary>
        public string GetTypeIdEquip(ItemVO itemVo)
        {
            string i = itemVo.lv.ToString();
            string str = "";
            if (itemVo.type > 200 && itemVo.type < ItemUse.TYPE_END_WEAPON)
            {
                str = "0";
            }
            else if (itemVo.type == ItemUse.TYPE_BEGIN_JADE)
            {
                str = "1";
            }
            else if (itemVo.type == ItemUse.TYPE_BEGIN_BOOT)
            {
                str = "2";
            }
            else if (itemVo.type == ItemUse.TYPE_BEGIN_CLOTH)
            {
                str = "3";
            }

            return i + str;
        }
    }
}
