using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using UnityEngine;
using XXGame.Server;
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

        [Fact]
        public void GuestLoginThroughTheServerReachesTheMainScreen()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            GameServer server = new GameServer();
            server.Start(port);
            try
            {
                Environment.SetEnvironmentVariable(Main.SERVER_SETTING, "ws://127.0.0.1:" + port);
                // a game started before leaves its services listening on the static Dispatcher: this game starts on a new one
                typeof(Dispatcher).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                PlayerLoop.Reset();
                PlayerHost player = new PlayerHost();
                player.Start("Main");
                Assert.True(PlayerLoop.RunUntil(() => PlayerHost.Find("Camera/LoginUI(Clone)") != null && Main.instance.gameWebSocket.isConnect, 600, true));
                // the start screen's guest login; a new guest names its sect, then the main screen opens
                player.Wait(10);
                Assert.Equal("", player.Execute("click Camera/LoginUI(Clone)/obj_login"));
                Assert.True(PlayerLoop.RunUntil(() => PlayerHost.Find("Camera/CreatMPUI(Clone)") != null, 1200, true));
                player.Wait(10);
                Assert.Equal("", player.Execute("click Camera/CreatMPUI(Clone)/obj_man"));
                Assert.Equal("", player.Execute("click Camera/CreatMPUI(Clone)/obj_sexOKBtn"));
                Assert.Equal("", player.Execute("type Camera/CreatMPUI(Clone)/obj_Input 青云门"));
                Assert.Equal("", player.Execute("click Camera/CreatMPUI(Clone)/obj_ok"));
                Assert.True(PlayerLoop.RunUntil(() => PlayerHost.Find("Camera/mainUI(Clone)") != null, 300, true));
                player.Wait(10);
                Assert.NotNull(PlayerHost.Find("Camera/mainUI(Clone)").GetComponent<MainUIView>());
                Assert.Equal("青云门", PlayerHost.TextOf(PlayerHost.Find("Camera/mainUI(Clone)/obj_nickName")));
            }
            finally
            {
                server.Stop();
                PlayerLoop.Reset();
            }
        }
    }
}
