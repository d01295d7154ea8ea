/*
 * Drives the building screens of a running game by clicking named nodes, then checks which toasts
 * appear and which screens open or stay closed. The constructor waits for the config tables and
 * seeds the production building's model. Each test then sets a building's level straight on its
 * model before clicking, so every click reads the level as it stands at that moment. Positive
 * checks use GameRun.Started and negative ones GameRun.Find, so a refused click must leave no
 * screen behind at all.
 */
using System.Linq;
using HotFix_XXGame.models;
using HotFix_XXGame.views;
using UnityEngine;
using Xiuxian.Zhangmen.Road;
using Xunit;

namespace XXGame.Tests
{
    /// <summary>The building screens and the common popups.</summary>
    public class BuildingViewsTests : ScreensSetup, IClassFixture<GameRun>
    {
        /// <summary>
        /// xUnit builds a new instance for each fact while sharing the GameRun fixture, so this
        /// wait and seeding run again before every test.
        /// </summary>
        public BuildingViewsTests(GameRun game) : base(game, pastGuide: true)
        {
            // the production building as the login hands it over (once the tables are read): the level-up costs are its goods
            ConfigModel config = Model<ConfigModel>(ConfigModel.NAME);
            // The wait is capped at 600; if both tables are not filled by then the assertion fails
            // the constructor, and with it every test in the class, before initFirstData is
            // reached.
            Assert.True(PlayerLoop.RunUntil(() => config.GJGLvupVODic.Count > 1 && config.GJGProductsVODic.Count > 0, 600));
            Model<GJGModel>(GJGModel.NAME).initFirstData(new BuildingProductInfo { Lv = 1 });
        }

        [Fact]
        public void MainScreenOpensAnUnlockedBuildingAndNamesTheHallLevelOfALockedOne()
        {
            DaDianModel hall = Model<DaDianModel>(DaDianModel.NAME);
            // Level 1 must be refused with the hall-level toast; the same click is then repeated
            // at level 2 to show the boundary between the two.
            hall.lv = 1;
            GameObject main = OpenMainScreen();

            _game.Click(main, "obj_btn_gjg");
            Assert.Contains("大殿二级解锁", Toasts);
            // Find only checks presence, so this asserts that the refused click created no screen
            // at all.
            Assert.Null(GameRun.Find(GameRun.Canvas, "ui_4/gjg/GjgBuildUI"));

            hall.lv = 2;
            _game.Click(main, "obj_btn_gjg");
            Assert.NotNull(GameRun.Started(GameRun.Canvas, "ui_4/gjg/GjgBuildUI"));
        }

        [Fact]
        public void GjgLevelUpOpensTheUpgradeScreenUntilTheHallCapsIt()
        {
            DaDianModel hall = Model<DaDianModel>(DaDianModel.NAME);
            GJGModel gjg = Model<GJGModel>(GJGModel.NAME);
            // The hall at 3 leaves room for a building at level 1; raising the building to 3 below
            // reaches the cap this hall level allows, as the toast shows.
            hall.lv = 3;
            gjg.lv = 1;
            GameObject screen = _game.Open("ui_4/gjg/GjgBuildUI", "GjgUIView");
            Assert.Equal("一级", Text(screen, "obj_text_lv2"));

            _game.Click(screen, "obj_lvup");
            GameObject upgrade = GameRun.Started(GameRun.Canvas, "ui_4/BuildLvUp/BuildLvUpUI");
            Assert.NotNull(upgrade);
            // Unity's Destroy takes effect at the end of the frame, so a frame is run first;
            // otherwise the Null check after the capped click would still find this first screen.
            GameObject.Destroy(upgrade);
            PlayerLoop.RunFrames(1);

            gjg.lv = 3;
            _game.Click(screen, "obj_lvup");
            Assert.Contains("建筑等级已达上限，请先提升大殿等级", Toasts);
            Assert.Null(GameRun.Find(GameRun.Canvas, "ui_4/BuildLvUp/BuildLvUpUI"));
        }

