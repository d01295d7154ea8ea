using System.Collections.Generic;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using UnityEngine;
using Xunit;

namespace XXGame.Tests
{
    /// <summary>The map's pinch zoom, and the task guide and signposts that follow the camera's size.</summary>
    public class MapZoomTests : MapScreensSetup, IClassFixture<WorldGame>
    {
        public MapZoomTests(WorldGame game) : base(game)
        {
        }

        [Fact]
        public void FingersApartZoomInFingersTogetherZoomOutWithinBoundsAndTheGuideAndSignpostsFollow()
        {
            // a main task far off on this map: the guide points at it from the player, as far out as the camera is wide
            TaskModel tasks = Model<TaskModel>(TaskModel.NAME);
            TaskVo followed = tasks.CurrentMainTaskVo;
            tasks.CurrentMainTaskVo = new TaskVo(new Task { Key = 900401, type = 1, IsShow = true, name = "寻路", Dest = "100_79_27" }, -1, "", false, false, 0, 0, 0);
            try
            {
                EnterMap();
                SingleMapModel map = Model<SingleMapModel>(SingleMapModel.NAME);
                Dictionary<string, GameObject> nodes = MapNodes();
                Camera camera = nodes["obj_camera"].GetComponent<Camera>();
                Transform guide = GameRun.Started(nodes["obj_playerContent"].transform, "map/MapTaskGuide").transform;
                System.Func<float> guideOut = () => Vector2.Distance(guide.localPosition, map.GetStartPos());
                // a transfer towards map 100 (its signpost shows only with the camera zoomed out)
                Service<MapItemService>(MapItemService.NAME).CreateMapItemGO(3, new MapItemData { itemName = "9_9", mapId = 100, type = 3, id = 100 });
                Transform items = nodes["obj_itemContent"].transform;
                Assert.True(PlayerLoop.RunUntil(() => items.Find("9_9") != null, 120));
                GameObject signpost = items.Find("9_9").GetComponent<MVCSView>().objDic["obj_transferBrand"];
                Assert.Equal(1f, camera.orthographicSize);
                Assert.False(signpost.activeSelf);
                float guideAt1 = guideOut();

                // the fingers move apart 100 (size down by 100/1000), then far apart: not below 0.8
                PlayerHost player = new PlayerHost();
                player.Pinch(100, 200, 1);
                Assert.Equal(0.9f, camera.orthographicSize, 3);
                Assert.Equal(guideAt1 * 0.9f, guideOut(), 1);
                player.Pinch(200, 1000, 1);
                Assert.Equal(0.8f, camera.orthographicSize, 3);
                Assert.False(signpost.activeSelf);

                // together: not above 1.5; the signpost shows from 1.2 on
                player.Pinch(1000, 100, 1);
                Assert.Equal(1.5f, camera.orthographicSize, 3);
                Assert.Equal(guideAt1 * 1.5f, guideOut(), 1);
                Assert.True(signpost.activeSelf);
                player.Pinch(100, 1000, 1);
                Assert.False(signpost.activeSelf);
            }
            finally
            {
                tasks.CurrentMainTaskVo = followed;
            }
        }
    }
}
