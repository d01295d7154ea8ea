/*
 * Drives the task, achievement, sect affair, mail, sign-in, lot draw, card draw, chat, live stream
 * and friend screens of a logged-in guest by opening prefabs and clicking named nodes. Each test
 * checks what the screen shows and what the models hold afterwards. The constructor waits for the
 * server's daily task list and pushes every task's refresh time an hour ahead, so no refresh
 * resets statuses while a test runs. Item finds a list entry by its label text once the list has
 * been built. OtherPlayer and Send act as a second client that talks protobuf packets to the same
 * local server over a raw WebSocket.
 */
using System;
using System.Linq;
using System.Net.WebSockets;
using System.Threading;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.views;
using HotFix_XXGame.views.ActivityUI;
using HotFix_XXGame.views.task;
using Google.Protobuf;
using ILRuntimeMVCS;
using UnityEngine;
using Xiuxian.Zhangmen.Road;
using Xunit;

namespace XXGame.Tests
{
    /// <summary>The tasks, mail, sign-in, lot draw, chat, live stream and friend screens of a logged-in guest.</summary>
    public class SocialViewsTests : ScreensSetup, IClassFixture<WorldGame>
    {
        private readonly GameModel _gameModel;

        public SocialViewsTests(WorldGame game) : base(game)
        {
            _gameModel = Model<GameModel>(GameModel.NAME);
            // the server's task list arrived (the main screen's guide tasks are set over it), not due for a refresh
            DailyTaskModel tasks = Model<DailyTaskModel>(DailyTaskModel.NAME);
            // The tests read dailyTaskVos[0] and [1], so the list must hold at least two entries
            // before any of them starts.
            game.RunUntil(() => tasks.dailyTaskVos.Count > 1);
            // Weekly tasks get the same treatment as daily ones, so neither list is refreshed by
            // the server mid-test.
            foreach (DailyTaskVo vo in tasks.dailyTaskVos.Concat(tasks.weekTaskVos))
                vo.m_TaskUpdateTime = (int)_gameModel.serverTime + 3600;
        }

        /// <summary>The item of the list whose label shows the text, once it has started.</summary>
        private GameObject Item(GameObject grid, string node, string text)
        {
            // The search includes inactive labels, and a label counts only if both its node name
            // and its text match.
            Func<UILabel> find = () => grid.GetComponentsInChildren<UILabel>(true).FirstOrDefault(l => l.name == node && l.text == text);
            // Waits for the label to exist; the list builds its items over several frames.
            _game.RunUntil(() => find() != null);
            // The label's parent is taken as the list item, which holds the buttons and status
            // nodes the tests click and check.
            return find().transform.parent.gameObject;
        }

        [Fact]
        public void TaskScreenClaimsAFinishedDailyTaskAndSendsAnUnfinishedOneBackToTheMap()
        {
            DailyTaskModel tasks = Model<DailyTaskModel>(DailyTaskModel.NAME);
            DailyTaskVo done = tasks.dailyTaskVos[0];
            DailyTaskVo open = tasks.dailyTaskVos[1];
            // Progress equal to the goal with status -1 makes this task finished but not yet
            // claimed.
            done.m_dailyTaskTimeNum = done.m_finashTaskNum;
            done.m_status = -1;
            open.m_dailyTaskTimeNum = 0;
            open.m_status = -1;
            // The award is set by hand, an award type of "-1" with a count of 50, so claiming it
            // takes money from 100 to 150.
            done.m_awardType = "-1";
            done.m_awardCount = "50";
            _gameModel.money = 100;

            // opened from the map's task button
            GameObject screen = _game.Open("ui_4/taskNew/Task", TaskMainUIView.NAME, new MapToTask(1));
            // Switches to the daily tab before the grid is read.
            _game.Click(screen, "obj_nbtn_task_1");
            GameObject grid = screen.transform.Find("obj_day/obj_dailygrid").gameObject;
            // One grid child per daily task.
            Assert.Equal(tasks.dailyTaskVos.Count, grid.transform.childCount);

            // The label shows the description with its "_" replaced by the goal count, so the same
            // replacement finds the item.
            GameObject doneItem = Item(grid, "obj_msg", done.m_des.Replace("_", done.m_finashTaskNum.ToString()));
            _game.Click(doneItem, "obj_btnbg");
            // Claiming sets status 1, hides the claim button and shows the claimed mark.
            Assert.Equal(1, done.m_status);
            Assert.Equal(150, _gameModel.money);
            Assert.True(doneItem.transform.Find("obj_status").gameObject.activeSelf);
            Assert.False(doneItem.transform.Find("obj_btnbg").gameObject.activeSelf);

            GameObject openItem = Item(grid, "obj_msg", open.m_des.Replace("_", open.m_finashTaskNum.ToString()));
            // Opened from the map, the unfinished task cannot send the player away and only shows
            // the toast; its status and the money stay unchanged.
            _game.Click(openItem, "obj_btnbg");
            Assert.Equal(-1, open.m_status);
            Assert.Contains("请先结束本次探索", Toasts);
            Assert.Equal(150, _gameModel.money);
        }

