/*
 * Seeds the production building and the herb garden at level 1, then opens the herb garden's build
 * screen. It checks that the refining grid lists rows from the shipped item table, and that
 * refining without materials is refused with a toast and adds nothing. It also checks that a
 * material in the refining popup opens its source popup.
 */
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.models;
using HotFix_XXGame.services;
using HotFix_XXGame.views;
using UnityEngine;
using Xiuxian.Zhangmen.Road;
using Xunit;

namespace XXGame.Tests
{
    /// <summary>The shipped item table's rows that the herb garden's refining tab asks for.</summary>
    public class ItemTablesTests : ScreensSetup, IClassFixture<GameRun>
    {
        public ItemTablesTests(GameRun game) : base(game)
        {
        }

        [Fact]
        public void HerbGardenRefiningTabListsTheRefiningKindsFromTheShippedRows()
        {
            Model<GJGModel>(GJGModel.NAME).initFirstData(new BuildingProductInfo { Lv = 1 });
            Model<YaoyuanModel>(YaoyuanModel.NAME).initFirstData(new BuildingProductInfo { Lv = 1 });
            ConfigModel config = Model<ConfigModel>(ConfigModel.NAME);
            GameObject screen = _game.Open("ui_4/gjg/GjgBuildUI", YYUIView.NAME);
            // Two frames pass before the grid is read, so the rows the screen builds after opening
            // are in place.
            PlayerLoop.RunFrames(2);
            Transform grid = Node(screen, "obj_kjg_grid").transform;
            List<GameObject> lines = grid.Cast<Transform>().Select(t => t.gameObject).ToList();
            Assert.Contains("凝血草精粹", lines.Select(l => Text(l, "obj_jinglianCailao_text")));
            Assert.All(lines, l => Assert.Contains("药园精炼的", Text(l, "obj_jianjie")));

            GameObject line = lines.First(l => Text(l, "obj_jinglianCailao_text") == "凝血草精粹");
            _game.Click(line, "obj_brn_jinglian");
            GameObject refine = GameRun.Started(GameRun.Canvas, "ui_4/gjg/JingLianTanchuangUI");
            // After the obj_nbtn_pj_2 tab is clicked, the popup's icon label must carry item
            // 106022's name from the config table, and the refused refine must leave that item's
            // count at 0.
            _game.Click(refine, "obj_nbtn_pj_2");
            Assert.Equal(config.ItemVODic[106022].name, Text(refine, "obj_lab_iconName"));
            _game.Click(refine, "obj_btn_sure");
            Assert.Contains("材料不足", Toasts);
            Assert.Equal(0, Service<NewItemService>(NewItemService.NAME).GetCountByItemId(106022));

            // a material of the popup tells where it comes from (the shipped ItemFrom rows)
            Transform materials = Node(refine, "obj_grid").transform;
            _game.Click(materials.GetChild(0).gameObject, "obj_itemBg_big");
            Assert.NotNull(GameRun.Canvas.Find("ItemFormPopup(Clone)"));
        }
    }
}
