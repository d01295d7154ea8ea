using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using ILRuntimeMVCS;
using UnityEngine;
using Xunit;

namespace XXGame.Tests
{
    /// <summary>
    /// Walking onto a map element starts its event (issue 9): the player's trigger collider (map/MapPlayer) meets the
    /// element's collider, and the 2D physics tells MapPlayer (OnTriggerEnter2D), which hands the cell to MapService.
    /// </summary>
    public class MapTriggerTests : MapScreensSetup, IClassFixture<WorldGame>
    {
        public MapTriggerTests(WorldGame game) : base(game)
        {
        }

        [Fact]
        public void WalkingOntoTheWoodPileOpensItsPickScreenAndWalkingPastItOpensNothing()
        {
            GameObject player = EnterMap();
            SingleMapModel map = _game.Model<SingleMapModel>(SingleMapModel.NAME);
            // carried to 11_2, away from the NPC and the herb
            _game.Events.Dispatch(GlobalEvent.MAP_TRANSFER_TO_CUR_MAP_POS, new Map.GridData { WordPosX = 11, WordPosY = 2 });
            PlayerLoop.RunFrames(30);

            // down the cells beside the pile (11_3..11_6)
            Vector2 past = map.getCenterPointByWordPoint(new Vector2(11, 6));
            Tap(11, 6);
            _game.RunUntil(() => (Vector2)player.transform.localPosition == past);
            PlayerLoop.RunFrames(30);
            Assert.Null(PlayerHost.Find("MapPickUpUI(Clone)"));

            Vector2 pile = map.getCenterPointByWordPoint(new Vector2(12, 4));
            Tap(12, 4);
            _game.RunUntil(() => PlayerHost.Find("MapPickUpUI(Clone)") != null && (Vector2)player.transform.localPosition == pile);
        }
    }
}
