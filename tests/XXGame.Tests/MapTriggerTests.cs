/*
 * Checks that the player's movement onto map cells sets off the cell's event through the trigger
 * path, not through a direct service call. A tap on the ground makes the player walk, and the
 * tests wait until its local position equals a cell centre from SingleMapModel. The first test
 * walks down the cells beside the wood pile and finds no pick screen, then taps the pile itself
 * and waits for it. The second makes the first fight role strong, walks into the wolf's cell,
 * opens and closes a disciple's detail panel in the fighting scene, runs the fight to its end
 * screen and closes it.
 */
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using UnityEngine;
using Xunit;

namespace XXGame.Tests
{
    /// <summary>Walking onto a map element starts its event (MapPlayer's OnTriggerEnter2D).</summary>
    public class MapTriggerTests : MapScreensSetup, IClassFixture<WorldGame>
    {
        public MapTriggerTests(WorldGame game) : base(game)
        {
        }

        [Fact]
        public void WalkingOntoTheWoodPileOpensItsPickScreenAndWalkingPastItOpensNothing()
        {
            // EnterMap returns the player object whose localPosition is compared with cell centres
            // below.
            GameObject player = EnterMap();
            SingleMapModel map = Model<SingleMapModel>(SingleMapModel.NAME);
            // carried to 11_2, away from the NPC and the herb
            _game.Events.Dispatch(GlobalEvent.MAP_TRANSFER_TO_CUR_MAP_POS, new Map.GridData { WordPosX = 11, WordPosY = 2 });
            // The frames let the transfer finish before the tap, so the walk starts from 11_2.
            PlayerLoop.RunFrames(30);

            // down the cells beside the pile (11_3..11_6)
            Vector2 past = map.getCenterPointByWordPoint(new Vector2(11, 6));
            Tap(11, 6);
            // The cast drops z, so only the map plane is compared, and Unity's Vector2 equality
            // accepts positions that are within a tiny distance of each other.
            _game.RunUntil(() => (Vector2)player.transform.localPosition == past);
            // Extra frames after arriving give any trigger on the last step time to open its
            // screen before the null check.
            PlayerLoop.RunFrames(30);
            Assert.Null(PlayerHost.Find("MapPickUpUI(Clone)"));

            Vector2 pile = map.getCenterPointByWordPoint(new Vector2(12, 4));
            Tap(12, 4);
            // Both conditions are needed: the position check holds the test until the player has
            // actually reached the pile, not just until the screen appears.
            _game.RunUntil(() => PlayerHost.Find("MapPickUpUI(Clone)") != null && (Vector2)player.transform.localPosition == pile);
        }

        [Fact]
        public void WalkingUpToTheWolfFightsItToItsResultScreen()
        {
            GameObject player = EnterMap();
            // the team's disciple far stronger than the wolves (monster 1, the pack of roles 1010/1011)
            RoleVO role = Model<FightReadyModel>(FightReadyModel.NAME).GetFightRoleList()[0];
            role.baseRoleDataVO.tipo = 200; role.baseRoleDataVO.gengu = 200; role.mon_speed = 100;
            role.skillArr[0] = Model<ConfigModel>(ConfigModel.NAME).creatNewSkill(18); // the gongfa a recruit comes with
            _game.Events.Dispatch(GlobalEvent.MAP_TRANSFER_TO_CUR_MAP_POS, new Map.GridData { WordPosX = 10, WordPosY = 3 });
            PlayerLoop.RunFrames(30);

            // The tap walks the player from 10_3 toward the wolf at 14_8, and the fight scene is
            // waited for rather than started by the test.
            Tap(14, 8);
            GameObject scene = GameRun.Started(GameRun.Canvas, "ui/fighting/fightingnew/FinghtingScene");
            Assert.NotNull(scene);
            // the disciple's head in the bottom bar shows his details with his gongfa's icon; the background closes them
            _game.Click(GameRun.Started(Node(scene, "obj_zsy_bottom_bottomGrid").transform, "ui_4/fighting/RoleHeadUI"), "obj_headBg");
            Transform panel = scene.transform.Find("obj_zdxq");
            GameObject details = GameRun.Started(panel, "ui_4/fighting/DzFightingDetails");
            GameObject stats = GameRun.Started(Node(details, "obj_Grid").transform, "ui_4/fighting/shuxingItem");
            Assert.Equal("skillIcon_18", Node(stats, "obj_skillIcon0").GetComponent<UISprite>().spriteName);
            _game.Click(details, "obj_zsy_bl_bg");
            Assert.Null(GameRun.Find(panel, "ui_4/fighting/DzFightingDetails"));
            // roleList can hold null slots, so they are filtered out before roleId is read.
            Assert.Contains(1010, Service<FightingRunService>(FightingRunService.NAME).roleList.Where(r => r != null).Select(r => r.roleId));
            // RunUntil gives up after its limit of 20000 and returns false, which the True check
            // turns into a failure.
            Assert.True(PlayerLoop.RunUntil(() => PlayerHost.Find("FightEndUI(Clone)") != null, 20000));

            Dictionary<string, GameObject> end = GameRun.Started(GameRun.Canvas, "ui_4/fighting/fightRelated/FightEndUI").GetComponent<MVCSView>().objDic;
            Assert.True(end["obj_succ"].activeSelf);
            Assert.NotNull(GameRun.Started(end["obj_roleGrid"].transform, "ui_4/fighting/fightRelated/FERoleItem"));
            // After the win the wolf's item under 14_8 is gone from the map's items.
            Assert.Null(Items().Find("14_8"));
            // Click takes a parent and a node name, so the mask's parent is passed along with the
            // mask's own name.
            _game.Click(end["obj_zsy_bl_mask"].transform.parent.gameObject, "obj_zsy_bl_mask");
            // The end screen and the fighting scene close in turn, so the wait holds until both
            // are gone.
            _game.RunUntil(() => PlayerHost.Find("FightEndUI(Clone)") == null && PlayerHost.Find("FinghtingScene(Clone)") == null);
        }
    }
}
