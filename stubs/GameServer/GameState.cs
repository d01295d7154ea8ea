// Stand-in for the game's server: what the server keeps for the run (users and what they saved, chat, rooms)
// and the answer to each Command, in the plainest form that lets the client go on. Kept in memory only.
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;
using Xiuxian.Zhangmen.Road;

namespace XXGame.Server
{
    internal class Reply
    {
        public Session To;
        public Packet Packet;
    }

    internal class GameState
    {
        internal class User
        {
            public int Uid;
            public string Key;
            public string Password = "";
            public int Question;
            public string Answer = "";
            public int Realname;
            public int LastLoginDay;
            public readonly UserInfo Info = new UserInfo();
            public UserAttrib Attrib = new UserAttrib();
            public readonly List<UserAttribTemp> TempAttrib = new List<UserAttribTemp>();
            // whole messages the client saves and gets back unchanged, by the Get command
            public readonly Dictionary<Command, ByteString> Saved = new Dictionary<Command, ByteString>();
            public readonly Dictionary<string, PropInfo> Props = new Dictionary<string, PropInfo>();
            public readonly Dictionary<string, DiZiDetail> Dizi = new Dictionary<string, DiZiDetail>();
            public readonly Dictionary<int, TaskInfo> Tasks = new Dictionary<int, TaskInfo>();
            public readonly Dictionary<int, MapInfo> Maps = new Dictionary<int, MapInfo>();
            public readonly Dictionary<int, ActiveItem> MapActive = new Dictionary<int, ActiveItem>();
            public readonly Dictionary<string, AdventureInfo> Adventures = new Dictionary<string, AdventureInfo>();
            public readonly Dictionary<string, string> Dict = new Dictionary<string, string>();
            public readonly Dictionary<int, MailInfo> Mails = new Dictionary<int, MailInfo>();
            public readonly List<Md_WoDi> Wodi = new List<Md_WoDi>();
            // the tower: the highest floor reached by type (1 single, 2 multi), the likes got by type, the likes given today
            public readonly Dictionary<int, int> TowerFloor = new Dictionary<int, int>();
            public readonly Dictionary<int, int> TowerLikes = new Dictionary<int, int>();
            public int TowerLikedDay;
            public int TowerLikedToday;
            public int Vitality;
            public string RoadStatus = "{}";
            public int LoginDays;
            public readonly List<int> LoginGave = new List<int> { 0, 0, 0, 0, 0, 0, 0 };
            public readonly List<JunTianFaJianGave> FaJianGave = new List<JunTianFaJianGave>();
            public readonly HashSet<int> Friends = new HashSet<int>();
            public readonly HashSet<int> Applies = new HashSet<int>();
            public readonly HashSet<int> Blacklist = new HashSet<int>();
            public int LogonTime;
            public int OfflineTime;
            // draws as the Md_DrawCard records report them: when, how many cards
            public readonly List<KeyValuePair<int, int>> Draws = new List<KeyValuePair<int, int>>();
            // friend points: when this user last sent one to each friend, the friends whose point waits for it,
            // how many it received on FpReceiveDay
            public readonly Dictionary<int, int> FpSent = new Dictionary<int, int>();
            public readonly HashSet<int> FpFrom = new HashSet<int>();
            public int FpReceiveDay;
            public int FpReceiveCount;
        }

        // a host's live quiz (云抽卡竞猜): its activity and the guests' bets (uid, card from 1), in bet order
        private class CdcActivity
        {
            public int HostUid;
            public LiveActivityInfo Info;
            public readonly List<KeyValuePair<int, int>> Bets = new List<KeyValuePair<int, int>>();
        }

        // a quiz is on ten cards (the host's ten draws) and takes bets for a minute
        private const int CdcCards = 10;
        private const int CdcSeconds = 60;
        // the deposit a host pays for a quiz (仙玉, item 1: twice the client's ten-draw price of 功法, drawGfNeed2 90)
        private const int CdcDeposit = 180;

        // Save command -> the Get command that returns what it saved
        private static readonly Dictionary<Command, Command> SavedBy = new Dictionary<Command, Command>
        {
            { Command.CmdSaveGjg, Command.CmdGetGjg },
            { Command.CmdSaveYy, Command.CmdGetYy },
            { Command.CmdSaveLdf, Command.CmdGetLdf },
            { Command.CmdSaveLqf, Command.CmdGetLqf },
            { Command.CmdSaveMainHall, Command.CmdGetMainHall },
            { Command.CmdSaveRecruitHall, Command.CmdGetRecruitHall },
            { Command.CmdSaveJvlingHall, Command.CmdGetJvlingHall },
            { Command.CmdSaveHushanHall, Command.CmdGetHushanHall },
            { Command.CmdSaveStoreHouse, Command.CmdGetStoreHouse },
            { Command.CmdSaveJzh, Command.CmdGetJzh },
            { Command.CmdSaveStoreInfo, Command.CmdGetStoreInfo },
            { Command.CmdSaveLuckyDraw, Command.CmdGetLuckyDraw },
            { Command.CmdSaveBattleArray, Command.CmdGetBattleArray },
            { Command.CmdSaveDrawCard, Command.CmdGetDrawCard },
        };

