/*
 * Drives the hall's sect screens end to end through a GameRun fixture that the whole class shares.
 * Each test seeds disciples or model values directly, opens a screen by its prefab path, and
 * clicks named nodes. It then checks the toasts, the model fields and which prefabs are still on
 * the canvas. Disciples come from OfRealm (or the base's Disciple) and are registered in the role
 * model, so the screens list them. Dispose empties the role dictionaries so later tests start
 * without them, and tests that need an unlocked sect call Sects first.
 */
using System;
using System.Linq;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.views;
using UnityEngine;
using Xunit;

namespace XXGame.Tests
{
    /// <summary>The hall's sect screens (appointments, undercover, travel, revive, expel, ransom, side halls).</summary>
    public class HallSectViewsTests : ScreensSetup, IClassFixture<GameRun>
    {
        /// <summary>
        /// Passes logIn and pastGuide as true to the base setup; the screens opened below start
        /// from that state.
        /// </summary>
        public HallSectViewsTests(GameRun game) : base(game, logIn: true, pastGuide: true)
        {
        }

        public override void Dispose()
        {
            // The GameRun instance is a class fixture, shared by every test in this class, so
            // disciples added by one test would still be listed in the next unless both role
            // dictionaries are emptied here before the base cleanup.
            Model<NewRoleModel>(NewRoleModel.NAME).DDRoles.Clear();
            Model<NewRoleModel>(NewRoleModel.NAME).MPRoles.Clear();
            base.Dispose();
        }

        /// <summary>A disciple of the hall of realm jj as the login hands it over (free, alive, no post).</summary>
        private RoleVO OfRealm(string id, string name, int jj)
        {
            // The level is derived from the realm as jj * 10 + 1, so realm 3 gives lv 31 and realm
            // 4 gives lv 41. The values isDeath -1, zhiwei -1 and workType 0 are the free, alive,
            // unposted state that the tests below start from and assert against.
            RoleVO role = new RoleVO { DBId = id, name = name, lv = jj * 10 + 1, isDeath = -1, zhiwei = -1, workType = 0, inZMDZ = 0 };
            // RoleClassify is what puts the new role where the screens and the later DDRoles
            // lookups by id find it; a bare RoleVO would not appear in any list.
            Model<NewRoleModel>(NewRoleModel.NAME).RoleClassify(role);
            return role;
        }