        [Fact]
        public void TheDaysEightyActivenessChestGivesTheTowerTicket()
        {
            DailyTaskModel tasks = Model<DailyTaskModel>(DailyTaskModel.NAME);
            // Repeated here so this test does not rely on what the constructor set before another
            // test ran.
            foreach (DailyTaskVo vo in tasks.dailyTaskVos.Concat(tasks.weekTaskVos))
                vo.m_TaskUpdateTime = (int)_gameModel.serverTime + 3600;
            // All activeness chests are reset to -1 before the day's points are built up.
            foreach (ActivityVo chest in tasks.dayActivityVos)
                chest.m_status = -1;
            // the day's tasks claimed up to 75 activeness; the recruiting done, not yet claimed
            DailyTaskVo recruit = tasks.dailyTaskVos.First(v => v.Key == 40008);
            int points = 0;
            // A task is marked claimed while the running total is under 75, so the total stops at
            // the first value reaching 75 or more; the recruiting task is kept out and left
            // finished but unclaimed.
            foreach (DailyTaskVo vo in tasks.dailyTaskVos.Where(v => v != recruit))
            {
                vo.m_status = points < 75 ? 1 : -1;
                points += vo.m_status == 1 ? vo.m_livenessNum : 0;
            }
            recruit.m_dailyTaskTimeNum = recruit.m_finashTaskNum;
            recruit.m_status = -1;
            NewItemService items = Service<NewItemService>(NewItemService.NAME);
            // The ticket count before the chest, to check that exactly one ticket is added.
            int tickets = items.GetCountByItemId(800029);

            GameObject screen = _game.Open("ui_4/taskNew/Task", TaskMainUIView.NAME, new MapToTask(0));
            _game.Click(screen, "obj_nbtn_task_1");
            // Claiming the recruiting task brings activeness to the fourth chest, index 3, whose
            // status turns from -1 to 0, ready to open.
            _game.Click(Item(screen.transform.Find("obj_day/obj_dailygrid").gameObject, "obj_msg", "招募2次弟子"), "obj_btnbg");
            Assert.Equal(0, tasks.dayActivityVos[3].m_status);
            // the chest of 80 opens: its goods, the 八苦塔 ticket among them
            _game.Click(screen, "obj_daychest_3");
            // The chest's goods reach the bag only after the server answers, so the test waits for
            // the count to rise by one.
            _game.RunUntil(() => items.GetCountByItemId(800029) == tickets + 1);
            Assert.Equal(1, tasks.dayActivityVos[3].m_status);
        }

        [Fact]
        public void AnOpenDailyTaskGoesToTheBuildingItIsDoneIn()
        {
            DailyTaskModel tasks = Model<DailyTaskModel>(DailyTaskModel.NAME);
            // recruiting, not done yet: the shipped task goes to the recruit building
            DailyTaskVo recruit = tasks.dailyTaskVos.First(v => v.Key == 40008);
            // No progress and status -1: an open task, which the click must send to where it is
            // done.
            recruit.m_dailyTaskTimeNum = 0;
            recruit.m_status = -1;

            // opened from the main screen's task button
            GameObject screen = _game.Open("ui_4/taskNew/Task", TaskMainUIView.NAME, new MapToTask(0));
            _game.Click(screen, "obj_nbtn_task_1");
            GameObject item = Item(screen.transform.Find("obj_day/obj_dailygrid").gameObject, "obj_msg", recruit.m_des.Replace("_", recruit.m_finashTaskNum.ToString()));
            // Opened from the main screen, the click opens the recruiting screen instead of
            // showing a toast.
            _game.Click(item, "obj_btnbg");
            Assert.NotNull(GameRun.Started(GameRun.Canvas, "ui_4/zmdz/GetRoleUI_1"));
        }

        [Fact]
        public void StoryTaskDetailShowsItsRewardAndIsFollowed()
        {
            TaskModel tasks = Model<TaskModel>(TaskModel.NAME);
            // the story's first task 探听消息 received (the old man's talk hands it out), not followed yet
            TaskVo received = tasks.TaskVoDic[100000];
            // The task's state and follow flag are saved here and restored in finally, since the
            // task table is shared by every test.
            int state = received.TaskState;
            bool follow = received.IsFollow;
            received.TaskState = 0;
            received.IsFollow = false;
            try
            {
                GameObject screen = _game.Open("ui_4/taskNew/Task", TaskMainUIView.NAME, new MapToTask(0));
                GameObject item = Item(screen.transform.Find("obj_jq/obj_jqgrid").gameObject, "obj_title", "探听消息");
                // The follow mark on the list item starts hidden.
                Assert.False(item.transform.Find("obj_yzz").gameObject.activeSelf);
                _game.Click(item, "obj_detail");
                GameObject detail = GameRun.Started(GameRun.Canvas, "ui_4/taskNew/jq/JQTaskDetail");
                // its reward: 3000 灵石 and the book of 御风术 (700002)
                Transform rewards = detail.transform.Find("obj_rewardParent");
                // Waits up to 120 frames for both reward items to exist and for the second to have
                // finished its view setup, before their labels are read.
                PlayerLoop.RunUntil(() => rewards.childCount == 2 && rewards.GetChild(1).GetComponent<MVCSView>()?.objDic != null, 120);
                Assert.Equal("3000", rewards.GetChild(0).Find("obj_label_count").GetComponent<UILabel>().text);
                Assert.Equal("御风术", rewards.GetChild(1).Find("obj_label_name").GetComponent<UILabel>().text);

                // Following from the detail screen sets the flag and shows the mark on both the
                // detail and the list item.
                _game.Click(detail, "obj_yzzBg");
                Assert.True(received.IsFollow);
                Assert.True(detail.transform.Find("obj_sign_yzz").gameObject.activeSelf);
                Assert.True(item.transform.Find("obj_yzz").gameObject.activeSelf);
            }
            finally
            {
                received.TaskState = state;
                received.IsFollow = follow;
            }
        }