        private readonly object _lock = new object();
        private readonly Dictionary<string, User> _users = new Dictionary<string, User>();
        private readonly Dictionary<int, User> _byUid = new Dictionary<int, User>();
        private readonly List<GroupChatMsg> _groupChat = new List<GroupChatMsg>();
        private readonly List<PrivateChatMsg> _privateChat = new List<PrivateChatMsg>();
        private readonly Dictionary<int, LiveRoomData> _rooms = new Dictionary<int, LiveRoomData>();
        private readonly Dictionary<int, CdcActivity> _cdc = new Dictionary<int, CdcActivity>();
        private int _nextActId = 1;
        private int _nextUid = 10001;
        private int _nextMsgId = 1;

        public static int Now
        {
            get { return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }
        }

        public void Leave(Session session)
        {
            lock (_lock)
            {
                if (session.User != null)
                    session.User.Info.HeartbeatTime = session.User.OfflineTime = Now;
            }
        }

        public List<Reply> Handle(Session session, Packet packet, List<Session> online)
        {
            var replies = new List<Reply>();
            lock (_lock)
            {
                var answer = new Packet { Command = packet.Command, Result = Result.Success };
                IMessage body = null;
                var user = session.User;
                if (user == null && packet.Command != Command.CmdHeartbeat && packet.Command != Command.CmdLogin
                    && packet.Command != Command.CmdRegisterAccount && packet.Command != Command.CmdResetPassword)
                {
                    answer.Result = Result.Fail;
                    answer.Error = "未登录";
                }
                else
                {
                    try
                    {
                        body = Answer(session, user, packet, answer, online, replies);
                    }
                    catch (InvalidProtocolBufferException e)
                    {
                        answer.Result = Result.Fail;
                        answer.Error = e.Message;
                    }
                }
                if (body != null)
                    answer.Body = body.ToByteString();
                replies.Insert(0, new Reply { To = session, Packet = answer });
            }
            return replies;
        }

