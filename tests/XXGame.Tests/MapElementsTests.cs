/*
 * Enters map 100 through the MapScreensSetup base and checks the elements placed at their cells,
 * the camera, a transfer's animation, an element deleted for good, the probe and the task guide.
 * Cells are keyed "x_y", both in the model's GridDataDictionary and as names of the nodes under
 * Items(). getCenterPointByWordPoint gives each cell's centre in the map's coordinates. Tests that
 * add rows to shared tables or change saved map data remove them in finally blocks, because the
 * WorldGame fixture is shared by the class's tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using Spine.Unity;
using UnityEngine;
using Xunit;

namespace XXGame.Tests
{
    /// <summary>The elements of map 100 placed at their cells, the map camera, the probe and the task guide.</summary>
    public class MapElementsTests : MapScreensSetup, IClassFixture<WorldGame>
    {
        public MapElementsTests(WorldGame game) : base(game)
        {
        }

        /// <summary>Where a node stands in the map's own coordinates (those of the cells' centre points).</summary>
        private static Vector2 OnMap(GameObject go)
        {
            // InverseTransformPoint turns the node's world position into mapMain's local space, so
            // nodes under other parents, such as the camera, can be compared with cell centres.
            return PlayerHost.Find("mapMain(Clone)").transform.InverseTransformPoint(go.transform.position);
        }

        [Fact]
        public void EnteringPlacesTheGridsElementsAndTheCameraFollowsThePlayer()
        {
            GameObject player = EnterMap();
            SingleMapModel map = Model<SingleMapModel>(SingleMapModel.NAME);
            Transform items = Items();

            GameObject entrance = items.Find("3_0").gameObject;
            Assert.IsType<MapItemTransfer>(entrance.GetComponent<MVCSView>());
            // Each element node sits at its cell's centre; for example, the one named 3_0 is at
            // getCenterPointByWordPoint(3, 0).
            Assert.Equal(map.getCenterPointByWordPoint(new Vector2(3, 0)), (Vector2)entrance.transform.localPosition);
            Assert.Equal(map.getCenterPointByWordPoint(new Vector2(12, 4)), (Vector2)items.Find("12_4").localPosition);
            Assert.Contains("狼", items.Find("14_8/obj_monName").GetComponent<UILabel>().text);
            Assert.IsType<MapItemTransfer>(items.Find("60_37").GetComponent<MVCSView>());
            Assert.Equal("10001", items.Find("9_4/obj_item").GetComponent<SpriteRenderer>().sprite.name);

            // the player starts at the map's corner: the camera stops at the map's edge (its view 720x1280 wide)
            GameObject camera = MapNodes()["obj_camera"];
            // With a 720x1280 view held at the map's corner, the camera's centre sits half a view
            // in from each edge: 720 / 2 = 360 and 1280 / 2 = 640.
            Assert.Equal(new Vector2(360, 640), OnMap(camera));
            // carried to the middle of the map, the player is followed
            _game.Events.Dispatch(GlobalEvent.MAP_TRANSFER_TO_CUR_MAP_POS, new Map.GridData { WordPosX = 45, WordPosY = 15 });
            Vector2 middle = map.getCenterPointByWordPoint(new Vector2(45, 15));
            Assert.Equal(middle, (Vector2)player.transform.localPosition);
            // The player is moved at once, while the camera is given up to 600 frames to come
            // within 1 unit of the new centre.
            Assert.True(PlayerLoop.RunUntil(() => Vector2.Distance(OnMap(camera), middle) < 1, 600));
        }

        [Fact]
        public void EnteringStartsTheMapsAdventureAndPlacesIt()
        {
            // an adventure of the table that starts on entering map 100 (trigger 1), at 20_10
            AdventureModel adventures = Model<AdventureModel>(AdventureModel.NAME);
            adventures.AdventureVoDic[790001] = new AdventureVo
            {
                Key = 790001, Title = "林中异响", Contents = new[] { "@address传来异响" }, DurationTime = 3600, RefreshCycle = 60, Condition = "",
                TriggerType = new[] { 1 }, TriggerTypeId = new[] { 0 }, TriggerTypeCondition = new string[0], IsShow = true, Children = new int[0],
                Addresses = new[] { "100_20_10" }, MapEventId = ""
            };
            // The row is in the table before EnterMap, so entering finds it; the test then expects
            // a server-data entry with status 1 and an element of type 100 at cell 20_10.
            try
            {
                EnterMap();
                Assert.Contains(adventures.AdventureServerDataDic.Values, a => a.EventId == 790001 && a.Status == 1);
                Assert.Equal(100, Model<SingleMapModel>(SingleMapModel.NAME).GridDataDictionary["20_10"].GetElementType());
                Assert.NotNull(Items().Find("20_10"));
            }
            finally
            {
                // The matching keys are copied with ToList before any removal, so the loop does
                // not change the collection it is enumerating.
                foreach (string id in adventures.AdventureServerDataDic.Where(a => a.Value.EventId == 790001).Select(a => a.Key).ToList())
                {
                    adventures.AdventureServerDataDic.Remove(id);
                    adventures.AdventureUtils.Remove(id);
                }
                adventures.AdventureVoDic.Remove(790001);
            }
        }

        [Fact]
        public void TheTransfersStartPlaysItsAnimationThenHidesIt()
        {
            EnterMap();
            Dictionary<string, GameObject> nodes = Items().Find("3_0").GetComponent<MVCSView>().objDic;
            GameObject up = nodes["obj_transfer_up"];

            _game.Events.Dispatch(GlobalEvent.MAP_START_TRANSFER, "3_0");
            Assert.True(up.activeSelf);
            // The up node turns on and plays the animation named 1 on track 0; RunUntil then waits
            // for the node to switch itself off.
            Assert.Equal("1", up.GetComponent<SkeletonAnimation>().state.GetCurrent(0).Animation.Name);
            _game.RunUntil(() => !up.activeSelf);
        }

        [Fact]
        public void AnElementRemovedForGoodLeavesTheMapAndIsNotPlacedOnTheNextEntry()
        {
            EnterMap();
            MapModel mapModel = Model<MapModel>(MapModel.NAME);
            try
            {
                // a finished pick of the whole wood pile
                Service<MapService>(MapService.NAME).DeleteItem("12_4", true);
                PlayerLoop.RunFrames(1);
                Assert.Null(Items().Find("12_4"));
                // The deletion stays in map 100's saved data as a record for 12_4 with IsDel set,
                // Touch 2 and TouchId 1, and the next entry reads that record.
                Assert.Contains(mapModel.DbMapDatas[100], d => d.Key == "12_4" && d.Touch == 2 && d.TouchId == 1 && d.IsDel);

                // the map entered again (as a transfer enters it)
                _game.Events.Dispatch(GlobalEvent.MAP_CLOSE);
                // Closing the map and creating MapLoadingUI for map 100 from map 100 re-enters it;
                // the wait ends when the loading screen is gone and the new player view has built
                // objDic.
                _game.Events.Dispatch(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/mapui/MapLoadingUI", GameRun.Canvas, MapLoadingUIView.NAME,
                    new MapLoadData { mapID = 100, lastMapID = 100, fromID = 2, isCreateUI = false }));
                _game.RunUntil(() => PlayerHost.Find("MapLoadingUI(Clone)") == null && PlayerHost.Find("MapPlayer(Clone)")?.GetComponent<MVCSView>().objDic != null);
                Transform items = Items();
                Assert.Null(items.Find("12_4"));
                // The untouched element at 14_8 is placed again, so the absence of 12_4 comes from
                // its record and not from an empty map.
                Assert.NotNull(items.Find("14_8"));
            }
            finally
            {
                // The record is dropped so that later tests in the shared fixture find the wood
                // pile again.
                mapModel.DbMapDatas[100].RemoveAll(d => d.Key == "12_4");
            }
        }

        [Fact]
        public void TheProbeShowsTheHiddenElementNearThePlayerUntilItsTimeEnds()
        {
            EnterMap();
            Map.GridData cell = Model<SingleMapModel>(SingleMapModel.NAME).GridDataDictionary["4_2"];
            UIPanel hidden = Items().Find("4_2").GetComponent<UIPanel>();
            // Before the probe, the hidden cell's panel is transparent and the cell cannot be
            // interacted with.
            Assert.Equal(0f, hidden.alpha);
            Assert.False(cell.CanInteractive);

            _game.Click(GameRun.Started(GameRun.Canvas, "ui_4/mapui/mapUI"), "obj_btn_select");
            // The probe reveals the cell within 120 frames and hides it again within 900, with
            // CanInteractive following the alpha.
            Assert.True(PlayerLoop.RunUntil(() => hidden.alpha == 1f, 120));
            Assert.True(cell.CanInteractive);
            Assert.True(PlayerLoop.RunUntil(() => hidden.alpha == 0f, 900));
            Assert.False(cell.CanInteractive);
        }

        [Fact]
        public void TheTaskGuidePointsAtTheDestinationOrTheTransferTowardsItAndHidesWhenItIsInView()
        {
            TaskModel tasks = Model<TaskModel>(TaskModel.NAME);
            TaskVo followed = tasks.CurrentMainTaskVo;
            // main tasks as the task table gives them: far off on this map, in the village (map 101, reached through the transfer at 60_15), by the entrance
            string[] dests = { "100_79_27", "101_26_15", "100_12_4" };
            for (int i = 0; i < dests.Length; i++)
            {
                tasks.TaskVoDic[900301 + i] = new TaskVo(new HotFix_XXGame.models.vo.Task
                {
                    Key = 900301 + i, type = 1, IsShow = true, name = "寻路", msg1 = "", msg2 = "", recnpc = "", tonpc = "", Dest = dests[i],
                    childid = new int[0], itemids = new int[0], itemnum = new int[0], monids = new int[0], monnum = new int[0], getitemids = new int[0], getitemnum = new int[0]
                }, -1, "", false, false, 0, 0, 0);
            }
            try
            {
                EnterMap();
                SingleMapModel map = Model<SingleMapModel>(SingleMapModel.NAME);
                GameObject guide = GameRun.Started(MapNodes()["obj_playerContent"].transform, "map/MapTaskGuide");
                GameObject tip = Items().Find("60_15").GetComponent<MVCSView>().objDic["obj_sp_tip"];
                TaskService taskService = Service<TaskService>(TaskService.NAME);
                // pointsAt holds when the guide is opaque and its rotated up vector lies within
                // 0.01 of the unit direction from the centre of cell 3_0 to the centre of cell (x,
                // y).
                Func<int, int, bool> pointsAt = (x, y) => guide.GetComponent<UIPanel>().alpha == 1f && Vector2.Distance(
                    (map.getCenterPointByWordPoint(new Vector2(x, y)) - map.getCenterPointByWordPoint(new Vector2(3, 0))).normalized, guide.transform.rotation * Vector3.up) < 0.01f;

                // Receiving each task makes it the one the guide follows. A target on this map is
                // pointed at directly, and one on map 101 is pointed at through the transfer at
                // 60_15, whose tip lights up. One near the entrance hides both guide and tip.
                taskService.ReceiveTask(900301);
                Assert.True(pointsAt(79, 27));
                taskService.ReceiveTask(900302);
                Assert.True(pointsAt(60, 15));
                Assert.True(tip.activeSelf);
                taskService.ReceiveTask(900303);
                Assert.Equal(0f, guide.GetComponent<UIPanel>().alpha);
                Assert.False(tip.activeSelf);
            }
            finally
            {
                for (int i = 0; i < dests.Length; i++)
                {
                    tasks.TaskVoDic.Remove(900301 + i);
                }
                // Removing the test tasks and restoring CurrentMainTaskVo leaves the shared task
                // model as it was before ReceiveTask changed it.
                tasks.CurrentMainTaskVo = followed;
            }
        }
    }
}
