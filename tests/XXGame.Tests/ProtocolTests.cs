using System;
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using UnityEngine;
using Xiuxian.Zhangmen.Road;
using Xunit;

namespace XXGame.Tests
{
    /// <summary>
    /// The game as the scene starts it (Main loads the hotfix), its server on loopback;
    /// the start screen connects to the server as it does for a player.
    /// </summary>
    public class ProtocolGame : GameRun
    {
        public ProtocolGame()
        {
            RunUntil(() => Main.gameWebSocket.isConnect);
        }
    }

    public class ProtocolTests : IClassFixture<ProtocolGame>
    {
        private class Received : INetDataHandler
        {
            public readonly List<Packet> packets = new List<Packet>();

            public void netDataHandler(Packet pkt)
            {
                packets.Add(pkt);
            }
        }

        private class Events : MVCSContext
        {
            public void Dispatch(object type)
            {
                dispatchEvent(type);
            }
        }

        private readonly ProtocolGame _game;

        public ProtocolTests(ProtocolGame game)
        {
            _game = game;
        }

        [Fact]
        public void PacketGoesToTheServerAndItsAnswerToTheRegisteredHandler()
        {
            WebSocketService webSocketService = _game.Service<WebSocketService>(WebSocketService.NAME);
            Received received = new Received();
            webSocketService.register(received);
            try
            {
                webSocketService.SendMsg(Command.CmdRegisterAccount, new ReqRegisterAccount { Account = "protocol", Password = "cHc=", Question = 1, Answer = "YQ==" });

                _game.RunUntil(() => received.packets.Any(p => p.Command == Command.CmdRegisterAccount));
                Packet answer = received.packets.Single(p => p.Command == Command.CmdRegisterAccount);
                Assert.Equal(Result.Success, answer.Result);
            }
            finally
            {
                webSocketService.logout(received);
            }
        }

        [Fact]
        public void GuestLoginReachesTheGameModel()
        {
            GameModel gameModel = _game.Model<GameModel>(GameModel.NAME);

            // what the login screen's guest button sends
            new Events().Dispatch(GlobalEvent.LOGIN_TEMP);

            _game.RunUntil(() => gameModel.UID != 0);
            Assert.True(gameModel.UID >= 10001);
            Assert.InRange(gameModel.serverTime, DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 60, DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 60);
        }

        [Fact]
        public void RefusedAccountLoginShowsTheServersError()
        {
            GameModel gameModel = _game.Model<GameModel>(GameModel.NAME);
            gameModel.PlayerUserID = "nobody";
            gameModel.PlayerPassword = "secret";

            // what the start button does with a saved account
            new Events().Dispatch(GlobalEvent.WEBSOCKET_CONNECT_COMPLETE);

            _game.RunUntil(() => PlayerLoop.Roots.SelectMany(r => r.GetComponentsInChildren<UILabel>(true)).Any(l => l.text == "账号或密码错误"));
        }
    }
}
