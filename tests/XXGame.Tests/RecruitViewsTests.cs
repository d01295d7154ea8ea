/*
 * Drives the recruiting hall, training hall, production building and beginner's guide screens the
 * way a player would. Helpers open a screen by dispatching the same CREAT_OPEN_UI or
 * CREAT_GAME_OBJ event the main screen uses, find the started prefab under the canvas, and click
 * named nodes; each test then checks model fields and toasts. The constructor puts the production
 * building, the main hall and the player's attributes in the state a login leaves. The Disciple,
 * Candidate and training helpers build model data as the login hands it over. All models belong to
 * the one GameRun fixture shared by the class, so each test first resets the counters and amounts
 * it relies on.
 */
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
    /// <summary>The recruiting hall (闻贤楼), the training hall (定世斋) and the beginner's guide.</summary>
    public class RecruitViewsTests : ScreensSetup, IClassFixture<GameRun>
    {
        /// <summary>
        /// These are the fixture's own model objects, cached per test instance. Changes made
        /// through them persist into later tests of the class.
        /// </summary>
        private readonly GameModel gameModel;
        private readonly NewRoleModel roles;
        private readonly GetRoleModel getRole;
        private readonly DaDianModel mainHall;
        private readonly ConfigModel config;
        private readonly ExperienceModel experience;

        /// <summary>
        /// pastGuide is passed as true. The two guide tests set nowYDIndex back to XS_DIZI
        /// themselves.
        /// </summary>
        public RecruitViewsTests(GameRun game) : base(game, pastGuide: true)
        {
            gameModel = Model<GameModel>(GameModel.NAME);
            roles = Model<NewRoleModel>(NewRoleModel.NAME);
            getRole = Model<GetRoleModel>(GetRoleModel.NAME);
            mainHall = Model<DaDianModel>(DaDianModel.NAME);
            config = Model<ConfigModel>(ConfigModel.NAME);
            experience = Model<ExperienceModel>(ExperienceModel.NAME);
            // the production building, the main hall (once a game) and the player's attributes as the login hands them over
            Model<GJGModel>(GJGModel.NAME).initFirstData(new BuildingProductInfo { Lv = 1 });
            // xUnit builds a new instance of this class for every test while the fixture lives on.
            // The main hall is therefore set up only while its MaxRoleNum is still 0, which is on
            // the first test.
            if (mainHall.MaxRoleNum == 0)
            {
                mainHall.initFirstData(new BuildingCommonInfo { Lv = 1, ExInfo = "{}" });
            }
            Model<UserAttributeModel>(UserAttributeModel.NAME).LoadData(new UserAttrib(), new Google.Protobuf.Collections.RepeatedField<UserAttribTemp>());
        }

        /// <summary>The screen of this prefab path the click opens on the canvas (not one standing before it).</summary>
        private GameObject Opens(string path, GameObject screen, string node)
        {
            // The clone's name is the prefab's file name plus (Clone); for example,
            // ui_4/compop/ConfirmPopup gives ConfirmPopup(Clone).
            string name = path.Substring(path.LastIndexOf('/') + 1) + "(Clone)";
            // Only clones whose view already has its objDic count, so a screen still being built
            // is not returned.
            Func<List<GameObject>> all = () => Enumerable.Range(0, GameRun.Canvas.childCount).Select(i => GameRun.Canvas.GetChild(i).gameObject)
                .Where(g => g.name == name && g.GetComponent<MVCSView>()?.objDic != null).ToList();
            // Screens of that name already on the canvas are taken before the click and excluded,
            // so a popup left open earlier is never returned.
            List<GameObject> before = all();
            _game.Click(screen, node);
            // Steps the player loop until a new clone appears, up to the limit of 120. If none
            // appears, FirstOrDefault returns null.
            PlayerLoop.RunUntil(() => all().Except(before).Any(), 120);
            return all().Except(before).FirstOrDefault();
        }

        /// <summary>The recruiting hall as the recruit building of the main screen opens it, on its main floor of candidates.</summary>
        private GameObject Floor(out GameObject hall)
        {
            // This is the event the main screen's recruit building sends. The hall then starts its
            // main floor inside obj_parent_zmdz, which is where the tests click.
            _game.Events.Dispatch(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/zmdz/GetRoleUI_1", GameRun.Canvas, GetRoleMainUIView.NAME));
            hall = GameRun.Started(GameRun.Canvas, "ui_4/zmdz/GetRoleUI_1");
            GameObject floor = GameRun.Started(Node(hall, "obj_parent_zmdz").transform, "ui_4/zmdz/zmdz_zhulouUI");
            Assert.NotNull(floor);
            return floor;
        }

        /// <summary>The training hall as the training building of the main screen opens it: its list of the day's trainings.</summary>
        private GameObject Trainings()
        {
            // Uses CREAT_GAME_OBJ, not CREAT_OPEN_UI, as the training building does. The list
            // prefab then starts inside obj_parent_renwu.
            _game.Events.Dispatch(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/renwu/renwu_list_MainUI", GameRun.Canvas, DingShiZhaiMainUIView.NAME));
            GameObject hall = GameRun.Started(GameRun.Canvas, "ui_4/renwu/renwu_list_MainUI");
            GameObject list = GameRun.Started(Node(hall, "obj_parent_renwu").transform, "ui_4/renwu/renwu_list");
            return list;
        }

        /// <summary>A disciple on the day's first training (of this status and end), as the login hands them over.</summary>
        private RoleVO OnTraining(string id, int status, int end)
        {
            // Server time is set to the real clock, so CurrentServerTime and the times built from
            // it lie near now.
            gameModel.serverTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            RoleVO disciple = Disciple(id, tfid: 0);
            // workType 600 with workChildType 0 ties the disciple to the training entry of Id 0
            // built below.
            disciple.workType = 600;
            disciple.workChildType = 0;
            // Builds one training entry of Id 0 for the first key of the training table, with the
            // given status and end time. refTime is set 86400 seconds past the server time.
            experience.InitData("{\"maxjj\":0,\"showCount\":1,\"refNum\":0,\"refTime\":" + (gameModel.CurrentServerTime + 86400) + ",\"Extra\":[{\"Id\":0,\"Status\":"
                + status + ",\"EndTime\":" + end + ",\"ExperienceId\":" + config.ExperienceVODic.Keys.First() + ",\"Jj\":0,\"DiZiName\":\"\"}]}");
            return disciple;
        }

        /// <summary>A candidate waiting at the hall's third place, as the login hands him over.</summary>
        private RoleVO Candidate(string id)
        {
            // inZMDZ 1 with inZMDZPos 2 puts him among the hall's candidates at the zero-based
            // place 2, the third.
            RoleVO candidate = Disciple(id, tfid: 0, inZMDZ: 1);
            candidate.inZMDZPos = 2;
            return candidate;
        }

        private GameObject CandidateDetail(RoleVO candidate)
        {
            // weizhi 2 is the same place as the inZMDZPos that Candidate sets.
            return _game.Open("ui_4/zmdz/getRoleDetailUI_4", getRoleDetailView.NAME, new GetRoleData { roleVO = candidate, weizhi = 2 });
        }

        private GameObject Training()
        {
            // Takes the first training item the list starts in its grid.
            GameObject training = GameRun.Started(Node(Trainings(), "obj_renwu_Grid").transform, "ui_4/renwu/renwu_item_4");
            Assert.NotNull(training);
            return training;
        }

        [Fact]
        public void RecruitingACandidateSpendsHisJadeAndPutsHimInTheHallUnlessTheJadeIsShort()
        {
            // refreshNum 0 makes the next refresh a free one, whatever earlier tests left.
            getRole.refreshNum = 0;
            GameObject floor = Floor(out _);

            // the free refresh calls three candidates from the role table to the three places
            _game.Click(floor, "obj_btn_change");
            Assert.Equal(1, getRole.refreshNum);
            Assert.Equal(3, roles.WXGRoles.Count);
            GameObject item = GameRun.Started(Node(floor, "obj_pos0").transform, "ui/getRole/RoleItem");
            // getRoleDic()[0] is the candidate of the first place, whose item shows his name.
            RoleVO candidate = getRole.getRoleDic()[0];
            Assert.Equal(candidate.name, Text(item, "obj_name_0"));

            _game.Click(item, "obj_man_0");
            GameObject detail = GameRun.Started(GameRun.Canvas, "ui_4/zmdz/getRoleDetailUI_4");
            Assert.Equal(candidate.money.ToString(), Text(detail, "obj_lab_money"));

            // One jade below his price: the recruit is refused with a toast, and neither the roles
            // nor the jade change.
            gameModel.rmb = candidate.money - 1;
            _game.Click(detail, "obj_zm0");
            Assert.Contains("仙玉不足，无法招募", Toasts);
            Assert.False(roles.DDRoles.ContainsKey(candidate.DBId));
            Assert.Equal(candidate.money - 1, gameModel.rmb);

            // His price plus 5: after the recruit exactly 5 is left, and he moves from WXGRoles to
            // DDRoles. The detail also closes and the first place empties.
            gameModel.rmb = candidate.money + 5;
            _game.Click(detail, "obj_zm0");
            Assert.Equal(5, gameModel.rmb);
            Assert.True(roles.DDRoles.ContainsKey(candidate.DBId));
            Assert.False(roles.WXGRoles.ContainsKey(candidate.DBId));
            Assert.Null(GameRun.Started(GameRun.Canvas, "ui_4/zmdz/getRoleDetailUI_4"));
            Assert.Equal(0, Node(floor, "obj_pos0").transform.childCount);
        }
        [Fact]
        public void TrainingHallSendsAPickedDiscipleOnATrainingOfHisRealmAndRefusesOneFarAboveIt()
        {
            RoleVO disciple = Disciple("recruit-test-trainee", "试炼弟子", 0);
            // Clearing the list and its refresh time at curMaxJJ 0 leaves opening the hall to fill
            // a new list, which the Count check confirms.
            experience.ExperienceDataDic.Clear();
            experience.RefreshTime = 0;
            experience.curMaxJJ = 0;

            GameObject training = Training();
            Assert.True(experience.ExperienceDataDic.Count > 0);
            int trainingId = training.GetComponent<RenWuItem>().dat.expVosId;

            _game.Click(training, "obj_role_click");
            GameObject pick = GameRun.Started(GameRun.Canvas, "ui_4/Selectdisciple/PickRoleToActionUI");
            Assert.NotNull(GameRun.Started(Node(pick, "obj_roleItem_Grid").transform, "ui_4/Selectdisciple/PickRoleItemUI"));
            GameObject item = Node(pick, "obj_roleItem_Grid").GetComponentsInChildren<MVCSView>()
                .Select(v => v.gameObject).First(g => Text(g, "obj_roleName") == disciple.name);
            _game.Click(item, "obj_xinxiBg");

            // This is the realm the training asks for. Level 201 is refused, while level realm ×
            // 10 + 1 is accepted, e.g. 21 for realm 2.
            int realm = experience.ExperienceDataDic[trainingId].Jj;
            disciple.lv = 201;
            _game.Click(pick, "obj_btn_sure");
            Assert.Contains("弟子境界未满足历练境界要求", Toasts);
            Assert.Equal(0, disciple.workType);

            disciple.lv = realm * 10 + 1;
            _game.Click(pick, "obj_btn_sure");
            Assert.Equal(600, disciple.workType);
            Assert.Equal(trainingId, disciple.workChildType);
            // Sending him sets workType 600, sets workChildType to the training's id, sets the
            // training's status to 0 and shows its recall button.
            Assert.Equal(0, experience.ExperienceDataDic[trainingId].Status);
            Assert.True(Node(training, "obj_zhaohui_btn").activeSelf);
        }
        [Fact]
        public void GuideStepOnTheRecruitBuildingClosesWithItsButtonAndTheGuideMovesOn()
        {
            // a new player's guide at its first step (recruit disciples)
            gameModel.nowYDIndex = (int)XSYDType.XS_DIZI;
            gameModel.nowRealYDIndex = (int)XSYDType.XS_DIZI;

            // With both indexes at XS_DIZI, the main screen puts up the guide screen on opening.
            GameObject main = OpenMainScreen();
            Assert.NotNull(GameRun.Started(GameRun.Canvas, "ui_4/xsyd/xsydUI"));

            _game.Click(main, "obj_btn_getRole");
            Assert.Empty(UnityEngine.Object.FindObjectsOfType<XsydUIView>());
            // The click closes the guide and moves nowYDIndex to the first next step of XS_DIZI in
            // the guide table.
            Assert.Equal(config.XsydNodeVODic[(int)XSYDType.XS_DIZI].next[0], gameModel.nowYDIndex);
            Assert.NotNull(GameRun.Started(GameRun.Canvas, "ui_4/zmdz/GetRoleUI_1"));
        }
        [Fact]
        public void HallUpperFloorGivesTheTalentMarkRewardOnlyOnceThreeMarksAreCollected()
        {
            // Stage 0 with two marks collected, while the first reward needs three.
            getRole.CollectStage = 0;
            mainHall.collectTianfuList.Clear();
            mainHall.collectTianfuList.AddRange(new[] { 1, 2 });
            Floor(out GameObject hall);

            _game.Click(hall, "obj_nbtn_tit_1");
            GameObject floor = GameRun.Started(Node(hall, "obj_parent_zmdz").transform, "ui_4/zmdz/zmdz_fulouUI");
            _game.Click(floor, "obj_btn_JL");
            GameObject rewards = GameRun.Started(GameRun.Canvas, "ui_4/zmdz/zmdz_fuloujiangli");
            // The hall is hidden at alpha 0 while the rewards screen is open.
            Assert.Equal(0, hall.GetComponent<UIPanel>().alpha);
            Transform grid = Node(rewards, "obj_fuloujiangli_grid").transform;
            Assert.NotNull(GameRun.Started(grid, "ui_4/zmdz/getjiangli_item"));
            // The reward's label shows x followed by the first row's moneyCount.
            Assert.Contains(grid.GetComponentsInChildren<UILabel>(), l => l.text == "x" + config.TianfuCollectVODic[1].moneyCount);

            int jade = gameModel.rmb;
            _game.Click(rewards, "obj_lingqu_btn");
            Assert.Contains("你还未达到领取该奖励的天赋数目", Toasts);
            Assert.Equal(0, getRole.CollectStage);
            Assert.Equal(jade, gameModel.rmb);

            // A third mark makes the same click pay moneyCount jade and move CollectStage to 1.
            mainHall.collectTianfuList.Add(3);
            _game.Click(rewards, "obj_lingqu_btn");
            Assert.Equal(1, getRole.CollectStage);
            Assert.Equal(jade + config.TianfuCollectVODic[1].moneyCount, gameModel.rmb);
        }
        [Fact]
        public void ProductionHeadIsPickedFromTheFreeDisciplesAndOneInTrainingIsRefused()
        {
            GJGModel gjg = Model<GJGModel>(GJGModel.NAME);
            // two disciples of the hall as the login hands them over: one away on a training, one free
            RoleVO away = Disciple("recruit-test-away", "历练弟子", 0);
            // workType 600 marks him away on a training, as OnTraining sets it.
            away.workType = 600;
            RoleVO free = Disciple("recruit-test-free", "空闲弟子", 0);

            GameObject building = _game.Open("ui_4/gjg/GjgBuildUI", "GjgUIView");
            _game.Click(building, "obj_btn_ChiefINdisciple1");
            GameObject pick = GameRun.Started(GameRun.Canvas, "ui_4/Selectdisciple/SelectdiscipleUI");
            Transform grid = Node(pick, "obj_Indisciple_Grid").transform;
            Assert.NotNull(GameRun.Started(grid, "ui_4/Selectdisciple/DiscipleItemUI"));
            Func<RoleVO, GameObject> itemOf = role => grid.GetComponentsInChildren<MVCSView>()
                .Select(v => v.gameObject).First(g => Text(g, "obj_roleName") == role.name);

            _game.Click(itemOf(away), "obj_xinxiBg");
            Assert.Contains("弟子历练中,无法操作", Toasts);

            _game.Click(itemOf(free), "obj_xinxiBg");
            // Picking the free one shows obj_shengchan_allAdd. Confirming closes the picker, sets
            // his workType to 1 and makes him the building's firstRole, while the away one keeps
            // 600.
            Assert.True(Node(pick, "obj_shengchan_allAdd").activeSelf);
            _game.Click(pick, "obj_btn_sure");
            Assert.Null(GameRun.Started(GameRun.Canvas, "ui_4/Selectdisciple/SelectdiscipleUI"));
            Assert.Equal(1, free.workType);
            Assert.Same(free, gjg.firstRole);
            Assert.Equal(600, away.workType);
        }
        [Fact]
        public void RefreshingPastTheFreeOnesCostsSpiritStonesAndIsRefusedWithoutThem()
        {
            getRole.refreshNum = 0;
            // With no spirit stones, only the free refreshes can go through.
            gameModel.money = 0;
            GameObject floor = Floor(out _);

            // the day's two free refreshes, then the third one's price
            _game.Click(floor, "obj_btn_change");
            _game.Click(floor, "obj_btn_change");
            Assert.Equal(2, getRole.refreshNum);
            // This is the third refresh's price shown on the floor: 50 + 3 × 30 = 140.
            int cost = 50 + 3 * 30;
            Assert.Equal(cost.ToString(), Text(floor, "obj_lab_xiaohao"));
            List<string> before = roles.WXGRoles.Keys.ToList();
            Assert.Equal(3, before.Count);

            // With 139 stones the refresh is refused with a toast. The count stays 2 and the same
            // three candidates remain.
            gameModel.money = cost - 1;
            _game.Click(floor, "obj_btn_change");
            Assert.Contains("灵石不足，无法刷新", Toasts);
            Assert.Equal(2, getRole.refreshNum);
            Assert.Equal(before, roles.WXGRoles.Keys.ToList());

            // With 147 stones, 140 are spent and 7 are left, and the count becomes 3. None of the
            // three new candidates' keys match the old ones.
            gameModel.money = cost + 7;
            _game.Click(floor, "obj_btn_change");
            Assert.Equal(7, gameModel.money);
            Assert.Equal(3, getRole.refreshNum);
            Assert.Equal(3, roles.WXGRoles.Count);
            Assert.Empty(roles.WXGRoles.Keys.Intersect(before));
        }
        [Fact]
        public void AFinishedTrainingPaysItsSpiritStonesAndFreesItsDisciple()
        {
            // the login hands over a disciple back from the day's first training
            RoleVO disciple = OnTraining("recruit-test-returned", 2, 10);
            int trainingId = config.ExperienceVODic.Keys.First();
            // The pay is the training's first award count plus the first base award. Status 2 with
            // end time 10 is a training already over.
            int pay = config.ExperienceVODic[trainingId].awardCount[0] + config.ExperienceBaseAward[0];
            gameModel.money = 5;

            GameObject training = Training();
            Assert.True(Node(training, "obj_lingqu_btn").activeSelf);

            // Collecting adds the pay to the 5 stones and toasts it. It also sets the entry's
            // status to 3, frees the disciple and hides the button.
            _game.Click(training, "obj_lingqu_btn");
            Assert.Equal(5 + pay, gameModel.money);
            Assert.Contains("灵石  +" + pay, Toasts);
            Assert.Equal(3, experience.ExperienceDataDic[0].Status);
            Assert.Equal(0, disciple.workType);
            Assert.False(Node(training, "obj_lingqu_btn").activeSelf);
        }
        [Fact]
        public void ANewSectNameOfOneCharacterIsRefused()
        {
            // Keeps the sect name from before the attempt, which a refused name must leave
            // unchanged.
            string sectName = gameModel.mpName;
            // the start opens the sect's founding for a new player
            _game.Events.Dispatch(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/xsyd/CreatMPUI", GameRun.Canvas, NewUIView.NAME));
            GameObject founding = GameRun.Started(GameRun.Canvas, "ui_4/xsyd/CreatMPUI");
            // Choosing the man and confirming the sex shows the naming panel, which the alpha of 1
            // confirms.
            _game.Click(founding, "obj_man");
            _game.Click(founding, "obj_sexOKBtn");
            Assert.Equal(1, Node(founding, "obj_mpname").GetComponent<UIPanel>().alpha);

            // A single character is refused with a toast, and the founding screen stays open.
            Node(founding, "obj_Input").GetComponent<UIInput>().value = "门";
            _game.Click(founding, "obj_ok");
            Assert.Contains("门派名称不可少于2个中文字", Toasts);
            Assert.Equal(sectName, gameModel.mpName);
            Assert.NotNull(GameRun.Started(GameRun.Canvas, "ui_4/xsyd/CreatMPUI"));
        }
        [Fact]
        public void TrainingListRefreshIsConfirmedAndPaidAndRefusedWithoutTheStones()
        {
            experience.refreshCount = 0;
            GameObject list = Trainings();
            // The price for the current highest realm, taken from the first column of its refresh
            // row.
            int cost = config.ExperienceRefreshData[experience.curMaxJJ][0];

            // the refresh asks first; its yes is refused without the stones
            gameModel.money = cost - 1;
            // Opens skips any confirm popup already on the canvas and returns only the one this
            // click starts.
            GameObject ask = Opens("ui_4/compop/ConfirmPopup", list, "obj_shuaxin_btn");
            Assert.Contains(cost.ToString(), Text(ask, "obj_label_des"));
            // One stone short: the yes is refused and refreshCount stays 0.
            _game.Click(ask, "obj_btn_sure");
            Assert.Contains("灵石不足，无法刷新", Toasts);
            Assert.Equal(0, experience.refreshCount);

            // With the cost plus 3, the second confirm leaves 3 stones and counts one refresh.
            gameModel.money = cost + 3;
            _game.Click(Opens("ui_4/compop/ConfirmPopup", list, "obj_shuaxin_btn"), "obj_btn_sure");
            Assert.Equal(3, gameModel.money);
            Assert.Equal(1, experience.refreshCount);
        }
        [Fact]
        public void TheDaysTalentRecruitGivesACollectedTalentOnceAndNeedsACollectedMark()
        {
            // The day's talent recruit is unused and no marks are collected. Other candidates at
            // place 2 are removed so only this one stands there.
            getRole.zmdzUseTianfuCount = 0;
            mainHall.collectTianfuList.Clear();
            foreach (RoleVO other in roles.WXGRoles.Values.Where(r => r.inZMDZPos == 2).ToList())
            {
                roles.WXGRoles.Remove(other.DBId);
            }
            RoleVO candidate = Candidate("recruit-test-talented");
            // Jade equal to his price, so only the talent rule can refuse the recruit.
            gameModel.rmb = candidate.money;
            GameObject detail = CandidateDetail(candidate);

            _game.Click(detail, "obj_tianfu");
            Assert.Contains("未收集人道印记", Toasts);
            Assert.False(roles.DDRoles.ContainsKey(candidate.DBId));

            // With mark 7 collected, the talent recruit takes him and gives him talent 7. It also
            // counts the day's use and shows that mark's sprite.
            mainHall.collectTianfuList.Add(7);
            _game.Click(detail, "obj_tianfu");
            Assert.True(roles.DDRoles.ContainsKey(candidate.DBId));
            Assert.Equal(7, candidate.tfid);
            Assert.Equal(1, getRole.zmdzUseTianfuCount);
            Assert.Equal("tianfu-7-zi", Node(detail, "obj_tianfu_name").GetComponent<UISprite>().spriteName);
            Assert.True(Node(detail, "obj_queding").activeSelf);

            // once a day: the next candidate's talent recruit is refused
            _game.Click(detail, "obj_queding");
            // The next candidate at the same place, opened after the first detail is closed with
            // obj_queding.
            detail = CandidateDetail(Candidate("recruit-test-next"));
            _game.Click(detail, "obj_tianfu");
            Assert.Contains("每日机会已使用，请等待刷新", Toasts);
        }
        [Fact]
        public void HallLevelUpSpendsItsGoodsUnlessTheMainHallCapsIt()
        {
            GJGModel gjg = Model<GJGModel>(GJGModel.NAME);
            // Hall and main hall are both at level 1, so the level-up is refused and its screen
            // never opens.
            getRole.lv = 1;
            mainHall.lv = 1;
            GameObject floor = Floor(out _);

            _game.Click(floor, "obj_btn_lvup");
            Assert.Contains("建筑等级已达上限，请先提升大殿等级", Toasts);
            Assert.Null(GameRun.Started(GameRun.Canvas, "ui_4/BuildLvUp/BuildLvUpUI"));

            // with the main hall a level higher and the goods in store, the upgrade takes them
            mainHall.lv = 2;
            // Each good needed for level 2 is stocked one above its need, so after the upgrade
            // every store holds 1.
            LvupNeedVO need = getRole.needBuildLvup();
            Assert.NotEmpty(need.proIdArr);
            for (int i = 0; i < need.proIdArr.Length; i++)
            {
                gjg.proDic()[need.proIdArr[i]].num = need.proNumArr[i] + 1;
            }
            _game.Click(floor, "obj_btn_lvup");
            GameObject upgrade = GameRun.Started(GameRun.Canvas, "ui_4/BuildLvUp/BuildLvUpUI");
            _game.Click(upgrade, "obj_btn_tisheng");
            Assert.Equal(2, getRole.lv);
            for (int i = 0; i < need.proIdArr.Length; i++)
            {
                Assert.Equal(1, gjg.proDic()[need.proIdArr[i]].num);
            }
        }
        [Fact]
        public void GuideSkipButtonEndsTheWholeGuide()
        {
            gameModel.nowYDIndex = (int)XSYDType.XS_DIZI;
            gameModel.nowRealYDIndex = (int)XSYDType.XS_DIZI;
            // a new player: the login tells none of the guide's gifts (the gongti/gongfa books, the alchemy and casting goods) given yet
            gameModel.nowYDmaterialIndex.RemoveAll(new[] { 29001, 30, 391 }.Contains);
            NewItemService items = Service<NewItemService>(NewItemService.NAME);
            int[] books = { 600085, 700005, 700014 };
            // Counts of the three books before the skip; each must rise by exactly one.
            int[] held = books.Select(items.GetCountByItemId).ToArray();
            // a step of the guide pointing at the recruit building, as the main screen puts it up
            _game.Events.Dispatch(GlobalEvent.XSYD, new XSYDDataVO((int)XSYDType.XS_DIZI, null));
            GameObject guide = GameRun.Started(GameRun.Canvas, "ui_4/xsyd/xsydUI");

            _game.Click(guide, "obj_tg");
            Assert.Empty(UnityEngine.Object.FindObjectsOfType<XsydUIView>());
            // The skip sets both guide indexes to 44 and turns the guide service's isXSYD off.
            Assert.Equal(44, gameModel.nowYDIndex);
            Assert.Equal(44, gameModel.nowRealYDIndex);
            Assert.False(Service<XSYDService>(XSYDService.NAME).isXSYD);
            // the skip hands out every gift of the guide: the books reach the bag's gongti and gongfa tabs, the hall counts them got
            Assert.Equal(held.Select(n => n + 1), books.Select(items.GetCountByItemId));
            NewItemModel bag = Model<NewItemModel>(NewItemModel.NAME);
            Assert.Contains(bag.GtItemVos.Values, b => b.itemId == 600085);
            Assert.Equal(2, bag.GfItemVos.Values.Select(b => b.itemId).Intersect(books).Count());
            DaDianModel hall = Model<DaDianModel>(DaDianModel.NAME);
            // The hall's lists hold 85, 5 and 14, matching the ends of the three book ids.
            Assert.True(hall.gtGetList.Contains(85) && hall.gfGetList.Contains(5) && hall.gfGetList.Contains(14));
            // All three gift indexes removed above are back in the list afterwards.
            Assert.Subset(new HashSet<int>(gameModel.nowYDmaterialIndex), new HashSet<int> { 29001, 30, 391 });
        }
        [Fact]
        public void RecallingADiscipleFromATrainingIsConfirmedAndFailsTheTraining()
        {
            // the login hands over a disciple half-way through the day's first training
            RoleVO disciple = OnTraining("recruit-test-training", 0, 60);
            // He started now and needs 3600 seconds, and the entry's status is 0, so the training
            // is still running.
            disciple.weipaiStartTime = gameModel.CurrentServerTime;
            disciple.weipaiNeedTime = 3600;

            GameObject training = Training();
            Assert.True(Node(training, "obj_zhaohui_btn").activeSelf);

            // The recall asks first, and he stays on the training with workType 600 until yes is
            // clicked.
            GameObject ask = Opens("ui_4/compop/ConfirmPopup", training, "obj_zhaohui_btn");
            Assert.Equal(600, disciple.workType);
            _game.Click(ask, "obj_btn_sure");
            // Yes sets the training's status to 1 and frees him, hiding the recall button.
            Assert.Equal(1, experience.ExperienceDataDic[0].Status);
            Assert.Equal(0, disciple.workType);
            Assert.False(Node(training, "obj_zhaohui_btn").activeSelf);
        }
    }
}