        [Fact]
        public void AchievementsClaimTheRewardOfAReachedStage()
        {
            AchievementModel achievements = Model<AchievementModel>(AchievementModel.NAME);
            // Achievements load after login; the test waits for one on the second tab, type 1.
            _game.RunUntil(() => achievements.achievementVos != null && achievements.achievementVos.Any(a => a.m_type == 1));
            // one of the second tab reached its first stage, as the server's task list says
            AchievementVo reached = achievements.achievementVos.First(a => a.m_type == 1);
            // Progress set to the first stage's threshold, with that stage's status 0, makes its
            // reward claimable.
            reached.m_achievementTimeNum = reached.m_achievementStage[0];
            reached.m_status[0] = 0;
            int rmb = _gameModel.rmb;

            GameObject screen = _game.Open("ui_4/chengjiu/ChengJiuUI", ChengJiuUI.NAME);
            _game.Click(screen, "obj_nbtn_cj_1");
            GameObject grid = screen.transform.Find("obj_cjgridSV_1/obj_cjgrid1").gameObject;
            GameObject item = Item(grid, "obj_title", reached.m_name);
            Assert.True(item.transform.Find("obj_btn_lingqu").gameObject.activeSelf);

            _game.Click(item, "obj_btn_lingqu");
            Assert.Equal(1, reached.m_status[0]);
            // The first stage's award is paid in rmb and named in the toast.
            Assert.Equal(rmb + reached.m_award[0], _gameModel.rmb);
            Assert.Contains("仙玉 +" + reached.m_award[0], Toasts);
            Assert.False(item.transform.Find("obj_btn_lingqu").gameObject.activeSelf);
        }

        [Fact]
        public void SectAffairClaimsAReachedTargetAndSendsAnOpenOneToItsLockedBuilding()
        {
            AffairTaskModel affairs = Model<AffairTaskModel>(AffairTaskModel.NAME);
            // the affair the server lists: the hall at level 4 of 4
            affairs.LoadData("200,4");
            // Money starts at zero, so the 1000 checked after claiming is the claimed reward
            // alone.
            _gameModel.money = 0;
            _game.Events.Dispatch(GlobalEvent.AffAirTaskShow);
            GameObject screen = GameRun.Started(GameRun.Canvas, "ui_4/AffairTask/AffairTaskUI");
            // The claim sprite shows that the target counts as reached.
            Assert.Equal("btn_1_lq", screen.transform.Find("obj_btn").GetComponent<UISprite>().spriteName);

            _game.Click(screen, "obj_btn");
            Assert.Equal(1000, _gameModel.money);
            Assert.Contains("灵石x1000", Toasts);
            // Claiming moves the current affair on to id 300, and the screen shows its target text
            // up to the first "_".
            Assert.Equal("300", affairs.CurrentAffairTaskData.Id);
            Assert.StartsWith(affairs.AffairTaskVoDic["300"].TargetDescription.Split('_')[0], screen.transform.Find("obj_TargetDescription").GetComponent<UILabel>().text);
            UnityEngine.Object.Destroy(screen);
            // Unity destroys objects at the end of a frame, so frames are run before the screen is
            // opened again.
            PlayerLoop.RunFrames(2);

            // an affair of the furnace, not yet built
            affairs.LoadData("1000,0");
            _game.Events.Dispatch(GlobalEvent.AffAirTaskShow);
            screen = GameRun.Started(GameRun.Canvas, "ui_4/AffairTask/AffairTaskUI");
            Assert.Equal("btn_1_qwc", screen.transform.Find("obj_btn").GetComponent<UISprite>().spriteName);
            _game.Click(screen, "obj_btn");
            Assert.Contains("请解锁丹炉", Toasts);
            // The click only shows the unlock toast; the current affair stays the same.
            Assert.Equal("1000", affairs.CurrentAffairTaskData.Id);
        }

