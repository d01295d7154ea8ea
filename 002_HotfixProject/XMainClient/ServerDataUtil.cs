/*
 * Wraps an outgoing protobuf message in a Packet carrying its command code and serializes the
 * whole packet to bytes.
 */
using Google.Protobuf;
using Xiuxian.Zhangmen.Road;

namespace XMainClient
{
    /// <summary>
    /// 发送给服务器的数据：消息体装进通讯包
    /// </summary>
    public static class ServerDataUtil
    {
        /// <summary>
        /// 协议码与消息体（可为空）转为通讯包的字节
        /// </summary>
        public static byte[] SendMsgConvertBytes(IMessage message, Command command)
        {
            Packet packet = new Packet
            {
                Command = command
            };
            // A null message leaves Body unset, giving a packet with only the command.
            if (message != null)
            {
                packet.Body = message.ToByteString();
            }
            return packet.ToByteArray();
        }
    }
}
