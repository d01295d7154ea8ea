using System.Linq;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using UnityEngine;
using Xunit;

namespace XXGame.Tests
{
    /// <summary>The Snake Valley (dungeon 10001) entered through map 100's gate (transfer 4 at 60_49).</summary>
    public class DungeonMapTests : MapScreensSetup, IClassFixture<WorldGame>
    {
        // the dungeon's monsters (its monList 10001-10003), its box (Touch 10, box 1) and its exit (Touch 5, transfer 9)
        private static readonly string[] Monsters = { "9_-2", "10_0", "12_1" };
        private const string Box = "13_3";
        private const string Exit = "14_4";
        // map 100's gate to the dungeon (Touch 5, transfer 4)
        private const string Gate = "60_49";

        public DungeonMapTests(WorldGame game) : base(game)
        {
            // the day's free explore not yet spent
            Model<DungeonModel>(DungeonModel.NAME).DungeonDic.Remove(10001);
        }

        private void WaitForTheMap()
        {
            _game.RunUntil(() => Model<MapModel>(MapModel.NAME).curMapId == 10001 && PlayerHost.Find("MapLoadingUI(Clone)") == null
                && PlayerHost.Find("MapPlayer(Clone)")?.GetComponent<MVCSView>().objDic != null);
        }

        /// <summary>The team on map 100 steps on the gate: the dungeon screen opens and its button takes the team in.</summary>
        private void EnterDungeon()
        {
            EnterMap();
            Service<MapService>(MapService.NAME).TriggerEvent(Model<SingleMapModel>(SingleMapModel.NAME).GridDataDictionary[Gate]);
            _game.Click(GameRun.Started(GameRun.Canvas, "ui_4/mapui/DungeonEnterUI"), "obj_OkBtn");
            WaitForTheMap();
        }

        [Fact]
        public void EnteringPlacesTheMonstersAndHidesTheBoxAndTheExitUntilTheLastMonsterDies()
        {
            EnterDungeon();
            Transform items = Items();
            SingleMapModel map = Model<SingleMapModel>(SingleMapModel.NAME);
            Assert.All(Monsters, key => Assert.NotNull(items.Find(key)));
            GameObject exit = items.Find(Exit).gameObject;
            UIPanel box = items.Find(Box).GetComponent<UIPanel>();
            Assert.False(exit.activeSelf);
            Assert.Equal(0f, box.alpha);
            Assert.False(map.GridDataDictionary[Box].CanInteractive);

            // the fights won, one monster after another (the won fight deletes its cell for good)
            MapService mapService = Service<MapService>(MapService.NAME);
            mapService.DeleteItem(Monsters[0], true);
            mapService.DeleteItem(Monsters[1], true);
            Assert.False(exit.activeSelf);
            mapService.DeleteItem(Monsters[2], true);
            Assert.True(exit.activeSelf);
            Assert.True(PlayerLoop.RunUntil(() => box.alpha == 1f, 60));
            Assert.True(map.GridDataDictionary[Box].CanInteractive && map.GridDataDictionary[Exit].CanInteractive);
        }

        [Fact]
        public void ItsMonsterFightsWithTheRowsOfItsRoles()
        {
            EnterDungeon();
            // the first monster (五色毒虬 with its three pythons: roles 1204, 1060)
            Service<MapService>(MapService.NAME).TriggerEvent(Model<SingleMapModel>(SingleMapModel.NAME).GridDataDictionary[Monsters[0]]);
            Transform fighters = GameRun.Started(GameRun.Canvas, "ui/fighting/fightingnew/FinghtingScene").GetComponent<MVCSView>().objDic["obj_player"].transform;
            FightingRunService fight = Service<FightingRunService>(FightingRunService.NAME);
            try
            {
                Assert.Equal(new[] { 1204, 1060, 1060, 1060 }, fight.roleList.Skip(4).Select(r => r.roleId));
                Assert.Equal("五色毒虬", fight.roleList[4].mon_name);
                Assert.NotNull(fighters.Find("f1204(Clone)"));
                Assert.NotNull(fighters.Find("f1060(Clone)"));
            }
            finally
            {
                fight.isOver = true;
            }
        }

        [Fact]
        public void AnOpenedBoxIsNotPlacedOnTheNextEntry()
        {
            EnterDungeon();
            MapService mapService = Service<MapService>(MapService.NAME);
            foreach (string monster in Monsters)
            {
                mapService.DeleteItem(monster, true);
            }
            mapService.TriggerEvent(Model<SingleMapModel>(SingleMapModel.NAME).GridDataDictionary[Box]);
            _game.Click(GameRun.Started(GameRun.Canvas, "ui_4/mapui/DungeonBox"), "obj_btn_open");
            PlayerLoop.RunFrames(1);
            Assert.Null(Items().Find(Box));

            // the dungeon entered again as the map choice enters a map (its save kept)
            _game.Events.Dispatch(GlobalEvent.MAP_CLOSE);
            _game.Events.Dispatch(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/mapui/MapLoadingUI", GameRun.Canvas, MapLoadingUIView.NAME,
                new MapLoadData { mapID = 10001, fromID = 1, isCreateUI = false }));
            WaitForTheMap();
            Transform items = Items();
            Assert.Null(items.Find(Box));
            Assert.Null(items.Find(Monsters[2]));
            Assert.True(items.Find(Exit).gameObject.activeSelf);
        }
    }
}
