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
using Google.Protobuf;
using Xiuxian.Zhangmen.Road;
using Xunit;

namespace XXGame.Tests
{
    /// <summary>
    /// The map's test classes: a logged-in guest past the beginner's guide, with no disciples and no teams until a test
    /// makes them (as a login with none hands them over); each test closes the screens it opened.
    /// </summary>
    public abstract class MapScreensSetup : ScreensSetup
    {
        // the scene's roots standing before the test (the map stands beside the canvas); the test closes the rest
        private readonly HashSet<GameObject> _roots = new HashSet<GameObject>();

        protected MapScreensSetup(WorldGame game) : base(game)
        {
            // the login's whole sequence done (its last answers would load the teams and the maps again)
            _game.RunUntil(() => _game.Service<WebSocketService>(WebSocketService.NAME).firsetConnectComplete);
            _game.Model<GameModel>(GameModel.NAME).nowYDIndex = -1;
            _game.Model<NewRoleModel>(NewRoleModel.NAME).DDRoles.Clear();
            _game.Model<TeamModel>(TeamModel.NAME).LoadData(new BattleArray { ExInfo = "{}" });
            _roots.UnionWith(PlayerLoop.Roots);
        }

        public override void Dispose()
        {
            foreach (GameObject root in PlayerLoop.Roots.Where(r => !_roots.Contains(r) && r.GetComponent<MVCSObjectData>()?.poolVO == null).ToList())
            {
                GameObject.Destroy(root);
            }
            base.Dispose();
        }

        /// <summary>A disciple of the hall, as the login's disciple list makes one.</summary>
        protected RoleVO Disciple(string id)
        {
            RoleVO role = Disciple(id, "弟子" + id, -1);
            role.tili = 100;
            return role;
        }

        /// <summary>A tap on the map's ground at the centre of the cell x_y (the Player's press).</summary>
        protected void Tap(int x, int y)
        {
            Vector2 centre = _game.Model<SingleMapModel>(SingleMapModel.NAME).getCenterPointByWordPoint(new Vector2(x, y));
            Assert.Equal("", new PlayerHost().Press("mapMain(Clone)/obj_mapBg", centre));
        }

        /// <summary>A team of one disciple taken into map 100 the way the map choice sends it (the loading screen, fromID 1).</summary>
        protected GameObject EnterMap()
        {
            RoleVO role = Disciple("m1");
            SetOutModel setOut = _game.Model<SetOutModel>(SetOutModel.NAME);
            setOut.teamIndex = 1;
            setOut.CurrentTeamData.TeamRoleDatas.Add(new TeamRoleData(role.DBId, 0, 0));
            // a first visit: the player at the entrance, the fog whole
            MapModel mapModel = _game.Model<MapModel>(MapModel.NAME);
            mapModel.curMapId = 100;
            mapModel.CurPos = "";
            mapModel.SaveMapCloudFog("");
            _game.Events.Dispatch(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/mapui/MapLoadingUI", GameRun.Canvas, MapLoadingUIView.NAME, new MapLoadData { mapID = 100, fromID = 1 }));
            GameObject player = null;
            _game.RunUntil(() => (player = PlayerHost.Find("MapPlayer(Clone)")) != null && player.GetComponent<MapPlayer>().objDic != null
                && PlayerHost.Find("MapLoadingUI(Clone)") == null);
            return player;
        }
    }

    /// <summary>
    /// Setting out and the map: the screens opened as the program opens them (CREAT_GAME_OBJ with the prefab path and
    /// the view's name, or from the button of the screen before), on a logged-in guest with disciples made as the login makes them.
    /// </summary>
    public class MapViewsTests : MapScreensSetup, IClassFixture<WorldGame>
    {
        public MapViewsTests(WorldGame game) : base(game)
        {
        }

