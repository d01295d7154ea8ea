using System.Collections.Generic;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using UnityEngine;
using Xunit;

namespace XXGame.Tests
{
    /// <summary>The map's NPC 牛嫂 (8_2): its tip, its dialog and the task it hands on.</summary>
    public class MapNpcTests : MapScreensSetup, IClassFixture<WorldGame>
    {
        public MapNpcTests(WorldGame game) : base(game)
        {
        }

        [Fact]
        public void TheNpcWithATaskToTakeShowsItsTipAndSteppingOnItOpensItsDialogWhichHandsTheTaskOn()
        {
            TaskModel tasks = Model<TaskModel>(TaskModel.NAME);
            TaskVo followed = tasks.CurrentMainTaskVo;
            TaskService taskService = Service<TaskService>(TaskService.NAME);
            try
            {
                // 探听消息 (100000) done: 牛嫂 has 拯救牛二 (100001) to give
                taskService.ReceiveTask(100000);
                taskService.CompleteTask(100000);
                EnterMap();
                GameObject tip = Items().Find("8_2/MapItemTip(Clone)").gameObject;
                Assert.True(tip.activeSelf);
                Assert.Equal("tip_main1", tip.transform.Find("tipSpObj").GetComponent<UISprite>().spriteName);

                // the player walks up to her and meets her
                Tap(7, 2);
                GameObject ui = null;
                _game.RunUntil(() => (ui = PlayerHost.Find("MapEventMainUI(Clone)"))?.GetComponent<MVCSView>().objDic != null);
                Dictionary<string, GameObject> nodes = ui.GetComponent<MVCSView>().objDic;
                DZJService typer = Service<DZJService>(DZJService.NAME);
                _game.RunUntil(() => nodes["obj_content"].GetComponent<UILabel>().text == "我家当家的好几天没回来了，仙长可否帮忙找找？" && !typer.isRun);
                Assert.Equal("牛嫂", nodes["obj_name"].GetComponent<UILabel>().text);

                _game.Click(ui, "obj_zsy_bl_click");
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
    }
}
