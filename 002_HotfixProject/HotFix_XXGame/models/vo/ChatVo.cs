/*
 * Turns a private or group chat message into one flat record for display. For private chats the
 * stored profile fields describe the other party, and for group chats they describe the sender.
 * Either way, IsSender records whether the local user sent the message.
 */
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.models.vo
{
    public class ChatVo
    {
        public int GroupID { get; set; }
        public int MsgID { get; set; }
        public int SendTime { get; set; }
        public string Content { get; set; }
        public int Uid { get; set; }
        public string Menpai { get; set; }
        public string Avatar { get; set; }
        public int Sex { get; set; }
        public bool IsSender { get; set; }

        public ChatVo(PrivateChatMsg msg, bool isSender)
        {
            // A value of -1 sets private messages apart from group ones, which copy GroupId from
            // the message.
            GroupID = -1;
            MsgID = msg.MsgId;
            SendTime = msg.SendTime;
            Content = msg.Content;
            // When the local user sent the message, the profile comes from the receiver; otherwise
            // it comes from the sender. This way the record always shows the other person.
            if (isSender)
            {
                Uid = msg.Receiver.Uid;
                Menpai = msg.Receiver.Menpai;
                Avatar = msg.Receiver.Avatar;
                Sex = (int) msg.Receiver.Sex;
            }
            else
            {
                Uid = msg.Sender.Uid;
                Menpai = msg.Sender.Menpai;
                Avatar = msg.Sender.Avatar;
                Sex = (int) msg.Sender.Sex;
            }

            IsSender = isSender;
        }

        public ChatVo(GroupChatMsg msg, bool isSender)
        {
            GroupID = msg.GroupId;
            MsgID = msg.MsgId;
            SendTime = msg.SendTime;
            Content = msg.Content;
            // Unlike the private case, the profile here is always the sender's, even when isSender
            // is true.
            Uid = msg.Sender.Uid;
            Menpai = msg.Sender.Menpai;
            Avatar = msg.Sender.Avatar;
            Sex = (int) msg.Sender.Sex;
            IsSender = isSender;
        }

        /// <summary>
        /// Leaves every property at its default so that callers can set the values themselves.
        /// </summary>
        public ChatVo()
        {
        }
    }
}
