/*
 * Receiver for network data, handed one Packet from the Xiuxian.Zhangmen.Road namespace per call.
 */
using Google.Protobuf;
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.services
{
    public interface INetDataHandler
    {
        void netDataHandler(Packet pkt);
    }
}
