using System;
using System.Net;
using System.Net.Sockets;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using UnityEngine;
using XXGame.Server;
using Xunit;

namespace XXGame.Tests
{
    /// <summary>
    /// The game as the scene starts it (Main loads the hotfix and binds MainContext), its server on loopback.
    /// </summary>
    public class BuildingGame : IDisposable
    {
        public readonly GameServer Server = new GameServer();

        public BuildingGame()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server.Start(port);
            Environment.SetEnvironmentVariable(Main.SERVER_SETTING, "ws://127.0.0.1:" + port);

            // a scene started before keeps its bindings until this Main binds its own
            MVCSBaseData.serviceDic.TryGetValue(GJGService.NAME, out object before);
            NewRun.Begin();
            new PlayerHost().Start("Main");
            Assert.True(PlayerLoop.RunUntil(() => MVCSBaseData.serviceDic.TryGetValue(GJGService.NAME, out object now) && now != before, 600));
        }

        public void Dispose()
        {
            Server.Stop();
        }
    }
}
