/*
 * Each frame, while isRun is true and gameModel.isWealthChange is set, clears the flag and sends
 * rmb, FriendPoint and money to the server. The values go as a protobuf WealthInfo inside a
 * CmdSaveWealth Packet. Several changes within one frame collapse into a single send.
 */
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using Google.Protobuf;
using ILRuntimeMVCS;
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.services
{
    public class WealthService : MVCSService
    {
        public static string NAME = "WealthService";
        private GameModel gameModel;
        private WebSocketService webSocketService;

        public bool isRun = false;

        protected override void init()
        {
            gameModel = (GameModel)getModel(GameModel.NAME);
            webSocketService = (WebSocketService)getService(WebSocketService.NAME);


        }

        protected override void gameUpdate()
        {
            if (isRun == false)
            {
                return;
            }
            if (gameModel.isWealthChange)
            {
                // The flag is cleared before sending, so a send that does not go through is not
                // repeated until the flag is set again.
                gameModel.isWealthChange = false;

                Packet packet = new Packet();
                packet.Command = Command.CmdSaveWealth;

                byte[] byteArray = new WealthInfo()
                {
                    Rmb = gameModel.rmb,
                    Fp = gameModel.FriendPoint,
                    Gold = gameModel.money
                }.ToByteArray();
                // The packet body is the serialized WealthInfo, and the whole packet is serialized
                // again for the socket.
                packet.Body = Google.Protobuf.ByteString.CopyFrom(byteArray);
                byte[] str = packet.ToByteArray();
                webSocketService.sendMsg(str);
            }
        }
    }
}
