/*
 * Opens game screens inside the shared WorldGame fixture and drives them by clicking named nodes.
 * Each test checks both the UI left open and the models and services behind it. All tests reuse
 * one logged-in game, so each sets the state it relies on itself, such as the tower type and level
 * or items added to the bag.
 */
using System;
using System.Linq;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.views.Tower;
using ILRuntimeMVCS;
using UnityEngine;
using Xunit;

namespace XXGame.Tests
{
    /// <summary>The tower floor's reward preview, the map event asking for an item and the map bag.</summary>
    public class WorldScreensTests : MapScreensSetup, IClassFixture<WorldGame>
    {
        public WorldScreensTests(WorldGame game) : base(game)
        {
        }

        [Fact]
        public void TheFloorsPreviewButtonOpensItsRewardsAndTheMaskClosesThem()
        {
            TowerClimbingModel tower = Model<TowerClimbingModel>(TowerClimbingModel.NAME);
            // Tower type 1 with SingleLevel 0, so GetNextLevel gives the floor that the detail
            // screen opens on. CurTowerVo is set to that same floor.
            tower.CurTowerType = 1;
            tower.SingleLevel = 0;
            TowerVO next = tower.GetNextLevel();
            tower.CurTowerVo = next;
            GameObject floor = _game.Open("ui_4/tower/TowerFloorDetail", TowerFloorDetail.NAME, next);

            _game.Click(floor, "obj_btn_yulan");
            GameObject award = GameRun.Started(GameRun.Canvas, "ui_4/tower/floorAward/TowerFloorAwardUI");

            _game.Click(award, "obj_zsy_bl_mask");
            // The mask closes only the reward preview, and the floor detail underneath stays open.
            Assert.Null(PlayerHost.Find("TowerFloorAwardUI(Clone)"));
            Assert.NotNull(PlayerHost.Find("TowerFloorDetail(Clone)"));
        }

        [Fact]
        public void AMapEventAskingForAnItemRefusesNoChoiceThenTakesThePickedOne()
        {
            EnterMap();
            NewItemService items = Service<NewItemService>(NewItemService.NAME);
            // Three herbs are added so the demand for two can be met. The count read next includes
            // whatever the shared game already held, so the checks below are relative.
            items.AddItem(106020, 3, false, "-10000");
            int herbs = items.GetCountByItemId(106020);
            HotFix_XXGame.MapEventService service = Service<HotFix_XXGame.MapEventService>(HotFix_XXGame.MapEventService.NAME);

            // the white snake's event asking for two herbs (70002706), reached as a plot point
            Service<MapService>(MapService.NAME).TriggerEvent(new Map.GridData { Touch = 7, TouchId = 70002706, WordPosX = 6, WordPosY = 3 });
            GameObject give = GameRun.Started(GameRun.Canvas, "ui_4/mapEvent/MapEventItemGive");

            _game.Click(give, "obj_btn_sure");
            // Confirming before any cell is picked is refused with a toast.
            Assert.Contains("请选择一个物品", Toasts);

            string name = items.GetNameByItemId(106020);
            Transform grid = Node(give, "obj_grid").transform;
            // Two frames let the grid fill with the bag's cells before the herb's cell is found by
            // its name label.
            PlayerLoop.RunFrames(2);
            GameObject cell = Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i).gameObject)
                .First(c => Text(c, "obj_label_name") == name);
            _game.Click(cell, "obj_danyao_Icon");
            _game.Click(give, "obj_btn_sure");
            Assert.Equal(herbs - 2, items.GetCountByItemId(106020));
            Assert.Contains("失去物品" + name + "x2", Toasts);
            // the snake takes them and leaves a pill
            int pills = items.GetCountByItemId(301001);
            GameObject ui = PlayerHost.Find("MapEventMainUI(Clone)");
            // The event goes on after the give screen closes. The wait holds until that screen is
            // gone, the event text has changed and DZJService has stopped, and only then is the
            // click-through pressed.
            _game.RunUntil(() => PlayerHost.Find("MapEventItemGive(Clone)") == null
                && Text(ui, "obj_content") == "白蛇衔走灵草，吐出一颗续生丹" && !Service<DZJService>(DZJService.NAME).isRun);
            _game.Click(ui, "obj_zsy_bl_click");
            _game.RunUntil(() => !service.IsEventRunning);
            Assert.Equal(pills + 1, items.GetCountByItemId(301001));
        }

        [Fact]
        public void TheMapBagListsTheBagsGoodsByTabAndItsMaskGivesTheMapBack()
        {
            EnterMap();
            NewItemService items = Service<NewItemService>(NewItemService.NAME);
            items.AddItem(301001, 2, false, "-10000");
            GameObject mapUI = GameRun.Started(GameRun.Canvas, "ui_4/mapui/mapUI");

            _game.Click(mapUI, "obj_btn_bag");
            GameObject bag = GameRun.Started(GameRun.Canvas, "ui_4/jiezidai/najie");
            Transform grid = Node(bag, "obj_grid").transform;
            string name = "续生丹";
            // A cell counts as listed when its view's name label shows the pill. The
            // null-conditionals make cells whose view or objDic is not ready yet count as not
            // listed instead of throwing.
            Func<bool> listed = () => Enumerable.Range(0, grid.childCount).Any(i => grid.GetChild(i).GetComponent<MVCSView>()?.objDic?["obj_label_name"].GetComponent<UILabel>().text == name);
            _game.RunUntil(listed);
            Assert.StartsWith("容量:", Text(bag, "obj_label_volume"));

            // the equipment tab leaves the pill out, the pills' tab shows it again
            _game.Click(bag, "obj_nbtn_jzd_1");
            // Twenty frames give the equipment tab time to rebuild before checking that the pill
            // is absent.
            PlayerLoop.RunFrames(20);
            Assert.False(listed());
            _game.Click(bag, "obj_nbtn_jzd_3");
            _game.RunUntil(listed);

            bool touch = false;
            // The handler stores the event's flag. It is removed right after the click, so later
            // dispatches in the shared game do not reach it.
            Action<GEvent> onTouch = e => touch = (bool)e.data;
            _game.Events.On(GlobalEvent.MAP_TOUCH, onTouch);
            _game.Click(bag, "obj_zsy_bl_mask");
            _game.Events.Off(GlobalEvent.MAP_TOUCH, onTouch);
            // Closing the bag through its mask dispatched MAP_TOUCH with true and removed the bag.
            Assert.True(touch);
            Assert.Null(PlayerHost.Find("najie(Clone)"));
        }
    }
}
