/*
 * Chat UI rows built on MVCSView: ChatItem draws one message bubble, ChatMessageTimestamp draws
 * the time label for a message, ChatUserItem is one entry in the chat-partner list with an unread
 * badge, and ChatUserInfoDetail is the profile popup opened from a received message's avatar. Each
 * view reads its payload from data in init, fetches the shared GameModel, ChatModel or ChatService
 * by NAME, then fills widgets looked up in objDic. For messages the player sent, ChatItem and
 * ChatMessageTimestamp build a display copy of the ChatVo from the player's own GameModel profile.
 * ChatService holds the shared state: the uid-keyed ChatUserItems map, the unread message stores
 * and the current chat user.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class ChatItem : MVCSView
    {
        public static string NAME = "ChatItem";

        /// <summary>
        /// _chatVo is the incoming payload; _realChatVo is what the bubble actually shows and what
        /// an avatar click passes on to the detail popup.
        /// </summary>
        private ChatVo _chatVo;
        private ChatVo _realChatVo;

        private GameModel _gameModel;
        private ChatModel _chatModel;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<ChatItem>();
        }

        public override int depth()
        {
            return 150;
        }

        /// <summary>
        /// Models are fetched before the type check, so they are set even when data is not a
        /// ChatVo; in that case nothing else is filled and InitUI is skipped.
        /// </summary>
        public override void init()
        {
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _chatModel = getModel(ChatModel.NAME) as ChatModel;
            if (!(data is ChatVo)) return;

            // 这个不是真的信息，仅用于聊天气泡内ui展示
            _chatVo = data as ChatVo;
            // For the player's own message, name, avatar, sex and uid come from GameModel, while
            // the text, ids, send time and IsSender flag are copied from the payload.
            if (_chatVo.IsSender)
            {
                _realChatVo = new ChatVo
                {
                    Avatar = _gameModel.headPic,
                    Content = _chatVo.Content,
                    GroupID = _chatVo.GroupID,
                    IsSender = _chatVo.IsSender,
                    Menpai = _gameModel.mpName,
                    MsgID = _chatVo.MsgID,
                    SendTime = _chatVo.SendTime,
                    Sex = _gameModel.sex,
                    Uid = _gameModel.UID
                };
            }
            else
            {
                // Received messages are shown as they arrived, without a copy.
                _realChatVo = _chatVo;
            }
                
            InitUI();
            // Naming the GameObject after MsgID gives each bubble its own name;
            // ChatMessageTimestamp uses the same id plus the _TS suffix, so the two never share a
            // name.
            name = _chatVo.MsgID.ToString();
        }

        public override void OnRegister()
        {
            // 头像点击事件
            UIEventListener.Get(objDic["obj_tx"]).onClick = OnChatUserInfoDetail;
        }

        private void OnChatUserInfoDetail(GameObject go)
        {
            // 这里item本身是聊天气泡的情况下只响应收到的信息
            if (_realChatVo.IsSender) return;

            // The popup gets _realChatVo as its data and is created under uiCanvas through the
            // CREAT_GAME_OBJ event.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/chat/ChatUserInfoDetail",uiCanvas.transform,ChatUserInfoDetail.NAME,_realChatVo));
        }

        /// <summary>
        /// Text and avatar are set first because the sizing steps below read the content label
        /// after its text has been assigned.
        /// </summary>
        private void InitUI()
        {
            // 名字
            objDic["obj_name"].GetComponent<UILabel>().text = _realChatVo.Menpai;
            // 聊天内容
            objDic["obj_content"].GetComponent<UILabel>().text = _realChatVo.Content;
            // 头像
            _gameModel.SetAvatar(_realChatVo, objDic["obj_tx"]);

            // 为了适应对话气泡大小
            if (objDic["obj_content"].GetComponent<UILabel>().printedSize.y > 70)
            {
                var obj = objDic["obj_NEED"].GetComponent<UISprite>();
                // Example: a printed height of 100 at vertical scale 0.8 adds (int)80 - 70 = 10 to
                // obj_NEED; the threshold is tested on the unscaled height while the increase uses
                // the scaled one.
                obj.height += (int)(objDic["obj_content"].GetComponent<UILabel>().printedSize.y*objDic["obj_content"].transform.localScale.y) - 70;
            }

            // 刷新聊天气泡大小
            Vector2 size = objDic["obj_content"].GetComponent<UILabel>().localSize * new Vector2(objDic["obj_content"].transform.localScale.x,objDic["obj_content"].transform.localScale.y);

            // Bubble size is the scaled label size plus BubbleSizeDiff on each axis; a 200x50
            // label at scale 1 with a diff of 20 gives a 220x70 sprite.
            objDic["obj_qp"].GetComponent<UISprite>().SetDimensions((int)(size.x + _chatModel.BubbleSizeDiff),
                (int)(size.y + _chatModel.BubbleSizeDiff));

            if (_realChatVo.IsSender)
            {
                // For sent messages the content label shifts by the bubble's x minus its new width
                // minus ContentXDiff, so this depends on SetDimensions having run just above.
                float x = objDic["obj_qp"].transform.localPosition.x - objDic["obj_qp"].GetComponent<UISprite>().localSize.x - _chatModel.ContentXDiff;
                objDic["obj_content"].transform.localPosition = new Vector3(
                                objDic["obj_content"].transform.localPosition.x + x,
                                objDic["obj_content"].transform.localPosition.y,
                                objDic["obj_content"].transform.localPosition.z);
            }

            // 整体重排聊天气泡
            GetComponentInParent<UITable>().Reposition();
        }
    }
    /// <summary>
    /// Profile popup for one ChatVo; its buttons act on the chat user's Uid through
    /// FriendSystemService or ChatService, show a toast, and the send button switches the chat to
    /// that user before the popup destroys itself.
    /// </summary>
    public class ChatUserInfoDetail : MVCSView
    {
        public static string NAME = "ChatUserInfoDetail";

        private GameModel _gameModel;
        private services.ChatService _chatService;
        private services.FriendSystemService _friendSystemService;

        private ChatVo _chatVo;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<ChatUserInfoDetail>();
        }

        public override int depth()
        {
            // Returns 200, higher than the 150 returned by the chat rows.
            return 200;
        }

        public override void init()
        {
            _chatService = getService(services.ChatService.NAME) as services.ChatService;
            _friendSystemService = getService(services.FriendSystemService.NAME) as services.FriendSystemService;
            _gameModel = getModel(GameModel.NAME) as GameModel;
            // Services and model are fetched first; without a ChatVo payload the labels stay
            // unset.
            if (!(data is ChatVo)) return;

            _chatVo = data as ChatVo;
            InitUI();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_mask"]).onClick = Close;
            UIEventListener.Get(objDic["obj_btn_1"]).onClick = SendMsg;
            UIEventListener.Get(objDic["obj_btn_2"]).onClick = AddFriend;
            UIEventListener.Get(objDic["obj_btn_3"]).onClick = AddBlackList;
            UIEventListener.Get(objDic["obj_btn_4"]).onClick = TipOff;
        }

        private void InitUI()
        {
            objDic["obj_name"].GetComponent<UILabel>().text = _chatVo.Menpai;
            objDic["obj_id"].GetComponent<UILabel>().text = _chatVo.Uid.ToString();
            // 头像
            _gameModel.SetAvatar(_chatVo, objDic["obj_tx"]);
        }

        #region button event

        // 举报
        private void TipOff(GameObject go)
        {
            // Only shows the toast; no service is called.
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "举报成功！");
        }

        // 加入黑名单
        private void AddBlackList(GameObject go)
        {

            // The toast follows the call directly; no result from AddBlackList is read.
            _friendSystemService.AddBlackList(_chatVo.Uid);
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "添加黑名单成功！");
        }

        // 添加好友
        private void AddFriend(GameObject go)
        {
            _friendSystemService.AddFriend(_chatVo.Uid);
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "发送好友申请成功！");
        }

        // 发送信息
        private void SendMsg(GameObject go)
        {
            // 如果没有当前对象
            if (!_chatService.ChatUserItems.ContainsKey(_chatVo.Uid))
            {
                // 创建一个新的用户
                var chatUserInfo = new Xiuxian.Zhangmen.Road.ChatUserInfo
                {
                    Avatar = _chatVo.Avatar,
                    Menpai = _chatVo.Menpai,
                    Sex = (Xiuxian.Zhangmen.Road.Sex) _chatVo.Sex,
                    Uid = _chatVo.Uid
                };
                // The ChatUserInfo is saved only when ChatMsgInfos has no entry for this uid, but
                // CREATE_CHAT_USER_ITEM is sent either way, so a list row is requested whenever
                // ChatUserItems lacks the uid.
                if (!_chatService.ChatMsgInfos.ContainsKey(_chatVo.Uid))
                {
                    _chatService.SaveChatUser(chatUserInfo);
                }
                // 创建item
                dispatchEvent(GlobalEvent.CREATE_CHAT_USER_ITEM, chatUserInfo);
            }

            // Selecting the user and destroying the popup are deferred to SendMsgUtil.
            DoStartCoroutine(SendMsgUtil());
        }

        private IEnumerator SendMsgUtil()
        {
            // Yielding 0 resumes on the next frame, so selection happens one frame after
            // CREATE_CHAT_USER_ITEM was dispatched above.
            yield return 0;
            // 选择用户
            _chatService.SelectCurrentChatUser(_chatVo.Uid);
            // 销毁当前面板
            Destroy(gameObject);
        }

        // 关闭
        private void Close(GameObject go)
        {
            Destroy(this.gameObject);
        }
        #endregion
    }
    /// <summary>
    /// One row in the chat-partner list built from a ChatUserInfo; it registers its GameObject in
    /// ChatService.ChatUserItems under the user's Uid, which ChatUserInfoDetail.SendMsg checks
    /// before asking for a new row.
    /// </summary>
    public class ChatUserItem : MVCSView
    {
        public static string NAME = "ChatUserItem";

        private GameModel _gameModel;
        private Xiuxian.Zhangmen.Road.ChatUserInfo _chatUserInfo;
        private services.ChatService _chatService;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<ChatUserItem>();
        }

        public override int depth()
        {
            return 150;
        }

        public override void init()
        {
            _chatService = getService(services.ChatService.NAME) as services.ChatService;
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _chatUserInfo = data as Xiuxian.Zhangmen.Road.ChatUserInfo;
            // Registration happens in init, so the entry exists as soon as the row is created and
            // before InitUI runs.
            _chatService.ChatUserItems.Add(_chatUserInfo.Uid,gameObject);
            InitUI();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_bg"]).onClick = SelectSelf;
            // 添加红点监听
            addEventListener(GlobalEvent.CHAT_RED_MAIN_UI, SetRed);
        }

        /// <summary>
        /// Removes the same SetRed handler added in OnRegister, so a removed row stops reacting to
        /// CHAT_RED_MAIN_UI.
        /// </summary>
        public override void OnRemove()
        {
            // 红点监听移除
            removeEventListener(GlobalEvent.CHAT_RED_MAIN_UI, SetRed);
        }

        private void InitUI()
        {
            objDic["obj_name"].GetComponent<UILabel>().text = _chatUserInfo.Menpai;
            _gameModel.SetAvatar(_chatUserInfo,objDic["obj_tx"]);
            // Called once directly with gEvent left null, so the badge is correct before any event
            // arrives.
            SetRed();
        }

        private void SelectSelf(GameObject go)
        {
            // Clicking the user who is already current does nothing, so CHAT_MAIN_TO_RIGHT is not
            // sent again.
            if(_chatService.CurrentChatUserInfoUid == _chatUserInfo.Uid) return;
            
            _chatService.SelectCurrentChatUser(_chatUserInfo.Uid);
            // CurrentOpenChatUserId is copied after SelectCurrentChatUser has run, so it takes
            // whatever that call set.
            _chatService.CurrentOpenChatUserId = _chatService.CurrentChatUserInfoUid;
            dispatchEvent(GlobalEvent.CHAT_MAIN_TO_RIGHT);
        }

        // 设置小红点
        private void SetRed(GEvent gEvent = null)
        {
            int count = 0;

            // Uid 0 counts every entry in GroupChatMsgInfosTemp; any other uid counts only that
            // user's messages filtered from ChatMsgInfosTemp.
            if (_chatUserInfo.Uid == 0)
            {
                count = _chatService.GroupChatMsgInfosTemp.Count;
            }
            else
            {
                count = _chatService.GetMessagesByUser(_chatService.ChatMsgInfosTemp, _chatUserInfo.Uid).Count;
            }

            if (count <= 0)
            {
                objDic["obj_red"].SetActive(false);
                return;
            }

            objDic["obj_red"].SetActive(true);

            // Examples: a count of 0 hides the badge, 5 shows 5, 150 shows 99+.
            if (count > 99)
            {
                objDic["obj_redCount"].GetComponent<UILabel>().text = "99+";
                return;
            }

            objDic["obj_redCount"].GetComponent<UILabel>().text =count.ToString();
        }

    }
    /// <summary>
    /// Time label for a message; it builds the same sender display copy as ChatItem but uses only
    /// its SendTime, and names its GameObject MsgID plus _TS.
    /// </summary>
    public class ChatMessageTimestamp:MVCSView
    {
        public static string NAME = "ChatMessageTimestamp";

        private ChatVo _chatVo;
        private ChatVo _realChatVo;

        private GameModel _gameModel;
        private ChatModel _chatModel;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<ChatMessageTimestamp>();
        }

        public override int depth()
        {
            return 150;
        }

        public override void init()
        {
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _chatModel = getModel(ChatModel.NAME) as ChatModel;
            if (!(data is ChatVo)) return;

            // 这个不是真的信息，仅用于聊天气泡内ui展示
            _chatVo = data as ChatVo;
            if (_chatVo.IsSender)
            {
                _realChatVo = new ChatVo
                {
                    Avatar = _gameModel.headPic,
                    Content = _chatVo.Content,
                    GroupID = _chatVo.GroupID,
                    IsSender = _chatVo.IsSender,
                    Menpai = _gameModel.mpName,
                    MsgID = _chatVo.MsgID,
                    SendTime = _chatVo.SendTime,
                    Sex = _gameModel.sex,
                    Uid = _gameModel.UID
                };
            }
            else
            {
                _realChatVo = _chatVo;
            }
            objDic["obj_time"].GetComponent<UILabel>().text = useFormat(_realChatVo.SendTime);
            name = _chatVo.MsgID + "_TS";
        }

        /// <summary>
        /// Buckets by whole hours: nowTime is TimeUtil.GetToadyStartTime of the server time divided
        /// by 3600, tlHour is the message time divided by 3600. With nowTime 1000, tlHour 950 gives
        /// a date, 960 the 前天 form, 990 the 昨天 form and 1005 only the time.
        /// </summary>
        private string useFormat(int time)
        {
            int nowTime = unitls.TimeUtil.GetToadyStartTime(_gameModel.CurrentServerTime) / 3600;
            int tlHour = time / 3600;
            // The seconds value is multiplied by 10,000,000, the tick count of one second, the
            // fixed tick offset is added, and the result is shifted 8 hours by adjustByTimeZone.
            DateTime srcTime = adjustByTimeZone(new DateTime(((long)time) * 10000000 + 621355968000000000), 8);
            if (tlHour + 48 < nowTime)
            {
                return (srcTime).ToString("yyyy-MM-dd ");
            }
            else
            if (tlHour + 24 < nowTime)
            {
                return (srcTime).ToString("前天 HH:mm");
            }
            else
            if (tlHour + 0 < nowTime)
            {
                return (srcTime).ToString("昨天 HH:mm");
            }
            else
            {
                return (srcTime).ToString("HH:mm");
            }
        }

        /// <summary>
        /// Adds timeZoneVar hours to the given time; the only call passes 8.
        /// </summary>
        private static DateTime adjustByTimeZone(DateTime time, double timeZoneVar = 8)
        {
            return time.AddHours(timeZoneVar);
        }
    }
}
