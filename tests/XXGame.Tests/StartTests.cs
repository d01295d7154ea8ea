using ILRuntimeMVCS;
using UnityEngine;
using Xunit;

namespace XXGame.Tests
{
    public class StartTests
    {
        [Fact]
        public void PlayerStartingMainLoadsTheHotfixAndRunsItsInit()
        {
            NewRun.Begin();
            PlayerHost player = new PlayerHost();
            player.Start("Main");
            player.Wait(5);

            Main main = (Main)player.Script;
            Assert.NotNull(main.gameWebSocket.recMsgHandler);
            // HotFix_Main.init made the MainContext, which took the scene's canvas for its views
            Assert.Same(main.uiCanvas, MVCSBaseData.UICanvas);
        }
    }
}