        private IMessage Answer(Session session, User user, Packet packet, Packet answer, List<Session> online, List<Reply> pushes)
        {
            var body = packet.Body;
            switch (packet.Command)
            {
                case Command.CmdHeartbeat:
                    if (user != null)
                        user.Info.HeartbeatTime = Now;
                    return new ReqHeartbeat { Timestamp = Now };

                case Command.CmdLogin:
                    return Login(session, ReqLogin.Parser.ParseFrom(body), answer, online, pushes);
                case Command.CmdLogout:
                    user.Info.HeartbeatTime = user.OfflineTime = Now;
                    session.User = null;
                    return null;
                case Command.CmdRegisterAccount:
                {
                    var req = ReqRegisterAccount.Parser.ParseFrom(body);
                    var key = AccountKey(req.Account);
                    if (req.Account.Length == 0 || _users.ContainsKey(key))
                        return Refuse(answer, "账号已存在");
                    var u = NewUser(key);
                    u.Password = req.Password;
                    u.Question = req.Question;
                    u.Answer = req.Answer;
                    return null;
                }
                case Command.CmdResetPassword:
                {
                    var req = ReqResetPassword.Parser.ParseFrom(body);
                    User u;
                    if (!_users.TryGetValue(AccountKey(req.Account), out u) || u.Question != req.Question || u.Answer != req.Answer)
                        return Refuse(answer, "账号或密保答案错误");
                    u.Password = req.Password;
                    return null;
                }
                case Command.CmdRealnameVerify:
                    user.Realname = 1;
                    return null;
                case Command.CmdSaveWealth:
                {
                    var w = WealthInfo.Parser.ParseFrom(body);
                    user.Info.Gold = w.Gold;
                    user.Info.Rmb = w.Rmb;
                    user.Info.Fp = w.Fp;
                    return null;
                }
                case Command.CmdSaveBaseInfo:
                {
                    var b = UserBaseInfo.Parser.ParseFrom(body);
                    user.Info.Menpai = b.Menpai;
                    user.Info.Sex = b.Sex;
                    user.Info.Avatar = b.Avatar;
                    return null;
                }
                case Command.CmdSaveUserAttrib:
                    user.Attrib = UserAttrib.Parser.ParseFrom(body);
                    return null;
                case Command.CmdSaveUserAttribTemp:
                    user.TempAttrib.Clear();
                    user.TempAttrib.AddRange(ReqSaveTempAttrib.Parser.ParseFrom(body).Attributes);
                    return null;

                case Command.CmdGetProp:
                {
                    var ack = new AckGetProp();
                    ack.Props.AddRange(user.Props.Values);
                    return ack;
                }
                case Command.CmdSaveProp:
                {
                    var ack = new AckSaveProp();
                    foreach (var p in ReqSaveProp.Parser.ParseFrom(body).Props)
                    {
                        user.Props[p.PropId] = p;
                        ack.PropIds.Add(p.PropId);
                    }
                    return ack;
                }
                case Command.CmdDelProp:
                    foreach (var id in ReqDelProp.Parser.ParseFrom(body).PropIds)
                        user.Props.Remove(id);
                    return null;

                case Command.CmdGetDizi:
                {
                    var ack = new AckGetDiZi();
                    var menpaiId = ReqGetDiZi.Parser.ParseFrom(body).MenpaiId;
                    ack.DiziList.AddRange(user.Dizi.Values.Where(d => menpaiId == -1 || d.BriefInfo == null || d.BriefInfo.MenpaiId == menpaiId));
                    return ack;
                }
                case Command.CmdSaveDiziDetail:
                {
                    var ack = new AckSaveDiZiDetail();
                    foreach (var d in ReqSaveDiZiDetail.Parser.ParseFrom(body).DiziList)
                    {
                        var id = d.BriefInfo == null ? "" : d.BriefInfo.DiziId;
                        user.Dizi[id] = d;
                        ack.DiziIds.Add(id);
                    }
                    return ack;
                }
                case Command.CmdSaveDiziBrief:
                    foreach (var b in ReqSaveDiZiBrief.Parser.ParseFrom(body).DiziList)
                    {
                        DiZiDetail d;
                        if (!user.Dizi.TryGetValue(b.DiziId, out d))
                            user.Dizi[b.DiziId] = d = new DiZiDetail();
                        d.BriefInfo = b;
                    }
                    return null;
                case Command.CmdDelDizi:
                {
                    var ack = new AckDelDiZi();
                    foreach (var id in ReqDelDiZi.Parser.ParseFrom(body).DiziIds)
                        if (user.Dizi.Remove(id))
                            ack.DiziIds.Add(id);
                    return ack;
                }

                case Command.CmdGetTask:
                {
                    var ack = new AckGetTask();
                    ack.Tasks.AddRange(user.Tasks.Values);
                    return ack;
                }
                case Command.CmdSaveTask:
                {
                    var t = TaskInfo.Parser.ParseFrom(body);
                    user.Tasks[t.TaskId] = t;
                    return null;
                }
                case Command.CmdGetMapInfo:
                {
                    var ack = new AckGetMapInfo();
                    ack.Maps.AddRange(user.Maps.Values);
                    return ack;
                }
                case Command.CmdSaveMapInfo:
                {
                    var m = MapInfo.Parser.ParseFrom(body);
                    user.Maps[m.MapId] = m;
                    return null;
                }
                case Command.CmdGetMapActive:
                {
                    var ack = new MapActiveInfo();
                    ack.Items.AddRange(user.MapActive.Values);
                    return ack;
                }
                case Command.CmdSaveMapActive:
                    foreach (var item in MapActiveInfo.Parser.ParseFrom(body).Items)
                        user.MapActive[item.ActiveId] = item;
                    return null;
                case Command.CmdGetAdventure:
                {
                    var ack = new AckGetAdventureInfo();
                    ack.Adventures.AddRange(user.Adventures.Values);
                    return ack;
                }
                case Command.CmdSaveAdventure:
                {
                    var a = AdventureInfo.Parser.ParseFrom(body);
                    user.Adventures[a.AdventureId] = a;
                    return null;
                }
                case Command.CmdGetDataDict:
                {
                    var ack = new DataDictList();
                    ack.DictList.AddRange(user.Dict.Select(kv => new DataDict { Key = kv.Key, Value = kv.Value }));
                    return ack;
                }
                case Command.CmdSaveDataDict:
                    foreach (var d in DataDictList.Parser.ParseFrom(body).DictList)
                        user.Dict[d.Key] = d.Value;
                    return null;

                case Command.CmdUnreadMail:
                    return new AckUnreadMail { Count = user.Mails.Values.Count(m => m.Status == 0) };
                case Command.CmdGetMail:
                {
                    var ack = new AckGetMail();
                    ack.Mails.AddRange(user.Mails.Values);
                    return ack;
                }
                case Command.CmdSaveMail:
                    foreach (var m in ReqSaveMail.Parser.ParseFrom(body).Mails)
                        if (m.Status == -1)
                            user.Mails.Remove(m.MailId);    // deleted by the player: forgotten
                        else
                            Keep(user, m);
                    return null;
                case Command.CmdGetStoreCfg:
                    return StoreConfig();

                case Command.CmdGetZhangmenRoad:
                    return new AckGetZhangMenRoad { Vitality = user.Vitality, Status = user.RoadStatus, RefreshTime = (Today() + 1) * 86400 };
                case Command.CmdSaveZhangmenRoad:
                {
                    var req = ReqSaveZhangMenRoad.Parser.ParseFrom(body);
                    user.Vitality = req.Vitality;
                    if (req.Status.Length != 0)
                        user.RoadStatus = req.Status;
                    return null;
                }
                case Command.CmdTotalLoginInfo:
                {
                    var ack = new AckTotalLoginInfo { Days = user.LoginDays };
                    ack.Status.AddRange(user.LoginGave);
                    return ack;
                }
                case Command.CmdTotalLoginGave:
                {
                    var day = ReqTotalLoginGave.Parser.ParseFrom(body).Day;
                    if (day < 1 || day > user.LoginGave.Count || day > user.LoginDays || user.LoginGave[day - 1] != 0)
                        return Refuse(answer, "不能领取");
                    user.LoginGave[day - 1] = 1;
                    return null;
                }
                case Command.CmdJuntianFajianInfo:
                {
                    var ack = new AckJunTianFaJianInfo();
                    ack.GaveInfos.AddRange(user.FaJianGave);
                    return ack;
                }
                case Command.CmdJuntianFajianGave:
                {
                    var g = JunTianFaJianGave.Parser.ParseFrom(body);
                    var had = user.FaJianGave.FirstOrDefault(x => x.JingJie == g.JingJie && x.GiveId == g.GiveId);
                    if (had == null)
                        user.FaJianGave.Add(had = new JunTianFaJianGave { JingJie = g.JingJie, GiveId = g.GiveId });
                    had.GaveCount++;
                    return null;
                }
                case Command.CmdPeriodGameInfo:
                {
                    var req = ReqPeriodGameInfo.Parser.ParseFrom(body);
                    return new AckPeriodGameInfo { DrawnCount = user.Draws.Where(d => d.Key >= req.BeginTime && d.Key <= req.EndTime).Sum(d => d.Value) };
                }
                case Command.CmdMdDrawCard:
                    user.Draws.Add(new KeyValuePair<int, int>(Now, Md_DrawCard.Parser.ParseFrom(body).Count));
                    return null;
                case Command.CmdMdWodi:
                    user.Wodi.Add(Md_WoDi.Parser.ParseFrom(body));
                    return null;
                case Command.CmdGetWodiRecord:
                {
                    var ack = new AckGetWoDiRecord();
                    ack.WodiRecords.AddRange(user.Wodi);
                    return ack;
                }
                case Command.CmdMdTower:
                {
                    var tower = Md_Tower.Parser.ParseFrom(body);
                    if (tower.Result == 1 && tower.Floor > TowerFloor(user, tower.Type))
                        user.TowerFloor[tower.Type] = tower.Floor;
                    return null;
                }
                case Command.CmdMdLike:
                {
                    var like = Md_Like.Parser.ParseFrom(body);
                    User liked;
                    if (_byUid.TryGetValue(like.LikeUid, out liked))
                        liked.TowerLikes[like.Type] = (liked.TowerLikes.TryGetValue(like.Type, out var likes) ? likes : 0) + 1;
                    user.TowerLikedToday = user.TowerLikedDay == Today() ? user.TowerLikedToday + 1 : 1;
                    user.TowerLikedDay = Today();
                    return null;
                }
                case Command.CmdGetTowerInfo:
                    return new AckGetTowerInfo { SingleFloor = TowerFloor(user, 1), MultiFloor = TowerFloor(user, 2) };
                case Command.CmdGetTowerRank:
                {
                    var type = ReqGetTowerRank.Parser.ParseFrom(body).Type;
                    var ranked = _byUid.Values.Where(u => TowerFloor(u, type) > 0).OrderByDescending(u => TowerFloor(u, type)).ThenBy(u => u.Uid).ToList();
                    var ack = new AckGetTowerRank
                    {
                        RankId = ranked.IndexOf(user) + 1,
                        Floor = TowerFloor(user, type),
                        TodayLiked = user.TowerLikedDay == Today() ? user.TowerLikedToday : 0
                    };
                    for (int i = 0; i < ranked.Count; i++)
                    {
                        var u = ranked[i];
                        ack.RankList.Add(new TowerRankInfo { RankId = i + 1, Floor = TowerFloor(u, type), Uid = u.Uid, Menpai = u.Info.Menpai, Avatar = u.Info.Avatar,
                            Sex = u.Info.Sex, Likes = u.TowerLikes.TryGetValue(type, out var likes) ? likes : 0 });
                    }
                    return ack;
                }

                case Command.CmdGetFriendList:
                {
                    var ack = new AckGetFriendList();
                    foreach (var f in Infos(user.Friends))
                    {
                        int sent;
                        user.FpSent.TryGetValue(f.Uid, out sent);
                        f.FpSendTime = sent;
                        f.FpAvailable = user.FpFrom.Contains(f.Uid) ? 1 : 0;
                        ack.Friends.Add(f);
                    }
                    return ack;
                }
                case Command.CmdSendFriendPoint:
                {
                    var uid = ReqSendFriendPoint.Parser.ParseFrom(body).Uid;
                    User other;
                    if (!user.Friends.Contains(uid) || !_byUid.TryGetValue(uid, out other))
                        return Refuse(answer, "不是好友");
                    user.FpSent[uid] = Now;
                    other.FpFrom.Add(user.Uid);
                    return null;
                }
                case Command.CmdReceiveFriendPoint:
                    if (!user.FpFrom.Remove(ReqReceiveFriendPoint.Parser.ParseFrom(body).Uid))
                        return Refuse(answer, "没有可领取的友情点");
                    if (user.FpReceiveDay != Today())
                    {
                        user.FpReceiveDay = Today();
                        user.FpReceiveCount = 0;
                    }
                    user.FpReceiveCount++;
                    return null;
                case Command.CmdGetFriendRecommend:
                {
                    var ack = new AckGetFriendRecommend();
                    ack.Friends.AddRange(Infos(_byUid.Keys.Where(uid => uid != user.Uid && !user.Friends.Contains(uid) && !user.Blacklist.Contains(uid)).Take(10)));
                    return ack;
                }
                case Command.CmdAddFriendApply:
                    foreach (var uid in ReqAddFriendApply.Parser.ParseFrom(body).FriendIds)
                    {
                        User other;
                        if (_byUid.TryGetValue(uid, out other) && uid != user.Uid && !other.Blacklist.Contains(user.Uid))
                            other.Applies.Add(user.Uid);
                    }
                    return null;
                case Command.CmdGetFriendApply:
                {
                    var ack = new AckGetFriendApply();
                    ack.ApplyList.AddRange(Infos(user.Applies));
                    return ack;
                }
                case Command.CmdAddFriendReply:
                {
                    var req = ReqAddFriendReply.Parser.ParseFrom(body);
                    var ack = new AckAddFriendReply();
                    foreach (var uid in req.FriendIds)
                    {
                        User other;
                        var result = new FriendReplyResult { Uid = uid };
                        if (!user.Applies.Remove(uid) || !_byUid.TryGetValue(uid, out other))
                        {
                            result.Code = (int)Result.Fail;
                            result.Desc = "申请不存在";
                        }
                        else if (req.Reply == 1)
                        {
                            user.Friends.Add(uid);
                            other.Friends.Add(user.Uid);
                        }
                        ack.Results.Add(result);
                    }
                    return ack;
                }
                case Command.CmdDelFriend:
                {
                    var uid = ReqDelFriend.Parser.ParseFrom(body).Uid;
                    User other;
                    if (!user.Friends.Remove(uid))
                        return Refuse(answer, "不是好友");
                    if (_byUid.TryGetValue(uid, out other))
                        other.Friends.Remove(user.Uid);
                    return null;
                }
                case Command.CmdGetBlacklist:
                {
                    var ack = new AckGetBlackList();
                    ack.Blacklist.AddRange(Infos(user.Blacklist));
                    return ack;
                }
                case Command.CmdAddBlacklist:
                {
                    var uid = ReqAddBlackList.Parser.ParseFrom(body).Uid;
                    User other;
                    user.Blacklist.Add(uid);
                    user.Friends.Remove(uid);
                    if (_byUid.TryGetValue(uid, out other))
                        other.Friends.Remove(user.Uid);
                    return null;
                }
                case Command.CmdDelBlacklist:
                    user.Blacklist.Remove(ReqDelBlackList.Parser.ParseFrom(body).Uid);
                    return null;
                case Command.CmdFriendAboutInfo:
                    return new AckFriendAboutInfo { FriendApplyCount = user.Applies.Count, FpAvailableCount = user.FpFrom.Count,
                        FpReceiveCount = user.FpReceiveDay == Today() ? user.FpReceiveCount : 0 };

                case Command.CmdSendGroupChat:
                {
                    var req = ReqSendGroupChat.Parser.ParseFrom(body);
                    var msg = new GroupChatMsg { MsgId = _nextMsgId++, GroupId = req.GroupId, Sender = ChatUser(user), Content = req.Content, SendTime = Now };
                    _groupChat.Add(msg);
                    foreach (var s in online.Where(s => s.User != null))
                        pushes.Add(new Reply { To = s, Packet = new Packet { Command = Command.CmdPushGroupChat, Body = msg.ToByteString() } });
                    return null;
                }
                case Command.CmdGetGroupChat:
                {
                    var req = ReqGetGroupChat.Parser.ParseFrom(body);
                    var ack = new AckGetGroupChat();
                    ack.Messages.AddRange(Before(_groupChat.Where(m => m.GroupId == req.GroupId), m => m.MsgId, req.MsgId, req.Count));
                    return ack;
                }
                case Command.CmdSendPrivateChat:
                {
                    var req = ReqSendPrivateChat.Parser.ParseFrom(body);
                    User other;
                    if (!_byUid.TryGetValue(req.ReceiverUid, out other) || other.Blacklist.Contains(user.Uid))
                        return Refuse(answer, "对方无法接收消息");
                    var msg = new PrivateChatMsg { MsgId = _nextMsgId++, Sender = ChatUser(user), Receiver = ChatUser(other), Content = req.Content, SendTime = Now };
                    _privateChat.Add(msg);
                    var push = new PushPrivateChat();
                    push.Messages.Add(msg);
                    foreach (var s in online.Where(s => s.User == user || s.User == other))
                        pushes.Add(new Reply { To = s, Packet = new Packet { Command = Command.CmdPushPrivateChat, Body = push.ToByteString() } });
                    return null;
                }
                case Command.CmdGetPrivateChat:
                {
                    var req = ReqGetPrivateChat.Parser.ParseFrom(body);
                    var ack = new PushPrivateChat();
                    var mine = _privateChat.Where(m => (m.Sender.Uid == user.Uid && (req.FriendUid == 0 || m.Receiver.Uid == req.FriendUid))
                        || (m.Receiver.Uid == user.Uid && (req.FriendUid == 0 || m.Sender.Uid == req.FriendUid)));
                    ack.Messages.AddRange(Before(mine, m => m.MsgId, req.MsgId, req.Count));
                    return ack;
                }

                case Command.CmdLiveCreate:
                {
                    var room = new LiveRoomData
                    {
                        RoomInfo = new LiveRoomInfo { RoomId = "room" + user.Uid, StreamId = "stream" + user.Uid, RoomTitle = user.Info.Menpai },
                        AnchorInfo = new LiveAnchorInfo { Uid = user.Uid, Avatar = user.Info.Avatar },
                        ActInfo = new LiveActivityInfo()
                    };
                    _rooms[user.Uid] = room;
                    return room;
                }
                case Command.CmdLiveClose:
                    _rooms.Remove(user.Uid);
                    return null;
                case Command.CmdLiveList:
                {
                    var ack = new AckLiveList();
                    ack.Rooms.AddRange(_rooms.Values);
                    return ack;
                }
                case Command.CmdCdcCreate:
                {
                    LiveRoomData room;
                    if (!_rooms.TryGetValue(user.Uid, out room))
                        return Refuse(answer, "未开启直播");
                    room.ActInfo = new LiveActivityInfo { ActId = _nextActId++, ActType = LiveActivityType.LatCloudDrawCard, EndTime = Now + CdcSeconds };
                    _cdc[room.ActInfo.ActId] = new CdcActivity { HostUid = user.Uid, Info = room.ActInfo };
                    return room.ActInfo;
                }
                case Command.CmdCdcGetMyBet:
                {
                    var roomId = ReqCdcGetMyBet.Parser.ParseFrom(body).RoomId;
                    var room = _rooms.Values.FirstOrDefault(r => r.RoomInfo.RoomId == roomId);
                    CdcActivity act;
                    if (room == null || !_cdc.TryGetValue(room.ActInfo.ActId, out act))
                        return new AckCdcGetMyBet { ActInfo = new LiveActivityInfo() };
                    return new AckCdcGetMyBet { ActInfo = act.Info, CardIdx = act.Bets.FirstOrDefault(b => b.Key == user.Uid).Value };
                }
                case Command.CmdCdcGuestBet:
                {
                    var req = ReqCdcGuestBet.Parser.ParseFrom(body);
                    CdcActivity act;
                    if (!_cdc.TryGetValue(req.ActId, out act))
                        return Refuse(answer, "竞猜已结束");
                    act.Bets.RemoveAll(b => b.Key == user.Uid);
                    act.Bets.Add(new KeyValuePair<int, int>(user.Uid, req.CardIdx));
                    // the host's list of bets follows
                    foreach (var s in online.Where(s => s.User != null && s.User.Uid == act.HostUid))
                        pushes.Add(new Reply { To = s, Packet = new Packet { Command = Command.CmdCdcGuestDetail, Body = Detail(act).ToByteString() } });
                    return null;
                }
                case Command.CmdCdcGuestDetail:
                {
                    var actId = ReqCdcGuestDetail.Parser.ParseFrom(body).ActId;
                    CdcActivity act;
                    return _cdc.TryGetValue(actId, out act) ? Detail(act) : new CdcGuestDetail { ActId = actId };
                }
                case Command.CmdCdcGuestDraw:
                {
                    // each card the host drew goes to the first guest who bet on it
                    var req = ReqCdcGuestDraw.Parser.ParseFrom(body);
                    var ack = new AckCdcGuestDraw();
                    CdcActivity act;
                    if (!_cdc.TryGetValue(req.ActId, out act))
                        return ack;
                    for (int i = 0; i < req.Cards.Count; i++)
                    {
                        var bet = act.Bets.FirstOrDefault(b => b.Value == i + 1);
                        User winner;
                        ack.Winners.Add(_byUid.TryGetValue(bet.Key, out winner) ? new CdcWinner { Uid = winner.Uid, Menpai = winner.Info.Menpai } : new CdcWinner());
                    }
                    _cdc.Remove(act.Info.ActId);
                    // nobody bet: the host's deposit goes back by mail
                    if (act.Bets.Count == 0)
                        Keep(_byUid[act.HostUid], new MailInfo { Subject = "云竞猜流盘", Content = "由于没有玩家参与竞猜，本次云竞猜流盘，保证金退还", SendTime = Now,
                            ExpireTime = Now + 7 * 86400, Attach = "{\"num\":1,\"id0\":1,\"num0\":" + CdcDeposit + "}" });
                    LiveRoomData room;
                    if (_rooms.TryGetValue(act.HostUid, out room) && room.ActInfo.ActId == act.Info.ActId)
                        room.ActInfo = new LiveActivityInfo();
                    return ack;
                }
            }

            Command getCommand;
            if (SavedBy.TryGetValue(packet.Command, out getCommand))
            {
                user.Saved[getCommand] = body;
                return null;
            }
            ByteString saved;
            if (user.Saved.TryGetValue(packet.Command, out saved))
                answer.Body = saved;
            else if (SavedBy.ContainsValue(packet.Command))
                return FirstTime(packet.Command);
            // everything else (the Md_* records, the cheat report, ...) is taken with a plain success
            return null;
        }

