/*
 * Exercises the casting hall, alchemy furnace, card draw, live quiz, recharge and settings screens
 * by clicking named nodes, then checking money, item counts, guide steps and which screens open.
 * Each test seeds models directly (levels, money, config rows, seated roles) before opening a
 * screen, and the screens read that state when clicked. Materials is the shared casting setup: it
 * seats a smith, sets money to the recipe's first cost plus a surplus and adds exactly one cast's
 * worth of the second material. That is why one cast empties the material and a second one is
 * refused. A second class checks the real-name and sect-name panels against a WorldGame fixture
 * once the login has advanced far enough.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.views;
using HotFix_XXGame.globals;
using UnityEngine;
using Xunit;

namespace XXGame.Tests
{
    /// <summary>The casting hall, the alchemy recipe picker, the card draw, recharge and the settings.</summary>
    public class CastingViewsTests : ScreensSetup, IClassFixture<GameRun>
    {
        /// <summary>
        /// This runs before every test, since xUnit makes a new instance for each fact while the
        /// GameRun fixture is shared.
        /// </summary>
        public CastingViewsTests(GameRun game) : base(game, pastGuide: true)
        {
            // the server's clock, which the heartbeat's answer brings (free draws and quiz ends are counted on it)
            game.RunUntil(() => Model<GameModel>(GameModel.NAME).serverTime > 1000000000);
            // the teams and the production building as the login hands them over (the buildings' level-up costs are its goods)
            Model<TeamModel>(TeamModel.NAME).LoadData(new Xiuxian.Zhangmen.Road.BattleArray { ExInfo = "{}" });
            Model<GJGModel>(GJGModel.NAME).initFirstData(new Xiuxian.Zhangmen.Road.BuildingProductInfo { Lv = 1 });
        }

        /// <summary>
        /// Wraps GameRun.Started with a non-null assertion, so a test fails at the step that did
        /// not open rather than on a later null reference. The one place that expects a screen to
        /// be gone calls GameRun.Started directly.
        /// </summary>
        private GameObject Started(Transform parent, string path)
        {
            GameObject screen = GameRun.Started(parent, path);
            Assert.NotNull(screen);
            return screen;
        }

        private ConfigModel Config
        {
            get { return Model<ConfigModel>(ConfigModel.NAME); }
        }

        /// <summary>
        /// Writes or overwrites the item row under id, so a repeated id replaces the earlier row
        /// rather than merging with it. pic is built as icon_ followed by the id, e.g. icon_801009.
        /// </summary>
        private void Row(int id, string name, int type, int childType, int lv, int isAdd = 1)
        {
            Config.ItemVODic[id] = new ItemVO { itemId = id, name = name, type = type, childType = childType, isInbag = 1, lv = lv, kind = 1, is_add = isAdd, maxAdd = 99999999, pic = "icon_" + id };
        }

        /// <summary>The casting hall at level 1, a smith of level lv at work, the recipe's money (and more) and material.</summary>
        private CastVO Materials(int index, int money, int lv = 1)
        {
            // The hall stays at level 1 whatever lv is; lv goes to the smith alone.
            Model<CastingModel>(CastingModel.NAME).lv = 1;
            // The smith is stored under a fixed DBId so that later steps can find and edit him by
            // that key, as the guide test does.
            RoleVO smith = new RoleVO { DBId = "casting-smith", name = "铁匠", pic = "1", lv = lv, workType = 4, workChildType = 100 };
            Model<NewRoleModel>(NewRoleModel.NAME).DDRoles[smith.DBId] = smith;
            CastVO recipe = Config.CastVODic[index];
            // Money is the first cost plus the surplus. With a surplus of 100 and a first cost of
            // C, money is C + 100, and one cast leaves exactly 100.
            Model<GameModel>(GameModel.NAME).money = recipe.needINumArr[0] + money;
            // Exactly one cast's worth of the second material is added, so one cast brings its
            // count to 0.
            Service<NewItemService>(NewItemService.NAME).AddItem(recipe.needItemIdArr[1], recipe.needINumArr[1]);
            return recipe;
        }

        [Fact]
        public void CastingAWeaponSpendsItsMaterialsAndShowsTheItemMadeThenRefusesWhenShort()
        {
            GameModel gameModel = Model<GameModel>(GameModel.NAME);
            NewItemService items = Service<NewItemService>(NewItemService.NAME);
            CastVO recipe = Materials(0, 100);

            GameObject build = _game.Open("ui_4/cast/CastingBuildUI", CastingBuildUIView.NAME);
            _game.Click(build, "obj_nbtn_tit_0");
            GameObject select = Started(Node(build, "obj_sp_contentBg").transform, "ui_4/cast/CastingSelectUi");
            _game.Click(select, "obj_btn_fuzhou");
            // Last makes sure the not-open toast came from this click and not from an earlier one.
            Assert.Equal("暂未开放", Toasts.Last());
            _game.Click(select, "obj_btn_wuqi");
            GameObject equip = Started(GameRun.Canvas, "ui_4/cast/CastingEquipUI");
            Dictionary<string, ItemVO> equipment = Model<NewItemModel>(NewItemModel.NAME).EquipItemVos;
            // The existing equipment ids are snapshotted so that the single new item can be picked
            // out after the cast.
            HashSet<string> before = new HashSet<string>(equipment.Keys);

            _game.Click(equip, "obj_btn_Casting");
            // 100 is the surplus passed to Materials, left over once the recipe's first cost is
            // paid.
            Assert.Equal(100, gameModel.money);
            Assert.Equal(0, items.GetCountByItemId(recipe.needItemIdArr[1]));
            // a weapon: one of the shipped first-grade weapons of the smith's realm
            Assert.InRange(Assert.Single(equipment.Values, i => !before.Contains(i.DBId)).type, 201, 230);
            Started(GameRun.Canvas, "ui_4/cast/CastingGainUI");

            // Repeating the cast with the counts just asserted must be refused.
            _game.Click(equip, "obj_btn_Casting");
            Assert.Contains("材料不足", Toasts);

            // the preview lists the best grade the smith can make
            _game.Click(equip, "obj_btn_result");
            GameObject preview = Started(GameRun.Canvas, "ui_4/cast/ZhuangbeiYulanUI");
            // The preview must show exactly one entry, named after item 201005.
            Assert.Equal(1, Node(preview, "obj_grid").transform.childCount);
            Assert.Equal(Config.ItemVODic[201005].name, Text(preview, "obj_name"));
        }

        [Fact]
        public void GuideLeadsThroughTheCastingFromTheWeaponButtonToTheFurnace()
        {
            GameModel gameModel = Model<GameModel>(GameModel.NAME);
            // A surplus of 0 means money equals the recipe's first cost exactly.
            Materials(0, 0);
            // no smith seated yet, and the guide's recruits: the disciple select points at its first one when it lists three or more
            Model<NewRoleModel>(NewRoleModel.NAME).DDRoles["casting-smith"].workType = 0;
            for (int i = 0; i < 2; i++)
            {
                Model<NewRoleModel>(NewRoleModel.NAME).DDRoles["guide-disciple" + i] = new RoleVO { DBId = "guide-disciple" + i, name = "弟子" + i, pic = "1", lv = 1 };
            }
            // a new player's guide at the casting hall's first step (the weapon button)
            gameModel.nowYDIndex = 392;
            gameModel.nowRealYDIndex = 392;

            GameObject build = _game.Open("ui_4/cast/CastingBuildUI", CastingBuildUIView.NAME);
            GameObject select = Started(Node(build, "obj_sp_contentBg").transform, "ui_4/cast/CastingSelectUi");
            _game.Click(select, "obj_btn_wuqi");
            GameObject equip = Started(GameRun.Canvas, "ui_4/cast/CastingEquipUI");
            Assert.Equal(393, gameModel.nowYDIndex);
            // At least one XsydUIView must exist once step 393 is reached.
            Assert.NotEmpty(UnityEngine.Object.FindObjectsOfType<XsydUIView>());
            _game.Click(equip, "obj_role_di");
            GameObject disciples = Started(GameRun.Canvas, "ui_4/Selectdisciple/SelectdiscipleUI");
            Assert.Equal(394, gameModel.nowYDIndex);
            // The first DiscipleItemUI under the grid is picked, the one the guide points at when
            // three or more are listed.
            _game.Click(Started(Node(disciples, "obj_Indisciple_Grid").transform, "ui_4/Selectdisciple/DiscipleItemUI"), "obj_xinxiBg");
            _game.Click(disciples, "obj_btn_sure");
            Assert.Equal(396, gameModel.nowYDIndex);
            _game.Click(equip, "obj_btn_Casting");
            Assert.Equal(397, gameModel.nowYDIndex);
            _game.Click(Started(GameRun.Canvas, "ui_4/cast/CastingGainUI"), "obj_btn_sure");
            _game.Click(equip, "obj_btn_close");
            Assert.Equal(398, gameModel.nowYDIndex);
            _game.Click(build, "obj_btn_close");
            // on to the furnace's guide
            Assert.Equal(30, gameModel.nowYDIndex);
        }

        [Fact]
        public void CastingClothesMakesAClothOfTheShippedRowsForTheSmithsRealm()
        {
            Materials(0, 0);
            Dictionary<string, ItemVO> equipment = Model<NewItemModel>(NewItemModel.NAME).EquipItemVos;
            HashSet<string> before = new HashSet<string>(equipment.Keys);

            // opened as the casting's clothes button opens it
            GameObject equip = _game.Open("ui_4/cast/CastingEquipUI", CastingEquipUIView.NAME, 2);
            _game.Click(equip, "obj_btn_Casting");
            ItemVO cloth = Assert.Single(equipment.Values, i => !before.Contains(i.DBId));
            // The cloth must be type 231 with jj 0; InRange includes both ends, so lv may be
            // anything from 1 to 5.
            Assert.Equal(231, cloth.type);
            Assert.Equal(0, cloth.jj);
            Assert.InRange(cloth.lv, 1, 5);
        }

        [Fact]
        public void CastingWithTheChosenOptionalMaterialSpendsItToo()
        {
            NewItemService items = Service<NewItemService>(NewItemService.NAME);
            // a smith of the third realm: his recipe takes an optional material that raises the grade
            CastVO recipe = Materials(2, 0, 21);
            // The optional material is added in exactly the count the recipe asks for, so spending
            // it shows as its count returning to 0.
            items.AddItem(recipe.xpItemId, recipe.xpItemCount);

            GameObject equip = _game.Open("ui_4/cast/CastingEquipUI", CastingEquipUIView.NAME, 1);
            // Tapping the optional slot opens a popup whose listed item must be picked before the
            // cast uses it.
            _game.Click(equip, "obj_itemBg_little_xp");
            GameObject pop = Started(GameRun.Canvas, "ui_4/cast/CastXpItemPopUI");
            GameObject xp = Started(Node(pop, "obj_grid").transform, "ui_4/cast/CastXpItem");
            Assert.Equal("炼器秘录", Text(xp, "obj_name"));
            _game.Click(xp, "obj_itemBg_little");

            _game.Click(equip, "obj_btn_Casting");
            Assert.Equal(0, items.GetCountByItemId(recipe.xpItemId));
            Assert.Equal(0, items.GetCountByItemId(recipe.needItemIdArr[1]));
            Started(GameRun.Canvas, "ui_4/cast/CastingGainUI");
        }

        [Fact]
        public void EnchantingAJustMadeWeaponSpendsTheSlotsMaterialsAndRefusesWhenShort()
        {
            CastingModel casting = Model<CastingModel>(CastingModel.NAME);
            NewItemService items = Service<NewItemService>(NewItemService.NAME);
            GameModel gameModel = Model<GameModel>(GameModel.NAME);
            casting.lv = 9;
            // a weapon of the second grade just made (it has an enchanting slot), the slot's first enchanting row
            ItemVO weapon = items.AddItem(201002, 1, true)[0];
            Dictionary<GlobalFMKey, FuMoDataVO> first = new Dictionary<GlobalFMKey, FuMoDataVO>();
            // The first enchanting dictionary is replaced by one holding only this weapon's slot
            // key, so the cost is fixed by this test. The assertions below show that one enchant
            // spends one 103006 and 100 money.
            Config.fuMoDataDic[0] = first;
            first[(GlobalFMKey)weapon.Kong] = new FuMoDataVO(5, 103006, 1, 2, 100);
            // 150 covers one enchant at 100 and leaves 50.
            gameModel.money = 150;

            // the gain screen's way to the enchanting tab hands the weapon over
            GameObject build = _game.Open("ui_4/cast/CastingBuildUI", CastingBuildUIView.NAME);
            Transform content = Node(build, "obj_sp_contentBg").transform;
            // The same event the gain screen sends is dispatched directly, with viewIndex 2 and
            // the weapon, instead of going through a cast.
            _game.Events.Dispatch(GlobalEvent.RESULT_JUMP_TO_CASTVIEW, new CompleteToCastView { viewIndex = 2, itemVO = weapon });
            // The tab is looked for only after three frames, so it does not have to open within
            // the dispatch itself.
            PlayerLoop.RunFrames(3);
            GameObject fumo = Started(content, "ui_4/cast/FuMoUI");
            Assert.Equal(weapon.name, Text(fumo, "obj_zhuangbei_name"));

            _game.Click(fumo, "obj_btn_1");
            GameObject info = Started(GameRun.Canvas, "ui_4/cast/FuMoInfoUI");
            _game.Click(info, "obj_btn_fumo");
            // Money 150 is enough, but there is no 103006 in the bag yet, so the enchant is
            // refused and KongFumoCount stays 0.
            Assert.Contains("材料不足", Toasts);
            Assert.Equal(0, weapon.KongFumoCount);
            // The info panel is destroyed and frames run so that the reopened panel, not this one,
            // is found.
            GameObject.Destroy(info);
            PlayerLoop.RunFrames(2);

            items.AddItem(103006, 1);
            _game.Click(fumo, "obj_btn_1");
            info = Started(GameRun.Canvas, "ui_4/cast/FuMoInfoUI");
            _game.Click(info, "obj_btn_fumo");
            Assert.Equal(1, weapon.KongFumoCount);
            Assert.Equal(0, items.GetCountByItemId(103006));
            // 150 − 100 = 50.
            Assert.Equal(50, gameModel.money);
        }

        [Fact]
        public void AlchemyPickerChoosesARecipeWhichStartsWithItsMaterialsAndStopsGivingThemBack()
        {
            HotFix_XXGame.AlchemyModel alchemy = Model<HotFix_XXGame.AlchemyModel>(HotFix_XXGame.AlchemyModel.NAME);
            alchemy.lv = 1;
            alchemy.openAlchemy();
            AlchemysVO recipeRow = Config.AlchemysVODic[1];
            GameObject furnace = _game.Open("ui_4/Refining/RefiningUI", "RefiningUIView");
            // Before a recipe is chosen the immediate button is inactive.
            Assert.False(Node(furnace, "obj_btn_immediate").activeSelf);
            _game.Click(furnace, "obj_btn_pick");
            GameObject picker = Started(GameRun.Canvas, "ui_4/Refining/SelectDanfangUI");
            _game.Click(picker, "obj_nbtn_pj_0");
            Transform grid = Node(picker, "obj_grid").transform;
            Assert.True(grid.childCount > 0);
            GameObject recipe = grid.GetChild(0).gameObject;
            _game.Click(recipe, "obj_icon");
            Assert.NotEqual("", Text(picker, "obj_danfang_name"));

            _game.Click(picker, "obj_btn_sure");
            // GameRun.Started is called directly here because the picker is expected to be gone;
            // the private wrapper would fail on null.
            Assert.Null(GameRun.Started(GameRun.Canvas, "ui_4/Refining/SelectDanfangUI"));
            // At least one of the two material slots must hold a child once the recipe is
            // confirmed.
            Assert.True(Node(furnace, "obj_cailiao_pos0").transform.childCount + Node(furnace, "obj_cailiao_pos1").transform.childCount > 0);

            _game.Click(furnace, "obj_btn_immediate");
            // With none of the herb in the bag the furnace refuses to start.
            Assert.Contains("原材料不足，无法炼制", Toasts);

            // with the herb and an alchemist at the furnace one pill starts; stopping it gives the herb back
            NewItemService items = Service<NewItemService>(NewItemService.NAME);
            // The herb and its count come from the AlchemysVODic row keyed 1. Adding exactly that
            // count lets the test check that it drops to 0 and later comes back in full.
            int herb = recipeRow.itemIdArr[0];
            items.AddItem(herb, recipeRow.itemNumArr[0]);
            Disciple("alchemist").workType = 3;
            _game.Click(furnace, "obj_btn_jia");
            _game.Click(furnace, "obj_btn_immediate");
            Assert.Equal(0, items.GetCountByItemId(herb));
            // A positive nextAllTimeLess is the test's sign that the pill is under way.
            Assert.True(alchemy.nextAllTimeLess > 0);

            _game.Click(furnace, "obj_btn_refineCancle");
            GameObject cancel = Started(GameRun.Canvas, "ui_4/Refining/ElixirDescribePanelUI");
            // The prompt reports 0 made and 1 left, so one pill was queued.
            Assert.Equal("已成功炼制0个，是否终止炼制剩余的1个？", Text(cancel, "obj_lab_Describe"));
            _game.Click(cancel, "obj_btn_Confirm");
            // Stopping returns the whole herb count and clears nowAlchemyId to 0.
            Assert.Equal(recipeRow.itemNumArr[0], items.GetCountByItemId(herb));
            Assert.Equal(0, alchemy.nowAlchemyId);
        }

        [Fact]
        public void DrawingACardSpendsSpiritStonesAndShowsTheCardThenRefusesWhenShort()
        {
            GameModel gameModel = Model<GameModel>(GameModel.NAME);
            ConfigModel config = Model<ConfigModel>(ConfigModel.NAME);
            DrawCardModel draw = Model<DrawCardModel>(DrawCardModel.NAME);
            // the free draw of the day already taken
            draw.GtLSFreeDrawTime = Math.Max(1, (int)gameModel.serverTime);
            // the draw values of the global table and the spirit-stone pool's first prize
            config.drawGtNeed1 = new[] { 100, 900 };
            config.drawGtGl1 = new[] { 100f, 0f, 0f, 0f, 0f, 0f, 0f, 0f };
            config.drawNextFreeCD = 86400;
            Row(801009, "运石", 800, 1, 1);
            // Money equals one draw's cost, the first entry of drawGtNeed1 (100 here), so one draw
            // leaves 0 and the next is short.
            int cost = config.drawGtNeed1[0];
            gameModel.money = cost;
            GameObject screen = _game.Open("ui_4/drawCard/DrawCardUI", DrawCardUIView.NAME, 1);

            _game.Click(screen, "obj_btn_once");
            Assert.Equal(0, gameModel.money);
            Started(GameRun.Canvas, "ui_4/toolui/PublicGetUI");

            // the button takes taps again a second after a draw
            PlayerLoop.RunUntil(() => false, 90);
            _game.Click(screen, "obj_btn_once");
            Assert.Contains("灵石不足", Toasts);

            // the preview lists the pool's cards (the start builds the pool from the item table's cards)
            draw.gtDrawPoolA.Add(new ItemVO { itemId = 600001, type = 1000, lv = 1, gtId = 2 });
            foreach (int prize in new[] { 112001, 112002, 801010, 801011, 112003 })
            {
                Row(prize, "道具" + prize, 800, 1, 1);
            }
            _game.Click(screen, "obj_btn_preview");
            GameObject preview = Started(GameRun.Canvas, "ui/draw/DrawPreviewUI");
            GameObject card = Started(Node(preview, "obj_grid").transform, "ui/draw/DrawPreviewItem");
            Assert.Equal(config.gtDic[2].name, Text(card, "obj_label_name"));
        }

        [Fact]
        public void LiveQuizClosesWhenItsTimeIsUp()
        {
            GameModel gameModel = Model<GameModel>(GameModel.NAME);
            // The quiz ends 600 after the current serverTime.
            QuizUIData quiz = new QuizUIData(0, 1, (int)gameModel.serverTime + 600);
            GameObject screen = _game.Open("ui_4/live/QuizUI", QuizUI.NAME, quiz);
            // The grid must hold ten QuizItem components.
            Assert.Equal(10, Node(screen, "obj_grid").GetComponentsInChildren<QuizItem>().Length);

            // The same QuizUIData passed to Open is edited in place, with an end one below
            // serverTime; no new data is sent to the screen.
            quiz.endTime = (int)gameModel.serverTime - 1;
            PlayerLoop.RunFrames(3);
            // Unity's overloaded == treats a destroyed GameObject as null, so this holds even
            // though the reference is still held.
            Assert.True(screen == null);
        }

        [Fact]
        public void RechargeListsTheOffersAndAsksBeforeBuying()
        {
            GameModel gameModel = Model<GameModel>(GameModel.NAME);
            // rmb is saved so the test can show that cancelling the purchase leaves it unchanged.
            int rmb = gameModel.rmb;
            GameObject screen = _game.Open("ui_4/recharge/RechargeUI", RechargeUIView.NAME);
            GameObject offer = Started(Node(screen, "obj_grid").transform, "ui_4/recharge/RechargeItem");
            Assert.Equal("60仙玉", Text(offer, "obj_xy"));

            _game.Click(offer, "obj_bg");
            GameObject confirm = Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup");
            Assert.True(_game.Shown("是否花费6元购买60仙玉"));
            _game.Click(confirm, "obj_btn_cancel");
            Assert.Equal(rmb, gameModel.rmb);
        }

        [Fact]
        public void SettingsKeepTheMusicSwitchWhichSilencesThePlayingMusicAndOpenTheGiftCodeScreen()
        {
            // the music a screen plays (the furnace's), the switch saved as muted
            PlayerPrefs.SetInt("mcc", 1);
            _game.Events.Dispatch(GlobalEvent.PLAY_BGM, "");
            _game.Events.Dispatch(GlobalEvent.PLAY_BGM, "bgm_danlu");
            AudioSource music = Started(GameRun.Canvas, "music/bgm_prefab/bgm_danlu").GetComponent<AudioSource>();
            Assert.Equal(0f, music.volume);

            GameObject screen = _game.Open("ui/set/setbasUIPanel", GamesetUIView.NAME);
            Assert.True(Node(screen, "obj_mcc_close").activeSelf);
            _game.Click(screen, "obj_mcc_close");
            // Tapping the closed-state node writes 0 to mcc, restores volume 1 on the source that
            // is already playing and shows the open-state node.
            Assert.Equal(0, PlayerPrefs.GetInt("mcc"));
            Assert.Equal(1f, music.volume);
            Assert.True(Node(screen, "obj_mcc_open").activeSelf);

            _game.Click(screen, "obj_code_btn");
            GameObject code = Started(GameRun.Canvas, "ui/set/setcode");
            _game.Click(code, "obj_zsy_bl_xxx");
            _game.Click(screen, "obj_zsy_bl_xxx");
            // Both closes destroy their screens, which Unity's == reports as null.
            Assert.True(screen == null && code == null);
        }
    }

    /// <summary>The real-name check of a logged-in player, as the login opens it.</summary>
    public class AccountViewsTests : ScreensSetup, IClassFixture<WorldGame>
    {
        public AccountViewsTests(WorldGame game) : base(game)
        {
            // the login's data all arrived (the teams the sect panel shows among them)
            game.RunUntil(() => game.Service<LoginService>(LoginService.NAME).SliderValue >= 20);
            game.Toasts.Clear();
        }

        [Fact]
        public void RealNameCheckRefusesAnEmptyFormAndClosesOnceTheServerVerifies()
        {
            GameObject screen = _game.Open("ui_4/Loginui/RealNameUI", RealNameUI.NAME);
            _game.Click(screen, "obj_sure_btn");
            // An empty form must be refused with the identity-error toast.
            Assert.Contains("身份信息有误，请正确输入信息", Toasts);

            Node(screen, "obj_input_name").GetComponent<UIInput>().value = "张三";
            Node(screen, "obj_input_id").GetComponent<UIInput>().value = "110101199001011234";
            _game.Click(screen, "obj_sure_btn");
            // The check passes only when the screen has been destroyed after the confirm.
            _game.RunUntil(() => screen == null);
        }

        [Fact]
        public void SectNameTypedInTheSettingsIsKeptWhenThePanelClosesAndAnEmptyOneChangesNothing()
        {
            GameModel gameModel = Model<GameModel>(GameModel.NAME);
            // The name is saved so the test can show that closing the panel without typing leaves
            // it unchanged.
            string before = gameModel.mpName;
            GameObject settings = _game.Open("ui/set/setbasUIPanel", GamesetUIView.NAME);
            _game.Click(settings, "obj_xinx");
            GameObject panel = GameRun.Started(GameRun.Canvas, "ui/set/setmessageUIPanel");
            _game.Click(panel, "obj_zsy_bl_xxx");
            Assert.Equal(before, gameModel.mpName);

            settings = _game.Open("ui/set/setbasUIPanel", GamesetUIView.NAME);
            _game.Click(settings, "obj_xinx");
            panel = GameRun.Started(GameRun.Canvas, "ui/set/setmessageUIPanel");
            // A non-empty name typed here must be stored in mpName on confirm, and the settings
            // panel must still be on the canvas afterwards.
            Node(panel, "obj_united_name").GetComponent<UIInput>().value = "青云门";
            _game.Click(panel, "obj_jcque_btn");
            Assert.Equal("青云门", gameModel.mpName);
            settings = GameRun.Started(GameRun.Canvas, "ui/set/setbasUIPanel");
            _game.Click(settings, "obj_zsy_bl_xxx");
        }
    }
}
