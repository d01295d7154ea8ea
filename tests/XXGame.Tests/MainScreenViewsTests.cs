/*
 * Drives the main screen and the screens opened over it for a logged-in player past the guide, one
 * scenario per test. Tests open screens through OpenMainScreen or _game.Open, press named nodes
 * with _game.Click, find spawned prefabs under GameRun.Canvas with GameRun.Started, and read shown
 * messages from Toasts. Models and services come from the GameRun fixture, which xUnit shares
 * across the class's tests. State one test changes therefore stays for the next unless it is put
 * back, as the sect-affairs test does in its finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using UnityEngine;
using Xiuxian.Zhangmen.Road;
using Xunit;

namespace XXGame.Tests
{
    /// <summary>The main screen's widgets and the common screens over it.</summary>
    public class MainScreenViewsTests : ScreensSetup, IClassFixture<GameRun>
    {
        public MainScreenViewsTests(GameRun game) : base(game, logIn: true, pastGuide: true)
        {
        }

        [Fact]
        public void MainScreenRedPointsShowUnreadMailAndAShopNotVisitedTodayUntilTheyAreCleared()
        {
            GameModel gameModel = Model<GameModel>(GameModel.NAME);
            // The server time is set to now and the stored Shop_red value to 0 before the screen
            // opens, so the shop counts as not visited today and its red point is on.
            gameModel.serverTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            LocalData.SetInt("Shop_red", 0);
            GameObject main = OpenMainScreen();
            Assert.True(Node(main, "obj_redPoint_Shop").activeSelf);

            // the server's answer to the unread-mail count the main screen asked for
            EmailService mail = Service<EmailService>(EmailService.NAME);
            // The packet goes straight to the service's handler as if the server had answered. A
            // count of 2 makes the mail red point's sprite fully opaque and prints 2; a count of 0
            // hides it through alpha 0 rather than by deactivating the node.
            mail.netDataHandler(new Packet { Command = Command.CmdUnreadMail, Body = new AckUnreadMail { Count = 2 }.ToByteString() });
            Assert.Equal(1, Node(main, "obj_redPoint_email").GetComponent<UISprite>().alpha);
            Assert.Equal("2", Text(main, "obj_not_read_num"));
            mail.netDataHandler(new Packet { Command = Command.CmdUnreadMail, Body = new AckUnreadMail { Count = 0 }.ToByteString() });
            Assert.Equal(0, Node(main, "obj_redPoint_email").GetComponent<UISprite>().alpha);

            _game.Click(main, "obj_shop");
            GameObject shop = GameRun.Started(GameRun.Canvas, "ui_4/newShop/ShopUI");
            _game.Click(shop, "obj_btn_back");
            // The main screen is found again under the canvas after returning from the shop
            // instead of reusing the old reference. Any guide shown on return is closed before the
            // shop red point is checked.
            main = GameRun.Started(GameRun.Canvas, "ui_4/mainui/mainUI");
            CloseGuide();
            Assert.False(Node(main, "obj_redPoint_Shop").activeSelf);

            // the hall with no disciple yet names where to get one
            Model<NewRoleModel>(NewRoleModel.NAME).DDRoles.Clear();
            _game.Click(main, "obj_btn_mpdd");
            Assert.Contains("请先到闻贤楼招募弟子!", Toasts);
        }

        [Fact]
        public void SectAffairsOfASkippedGuideTellTheStoryFirstAndHandItsFirstTaskOn()
        {
            GameModel gameModel = Model<GameModel>(GameModel.NAME);
            TaskModel tasks = Model<TaskModel>(TaskModel.NAME);
            // The guide index is saved here and written back in the finally block, since the
            // fixture's model outlives this test.
            int guide = gameModel.nowRealYDIndex;
            try
            {
                // the guide skipped, the story's first task not done: the affairs button tells the story (map event 100000)
                gameModel.nowRealYDIndex = 44;
                _game.Click(OpenMainScreen(), "obj_oldRole");
                GameObject ui = null;
                // RunUntil advances frames until the map event screen exists and its view has
                // filled objDic; the assignment inside the lambda keeps the found object for the
                // lines below.
                _game.RunUntil(() => (ui = PlayerHost.Find("MapEventMainUI(Clone)"))?.GetComponent<MVCSView>().objDic != null);
                Dictionary<string, GameObject> nodes = ui.GetComponent<MVCSView>().objDic;
                DZJService typer = Service<DZJService>(DZJService.NAME);
                string story = Model<ConfigModel>(ConfigModel.NAME).MapEventVoDic["100000"].Content;
                // The story label is read only after it holds the whole text of map event 100000
                // and the DZJService typer has stopped, so a half-typed label cannot pass.
                _game.RunUntil(() => nodes["obj_content"].GetComponent<UILabel>().text == story && !typer.isRun);
                Assert.Equal("神秘女孩", nodes["obj_name"].GetComponent<UILabel>().text);

                _game.Click(ui, "obj_zsy_bl_click");
                // Clicking through the story sets task 100000's state to 0; the finally block
                // writes -1 back together with the saved guide index.
                Assert.Equal(0, tasks.TaskVoDic[100000].TaskState);
            }
            finally
            {
                gameModel.nowRealYDIndex = guide;
                tasks.TaskVoDic[100000].TaskState = -1;
            }
        }

        [Fact]
        public void ShopSellsTheServersGoodsForTheirPriceAndRefusesWhenTheStonesAreShort()
        {
            GameModel gameModel = Model<GameModel>(GameModel.NAME);
            NewItemService items = Service<NewItemService>(NewItemService.NAME);
            _game.Click(OpenMainScreen(), "obj_shop");
            GameObject shop = GameRun.Started(GameRun.Canvas, "ui_4/newShop/ShopUI");
            // the spirit-stone store's first goods, drawn from the store config the server answers with
            GameObject first = GameRun.Started(Node(shop, "obj_grid").transform, "ui_4/newShop/ShopItem");
            GoodsItemVO goods = Model<ShopModel>(ShopModel.NAME).LinShiShopDic[0];
            // The held count and the remaining stock are taken before any purchase, as the
            // baselines for both the refused and the accepted buy.
            int have = items.GetCountByItemId(goods.itemId), left = goods.remained;
            // the goods' detail names it, with the count held; its mask closes it
            _game.Click(first, "obj_itemBg");
            GameObject detail = GameRun.Started(GameRun.Canvas, "ui_4/newShop/ShopBuyUI");
            Assert.Equal(Model<ConfigModel>(ConfigModel.NAME).ItemVODic[goods.itemId].name, Text(detail, "obj_icon_name"));
            Assert.Equal(have.ToString(), Text(detail, "obj_have_num"));
            _game.Click(detail, "obj_zsy_bl_mask");
            Assert.Null(GameRun.Find(GameRun.Canvas, "ui_4/newShop/ShopBuyUI"));
            // One stone short of the price: the buy must be refused with a toast and the held
            // count must stay as it was.
            gameModel.money = goods.price - 1;
            _game.Click(first, "obj_buy");
            Assert.Contains("灵石数量不足！", Toasts);
            Assert.Equal(have, items.GetCountByItemId(goods.itemId));

            gameModel.money = 1000;
            _game.Click(first, "obj_buy");
            // Take a price of 100 and a quantity of 5: the buy leaves 900 stones, adds 5 to the
            // held count and lowers remained by one. The test needs the price to be at most 1000.
            Assert.Equal(1000 - goods.price, gameModel.money);
            Assert.Equal(have + goods.quantity, items.GetCountByItemId(goods.itemId));
            Assert.Equal(left - 1, goods.remained);
            GameObject gain = GameRun.Started(GameRun.Canvas, "ui_4/newShop/ShopGainUI");
            Assert.Equal(Model<ConfigModel>(ConfigModel.NAME).ItemVODic[goods.itemId].name, Text(gain, "obj_label_name"));

            // the goods saved on the way out are read back at the next login
            Service<ShopService>(ShopService.NAME).SaveShopInfo();
            // After SaveShopInfo, InitData reloads the shop from a JSON with UpdateCountLS 0, and
            // the first goods' remained must still be one lower than before the buy.
            Model<ShopModel>(ShopModel.NAME).InitData("{\"UpdateCountLS\":0}");
            Assert.Equal(left - 1, Model<ShopModel>(ShopModel.NAME).LinShiShopDic[0].remained);
        }

        [Fact]
        public void AFurnaceScreenReopenedDuringABatchShowsItAndNamesEachPillItFinishes()
        {
            HotFix_XXGame.AlchemyModel alchemy = Model<HotFix_XXGame.AlchemyModel>(HotFix_XXGame.AlchemyModel.NAME);
            alchemy.lv = 1;
            // The alchemy model is set to level 1 and opened, and the first ingredient of recipe 1
            // is stocked at five times itemNumArr[0]. That covers the three-pill batch and the two
            // single-pill batches below.
            alchemy.openAlchemy();
            AlchemysVO recipeRow = Model<ConfigModel>(ConfigModel.NAME).AlchemysVODic[1];
            Service<NewItemService>(NewItemService.NAME).AddItem(recipeRow.itemIdArr[0], recipeRow.itemNumArr[0] * 5);
            Disciple("alchemist").workType = 3;

            GameObject furnace = _game.Open("ui_4/Refining/RefiningUI", "RefiningUIView");
            _game.Click(furnace, "obj_btn_pick");
            GameObject picker = GameRun.Started(GameRun.Canvas, "ui_4/Refining/SelectDanfangUI");
            _game.Click(picker, "obj_nbtn_pj_0");
            _game.Click(Node(picker, "obj_grid").transform.GetChild(0).gameObject, "obj_icon");
            _game.Click(picker, "obj_btn_sure");
            _game.Click(furnace, "obj_btn_jia");
            _game.Click(furnace, "obj_btn_jia");
            _game.Click(furnace, "obj_btn_immediate");
            // A batch starts at one pill and each obj_btn_jia click adds one, so two clicks give
            // lessNum 3; the single-pill batches below, with no click, give 1.
            Assert.Equal(3, alchemy.lessNum);

            // the screen closed and opened again shows the batch (pills left, the cancel button); each pill made is named as it comes
            _game.Click(furnace, "obj_btn_Close");
            furnace = _game.Open("ui_4/Refining/RefiningUI", "RefiningUIView");
            Assert.Equal("3/3", Text(furnace, "obj_lianzhiNum"));
            Assert.True(Node(furnace, "obj_btn_refineCancle").activeSelf);
            Assert.False(Node(furnace, "obj_num_lab").activeInHierarchy);
            Assert.False(Node(furnace, "obj_allTime").activeInHierarchy);
            NewItemService items = Service<NewItemService>(NewItemService.NAME);
            // Pills held before the wait are counted, so only those finished from here on are
            // matched against the toasts.
            int made = items.GetCountByItemId(recipeRow.item_id);
            // The wait is the batch's remaining time turned into frames plus 60 spare. If
            // nextAllTimeLess were 10 seconds and the frame step 0.02, that would be 500 + 60 =
            // 560 frames.
            PlayerLoop.RunFrames((int)(alchemy.nextAllTimeLess / PlayerLoop.DefaultDeltaTime) + 60);
            Assert.Equal(0, alchemy.lessNum);
            string pill = Model<ConfigModel>(ConfigModel.NAME).ItemVODic[recipeRow.item_id].name + "+1";
            // Each pill finished during the wait shows one toast of the item's name followed by
            // +1, so the toast count equals the rise in the held count.
            Assert.Equal(items.GetCountByItemId(recipeRow.item_id) - made, Toasts.Count(t => t == pill));

            // a batch started and ended with the screen open leaves it at the recipe choice, and the next batch runs to its end
            for (int batch = 0; batch < 2; batch++)
            {
                // Each pass starts from the recipe prompt that the ended batch left behind, picks
                // the first recipe again and runs a one-pill batch to its end with the screen
                // open.
                Assert.Equal("选择丹方", Text(furnace, "obj_daoyaoName"));
                _game.Click(furnace, "obj_btn_pick");
                picker = GameRun.Started(GameRun.Canvas, "ui_4/Refining/SelectDanfangUI");
                _game.Click(picker, "obj_nbtn_pj_0");
                _game.Click(Node(picker, "obj_grid").transform.GetChild(0).gameObject, "obj_icon");
                _game.Click(picker, "obj_btn_sure");
                _game.Click(furnace, "obj_btn_immediate");
                Assert.Equal(1, alchemy.lessNum);
                PlayerLoop.RunFrames((int)(alchemy.nextAllTimeLess / PlayerLoop.DefaultDeltaTime) + 60);
                Assert.Equal(0, alchemy.lessNum);
            }
            Assert.Equal("选择丹方", Text(furnace, "obj_daoyaoName"));
        }

        [Fact]
        public void HallLevelUpPopsUpEachBuildingItUnlocksInTurnAndTheMaskClosesThem()
        {
            DaDianModel hall = Model<DaDianModel>(DaDianModel.NAME);
            BuildUnlockModel unlocks = Model<BuildUnlockModel>(BuildUnlockModel.NAME);
            // The hall is put back to level 1 with its unlocks rebuilt and ample rmb, so the
            // level-up to 2 can be paid.
            hall.lv = 1;
            unlocks.initData();
            Model<GameModel>(GameModel.NAME).rmb = 100000;
            // the production building as the login hands it over: its goods price the hall's level-up
            _game.RunUntil(() => Model<ConfigModel>(ConfigModel.NAME).GJGProductsVODic.Count > 0);
            Model<GJGModel>(GJGModel.NAME).initFirstData(new BuildingProductInfo { Lv = 1 });

            // the hall rises to level 2 for jade: the mine valley (庚金谷) and the store (仓库) open
            Service<DaDianService>(DaDianService.NAME).buildLvup(1);
            GameObject popup = GameRun.Started(GameRun.Canvas, "ui_4/chengjiujiesuo/UnlockPopup");
            Assert.True(Node(popup, "obj_building_unlock").activeSelf);
            Assert.Equal("庚金谷", Text(popup, "obj_building_name"));
            Assert.Equal("产出矿产，并精炼作为炼器的原料", Text(popup, "obj_building_des"));

            // the mask closes it once it has opened out, not before; then the next one shows
            _game.Click(popup, "obj_zsy_bl_mask");
            // A click on the mask while the popup is still opening out does nothing: the same
            // object is still found.
            Assert.Same(popup, GameRun.Started(GameRun.Canvas, "ui_4/chengjiujiesuo/UnlockPopup"));
            _game.RunUntil(() => !popup.GetComponent<UnlockPopupView>().isChange);
            _game.Click(popup, "obj_zsy_bl_mask");
            // Two frames let the closed popup go and the second one appear before it is looked up.
            PlayerLoop.RunFrames(2);
            popup = GameRun.Started(GameRun.Canvas, "ui_4/chengjiujiesuo/UnlockPopup");
            Assert.Equal("仓库", Text(popup, "obj_building_name"));

            _game.RunUntil(() => !popup.GetComponent<UnlockPopupView>().isChange);
            _game.Click(popup, "obj_zsy_bl_mask");
            Assert.Null(GameRun.Started(GameRun.Canvas, "ui_4/chengjiujiesuo/UnlockPopup"));
            // Once the last popup is closed none is left, and both GJG and Slot count as unlocked
            // in the model.
            Assert.True(unlocks.UnclockDic[BuildName.GJG].IsUnlock && unlocks.UnclockDic[BuildName.Slot].IsUnlock);
        }

        [Fact]
        public void AnAchievementReachedMarksTheMainScreenAndItsPopupGoesByItself()
        {
            GameObject main = OpenMainScreen();
            Assert.False(Node(main, "obj_redPoint_ChengJiu").activeSelf);

            // The description holds a blank that the popup text shows filled with 1, ending in an
            // exclamation mark; the status list starts as { -1, -1 }.
            AchievementVo achievement = new AchievementVo(90001, "广纳门徒", 1, "招募_名弟子", new[] { 1, 5 }, new[] { 0, 0 }, 0, new List<int> { -1, -1 }, 1, new List<string>());
            Service<AchievementService>(AchievementService.NAME).AchievementStatus(achievement);

            GameObject popup = GameRun.Started(GameRun.Canvas, "ui_4/chengjiujiesuo/UnlockPopup");
            Assert.True(Node(popup, "obj_chengjiu").activeSelf);
            Assert.Equal("招募1名弟子!", Text(popup, "obj_content"));
            Assert.True(Node(main, "obj_redPoint_ChengJiu").activeSelf);
            // AchievementStatus moves the first status entry from -1 to 0 and leaves the second at
            // -1.
            Assert.Equal(new List<int> { 0, -1 }, achievement.m_status);

            // unlike a building's, it needs no click
            Assert.True(PlayerLoop.RunUntil(() => GameRun.Canvas.Find("UnlockPopup(Clone)") == null, 600));
        }

        [Fact]
        public void ScrollingNoticeRunsAcrossTheScreenAndGoes()
        {
            _game.Events.Dispatch(GlobalEvent.SHOW_LED, "恭喜道友突破元婴");
            GameObject notice = GameRun.Started(GameRun.Canvas, "ui_4/toolui/LEDHint");
            UILabel text = Node(notice, "obj_text").GetComponent<UILabel>();
            Assert.Equal("恭喜道友突破元婴", text.text);
            // The label's starting x is kept so that, ten frames later, the label can be shown to
            // have moved left.
            float start = text.transform.localPosition.x;
            PlayerLoop.RunFrames(10);
            Assert.True(text.transform.localPosition.x < start);

            // a newer notice takes the place of the one running
            _game.Events.Dispatch(GlobalEvent.SHOW_LED, "天机阁开启");
            PlayerLoop.RunFrames(3);
            notice = GameRun.Started(GameRun.Canvas, "ui_4/toolui/LEDHint");
            // Exactly one LEDHint clone must be on the canvas after the second notice, so the
            // first was replaced rather than stacked.
            Assert.Single(GameRun.Canvas.Cast<Transform>(), t => t.name == "LEDHint(Clone)");
            Assert.Equal("天机阁开启", Text(notice, "obj_text"));

            // The notice is given up to 2000 frames to run out and remove itself.
            Assert.True(PlayerLoop.RunUntil(() => GameRun.Canvas.Find("LEDHint(Clone)") == null, 2000));
        }

        [Fact]
        public void ATouchShowsTheClickEffectUntilItHasPlayed()
        {
            Transform panel = GameRun.Canvas.Find("dianjiPanel(Clone)");
            // Counts the panel's active children whose names start with dianjiobj, the
            // click-effect nodes.
            Func<int> shown = () => panel.Cast<Transform>().Count(t => t.gameObject.activeSelf && t.name.StartsWith("dianjiobj"));
            Assert.Equal(0, shown());

            Input.mousePosition = new Vector3(200, 300, 0);
            // The simulated button is held for three frames at (200, 300) and then released; one
            // effect must be active afterwards.
            Input.SimulateKey(KeyCode.Mouse0, true);
            PlayerLoop.RunFrames(3);
            Input.SimulateKey(KeyCode.Mouse0, false);
            Assert.Equal(1, shown());

            Assert.True(PlayerLoop.RunUntil(() => shown() == 0, 600));
        }

        [Fact]
        public void MainScreenSideButtonsOpenTheirScreens()
        {
            foreach (string[] button in new[]
            {
                new[] { "obj_task", "ui_4/taskNew/Task" },
                new[] { "obj_email", "ui/email/EmailUI" },
                new[] { "obj_chengjiu", "ui_4/chengjiu/ChengJiuUI" },
                new[] { "obj_welfare", "ui_4/Adventure/AdventureMainUI" },
            })
            {
                // The main screen is opened afresh for every button. The opened screen is
                // destroyed and two frames run, since Destroy takes effect at the end of a frame,
                // so it is gone before the next pass.
                GameObject main = OpenMainScreen();
                _game.Click(main, button[0]);
                GameObject screen = GameRun.Started(GameRun.Canvas, button[1]);
                Assert.True(screen != null, button[0] + " opens " + button[1]);
                GameObject.Destroy(screen);
                PlayerLoop.RunFrames(2);
            }

            // With jlzUnclock at 0 the button answers with a toast and opens no JuLingZhengUI.
            Model<DaDianModel>(DaDianModel.NAME).jlzUnclock = 0;
            _game.Click(OpenMainScreen(), "obj_btn_jlz");
            Assert.Contains("首位弟子闭关解锁", Toasts);
            Assert.Null(GameRun.Started(GameRun.Canvas, "ui_4/jlz/JuLingZhengUI"));
        }
    }
}