        [Fact]
        public void MailScreenKeepsAMailBesideAQuizRefundAndReadsClaimsAndDeletesThem()
        {
            // a reward that did not fit goes by mail, as the game sends it; the server keeps it
            ConfigModel config = Model<ConfigModel>(ConfigModel.NAME);
            HotFix_XXGame.services.EmailService mail = Service<HotFix_XXGame.services.EmailService>(HotFix_XXGame.services.EmailService.NAME);
            EmailModel mails = Model<EmailModel>(EmailModel.NAME);
            // 300 of the configured money item, sent as a mail's attachment.
            ItemVO stones = new ItemVO { itemId = config.moneyItemID, num = 300 };
            mail.sendNewEmail("任务奖励", "获得奖励:", new System.Collections.Generic.List<ItemVO> { stones });
            // Money set to zero after sending, so the 300 checked later comes from claiming the
            // mail.
            _gameModel.money = 0;

            // a live quiz nobody bets on: the host's deposit comes back by mail
            LiveStreamModel live = Model<LiveStreamModel>(LiveStreamModel.NAME);
            _game.Click(_game.Open("ui_4/live/LiveListUI", LiveListUI.NAME), "obj_liveBtn");
            _game.RunUntil(() => live.IsLive && PlayerHost.Find("Camera/LivePopBtn(Clone)") != null);
            // Exactly the deposit, so starting the quiz leaves rmb at zero.
            _gameModel.rmb = 180;
            GameObject pop = GameRun.Started(GameRun.Canvas, "ui_4/live/LivePopBtn");
            _game.Click(pop, "obj_quizBtn");
            _game.Click(GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup"), "obj_btn_sure");
            _game.RunUntil(() => live.CloudActId != 0);
            // Moving server time to the quiz's end with no bets makes the game refund the deposit
            // by mail.
            _gameModel.serverTime = live.CdcEndTime;
            _game.RunUntil(() => _game.Shown("保证金已通过邮件退还"));
            _game.Click(GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup"), "obj_btn_singleSure");
            _game.Click(pop, "obj_quitBtn");
            _game.Click(GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup"), "obj_btn_sure");
            // The room is closed and the deposit is not back yet: it waits in the mail.
            Assert.Equal(0, _gameModel.rmb);

            GameObject screen = _game.Open("ui/email/EmailUI", EmailUIView.NAME);
            GameObject grid = Node(screen, "obj_grid");
            GameObject refund = Item(grid, "obj_tit_text", "云竞猜流盘");
            GameObject item = Item(grid, "obj_tit_text", "任务奖励");
            // Exactly two mails: the refund and the reward.
            Assert.Equal(2, grid.transform.childCount);
            EmailVO vo = mails.emailVOList.Single(m => m.subject == "任务奖励");

            _game.Click(item, "obj_bg");
            // Opening a mail marks it read, status 1; claiming its attachment sets status 2.
            Assert.Equal(1, vo.status);
            Assert.Equal("任务奖励", Text(screen, "obj_tit_text"));

            _game.Click(screen, "obj_get");
            Assert.Equal(300, _gameModel.money);
            Assert.Equal(2, vo.status);

            // The list is shown again before the refund mail is opened.
            _game.Click(screen, "obj_sx");
            _game.Click(refund, "obj_bg");
            Assert.Equal("由于没有玩家参与竞猜，本次云竞猜流盘，保证金退还", Text(screen, "obj_msg_text"));
            _game.Click(screen, "obj_get");
            Assert.Equal(180, _gameModel.rmb);
            // The attachment grid shows the refunded 180 on the claimed item.
            Assert.Equal("×180", Node(screen, "obj_getfj_grid").GetComponentInChildren<FJItemUIView>().transform.Find("obj_num_text").GetComponent<UILabel>().text);
            // the claimed mail's button went with its panel: a second tap is not the player's to make, and pays nothing
            Assert.StartsWith("invisible", new PlayerHost().Click("EmailUI(Clone)/obj_emailMsgPanel/obj_get"));
            Assert.Equal(180, _gameModel.rmb);

            _game.Click(screen, "obj_sx");
            // Deleting all needs the confirm popup's yes; after that the list is empty and the
            // no-mail node shows.
            _game.Click(screen, "obj_deleteAll");
            _game.Click(GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup"), "obj_btn_sure");
            Assert.Empty(mails.emailVOList);
            Assert.True(Node(screen, "obj_no_email").activeSelf);

            // With no mail left, taking all attachments only gives the toast.
            _game.Click(screen, "obj_getAll");
            Assert.Contains("没有未领取的奖励", Toasts);

            // closed and opened again, the list comes from the server anew: the deleted mails stay gone
            _game.Click(screen, "obj_zsy_bl_bg");
            screen = _game.Open("ui/email/EmailUI", EmailUIView.NAME);
            // Waits until the reopened screen has its answer: either the no-mail node or some
            // mails.
            _game.RunUntil(() => Node(screen, "obj_no_email").activeSelf || mails.emailVOList.Count > 0);
            Assert.Empty(mails.emailVOList);
            Assert.Equal(180, _gameModel.rmb);
        }

        [Fact]
        public void SignInClaimsTheFirstDayOnceFromTheActivityScreen()
        {
            ActivityModel activity = Model<ActivityModel>(ActivityModel.NAME);
            GameObject main = _game.Open("ui_4/Activity/ActivityUI", ActivityMainUI.NAME);
            // Day 1 is set to locked by hand, so only the server's answer to opening the screen
            // can turn it to canGet.
            activity.daysData[1].xs = XSDayGetState.locked;
            _game.Click(main, "obj_ActivityItem3");
            GameObject signIn = GameRun.Started(GameRun.Canvas, "ui_4/Activity/XSSignin");
            _game.RunUntil(() => activity.daysData[1].xs == XSDayGetState.canGet);
            Transform day1 = signIn.transform.Find("obj_day1");
            Assert.True(day1.Find("obj_btn_get").gameObject.activeSelf);
            // Day 2 still shows its not-yet-reached mark.
            Assert.True(signIn.transform.Find("obj_day2/obj_nolive").gameObject.activeSelf);

            // the shipped first day: a pile of wood and a blade, into the bag
            NewItemService items = Service<NewItemService>(NewItemService.NAME);
            XSDayItem award = activity.daysData[1];
            // Both award items are counted beforehand, so each can be checked to rise by its own
            // amount.
            int piles = items.GetCountByItemId(award.item1.itemId), blades = items.GetCountByItemId(award.item2.itemId);
            // Clicks the button directly through UICamera, then runs three frames for the claim to
            // be applied.
            UICamera.Click(day1.Find("obj_btn_get").gameObject);
            PlayerLoop.RunFrames(3);
            Assert.Equal(XSDayGetState.had, award.xs);
            Assert.Equal(piles + award.num1, items.GetCountByItemId(award.item1.itemId));
            Assert.Equal(blades + award.num2, items.GetCountByItemId(award.item2.itemId));
            Assert.Contains(award.item2.name + " +" + award.num2, Toasts);
            Assert.True(day1.Find("obj_had").gameObject.activeSelf);
            Assert.False(day1.Find("obj_btn_get").gameObject.activeSelf);

            // opened again: the server keeps the day as claimed
            UnityEngine.Object.Destroy(signIn);
            PlayerLoop.RunFrames(2);
            // Locked again before reopening, so the state the screen ends with must come from the
            // server.
            activity.daysData[1].xs = XSDayGetState.locked;
            _game.Click(main, "obj_ActivityItem3");
            signIn = GameRun.Started(GameRun.Canvas, "ui_4/Activity/XSSignin");
            _game.RunUntil(() => activity.daysData[1].xs == XSDayGetState.had);
            Assert.True(signIn.transform.Find("obj_day1/obj_had").gameObject.activeSelf);
        }

        [Fact]
        public void LotDrawShowsItsResultAndOffersNoSecondDrawWhileTheLotHolds()
        {
            LotDrawModel lot = Model<LotDrawModel>(LotDrawModel.NAME);
            // Clearing the last draw time allows a new draw.
            lot.LastDrawTime = 0;
            GameObject main = OpenMainScreen();

            _game.Click(main, "obj_qiyun");
            GameObject draw = GameRun.Started(GameRun.Canvas, "ui/Lot/LotMainUI");
            _game.Click(draw, "obj_btn");
            _game.RunUntil(() => PlayerHost.Find("Camera/LotEndUI(Clone)") != null);
            // The draw leaves a current lot with effect time remaining.
            Assert.NotNull(lot.CurrentLotDrawVo);
            Assert.True(lot.EffectLeftTime > 0);
            GameObject end = GameRun.Started(GameRun.Canvas, "ui/Lot/LotEndUI");
            Assert.Equal(lot.CurrentLotDrawVo.description, end.transform.Find("obj_msg").GetComponent<UILabel>().text);

            _game.Click(end, "obj_btn");
            main = GameRun.Started(GameRun.Canvas, "ui_4/mainui/mainUI");
            _game.Click(main, "obj_qiyun");
            // While the lot holds, the main screen's button shows the result screen again and
            // never the draw screen.
            Assert.NotNull(GameRun.Started(GameRun.Canvas, "ui/Lot/LotEndUI"));
            Assert.Null(PlayerHost.Find("Camera/LotMainUI(Clone)"));
        }

        [Fact]
        public void TheJadeTenDrawThatBringsTheGuaranteeGivesAHeavenGradeGongti()
        {
            ConfigModel config = Model<ConfigModel>(ConfigModel.NAME);
            DrawCardModel draw = Model<DrawCardModel>(DrawCardModel.NAME);
            NewItemService items = Service<NewItemService>(NewItemService.NAME);
            // the login's whole sequence done (its end builds the card pools from the item table)
            _game.RunUntil(() => Service<WebSocketService>(WebSocketService.NAME).firsetConnectComplete);
            // the day's free jade ten-draw taken, the ten-draws before the guarantee drawn
            draw.XYTenFreeCount = config.tenFreeCount;
            draw.XYTenFreeTime = (int)_gameModel.serverTime;
            // One short of the count that gives the guarantee, so this ten-draw brings it.
            draw.drawCountXY = config.drawGiveCount - 1;
            // rmb set to exactly the ten-draw's price, so the draw leaves it at zero.
            _gameModel.rmb = config.drawGtNeed2[1];
            // Ids of every item with type 1000 and level 4; their summed count must rise by
            // exactly one.
            int[] heavenGongti = config.ItemVODic.Values.Where(i => i.type == 1000 && i.lv == 4).Select(i => i.itemId).ToArray();
            int before = heavenGongti.Sum(id => items.GetCountByItemId(id));
            GameObject main = OpenMainScreen();

            _game.Click(main, "obj_chouka");
            GameObject screen = GameRun.Started(GameRun.Canvas, "ui_4/drawCard/DrawCardUI");
            // the jade side, once its turn has played
            _game.Click(screen, "obj_btn_right");
            // A predicate that never holds makes this a plain wait bounded at 90 frames, for the
            // turn mentioned above.
            PlayerLoop.RunUntil(() => false, 90);
            _game.Click(screen, "obj_btn_ten");

            Assert.Equal(0, _gameModel.rmb);
            Assert.NotNull(GameRun.Started(GameRun.Canvas, "ui_4/toolui/PublicGetUI"));
            Assert.Equal(before + 1, heavenGongti.Sum(id => items.GetCountByItemId(id)));
        }

        [Fact]
        public void MainScreenChatShowsTheLastThreeWorldMessagesOfAnotherPlayer()
        {
            GameObject main = OpenMainScreen();
            // The world chat panel is created after the main screen opens, so it is looked up only
            // once it exists.
            _game.RunUntil(() => main.transform.Find("obj_chat/obj_main_ui_world_chat") != null);
            UILabel table = main.transform.Find("obj_chat/obj_main_ui_world_chat/obj_chat_table").GetComponent<UILabel>();
            using (ClientWebSocket talker = OtherPlayer("talker", "青城派"))
            {
                // Four messages from another client; the panel keeps only the last three.
                for (int i = 1; i <= 4; i++)
                    Send(talker, new Packet { Command = Command.CmdSendGroupChat, Body = new ReqSendGroupChat { GroupId = 0, Content = "第" + i + "句" }.ToByteString() });
                _game.RunUntil(() => table.text.Contains("第4句"));
                // Each line is the name colour, the sender's sect name, a colon, then the content
                // colour and the text.
                string line = MainUIWorldChat.NAME_COLOR + "青城派: " + MainUIWorldChat.CONTENT_COLOR;
                // Lines joined by "\n" with the oldest first: messages 2, 3 and 4.
                Assert.Equal(line + "第2句\n" + line + "第3句\n" + line + "第4句", table.text);
            }
        }

        [Fact]
        public void LiveHostOpensARoomAnotherPlayerListsAndItsQuizIsDrawnAtTheEnd()
        {
            LiveStreamModel live = Model<LiveStreamModel>(LiveStreamModel.NAME);
            // opened as the main screen's live button opens it
            GameObject list = _game.Open("ui_4/live/LiveListUI", LiveListUI.NAME);
            _game.Click(list, "obj_liveBtn");
            _game.RunUntil(() => live.IsLive && PlayerHost.Find("Camera/LivePopBtn(Clone)") != null);
            // Starting the live stream closes the list screen and makes this player the host,
            // PlayerType 1.
            Assert.Null(PlayerHost.Find("Camera/LiveListUI(Clone)"));
            Assert.Equal(1, DataManager.PlayerType);

            using (ClientWebSocket guest = OtherPlayer("guest", "太初门"))
            {
                // The second client's room list holds exactly one room, this player's, under the
                // same room id.
                LiveRoomData room = AckLiveList.Parser.ParseFrom(Send(guest, new Packet { Command = Command.CmdLiveList }).Body).Rooms.Single();
                Assert.Equal(_gameModel.UID, room.AnchorInfo.Uid);
                Assert.Equal(DataManager.roomId, room.RoomInfo.RoomId);

                // the host starts the quiz and pays its deposit
                _gameModel.rmb = 180;
                GameObject pop = GameRun.Started(GameRun.Canvas, "ui_4/live/LivePopBtn");
                _game.Click(pop, "obj_quizBtn");
                _game.Click(GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup"), "obj_btn_sure");
                _game.RunUntil(() => live.CloudActId != 0 && PlayerHost.Find("Camera/QuizReadOnlyUI(Clone)") != null);
                Assert.Equal(0, _gameModel.rmb);
                Transform grid = PlayerHost.Find("Camera/QuizReadOnlyUI(Clone)/obj_grid").transform;
                // Waits for the ten quiz cards and for each card's view to finish its setup before
                // their labels are read.
                _game.RunUntil(() => grid.childCount == 10 && grid.Cast<Transform>().All(t => t.GetComponent<MVCSView>()?.objDic != null));

                // the guest bets on the third card: the host's list follows
                AckCdcGetMyBet quiz = AckCdcGetMyBet.Parser.ParseFrom(Send(guest, new Packet { Command = Command.CmdCdcGetMyBet,
                    Body = new ReqCdcGetMyBet { RoomId = room.RoomInfo.RoomId }.ToByteString() }).Body);
                Assert.Equal(live.CloudActId, quiz.ActInfo.ActId);
                // CardIdx 3 is the third card, child index 2 in the host's grid, which shows one
                // bettor.
                Send(guest, new Packet { Command = Command.CmdCdcGuestBet, Body = new ReqCdcGuestBet { ActId = quiz.ActInfo.ActId, CardIdx = 3 }.ToByteString() });
                _game.RunUntil(() => live.CdcTotalNumber == 1 && grid.GetChild(2).Find("obj_joinNum").GetComponent<UILabel>().text == "1人参与");

                // at the quiz's end the host draws ten cards; the third is the guest's
                System.IO.TextWriter err = Console.Error;
                System.IO.StringWriter log = new System.IO.StringWriter();
                Console.SetError(log);
                try
                {
                    // Server time set to the quiz's end starts the host's draw.
                    _gameModel.serverTime = live.CdcEndTime;
                    _game.RunUntil(() => _game.Shown("您的云竞猜已开始"));
                    _game.Click(GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup"), "obj_btn_singleSure");
                    _game.Click(GameRun.Started(GameRun.Canvas, "ui_4/live/CloudDrawCard"), "obj_btn_ten");
                    _game.RunUntil(() => GameRun.Started(GameRun.Canvas, "ui_4/live/CDCGainUI") != null);
                }
                finally
                {
                    Console.SetError(err);
                }
                // The log line for card 3 must name the guest's sect as the winner.
                Assert.Contains(log.ToString().Split('\n'), l => l.StartsWith("OnCmdCdcGuestDraw--卡：3, ") && l.TrimEnd().EndsWith("获得者名称：太初门"));
                Assert.Equal(10, live.TenDrawCards.Count);
                _game.RunUntil(() => GameRun.Started(GameRun.Canvas, "ui_4/live/CDCGainUI").transform.Find("obj_grid").childCount == 10);
                // After the draw the guest's query finds no quiz in the room, activity id 0.
                Assert.Equal(0, AckCdcGetMyBet.Parser.ParseFrom(Send(guest, new Packet { Command = Command.CmdCdcGetMyBet,
                    Body = new ReqCdcGetMyBet { RoomId = room.RoomInfo.RoomId }.ToByteString() }).Body).ActInfo.ActId);

                // the host closes the room: gone from the list
                _game.Click(pop, "obj_quitBtn");
                _game.Click(GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup"), "obj_btn_sure");
                Assert.False(live.IsLive);
                // The server may take frames to drop the room, so the guest's list is asked again
                // until it is empty.
                _game.RunUntil(() => AckLiveList.Parser.ParseFrom(Send(guest, new Packet { Command = Command.CmdLiveList }).Body).Rooms.Count == 0);
            }
        }

        [Fact]
        public void LiveGuestEntersAnotherPlayersRoomAndBetsOnItsQuizWhichNamesItTheWinner()
        {
            using (ClientWebSocket anchor = OtherPlayer("anchor", "玄天宗"))
            {
                // The anchor opens a room and a quiz by raw packets; the quiz's activity id is
                // kept for the detail and draw requests.
                Send(anchor, new Packet { Command = Command.CmdLiveCreate });
                int actId = LiveActivityInfo.Parser.ParseFrom(Send(anchor, new Packet { Command = Command.CmdCdcCreate }).Body).ActId;

                GameObject list = _game.Open("ui_4/live/LiveListUI", LiveListUI.NAME);
                // The list fills from the server, so the test waits for the first item.
                _game.RunUntil(() => GameRun.Started(list.transform.Find("obj_grid"), "ui_4/live/LiveItem") != null);
                GameObject item = GameRun.Started(list.transform.Find("obj_grid"), "ui_4/live/LiveItem");
                // Exactly one room listed, shown with the anchor's sect name.
                Assert.Equal(1, list.transform.Find("obj_grid").childCount);
                Assert.Equal("玄天宗", item.transform.Find("obj_des").GetComponent<UILabel>().text);

                _game.Click(item, "obj_inRoom");
                // Entering opens the stream screen and its pop button and closes the list.
                _game.RunUntil(() => PlayerHost.Find("Camera/LiveStreamUI(Clone)") != null && PlayerHost.Find("Camera/LivePopBtn(Clone)") != null);
                Assert.Null(PlayerHost.Find("Camera/LiveListUI(Clone)"));

                // the quiz: a bet on the third card
                GameObject pop = GameRun.Started(GameRun.Canvas, "ui_4/live/LivePopBtn");
                _game.Click(pop, "obj_quizBtn");
                _game.RunUntil(() => PlayerHost.Find("Camera/QuizUI(Clone)") != null);
                Transform grid = GameRun.Started(GameRun.Canvas, "ui_4/live/QuizUI").transform.Find("obj_grid");
                _game.RunUntil(() => grid.childCount == 10 && grid.Cast<Transform>().All(t => t.GetComponent<MVCSView>()?.objDic != null));
                // Grid child 2 is the third card; the bet takes the confirm popup's yes.
                _game.Click(grid.GetChild(2).gameObject, "obj_inRoom");
                _game.Click(GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup"), "obj_btn_sure");
                Assert.Equal("已下注", grid.GetChild(2).Find("obj_inRoom/obj_btnLab").GetComponent<UILabel>().text);
                // After the bet the first card's bet button is hidden.
                Assert.False(grid.GetChild(0).Find("obj_inRoom").gameObject.activeSelf);

                // the anchor's draw: the third card goes to this player
                CdcGuestDetail bets = CdcGuestDetail.Parser.ParseFrom(Send(anchor, new Packet { Command = Command.CmdCdcGuestDetail,
                    Body = new ReqCdcGuestDetail { ActId = actId }.ToByteString() }).Body);
                Assert.Equal(1, bets.TotalNumber);
                // BetNumbers is indexed from zero, so index 2 is the third card with its one bet.
                Assert.Equal(1, bets.BetNumbers[2]);
                ReqCdcGuestDraw draw = new ReqCdcGuestDraw { ActId = actId };
                // Ten cards with item ids 1 to 10, one per quiz card.
                draw.Cards.AddRange(Enumerable.Range(1, 10).Select(i => new CdcCardItemInfo { ItemId = i }));
                AckCdcGuestDraw winners = AckCdcGuestDraw.Parser.ParseFrom(Send(anchor, new Packet { Command = Command.CmdCdcGuestDraw, Body = draw.ToByteString() }).Body);
                Assert.Equal(10, winners.Winners.Count);
                // Winners follow card order: this player wins the third card and the first has no
                // winner, uid 0.
                Assert.Equal(_gameModel.UID, winners.Winners[2].Uid);
                Assert.Equal(0, winners.Winners[0].Uid);

                // drawn: no quiz in the room any more
                _game.Click(pop, "obj_quizBtn");
                // The server's answer turns up as a toast, so the test waits for it.
                _game.RunUntil(() => Toasts.Contains("主播暂未开启云竞猜活动"));

                _game.Click(pop, "obj_quitBtn");
                _game.Click(GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup"), "obj_btn_sure");
                Assert.Null(PlayerHost.Find("Camera/LiveStreamUI(Clone)"));
                Assert.Null(PlayerHost.Find("Camera/LivePopBtn(Clone)"));
                // Leaving clears the room id to an empty string.
                Assert.Equal("", DataManager.roomId);
            }
        }

        [Fact]
        public void FriendApplyIsAcceptedAndTheFriendGoesToTheBlacklistAndOutOfIt()
        {
            using (ClientWebSocket suitor = OtherPlayer("suitor", "太初门"))
            {
                // The other client applies to this player's uid.
                Send(suitor, new Packet { Command = Command.CmdAddFriendApply, Body = new ReqAddFriendApply { FriendIds = { _gameModel.UID } }.ToByteString() });

                GameObject friends = _game.Open("ui/FriendSystem/FriendMainUI", "FriendMainUIView");
                _game.Click(friends, "obj_btn_3");
                _game.RunUntil(() => GameRun.Started(friends.transform.Find("obj_panel_3/obj_grid_3"), "ui/FriendSystem/FriendApplyItem") != null);
                GameObject apply = GameRun.Started(friends.transform.Find("obj_panel_3/obj_grid_3"), "ui/FriendSystem/FriendApplyItem");
                Assert.Equal("太初门", apply.transform.Find("obj_name").GetComponent<UILabel>().text);
                _game.Click(apply, "obj_yes");
                // Accepting removes the only application, so the panel shows its no-application
                // node.
                _game.RunUntil(() => friends.transform.Find("obj_panel_3/obj_NoApplyContent").gameObject.activeSelf);

                // the new friend sends a friend point: it waits in the list and is received once
                Send(suitor, new Packet { Command = Command.CmdSendFriendPoint, Body = new ReqSendFriendPoint { Uid = _gameModel.UID }.ToByteString() });
                _game.Click(friends, "obj_btn_1");
                _game.RunUntil(() => GameRun.Started(friends.transform.Find("obj_panel_1/obj_grid_1"), "ui/FriendSystem/FriendItem") != null);
                GameObject friend = GameRun.Started(friends.transform.Find("obj_panel_1/obj_grid_1"), "ui/FriendSystem/FriendItem");
                // The friend count label starts with "1/" once the new friend is listed.
                Assert.StartsWith("1/", friends.transform.Find("obj_panel_1/obj_friendCount").GetComponent<UILabel>().text);
                int points = _gameModel.FriendPoint;
                _game.Click(friend, "obj_receivePoint");
                // Receiving the friend point adds exactly one.
                Assert.Equal(points + 1, _gameModel.FriendPoint);
                _game.Click(friends, "obj_btn_1");
                // Reopening the tab rebuilds the list; the test waits for an item other than the
                // old one with its send button shown.
                _game.RunUntil(() => GameRun.Started(friends.transform.Find("obj_panel_1/obj_grid_1"), "ui/FriendSystem/FriendItem") is GameObject again && again != friend
                    && again.transform.Find("obj_sendPoint").gameObject.activeSelf);
                friend = GameRun.Started(friends.transform.Find("obj_panel_1/obj_grid_1"), "ui/FriendSystem/FriendItem");
                // A second receive would show this toast; it must not have appeared.
                Assert.DoesNotContain("没有可领取的友情点", Toasts);
                _game.Click(friend, "obj_tx");
                GameObject detail = GameRun.Started(GameRun.Canvas, "ui/FriendSystem/FriendDetail");
                // From the friend's detail screen the button moves the friend to the blacklist;
                // the server's new list shows zero friends.
                _game.Click(detail, "obj_btn_6");
                // the server's answer lists the friends again: none left
                _game.RunUntil(() => friends.transform.Find("obj_panel_1/obj_friendCount").GetComponent<UILabel>().text.StartsWith("0/"));

                _game.Click(friends, "obj_btn_4");
                _game.RunUntil(() => GameRun.Started(friends.transform.Find("obj_panel_4/obj_grid_4"), "ui/FriendSystem/BlackListItem") != null);
                // Removing the only blacklist entry leaves the blacklist panel showing its empty
                // node.
                _game.Click(GameRun.Started(friends.transform.Find("obj_panel_4/obj_grid_4"), "ui/FriendSystem/BlackListItem"), "obj_yc");
                _game.RunUntil(() => friends.transform.Find("obj_panel_4/obj_NoBlackListContent").gameObject.activeSelf);
            }
        }

        /// <summary>Another player's client, logged in as a guest with its sect's name.</summary>
        private ClientWebSocket OtherPlayer(string device, string menpai)
        {
            // Connects to the test's local server; the caller disposes the socket with a using
            // block.
            ClientWebSocket other = new ClientWebSocket();
            other.ConnectAsync(new Uri("ws://127.0.0.1:" + _game.Server.Port), CancellationToken.None).Wait();
            // The device name serves as the guest login id, so each name gives a different player.
            Send(other, new Packet { Command = Command.CmdLogin, Body = new ReqLogin { LoginType = LoginType.GuestLogin, ThirdId = device }.ToByteString() });
            // The sect name saved here is the name the other screens show for this player.
            Send(other, new Packet { Command = Command.CmdSaveBaseInfo, Body = new UserBaseInfo { Menpai = menpai, Sex = (Sex)1 }.ToByteString() });
            return other;
        }

        /// <summary>Another player's client: sends the packet and waits for the server's answer to it.</summary>
        private static Packet Send(ClientWebSocket socket, Packet packet)
        {
            // The whole packet goes as one binary message, and the call waits until it is sent.
            socket.SendAsync(new ArraySegment<byte>(packet.ToByteArray()), WebSocketMessageType.Binary, true, CancellationToken.None).Wait();
            byte[] buffer = new byte[64 * 1024];
            // The server also pushes packets of other commands, so answers are read until one
            // carries the command that was sent.
            while (true)
            {
                System.IO.MemoryStream message = new System.IO.MemoryStream();
                WebSocketReceiveResult r;
                // A message may arrive in several frames of up to 64 KB each; they are joined
                // until EndOfMessage.
                do
                {
                    System.Threading.Tasks.Task<WebSocketReceiveResult> receive = socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                    // Each receive must finish within 5 seconds or the test fails instead of
                    // hanging.
                    Assert.True(receive.Wait(5000));
                    r = receive.Result;
                    message.Write(buffer, 0, r.Count);
                } while (!r.EndOfMessage);
                Packet answer = Packet.Parser.ParseFrom(message.ToArray());
                if (answer.Command == packet.Command)
                    return answer;
            }
        }
    }
}
