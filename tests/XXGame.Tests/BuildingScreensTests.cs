/*
 * Drives the building, map and hall screens end to end through the GameRun fixture. Each test puts
 * the models into a login-like state, opens a screen by prefab path, clicks named nodes, and then
 * checks model values, labels, toasts and which popups are open. xUnit shares one GameRun across
 * all tests of this class, so each test first resets the model state it reads. Helpers build
 * disciples and seated retreats with times relative to the server clock. Several checks run frames
 * or poll with RunUntil because screens fill their grids and labels after they open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.views;
using UnityEngine;
using Xiuxian.Zhangmen.Road;
using Xunit;

namespace XXGame.Tests
{
    /// <summary>The retreat, the guard array, the herb lines, the valley's refining, the gongfa hall and the adventure/dungeon screens.</summary>
    public class BuildingScreensTests : ScreensSetup, IClassFixture<GameRun>
    {
        /// <summary>
        /// xUnit builds this class anew for each test, so the server clock is reset to the current
        /// UTC seconds at every start. The fixture's models keep their other state between tests.
        /// </summary>
        public BuildingScreensTests(GameRun game) : base(game)
        {
            // the server's clock, as the login hands it over
            Model<GameModel>(GameModel.NAME).serverTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        /// <summary>A disciple of the sect as the login hands it over: free, at the peak of his realm (ready for a retreat).</summary>
        private RoleVO Disciple(string id, string name)
        {
            // Every Disciple call in this class gets lv 10 and lvupType 2 on top of the base
            // helper's role; Seated then overrides lv.
            RoleVO role = base.Disciple(id, name);
            role.lv = 10;
            role.lvupType = 2;
            return role;
        }

        /// <summary>The retreat building as the login sets it up: level 1, its seats empty.</summary>
        private JLZModel Retreat()
        {
            // DDRoles and ClosedRoleDic are cleared before initFirstData because the models
            // outlive a single test in the shared fixture. Without this, roles from an earlier
            // test would still be listed or seated.
            JLZModel jlz = Model<JLZModel>(JLZModel.NAME);
            Model<NewRoleModel>(NewRoleModel.NAME).DDRoles.Clear();
            jlz.ClosedRoleDic.Clear();
            jlz.initFirstData(new BuildingCommonInfo { Lv = 1 });
            return jlz;
        }

        /// <summary>A disciple of level lv in seat 1, his retreat started at now + start for need seconds.</summary>
        private RoleVO Seated(JLZModel jlz, string id, string name, int lv, int start, int need)
        {
            // Times are relative to the server clock. Start -120 with need 60 gives a retreat that
            // ended 60 seconds ago; start 0 with need 300 gives one with 300 seconds left.
            // workType 5 is the value the tiaoxi test expects for a seated disciple.
            RoleVO role = Disciple(id, name);
            role.lv = lv;
            role.workType = 5;
            role.closeIndex = 1;
            role.closedNeedTime = need;
            role.startClosedTime = Model<GameModel>(GameModel.NAME).CurrentServerTime + start;
            role.closedEndTime = role.startClosedTime + need;
            jlz.ClosedRoleDic[1] = role;
            return role;
        }

        /// <summary>
        /// The first click runs before any disciple exists, so it checks the refusal and that no
        /// select screen opens. The dead disciple (isDeath 1) is clicked after 甲 to show that a
        /// refused pick leaves the earlier selection in place.
        /// </summary>
        [Fact]
        public void TiaoxiSeatsThePickedDiscipleAndShowsHisRetreatButAsksForAFreeOne()
        {
            JLZModel jlz = Retreat();
            GameObject screen = _game.Open("ui_4/jlz/JuLingZhengUI", JlzUIView.NAME);
            Assert.False(Node(screen, "obj_role").activeSelf);

            _game.Click(screen, "obj_btn_selectRole");
            Assert.Contains("没有可调息弟子", Toasts);
            Assert.Null(GameRun.Find(GameRun.Canvas, "ui_4/jlz/TiaoxiSelectRoleUI"));

            RoleVO role = Disciple("d1", "甲");
            // one listed who cannot go: the pick refuses him
            Disciple("d0", "丁").isDeath = 1;
            _game.Click(screen, "obj_btn_selectRole");
            GameObject select = GameRun.Started(GameRun.Canvas, "ui_4/jlz/TiaoxiSelectRoleUI");
            Transform grid = Node(select, "obj_grid").transform;
            GameRun.Started(grid, "ui_4/jlz/TiaoxiSelectRoleItem");
            PlayerLoop.RunFrames(1);
            // Rows are matched by their name label rather than by their position in the grid.
            GameObject[] listed = Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i).gameObject).ToArray();
            GameObject item = listed.Single(i => Text(i, "obj_roleName") == "甲");
            GameObject dead = listed.Single(i => Text(i, "obj_roleName") == "丁");
            _game.Click(item, "obj_xinxiBg");
            Assert.True(Node(item, "obj_XuanZhong").activeSelf);
            _game.Click(dead, "obj_xinxiBg");
            Assert.Contains("弟子已死亡", Toasts);
            Assert.True(Node(item, "obj_XuanZhong").activeSelf);
            Assert.False(Node(dead, "obj_XuanZhong").activeSelf);

            _game.Click(select, "obj_btn_tiaoxi");
            Assert.Same(role, jlz.ClosedRoleDic[1]);
            Assert.Equal(5, role.workType);
            Assert.True(role.closedEndTime > role.startClosedTime);
            Assert.Contains("弟子闭关调息中", Toasts);
            Assert.True(Node(screen, "obj_role").activeSelf);
            Assert.Equal("甲", Text(screen, "obj_role_name"));
            Assert.True(Node(screen, "obj_tiaoxi").activeSelf);

            // the retreat's own screen: a pill of tiaoxi halves the time left
            NewItemService items = Service<NewItemService>(NewItemService.NAME);
            items.AddItem(308001, 1);
            _game.Click(screen, "obj_btn_tiaoxizhong");
            GameObject tiaoxi = GameRun.Started(GameRun.Canvas, "ui_4/jlz/TiaoXizhongUI");
            Assert.Equal("甲", Text(tiaoxi, "obj_label_roleName"));
            // The time left is read before the pill click. The new closedNeedTime is half of it by
            // integer division, so 301 seconds left gives 150.
            int left = role.closedEndTime - Model<GameModel>(GameModel.NAME).CurrentServerTime;
            _game.Click(tiaoxi, "obj_btn_jiasu");
            Assert.Equal(0, items.GetCountByItemId(308001));
            Assert.Equal(left / 2, role.closedNeedTime);
            Assert.Null(GameRun.Find(GameRun.Canvas, "ui_4/jlz/TiaoXizhongUI"));
        }

        /// <summary>
        /// Seat 1 holds a retreat that ended a minute ago, so the screen opens on the breakthrough
        /// state. The first popup is destroyed and a frame is run before the second open. This way
        /// the count and button are read from a fresh popup after pill 305001 is added. Spending
        /// the pill frees the seat and sets workType back to 0.
        /// </summary>
        [Fact]
        public void BreakthroughOffersThePillOnlyWhenOwnedSpendsItAndEndsTheRetreat()
        {
            JLZModel jlz = Retreat();
            Model<UserAttributeModel>(UserAttributeModel.NAME).LoadData(new UserAttrib(), null);
            // a retreat over: the disciple waits in seat 1 for his breakthrough
            RoleVO role = Seated(jlz, "d2", "乙", 20, -120, 60);
            GameObject screen = _game.Open("ui_4/jlz/JuLingZhengUI", JlzUIView.NAME, 1);
            Assert.True(Node(screen, "obj_pojing").activeSelf);

            _game.Click(screen, "obj_btn_pojing");
            GameObject pojing = GameRun.Started(GameRun.Canvas, "ui_4/jlz/PojingUI");
            Assert.Equal("0/1", Text(pojing, "obj_danyao_num"));
            Assert.False(Node(pojing, "obj_btn_fuyong").activeSelf);
            GameObject.Destroy(pojing);
            PlayerLoop.RunFrames(1);

            NewItemService items = Service<NewItemService>(NewItemService.NAME);
            items.AddItem(305001, 1);
            _game.Click(screen, "obj_btn_pojing");
            pojing = GameRun.Started(GameRun.Canvas, "ui_4/jlz/PojingUI");
            Assert.True(Node(pojing, "obj_btn_fuyong").activeSelf);
            _game.Click(pojing, "obj_btn_fuyong");
            Assert.Equal(0, items.GetCountByItemId(305001));
            GameObject end = GameRun.Started(GameRun.Canvas, "ui/jlz/JlzEndUI");
            Assert.Equal("乙", Text(end, "obj_label_roleName"));
            Assert.Null(jlz.ClosedRoleDic[1]);
            Assert.Equal(0, role.workType);
        }

        /// <summary>
        /// At level 30 the breakthrough takes pill 305002 instead of 305001. The outcome is not
        /// fixed, so the asserts accept both branches: obj_tpSucc shows exactly when lv is 31, and
        /// otherwise lv ends below 30.
        /// </summary>
        [Fact]
        public void BreakthroughPastZhujiTakesItsOwnPillAndEndsInJindanOrAFall()
        {
            JLZModel jlz = Retreat();
            Model<UserAttributeModel>(UserAttributeModel.NAME).LoadData(new UserAttrib(), null);
            // 开光 at its peak, its retreat over in seat 1
            RoleVO role = Seated(jlz, "d5", "戊", 30, -120, 60);
            NewItemService items = Service<NewItemService>(NewItemService.NAME);
            items.AddItem(305002, 1);
            GameObject screen = _game.Open("ui_4/jlz/JuLingZhengUI", JlzUIView.NAME, 1);

            _game.Click(screen, "obj_btn_pojing");
            GameObject pojing = GameRun.Started(GameRun.Canvas, "ui_4/jlz/PojingUI");
            Assert.Equal("金液炼形丹", Text(pojing, "obj_danyao_name"));
            Assert.Equal("1/1", Text(pojing, "obj_danyao_num"));
            _game.Click(pojing, "obj_btn_fuyong");
            Assert.Equal(0, items.GetCountByItemId(305002));
            GameObject end = GameRun.Started(GameRun.Canvas, "ui/jlz/JlzEndUI");
            Assert.Null(jlz.ClosedRoleDic[1]);
            // through to 金丹, or fallen back within 开光
            Assert.Equal(role.lv == 31, Node(end, "obj_tpSucc").activeSelf);
            Assert.True(role.lv == 31 || role.lv < 30);
        }

        /// <summary>
        /// A running retreat with 300 seconds left is stopped twice. Cancel leaves the seat, the
        /// role and lv 20 untouched. Sure frees the seat, resets workType to 0 and takes one to
        /// three levels, which is why lv is checked in the range 17 to 19 rather than for an exact
        /// value.
        /// </summary>
        [Fact]
        public void StoppingATiaoxiAsksFirstThenCostsTheDiscipleLevelsAndFreesTheSeat()
        {
            JLZModel jlz = Retreat();
            // a tiaoxi under way in seat 1
            RoleVO role = Seated(jlz, "d3", "丙", 20, 0, 300);
            GameObject screen = _game.Open("ui_4/jlz/JuLingZhengUI", JlzUIView.NAME, 1);

            _game.Click(screen, "obj_btn_Terminate");
            GameObject popup = GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup");
            Assert.Equal("强行终止不会返还丹药，并可能导致等级下降，是否仍要继续？", Text(popup, "obj_label_des"));
            _game.Click(popup, "obj_btn_cancel");
            Assert.Same(role, jlz.ClosedRoleDic[1]);
            Assert.Equal(20, role.lv);

            _game.Click(screen, "obj_btn_Terminate");
            popup = GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup");
            _game.Click(popup, "obj_btn_sure");
            Assert.Null(jlz.ClosedRoleDic[1]);
            Assert.Equal(0, role.workType);
            Assert.InRange(role.lv, 17, 19);
            GameObject end = GameRun.Started(GameRun.Canvas, "ui/jlz/JlzEndUI");
            Assert.True(Node(end, "obj_tpStop").activeSelf);
            Assert.False(Node(screen, "obj_role").activeSelf);
        }

        /// <summary>
        /// The wood for the retreat's upgrade comes from the material building, product 1 of
        /// GJGModel. With 400 of the 1000 needed, the jade popup opens and, with rmb at 0, fails
        /// without touching level or wood.
        /// </summary>
        [Fact]
        public void RetreatLevelUpSpendsTheValleysWoodOrAsksForJadeWhenShort()
        {
            JLZModel jlz = Retreat();
            Model<DaDianModel>(DaDianModel.NAME).lv = 3;
            GJGModel gjg = Model<GJGModel>(GJGModel.NAME);
            gjg.initFirstData(new BuildingProductInfo { Lv = 1 });
            Model<GameModel>(GameModel.NAME).rmb = 0;
            GameObject screen = _game.Open("ui_4/jlz/JuLingZhengUI", JlzUIView.NAME);

            // level 2 takes 1000 wood: with 400 the upgrade asks for jade, and without jade nothing changes
            ItemVO wood = gjg.proDic()[1];
            wood.num = 400;
            _game.Click(screen, "obj_lvup");
            GameObject upgrade = GameRun.Started(screen.transform, "ui_4/BuildLvUp/BuildLvUpUI");
            Assert.Equal("1", Text(upgrade, "obj_before_Lv"));
            Assert.Equal("2", Text(upgrade, "obj_after_Lv"));
            _game.Click(upgrade, "obj_btn_tisheng");
            GameObject jade = GameRun.Started(GameRun.Canvas, "ui_4/BuildLvUp/ZuanshiLvUpUI");
            _game.Click(jade, "obj_sure");
            Assert.Contains("仙玉不足", Toasts);
            Assert.Equal(1, jlz.lv);
            Assert.Equal(400, wood.num);
            GameObject.Destroy(jade);

            wood.num = 1500;
            _game.Click(screen, "obj_lvup");
            upgrade = GameRun.Started(screen.transform, "ui_4/BuildLvUp/BuildLvUpUI");
            _game.Click(upgrade, "obj_btn_tisheng");
            Assert.Equal(2, jlz.lv);
            // 1500 - 1000 = 500 left; the level label is polled because it is only checked once
            // the text turns to 二级.
            Assert.Equal(500, wood.num);
            _game.RunUntil(() => Text(screen, "obj_text_lv2") == "二级");
            Assert.Null(GameRun.Find(screen.transform, "ui_4/BuildLvUp/BuildLvUpUI"));
        }

        /// <summary>
        /// Costs come out of money: 499 is one short of 500 and changes nothing, while 800 leaves
        /// 300. A third click on the same button shuts the array again.
        /// </summary>
        [Fact]
        public void GuardArrayOpensForItsDailyStonesAndStaysShutWhenTheyAreShort()
        {
            // the array as the login hands it over: level 1 (500 stones a day), shut
            HushanModel hushan = Model<HushanModel>(HushanModel.NAME);
            hushan.initFirstData(new BuildingCommonInfo { Lv = 1, ExInfo = "{}" });
            GameModel game = Model<GameModel>(GameModel.NAME);
            game.money = 499;
            // its clock runs from the login on (SERVICE_RUN)
            Service<HushanService>(HushanService.NAME).isRun = true;
            GameObject screen = _game.Open("ui/hushan/hushanUI", HushanUIView.NAME);
            Assert.Equal("500", Text(screen, "obj_lab_xiaohao"));

            _game.Click(screen, "obj_btn_start");
            Assert.Contains("灵石不足", Toasts);
            Assert.False(hushan.IsOpen);
            Assert.Equal(499, game.money);
            Assert.True(Node(screen, "obj_weikaiqi").activeSelf);

            game.money = 800;
            _game.Click(screen, "obj_btn_start");
            Assert.Equal(300, game.money);
            Assert.True(hushan.IsOpen);
            Assert.Equal(12, hushan.openTimeLong);
            Assert.True(Node(screen, "obj_kaiqi").activeSelf);
            Assert.False(Node(screen, "obj_weikaiqi").activeSelf);
            PlayerLoop.RunFrames(1);
            // After one frame the countdown label starts with 11:59, following the openTimeLong of
            // 12 set by opening.
            Assert.StartsWith("11:59", Text(screen, "obj_time"));

            _game.Click(screen, "obj_btn_start");
            Assert.False(hushan.IsOpen);
            Assert.True(Node(screen, "obj_weikaiqi").activeSelf);
        }

        /// <summary>
        /// The harvest is forced by setting nextTimeLess to 0.01 and running until product 1 has a
        /// count. The store label then reads that count over the line's capacity from proFullDic.
        /// </summary>
        [Fact]
        public void HerbLineProducesWithThePowerGivenStopsWhenFullAndItsStoreGrowsForGoodsOrAsksForJade()
        {
            // the material and herb buildings as the login hands them over: level 1, no power given, no disciple in
            Model<GJGModel>(GJGModel.NAME).initFirstData(new BuildingProductInfo { Lv = 1 });
            YaoyuanModel yy = Model<YaoyuanModel>(YaoyuanModel.NAME);
            yy.initFirstData(new BuildingProductInfo { Lv = 1 });
            Model<GameModel>(GameModel.NAME).rmb = 0;
            GameObject screen = _game.Open("ui_4/gjg/GjgBuildUI", YYUIView.NAME);
            GameObject line = GameRun.Started(Node(screen, "obj_gjg_grid").transform, "ui_4/gjg/gjgshengchanpanel");
            Assert.Equal("谷精草", Text(line, "obj_Cailao_text"));

            // all the power to the first line; its herbs come at the next harvest (the clock runs from the login on)
            Assert.Equal("", new PlayerHost().Slide("gjgshengchanpanel(Clone)/gjgshengchanpBG/obj_shengchanliSlider", 1f));
            Assert.Equal(yy.proPow, yy.proPowDic[1]);
            Assert.Equal(0, yy.proPowLess);
            Assert.Equal(yy.proPow.ToString(), Text(line, "obj_shegnchanli_yifenpei"));
            Service<YaoyuanService>(YaoyuanService.NAME).isRun = true;
            yy.nextTimeLess = 0.01f;
            _game.RunUntil(() => yy.proDic()[1].num > 0);
            int harvest = yy.proDic()[1].num;
            Assert.Equal(harvest + "/" + yy.proFullDic[1], Text(line, "obj_currentchucun_text"));

            // a full store takes no more
            yy.proDic()[1].num = yy.proFullDic[1];
            yy.nextTimeLess = 0.01f;
            PlayerLoop.RunFrames(3);
            Assert.Equal(yy.proFullDic[1], yy.proDic()[1].num);
            Assert.Equal(yy.proFullDic[1] + "/[ff0000]" + yy.proFullDic[1] + "[-]", Text(line, "obj_currentchucun_text"));

            // a bigger store: short of goods it asks for jade, and without jade it stays. The herb table's expansion rows
            // name no goods (its material-valley twin names wood): the test gives the row it needs
            Model<ConfigModel>(ConfigModel.NAME).YaoyuanWhLvupVODicDic[1][2].proIdArr = new[] { 101001 };
            int full = yy.proFullDic[1];
            _game.Click(line, "obj_brn_kuorong");
            GameObject dilatation = GameRun.Started(GameRun.Canvas, "ui_4/gjg/ProductLineDilatationUI");
            _game.Click(dilatation, "obj_btn_tisheng");
            GameObject jade = GameRun.Started(GameRun.Canvas, "ui_4/BuildLvUp/ZuanshiLvUpUI");
            _game.Click(jade, "obj_sure");
            Assert.Contains("仙玉不足", Toasts);
            Assert.Equal(1, yy.whLvDic[1]);
            GameObject.Destroy(jade);

            // The jade attempt above ran with none of the goods. Here the exact need from
            // needWhLvup plus 5 is given, so a success spends the need and leaves 5. The capacity
            // grows while the stock stays at the old capacity, which the label then shows over the
            // new one.
            LvupNeedVO need = yy.needWhLvup(1);
            GJGModel gjg = Model<GJGModel>(GJGModel.NAME);
            gjg.proDic()[need.proIdArr[0]].num = need.proNumArr[0] + 5;
            _game.Click(line, "obj_brn_kuorong");
            dilatation = GameRun.Started(GameRun.Canvas, "ui_4/gjg/ProductLineDilatationUI");
            _game.Click(dilatation, "obj_btn_tisheng");
            Assert.Equal(2, yy.whLvDic[1]);
            Assert.Equal(5, gjg.proDic()[need.proIdArr[0]].num);
            Assert.True(yy.proFullDic[1] > full);
            Assert.Equal(full + "/" + yy.proFullDic[1], Text(line, "obj_currentchucun_text"));
        }

        /// <summary>
        /// Iron is item 102001 among the material building's products. The recipe reads 1/100, and
        /// 500 iron is refused with nothing spent. With 1500 one refine leaves 500, so one 天正彩云炉
        /// costs 1000 iron and adds one item 103006, shown in the popup and on the row's stock
        /// label.
        /// </summary>
        [Fact]
        public void ValleyRefiningTurnsIronIntoTheRefinedPieceAndRefusesWhenTheIronIsShort()
        {
            GJGModel gjg = Model<GJGModel>(GJGModel.NAME);
            gjg.initFirstData(new BuildingProductInfo { Lv = 1 });
            NewItemService items = Service<NewItemService>(NewItemService.NAME);
            ItemVO iron = gjg.proDic().Values.First(v => v.itemId == 102001);
            iron.num = 500;
            GameObject screen = _game.Open("ui_4/gjg/GjgBuildUI", "GjgUIView");
            GameObject piece = GameRun.Started(Node(screen, "obj_kjg_grid").transform, "ui_4/gjg/GjgJingLianItem");
            Assert.Equal("天正彩云炉", Text(piece, "obj_jinglianCailao_text"));

            _game.Click(piece, "obj_brn_jinglian");
            GameObject refine = GameRun.Started(GameRun.Canvas, "ui_4/gjg/JingLianTanchuangUI");
            Assert.Equal("1/100", Text(refine, "obj_label_btnNum"));
            _game.Click(refine, "obj_btn_sure");
            Assert.Contains("材料不足", Toasts);
            Assert.Equal(0, items.GetCountByItemId(103006));
            Assert.Equal(500, iron.num);
            GameObject.Destroy(refine);

            iron.num = 1500;
            _game.Click(piece, "obj_brn_jinglian");
            refine = GameRun.Started(GameRun.Canvas, "ui_4/gjg/JingLianTanchuangUI");
            _game.Click(refine, "obj_btn_sure");
            Assert.Equal(500, iron.num);
            Assert.Equal(1, items.GetCountByItemId(103006));
            Assert.Contains("天正彩云炉 +1", Toasts);
            Assert.Equal("1", Text(refine, "obj_haveNum_lab"));
            Assert.Equal("1", Text(piece, "obj_chuliang_text"));
        }

        /// <summary>
        /// Map 10001 lists three bosses, each with a 0/1 count. After KillDungeonMon the test
        /// dispatches the sidebar update event and runs a frame before reading. Only the first row
        /// then reads 1/1, in a different colour tag. Folding swaps the fold button for the unfold
        /// one.
        /// </summary>
        [Fact]
        public void DungeonSideBarCountsTheSlainBossesAndFoldsAway()
        {
            // in the Snake Valley, as the map screen puts up its side bar
            Model<MapModel>(MapModel.NAME).curMapId = 10001;
            GameObject bar = _game.Open("ui_4/mapui/DungeonSideBar", DungeonSideBar.NAME, 10001);
            Transform grid = Node(bar, "obj_grid").transform;
            Assert.Equal(3, grid.childCount);
            Assert.Equal("五色毒虬", grid.GetChild(0).GetComponent<UILabel>().text);
            Assert.Equal("[fcf1dc](0/1)[-]", grid.GetChild(0).Find("count").GetComponent<UILabel>().text);

            // the first boss slain: the map's item service has the bar updated
            Service<DungeonService>(DungeonService.NAME).KillDungeonMon(10001);
            _game.Events.Dispatch(GlobalEvent.MAP_UPDATE_DUNGEON_SIDEBAR);
            PlayerLoop.RunFrames(1);
            Assert.Equal(3, grid.childCount);
            Assert.Equal("[22ec6e](1/1)[-]", grid.GetChild(0).Find("count").GetComponent<UILabel>().text);
            Assert.Equal("[fcf1dc](0/1)[-]", grid.GetChild(1).Find("count").GetComponent<UILabel>().text);

            _game.Click(bar, "obj_shou_btn");
            Assert.True(Node(bar, "obj_tanchu_btn").activeSelf);
            Assert.False(Node(bar, "obj_shou_btn").activeSelf);
        }

        /// <summary>
        /// gfGetList is reset to gongfa 1 alone, so ownership is known. The expected row counts
        /// come from the ConfigModel tables rather than fixed numbers. An owned gongfa's icon has
        /// no material set, and a lacking one has a material.
        /// </summary>
        [Fact]
        public void GongfaHallListsEachKindOnItsTabAndGreysWhatTheSectLacks()
        {
            // the sect owns 基础剑诀 (gongfa 1) only
            DaDianModel hall = Model<DaDianModel>(DaDianModel.NAME);
            hall.gfGetList.Clear();
            hall.gfGetList.Add(1);
            GameObject screen = _game.Open("ui_4/shengongmen/ShenGongMen", HotFix_XXGame.ShenGongMenUIView.NAME);
            Transform divine = Node(screen, "obj_grid0").transform;
            // one row a gongfa of the divine kind (gfType 1) the tables ship
            int divineKind = Model<ConfigModel>(ConfigModel.NAME).skillDic.Values.Count(s => s.gfType == 1);
            _game.RunUntil(() => divine.childCount == divineKind);
            PlayerLoop.RunFrames(1);
            UILabel[] names = divine.GetComponentsInChildren<UILabel>(true).Where(l => l.name == "obj_label_name").ToArray();
            Assert.Superset(new HashSet<string> { "功法18", "基础剑诀", "月影扶星" }, new HashSet<string>(names.Select(l => l.text)));
            UISprite owned = names.First(l => l.text == "基础剑诀").transform.parent.Find("obj_sprite_icon").GetComponent<UISprite>();
            UISprite lacked = names.First(l => l.text == "月影扶星").transform.parent.Find("obj_sprite_icon").GetComponent<UISprite>();
            Assert.Null(owned.material);
            Assert.NotNull(lacked.material);

            // the movement tab: its own list (the gongti and gongfa of its kind, type 2), the divine one hidden
            _game.Click(screen, "obj_nbtn_tit_1");
            Transform movement = Node(screen, "obj_grid1").transform;
            ConfigModel config = Model<ConfigModel>(ConfigModel.NAME);
            // The second tab's grid holds the type-2 gongti plus the gfType-2 gongfa. The two
            // panels' alpha values show that only that list is visible.
            int movementKind = config.gtDic.Values.Count(g => g.type == 2) + config.skillDic.Values.Count(s => s.gfType == 2);
            _game.RunUntil(() => movement.childCount == movementKind);
            PlayerLoop.RunFrames(1);
            Assert.Contains("御风术", movement.GetComponentsInChildren<UILabel>(true).Where(l => l.name == "obj_label_name").Select(l => l.text));
            Assert.Equal(0f, Node(screen, "obj_zsy_scroll_panel0").GetComponent<UIPanel>().alpha);
            Assert.Equal(1f, Node(screen, "obj_zsy_scroll_panel1").GetComponent<UIPanel>().alpha);
        }

        /// <summary>
        /// Of the two adventures, only the one with Status 1 gets a row. MainUIView.doNotMove is
        /// set true before opening, and closing through the mask puts it back to false.
        /// </summary>
        [Fact]
        public void AdventureListShowsOnlyTheStartedAdventuresAndItsMaskCloses()
        {
            // the adventures as the login hands them over: one under way since now, one not yet taken
            int now = Model<GameModel>(GameModel.NAME).CurrentServerTime;
            Google.Protobuf.Collections.RepeatedField<AdventureInfo> adventures = new Google.Protobuf.Collections.RepeatedField<AdventureInfo>
            {
                new AdventureInfo { AdventureId = "a1", EventId = 700001, Status = 1, StartTime = now, ExInfo = "0_0" },
                new AdventureInfo { AdventureId = "a2", EventId = 700002, Status = 0, StartTime = now, ExInfo = "0_1" }
            };
            Model<AdventureModel>(AdventureModel.NAME).LoadData(adventures);
            MainUIView.doNotMove = true;
            GameObject screen = _game.Open("ui_4/Adventure/AdventureMainUI", AdventureMainUIView.NAME);
            Transform grid = Node(screen, "obj_grid").transform;
            GameObject item = GameRun.Started(grid, "ui_4/Adventure/AdventureItem");
            Assert.Equal(1, grid.childCount);
            Assert.Equal("修炼邪功", Text(item, "obj_title"));
            Assert.Contains("修士修炼邪功", Text(item, "obj_content"));

            _game.Click(screen, "obj_zsy_bl_mask");
            Assert.Null(GameRun.Find(GameRun.Canvas, "ui_4/Adventure/AdventureMainUI"));
            Assert.False(MainUIView.doNotMove);
        }

        /// <summary>
        /// The gate with TouchId 4 opens the entry for dungeon 10001. The first OK spends the free
        /// explore and closes the entry, so ExploreCount becomes 1.
        /// </summary>
        [Fact]
        public void DungeonEntryCountsTheDailyExploreAndOffersAResetForJade()
        {
            // the map's gate to the Snake Valley (transfer 4), as the map service opens its entry
            GameModel game = Model<GameModel>(GameModel.NAME);
            game.rmb = 0;
            Map.GridData gate = new Map.GridData { TouchId = 4 };
            GameObject screen = _game.Open("ui_4/mapui/DungeonEnterUI", DungeonEnterUIView.NAME, gate);
            Assert.Equal("万毒蛇谷", Text(screen, "obj_title"));
            Assert.Equal("0/1", Text(screen, "obj_exploreCount"));
            _game.Click(screen, "obj_OkBtn");
            SingleDungeonData dungeon = Model<DungeonModel>(DungeonModel.NAME).DungeonDic[10001];
            Assert.Equal(1, dungeon.ExploreCount);
            Assert.Null(GameRun.Find(GameRun.Canvas, "ui_4/mapui/DungeonEnterUI"));

            // the free explore of the day spent: the button offers a reset, which costs jade
            screen = _game.Open("ui_4/mapui/DungeonEnterUI", DungeonEnterUIView.NAME, gate);
            Assert.Equal("1/1", Text(screen, "obj_exploreCount"));
            // At 1/1 the button asks 20 jade for a reset. With rmb 0 the reset fails and
            // TotalCount stays 1. With 25 it costs 20, leaving 5, and the count reads 1/2.
            _game.Click(screen, "obj_OkBtn");
            GameObject popup = GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup");
            Assert.Equal("万毒蛇谷 每日只能免费挑战一次，是否确定花费20仙玉重置?", Text(popup, "obj_label_des"));
            _game.Click(popup, "obj_btn_sure");
            Assert.Contains("仙玉不足", Toasts);
            Assert.Equal(1, dungeon.TotalCount);

            game.rmb = 25;
            _game.Click(screen, "obj_OkBtn");
            popup = GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup");
            _game.Click(popup, "obj_btn_sure");
            Assert.Equal(5, game.rmb);
            Assert.Equal("1/2", Text(screen, "obj_exploreCount"));
        }
    }
}