        // what a new sect has before it saved anything: each building at level 1, its json empty
        private static IMessage FirstTime(Command get)
        {
            switch (get)
            {
                case Command.CmdGetGjg:
                case Command.CmdGetYy:
                    return new BuildingProductInfo { Lv = 1 };
                case Command.CmdGetStoreInfo:
                    return new StoreInfo { ExInfo = "{}" };
                case Command.CmdGetLuckyDraw:
                    return new LuckyDrawInfo { ExInfo = "{}" };
                case Command.CmdGetBattleArray:
                    return new BattleArray { ExInfo = "{}" };
                case Command.CmdGetDrawCard:
                    return new DrawCardInfo { ExInfo = "{}" };
                default:
                    return new BuildingCommonInfo { Lv = 1, ExInfo = "{}" };
            }
        }

        // the store's goods (items of the client's item table; cost 1 灵石, 2 仙玉, 3 功体积分): each kind's goods, each pit a draw among kinds;
        // stores 1 灵石, 2 仙玉, 3 积分 (功体 books), 4 功法 (功法 books)
        private static AckGetStoreConfig StoreConfig()
        {
            var ack = new AckGetStoreConfig();
            ack.Kinds.Add(Kind(1, new[] { 101001, 1000, 1, 200 }, new[] { 102001, 500, 1, 300 }, new[] { 105001, 500, 1, 300 }));
            ack.Kinds.Add(Kind(2, new[] { 301001, 5, 1, 200 }, new[] { 302001, 5, 1, 300 }));
            ack.Kinds.Add(Kind(3, new[] { 305001, 1, 2, 50 }, new[] { 304001, 1, 2, 30 }, new[] { 103006, 1, 2, 20 }));
            ack.Kinds.Add(Kind(4, new[] { 600025, 1, 3, 10 }, new[] { 600078, 1, 3, 10 }, new[] { 600080, 1, 3, 10 }));
            ack.Kinds.Add(Kind(5, new[] { 700028, 1, 2, 30 }, new[] { 700004, 1, 2, 30 }, new[] { 700063, 1, 2, 60 }));
            foreach (var pit in new[] { new[] { 1, 1, 1 }, new[] { 1, 2, 1 }, new[] { 1, 3, 2 }, new[] { 1, 4, 2 }, new[] { 2, 1, 3 }, new[] { 2, 2, 3 }, new[] { 2, 3, 3 },
                new[] { 3, 1, 4 }, new[] { 3, 2, 4 }, new[] { 3, 3, 4 }, new[] { 4, 1, 5 }, new[] { 4, 2, 5 }, new[] { 4, 3, 5 } })
            {
                var storePit = new StorePit { StoreId = pit[0], PitId = pit[1] };
                storePit.Items.Add(new PitItem { KindId = pit[2], Chance = 1 });
                ack.Pits.Add(storePit);
            }
            return ack;
        }

