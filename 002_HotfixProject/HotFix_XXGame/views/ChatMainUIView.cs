/*
 * Keeps the chat window in step with ChatService. On opening, it rebuilds the user list from the
 * service's known users and picks a conversation one frame later; after that it only reacts to
 * events. A selection event rebuilds the message table, while online and history events append to
 * it. Both paths go through AddMessages, which sorts, skips messages already shown and inserts
 * time markers. The view sets CurrentOpenChatUserId on opening and resets it to -1 on removal, and
 * sending picks world or private chat from that same id.
 */
using System.Collections;
using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using UnityEngine;
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// 聊天主界面（ui/chat/ChatMainUI）：左侧聊天对象（世界聊天与私聊的道友，ChatUserItem），右侧当前对象的消息（ChatItem），底部输入框与发送。
    /// 从好友打开时（数据为 FriendInfo）直接选中与该好友的私聊，否则选中世界聊天。
    /// ChatService 以 CurrentOpenChatUserId 判断界面是否打开（-1 为关闭），并以下面监听的事件送来要显示的消息。
    /// </summary>
    public class ChatMainUIView : MVCSView
    {
        public static string NAME = "ChatMainUIView";

        // 两条消息相隔超过该秒数时，中间显示时间
        private const int TIMESTAMP_GAP = 300;

        private ChatService _chatService;
        /// <summary>
        /// Send time of the last message placed in the table. RefreshMessages resets it to 0, so
        /// the first message of a freshly shown conversation gets a time marker whenever its
        /// SendTime exceeds 300.
        /// </summary>
        private int _lastSendTime;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<ChatMainUIView>();
        }

        public override int depth()
        {
            return 100;
        }

        public override void init()
        {
            _chatService = getService(ChatService.NAME) as ChatService;
            // The service's item table is emptied here and again in OnRemove, so it refers to
            // items of this window rather than to destroyed ones.
            _chatService.ChatUserItems.Clear();

            foreach (ChatUserInfo user in _chatService.ChatUserInfos.Values)
            {
                CreateUserItem(user);
            }

            int uid = ChatService.WORLD_CHANNEL_GROUP_ID;
            FriendInfo friend = data as FriendInfo;
            if (friend != null)
            {
                // Opening from a friend builds a ChatUserInfo from the friend's fields with an
                // empty avatar. It is saved and shown only when the service does not know that uid
                // yet, so an existing conversation is not listed twice.
                ChatUserInfo user = new ChatUserInfo { Uid = friend.Uid, Menpai = friend.Menpai, Sex = friend.Sex, Avatar = "" };
                if (!_chatService.ChatUserInfos.ContainsKey(user.Uid))
                {
                    _chatService.SaveChatUser(user);
                    CreateUserItem(user);
                }
                uid = friend.Uid;
            }
            // 聊天对象的 item 在下一帧初始化后才登记到 ChatUserItems，再选中
            DoStartCoroutine(SelectUser(uid));
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn_close"]).onClick = Close;
            UIEventListener.Get(objDic["obj_btn_send"]).onClick = Send;
            addEventListener(GlobalEvent.CREATE_CHAT_USER_ITEM, CreateUserItemHandler);
            addEventListener(GlobalEvent.CHANGE_CHAT_TITLE, ChangeTitle);
            addEventListener(GlobalEvent.CREATE_CHAT_ITEM, RefreshMessages);
            addEventListener(GlobalEvent.CREATE_GROUP_CHAT_ITEM, RefreshMessages);
            addEventListener(GlobalEvent.CREATE_CHAT_ITEM_ONLINE, AddMessages);
            addEventListener(GlobalEvent.CREATE_CHAT_ITEM_HISTORY, AddMessages);
            addEventListener(GlobalEvent.CREATE_GROUP_CHAT_ITEM_ONLINE, AddMessages);
            addEventListener(GlobalEvent.CREATE_GROUP_CHAT_ITEM_HISTORY, AddMessages);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.CREATE_CHAT_USER_ITEM, CreateUserItemHandler);
            removeEventListener(GlobalEvent.CHANGE_CHAT_TITLE, ChangeTitle);
            removeEventListener(GlobalEvent.CREATE_CHAT_ITEM, RefreshMessages);
            removeEventListener(GlobalEvent.CREATE_GROUP_CHAT_ITEM, RefreshMessages);
            removeEventListener(GlobalEvent.CREATE_CHAT_ITEM_ONLINE, AddMessages);
            removeEventListener(GlobalEvent.CREATE_CHAT_ITEM_HISTORY, AddMessages);
            removeEventListener(GlobalEvent.CREATE_GROUP_CHAT_ITEM_ONLINE, AddMessages);
            removeEventListener(GlobalEvent.CREATE_GROUP_CHAT_ITEM_HISTORY, AddMessages);
            // The null check covers removal before init has fetched the service. Setting -1 tells
            // ChatService the window is closed.
            if (_chatService != null)
            {
                _chatService.CurrentOpenChatUserId = -1;
                _chatService.ChatUserItems.Clear();
            }
        }

        private IEnumerator SelectUser(int uid)
        {
            yield return null;
            _chatService.SelectCurrentChatUser(uid);
            // Takes the service's own current uid after selection, so CurrentOpenChatUserId
            // matches whatever SelectCurrentChatUser settled on.
            _chatService.CurrentOpenChatUserId = _chatService.CurrentChatUserInfoUid;
        }

        private void CreateUserItem(ChatUserInfo user)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/chat/ChatUserItem", objDic["obj_userGrid"].transform, ChatUserItem.NAME, user));
            objDic["obj_userGrid"].GetComponent<UIGrid>().Reposition();
        }

        private void CreateUserItemHandler(GEvent evt)
        {
            ChatUserInfo user = evt.data as ChatUserInfo;
            // Events for users who already have an item are ignored, which prevents a second entry
            // in the list.
            if (user != null && !_chatService.ChatUserItems.ContainsKey(user.Uid))
            {
                CreateUserItem(user);
            }
        }

        private void ChangeTitle(GEvent evt = null)
        {
            ChatUserInfo user;
            // An id with no entry in ChatUserInfos leaves the title unchanged.
            if (_chatService.ChatUserInfos.TryGetValue(_chatService.CurrentOpenChatUserId, out user))
            {
                objDic["obj_title"].GetComponent<UILabel>().text = user.Menpai;
            }
        }

        // 切换聊天对象：清空后显示该对象的全部消息
        private void RefreshMessages(GEvent evt)
        {
            Transform table = objDic["obj_chatTable"].transform;
            for (int i = table.childCount - 1; i >= 0; i--)
            {
                Destroy(table.GetChild(i).gameObject);
            }
            // Destroy only takes effect at the end of the frame, so the children are also detached
            // at once. Otherwise AddMessages would still find the old items by name and skip
            // re-adding them, and Reposition would still lay them out.
            table.DetachChildren();
            _lastSendTime = 0;
            AddMessages(evt);
        }

        // 新到的（或更早的）消息：已显示过的不再显示
        private void AddMessages(GEvent evt)
        {
            IEnumerable<ChatVo> messages = evt.data as IEnumerable<ChatVo>;
            if (messages == null)
            {
                return;
            }
            Transform table = objDic["obj_chatTable"].transform;
            // Messages are handled in send-time order, so the gap test compares neighbours. A
            // child named by the message's MsgID means the message is already shown.
            foreach (ChatVo vo in _chatService.SortMessagesBySendTime(messages))
            {
                if (table.Find(vo.MsgID.ToString()) != null)
                {
                    continue;
                }
                // Example: if the last shown message was at 1000 and this one is at 1400, the gap
                // of 400 exceeds 300, so a ChatMessageTimestamp is placed before the ChatItem. A
                // message at 1200 (gap 200) adds no marker.
                if (vo.SendTime - _lastSendTime > TIMESTAMP_GAP)
                {
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/chat/ChatMessageTimestamp", table, ChatMessageTimestamp.NAME, vo));
                }
                _lastSendTime = vo.SendTime;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/chat/ChatItem", table, ChatItem.NAME, vo));
            }
            objDic["obj_chatTable"].GetComponent<UITable>().Reposition();
        }

        private void Send(GameObject go)
        {
            UIInput input = objDic["obj_input"].GetComponent<UIInput>();
            // A null value counts as empty, and whitespace-only text trims to nothing and is
            // rejected with a toast.
            string str = input.value == null ? "" : input.value.Trim();
            if (str.Length == 0)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "请输入聊天内容");
                return;
            }
            // The world channel id routes to SendChat; any other open id is used as the private
            // chat partner's uid.
            if (_chatService.CurrentOpenChatUserId == ChatService.WORLD_CHANNEL_GROUP_ID)
            {
                _chatService.SendChat(str);
            }
            else
            {
                _chatService.SendPriChat(str, _chatService.CurrentOpenChatUserId);
            }
            input.value = "";
        }

        private void Close(GameObject go)
        {
            // Closing re-enables map touches and clears MainUIView.doNotMove before DestroyService
            // removes this window.
            dispatchEvent(GlobalEvent.MAP_TOUCH, true);
            MainUIView.doNotMove = false;
            (getService(DestroyService.NAME) as DestroyService).DestroyObj(gameObject);
        }
    }
}