        [Fact]
        public void SetOutRefusesAnEmptyTeamThenTakesAPickedDiscipleToTheMap()
        {
            RoleVO role = Disciple("so1");
            GameObject setOut = _game.Open("ui_4/chufa/SetOutUI", SetOutUIView.NAME);

            _game.Click(setOut, "obj_btn_map");
            Assert.Contains("出发队伍没有弟子", _game.Toasts);
            Assert.Null(PlayerHost.Find("SetOutMapUI(Clone)"));

            GameObject item = GameRun.Started(setOut.GetComponent<MVCSView>().objDic["obj_grid"].transform, "RoleSelectItem");
            _game.Click(item, "obj_headBg");
            Assert.Equal(new[] { "so1" }, _game.Model<SetOutModel>(SetOutModel.NAME).CurrentTeamData.TeamRoleDatas.Select(r => r.RoleId));

            _game.Click(setOut, "obj_btn_map");
            GameObject maps = GameRun.Started(GameRun.Canvas, "ui_4/chufa/SetOutMapUI");
            Assert.NotNull(maps);
            Assert.Null(PlayerHost.Find("SetOutUI(Clone)"));

            _game.Model<ConfigModel>(ConfigModel.NAME).SetOutNeedTiLi = 10;
            _game.Click(maps, "obj_btn_setOut");
            Assert.Equal(90, role.tili);
            Assert.Equal(200, role.workType);
            Assert.NotNull(GameRun.Started(GameRun.Canvas, "ui_4/mapui/mapUI"));
            Assert.Equal(100, _game.Model<MapModel>(MapModel.NAME).curMapId);
        }

        [Fact]
        public void WalkingOnTheMapLiftsTheFogAroundThePlayer()
        {
            GameObject player = EnterMap();
            FogCloudService fog = _game.Service<FogCloudService>(FogCloudService.NAME);
            SingleMapModel map = _game.Model<SingleMapModel>(SingleMapModel.NAME);
            Assert.True(fog.ShowCloudDic.ContainsKey("6_0"));

            // the path the map's touch hands the player (centre points of the cells 4_0, 5_0, 6_0)
            List<Vector2> path = new[] { 4, 5, 6 }.Select(x => map.getCenterPointByWordPoint(new Vector2(x, 0))).ToList();
            Vector2 end = path[2];
            _game.Events.Dispatch(GlobalEvent.MAP_PLAY_MOVE_ANIMATION, path);
            _game.RunUntil(() => (Vector2)player.transform.localPosition == end && fog.HideCloudDic.ContainsKey("6_0"));

            Assert.False(fog.ShowCloudDic.ContainsKey("6_0"));
            Assert.Equal(0f, fog.HideCloudDic["6_0"].GetComponent<UISprite>().alpha);
            Assert.Contains("6_0", _game.Model<MapModel>(MapModel.NAME).GetMapCloudFog().Split('|'));
            Assert.Equal(end.x + "_" + end.y, _game.Model<MapModel>(MapModel.NAME).CurPos);
        }

        [Fact]
        public void TheReturnButtonAsksThenTakesTheTeamHome()
        {
            GameObject player = EnterMap();
            RoleVO role = _game.Model<NewRoleModel>(NewRoleModel.NAME).DDRoles[_game.Model<SetOutModel>(SetOutModel.NAME).CurrentTeamData.TeamRoleDatas[0].RoleId];
            role.workType = 200;
            GameObject mapUI = GameRun.Started(GameRun.Canvas, "ui_4/mapui/mapUI");

            _game.Click(mapUI, "obj_btn_return");
            GameObject confirm = GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup");
            Assert.True(_game.Shown("是否结束本次探索，直接返回门派？"));
            _game.Click(confirm, "obj_btn_sure");

            _game.RunUntil(() => PlayerHost.Find("mainUI(Clone)") != null);
            Assert.Null(PlayerHost.Find("mapUI(Clone)"));
            Assert.Null(PlayerHost.Find("MapPlayer(Clone)"));
            Assert.Equal(0, role.workType);
            Assert.Equal("", _game.Model<MapModel>(MapModel.NAME).CurPos);
        }

        [Fact]
        public void PickingUpAResourceSpendsShenShiForItsGoodsAndRefusesWithoutEnough()
        {
            EnterMap();
            // a resource point of the map yielding wood, two at a time
            _game.Model<ConfigModel>(ConfigModel.NAME).MapResDic[900] = new MapRes { Key = 900, name = "木材堆", propId = 101001, numArr = new[] { 2, 3 } };
            UserAttrib attrib = _game.Model<UserAttributeModel>(UserAttributeModel.NAME).BaseUserAttrib;
            NewItemService items = _game.Service<NewItemService>(NewItemService.NAME);
            int wood = items.GetCountByItemId(101001);
            attrib.ShenShi = 3;

            // the player steps on the resource: the map service opens its pick screen
            _game.Service<MapService>(MapService.NAME).TriggerEvent(new Map.GridData { Touch = 2, TouchId = 900, WordPosX = 6, WordPosY = 3 });
            GameObject pick = GameRun.Started(GameRun.Canvas, "ui_4/mapui/MapPickUpUI");
            Assert.True(_game.Shown("发现木材，是否采集？"));

            _game.Click(pick, "obj_btn_pick");
            Assert.Contains("神识不足", _game.Toasts);
            Assert.Equal(wood, items.GetCountByItemId(101001));

            attrib.ShenShi = 20;
            _game.Click(pick, "obj_btn_pick");
            Assert.Equal(wood + 2, items.GetCountByItemId(101001));
            Assert.Equal(15, attrib.ShenShi);
            Assert.False(pick.GetComponent<MVCSView>().objDic["obj_btnParent"].activeSelf);
        }

