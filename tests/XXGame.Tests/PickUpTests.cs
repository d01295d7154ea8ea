using System;
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using UnityEngine;
using Xiuxian.Zhangmen.Road;
using Xunit;

namespace XXGame.Tests
{
    /// <summary>The map's pick-up carried to its end: the pick screen's START_PICKUP opens the progress bar, whose end gives the goods' toast and takes the resource off the map.</summary>
    public class PickUpTests : MapScreensSetup, IClassFixture<WorldGame>
    {
        public PickUpTests(WorldGame game) : base(game)
        {
        }

        [Fact]
        public void APickedResourceFillsItsBarThenToastsTheGoodsAndLeavesTheMap()
        {
            EnterMap();

            Model<UserAttributeModel>(UserAttributeModel.NAME).BaseUserAttrib.ShenShi = 20;
            List<MapEleVo> changes = new List<MapEleVo>();
            Action<GEvent> onChange = evt => changes.Add((MapEleVo)evt.data);
            _game.Events.On(GlobalEvent.MAP_ELE_CHANGE, onChange);
            try
            {
                // the map's wood pile (resource 1, a small heap of wood)
                Service<MapService>(MapService.NAME).TriggerEvent(Model<SingleMapModel>(SingleMapModel.NAME).GridDataDictionary["12_4"]);
                GameObject pick = GameRun.Started(GameRun.Canvas, "ui_4/mapui/MapPickUpUI");
                _game.Click(pick, "obj_btn_pick");

                GameObject bar = GameRun.Started(GameRun.Canvas, "ui_4/mapui/PickUpProgressUI");
                Assert.IsType<PickUpProgressUIView>(bar?.GetComponent<MVCSView>());
                _game.RunUntil(() => Toasts.Contains("一小堆木材x1"));
                _game.RunUntil(() => PlayerHost.Find("MapPickUpUI(Clone)") == null && PlayerHost.Find("PickUpProgressUI(Clone)") == null);
                Assert.Contains(changes, c => c.EleKey == "12_4" && c.ChangeType == -2);
            }
            finally
            {
                _game.Events.Off(GlobalEvent.MAP_ELE_CHANGE, onChange);
            }
        }
    }
}