        // goods: item id, quantity, cost id, price
        private static GoodsKind Kind(int kindId, params int[][] goods)
        {
            var kind = new GoodsKind { KindId = kindId };
            foreach (var g in goods)
                kind.Items.Add(new GoodsItem { ItemId = g[0], Quantity = g[1], CostId = g[2], Price = g[3], Discount = 1, Chance = 1, BuyCount = 5 });
            return kind;
        }

        private IMessage Login(Session session, ReqLogin req, Packet answer, List<Session> online, List<Reply> pushes)
        {
            User user;
            if (req.LoginType == LoginType.AccountPwdLogin)
            {
                if (!_users.TryGetValue(AccountKey(req.ThirdId), out user) || user.Password != req.Password)
                    return Refuse(answer, "账号或密码错误");
            }
            else
            {
                if (req.ThirdId.Length == 0)
                    return Refuse(answer, "缺少设备id");
                var key = req.LoginType + ":" + req.ThirdId;
                if (!_users.TryGetValue(key, out user))
                {
                    user = NewUser(key);
                    user.Realname = 1;
                }
            }
            // one session per user: the one logged in before is kicked off
            foreach (var s in online.Where(s => s != session && s.User == user))
            {
                s.User = null;
                pushes.Add(new Reply { To = s, Packet = new Packet { Command = Command.CmdKickOff, Result = Result.AnotherLogin, Error = "账号已在别处登录" } });
            }
            session.User = user;
            if (user.LastLoginDay != Today())
            {
                user.LastLoginDay = Today();
                user.LoginDays++;
            }
            user.LogonTime = Now;
            var ack = new AckLogin
            {
                Timestamp = Now,
                UserInfo = user.Info.Clone(),
                UserAttrib = user.Attrib,
                LoginType = req.LoginType,
                Realname = user.Realname
            };
            ack.TempAttrib.AddRange(user.TempAttrib);
            return ack;
        }

