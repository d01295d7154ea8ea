/*
 * Covers setting out and what a team meets on the map: building a team and leaving, swapping slots
 * by drag, returning home, picking up a resource, opening a dungeon box, taking pills, the single
 * tower and the multi tower's ranking, an adventure, transfers between maps, the entrance's way
 * home and the unlock at 太初门. Each test sets model values directly (stats, items, counts), opens
 * screens through _game or EnterMap, then clicks named nodes in each view's objDic or dispatches
 * global events. It checks models, toasts and which prefab instances exist. Listeners and
 * adventure data are removed before a test ends because the WorldGame fixture is shared across the
 * class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.views;
using HotFix_XXGame.views.Tower;
using ILRuntimeMVCS;
using UnityEngine;
using Xiuxian.Zhangmen.Road;
using Xunit;

namespace XXGame.Tests
{
    /// <summary>Setting out and the map.</summary>
    public class MapViewsTests : MapScreensSetup, IClassFixture<WorldGame>
    {
        public MapViewsTests(WorldGame game) : base(game)
        {
        }

        [Fact]
        public void SetOutRefusesAnEmptyTeamThenTakesAPickedDiscipleToTheMap()
        {
            RoleVO role = Disciple("so1", "弟子so1", -1);
            // tili starts at 100 so the cost of setting out leaves an exact value to check.
            role.tili = 100;
            GameObject setOut = _game.Open("ui_4/chufa/SetOutUI", SetOutUIView.NAME);

            // With nobody picked, the first press is refused with a toast and the map list doesn't
            // open.
            _game.Click(setOut, "obj_btn_map");
            Assert.Contains("出发队伍没有弟子", Toasts);
            Assert.Null(PlayerHost.Find("SetOutMapUI(Clone)"));

            // The disciple shows as a RoleSelectItem in the grid; a click on its head puts it into
            // the current team.
            GameObject item = GameRun.Started(Node(setOut, "obj_grid").transform, "RoleSelectItem");
            _game.Click(item, "obj_headBg");
            Assert.Equal(new[] { "so1" }, Model<SetOutModel>(SetOutModel.NAME).CurrentTeamData.TeamRoleDatas.Select(r => r.RoleId));

            _game.Click(setOut, "obj_btn_map");
            GameObject maps = GameRun.Started(GameRun.Canvas, "ui_4/chufa/SetOutMapUI");
            Assert.Null(PlayerHost.Find("SetOutUI(Clone)"));

            // The cost is set to 10 just before leaving, so tili goes 100 - 10 = 90.
            Model<ConfigModel>(ConfigModel.NAME).SetOutNeedTiLi = 10;
            _game.Click(maps, "obj_btn_setOut");
            Assert.Equal(90, role.tili);
            // 200 is the workType value the return test later expects to be reset to 0 on coming
            // home.
            Assert.Equal(200, role.workType);
            Assert.NotNull(GameRun.Started(GameRun.Canvas, "ui_4/mapui/mapUI"));
            // Setting out from this list lands on map 100.
            Assert.Equal(100, Model<MapModel>(MapModel.NAME).curMapId);
        }

        [Fact]
        public void DraggingTheFirstDiscipleOntoTheThirdSlotSwapsTheirPlacesInTheTeam()
        {
            // Three members are added so that slot 3 holds a TeamRoleItem to drag onto.
            Member("t1"); Member("t2"); Member("t3");
            GameObject setOut = _game.Open("ui_4/chufa/SetOutUI", SetOutUIView.NAME);
            Assert.NotNull(GameRun.Started(Node(setOut, "obj_zhanwei_3").transform, "ui_4/chufa/TeamRoleItem"));

            // The host runs the drag by paths from the scene root, and the test expects an empty
            // reply.
            Assert.Equal("", new PlayerHost().Execute("drag SetOutUI(Clone)/obj_zhanwei_1/TeamRoleItem(Clone)/obj_role_prefab SetOutUI(Clone)/obj_zhanwei_3"));
            Assert.Equal("弟子t3", Text(Node(setOut, "obj_zhanwei_1").transform.Find("TeamRoleItem(Clone)").gameObject, "obj_name_lab"));
            Assert.Equal("弟子t1", Text(Node(setOut, "obj_zhanwei_3").transform.Find("TeamRoleItem(Clone)").gameObject, "obj_name_lab"));
            List<TeamRoleData> team = Model<SetOutModel>(SetOutModel.NAME).CurrentTeamData.TeamRoleDatas;
            // After the swap the team list follows the slots: t3 first and t1 last. StandPosition
            // is renumbered 0, 1, 2, so each member's position matches its index.
            Assert.Equal(new[] { "t3", "t2", "t1" }, team.Select(r => r.RoleId));
            Assert.Equal(new[] { 0, 1, 2 }, team.Select(r => r.StandPosition));
        }

        [Fact]
        public void TheReturnButtonAsksThenTakesTheTeamHome()
        {
            GameObject player = EnterMap();
            RoleVO role = Model<NewRoleModel>(NewRoleModel.NAME).DDRoles[Model<SetOutModel>(SetOutModel.NAME).CurrentTeamData.TeamRoleDatas[0].RoleId];
            // workType is set to 200 as setting out leaves it, so the reset to 0 after returning
            // can be seen.
            role.workType = 200;
            GameObject mapUI = GameRun.Started(GameRun.Canvas, "ui_4/mapui/mapUI");

            _game.Click(mapUI, "obj_btn_return");
            GameObject confirm = GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup");
            Assert.True(_game.Shown("是否结束本次探索，直接返回门派？"));
            // The return runs over several frames, so the wait below holds until mainUI exists.
            _game.Click(confirm, "obj_btn_sure");

            _game.RunUntil(() => PlayerHost.Find("mainUI(Clone)") != null);
            Assert.Null(PlayerHost.Find("mapUI(Clone)"));
            Assert.Null(PlayerHost.Find("MapPlayer(Clone)"));
            Assert.Equal(0, role.workType);
            Assert.Equal("", Model<MapModel>(MapModel.NAME).CurPos);
        }

        [Fact]
        public void PickingUpAResourceSpendsShenShiForItsGoodsAndRefusesWithoutEnough()
        {
            EnterMap();
            UserAttrib attrib = Model<UserAttributeModel>(UserAttributeModel.NAME).BaseUserAttrib;
            NewItemService items = Service<NewItemService>(NewItemService.NAME);
            int wood = items.GetCountByItemId(111001);
            // ShenShi 3 is too little for this pick; the later check shows it costs 5, because 20
            // - 5 = 15.
            attrib.ShenShi = 3;

            // the player steps on the map's wood pile (resource 1, a small heap of wood, one at a time)
            Service<MapService>(MapService.NAME).TriggerEvent(Model<SingleMapModel>(SingleMapModel.NAME).GridDataDictionary["12_4"]);
            GameObject pick = GameRun.Started(GameRun.Canvas, "ui_4/mapui/MapPickUpUI");
            Assert.True(_game.Shown("发现一小堆木材，是否采集？"));

            // The refused pick adds no wood and leaves ShenShi unchanged.
            _game.Click(pick, "obj_btn_pick");
            Assert.Contains("神识不足", Toasts);
            Assert.Equal(wood, items.GetCountByItemId(111001));

            attrib.ShenShi = 20;
            List<MapEleVo> changes = new List<MapEleVo>();
            // The listener is added before the second press, so the element changes sent during
            // the pick and when its progress bar ends are both collected.
            Action<GEvent> onChange = evt => changes.Add((MapEleVo)evt.data);
            _game.Events.On(GlobalEvent.MAP_ELE_CHANGE, onChange);
            _game.Click(pick, "obj_btn_pick");
            Assert.Equal(wood + 1, items.GetCountByItemId(111001));
            Assert.Equal(15, attrib.ShenShi);
            // The button row is hidden once the pick is under way.
            Assert.False(Node(pick, "obj_btnParent").activeSelf);

            // the progress bar's end toasts the goods and takes the resource off the map
            Assert.IsType<PickUpProgressUIView>(GameRun.Started(GameRun.Canvas, "ui_4/mapui/PickUpProgressUI")?.GetComponent<MVCSView>());
            // The goods' toast and the closing of both screens come when the progress bar ends, so
            // all three are waited for together.
            _game.RunUntil(() => Toasts.Contains("一小堆木材x1") && PlayerHost.Find("MapPickUpUI(Clone)") == null && PlayerHost.Find("PickUpProgressUI(Clone)") == null);
            // The listener is removed before the check so the list stops growing.
            _game.Events.Off(GlobalEvent.MAP_ELE_CHANGE, onChange);
            Assert.Contains(changes, c => c.EleKey == "12_4" && c.ChangeType == -2);
        }

        [Fact]
        public void OpeningADungeonBoxGivesItsGoodsAndClosesTheBox()
        {
            EnterMap();
            NewItemService items = Service<NewItemService>(NewItemService.NAME);
            // the Snake Valley's box (box 1): one of the realm's treasures (15-37) and its herbs (1-2)
            int[] treasures = { 107007, 108001, 108002, 108003 };
            // The four treasure ids are counted together, because the reward can come as any of
            // them.
            int treasure = treasures.Sum(items.GetCountByItemId);
            int herbs = items.GetCountByItemId(106014);

            // The box event is set off with a GridData built here instead of one taken from the
            // map's grid dictionary.
            Service<MapService>(MapService.NAME).TriggerEvent(new Map.GridData { Touch = 10, TouchId = 1, WordPosX = 6, WordPosY = 3 });
            GameObject box = GameRun.Started(GameRun.Canvas, "ui_4/mapui/DungeonBox");
            Assert.True(_game.Shown("万毒蛇谷宝箱"));

            _game.Click(box, "obj_btn_open");
            // The amount is read back from the last toast with that prefix, by parsing what
            // follows it; for example "秘境宝物x20" gives 20.
            int gotTreasure = int.Parse(Toasts.Last(t => t.StartsWith("秘境宝物x")).Substring("秘境宝物x".Length));
            int gotHerbs = int.Parse(Toasts.Last(t => t.StartsWith("秘境灵材x")).Substring("秘境灵材x".Length));
            Assert.InRange(gotTreasure, 15, 37);
            Assert.InRange(gotHerbs, 1, 2);
            // The bag's treasure total has to grow by exactly the amount the toast named.
            Assert.Equal(treasure + gotTreasure, treasures.Sum(items.GetCountByItemId));
            Assert.Equal(herbs + gotHerbs, items.GetCountByItemId(106014));
            Assert.Null(PlayerHost.Find("DungeonBox(Clone)"));
        }

        [Fact]
        public void TheTeamTakesAPillPickedFromTheBagAndRefusesWithoutOne()
        {
            EnterMap();
            RoleVO role = Model<FightReadyModel>(FightReadyModel.NAME).GetFightRoleList()[0];
            // nowHp 1 gives the pill room to heal, so its effect can be seen.
            role.nowHp = 1;
            NewItemService items = Service<NewItemService>(NewItemService.NAME);
            // Every pill of this id is removed, so the first sure has no pill to take.
            items.ReduceItemByItemId(301001, items.GetCountByItemId(301001));
            GameObject mapUI = GameRun.Started(GameRun.Canvas, "ui_4/mapui/mapUI");

            _game.Click(mapUI, "obj_btn_team");
            GameObject team = GameRun.Started(GameRun.Canvas, "ui_4/mapui/MapTeamRoleUI");
            _game.Click(team, "obj_btn_sure");
            Assert.Contains("未选丹药", Toasts);

            // Two pills are added so that taking one leaves 1, checked at the end.
            items.AddItem(301001, 2, false, "-10000");
            _game.Click(team, "obj_noDanyao");
            GameObject pills = GameRun.Started(GameRun.Canvas, "ui_4/mapui/MapDanyaoUI");
            // Two frames run before the list's sure is pressed, giving the list time to build its
            // items.
            PlayerLoop.RunFrames(2);
            _game.Click(pills, "obj_btn_sure");
            Assert.Null(PlayerHost.Find("MapDanyaoUI(Clone)"));
            Assert.Equal("续生丹", Text(team, "obj_danyao_name"));

            _game.Click(team, "obj_btn_sure");
            Assert.Contains("服用成功", Toasts);
            // The expected hp is 1 + 200 = 201, capped at the role's hp; for example, with hp 150
            // the expected value is 150.
            Assert.Equal(Math.Min(201, role.hp), role.nowHp);
            Assert.Equal(1, items.GetCountByItemId(301001));
        }

        [Fact]
        public void TheSingleTowerRefusesWithoutATicketThenSpendsOneToFightTheNextFloor()
        {
            RoleVO role = Member("t1");
            TowerClimbingModel tower = Model<TowerClimbingModel>(TowerClimbingModel.NAME);
            // Tower type 1 with level 0 makes the first floor the next to climb.
            tower.CurTowerType = 1;
            tower.SingleLevel = 0;
            // a disciple far stronger than the first floor's guard (monster 1052)
            role.baseRoleDataVO.tipo = 200; role.baseRoleDataVO.gengu = 200; role.mon_speed = 100;
            NewItemService items = Service<NewItemService>(NewItemService.NAME);
            // Every ticket is removed, so the first try is refused.
            items.ReduceItemByItemId(800029, items.GetCountByItemId(800029));

            GameObject main = _game.Open("ui_4/tower/TowerClimbingMainUI", TowerClimbingMainView.NAME);
            GameObject item = GameRun.Started(Node(main, "obj_role_grid").transform, "TowerRoleItem");
            // the first disciple's enter button shows once its figure stands
            _game.RunUntil(() => Node(item, "obj_btn_jnru").activeSelf);
            _game.Click(item, "obj_btn_jnru");
            Assert.Contains("门票数量不足", Toasts);
            Assert.Null(PlayerHost.Find("TowerFloorDetail(Clone)"));

            // Two tickets are added so that entering spends one and leaves 1.
            items.AddItem(800029, 2, false, "-10000");
            _game.Click(item, "obj_btn_jnru");
            Assert.Equal(1, items.GetCountByItemId(800029));
            GameObject floor = GameRun.Started(GameRun.Canvas, "ui_4/tower/TowerFloorDetail");
            Assert.True(_game.Shown("第一层"));
            // The main tower screen closes when the floor detail opens.
            Assert.Null(PlayerHost.Find("TowerClimbingMainUI(Clone)"));

            _game.Click(floor, "obj_btn_sure");
            FightReadyModel fight = Model<FightReadyModel>(FightReadyModel.NAME);
            Assert.Equal(100, fight.FightType);
            // Same checks that the tower's first slot holds this very RoleVO, not a copy.
            Assert.Same(role, fight.TowerRoleDic[0]);
            Assert.NotNull(GameRun.Started(GameRun.Canvas, "ui/fighting/fightingnew/FinghtingScene"));

            // the fight runs to its win: the floor's rewards, the next floor to climb, the floor kept by the server
            Assert.True(PlayerLoop.RunUntil(() => PlayerHost.Find("TowerFightEndUI(Clone)") != null, 20000));
            Dictionary<string, GameObject> end = GameRun.Started(GameRun.Canvas, "ui_4/tower/towerFightEnd/TowerFightEndUI").GetComponent<MVCSView>().objDic;
            Assert.True(end["obj_succ"].activeSelf);
            Assert.Equal("1", end["obj_level_lab"].GetComponent<UILabel>().text);
            Assert.NotNull(GameRun.Started(end["obj_gridPick"].transform, "ui_4/tower/towerFightEnd/TowerFightAwardItem"));
            Assert.Equal(1, tower.SingleLevel);
            Assert.Equal(2, tower.GetNextLevel().Key);
            // MyLevle is zeroed before the rank request, so the wait below only passes on the
            // value the server sends back.
            tower.MyLevle = 0;
            Service<HotFix_XXGame.TowerClimbingService>(HotFix_XXGame.TowerClimbingService.NAME).GetTowerRank(1);
            // The rank answer comes asynchronously, hence the wait for both the level and the
            // ranking.
            _game.RunUntil(() => tower.MyLevle == 1 && tower.MyRankIng == 1);
        }

        [Fact]
        public void TheTowerRankListShowsTheClimbsTheServerKeptAndWorshipsTheFirst()
        {
            TowerClimbingModel tower = Model<TowerClimbingModel>(TowerClimbingModel.NAME);
            tower.CurTowerType = 2;
            // Today's likes start at 0, so the count and the disabled buttons below follow from
            // three clicks.
            tower.Today_Likes = 0;
            GameObject main = _game.Open("ui_4/tower/TowerClimbingMainUI", TowerClimbingMainView.NAME);

            _game.Click(main, "obj_btn_paihang");
            GameObject rank = GameRun.Started(GameRun.Canvas, "ui_4/tower/rankLIst/TowerRankListUI");
            Dictionary<string, GameObject> nodes = rank.GetComponent<MVCSView>().objDic;
            // the server's answer to the request (no one ranked yet)
            _game.RunUntil(() => nodes["obj_player_ranking"].GetComponent<UILabel>().text == "未上榜");
            // The list is closed so that reopening it sends a fresh request after the record
            // below.
            _game.Click(rank, "obj_btn_back");

            // the sect climbs three floors of the multi tower (the record a won fight sends): the server ranks it first
            Service<MDService>(MDService.NAME).sendTowerClimbing(2, 3, 1, 60);
            // Reopening the list fetches the ranking again, now with the three floors just sent.
            _game.Click(main, "obj_btn_paihang");
            rank = GameRun.Started(GameRun.Canvas, "ui_4/tower/rankLIst/TowerRankListUI");
            nodes = rank.GetComponent<MVCSView>().objDic;
            _game.RunUntil(() => nodes["obj_player_ranking"].GetComponent<UILabel>().text == "1");
            Assert.Equal("3层", nodes["obj_player_level"].GetComponent<UILabel>().text);
            // The first place shows the sect's own name, mpName, taken from GameModel.
            Assert.Equal(Model<GameModel>(GameModel.NAME).mpName, nodes["obj_first_name"].GetComponent<UILabel>().text);
            Assert.Equal("3层", nodes["obj_first_level"].GetComponent<UILabel>().text);

            GameModel game = Model<GameModel>(GameModel.NAME);
            int money = game.money;
            _game.Click(rank, "obj_btn_1");
            // One worship of the first place gives 100 灵石, shown in a toast with that text.
            Assert.Equal(money + 100, game.money);
            Assert.Contains("灵石  +100", Toasts);
            Assert.Equal(1, tower.Today_Likes);

            // the day's third worship greys the three buttons and turns them off
            _game.Click(rank, "obj_btn_1");
            _game.Click(rank, "obj_btn_1");
            // Three clicks give three likes.
            Assert.Equal(3, tower.Today_Likes);
            foreach (string button in new[] { "obj_btn_1", "obj_btn_2", "obj_btn_3" })
            {
                // The grey look comes from a material set on each sprite, and the disabled
                // collider stops further clicks.
                Assert.NotNull(nodes[button].GetComponent<UISprite>().material);
                Assert.False(nodes[button].GetComponent<BoxCollider>().enabled);
            }
        }

        [Fact]
        public void AnAdventureOnTheMapOffersItsChoicesAndThePickedOneRuns()
        {
            // the white snake (adventure 700027) started at its place on map 100 (79_27), then the map entered
            AdventureModel adventures = Model<AdventureModel>(AdventureModel.NAME);
            // Map 100 is unlocked before the adventure is forced to start there.
            Model<DaDianModel>(DaDianModel.NAME).UnlockedMapList.Add(100);
            adventures.ForceStartAdventureMapEvent(700027);
            // The adventure's id is taken from the entries with EventId 700027, and the cleanup
            // below removes that entry.
            string adventure = adventures.AdventureServerDataDic.Values.Last(a => a.EventId == 700027).AdventureId;
            try
            {
                EnterMap();
                GameModel game = Model<GameModel>(GameModel.NAME);
                int money = game.money;
                HotFix_XXGame.MapEventService service = Service<HotFix_XXGame.MapEventService>(HotFix_XXGame.MapEventService.NAME);
                // The event screen already exists after entering the map, and its node dictionary
                // is reused for the whole dialog.
                GameObject ui = PlayerHost.Find("MapEventMainUI(Clone)");
                Dictionary<string, GameObject> nodes = ui.GetComponent<MVCSView>().objDic;
                DZJService typer = Service<DZJService>(DZJService.NAME);

                Service<MapService>(MapService.NAME).TriggerEvent(Model<SingleMapModel>(SingleMapModel.NAME).GridDataDictionary["79_27"]);
                // Each wait needs both the full text and the typer stopped, so a click isn't taken
                // while a line is still being typed.
                _game.RunUntil(() => nodes["obj_content"].GetComponent<UILabel>().text == "冰雾之中，一条巨大白蛇蜿蜒而行，直奔罪愿坟场" && !typer.isRun);

                _game.Click(ui, "obj_zsy_bl_click");
                _game.RunUntil(() => nodes["obj_btn_bg_3"].activeInHierarchy);
                // The labels of the first three choice buttons are read in order 1 to 3.
                string[] choices = Enumerable.Range(1, 3).Select(i => nodes["obj_btn_bg_" + i].GetComponentInChildren<UILabel>().text).ToArray();
                Assert.Equal(new[] { "追上白蛇", "以灵草引蛇", "离开" }, choices);

                _game.Click(ui, "obj_btn_bg_1");
                _game.RunUntil(() => nodes["obj_content"].GetComponent<UILabel>().text == "白蛇遁入坟场深处，雪地里散落着几块灵石" && !typer.isRun);
                _game.Click(ui, "obj_zsy_bl_click");
                _game.RunUntil(() => !service.IsEventRunning);
                Assert.Equal(money + 200, game.money);
                // The adventure's record is checked by the id read earlier.
                Assert.Equal(3, adventures.AdventureServerDataDic[adventure].Status);
                // The choice grid is hidden again once the event is over.
                Assert.False(nodes["obj_btn_grid"].activeSelf);
            }
            finally
            {
                // The adventure is removed from both dictionaries so later tests in the fixture
                // don't meet it.
                adventures.AdventureServerDataDic.Remove(adventure);
                adventures.AdventureUtils.Remove(adventure);
            }
        }

        [Fact]
        public void TheTransferToTheVillageTakesTheTeamThereAndBack()
        {
            EnterMap();
            MapModel mapModel = Model<MapModel>(MapModel.NAME);
            SingleMapModel map = Model<SingleMapModel>(SingleMapModel.NAME);

            // the transfer to 牛家村 (60_15): asked, then the village, at transfer 2's landing (44_9)
            Service<MapService>(MapService.NAME).TriggerEvent(map.GridDataDictionary["60_15"]);
            GameObject confirm = GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup");
            Assert.True(_game.Shown("是否传送到 牛家村"));
            _game.Click(confirm, "obj_btn_sure");
            // The player may not exist yet while the new map loads, so a missing player falls back
            // to Vector3.zero; the wait ends when map 101 is loaded and the player stands on road
            // key 44_9.
            _game.RunUntil(() => mapModel.curMapId == 101 && PlayerHost.Find("MapLoadingUI(Clone)") == null
                && map.getCurrentClickedRoadKey(PlayerHost.Find("MapPlayer(Clone)")?.transform.localPosition ?? Vector3.zero) == "44_9");

            // the village's transfer back (45_9): 凛云谷, at transfer 6's landing (59_15)
            Service<MapService>(MapService.NAME).TriggerEvent(map.GridDataDictionary["45_9"]);
            confirm = GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup");
            Assert.True(_game.Shown("是否传送到 凛云谷"));
            _game.Click(confirm, "obj_btn_sure");
            // The same wait for the way back: map 100, loading gone, and the player on 59_15.
            _game.RunUntil(() => mapModel.curMapId == 100 && PlayerHost.Find("MapLoadingUI(Clone)") == null
                && map.getCurrentClickedRoadKey(PlayerHost.Find("MapPlayer(Clone)")?.transform.localPosition ?? Vector3.zero) == "59_15");
        }

        [Fact]
        public void WalkingBackToTheEntranceOffersTheWayHome()
        {
            GameObject player = EnterMap();
            SingleMapModel map = Model<SingleMapModel>(SingleMapModel.NAME);
            Vector2 entrance = map.getCenterPointByWordPoint(new Vector2(3, 0));
            // The two centres east of the entrance, 4_0 and 5_0, form a walk away from it.
            List<Vector2> away = new[] { 4, 5 }.Select(x => map.getCenterPointByWordPoint(new Vector2(x, 0))).ToList();
            Vector2 end = away[1];
            // MAP_PLAY_MOVE_ANIMATION moves the player along the given centres, one after another.
            _game.Events.Dispatch(GlobalEvent.MAP_PLAY_MOVE_ANIMATION, away);
            _game.RunUntil(() => (Vector2)player.transform.localPosition == end);
            // Walking away from the entrance asks nothing.
            Assert.Null(PlayerHost.Find("ConfirmPopup(Clone)"));

            // Walking from 4_0 back onto the entrance 3_0 brings up the way-home question.
            _game.Events.Dispatch(GlobalEvent.MAP_PLAY_MOVE_ANIMATION, new List<Vector2> { map.getCenterPointByWordPoint(new Vector2(4, 0)), entrance });
            _game.RunUntil(() => GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup") != null);
            Assert.True(_game.Shown("是否返回门派？"));
        }

        [Fact]
        public void TheTransferToTaiChuMenUnlocksTheSectAndTheSideHall()
        {
            DaDianModel hall = Model<DaDianModel>(DaDianModel.NAME);
            // The side hall and the sect's entry 2 are checked as locked first, so the checks at
            // the end show the transfer unlocked them.
            Assert.False(hall.MPVODic[2].isUnlock);
            Assert.False(Model<BuildUnlockModel>(BuildUnlockModel.NAME).IsUnclock(BuildName.Piandian));
            EnterMap();

            // Tapping 10_-6 walks the player onto a transfer whose question names 太初门.
            Tap(10, -6);
            _game.RunUntil(() => GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup") != null);
            Assert.True(_game.Shown("是否传送到 太初门"));
            _game.Click(GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup"), "obj_btn_sure");
            // The unlock is checked once map 203 is loaded and its loading screen is gone.
            _game.RunUntil(() => Model<MapModel>(MapModel.NAME).curMapId == 203 && PlayerHost.Find("MapLoadingUI(Clone)") == null);

            Assert.True(hall.MPVODic[2].isUnlock);
            Assert.True(Model<BuildUnlockModel>(BuildUnlockModel.NAME).IsUnclock(BuildName.Piandian));
            // The lookup and the unlock dictionary's entry are both checked, so each records the
            // side hall as unlocked.
            Assert.True(Model<BuildUnlockModel>(BuildUnlockModel.NAME).UnclockDic[BuildName.Piandian].IsUnlock);
            // the sect's own disciples, one a post, whom an undercover disciple may meet
            Assert.NotEmpty(Service<MPRoleService>(MPRoleService.NAME).GetMPRoles(2));
        }
    }
}
