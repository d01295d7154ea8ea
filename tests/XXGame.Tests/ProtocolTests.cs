using System.Linq;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using UnityEngine;
using Xunit;

namespace XXGame.Tests
{
    /// <summary>The game as the scene starts it, connected to its server on loopback.</summary>
    public class ProtocolGame : GameRun
    {
        public ProtocolGame()
        {
            RunUntil(() => Main.gameWebSocket.isConnect);
        }
    }

    public class ProtocolTests : IClassFixture<ProtocolGame>
    {
        private readonly ProtocolGame _game;

        public ProtocolTests(ProtocolGame game)
        {
            _game = game;
        }

        [Fact]
        public void RefusedAccountLoginShowsTheServersError()
        {
            GameModel gameModel = _game.Model<GameModel>(GameModel.NAME);
            gameModel.PlayerUserID = "nobody";
            gameModel.PlayerPassword = "secret";

            // what the start button does with a saved account
            _game.Events.Dispatch(GlobalEvent.WEBSOCKET_CONNECT_COMPLETE);

            _game.RunUntil(() => PlayerLoop.Roots.SelectMany(r => r.GetComponentsInChildren<UILabel>(true)).Any(l => l.text == "账号或密码错误"));
        }
    }
}