        [Fact]
        public void CastingRecastTabOpensAtLevelElevenAndNamesTheLevelBefore()
        {
            CastingModel casting = Model<CastingModel>(CastingModel.NAME);
            // Only levels 1 and 11 are tried: 1 must be refused with the toast naming the eleventh
            // level, and 11 must open the tab.
            casting.lv = 1;
            GameObject screen = _game.Open("ui_4/cast/CastingBuildUI", CastingBuildUIView.NAME);
            Transform content = Node(screen, "obj_sp_contentBg").transform;

            _game.Click(screen, "obj_nbtn_tit_1");
            Assert.Contains("请提升渊火阁等级至十一级解锁重铸", Toasts);
            // The recast screen is looked for under the content node, where the tab places it, not
            // under the canvas.
            Assert.Null(GameRun.Find(content, "ui_4/cast/ReCastingUI"));

            casting.lv = 11;
            _game.Click(screen, "obj_nbtn_tit_1");
            Assert.NotNull(GameRun.Started(content, "ui_4/cast/ReCastingUI"));
        }

        [Fact]
        public void CastingPreviewWithNoDiscipleSeatedAsksForOne()
        {
            CastingModel casting = Model<CastingModel>(CastingModel.NAME);
            casting.lv = 1;
            // The empty seat is asserted rather than set, because the refusal below depends on no
            // disciple being seated by earlier seeding.
            Assert.Null(casting.castingRole);
            GameObject equip = _game.Open("ui_4/cast/CastingEquipUI", CastingEquipUIView.NAME, 1);

            _game.Click(equip, "obj_btn_result");

            Assert.Contains("请先入驻一名弟子", Toasts);
            Assert.Null(GameRun.Find(GameRun.Canvas, "ui_4/cast/ZhuangbeiYulanUI"));
        }

        [Fact]
        public void AlchemyPickerTellsWhereTheMaterialsOfTheShownLevelComeFrom()
        {
            HotFix_XXGame.AlchemyModel alchemy = Model<HotFix_XXGame.AlchemyModel>(HotFix_XXGame.AlchemyModel.NAME);
            alchemy.lv = 1;
            alchemy.openAlchemy();
            GameObject furnace = _game.Open("ui_4/Refining/RefiningUI", "RefiningUIView");
            _game.Click(furnace, "obj_btn_pick");
            GameObject picker = GameRun.Started(GameRun.Canvas, "ui_4/Refining/SelectDanfangUI");
            // the second grade's 九转还魂丹 at its fourth level: 碧落草精粹四品 and 还魂草 (its first level takes 碧落草精粹一品 alone)
            _game.Click(picker, "obj_nbtn_pj_1");
            // The recipe is found by its shown name rather than by its position, so the test does
            // not depend on the grid's order after the grade switch.
            GameObject recipe = Node(picker, "obj_grid").transform.Cast<Transform>().Select(t => t.gameObject).First(r => Text(r, "obj_nameLab") == "九转还魂丹");
            _game.Click(recipe, "obj_icon");
            // The level buttons count from zero, so _3 is the fourth level named in the comment
            // above.
            _game.Click(picker, "obj_nbtn_lv_3");

            _game.Click(picker, "obj_cailiao_icon_1");
            GameObject from = GameRun.Started(GameRun.Canvas, "ui/other/ItemFormPopup");
            // The label is compared with the configured name of item 106043, so the test follows
            // the table rather than a hard-coded string.
            Assert.Equal(Model<ConfigModel>(ConfigModel.NAME).ItemVODic[106043].name, Text(from, "obj_label_gainName"));
            // The popup is destroyed and a frame run so that the Null check for the second
            // material cannot see this first popup.
            GameObject.Destroy(from);
            PlayerLoop.RunFrames(1);

            // the second material has no source listed: nothing opens
            _game.Click(picker, "obj_cailiao_icon_2");
            Assert.Null(GameRun.Find(GameRun.Canvas, "ui/other/ItemFormPopup"));
        }

        [Fact]
        public void PromptPopupShowsItsTextAndTheMaskClosesIt()
        {
            GameObject popup = _game.Open("ui/PromptMessage/PromptPopup", PromptPopup.NAME, "庚金谷为门派内生产材料的建筑。");
            // Labels are searched including inactive ones, and by contained text, because the
            // prompt's text node is not named.
            Assert.Contains(popup.GetComponentsInChildren<UILabel>(true), l => l.text.Contains("庚金谷为门派内生产材料的建筑。"));

            _game.Click(popup, "obj_zsy_bl_mask");

            Assert.Null(GameRun.Find(GameRun.Canvas, "ui/PromptMessage/PromptPopup"));
        }
    }
}