        [Fact]
        public void OpeningADungeonBoxGivesItsGoodsAndClosesTheBox()
        {
            EnterMap();
            ConfigModel config = _game.Model<ConfigModel>(ConfigModel.NAME);
            config.DungeonBoxDic[900] = new DungeonBox { Key = 900, name = "试炼宝箱", detailArr = new[] { 900 } };
            config.DungeonBoxDetailDic[900] = new DungeonBoxDetail { Key = 900, items = new[] { 301001 }, gl = new[] { 100 }, min = 2, max = 3 };
            NewItemService items = _game.Service<NewItemService>(NewItemService.NAME);
            int pills = items.GetCountByItemId(301001);

            _game.Service<MapService>(MapService.NAME).TriggerEvent(new Map.GridData { Touch = 10, TouchId = 900, WordPosX = 6, WordPosY = 3 });
            GameObject box = GameRun.Started(GameRun.Canvas, "ui_4/mapui/DungeonBox");
            Assert.True(_game.Shown("试炼宝箱"));

            _game.Click(box, "obj_btn_open");
            Assert.Equal(pills + 2, items.GetCountByItemId(301001));
            Assert.Contains("续生丹x2", _game.Toasts);
            Assert.Null(PlayerHost.Find("DungeonBox(Clone)"));
        }

        [Fact]
        public void TheTeamTakesAPillPickedFromTheBagAndRefusesWithoutOne()
        {
            EnterMap();
            RoleVO role = _game.Model<FightReadyModel>(FightReadyModel.NAME).GetFightRoleList()[0];
            role.nowHp = 1;
            NewItemService items = _game.Service<NewItemService>(NewItemService.NAME);
            items.ReduceItemByItemId(301001, items.GetCountByItemId(301001));
            GameObject mapUI = GameRun.Started(GameRun.Canvas, "ui_4/mapui/mapUI");

            _game.Click(mapUI, "obj_btn_team");
            GameObject team = GameRun.Started(GameRun.Canvas, "ui_4/mapui/MapTeamRoleUI");
            _game.Click(team, "obj_btn_sure");
            Assert.Contains("未选丹药", _game.Toasts);

            items.AddItem(301001, 2, false, "-10000");
            _game.Click(team, "obj_noDanyao");
            GameObject pills = GameRun.Started(GameRun.Canvas, "ui_4/mapui/MapDanyaoUI");
            PlayerLoop.RunFrames(2);
            _game.Click(pills, "obj_btn_sure");
            Assert.Null(PlayerHost.Find("MapDanyaoUI(Clone)"));
            Assert.Equal("续生丹", team.GetComponent<MVCSView>().objDic["obj_danyao_name"].GetComponent<UILabel>().text);

            _game.Click(team, "obj_btn_sure");
            Assert.Contains("服用成功", _game.Toasts);
            Assert.Equal(Math.Min(201, role.hp), role.nowHp);
            Assert.Equal(1, items.GetCountByItemId(301001));
        }