        private User NewUser(string key)
        {
            var user = new User { Uid = _nextUid++, Key = key };
            user.Info.Uid = user.Uid;
            user.Info.HeartbeatTime = Now;
            // a new sect's wealth: 灵石 and 仙玉 for its first recruits and level-ups
            user.Info.Gold = 10000;
            user.Info.Rmb = 3000;
            // a new sect leader's sense (shenshi) and sword energy, full, one point back a minute
            user.Attrib = new UserAttrib { ShenShi = 100, TopShenShi = 100, RecoveryShenShi = 60, YuJian = 100, TopYuJian = 100, RecoveryYuJian = 60 };
            // a new sect starts with its buildings at level 1
            foreach (var get in new[] { Command.CmdGetMainHall, Command.CmdGetLdf, Command.CmdGetLqf, Command.CmdGetRecruitHall,
                Command.CmdGetJvlingHall, Command.CmdGetHushanHall, Command.CmdGetStoreHouse, Command.CmdGetJzh })
                user.Saved[get] = new BuildingCommonInfo { Lv = 1, ExInfo = "{}" }.ToByteString();
            user.Saved[Command.CmdGetGjg] = user.Saved[Command.CmdGetYy] = new BuildingProductInfo { Lv = 1 }.ToByteString();
            user.Saved[Command.CmdGetLuckyDraw] = new LuckyDrawInfo { ExInfo = "{}" }.ToByteString();
            user.Saved[Command.CmdGetDrawCard] = new DrawCardInfo { ExInfo = "{}" }.ToByteString();
            _users[key] = user;
            _byUid[user.Uid] = user;
            return user;
        }

