using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.services;
using UnityEngine;
using Xunit;

namespace XXGame.Tests
{
    /// <summary>The map's touch: a tap on the ground walks the player along the road to the tapped cell.</summary>
    public class MapTouchTests : MapScreensSetup, IClassFixture<WorldGame>
    {
        // the player's positions (MapModel.CurPos) at the end of each step it takes after a touch
        private readonly List<string> _steps = new List<string>();
        private bool _hearing;

        public MapTouchTests(WorldGame game) : base(game)
        {
        }

        private SingleMapModel Map
        {
            get { return Model<SingleMapModel>(SingleMapModel.NAME); }
        }

        /// <summary>A tap on the cell x_y, the player's steps heard from then on.</summary>
        private void Touch(int x, int y)
        {
            if (!_hearing)
            {
                _hearing = true;
                _game.Events.On(GlobalEvent.MAP_POS_CHANGE, evt => _steps.Add(Model<MapModel>(MapModel.NAME).CurPos));
            }
            Tap(x, y);
        }

        private string At(int x, int y)
        {
            Vector2 centre = Map.getCenterPointByWordPoint(new Vector2(x, y));
            return centre.x + "_" + centre.y;
        }

        [Fact]
        public void ATouchOnACellWalksThePlayerThereAlongTheRoadAndLiftsTheFog()
        {
            EnterMap();
            FogCloudService fog = Service<FogCloudService>(FogCloudService.NAME);
            Assert.True(fog.ShowCloudDic.ContainsKey("6_3"));

            // from the entrance 3_0 to 6_3: a cell a step
            Touch(6, 3);
            _game.RunUntil(() => _steps.Count == 3 && fog.HideCloudDic.ContainsKey("6_3"));
            Assert.Equal(new[] { At(4, 1), At(5, 2), At(6, 3) }, _steps);
            Assert.False(fog.ShowCloudDic.ContainsKey("6_3"));
            Assert.Equal(0f, fog.HideCloudDic["6_3"].GetComponent<UISprite>().alpha);
            Assert.Contains("6_3", Model<MapModel>(MapModel.NAME).GetMapCloudFog().Split('|'));
            Assert.Equal(At(6, 3), Model<MapModel>(MapModel.NAME).CurPos);
        }

        [Fact]
        public void NoWalkWhileAScreenIsOpenNorToWater()
        {
            EnterMap();
            GameObject mapUI = GameRun.Started(GameRun.Canvas, "ui_4/mapui/mapUI");
            _game.Click(mapUI, "obj_btn_team");
            GameObject team = GameRun.Started(GameRun.Canvas, "ui_4/mapui/MapTeamRoleUI");
            Touch(3, 2);
            PlayerLoop.RunFrames(60);
            Assert.Empty(_steps);

            // the screen closed: the map's lake at 3_3 (land 3) has no road to it (the seeker gives up past its step range)
            _game.Click(team, "obj_zsy_bl_mask");
            Touch(3, 3);
            PlayerLoop.RunFrames(60);
            Assert.Empty(_steps);
            Touch(3, 2);
            _game.RunUntil(() => _steps.Count == 2);
            Assert.Equal(new[] { At(3, 1), At(3, 2) }, _steps);
        }
    }
}
