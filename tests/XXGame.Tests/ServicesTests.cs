using System;
using System.Net;
using System.Net.Sockets;
using HotFix_XXGame.models;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls.TimerTask;
using ILRuntimeMVCS;
using UnityEngine;
using XXGame.Server;
using Xunit;

namespace XXGame.Tests
{
    /// <summary>
    /// The game as the scene starts it (Main loads the hotfix, MainContext binds and starts every service),
    /// its server on loopback, the config tables loaded.
    /// </summary>
    public class ServicesGame : IDisposable
    {
        public readonly GameServer Server = new GameServer();

        public ServicesGame()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server.Start(port);
            Environment.SetEnvironmentVariable(Main.SERVER_SETTING, "ws://127.0.0.1:" + port);

            MVCSBaseData.modelDic.TryGetValue(ConfigModel.NAME, out object before);
            new PlayerHost().Start("Main");
            Assert.True(PlayerLoop.RunUntil(() => MVCSBaseData.modelDic.TryGetValue(ConfigModel.NAME, out object now) && now != before
                && ((ConfigModel)now).ItemVODic.Count > 0, 600));
        }

        public T Service<T>(string name)
        {
            return (T)MVCSBaseData.serviceDic[name];
        }

        public T Model<T>(string name)
        {
            return (T)MVCSBaseData.modelDic[name];
        }

        public void Dispose()
        {
            Server.Stop();
        }
    }

    public class ServicesTests : IClassFixture<ServicesGame>
    {
        private readonly ServicesGame _game;

        public ServicesTests(ServicesGame game)
        {
            _game = game;
        }

        [Fact]
        public void MainContextBindsAndStartsTheServicesThatNothingDefinedBefore()
        {
            Assert.IsType<TimerSystemService>(MVCSBaseData.serviceDic[TimerSystemService.NAME]);
            Assert.IsType<AlchemyService>(MVCSBaseData.serviceDic[AlchemyService.NAME]);
            Assert.IsType<MPRoleService>(MVCSBaseData.serviceDic[MPRoleService.NAME]);
            Assert.IsType<FogService>(MVCSBaseData.serviceDic[FogService.NAME]);
            Assert.True(MVCSBaseData.serviceDic.Count >= 60);
        }

        [Fact]
        public void TimerTasksRunAsFramesPass()
        {
            TimerSystemService timer = _game.Service<TimerSystemService>(TimerSystemService.NAME);
            int once = 0, repeated = 0;
            timer.AddTimeTask(TimerTaskKey.Tween, o => once++, null, 1f, 1);
            timer.AddTimeTask(TimerTaskKey.NumChange, o => repeated++, null, 0.5f, -1);

            PlayerLoop.RunFor(0.6f);
            Assert.Equal(0, once);
            Assert.True(repeated >= 1);

            PlayerLoop.RunFor(1f);
            Assert.Equal(1, once);
            Assert.False(timer.HasTimerTask(TimerTaskKey.Tween));
            Assert.True(repeated >= 2);

            timer.DeleteTimeTask(TimerTaskKey.NumChange);
            int stopped = repeated;
            PlayerLoop.RunFor(1f);
            Assert.Equal(stopped, repeated);
        }

        [Fact]
        public void GjgLevelUpSpendsItsJadeAndIsRefusedPastTheTopLevel()
        {
            GJGService gjg = _game.Service<GJGService>(GJGService.NAME);
            GJGModel model = _game.Model<GJGModel>(GJGModel.NAME);
            GameModel gameModel = _game.Model<GameModel>(GameModel.NAME);
            ConfigModel config = _game.Model<ConfigModel>(ConfigModel.NAME);

            // the production lines' items, as the login fills them
            foreach (var line in config.GJGProductsVODic)
            {
                model.itemIdForProId[line.Value.item_id] = line.Key;
                model.proPowDic[line.Key] = 0;
                model.whLvDic[line.Key] = 1;
            }
            model.lv = 1;
            int cost = model.needBuildLvup().rmb;
            gameModel.rmb = cost + 5;
            gjg.buildLvup(1);
            Assert.Equal(2, model.lv);
            Assert.Equal(5, gameModel.rmb);

            model.lv = config.gjgMaxLv;
            gameModel.rmb = 100000;
            gjg.buildLvup(1);
            Assert.Equal(config.gjgMaxLv, model.lv);
            Assert.Equal(100000, gameModel.rmb);
        }
    }
}
