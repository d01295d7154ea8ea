/*
 * Drives the backpack screens through their buttons and checks the bag model, labels and toasts
 * after each step. Each test first resets the bag with Bag, which rebuilds the login's prop list
 * from the stacks the model already holds plus the counts given, and feeds that list back through
 * InitItemData. It then opens a screen, either through the main screen's open event (OpenBackpack)
 * or directly with _game.Open. Item looks up the single stack of an item id. Shown and Sources
 * collect only rows that have started, since rows fill in over later frames. The asserts read the
 * same models the screens change.
 */
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.views;
using HotFix_XXGame.views.setout;
using UnityEngine;
using Xiuxian.Zhangmen.Road;
using Xunit;

namespace XXGame.Tests
{
    /// <summary>The backpack and the item popups, on the items the login hands over.</summary>
    public class BackpackViewsTests : ScreensSetup, IClassFixture<GameRun>
    {
        // shipped rows of the items table: pills 300 of grade 1 and 2, the gongfa book 1100 and its fragment 1200, a sword 201,
        // material piles 1500, a chest 1600
        private const int Pill = 301001;
        /// <summary>
        /// Grade 2 of the pill row: after the filter's obj_3_2 choice, it is the only item left on
        /// view.
        /// </summary>
        private const int BetterPill = 301002;
        /// <summary>
        /// Compounds into Book once there are more than gfCompoundNeedNum[1] of them.
        /// </summary>
        private const int Fragment = 1200101;
        private const int Book = 1100101;
        private const int Sword = 201001;
        private const int WoodPile = 1500101;
        /// <summary>
        /// Its production line is still locked, so decomposing it is refused, while WoodPile
        /// decomposes.
        /// </summary>
        private const int StonePile = 1500105;
        /// <summary>
        /// Its contents are the props whose Owner is the chest's DBId.
        /// </summary>
        private const int Chest = 1600301;

        public BackpackViewsTests(GameRun game) : base(game, pastGuide: true)
        {
            // the production building as the login hands it over (the alchemy room a source leads to reads it)
            Model<GJGModel>(GJGModel.NAME).initFirstData(new BuildingProductInfo { Lv = 1 });
        }

        /// <summary>
        /// The bag as the login hands it over: the server's props, each with its owner (the props of the tests before
        /// stay, as the game still saves them).
        /// </summary>
        private NewItemModel Bag(params (int itemId, int num)[] props)
        {
            NewItemModel items = Model<NewItemModel>(NewItemModel.NAME);
            AckGetProp ack = new AckGetProp();
            // ToDictionary throws if an item id is given twice. Each entry is removed once it
            // updates a kept stack, so whatever remains afterwards is a new prop.
            Dictionary<int, int> counts = props.ToDictionary(p => p.itemId, p => p.num);
            // (equipment comes as loot in these tests, not in the login's list)
            foreach (ItemVO kept in items.AllItemVos.Values.Where(i => i.type / 100 != 2))
            {
                // A kept stack takes the given count when its item id is in counts, else it keeps
                // its own num: Bag((Pill, 1)) over a bag holding 5 pills lists the pill with 1.
                // Integer division on type leaves out stacks of type 200 to 299. DBId and Owner
                // are carried over, so a chest's contents keep their owner.
                ack.Props.Add(new PropInfo { PropId = kept.DBId, ItemId = kept.itemId, Quantity = counts.Remove(kept.itemId, out int num) ? num : kept.num, Attrib = "{\"owner\":\"" + kept.Owner + "\"}" });
            }
            foreach (KeyValuePair<int, int> added in counts)
            {
                // New props get a PropId built from the item id, so the same item gets the same id
                // on every call, and owner -10000, the owner the chest test expects of items in
                // the bag.
                ack.Props.Add(new PropInfo { PropId = "prop" + added.Key, ItemId = added.Key, Quantity = added.Value, Attrib = "{\"owner\":\"-10000\"}" });
            }
            // The model is rebuilt from the list as a login would rebuild it, and is returned so
            // callers can read counts after clicking.
            items.InitItemData(ack);
            return items;
        }

