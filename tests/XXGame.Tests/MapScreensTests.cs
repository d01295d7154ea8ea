/*
 * Drives two map-side screens through the shared test game: the task sidebar, fed by a task put
 * straight into TaskModel, and the casting blueprint list, fed by dispatched pick events. Each
 * test sets model or event state, finds or opens the prefab instance, then clicks named nodes from
 * its MVCSView node dictionary and checks labels, active flags and what the screen hands back. The
 * blueprint test adds a listener to the shared event bus and removes it in finally, so the handler
 * doesn't outlive the test in the class fixture.
 */
using System;
using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using UnityEngine;
using Xunit;

namespace XXGame.Tests
{
    /// <summary>The map's task sidebar and the casting blueprint list.</summary>
    public class MapScreensTests : MapScreensSetup, IClassFixture<WorldGame>
    {
        public MapScreensTests(WorldGame game) : base(game)
        {
        }

        [Fact]
        public void TheTaskSidebarListsTheFollowedTaskOpensItsDetailAndFolds()
        {
            // a received, followed main task, its row as the task table gives it
            HotFix_XXGame.models.vo.Task row = new HotFix_XXGame.models.vo.Task
            {
                Key = 900101, type = 1, IsShow = true, name = "寻访灵脉", msg1 = "前往灵脉", msg2 = "去地图寻访灵脉",
                childid = new int[0], itemids = new int[0], itemnum = new int[0], monids = new int[0], monnum = new int[0],
                getzs = 100, getitemids = new int[0], getitemnum = new int[0]
            };
            TaskModel tasks = Model<TaskModel>(TaskModel.NAME);
            // Every other task's follow flag is cleared first, so the followed row the sidebar
            // shows is the one added below.
            foreach (TaskVo other in tasks.TaskVoDic.Values)
                other.IsFollow = false;
            // The TaskVo is stored under the row's own Key, 900101, the key the sidebar reads it
            // by.
            tasks.TaskVoDic[row.Key] = new TaskVo(row, 0, "", true, false, 0, 0, 0);

            EnterMap();
            GameObject mapUI = GameRun.Started(GameRun.Canvas, "ui_4/mapui/mapUI");
            GameObject sidebar = GameRun.Started(Node(mapUI, "obj_sideBar").transform, "ui_4/mapui/MapTaskSideBar");
            Dictionary<string, GameObject> nodes = sidebar.GetComponent<MVCSView>().objDic;
            GameObject item = GameRun.Started(nodes["obj_grid"].transform, "ui_4/mapui/MapTaskItem");
            // The label holds the name wrapped in colour markup, so the expected text includes the
            // opening colour tag and the closing "[-]".
            Assert.Equal("[fcf1dc]寻访灵脉[-]", Text(item, "obj_item_name"));

            _game.Click(item, "obj_item_bg");
            Assert.NotNull(GameRun.Started(GameRun.Canvas, "ui_4/taskNew/jq/JQTaskDetail"));
            Assert.True(_game.Shown("去地图寻访灵脉"));

            // The fold and unfold buttons swap visibility, so each click checks both the grid and
            // the other button.
            _game.Click(sidebar, "obj_shou_btn");
            Assert.False(nodes["obj_grid"].activeSelf);
            Assert.True(nodes["obj_tanchu_btn"].activeSelf);
            _game.Click(sidebar, "obj_tanchu_btn");
            Assert.True(nodes["obj_grid"].activeSelf);
            Assert.False(nodes["obj_tanchu_btn"].activeSelf);
        }

        [Fact]
        public void TheBlueprintListShowsThePickedBlueprintAndHandsItOnWhenSure()
        {
            // opened as the talisman forge's change-blueprint button opens it (castingType 6)
            GameObject list = _game.Open("ui/casting/CastingMapListUI", CastingMapListUIView.NAME, new CastingMapListInPosData { castingType = 6 });
            ItemVO blueprint = Model<ConfigModel>(ConfigModel.NAME).ItemVODic[101001];
            // handed stays null until the sure event arrives, so the Equal check after the click
            // fails if no event was sent.
            object handed = null;
            Action<GEvent> onSure = e => handed = e.data;
            _game.Events.On(GlobalEvent.CASTING_MAP_SUREPICK, onSure);
            try
            {
                // a list item picked (type 2: a talisman blueprint)
                _game.Events.Dispatch(GlobalEvent.CASTING_MAP_PICK, new CastingGradeData { itemVo = blueprint, type = 2 });
                Assert.Equal(blueprint.name, Text(list, "obj_map_name"));

                _game.Click(list, "obj_btn_sure");
                // The sure event carries the blueprint's itemId, not the ItemVO, so the boxed int
                // is compared with itemId.
                Assert.Equal(blueprint.itemId, handed);
                Assert.Null(PlayerHost.Find("CastingMapListUI(Clone)"));
            }
            finally
            {
                // Off needs the same delegate instance that On was given, which is why the lambda
                // is kept in onSure.
                _game.Events.Off(GlobalEvent.CASTING_MAP_SUREPICK, onSure);
            }
        }
    }
}