        // a mail saved with id 0 is a new one: it takes the next free id
        private static void Keep(User user, MailInfo m)
        {
            if (m.MailId == 0)
                m.MailId = user.Mails.Keys.DefaultIfEmpty().Max() + 1;
            user.Mails[m.MailId] = m;
        }

        private static string AccountKey(string account)
        {
            return LoginType.AccountPwdLogin + ":" + account;
        }

        private static int TowerFloor(User user, int type)
        {
            int floor;
            return user.TowerFloor.TryGetValue(type, out floor) ? floor : 0;
        }

        private static int Today()
        {
            return Now / 86400;
        }

        private static IMessage Refuse(Packet answer, string error)
        {
            answer.Result = Result.Fail;
            answer.Error = error;
            return null;
        }

        private IEnumerable<FriendInfo> Infos(IEnumerable<int> uids)
        {
            foreach (var uid in uids.ToList())
            {
                User u;
                if (_byUid.TryGetValue(uid, out u))
                    yield return new FriendInfo { Uid = u.Uid, Menpai = u.Info.Menpai, Sex = u.Info.Sex, LogonTime = u.LogonTime, OfflineTime = u.OfflineTime };
            }
        }

        // how many guests bet on each card
        private static CdcGuestDetail Detail(CdcActivity act)
        {
            var detail = new CdcGuestDetail { ActId = act.Info.ActId, TotalNumber = act.Bets.Count };
            for (int card = 1; card <= CdcCards; card++)
                detail.BetNumbers.Add(act.Bets.Count(b => b.Value == card));
            return detail;
        }

        private static ChatUserInfo ChatUser(User u)
        {
            return new ChatUserInfo { Uid = u.Uid, Menpai = u.Info.Menpai, Sex = u.Info.Sex, Avatar = u.Info.Avatar };
        }

        // the last `count` messages before msgId (0: the newest), oldest first
        private static IEnumerable<T> Before<T>(IEnumerable<T> messages, Func<T, int> id, int msgId, int count)
        {
            var list = messages.Where(m => msgId == 0 || id(m) < msgId).ToList();
            return list.Skip(Math.Max(0, list.Count - Math.Max(count, 0)));
        }
    }
}
