/*
 * Sends world-channel and private chat requests as protobuf packets over the WebSocket service,
 * and handles the replies and pushes in netDataHandler. Incoming messages are first staged: group
 * messages go into a queue capped at 100, private messages into ChatMsgInfosTemp. They are later
 * moved into the model's dictionaries and persisted with AddSave. UI work is done only through
 * dispatchEvent and depends on CurrentOpenChatUserId, where -1 means the window is closed, 0 means
 * the world channel and any other value is a private peer's uid. The isGettingHistory flag is set
 * when a request is sent and read when its response arrives, which decides between a history event
 * and a full refresh event. init must run first, because it resolves the models and the socket and
 * registers this handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xiuxian.Zhangmen.Road;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using Google.Protobuf;
using Google.Protobuf.Collections;
using ILRuntimeMVCS;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// Implements INetDataHandler so that, once init has registered it, packets from
    /// WebSocketService arrive at netDataHandler.
    /// </summary>
    public class ChatService : MVCSService, INetDataHandler
    {
        /// <summary>
        /// These three references stay null until init resolves them, so every method below depends
        /// on init having run.
        /// </summary>
        private ChatModel _chatModel;
        private GameModel _gameModel;
        private WebSocketService _webSocketService;

        /// <summary>
        /// The per-conversation message count that SelectCurrentChatUser tops up to. For example,
        /// 22 cached messages leads to a request for 8 more.
        /// </summary>
        public const int DEFAULT_MESSAGE_REQUEST_NUM = 30;
        /// <summary>
        /// The value 0 is used three ways: as the world group id, as the Uid of WorldChatUserInfo,
        /// and as the CurrentOpenChatUserId value meaning the world window is open.
        /// </summary>
        public const int WORLD_CHANNEL_GROUP_ID = 0;
        /// <summary>
        /// 当前聊天窗口的用户id，为-1时聊天窗口没打开
        /// </summary>
        private int _currentChatUserInfoUid = 0;

        /// <summary>
        /// 当前聊天窗口聊天的用户id，为-1时聊天窗口没打开
        /// </summary>
        public int CurrentChatUserInfoUid
        {
            get => _currentChatUserInfoUid;
            // Dispatches CREATE_CURRENT_OPEN_USER_ID on every assignment, even when the value is
            // unchanged, including the one in init.
            set
            {
                _currentChatUserInfoUid = value;
                dispatchEvent(GlobalEvent.CREATE_CURRENT_OPEN_USER_ID);
            } 
        }
        /// <summary>
        /// 当前打开的聊天窗口id，为-1时聊天窗口没打开
        /// </summary>
        private int _currentOpenChatUserId;

        /// <summary>
        /// 当前聊天窗口的用户id，为-1时聊天窗口没打开
        /// </summary>
        public int CurrentOpenChatUserId
        {
            get => _currentOpenChatUserId;
            // Every assignment dispatches CHANGE_CHAT_TITLE. RefreshChatUserItem, CreateMsg and
            // CreateMsgList compare this value with -1, and the group paths compare it with 0.
            set
            {
                _currentOpenChatUserId = value;
                dispatchEvent(GlobalEvent.CHANGE_CHAT_TITLE);
            }
        }

        /// <summary>
        /// Reads and writes go straight to the model's dictionary, so anything added here is shared
        /// with ChatModel.
        /// </summary>
        public Dictionary<int, ChatUserInfo> ChatUserInfos => _chatModel.ChatUserInfos;
        public Dictionary<int, ChatVo> ChatMsgInfos => _chatModel.ChatMsgInfos;
        /// <summary>
        /// A stand-alone user entry with Uid 0 that represents the world channel in the user list.
        /// init saves it only if no user with Uid 0 exists yet.
        /// </summary>
        public ChatUserInfo WorldChatUserInfo { get; } = new ChatUserInfo()
        {
            Avatar = "",
            Menpai = "世界聊天",
            Sex = Sex.Unknown,
            Uid = 0
        };
        /// <summary>
        /// Maps a peer uid to the message ids moved into ChatMsgInfos. TempMoveToLocal fills it,
        /// and SelectCurrentChatUser uses its counts to decide how much history to request.
        /// </summary>
        public Dictionary<int, HashSet<int>> PrivateChatUserToMsgIDs =>_chatModel.PrivateChatUserToMsgIDs;

        /// <summary>
        /// 已经储存的，与用户间的，最后一个私聊消息的ID
        /// </summary>
        public Dictionary<int, int> StoredLastPrivateMsgID => _chatModel.StoredLastPrivateMsgID;

        /// <summary>
        /// 临时消息map
        /// </summary>
        public Dictionary<int, ChatVo> ChatMsgInfosTemp { get; } = new Dictionary<int, ChatVo>();

        /// <summary>
        /// 群聊消息
        /// </summary>
        public Dictionary<int, ChatVo> GroupChatMsgInfos => _chatModel.GroupChatMsgInfos;
        
        /// <summary>
        /// 群聊临时消息
        /// </summary>
        public Queue<ChatVo> GroupChatMsgInfosTemp { get; } = new Queue<ChatVo>();

        /// <summary>
        /// 聊天对象显示容器
        /// </summary>
        public Dictionary<int, GameObject> ChatUserItems { get; } = new Dictionary<int, GameObject>();

        
        public static string NAME = "ChatService";

        /// <summary>
        /// The setters run before the models are fetched, so their events fire first. The
        /// conversation uid starts at 0 (world) and the open window at -1 (closed).
        /// </summary>
        protected override void init()
        {
            CurrentChatUserInfoUid = 0;
            CurrentOpenChatUserId = -1;
            _chatModel = (ChatModel) getModel(ChatModel.NAME);
            _gameModel = (GameModel) getModel(GameModel.NAME);
            _webSocketService = (WebSocketService) getService(WebSocketService.NAME);
            _webSocketService.register(this);
            
            if (!ChatUserInfos.ContainsKey(WorldChatUserInfo.Uid))
            {
                SaveChatUser(WorldChatUserInfo);
            }
        }

        public void initChats()
        {
            
        }
        /// <summary>
        /// 发送聊天
        /// </summary>
        /// <param name="str"></param>
        /// <param name="groupId">聊天分组id</param>
        public void SendChat(string str, int groupId = WORLD_CHANNEL_GROUP_ID)
        {
            // The request is serialized to bytes, wrapped as the Body of a Packet tagged with the
            // command, and the whole packet is serialized again and sent. All four send methods
            // follow this pattern.
            Packet pkt = new Packet();
            pkt.Command = Command.CmdSendGroupChat;
            ReqSendGroupChat req = new ReqSendGroupChat();
            req.GroupId = groupId;
            req.Content = str;
            byte[] reqBytes = req.ToByteArray();
            pkt.Body = ByteString.CopyFrom(reqBytes);
            byte[] buffer = pkt.ToByteArray();
            // The server's reply comes back in netDataHandler under CmdSendGroupChat, where only a
            // non-zero Result has an effect (a toast).
            _webSocketService.sendMsg(buffer);
        }

        /// <summary>
        /// 请求聊天
        /// </summary>
        /// <param name="count">请求聊天数量</param>
        /// <param name="groupId">聊天组id，0为世界聊天id</param>
        /// <param name="msgId">从哪个sendtime开始请求，0为最新</param>
        /// <param name="refreshHistory">true:重置聊天框所有child false:向长度0开始循环setChildWith</param>
        public void SendGetChatList(int count = DEFAULT_MESSAGE_REQUEST_NUM, int groupId = WORLD_CHANNEL_GROUP_ID,  int msgId = 0, bool refreshHistory = false)
        {
            ///是不是刷新历史记录
            isGettingHistory = refreshHistory;
            // isGettingHistory was set just before this line, and the response handler reads it
            // later. If a second request goes out before the first reply, the flag holds the value
            // from the later request.
            Packet pkt = new Packet();
            pkt.Command = Command.CmdGetGroupChat;
            ReqGetGroupChat req = new ReqGetGroupChat();
            req.GroupId = groupId;
            req.MsgId = msgId;
            Debug.Log(string.Format("请求 世界频道 历史消息 自{0} 之前 {1}个消息", msgId, count));
            req.Count = count;
            byte[] reqBytes = req.ToByteArray();
            pkt.Body = ByteString.CopyFrom(reqBytes);
            byte[] buffer = pkt.ToByteArray();
            _webSocketService.sendMsg(buffer);
        }

        /// <summary>
        /// 发送私聊
        /// </summary>
        /// <param name="str"></param>
        /// <param name="receiverUid"></param>
        public void SendPriChat(string str, int receiverUid)
        {
            Packet pkt = new Packet();
            pkt.Command = Command.CmdSendPrivateChat;
            ReqSendPrivateChat req = new ReqSendPrivateChat();
            req.ReceiverUid = receiverUid;
            req.Content = str;
            byte[] reqBytes = req.ToByteArray();
            pkt.Body = ByteString.CopyFrom(reqBytes);
            byte[] buffer = pkt.ToByteArray();
            _webSocketService.sendMsg(buffer);
        }

        /// <summary>
        /// 发送已读私聊
        /// </summary>
        /// <param name="friendUid"></param>
        public void SendReadPriChat(int friendUid)
        {
            Packet pkt = new Packet();
            pkt.Command = Command.CmdReadingPrivateChat;
            ReqReadingPrivateChat req = new ReqReadingPrivateChat();
            // Called after a private conversation is selected and after its online messages are
            // shown in CreateMsg.
            req.FriendUid = friendUid;
            byte[] reqBytes = req.ToByteArray();
            pkt.Body = ByteString.CopyFrom(reqBytes);
            byte[] buffer = pkt.ToByteArray();
            _webSocketService.sendMsg(buffer);
        }
        
        /// <summary>
        /// 请求私聊
        /// </summary>
        /// <param name="count">请求聊天数量</param>
        /// <param name="friendUid">聊天对象id</param>
        /// <param name="msgId">从哪个sendtime开始请求，0为最新</param>
        /// <param name="refreshHistory">true:重置聊天框所有child false:向长度0开始循环setChildWith</param>
        public void SendGetPriChatList(int count = DEFAULT_MESSAGE_REQUEST_NUM, int friendUid = 0, int msgId = 0, bool refreshHistory = false)
        {
            ///是不是刷新历史记录
            isGettingHistory = refreshHistory;
            // Same packet pattern as SendGetChatList, but with CmdGetPrivateChat and a friend uid
            // instead of a group id.
            Packet pkt = new Packet();
            pkt.Command = Command.CmdGetPrivateChat;
            ReqGetPrivateChat req = new ReqGetPrivateChat();
            req.FriendUid = friendUid;
            req.MsgId = msgId;
            req.Count = count;
            Debug.Log(string.Format("请求与 {0} 历史消息 自{1} 之前 {2}个消息", friendUid, msgId, count));
            byte[] reqBytes = req.ToByteArray();
            pkt.Body = ByteString.CopyFrom(reqBytes);
            byte[] buffer = pkt.ToByteArray();
            _webSocketService.sendMsg(buffer);
        }
        
        /// <summary>
        /// Routes each incoming packet by its Command. Commands not listed below are ignored.
        /// </summary>
        public void netDataHandler(Packet pkt)
        {
            Command cmd = pkt.Command;
            switch (cmd)
            {
                case Command.CmdSendGroupChat:
                    // A non-zero Result shows pkt.Error as a toast. Success needs no action here.
                    if (pkt.Result != 0)
                    {
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, pkt.Error);
                        break;
                    }
                    break;
                case Command.CmdPushGroupChat:
                    // The pushed message is staged in the capped queue, the main-UI red dot and
                    // main-UI item are raised with a separate ChatVo, and CreateGroupMsg then
                    // flushes the queue if the world window is open.
                    var msg = GroupChatMsg.Parser.ParseFrom(pkt.Body);
                    /// 聊天队列
                    Enqueue(GroupChatMsgInfosTemp, msg);
                    dispatchEvent(GlobalEvent.CHAT_RED_MAIN_UI);
                    dispatchEvent(GlobalEvent.MAIN_UI_CREATE_CHAT_ITEM, new List<ChatVo>{new ChatVo(msg, false)});
                    CreateGroupMsg();
                    break;
                case Command.CmdGetGroupChat:
                    // Each returned message is copied field by field into a ChatVo. IsSender is
                    // true when the sender's Uid equals the player's UID. Only messages not
                    // already in memory are queued.
                    var rsp = AckGetGroupChat.Parser.ParseFrom(pkt.Body);
                    var length = rsp.Messages.Count;
                    for (int i = 0; i < length; i++)
                    {
                        ChatVo vo = new ChatVo();
                        vo.MsgID = rsp.Messages[i].MsgId;
                        vo.GroupID = rsp.Messages[i].GroupId;
                        vo.SendTime = rsp.Messages[i].SendTime;
                        vo.Content = rsp.Messages[i].Content;
                        vo.Uid = rsp.Messages[i].Sender.Uid;
                        vo.Menpai = rsp.Messages[i].Sender.Menpai;
                        vo.Avatar = rsp.Messages[i].Sender.Avatar;
                        vo.Sex = (int)rsp.Messages[i].Sender.Sex;
                        vo.IsSender = vo.Uid == _gameModel.UID;
                        // 消息放入临时背包，不直接放入本地，避免历史消息缺失的情况
                        if (!_chatModel.isMsgStoredInMem(vo.MsgID))
                            Enqueue(GroupChatMsgInfosTemp, vo);
                    }
                    // The second number is the whole queue size, which can include pushed messages
                    // staged before this response.
                    Debug.Log(string.Format("收到 {0}个消息 有{1}个新消息", rsp.Messages.Count, GroupChatMsgInfosTemp.Count));
                    /// 重刷聊天栏 == true 保证数据一致性
                    if (GroupChatMsgInfosTemp.Count == 0)
                    {
                        dispatchEvent(GlobalEvent.CREATE_GROUP_CHAT_ITEM_ONLINE);
                    }
                    CreateGroupMsgList();
                    break;
                case Command.CmdGetPrivateChat:
                    // The response is parsed as PushPrivateChat. Each message not already in
                    // memory is staged and gets a sidebar tab if needed, and CreateMsgList then
                    // decides how to display it.
                    var rsps = PushPrivateChat.Parser.ParseFrom(pkt.Body);
                    var lengths = rsps.Messages.Count;
                    for (int i = 0; i < lengths; i++)
                    {
                        // 消息放入临时背包，不直接放入本地，避免历史消息缺失的情况
                        if (!_chatModel.isMsgStoredInMem(rsps.Messages[i].MsgId))
                        {
                            // Wraps a single message in a list so that SaveMsg and
                            // RefreshChatUserItem can be reused unchanged.
                            List<PrivateChatMsg> msgs = new List<PrivateChatMsg> { rsps.Messages[i] };
                            SaveMsg(msgs);
                            RefreshChatUserItem(msgs);
                        }
                    }
                    CreateMsgList();
                    break;
                case Command.CmdSendPrivateChat:
                    if (pkt.Result != 0)
                    {
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, pkt.Error);
                        break;
                    }
                    break;
                case Command.CmdPushPrivateChat:
                    /// 对方发出 回包Command.CmdSendPrivateChat 对方也可以作证
                    /// 本身发出 回包Command.CmdSendPrivateChat 对应发送私聊消息
                    if (pkt.Result != 0)
                    {
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, pkt.Error);
                        break;
                    }
                    var rsp2 = PushPrivateChat.Parser.ParseFrom(pkt.Body);
                    if (rsp2.Messages.Count == 0)
                        break;
                    // The order matters: SaveMsg stages messages and records users,
                    // SaveCurrentChatUser may pick a default conversation, RefreshChatUserItem
                    // adds tabs, and CreateMsg reads the staged entries that SaveMsg just wrote.
                    SaveMsg(rsp2.Messages);
                    SaveCurrentChatUser(rsp2.Messages);
                    RefreshChatUserItem(rsp2.Messages);
                    CreateMsg();
                    dispatchEvent(GlobalEvent.CHAT_RED_MAIN_UI);
                    break;
            }
        }


        /// <summary>
        /// 选中当前聊天对象
        /// </summary>
        public void SelectCurrentChatUser(int uid)
        {
            DebugTest.Print(String.Format("选中当前聊天对象1，id: {0}", uid));
            if (!ChatUserItems.ContainsKey(uid))
                return;
            
            CurrentChatUserInfoUid = uid;

            // Every tab is reset to the unselected sprite before the chosen one is marked, so
            // exactly one item ends up highlighted.
            foreach (var i in ChatUserItems)
            {
                i.Value.transform.Find("obj_bg").GetComponent<UISprite>().spriteName = "tab_qita";
                i.Value.transform.Find("obj_bg").GetComponent<UISprite>().MakePixelPerfect();
            }
            ChatUserItems[uid].transform.Find("obj_bg").GetComponent<UISprite>().spriteName = "tab_xuanzhong";
            ChatUserItems[uid].transform.Find("obj_bg").GetComponent<UISprite>().MakePixelPerfect();
            
            
            /// 如果没有聊天数据，请求聊天数据
            if (uid == WORLD_CHANNEL_GROUP_ID)
            {
                // With fewer than 30 stored group messages, it requests the shortfall starting
                // from _storedLastGroupMsgID. The display then happens in CreateGroupMsgList when
                // the reply arrives, not here.
                if (GroupChatMsgInfos.Count < DEFAULT_MESSAGE_REQUEST_NUM)
                {
                    SendGetChatList((DEFAULT_MESSAGE_REQUEST_NUM - GroupChatMsgInfos.Count),
                        WORLD_CHANNEL_GROUP_ID, _chatModel._storedLastGroupMsgID);
                }
                else
                {
                    /// 临时消息转储
                    while (GroupChatMsgInfosTemp.Count > 0)
                    {
                        ChatVo vo = GroupChatMsgInfosTemp.Peek();
                        if (!GroupChatMsgInfos.ContainsKey(vo.MsgID))
                        {
                            GroupChatMsgInfos.Add(vo.MsgID, vo);
                            _chatModel.AddSave(vo);
                        }
                        GroupChatMsgInfosTemp.Dequeue();
                    }
                    /// 派发创建 = true 刷新聊天框
                    dispatchEvent(GlobalEvent.CREATE_GROUP_CHAT_ITEM, GetMessagesByGroup(GroupChatMsgInfos, _chatModel.CurrentGroupId));
                }
                // Once this is set, CreateGroupMsg stops clearing the queue while the world window
                // is closed, so pushes build up to the cap of 100.
                isGroupChatHasBeenOpened = true;
            }
            else
            {
                // 已经储存的最后一个私聊消息不在本地缓存，清空本地缓存，储存内存中所有数据
                if (StoredLastPrivateMsgID.ContainsKey(uid) 
                    && !_chatModel.isMsgStoredInLocal(StoredLastPrivateMsgID[uid]))
                {
                    if (StoredLastPrivateMsgID.ContainsKey(uid))
                    {
                        Debug.Log(("本地缓存被清除"));
                        _chatModel.EnsureLocalDataIsCleared();
                        foreach (var privateChat in ChatUserInfos)
                        {
                            _chatModel.AddSave(privateChat.Value);    
                        }
                        foreach (var privateMsg in ChatMsgInfos)
                        {
                            _chatModel.AddSave(privateMsg.Value); 
                        }
                    }
                }
                
                // 暂存消息转储
                TempMoveToLocalByUser(uid);
                
                /// 如果聊天内容不足DEFAULT_MESSAGE_REQUEST_NUM，则请求服务端，选择消息
                if (!PrivateChatUserToMsgIDs.ContainsKey(uid))
                {
                SendGetPriChatList(DEFAULT_MESSAGE_REQUEST_NUM, uid);
                }
                else if (PrivateChatUserToMsgIDs[uid].Count < DEFAULT_MESSAGE_REQUEST_NUM)
                {
                    SendGetPriChatList((DEFAULT_MESSAGE_REQUEST_NUM - PrivateChatUserToMsgIDs[uid].Count), uid,
                        _chatModel.StoredLastPrivateMsgID[uid]);
                }

                /// 创建所有该用户的消息 (无条件创建，保证数据一致性)
                dispatchEvent(GlobalEvent.CREATE_CHAT_ITEM, GetMessagesByUser(ChatMsgInfos, uid));
                /// 已读
                SendReadPriChat(uid);
                dispatchEvent(GlobalEvent.CHAT_RED_MAIN_UI);
            }
        }

    /// <summary>
    /// Set by the two history-request methods and read only when their responses arrive.
    /// </summary>
    private bool isGettingHistory = false;

    private bool isGroupChatHasBeenOpened = false;

        /// <summary>
        /// 保存消息
        /// </summary>
        /// <param name="messages"></param>
        private void SaveMsg(IEnumerable<PrivateChatMsg> messages)
        {
            var arr = messages?.AsEnumerable();
            foreach (var m in arr)
            {
                if (m.Sender.Uid == _gameModel.UID)
                {
                    ChatVo vo = new ChatVo(m, true);
                    ChatMsgInfosTemp.Add(m.MsgId, vo);
                    SaveChatUser(m.Receiver);
                    if(!_chatModel.StoredLastPrivateMsgID.ContainsKey(m.Receiver.Uid))
                        _chatModel.StoredLastPrivateMsgID.Add(m.Receiver.Uid, m.MsgId);
                }
                else
                {
                    ChatVo vo = new ChatVo(m, false);
                    ChatMsgInfosTemp.Add(m.MsgId, vo);
                    SaveChatUser(m.Sender);
                    if(!_chatModel.StoredLastPrivateMsgID.ContainsKey(m.Sender.Uid))
                        _chatModel.StoredLastPrivateMsgID.Add(m.Sender.Uid, m.MsgId);

                }
            }
        }

        /// <summary>
        /// 保存对话用户
        /// </summary>
        /// <param name="c"></param>
        public void SaveChatUser(ChatUserInfo c)
        {
            if (!ChatUserInfos.ContainsKey(c.Uid))
            {
                ChatUserInfos.Add(c.Uid, c);
                Debug.Log(String.Format("已保存 {0}", c.Uid));
                _chatModel.AddSave(c);
            }
        }

        /// <summary>
        /// 如果当前聊天界面没有被打开，选择设置一个name用户为默认选中
        /// </summary>
        /// <param name="messages"></param>
        private void SaveCurrentChatUser(RepeatedField<PrivateChatMsg> messages)
        {
            if (CurrentChatUserInfoUid != -1)
                return;
            var arr = messages?.AsEnumerable();
            foreach (var m in arr)
            {
                int id = GetUserIdFromMsg(m);
                CurrentChatUserInfoUid = id;
            }
        }

        /// <summary>
        /// 刷新侧边栏用户标签
        /// </summary>
        /// <param name="messages"></param>
        private void RefreshChatUserItem(IEnumerable<PrivateChatMsg> messages)
        {
            // 只有当聊天界面打开时才会刷新
            if (CurrentOpenChatUserId == -1)
            {
                DebugTest.Print("聊天窗口未打开2");
                return;
            }
            var arr = messages?.AsEnumerable();
            foreach (var m in arr)
            {
                int id = GetUserIdFromMsg(m);
                /// 创建用户标签
                if (!ChatUserItems.ContainsKey(id))
                    dispatchEvent(GlobalEvent.CREATE_CHAT_USER_ITEM, GetUserFromMsg(m));
            }
        }

        /// <summary>
        /// 刷新某用户的聊天窗口
        /// </summary>
        private void CreateMsg()
        {
            // 只有当聊天界面打开时才会刷新
            if (CurrentOpenChatUserId == -1)
            {
                DebugTest.Print("聊天窗口未打开");
                return;
            }
            
            // 创建窗口时该用户消息尚未请求下来
            if (!ContainsUser(ChatMsgInfosTemp, CurrentOpenChatUserId))
            {
                DebugTest.Print(string.Format("当前消息中没有{0}的消息", CurrentOpenChatUserId));
                dispatchEvent(GlobalEvent.CREATE_CHAT_ITEM_ONLINE);
                return;
            }
            
            dispatchEvent(GlobalEvent.CREATE_CHAT_ITEM_ONLINE, GetMessagesByUser(ChatMsgInfosTemp, CurrentOpenChatUserId));
            /// 把该用户的送上在线消息取出
            TempMoveToLocalByUser(CurrentOpenChatUserId);
            /// 已读
            SendReadPriChat(CurrentOpenChatUserId);
        }
        
        /// <summary>
        /// 保证消息完整去刷新回话
        /// </summary>
        private void CreateMsgList()
        {
            // 只有当聊天界面打开时才会刷新
            if (CurrentOpenChatUserId == -1)
            {
                DebugTest.Print("聊天窗口未打开");
                return;
            }
            // 创建窗口时该用户消息尚未请求下来
            if (!ContainsUser(ChatMsgInfosTemp, CurrentOpenChatUserId))
            {
                DebugTest.Print(string.Format("当前消息中没有{0}的消息", CurrentOpenChatUserId));
                dispatchEvent(GlobalEvent.CREATE_CHAT_ITEM_ONLINE);
                return;
            }

            if (isGettingHistory)
            {
                dispatchEvent(GlobalEvent.CREATE_CHAT_ITEM_HISTORY, GetMessagesByUser(ChatMsgInfosTemp, CurrentOpenChatUserId));
                TempMoveToLocalByUser(CurrentOpenChatUserId);
            }
            else
            {
                TempMoveToLocalByUser(CurrentOpenChatUserId);
                dispatchEvent(GlobalEvent.CREATE_CHAT_ITEM, GetMessagesByUser(ChatMsgInfos, CurrentOpenChatUserId));
            }
        }

        /// <summary>
        /// 判断 ChatVo 字典中是否包含 uid 用户
        /// </summary>
        /// <param name="messages"></param>
        /// <param name="uid"></param>
        /// <returns></returns>
        private bool ContainsUser(Dictionary<int, ChatVo> messages, int uid)
        {
            foreach (var message in messages)
            {
                if (message.Value.Uid == uid)
                    return true;
            }
            return false;
        }
        
        /// <summary>
        /// 获取某个用户的消息体
        /// </summary>
        /// <param name="messages"></param>
        /// <param name="uid"></param>
        /// <returns></returns>
        public List<ChatVo> GetMessagesByUser(Dictionary<int, ChatVo> messages, int uid)
        {
            List<ChatVo> lt = new List<ChatVo>();
            foreach (var message in messages)
            {
                if (message.Value.Uid == uid)
                    lt.Add(message.Value);
            }
            return lt;
        }

        /// <summary>
        /// 排序消息体， 以sendtime为关键字
        /// </summary>
        /// <param name="messages"></param>
        /// <returns></returns>
        public List<ChatVo> SortMessagesBySendTime(IEnumerable<ChatVo> messages)
        {
            List<ChatVo> lt = new List<ChatVo>(messages);
            lt.Sort((ChatVo x, ChatVo y) => {
                if (x.MsgID > y.MsgID)
                    return 1;
                return -1;
            });
            return lt;
        }

        /// <summary>
        /// 获取发送消息的用户id
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        private int GetUserIdFromMsg(PrivateChatMsg msg)
        {
            return GetUserFromMsg(msg).Uid;
        }

        /// <summary>
        /// 获取发送消息的用户
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        private ChatUserInfo GetUserFromMsg(PrivateChatMsg msg)
        {
            return _gameModel.UID != msg.Sender.Uid ? msg.Sender : msg.Receiver;
        }

        /// <summary>
        /// 以msg形式移动消息
        /// </summary>
        /// <param name="id"></param>
        private void TempMoveToLocal(int id)
        {
            /// 存入数据库 
            if (!ChatMsgInfosTemp.ContainsKey(id))
                return;
            /// 防止重复发送的已读消息
            if (ChatMsgInfos.ContainsKey(id))
            {
                ChatMsgInfosTemp.Remove(id);
                return;
            }
            ChatMsgInfos.Add(id, ChatMsgInfosTemp[id]);
            if (!PrivateChatUserToMsgIDs.ContainsKey(ChatMsgInfosTemp[id].Uid))
            {
                PrivateChatUserToMsgIDs.Add(ChatMsgInfosTemp[id].Uid, new HashSet<int>());
            }
            PrivateChatUserToMsgIDs[ChatMsgInfosTemp[id].Uid].Add(id);
            if (!StoredLastPrivateMsgID.ContainsKey(ChatMsgInfosTemp[id].Uid))
            {
                StoredLastPrivateMsgID.Add(ChatMsgInfosTemp[id].Uid, id);
            }
            else
            {
                // The recorded id is replaced when it no longer resolves or when its SendTime is
                // later than this one, so it tracks the oldest message. For example, a recorded
                // message at 200 is replaced by one at 150.
                if (!ChatMsgInfos.ContainsKey(StoredLastPrivateMsgID[ChatMsgInfosTemp[id].Uid]) ||
                    ChatMsgInfos[StoredLastPrivateMsgID[ChatMsgInfosTemp[id].Uid]].SendTime >
                    ChatMsgInfosTemp[id].SendTime)
                {
                    StoredLastPrivateMsgID[ChatMsgInfosTemp[id].Uid] = id;
                }
            }

            // Persisted before removal, because both lines read the staged entry.
            _chatModel.AddSave(ChatMsgInfosTemp[id]);
            ChatMsgInfosTemp.Remove(id);
        }

        /// <summary>
        /// 派发消息载体
        /// </summary>
        /// <param name="uid"></param>
        private void TempMoveToLocalByUser(int uid)
        {
            // GetMessagesByUser returns a new list, so removing entries from ChatMsgInfosTemp
            // during the loop does not disturb the enumeration.
            var lt = GetMessagesByUser(ChatMsgInfosTemp, uid).Select((q) => q.MsgID);
            foreach (var id in lt)
            {
                TempMoveToLocal(id);
            }
        }

        /// <summary>
        /// Null arguments are ignored. At 100 or more entries the oldest is dropped first, so the
        /// queue stays at 100. GroupChatMsg, PrivateChatMsg and ChatVo are accepted, and any other
        /// type is only logged.
        /// </summary>
        private void Enqueue(Queue<ChatVo> queue, object msg)
        {
            if (queue == null || msg == null)
                return;
            if (queue.Count >= 100)
                queue.Dequeue();
            if (msg is GroupChatMsg)
                queue.Enqueue(new ChatVo((GroupChatMsg)msg, ((GroupChatMsg)msg).Sender.Uid == _gameModel.UID));
            else if (msg is PrivateChatMsg)
                queue.Enqueue(new ChatVo((PrivateChatMsg)msg, ((PrivateChatMsg)msg).Sender.Uid == _gameModel.UID));
            else if (msg is ChatVo)
                queue.Enqueue((ChatVo)msg);
            else
                DebugTest.Error(string.Format("ChatService:: Enqueue: 非法msg类型 {0}", msg.GetType()));
        }

        /// <summary>
        /// When the world window is not open, it returns, clearing the queue only if the world chat
        /// has never been opened. When it is open, it shows the queued messages as online items and
        /// moves them into GroupChatMsgInfos.
        /// </summary>
        private void CreateGroupMsg()
        {
            // 只有当聊天界面打开时且聊天界面打开了世界聊天（groupId默认为0）才会刷新
            if (CurrentOpenChatUserId != 0)
            {
                DebugTest.Print("不是群聊窗口，或者聊天窗口未打开");
                if (!isGroupChatHasBeenOpened)
                {
                    GroupChatMsgInfosTemp.Clear();
                }
                return;
            }
            // 创建在线聊天
            dispatchEvent(GlobalEvent.CREATE_GROUP_CHAT_ITEM_ONLINE, GroupChatMsgInfosTemp);
            
            // 直接一次性转移消息到本地，防止下一条消息对1的冲击
            while (GroupChatMsgInfosTemp.Count > 0)
            {
                ChatVo vo = GroupChatMsgInfosTemp.Peek();
                if (!GroupChatMsgInfos.ContainsKey(vo.MsgID))
                {
                    GroupChatMsgInfos.Add(vo.MsgID, vo);
                    _chatModel.AddSave(vo);
                }
                GroupChatMsgInfosTemp.Dequeue();
            }
            
            dispatchEvent(GlobalEvent.CHAT_RED_MAIN_UI);
        }

        /// <summary>
        /// When the world window is not open, it returns and leaves the queue untouched. Otherwise
        /// history mode dispatches the staged queue, and refresh mode drains the queue and then
        /// dispatches the full sorted list for CurrentGroupId.
        /// </summary>
        private void CreateGroupMsgList()
        {
            // 只有当聊天界面打开时且聊天界面打开了世界聊天（groupId默认为0）才会刷新
            if (CurrentOpenChatUserId != 0)
            {
                DebugTest.Print("不是群聊窗口，或者聊天窗口未打开");
                return;
            }

            if (isGettingHistory)
            {
                dispatchEvent(GlobalEvent.CREATE_GROUP_CHAT_ITEM_HISTORY, GroupChatMsgInfosTemp);
            }
            while (GroupChatMsgInfosTemp.Count > 0)
            {
                ChatVo vo = GroupChatMsgInfosTemp.Peek();
                if (!GroupChatMsgInfos.ContainsKey(vo.MsgID))
                {
                    GroupChatMsgInfos.Add(vo.MsgID, vo);
                    _chatModel.AddSave(vo);
                }
                GroupChatMsgInfosTemp.Dequeue();
            }
            if (!isGettingHistory)
            {
                dispatchEvent(GlobalEvent.CREATE_GROUP_CHAT_ITEM, GetMessagesByGroup(GroupChatMsgInfos, _chatModel.CurrentGroupId));
            }
        }
        
        /// <summary>
        /// 获取某个分组的消息体
        /// </summary>
        /// <param name="messages"></param>
        /// <param name="groupId"></param>
        /// <returns></returns>
        private List<ChatVo> GetMessagesByGroup(Dictionary<int, ChatVo> messages, int groupId)
        {
            List<ChatVo> lt = new List<ChatVo>();
            foreach (var message in messages)
            {
                if (message.Value != null && message.Value.GroupID == groupId)
                    lt.Add(message.Value);
            }
            return SortMessagesBySendTime(lt);
        }
    }
}