        [Fact]
        public void TheSingleTowerRefusesWithoutATicketThenSpendsOneToFightTheNextFloor()
        {
            RoleVO role = Disciple("t1");
            _game.Model<SetOutModel>(SetOutModel.NAME).teamIndex = 1;
            _game.Model<SetOutModel>(SetOutModel.NAME).CurrentTeamData.TeamRoleDatas.Add(new TeamRoleData(role.DBId, 0, 0));
            TowerClimbingModel tower = _game.Model<TowerClimbingModel>(TowerClimbingModel.NAME);
            tower.CurTowerType = 1;
            tower.SingleLevel = 0;
            // the first floor's guard (monster 1052), a row like the wandering cultivator's
            ConfigModel config = _game.Model<ConfigModel>(ConfigModel.NAME);
            RoleVO guard = (RoleVO)config.RoleVoDic[1112].GetType().GetMethod("MemberwiseClone", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(config.RoleVoDic[1112], null);
            guard.mon_name = "守塔傀儡";
            guard.mon_gfids = new int[0];
            guard.mon_gflv = new int[0];
            config.RoleVoDic[1052] = guard;
            NewItemService items = _game.Service<NewItemService>(NewItemService.NAME);
            items.ReduceItemByItemId(800029, items.GetCountByItemId(800029));

            GameObject main = _game.Open("ui_4/tower/TowerClimbingMainUI", TowerClimbingMainView.NAME);
            GameObject item = GameRun.Started(main.GetComponent<MVCSView>().objDic["obj_role_grid"].transform, "TowerRoleItem");
            // the first disciple's enter button shows once its figure stands
            _game.RunUntil(() => item.GetComponent<MVCSView>().objDic["obj_btn_jnru"].activeSelf);
            _game.Click(item, "obj_btn_jnru");
            Assert.Contains("门票数量不足", _game.Toasts);
            Assert.Null(PlayerHost.Find("TowerFloorDetail(Clone)"));

            items.AddItem(800029, 2, false, "-10000");
            _game.Click(item, "obj_btn_jnru");
            Assert.Equal(1, items.GetCountByItemId(800029));
            GameObject floor = GameRun.Started(GameRun.Canvas, "ui_4/tower/TowerFloorDetail");
            Assert.True(_game.Shown("第一层"));
            Assert.Null(PlayerHost.Find("TowerClimbingMainUI(Clone)"));

            _game.Click(floor, "obj_btn_sure");
            FightReadyModel fight = _game.Model<FightReadyModel>(FightReadyModel.NAME);
            Assert.Equal(100, fight.FightType);
            Assert.Same(role, fight.TowerRoleDic[0]);
            Assert.NotNull(GameRun.Started(GameRun.Canvas, "ui/fighting/fightingnew/FinghtingScene"));
        }

        [Fact]
        public void TheTowerRankListShowsTheServersRanksAndWorshipsTheFirst()
        {
            TowerClimbingModel tower = _game.Model<TowerClimbingModel>(TowerClimbingModel.NAME);
            tower.CurTowerType = 2;
            tower.Today_Likes = 0;
            GameObject main = _game.Open("ui_4/tower/TowerClimbingMainUI", TowerClimbingMainView.NAME);

            _game.Click(main, "obj_btn_paihang");
            GameObject rank = GameRun.Started(GameRun.Canvas, "ui_4/tower/rankLIst/TowerRankListUI");
            Dictionary<string, GameObject> nodes = rank.GetComponent<MVCSView>().objDic;
            // the server's answer to the request (no one ranked yet)
            _game.RunUntil(() => nodes["obj_player_ranking"].GetComponent<UILabel>().text == "未上榜");

            AckGetTowerRank ranks = new AckGetTowerRank { RankId = 5, Floor = 3 };
            ranks.RankList.Add(new TowerRankInfo { RankId = 1, Floor = 12, Uid = 20001, Menpai = "太初门", Likes = 3 });
            ranks.RankList.Add(new TowerRankInfo { RankId = 4, Floor = 5, Uid = 20004, Menpai = "青云门" });
            _game.Service<HotFix_XXGame.TowerClimbingService>(HotFix_XXGame.TowerClimbingService.NAME).netDataHandler(new Packet { Command = Command.CmdGetTowerRank, Body = ranks.ToByteString() });
            Assert.Equal("5", nodes["obj_player_ranking"].GetComponent<UILabel>().text);
            Assert.Equal("太初门", nodes["obj_first_name"].GetComponent<UILabel>().text);
            Assert.Equal("12层", nodes["obj_first_level"].GetComponent<UILabel>().text);
            Assert.NotNull(GameRun.Started(nodes["obj_grid"].transform, "TowerRankListItem"));

            GameModel game = _game.Model<GameModel>(GameModel.NAME);
            int money = game.money;
            _game.Click(rank, "obj_btn_1");
            Assert.Equal(money + 100, game.money);
            Assert.Contains("灵石  +100", _game.Toasts);
            Assert.Equal(1, tower.Today_Likes);
        }

        private static MapEventVo MapEvent(string id, int type, string content, params string[] next)
        {
            return new MapEventVo { Id = id, ActEventType = type, Content = content, Condition = "", NextIds = next, MutexProb = "" };
        }

        [Fact]
        public void AMapPlotOffersItsChoicesAndThePickedOneRuns()
        {
            EnterMap();
            // a plot point: a line, then two choices; picking the herb gives three of it
            Dictionary<string, MapEventVo> events = _game.Model<ConfigModel>(ConfigModel.NAME).MapEventVoDic;
            events["900001"] = MapEvent("900001", 10, "路边有一株灵草", "900002", "900003");
            events["900002"] = MapEvent("900002", 13, "采下灵草", "900004");
            events["900003"] = MapEvent("900003", 13, "离开");
            MapEventVo gain = MapEvent("900004", 51, "获得灵草");
            gain.ActEventId = 106020;
            gain.ActEventNum = 3;
            events["900004"] = gain;
            NewItemService items = _game.Service<NewItemService>(NewItemService.NAME);
            int herbs = items.GetCountByItemId(106020);
            HotFix_XXGame.MapEventService service = _game.Service<HotFix_XXGame.MapEventService>(HotFix_XXGame.MapEventService.NAME);
            GameObject ui = PlayerHost.Find("MapEventMainUI(Clone)");
            Dictionary<string, GameObject> nodes = ui.GetComponent<MVCSView>().objDic;

            // the player reaches the plot point: the map service hands it to the event system
            _game.Service<MapService>(MapService.NAME).TriggerEvent(new Map.GridData { Touch = 7, TouchId = 900001, WordPosX = 6, WordPosY = 3 });
            DZJService typer = _game.Service<DZJService>(DZJService.NAME);
            _game.RunUntil(() => nodes["obj_content"].GetComponent<UILabel>().text == "路边有一株灵草" && !typer.isRun);

            _game.Click(ui, "obj_zsy_bl_click");
            _game.RunUntil(() => nodes["obj_btn_bg_2"].activeInHierarchy);
            string[] choices = { nodes["obj_btn_bg_1"].GetComponentInChildren<UILabel>().text, nodes["obj_btn_bg_2"].GetComponentInChildren<UILabel>().text };
            Assert.Contains("采下灵草", choices);
            Assert.Contains("离开", choices);

            _game.Click(ui, choices[0] == "采下灵草" ? "obj_btn_bg_1" : "obj_btn_bg_2");
            _game.RunUntil(() => !service.IsEventRunning);
            Assert.Equal(herbs + 3, items.GetCountByItemId(106020));
            Assert.False(nodes["obj_btn_grid"].activeSelf);
        }

        [Fact]
        public void WalkingBackToTheEntranceOffersTheWayHome()
        {
            GameObject player = EnterMap();
            SingleMapModel map = _game.Model<SingleMapModel>(SingleMapModel.NAME);
            Vector2 entrance = map.getCenterPointByWordPoint(new Vector2(3, 0));
            List<Vector2> away = new[] { 4, 5 }.Select(x => map.getCenterPointByWordPoint(new Vector2(x, 0))).ToList();
            Vector2 end = away[1];
            _game.Events.Dispatch(GlobalEvent.MAP_PLAY_MOVE_ANIMATION, away);
            _game.RunUntil(() => (Vector2)player.transform.localPosition == end);
            Assert.Null(PlayerHost.Find("ConfirmPopup(Clone)"));

            _game.Events.Dispatch(GlobalEvent.MAP_PLAY_MOVE_ANIMATION, new List<Vector2> { map.getCenterPointByWordPoint(new Vector2(4, 0)), entrance });
            _game.RunUntil(() => GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup") != null);
            Assert.True(_game.Shown("是否返回门派？"));
        }

        [Fact]
        public void TheTransferToTaiChuMenUnlocksTheSectAndTheSideHall()
        {
            DaDianModel hall = _game.Model<DaDianModel>(DaDianModel.NAME);
            Assert.False(hall.MPVODic[2].isUnlock);
            Assert.False(_game.Model<BuildUnlockModel>(BuildUnlockModel.NAME).IsUnclock(BuildName.Piandian));
            EnterMap();

            Tap(10, -6);
            _game.RunUntil(() => GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup") != null);
            Assert.True(_game.Shown("是否传送到 太初门"));
            _game.Click(GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup"), "obj_btn_sure");
            _game.RunUntil(() => _game.Model<MapModel>(MapModel.NAME).curMapId == 203 && PlayerHost.Find("MapLoadingUI(Clone)") == null);

            Assert.True(hall.MPVODic[2].isUnlock);
            Assert.True(_game.Model<BuildUnlockModel>(BuildUnlockModel.NAME).IsUnclock(BuildName.Piandian));
            Assert.True(_game.Model<BuildUnlockModel>(BuildUnlockModel.NAME).UnclockDic[BuildName.Piandian].IsUnlock);
            // the sect's own disciples, one a post, whom an undercover disciple may meet
            Assert.NotEmpty(_game.Service<MPRoleService>(MPRoleService.NAME).GetMPRoles(2));
        }
    }
}
