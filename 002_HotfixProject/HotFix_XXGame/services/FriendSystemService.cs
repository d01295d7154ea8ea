/*
 * Sends the friend-system requests through the web socket service and turns the replies into
 * cached lists, red points and UI events. Each request method wraps an optional protobuf request
 * body in a Packet and sends its bytes. Replies come back through netDataHandler, which switches
 * on the packet's Command. Several replies send a follow-up request, so a delete or blacklist
 * change leads to a fresh list reply that refills the cache and the view. The friend and blacklist
 * caches are null until those list replies fill them, and init has to run first so the socket
 * service and models are set before anything is sent.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using System.Collections.Generic;
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.services
{
    public class FriendSystemService : MVCSService, INetDataHandler
    {
        private WebSocketService _webSocketService;
        private RedPointService _redPointService;
        private FriendModel _friendModel;
        private GameModel _gameModel;

        /// <summary>
        /// Caches from the most recent friend-list and blacklist replies; each reply replaces the
        /// whole list rather than merging into it.
        /// </summary>
        private RepeatedField<FriendInfo> _friendInfos;
        private RepeatedField<FriendInfo> _blackLists;

        public const string FriendList = "obj_btn_1";
        public const string FriendAdd = "obj_btn_2";
        public const string FriendApply = "obj_btn_3";
        public const string BlackList = "obj_btn_4";

        public static string NAME = "FriendSystemService";

        /// <summary>
        /// Looked up from the service registry on every read rather than stored in a field.
        /// </summary>
        private TaskService _taskService { get { return getService(TaskService.NAME) as TaskService; } }
        private AffairTaskService _affairTaskService { get { return getService(AffairTaskService.NAME) as AffairTaskService; } }

        /// <summary>
        /// Returns the cached friend list, or null while nothing is cached; in that case the read
        /// also sends a list request, so a caller that gets null can wait for SHOW_FRIEND_LIST.
        /// Every null read sends another request.
        /// </summary>
        public RepeatedField<FriendInfo> FriendInfos
        {
            get
            {
                if (_friendInfos != null)
                {
                    return _friendInfos;
                }
                GetFriendList();
                return null;
            }
            set
            {
                _friendInfos = value;
            }
        }
        /// <summary>
        /// Set to the list size by each friend-list reply, then raised by one for each accepted
        /// entry in an AddFriendReply reply, so it can run ahead of FriendInfos.Count until the
        /// next list reply resets it.
        /// </summary>
        public int FriendCount
        {
            get;
            private set;
        }

        /// <summary>
        /// Same lazy pattern as FriendInfos: a read returns null and sends a blacklist request
        /// until the first blacklist reply fills the cache.
        /// </summary>
        public RepeatedField<FriendInfo> BlackLists
        {
            get
            {
                if (_blackLists != null)
                {
                    return _blackLists;
                }
                GetBlackList();
                return null;
            }
            set
            {
                _blackLists = value;
            }
        }


        protected override void init()
        {
            _webSocketService = getService(WebSocketService.NAME) as WebSocketService;
            _redPointService = getService(RedPointService.NAME) as RedPointService;
            _friendModel = getModel(FriendModel.NAME) as FriendModel;
            _gameModel = getModel(GameModel.NAME) as GameModel;
            // Hands this object to the socket service as its INetDataHandler; the socket service
            // must be fetched above, since every request method below sends through it.
            _webSocketService.register(this);
        }


        /// <summary>
        /// 好友相关信息
        /// </summary>
        public void GetFriendAboutInfo()
        {
            // Bodyless request: only Command is set. Its reply drives both the Friend_3 and
            // Friend_yj red points in netDataHandler.
            var bytes = new Packet()
            {
                Command = Command.CmdFriendAboutInfo
            }.ToByteArray();

            _webSocketService.sendMsg(bytes);
        }

        // 送好友友情点
        public void SendFp(int id)
        {
            var pkt = new Packet()
            {
                Command = Command.CmdSendFriendPoint,
            };

            // Two-stage encoding used by every request that has a body: the request message is
            // serialised, copied into Packet.Body as a ByteString, and then the whole Packet is
            // serialised and sent.
            var req = new ReqSendFriendPoint()
            {
                Uid = id
            }.ToByteArray();
            pkt.Body = ByteString.CopyFrom(req);

            var bytes = pkt.ToByteArray();
            _webSocketService.sendMsg(bytes);
        }

        // 领取好友友情点
        public void ReceiveFp(int id)
        {
            // Client-side caps checked before sending: if total friend points have reached
            // FriendPointMax, or today's received count has reached FriendPointDayMax, a toast is
            // shown and no packet goes out. For example, FriendPointDay 10 with FriendPointDayMax
            // 10 stops at the second check.
            if (_gameModel.FriendPoint >= _friendModel.FriendPointMax)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "友情点达到上限");
                return;
            }

            if (_friendModel.FriendPointDay >= _friendModel.FriendPointDayMax)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "当天领取的友情点达到上限");
                return;
            }

            var pkt = new Packet()
            {
                Command = Command.CmdReceiveFriendPoint,
            };

            var req = new ReqReceiveFriendPoint()
            {
                Uid = id
            }.ToByteArray();
            pkt.Body = ByteString.CopyFrom(req);

            var bytes = pkt.ToByteArray();
            _webSocketService.sendMsg(bytes);
        }

        /// <summary>
        /// 判断是否可以领取友情点
        /// </summary>
        /// <returns></returns>
        private bool IsCanReceiveFp()
        {
            if (_gameModel.FriendPoint >= _friendModel.FriendPointMax)
            {
                return false;
            }

            if (_friendModel.FriendPointDay >= _friendModel.FriendPointDayMax)
            {
                return false;
            }

            // Once both caps pass, the result is true at the first friend whose FpAvailable equals
            // 1, and false if no friend has that value.
            foreach (var item in FriendInfos)
            {
                if (item.FpAvailable == 1)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 获取好友列表
        /// </summary>
        public void GetFriendList()
        {
            var bytes = new Packet()
            {
                Command = Command.CmdGetFriendList
            }.ToByteArray();

            _webSocketService.sendMsg(bytes);
        }

        /// <summary>
        /// 删除好友
        /// </summary>
        /// <param name="id"></param>
        public void DeleteFriend(int id)
        {
            // The reply carries only a result; on success netDataHandler requests the friend list
            // again to refresh the cache and view.
            var pkt = new Packet()
            {
                Command = Command.CmdDelFriend,
            };

            var req = new ReqDelFriend()
            {
                Uid = id
            }.ToByteArray();
            pkt.Body = ByteString.CopyFrom(req);

            var bytes = pkt.ToByteArray();
            _webSocketService.sendMsg(bytes);
        }

        /// <summary>
        /// 推荐好友
        /// </summary>
        public void SelectUsers(int id = 0)
        {
            // Sends the given Uid in the recommend request, which is 0 when the default is used.
            // The reply's Friends list goes straight to SHOW_FRIEND_SELECT and is not cached.
            var pkt = new Packet()
            {
                Command = Command.CmdGetFriendRecommend,
            };

            var req = new ReqGetFriendRecommend() { Uid = id }.ToByteArray();
            pkt.Body = ByteString.CopyFrom(req);

            var bytes = pkt.ToByteArray();
            _webSocketService.sendMsg(bytes);
        }

        /// <summary>
        /// 添加好友（多个）
        /// </summary>
        /// <param name="ids"></param>
        public void AddFriend(IEnumerable<int> ids)
        {
            var pkt = new Packet()
            {
                Command = Command.CmdAddFriendApply,
            };

            // All ids go into a single apply request's FriendIds in the order given; an empty
            // sequence still sends a request with no ids. This overload does not update the affair
            // task count.
            var req = new ReqAddFriendApply();
            req.FriendIds.AddRange(ids);

            var body = req.ToByteArray();
            pkt.Body = ByteString.CopyFrom(body);

            var bytes = pkt.ToByteArray();
            _webSocketService.sendMsg(bytes);
        }

        /// <summary>
        /// 添加好友
        /// </summary>
        /// <param name="id"></param>
        public void AddFriend(int id)
        {
            var pkt = new Packet()
            {
                Command = Command.CmdAddFriendApply,
            };

            // The collection initialiser adds the single id to FriendIds, which is a read-only
            // repeated field on the generated message.
            var req = new ReqAddFriendApply() { FriendIds = { id } };

            var body = req.ToByteArray();
            pkt.Body = ByteString.CopyFrom(body);

            var bytes = pkt.ToByteArray();
            _webSocketService.sendMsg(bytes);

            // Counts one towards the affair-task target right after sending, before and regardless
            // of the server's reply; the multi-id overload makes no such call.
            _affairTaskService.UpdateCount(TargetType.Other, "2900", 1, true);
        }

        /// <summary>
        /// 获取好友申请列表
        /// </summary>
        public void GetApplyList()
        {
            // Besides the list event, the reply sets or clears the Friend_3 red point depending on
            // whether the application list is empty.
            byte[] bytes = new Packet()
            {
                Command = Command.CmdGetFriendApply
            }.ToByteArray();

            _webSocketService.sendMsg(bytes);
        }

        /// <summary>
        /// 通过好友申请
        /// </summary>
        /// <param name="friendInfoUid"></param>
        public void OnYesApply(int friendInfoUid)
        {
            // Accept and reject share one command and differ only in Reply; replies to both are
            // handled by the AddFriendReply case.
            var pkt = new Packet()
            {
                Command = Command.CmdAddFriendReply
            };

            var req = new ReqAddFriendReply()
            {
                Reply = 1,  // 接受
                FriendIds = { friendInfoUid }
            }.ToByteArray();
            pkt.Body = ByteString.CopyFrom(req);

            var bytes = pkt.ToByteArray();
            _webSocketService.sendMsg(bytes);
        }

        /// <summary>
        /// 拒绝好友申请
        /// </summary>
        /// <param name="friendInfoUid"></param>
        public void OnNoApply(int friendInfoUid)
        {
            var pkt = new Packet()
            {
                Command = Command.CmdAddFriendReply
            };

            var req = new ReqAddFriendReply()
            {
                Reply = 2,  // 拒绝
                FriendIds = { friendInfoUid }
            }.ToByteArray();
            pkt.Body = ByteString.CopyFrom(req);

            var bytes = pkt.ToByteArray();
            _webSocketService.sendMsg(bytes);
        }


        /// <summary>
        /// 获取黑名单
        /// </summary>
        public void GetBlackList()
        {
            byte[] bytes = new Packet()
            {
                Command = Command.CmdGetBlacklist
            }.ToByteArray();

            _webSocketService.sendMsg(bytes);
        }

        /// <summary>
        /// 添加黑名单
        /// </summary>
        public void AddBlackList(int id)
        {
            // On success the reply handler refetches the friend list, not the blacklist.
            var pkt = new Packet()
            {
                Command = Command.CmdAddBlacklist
            };

            var req = new ReqAddBlackList()
            {
                Uid = id
            }.ToByteArray();
            pkt.Body = ByteString.CopyFrom(req);

            var bytes = pkt.ToByteArray();
            _webSocketService.sendMsg(bytes);
        }

        /// <summary>
        /// 从黑名单移除
        /// </summary>
        /// <param name="id"></param>
        public void RemoveBlackList(int id)
        {
            // On success the reply handler refetches the blacklist.
            var pkt = new Packet()
            {
                Command = Command.CmdDelBlacklist
            };

            var req = new ReqDelBlackList()
            {
                Uid = id
            }.ToByteArray();
            pkt.Body = ByteString.CopyFrom(req);

            var bytes = pkt.ToByteArray();
            _webSocketService.sendMsg(bytes);
        }

        /// <summary>
        /// Called with each reply packet. It parses pkt.Body with the ack type that matches the
        /// Command and does nothing for commands without a case. In the cases that check
        /// pkt.Result, any nonzero value shows pkt.Error as a toast and returns before the success
        /// path.
        /// </summary>
        public void netDataHandler(Packet pkt)
        {
            switch (pkt.Command)
            {
                case Command.CmdGetFriendList:
                    // One reply refreshes three things: today's received count in the model, the
                    // cached list, and FriendCount. The same Friends list is then passed with
                    // SHOW_FRIEND_LIST.
                    var resp = AckGetFriendList.Parser.ParseFrom(pkt.Body);
                    _friendModel.FriendPointDay = resp.FpReceiveCount;
                    FriendInfos = resp.Friends;
                    FriendCount = FriendInfos.Count;
                    dispatchEvent(GlobalEvent.SHOW_FRIEND_LIST, resp.Friends);
                    break;
                case Command.CmdGetFriendRecommend:
                    var selectResp = AckGetFriendRecommend.Parser.ParseFrom(pkt.Body);
                    dispatchEvent(GlobalEvent.SHOW_FRIEND_SELECT, selectResp.Friends);
                    break;
                case Command.CmdGetFriendApply:
                    var applyRep = AckGetFriendApply.Parser.ParseFrom(pkt.Body);
                    // A non-empty application list sets the Friend_3 red point and an empty one
                    // clears it, so each of these replies keeps the marker in step with the
                    // server.
                    if (applyRep.ApplyList.Count > 0)
                    {
                        _redPointService.AddRedPoint(RedPointType.Friend_3, "-1");

                    }
                    else
                    {
                        _redPointService.RemoveRedPoint(RedPointType.Friend_3, -1);
                    }

                    dispatchEvent(GlobalEvent.SHOW_FRIEND_APPLY, applyRep.ApplyList);
                    break;
                case Command.CmdDelFriend:
                    if (pkt.Result != 0)
                    {
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, pkt.Error);
                        return;
                    }

                    // Refetch so FriendInfos and FriendCount come from a new list reply instead of
                    // being edited locally.
                    GetFriendList();

                    break;
                case Command.CmdAddFriendApply:
                    if (pkt.Result != 0)
                    {
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, pkt.Error);
                        return;
                    }
                    break;
                case Command.CmdAddFriendReply:
                    // Each result is handled separately: a nonzero Code shows that entry's Desc,
                    // and a zero Code adds one to FriendCount. For three results with codes 0, 5
                    // and 0, that is one toast and FriendCount up by two.
                    var AckAddFriendReplyResp = AckAddFriendReply.Parser.ParseFrom(pkt.Body);
                    foreach (var item in AckAddFriendReplyResp.Results)
                    {
                        if (item.Code != 0)
                        {
                            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, item.Desc);
                        }
                        else
                        {
                            FriendCount++;
                        }
                    }
                    // Refetching the application list lets its reply redraw the list and recompute
                    // the Friend_3 red point.
                    GetApplyList();

                    break;
                case Command.CmdGetBlacklist:
                    if (pkt.Result != 0)
                    {
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, pkt.Error);
                        return;
                    }
                    var ackGetBlackListResp = AckGetBlackList.Parser.ParseFrom(pkt.Body);
                    // Replaces the cached blacklist, so BlackLists stops returning null and
                    // sending requests.
                    BlackLists = ackGetBlackListResp.Blacklist;
                    dispatchEvent(GlobalEvent.SHOW_BLACKLIST, ackGetBlackListResp.Blacklist);
                    break;
                case Command.CmdAddBlacklist:
                    if (pkt.Result != 0)
                    {
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, pkt.Error);
                        return;
                    }

                    GetFriendList();
                    break;
                case Command.CmdDelBlacklist:
                    if (pkt.Result != 0)
                    {
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, pkt.Error);
                        return;
                    }

                    GetBlackList();
                    break;
                case Command.CmdFriendAboutInfo:
                    if (pkt.Result != 0)
                    {
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, pkt.Error);
                        return;
                    }

                    var friendAboutInfoResp = AckFriendAboutInfo.Parser.ParseFrom(pkt.Body);

                    // Same Friend_3 rule as the application-list reply, but based on the count in
                    // the summary.
                    if (friendAboutInfoResp.FriendApplyCount > 0)
                    {
                        _redPointService.AddRedPoint(RedPointType.Friend_3, "-1");
                    }
                    else
                    {
                        _redPointService.RemoveRedPoint(RedPointType.Friend_3, -1);
                    }

                    // Friend_yj is set only if all three conditions hold: at least one point can
                    // be claimed, the server's received-today count is below FriendPointDayMax,
                    // and the player's points are below FriendPointMax. For example,
                    // FpAvailableCount 2 and FpReceiveCount 10 with FriendPointDayMax 10 clears
                    // it.
                    if (friendAboutInfoResp.FpAvailableCount > 0 && friendAboutInfoResp.FpReceiveCount < _friendModel.FriendPointDayMax && _gameModel.FriendPoint < _friendModel.FriendPointMax)
                    {
                        _redPointService.AddRedPoint(RedPointType.Friend_yj, "-1");
                    }
                    else
                    {
                        _redPointService.RemoveRedPoint(RedPointType.Friend_yj, -1);
                    }

                    break;
                // A successful send or receive only skips the toast here; no count, list or red
                // point is refreshed.
                case Command.CmdSendFriendPoint:
                    if (pkt.Result != 0)
                    {
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, pkt.Error);
                        return;
                    }
                    break;
                case Command.CmdReceiveFriendPoint:
                    if (pkt.Result != 0)
                    {
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, pkt.Error);
                        return;
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