        /// <summary>Sect 2 (太初门) unlocked as play unlocks it: a transfer takes the team into its map 203, and back out.</summary>
        private void Sects()
        {
            // Opens the map loading prefab for map 203 coming from sect 2, without its UI;
            // arriving in that map is what unlocks sect 2 for the side-hall tests.
            _game.Events.Dispatch(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/mapui/MapLoadingUI", GameRun.Canvas, MapLoadingUIView.NAME, new MapLoadData { mapID = 203, fromID = 2, isCreateUI = false }));
            // The transfer counts as done only once the map player exists and the loading screen
            // has gone, so the test waits for both conditions.
            _game.RunUntil(() => PlayerHost.Find("MapPlayer(Clone)") != null && PlayerHost.Find("MapLoadingUI(Clone)") == null);
            // Leaves the map again; the extra frame lets the closed map's objects be destroyed
            // before the test opens hall screens.
            _game.Events.Dispatch(GlobalEvent.MAP_CLOSE);
            PlayerLoop.RunFrames(1);
        }

        [Fact]
        public void AppointmentPutsADiscipleOfTheRightRealmOnAnEmptyPost()
        {
            RoleVO low = OfRealm("r1", "甲", 3);
            RoleVO high = OfRealm("r2", "乙", 4);
            GameObject affairs = _game.Open("ui_4/dadian/DDZongMenShiWuUI", DDZongMenShiWuUIView.NAME);
            _game.Click(affairs, "obj_renming");
            GameObject posts = GameRun.Started(GameRun.Canvas, "ui_4/dadian/renming/DDRenmingUI");
            // The seat is taken from the fourth post grid; the realm-4 disciple is later accepted
            // onto it (zhiwei becomes 4) while the realm-3 one is refused.
            GameObject seat = GameRun.Started(Node(posts, "obj_grid_4").transform, "ui_4/dadian/renming/DDRenMingItem");
            _game.Click(seat, "obj_headBg");
            GameObject select = GameRun.Started(GameRun.Canvas, "ui_4/dadian/renming/DDRenmingSelectRoleUI");

            // Confirming with nobody picked must only raise the "choose a disciple" toast.
            _game.Click(select, "obj_btn_sure");
            Assert.Contains("请选择任命弟子", Toasts);
            Transform grid = Node(select, "obj_grid").transform;
            // Both free disciples are listed, including the one whose realm is wrong: the refusal
            // happens when the row is clicked, not by filtering the list.
            Assert.Equal(2, grid.childCount);
            GameObject lowItem = grid.GetComponentsInChildren<DDRenMingRoleItem>().First(v => v.objDic["obj_name"].GetComponent<UILabel>().text == "甲").gameObject;
            _game.Click(lowItem, "obj_headBg");
            Assert.Contains("境界不符合该职位", Toasts);

            GameObject highItem = grid.GetComponentsInChildren<DDRenMingRoleItem>().First(v => v.objDic["obj_name"].GetComponent<UILabel>().text == "乙").gameObject;
            _game.Click(highItem, "obj_headBg");
            _game.Click(select, "obj_btn_sure");
            Assert.Equal(4, high.zhiwei);
            Assert.Equal(-1, low.zhiwei);
            // A successful appointment also starts a timer, so renmingNeedTime must be positive,
            // and the post then shows the disciple's name.
            Assert.True(high.renmingNeedTime > 0);
            Assert.True(_game.Shown("乙"));
        }

        [Fact]
        public void ExpelAsksFirstThenSendsThePickedFreeDiscipleAwayAndRefusesABusyOne()
        {
            RoleVO free = OfRealm("r1", "丙", 3);
            RoleVO busy = OfRealm("r2", "丁", 3);
            // workType 100 is the undercover state used later in this file; here it makes the
            // second disciple one the expel list refuses.
            busy.workType = 100;
            GameObject affairs = _game.Open("ui_4/dadian/DDZongMenShiWuUI", DDZongMenShiWuUIView.NAME);
            _game.Click(affairs, "obj_zhuchu");
            GameObject select = GameRun.Started(GameRun.Canvas, "ui_4/dadian/ZhuchuFeichuSelectRoleUI");
            _game.Click(select, "obj_btn_sure");
            Assert.Contains("请选择要逐出师门的弟子", Toasts);

            // The list fills over frames, so the test waits until both rows exist before reading
            // them.
            _game.RunUntil(() => Node(select, "obj_zhengdian_grid").transform.childCount == 2);
            ZhuchuFeichuSelectRoleItem[] items = Node(select, "obj_zhengdian_grid").GetComponentsInChildren<ZhuchuFeichuSelectRoleItem>();
            _game.Click(items.First(v => v.objDic["obj_role_name"].GetComponent<UILabel>().text == "丁").gameObject, "obj_roleBg");
            Assert.Contains("弟子状态不允许操作", Toasts);
            _game.Click(items.First(v => v.objDic["obj_role_name"].GetComponent<UILabel>().text == "丙").gameObject, "obj_roleBg");
            _game.Click(select, "obj_btn_sure");
            GameObject confirm = GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup");
            // The picked disciple is still in DDRoles at this point: expelling happens only when
            // the confirmation popup's sure button is pressed.
            Assert.True(Model<NewRoleModel>(NewRoleModel.NAME).DDRoles.ContainsKey("r1"));

            _game.Click(confirm, "obj_btn_sure");
            Assert.False(Model<NewRoleModel>(NewRoleModel.NAME).DDRoles.ContainsKey("r1"));
            // Only the picked disciple is removed; the busy one stays.
            Assert.True(Model<NewRoleModel>(NewRoleModel.NAME).DDRoles.ContainsKey("r2"));
            Assert.Contains("已将 丙 逐出师门", Toasts);
        }

        [Fact]
        public void SideHallSendsADiscipleUndercoverToAnUnlockedSectAndTheActionEndsInItsResult()
        {
            Sects();
            RoleVO elder = OfRealm("r1", "戊", 4);
            RoleVO young = OfRealm("r2", "己", 2);
            GameObject hall = _game.Open("ui_4/dadian/DDMainUI", DDMainUIView.NAME);
            _game.Click(hall, "obj_nbtn_tit_2");
            GameObject side = GameRun.Started(Node(hall, "obj_sp_contentBg").transform, "ui_4/dadian/piandian/DDPianDianUI");
            // The sect list builds asynchronously, so the test waits for one DDPianDianItem per
            // entry of MPVODic.
            _game.RunUntil(() => Node(side, "obj_sp_menpai").GetComponentsInChildren<DDPianDianItem>().Length == Model<DaDianModel>(DaDianModel.NAME).MPVODic.Count);
            DDPianDianItem[] sects = Node(side, "obj_sp_menpai").GetComponentsInChildren<DDPianDianItem>();
            // Any item whose name label is hidden, or whose name is not 太初门, is a sect still
            // locked, and clicking it must give the not-unlocked toast.
            _game.Click(sects.First(v => !v.objDic["obj_label_mpName"].activeInHierarchy || v.objDic["obj_label_mpName"].GetComponent<UILabel>().text != "太初门").gameObject, "obj_sp_icon");
            Assert.Contains("该门派暂未解锁", Toasts);
            _game.Click(sects.First(v => v.objDic["obj_label_mpName"].GetComponent<UILabel>().text == "太初门").gameObject, "obj_sp_icon");
            GameObject detail = GameRun.Started(GameRun.Canvas, "ui_4/dadian/piandian/DDMenPaiDetailUI");
            // 更多 lists all the sect's gongfa, and its mask closes it
            _game.Click(detail, "obj_btn_more_gf");
            GameObject more = GameRun.Started(GameRun.Canvas, "ui/dadian/DDResMoreUI");
            // The more-gongfa screen lists one DDMPResItem per entry of sect 2's gfArr, and
            // clicking its mask destroys it.
            Assert.Equal(Model<DaDianModel>(DaDianModel.NAME).MPVODic[2].gfArr.Length, Node(more, "obj_grid").GetComponentsInChildren<DDMPResItem>().Length);
            _game.Click(more, "obj_zsy_bl_mask");
            Assert.Null(GameRun.Canvas.Find("DDResMoreUI(Clone)"));
            _game.Click(detail, "obj_btn_songli");
            Assert.Contains("功能暂未开放", Toasts);

            // Opens the picker from the undercover button, picks the row whose roleVO is this
            // exact role, confirms, and reports whether the role became undercover (workType 100).
            Func<RoleVO, bool> send = role =>
            {
                _game.Click(detail, "obj_btn_wodi");
                GameObject pick = GameRun.Started(GameRun.Canvas, "ui_4/Selectdisciple/PickRoleToActionUI");
                GameObject item = Node(pick, "obj_roleItem_Grid").GetComponentsInChildren<PickRoleItemUIView>().First(v => v.roleVO == role).gameObject;
                _game.Click(item, "obj_xinxiBg");
                _game.Click(pick, "obj_btn_sure");
                return role.workType == 100;
            };
            // The realm-4 elder is refused, as the toast says the highest realm allowed is 金丹; the
            // realm-2 disciple is accepted, tied to sect 2 and named on the detail screen.
            Assert.False(send(elder));
            Assert.Contains("卧底失败，派出卧底的弟子境界最大为金丹境界。", Toasts);
            Assert.True(send(young));
            Assert.Contains("卧底成功", Toasts);
            Assert.Equal(2, young.wodiMenPaiId);
            Assert.Equal("己", Text(detail, "obj_roleLab"));

            // the sect's button now opens the undercover disciple's screen; a theft without charm fails, here only noticed
            ConfigModel config = Model<ConfigModel>(ConfigModel.NAME);
            // Takes the theft row (op 1) for the undercover disciple's post and swaps in a copy
            // that keeps every other field but sets dingGL to 100, which this test relies on for
            // the failed-and-noticed outcome.
            WodiActionVO theft = config.WodiActionVODic.Values.First(v => v.op == 1 && v.zhiwei == young.wodiZhiwei);
            config.WodiActionVODic[theft.Key] = new WodiActionVO { Key = theft.Key, op = 1, zhiwei = theft.zhiwei, successGL = theft.successGL, cd = theft.cd, extraCd = theft.extraCd, doubleValue = theft.doubleValue, dingGL = 100 };
            // With a disciple now undercover in this sect, the same button opens the undercover
            // screen instead of the picker.
            _game.Click(detail, "obj_btn_wodi");
            GameObject wodi = GameRun.Started(GameRun.Canvas, "ui_4/dadian/piandian/DDWoDiUI");
            _game.Click(wodi, "obj_btn_gt");
            GameObject confirm = GameRun.Started(GameRun.Canvas, "ui_4/dadian/piandian/WodiActionConfirmationUI");
            _game.Click(confirm, "obj_btn_sure");
            GameObject end = null;
            // The end screen appears after the action resolves, so the test polls for it and keeps
            // the found object in end.
            _game.RunUntil(() => (end = GameRun.Started(GameRun.Canvas, "ui/dadian/DDWoDiEndUI")) != null);
            // The original row is put back before any assert, so a failing assert cannot leave the
            // altered row in the shared config for later tests.
            config.WodiActionVODic[theft.Key] = theft;
            Assert.Contains("似乎已经被盯上", Text(end, "obj_label_failDes"));
            Assert.Contains("下次行动时间延长" + theft.extraCd + "小时", Text(end, "obj_label_failDes"));
            // A noticed failure adds extraCd to the row's cd, so for example a cd of 2 and an
            // extraCd of 1 give a wodiCaoZuoCD of 3.
            Assert.Equal(theft.cd + theft.extraCd, young.wodiCaoZuoCD);
            _game.Click(end, "obj_zsy_bl_mask");
            _game.Click(wodi, "obj_btn_gf");
            // While cooling down, another action is refused with a toast, and no confirmation
            // screen opens.
            Assert.Contains("冷却中，暂时无法行动.", Toasts);
            Assert.Null(GameRun.Canvas.Find("WodiActionConfirmationUI(Clone)"));
        }

        [Fact]
        public void TravelSetsOffAndEndsEarlyForJadeIntoItsRewardButNotWithoutTheJade()
        {
            // a disciple as recruiting makes one, without the charm that may bring an extra find
            RoleVO role = Disciple("r1");
            // Level 21 is realm 2; zero charm rules out the extra find.
            role.lv = 21;
            role.baseRoleDataVO.meili = 0;
            ConfigModel config = Model<ConfigModel>(ConfigModel.NAME);
            GameModel game = Model<GameModel>(GameModel.NAME);
            // the server's clock, as the login hands it over
            game.serverTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            DaDianModel hall = Model<DaDianModel>(DaDianModel.NAME);
            // Zero trips and zero jade make the later checks exact: the trip count must become 1,
            // and the first early end cannot be paid.
            hall.YunyouCount = 0;
            game.rmb = 0;
            GameObject detail = _game.Open("ui_4/dadian/roleDetail/DDRoleDetailUI", DDRoleDetailUIView.NAME, new MapToRoleDetailUtil(role, 0));
            _game.Click(detail, "obj_btn_yunyou");
            GameObject travel = GameRun.Started(GameRun.Canvas, "ui_4/dadian/roleDetail/DDYunYouUI");
            _game.Click(travel, "obj_btn_yunyou");
            // workType 300 is the travelling state.
            Assert.Equal(300, role.workType);
            // The need time is in seconds; divided by 3600 it must equal one of the configured
            // trip times, for example 7200 s gives 2. Integer division drops any remainder.
            Assert.Contains(role.yunYouNeedTime / 3600, config.YunyouVODic.Values.Select(v => v.time));
            // the window closes itself when its closing animation says "bihe"
            _game.RunUntil(() => travel == null);

            _game.Click(detail, "obj_btn_yunyou");
            travel = GameRun.Started(GameRun.Canvas, "ui_4/dadian/roleDetail/DDYunYouUI");
            // Reopened while the trip is underway, the window shows its obj_yunYou panel.
            Assert.True(Node(travel, "obj_yunYou").activeSelf);
            _game.Click(travel, "obj_btn_endEarly");
            Assert.Contains("仙玉不足", Toasts);
            // Without enough jade, only a toast appears and no confirmation popup is created.
            Assert.Null(GameRun.Canvas.Find("ConfirmPopup(Clone)"));

            game.rmb = 15;
            int money = game.money;
            _game.Click(travel, "obj_btn_endEarly");
            GameObject confirm = GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup");
            _game.Click(confirm, "obj_btn_sure");
            GameObject end = GameRun.Started(GameRun.Canvas, "ui/dadian/DDYunYouEndUI");
            // From 15 jade, 5 are left, so ending this trip early cost 10. The trip count goes to
            // 1 and the disciple is free again.
            Assert.Equal(5, game.rmb);
            Assert.Equal(1, hall.YunyouCount);
            Assert.Equal(0, role.workType);
            // the whole trip's spirit stones, as if it had run its course
            Assert.True(game.money > money);
            // The end screen's first gain label shows the exact number of spirit stones gained, as
            // "x" followed by the difference.
            Assert.Equal("x" + (game.money - money), Text(end, "obj_label_gainNum1"));
        }

        [Fact]
        public void TravelEndedByATravelCharmBringsACharmingDisciplesBagWithItsFindIntoTheBackpack()
        {
            // charm 200 makes the extra find certain (chance 魅力/200); a 云游符 (the 60 activeness chest's) sets off and ends at once
            RoleVO role = Disciple("r1");
            // Charm 200 makes the extra find certain, since the chance is charm/200 per the
            // comment above.
            role.baseRoleDataVO.meili = 200;
            Model<GameModel>(GameModel.NAME).serverTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            NewItemService items = Service<NewItemService>(NewItemService.NAME);
            items.AddItem(800031, 1);
            GameObject detail = _game.Open("ui_4/dadian/roleDetail/DDRoleDetailUI", DDRoleDetailUIView.NAME, new MapToRoleDetailUtil(role, 0));
            _game.Click(detail, "obj_btn_yunyou");
            // The window is fresh, not yet underway, yet pressing end-early with the charm in
            // stock both starts and ends the trip, with no confirmation step.
            _game.Click(GameRun.Started(GameRun.Canvas, "ui_4/dadian/roleDetail/DDYunYouUI"), "obj_btn_endEarly");

            GameObject end = GameRun.Started(GameRun.Canvas, "ui/dadian/DDYunYouEndUI");
            Assert.Equal("云游背囊", Text(end, "obj_label_gain2"));
            NewItemModel bag = Model<NewItemModel>(NewItemModel.NAME);
            // Exactly one travel bag (item 800017) must exist, and it sits in the player's bag.
            ItemVO travelBag = bag.AllItemVos.Values.Single(i => i.itemId == 800017);
            Assert.Equal(OwnerType.Bag, travelBag.Owner);
            // Contained items point at their container by Owner holding its DBId; the find is an
            // item inside the travel bag with a positive count.
            Assert.Contains(bag.AllItemVos.Values, i => i.Owner == travelBag.DBId && i.num > 0);
        }

        [Fact]
        public void TravelEndedEarlyWithACharmWhileUnderwayUsesUpTheCharm()
        {
            RoleVO role = Disciple("r1");
            Model<GameModel>(GameModel.NAME).serverTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            NewItemService items = Service<NewItemService>(NewItemService.NAME);
            GameObject detail = _game.Open("ui_4/dadian/roleDetail/DDRoleDetailUI", DDRoleDetailUIView.NAME, new MapToRoleDetailUtil(role, 0));
            _game.Click(detail, "obj_btn_yunyou");
            GameObject travel = GameRun.Started(GameRun.Canvas, "ui_4/dadian/roleDetail/DDYunYouUI");
            _game.Click(travel, "obj_btn_yunyou");
            _game.RunUntil(() => travel == null);
            Assert.Equal(300, role.workType);

            // The charm is added only after the trip has set off, so ending early must use it up
            // rather than ask for jade.
            items.AddItem(800031, 1);
            _game.Click(detail, "obj_btn_yunyou");
            _game.Click(GameRun.Started(GameRun.Canvas, "ui_4/dadian/roleDetail/DDYunYouUI"), "obj_btn_endEarly");
            Assert.NotNull(GameRun.Started(GameRun.Canvas, "ui/dadian/DDYunYouEndUI"));
            Assert.Equal(0, items.GetCountByItemId(800031));
        }

        [Fact]
        public void ReviveRefusesAPillTheSectLacksAndWithOneCutsTheWaitByItsShare()
        {
            RoleVO dead = OfRealm("r1", "辛", 2);
            // isDeath 1 is a revivable death; the burial test uses 2 for a disciple dead for good.
            dead.isDeath = 1;
            // the revive row of realm 2: 100 minutes, pills of grade 1 (a table the client reads but does not ship)
            Model<ConfigModel>(ConfigModel.NAME).FuhuoVODic[3] = new FuhuoVO { Key = 3, jj = 2, yaoLv = 1, time = 100 };
            Model<GameModel>(GameModel.NAME).serverTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            GameObject revive = _game.Open("ui_4/dadian/fuhuo/fuhuoyouyaoUI_4", DDFuHuoZhongUI.NAME, dead);
            // With no grade-1 pill in stock, picking the pill slot only raises the
            // not-enough-pills toast.
            _game.Click(revive, "obj_itemBg_little1");
            Assert.Contains("所需的丹药不足", Toasts);
            // The screen is destroyed and a frame run so the next Open builds a new instance that
            // reads the added pill.
            GameObject.Destroy(revive);
            PlayerLoop.RunFrames(1);

            NewItemService items = Service<NewItemService>(NewItemService.NAME);
            items.AddItem(304001, 1);
            revive = _game.Open("ui_4/dadian/fuhuo/fuhuoyouyaoUI_4", DDFuHuoZhongUI.NAME, dead);
            Assert.Equal("1/1", Text(revive, "obj_yaonum1"));
            _game.Click(revive, "obj_itemBg_little1");
            // Selecting the pill shows the 30% cut in waiting time.
            Assert.Equal("30%", Text(revive, "obj_TimeLess"));
            _game.Click(revive, "obj_btn_fuhuo");
            Assert.Equal(0, dead.isDeath);
            // 100 minutes is 6000 seconds, and the 30% cut leaves 70%, so the wait is 4200
            // seconds; the pill is consumed and the screen closes.
            Assert.Equal(100 * 60 * 70 / 100, dead.reLifeNeedTime);
            Assert.Equal(0, items.GetCountByItemId(304001));
            Assert.Null(GameRun.Canvas.Find("fuhuoyouyaoUI_4(Clone)"));
        }

        [Fact]
        public void RansomBuysBackAHeldDiscipleForTheStonesOfItsRealmAndNotForLess()
        {
            RoleVO held = OfRealm("r1", "壬", 2);
            held.workType = 400;
            // workType 400 is the held state; kouyaTime is given a nonzero value.
            held.kouyaTime = 1;
            GameModel game = Model<GameModel>(GameModel.NAME);
            // The ransom row is keyed by realm plus one, so realm 2 reads key 3.
            int price = Model<ConfigModel>(ConfigModel.NAME).WodiShuhuiVODic[held.jj + 1].money;
            game.money = price - 1;
            GameObject ransom = _game.Open("ui/dadian/DDShuHuiUI", DDShuHuiUIView.NAME, held);
            // The label shows the price needed, then the stones held, so it reads price/price-1
            // here.
            Assert.Equal("数量:" + price + "/" + (price - 1), Text(ransom, "obj_label_itemNum"));
            _game.Click(ransom, "obj_btn_shuhui");
            Assert.Contains("资源不足,赎回失败", Toasts);
            // A failed ransom leaves the disciple held.
            Assert.Equal(400, held.workType);

            game.money = price + 10;
            _game.Click(ransom, "obj_btn_shuhui");
            Assert.Contains("已赎回", Toasts);
            // With price + 10 stones, exactly 10 remain after the ransom, the disciple is free
            // (workType 0) and the screen closes.
            Assert.Equal(10, game.money);
            Assert.Equal(0, held.workType);
            Assert.Null(GameRun.Canvas.Find("DDShuHuiUI(Clone)"));
        }

        [Fact]
        public void SideHallCodexShowsTheCollectedGongtiOfItsKindAndOpensItsBook()
        {
            DaDianModel hall = Model<DaDianModel>(DaDianModel.NAME);
            ConfigModel config = Model<ConfigModel>(ConfigModel.NAME);
            // the hall has collected gongti 1 (of kind 4, grade 1) as the login hands it over
            hall.gtGetList.Clear();
            hall.gtGetList.Add(1);
            // gtGetList alone is not what the codex reads; the derived lookup must be rebuilt
            // after the list is edited.
            hall.RefreshGtGfGetDict();
            GameObject hallScreen = _game.Open("ui_4/dadian/DDMainUI", DDMainUIView.NAME);
            _game.Click(hallScreen, "obj_nbtn_tit_1");
            GameObject select = GameRun.Started(Node(hallScreen, "obj_sp_contentBg").transform, "ui_4/dadian/fudian/DDFuDianSelectUI");
            _game.Click(select, "obj_btn_ming");
            GameObject codex = GameRun.Started(Node(select, "obj_contentBg").transform, "ui_4/dadian/fudian/DDFuDianUI");
            _game.Click(codex, "obj_nbtn_lv_3");
            // one row a gongti of kind 4 and grade 1: the collected one shown, the others veiled
            int kind4 = config.gtDic.Values.Count(g => g.type == 4 && g.lv == 1);
            // Rows whose objDic is still null are not set up yet and are skipped.
            Func<DDFuDianItem[]> rows = () => Node(codex, "obj_grid").GetComponentsInChildren<DDFuDianItem>().Where(r => r.objDic != null).ToArray();
            _game.RunUntil(() => rows().Length == kind4);
            // More than one row is required, so the check that the other rows are veiled covers at
            // least one row.
            Assert.True(kind4 > 1);
            GameObject row = rows().Single(r => r.objDic["obj_name_label"].GetComponent<UILabel>().text == "太初道体").gameObject;
            Assert.False(Node(row, "obj_dontShow").activeSelf);
            Assert.All(rows().Where(r => r.gameObject != row), r => Assert.True(r.objDic["obj_dontShow"].activeSelf));

            // a new gongti of kind 4 (red-dotted): its first look pays 5 仙玉 once and puts out the gate's fourth red point
            Service<RedPointService>(RedPointService.NAME).AddRedPointFd(1, 1);
            GameModel game = Model<GameModel>(GameModel.NAME);
            int rmb = game.rmb;
            _game.Click(row, "obj_btn_icon");
            Assert.NotNull(GameRun.Started(GameRun.Canvas, "ui_4/dadian/gtgfShu/GongTiShuDetailUI"));
            Assert.Equal(rmb + 5, game.rmb);
            Assert.False(Node(select, "obj_redPoint_4").activeSelf);
            _game.Click(row, "obj_btn_icon");
            Assert.Equal(rmb + 5, game.rmb);
        }

        [Fact]
        public void SideHallOpensWithRedPointsOnlyOnTheKindGradeAndRowOfANewGongti()
        {
            // the sect collects 伏羲本尊图 (kind 4, grade 1) for the first time: that alone is new in the codex
            Service<DaDianService>(DaDianService.NAME).AddGetGTorGf(1, 85);
            GameObject hallScreen = _game.Open("ui_4/dadian/DDMainUI", DDMainUIView.NAME);
            _game.Click(hallScreen, "obj_nbtn_tit_1");
            GameObject select = GameRun.Started(Node(hallScreen, "obj_sp_contentBg").transform, "ui_4/dadian/fudian/DDFuDianSelectUI");
            Assert.Equal(new[] { false, false, false, true }, new[] { 1, 2, 3, 4 }.Select(i => Node(select, "obj_redPoint_" + i).activeSelf));
            _game.Click(select, "obj_btn_ming");
            GameObject codex = GameRun.Started(Node(select, "obj_contentBg").transform, "ui_4/dadian/fudian/DDFuDianUI");
            // Inside the codex, only the tabs 01 and 11 show a point.
            Assert.Equal(new[] { true, false, true, false, false, false }, new[] { "01", "02", "11", "12", "13", "14" }.Select(k => Node(codex, "obj_redPoint_" + k).activeSelf));
            _game.Click(codex, "obj_nbtn_lv_3");
            int kind4 = Model<ConfigModel>(ConfigModel.NAME).gtDic.Values.Count(g => g.type == 4 && g.lv == 1);
            Func<DDFuDianItem[]> rows = () => Node(codex, "obj_grid").GetComponentsInChildren<DDFuDianItem>().Where(r => r.objDic != null).ToArray();
            _game.RunUntil(() => rows().Length == kind4);
            Assert.Equal(new[] { "伏羲本尊图" }, rows().Where(r => r.objDic["obj_redPoint"].activeSelf).Select(r => r.objDic["obj_name_label"].GetComponent<UILabel>().text));
            // Besides the single row point, none of the eight numbered points on any row is lit.
            Assert.DoesNotContain(rows(), r => Enumerable.Range(1, 8).Any(i => r.objDic["obj_redPoint_" + i].activeSelf));

            // its first look puts its marks out
            GameObject row = rows().Single(r => r.objDic["obj_redPoint"].activeSelf).gameObject;
            _game.Click(row, "obj_btn_icon");
            Assert.False(Node(row, "obj_redPoint").activeSelf);
            Assert.False(Node(select, "obj_redPoint_4").activeSelf);
        }

        [Fact]
        public void UndercoverResourceTheftGivesThePickedResourceItsOwnChanceAndAsksFirst()
        {
            Sects();
            // the sect keeps wood (grade 1) and a rank-4 pill; a realm-2 disciple is undercover there, as the login hands over
            Model<DaDianModel>(DaDianModel.NAME).MPVODic[2].resArr = new[] { 101001, 305001 };
            // resXSArr pairs with resArr by index: 10 for the wood, 1 for the pill.
            Model<DaDianModel>(DaDianModel.NAME).MPVODic[2].resXSArr = new[] { 10, 1 };
            RoleVO spy = OfRealm("r1", "癸", 2);
            spy.workType = 100;
            spy.wodiMenPaiId = 2;
            GameObject detail = _game.Open("ui_4/dadian/piandian/DDMenPaiDetailUI", DDMenPaiDetailUIView.NAME, new MenPaiDetailData { menPaiId = 2 });
            _game.Click(detail, "obj_btn_wodi");
            GameObject wodi = GameRun.Started(GameRun.Canvas, "ui_4/dadian/piandian/DDWoDiUI");
            _game.Click(wodi, "obj_btn_res");
            GameObject pick = GameRun.Started(GameRun.Canvas, "ui_4/dadian/piandian/DDWodiStealSelectResUI");
            WodiStealSelectResItem[] res = Node(pick, "obj_grid_grade").GetComponentsInChildren<WodiStealSelectResItem>();
            Assert.Equal(new[] { "木材", "开光丹" }, res.Select(r => r.objDic["obj_label_itemName"].GetComponent<UILabel>().text));

            // the wood, picked first, is easier to take than the pill far above the disciple's realm
            PlayerLoop.RunFrames(2);
            Assert.True(res[0].objDic["obj_pick"].activeSelf);
            string woodChance = Text(pick, "obj_gl_gt");
            _game.Click(res[1].gameObject, "obj_itemBg_big");
            // The pill far above a realm-2 disciple shows a 0% chance, while the wood's chance is
            // above zero.
            Assert.Equal("0%", Text(pick, "obj_gl_gt"));
            Assert.NotEqual("0%", woodChance);
            _game.Click(res[0].gameObject, "obj_itemBg_big");
            _game.Click(pick, "obj_btn_sure");
            GameObject confirm = GameRun.Started(GameRun.Canvas, "ui_4/dadian/piandian/WodiActionConfirmationUI");
            // The confirmation quotes the picked resource's own chance.
            Assert.Contains(woodChance, Text(confirm, "obj_label_des"));
            _game.Click(confirm, "obj_btn_cancel");
            Assert.NotNull(GameRun.Canvas.Find("DDWodiStealSelectResUI(Clone)"));
            // Cancelling returns to the resource picker and starts no cooldown.
            Assert.Equal(0, spy.wodiCaoZuoCD);
        }

        [Fact]
        public void AbolishingCultivationSendsThePickedDiscipleBackToTheFirstLevelAndKeepsHim()
        {
            RoleVO role = Disciple("r1");
            role.lv = 35;
            GameObject affairs = _game.Open("ui_4/dadian/DDZongMenShiWuUI", DDZongMenShiWuUIView.NAME);
            _game.Click(affairs, "obj_feichu");
            GameObject select = GameRun.Started(GameRun.Canvas, "ui_4/dadian/ZhuchuFeichuSelectRoleUI");
            Assert.Equal("请选择要废除修为的弟子", Text(select, "obj_tip_lab"));
            _game.RunUntil(() => Node(select, "obj_zhengdian_grid").GetComponentInChildren<ZhuchuFeichuSelectRoleItem>() != null);
            _game.Click(Node(select, "obj_zhengdian_grid").GetComponentInChildren<ZhuchuFeichuSelectRoleItem>().gameObject, "obj_roleBg");
            _game.Click(select, "obj_btn_sure");
            GameObject confirm = GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup");
            // Until the popup is confirmed the level stays at 35.
            Assert.Equal(35, role.lv);

            _game.Click(confirm, "obj_btn_sure");
            Assert.Equal(1, role.lv);
            Assert.Contains("已废除", Toasts);
            // Abolishing keeps the same RoleVO in DDRoles and only resets its level to 1.
            Assert.Same(role, Model<NewRoleModel>(NewRoleModel.NAME).DDRoles["r1"]);
            Assert.Null(GameRun.Canvas.Find("ZhuchuFeichuSelectRoleUI(Clone)"));
        }

        [Fact]
        public void BurialTakesTheForeverDeadDiscipleOutOfTheHall()
        {
            RoleVO dead = OfRealm("r1", "子", 2);
            dead.isDeath = 2;
            GameObject burial = _game.Open("ui/dadian/DDMaiZangUI", DDMaiZangUIView.NAME, dead);
            Assert.Equal("子", Text(burial, "obj_label_roleName"));
            _game.Click(burial, "obj_btn_sure");
            // Burying removes the disciple from DDRoles and closes the screen.
            Assert.False(Model<NewRoleModel>(NewRoleModel.NAME).DDRoles.ContainsKey("r1"));
            Assert.Null(GameRun.Canvas.Find("DDMaiZangUI(Clone)"));
        }

        [Fact]
        public void HallLevelUpMakesUpTheMissingWoodWithJadeAndTheHallShowsItsNewLevel()
        {
            DaDianModel hall = Model<DaDianModel>(DaDianModel.NAME);
            hall.lv = 3;
            GameModel game = Model<GameModel>(GameModel.NAME);
            game.rmb = 100;
            GameObject screen = _game.Open("ui_4/dadian/DDMainUI", DDMainUIView.NAME);
            GameObject main = GameRun.Started(Node(screen, "obj_sp_contentBg").transform, "ui_4/dadian/DDZhengDianUI");
            Assert.Equal("三级", Text(main, "obj_text_lv2"));

            // level 4 takes 5000 wood or 7 jade: with half the wood, the rest is made up with 4 jade
            ItemVO wood = Model<GJGModel>(GJGModel.NAME).proDic()[1];
            // 2500 is half of the 5000 wood that level 4 takes, so the jade screen asks for 4 of
            // the 7 jade to make up the rest.
            wood.num = 2500;
            _game.Click(main, "obj_lvup");
            _game.Click(GameRun.Started(GameRun.Canvas, "ui_4/BuildLvUp/BuildLvUpUI"), "obj_btn_tisheng");
            GameObject jade = GameRun.Started(GameRun.Canvas, "ui_4/BuildLvUp/ZuanshiLvUpUI");
            Assert.Equal("X4 补齐提升?", Text(jade, "obj_needNum1"));
            _game.Click(jade, "obj_sure");
            Assert.Equal(4, hall.lv);
            // From 100 jade, 96 remain, the wood is used up entirely, and the hall reaches level
            // 4.
            Assert.Equal(96, game.rmb);
            Assert.Equal(0, wood.num);
            // the level-up animation's event shows the new level on the open screen
            _game.RunUntil(() => Text(main, "obj_text_lv2") == "四级");
        }
    }
}