        private static ItemVO Item(NewItemModel items, int itemId)
        {
            // Single throws when the item id has no stack or more than one, so a lookup never
            // reads the wrong stack.
            return items.AllItemVosByItemId[itemId].Single();
        }

        /// <summary>Opens the backpack as the main screen's button does; the screen once all its rows stand and show the bag.</summary>
        private GameObject OpenBackpack()
        {
            // Opens through the event the main screen's button dispatches, so the screen is built
            // the way the game builds it, under GameRun.Canvas.
            _game.Events.Dispatch(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/backpack/BackpackUI", GameRun.Canvas, BackpackUIView.NAME));
            GameObject screen = GameRun.Started(GameRun.Canvas, "ui_4/backpack/BackpackUI");
            UICustomWrapContent rows = Node(screen, "obj_grid").GetComponent<UICustomWrapContent>();
            // Waits until the wrap content's minIndex is below zero and at least one row is shown.
            // Asserts made earlier would read rows that have not filled in yet.
            _game.RunUntil(() => rows.minIndex < 0 && Shown(screen).Count > 0);
            return screen;
        }

        /// <summary>The items the backpack's rows show (started, in a shown row).</summary>
        private static List<BackpackItem> Shown(GameObject backpack)
        {
            // An item counts only once it has its ItemVo and objDic, and only while its row's
            // panel alpha is above zero, so rows that are faded out are left out.
            return backpack.GetComponentsInChildren<BackpackItem>().Where(i => i.ItemVo != null && i.objDic != null && i.GetComponentInParent<BackpackItemRow>().GetComponent<UIPanel>().alpha > 0).ToList();
        }

        [Fact]
        public void BackpackListsTheBagByTabAndAPillOpensItsDetail()
        {
            // Stacks from earlier tests may stay in the bag. Subset therefore checks that these
            // three ids are among the shown ids, not that they are the only ones.
            Bag((Pill, 5), (Fragment, 2), (101001, 30));
            GameObject screen = OpenBackpack();
            Assert.Subset(Shown(screen).Select(i => i.ItemVo.itemId).ToHashSet(), new HashSet<int> { Pill, Fragment, 101001 });

            // Tab 3 leaves one row of the three props given: the pill.
            _game.Click(screen, "obj_nbtn_tit_3");
            _game.RunUntil(() => Shown(screen).Count == 1);
            BackpackItem pill = Shown(screen).Single();
            Assert.Equal(Pill, pill.ItemVo.itemId);

            _game.Click(pill.gameObject, "obj_sprite_icon");
            GameObject detail = GameRun.Started(GameRun.Canvas, "ui_4/backpack/DanYaoDetailUI");
            // The detail opened from the row's icon shows the pill's count of 5, as given to Bag.
            Assert.True(_game.Shown("数量:5"));
        }

        [Fact]
        public void FilterListsOnlyThePillsOfTheChosenGrade()
        {
            Bag((Pill, 5), (BetterPill, 1), (101001, 30));
            GameObject screen = OpenBackpack();
            Assert.Subset(Shown(screen).Select(i => i.ItemVo.itemId).ToHashSet(), new HashSet<int> { Pill, BetterPill, 101001 });

            _game.Click(screen, "obj_btn_saixuan");
            GameObject filter = GameRun.Started(GameRun.Canvas, "ui_4/backpack/ShaixuanTanchaung");
            // Choosing obj_3_2 and confirming narrows the list to BetterPill, and confirming also
            // closes the filter popup.
            _game.Click(filter, "obj_3_2");
            _game.Click(filter, "obj_btn_sure");

            _game.RunUntil(() => Shown(screen).Count == 1);
            Assert.Equal(BetterPill, Shown(screen).Single().ItemVo.itemId);
            Assert.Null(GameRun.Canvas.Find("ShaixuanTanchaung(Clone)"));
        }

        [Fact]
        public void RewardsPopupListsWhatWasGotForViewingOnlyAndTheMaskClosesIt()
        {
            // what a draw gives: items made from the table, not yet in the bag
            ItemVO got = Model<NewItemModel>(NewItemModel.NAME).InitItemVo(Pill, 3);
            // The popup gets one ItemGt holding 3 pills made from the table, and its count label
            // must read 3.
            GameObject popup = _game.Open("ui_4/toolui/PublicGetUI", PublicGetUIView.NAME,
                new PublicGetUIData { GetItems = new List<ItemGt> { new ItemGt { itemGt = got, ItemwNum = 3 } }, deth = 500, SortOrder = 500 });
            PublicGetItem shown = null;
            // shown is assigned inside the wait, so the row asserted on is the one found. An
            // objDic that is set means the row has started.
            _game.RunUntil(() => (shown = popup.GetComponentInChildren<PublicGetItem>()) != null && shown.objDic != null);
            Assert.Equal("3", shown.objDic["obj_label_count"].GetComponent<UILabel>().text);

            _game.Click(shown.gameObject, "obj_sprite_icon");
            GameObject detail = GameRun.Started(GameRun.Canvas, "ui_4/backpack/DanYaoDetailUI");
            // A detail opened from a reward has no sell button: the pill is for viewing only.
            Assert.Null(detail.transform.Find("obj_btn_sell"));
            // The detail is destroyed so that the rewards popup is the screen left to close with
            // its mask.
            Object.Destroy(detail);

            _game.Click(popup, "obj_zsy_bl_mask");
            Assert.Null(GameRun.Canvas.Find("PublicGetUI(Clone)"));
        }

        [Fact]
        public void ChestOpensItsContentsIntoTheBag()
        {
            NewItemModel items = Bag((Chest, 1), (BetterPill, 2));
            ItemVO chest = Item(items, Chest);
            // what the chest holds: props the server lists with the chest as their owner
            Item(items, BetterPill).Owner = chest.DBId;
            GameObject pop = _game.Open("ui_4/backpack/ItemDescribePop", ItemDescribePop.NAME,
                new BackpackDetailComeType { itemVO = chest, backpackItemType = BackpackItemType.Backpack });

            // Opening moves the chest's contents to the bag's owner -10000, removes the chest from
            // AllItemVos and closes the popup. The next asserts read each of these.
            _game.Click(pop, "obj_btn_open");

            ItemVO got = Item(items, BetterPill);
            Assert.Equal("-10000", got.Owner);
            Assert.Equal(2, got.num);
            Assert.False(items.AllItemVos.ContainsKey(chest.DBId));
            Assert.Null(GameRun.Canvas.Find("ItemDescribePop(Clone)"));
        }

        [Fact]
        public void CapacityLevelUpSpendsTheWoodAndRaisesTheSpace()
        {
            SetOutModel setOut = Model<SetOutModel>(SetOutModel.NAME);
            // Level 1 gives a space of 100, which the volume label's tail shows.
            setOut.backpackLv = 1;
            // Item 101001 starts at 1500. The first upgrade takes 1000 of it, leaving the 500
            // asserted below.
            NewItemModel items = Bag((101001, 1500));
            GameObject screen = OpenBackpack();
            UILabel volume = Node(screen, "obj_label_volume").GetComponent<UILabel>();
            Assert.EndsWith("/100", volume.text);

            _game.Click(screen, "obj_btn_add");
            GameObject upgrade = GameRun.Started(GameRun.Canvas, "ui_4/BuildLvUp/BuildLvUpUI");
            Assert.True(_game.Shown("将仓库容量从100提升至110"));
            _game.Click(upgrade, "obj_btn_tisheng");

            Assert.Equal(2, setOut.backpackLv);
            Assert.Equal(500, Item(items, 101001).num);
            Assert.EndsWith("/110", volume.text);

            // the next level wants 3000 wood: the upgrade offers to pay in jade instead
            _game.Click(screen, "obj_btn_add");
            // With 500 left and 3000 wanted, tisheng opens the jade popup instead of raising the
            // level, so backpackLv stays 2.
            _game.Click(GameRun.Started(GameRun.Canvas, "ui_4/BuildLvUp/BuildLvUpUI"), "obj_btn_tisheng");
            Assert.NotNull(GameRun.Started(GameRun.Canvas, "ui_4/BuildLvUp/ZuanshiLvUpUI"));
            Assert.Equal(2, setOut.backpackLv);
        }

        [Fact]
        public void SellingPaysThePriceAndTakesTheCountButNotWithNoneChosen()
        {
            NewItemModel items = Bag((Pill, 5));
            GameModel player = Model<GameModel>(GameModel.NAME);
            // The money before selling. Two pills sell for 40 in all, 20 each.
            int money = player.money;
            GameObject detail = _game.Open("ui_4/backpack/DanYaoDetailUI", DanYaoDetailUI.NAME,
                new BackpackDetailComeType { itemVO = Item(items, Pill), backpackItemType = BackpackItemType.Backpack });
            _game.Click(detail, "obj_btn_sell");
            GameObject sell = GameRun.Started(GameRun.Canvas, "ui_4/backpack/SellItemUI");
            Assert.Equal("5/5", Text(sell, "obj_itemNum"));

            // Five minus clicks take the chosen count from 5 to 0. Selling with none chosen only
            // raises a toast and keeps all 5 pills.
            for (int i = 0; i < 5; i++)
            {
                _game.Click(sell, "obj_btn_jian");
            }
            _game.Click(sell, "obj_btn_sell");
            Assert.Contains("未选择数量", Toasts);
            Assert.Equal(5, Item(items, Pill).num);

            // Two plus clicks choose 2. Selling them leaves 5 - 2 = 3 pills and raises money by
            // 40.
            _game.Click(sell, "obj_btn_jia");
            _game.Click(sell, "obj_btn_jia");
            _game.Click(sell, "obj_btn_sell");
            Assert.Equal(3, Item(items, Pill).num);
            Assert.Equal(money + 40, player.money);
            Assert.Contains("出售成功 灵石+40", Toasts);
            // The detail that is still open updates its count label after the sale.
            Assert.Equal("数量:3", Text(detail, "obj_icon_num"));
            // Waits until the toast is on screen, not only listed in Toasts.
            _game.RunUntil(() => _game.Shown("出售成功 灵石+40"));
        }

        [Fact]
        public void FragmentsCompoundIntoTheirBookOnceThereAreEnough()
        {
            // 2 fragments are not enough, so the first click refuses with a toast and opens no
            // CompoundUI.
            NewItemModel items = Bag((Fragment, 2));
            GameObject pop = _game.Open("ui_4/dadian/gtgf/newgf/DDfajueCZlUI", GFItemDescribePop.NAME,
                new BackpackDetailComeType { itemVO = Item(items, Fragment), backpackItemType = BackpackItemType.Backpack });
            _game.Click(pop, "obj_btn_hecheng");
            Assert.Contains("数量不足，无法合成", Toasts);
            Assert.Null(GameRun.Started(GameRun.Canvas, "ui_4/backpack/CompoundUI"));

            // The count needed is read from the config. One extra is held so that one stays after
            // compounding: a need of 10 gives 11, then 1 left.
            int need = Model<ConfigModel>(ConfigModel.NAME).gfCompoundNeedNum[1];
            Item(items, Fragment).num = need + 1;
            _game.Click(pop, "obj_btn_hecheng");
            GameObject compound = GameRun.Started(GameRun.Canvas, "ui_4/backpack/CompoundUI");
            _game.Click(compound, "obj_btn_hecheng");
            Assert.Equal(1, Item(items, Fragment).num);
            // Exactly one Book stack must hold 1 after the compound.
            Assert.Single(items.AllItemVosByItemId[Book], b => b.num == 1);
            Assert.Contains("基础剑诀秘籍  +1", Toasts);

            // With 1 fragment left, the plus button refuses with a toast and takes nothing.
            _game.Click(compound, "obj_btn_jia");
            Assert.Contains("残页数量不足", Toasts);
            Assert.Equal(1, Item(items, Fragment).num);
        }

        [Fact]
        public void WhereToGetListsTheSourcesAndGoesToTheOneChosen()
        {
            NewItemModel items = Bag((Pill, 1));
            // sources 5 (wandering disciples of the hall) and 10 (the alchemy room)
            ItemFromData from = new ItemFromData { m_itemVO = Item(items, Pill), fromID = new[] { 5, 10 } };
            // The two ids in fromID give two source rows.
            ItemFromGetItem[] sources = Sources(_game.Open("ui/other/ItemFormPopup", ItemFromView.NAME, from));
            Assert.Equal(2, sources.Length);

            // With no recruited disciples, the first row refuses with a toast and opens no hall
            // screen.
            _game.Click(sources[0].gameObject, "obj_btn_go");
            Assert.Contains("请先到闻贤楼招募弟子!", Toasts);
            Assert.Null(GameRun.Started(GameRun.Canvas, "ui_4/dadian/DDMainUI"));

            // A fresh popup is opened for the second pick.
            sources = Sources(_game.Open("ui/other/ItemFormPopup", ItemFromView.NAME, from));
            _game.Click(sources[1].gameObject, "obj_btn_go");
            // The second row opens the refining screen and closes the popup.
            Assert.NotNull(GameRun.Started(GameRun.Canvas, "ui_4/Refining/RefiningUI"));
            Assert.Null(GameRun.Canvas.Find("ItemFormPopup(Clone)"));
        }

        /// <summary>The source rows of the where-to-get popup once they have started.</summary>
        private ItemFromGetItem[] Sources(GameObject popup)
        {
            ItemFromGetItem[] sources = null;
            // sources is assigned inside the wait, so the array returned is the one checked: at
            // least one row, and every row with its objDic set.
            _game.RunUntil(() => (sources = popup.GetComponentsInChildren<ItemFromGetItem>()).Length > 0 && sources.All(s => s.objDic != null));
            return sources;
        }

        [Fact]
        public void EquipmentDecomposesIntoIron()
        {
            // Item 102001 is listed with a count of 0, so the 50 the decompose gives is its whole
            // count, whatever earlier tests left.
            NewItemModel items = Bag((102001, 0));
            // The sword comes through the item service's AddItem, as loot does.
            Service<NewItemService>(NewItemService.NAME).AddItem(Sword);
            GameObject detail = _game.Open("ui_4/backpack/ZhuangBeiDetailUI", EquipDetailUI.NAME,
                new BackpackDetailComeType { itemVO = Item(items, Sword), backpackItemType = BackpackItemType.Backpack });

            // Decomposing gives 50 of item 102001, leaves no sword stack with a count, and closes
            // the detail.
            _game.Click(detail, "obj_btn_fenjie");

            Assert.Equal(50, Item(items, 102001).num);
            Assert.DoesNotContain(items.AllItemVos.Values, i => i.itemId == Sword && i.num > 0);
            Assert.Contains("铁矿   +50", Toasts);
            Assert.Null(GameRun.Canvas.Find("ZhuangBeiDetailUI(Clone)"));
        }

        [Fact]
        public void MaterialPileDecomposesIntoAnOpenLineOnly()
        {
            // Item 101001 is listed at 0, so the 20 from the wood pile is its whole count.
            NewItemModel items = Bag((WoodPile, 2), (StonePile, 1), (101001, 0));
            GameObject stone = _game.Open("ui_4/backpack/ItemDescribePop", ItemDescribePop.NAME,
                new BackpackDetailComeType { itemVO = Item(items, StonePile), backpackItemType = BackpackItemType.Backpack });
            // The stone pile's line is locked: a toast appears, and the pile keeps its 1.
            _game.Click(stone, "obj_btn_fenjie");
            Assert.Contains("请先解锁天庚石产线", Toasts);
            Assert.Equal(1, Item(items, StonePile).num);
            Object.Destroy(stone);
            // Destroy takes effect at the end of the frame, so one frame runs before the next
            // popup opens.
            PlayerLoop.RunFrames(1);

            GameObject wood = _game.Open("ui_4/backpack/ItemDescribePop", ItemDescribePop.NAME,
                new BackpackDetailComeType { itemVO = Item(items, WoodPile), backpackItemType = BackpackItemType.Backpack });
            // Decomposing one of the 2 wood piles leaves 1 and gives 20 of item 101001.
            _game.Click(wood, "obj_btn_fenjie");
            Assert.Equal(1, Item(items, WoodPile).num);
            Assert.Equal(20, Item(items, 101001).num);
            Assert.Contains("分解成功 木材 +20", Toasts);
        }
    }
}
