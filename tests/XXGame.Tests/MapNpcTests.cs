using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using UnityEngine;
using Xunit;

namespace XXGame.Tests
{
    /// <summary>The village's NPCs (map 101): 牛嫂 (28_17) and 牛二 (26_15), their dialogs, the tasks and the escort they hand on.</summary>
    public class MapNpcTests : MapScreensSetup, IClassFixture<WorldGame>
    {
        public MapNpcTests(WorldGame game) : base(game)
        {
        }

        [Fact]
        public void TheNpcWithATaskToHandInShowsItsTipAndSteppingOnItOpensItsDialogWhichHandsTheNextTaskOn()
        {
            TaskModel tasks = Model<TaskModel>(TaskModel.NAME);
            TaskVo followed = tasks.CurrentMainTaskVo;
            TaskService taskService = Service<TaskService>(TaskService.NAME);
            try
            {
                // 探听消息 (100000) taken: 牛嫂 takes it in and gives 拯救牛二 (100001)
                taskService.ReceiveTask(100000);
                EnterMap(101);
                GameObject tip = Items().Find("28_17/MapItemTip(Clone)").gameObject;
                Assert.True(tip.activeSelf);
                Assert.Equal("tip_main3", tip.transform.Find("tipSpObj").GetComponent<UISprite>().spriteName);

                // the player walks up to her and meets her
                GameObject ui = Meet(28, 17, 1, "我家当家的好几天没回来了，仙长可否帮忙找找？");
                Assert.Equal("牛嫂", Text(ui, "obj_name"));

                _game.Click(ui, "obj_zsy_bl_click");
                Assert.Equal(1, tasks.TaskVoDic[100000].TaskState);
                Assert.Equal(0, tasks.TaskVoDic[100001].TaskState);
                _game.RunUntil(() => !tip.activeSelf);
            }
            finally
            {
                tasks.TaskVoDic[100000].TaskState = -1;
                tasks.TaskVoDic[100001].TaskState = -1;
                tasks.CurrentMainTaskVo = followed;
            }
        }

        [Fact]
        public void AnEscortTakenFrom牛二AtALevelIsDeliveredTo牛嫂AndPaidInJade()
        {
            EscortTaskModel escort = Model<EscortTaskModel>("EscortTaskModel");
            Service<EscortTaskService>("EscortTaskService").RefreshEscortTask();
            GameModel game = Model<GameModel>(GameModel.NAME);
            int jade = game.rmb;
            EnterMap(101);

            // 牛二 offers the escort; the first level (凡品) taken sets it on the road
            GameObject ui = Meet(26, 15, -1, "我有一担山货要捎回家给婆娘，路上常有强盗出没，仙长可愿护送一程？");
            Dictionary<string, GameObject> nodes = ui.GetComponent<MVCSView>().objDic;
            // he has no title: the title label goes with its hidden background (no earlier speaker's, as the chief's 强盗头子, stays)
            Assert.False(nodes["obj_name1"].activeInHierarchy);
            _game.Click(ui, "obj_zsy_bl_click");
            _game.RunUntil(() => nodes["obj_btn_bg_4"].activeInHierarchy);
            Assert.Equal("凡品护送", nodes["obj_btn_bg_1"].GetComponentInChildren<UILabel>().text);
            _game.Click(ui, "obj_btn_bg_1");
            DZJService typer = Service<DZJService>(DZJService.NAME);
            _game.RunUntil(() => nodes["obj_content"].GetComponent<UILabel>().text == "货已装好，送到牛家村牛嫂那里便是，路上当心强盗。" && !typer.isRun);
            Assert.True(escort.IsInEscortTask);
            Assert.Equal(Lv.Fan, escort.EscortTaskData.Lv);
            _game.Click(ui, "obj_zsy_bl_click");
            _game.RunUntil(() => !Service<HotFix_XXGame.MapEventService>(HotFix_XXGame.MapEventService.NAME).IsEventRunning);

            // 牛嫂 takes the goods and pays 5-10 仙玉
            ui = Meet(28, 17, 1, "是当家的托仙长捎回来的山货吧？辛苦仙长了，这是谢礼。");
            _game.Click(ui, "obj_zsy_bl_click");
            _game.RunUntil(() => escort.EscortTaskData.Status == 3);
            Assert.InRange(game.rmb - jade, 5, 10);
            Assert.Contains("仙玉x" + (game.rmb - jade), Toasts);
        }

        /// <summary>The player carried six cells off the NPC at x_y (further up the screen with side 1, down with -1) walks up to it; its dialog shows the text.</summary>
        private GameObject Meet(int x, int y, int side, string text)
        {
            _game.Events.Dispatch(GlobalEvent.MAP_TRANSFER_TO_CUR_MAP_POS, new Map.GridData { WordPosX = x + 6 * side, WordPosY = y + 6 * side });
            PlayerLoop.RunFrames(30);
            Tap(x + side, y + side);
            GameObject ui = null;
            _game.RunUntil(() => (ui = PlayerHost.Find("MapEventMainUI(Clone)"))?.GetComponent<MVCSView>().objDic != null);
            Dictionary<string, GameObject> nodes = ui.GetComponent<MVCSView>().objDic;
            DZJService typer = Service<DZJService>(DZJService.NAME);
            _game.RunUntil(() => nodes["obj_content"].GetComponent<UILabel>().text == text && !typer.isRun);
            return ui;
        }
    }
}
