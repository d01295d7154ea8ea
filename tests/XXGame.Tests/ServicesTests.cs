/*
 * Checks game services one at a time against a shared running game, with frames advanced by hand.
 * The timer, alchemy and clock tests drive PlayerLoop with fixed frame lengths and compare
 * counters and model fields at set points in game time. The task, recruiting and friend tests call
 * the service methods directly, or feed a protobuf packet straight to the service's network
 * handler. All tests share one GameRun, so a test that changes a shared table or global, such as
 * the task states or Time.timeScale, puts it back before it ends.
 */
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls.TimerTask;
using UnityEngine;
using Xiuxian.Zhangmen.Road;
using Google.Protobuf;
using Xunit;

namespace XXGame.Tests
{
    /// <summary>
    /// xUnit builds a single GameRun for all tests in this class, so each test sees state left by
    /// the ones before it.
    /// </summary>
    public class ServicesTests : IClassFixture<GameRun>
    {
        private readonly GameRun _game;

        public ServicesTests(GameRun game)
        {
            _game = game;
        }

        [Fact]
        public void TimerTasksRunAsFramesPass()
        {
            TimerSystemService timer = _game.Service<TimerSystemService>(TimerSystemService.NAME);
            int once = 0, repeated = 0;
            // The Tween task fires once, one second after being added.
            timer.AddTimeTask(TimerTaskKey.Tween, o => once++, null, 1f, 1);
            // A count of -1 keeps this task firing every half second until DeleteTimeTask removes
            // it, as the last step of the test shows.
            timer.AddTimeTask(TimerTaskKey.NumChange, o => repeated++, null, 0.5f, -1);

            // At 0.6 s the one-second task is not yet due, but the half-second one has had time to
            // fire once.
            PlayerLoop.RunFor(0.6f);
            Assert.Equal(0, once);
            Assert.True(repeated >= 1);

            // At 1.6 s in total the single-shot task has fired and removed itself from the timer;
            // the repeating one has had at least two turns.
            PlayerLoop.RunFor(1f);
            Assert.Equal(1, once);
            Assert.False(timer.HasTimerTask(TimerTaskKey.Tween));
            Assert.True(repeated >= 2);

            timer.DeleteTimeTask(TimerTaskKey.NumChange);
            int stopped = repeated;
            // After deletion a further second of frames must not move the counter at all.
            PlayerLoop.RunFor(1f);
            Assert.Equal(stopped, repeated);
        }

        /// <summary>
        /// Stands in for the alchemy screen: it records each pill's success flag and counts the
        /// batch-finished callbacks, and ignores every other callback.
        /// </summary>
        private class AlchemyScreen : IAlchemyBackHandlerToUI
        {
            public readonly List<bool> made = new List<bool>();
            public int allDone;

            public void buildLvupHandler(int lv, float succ, Dictionary<int, bool> openAlchemyDic) { }
            public void startAlchemyHandler(int nowAlchemyId, int nowAlchemyNum, AlchemyNeedVO alchemyNeedVO, Dictionary<int, int> proDic, float allTime) { }
            public void alchemyCompleteHandler(bool isSucc, int lessNum, int nowAlchemyId) { made.Add(isSucc); }
            public void alchemyAllCompleteHandler(int nowAlchemyId) { allDone++; }
            public void firstRoleHandler(RoleVO firstRole, float succ) { }
            public void lessTimeHandler(float lessTime, float lessAllTime) { }
            public void cancelAlchemyHandler(AlchemyNeedVO alchemyNeedVO, Dictionary<int, int> proDic) { }
        }

        [Fact]
        public void AlchemyMakesEachPillAfterItsTimeFromTheHerbsItTook()
        {
            AlchemyService alchemy = _game.Service<AlchemyService>(AlchemyService.NAME);
            AlchemyModel model = _game.Model<AlchemyModel>(AlchemyModel.NAME);
            NewItemService items = _game.Service<NewItemService>(NewItemService.NAME);
            AlchemyScreen screen = new AlchemyScreen();
            // The service reports progress only to registered handlers; the matching logout at the
            // end drops this one again.
            alchemy.register(screen);
            alchemy.isRun = true;

            // 续生丹 (row 1): one 灵草 each, a minute each (no disciple to speed it up)
            items.AddItem(106020, 3);
            // Counts are read after the herbs are added, so the later checks compare against the
            // bag's real totals and not against fixed numbers.
            int herbs = items.GetCountByItemId(106020);
            int pills = items.GetCountByItemId(301001);
            // Starting recipe 1 for three pills removes three herbs from the bag at once, before
            // any time passes.
            alchemy.startAlchemy(1, 3);
            Assert.Equal(herbs - 3, items.GetCountByItemId(106020));

            // 200 frames of 0.25 s is 50 s, short of the first pill's 60 s, so nothing is made
            // yet.
            PlayerLoop.RunFrames(200, 0.25f); // 50 s
            Assert.Empty(screen.made);
            Assert.Equal(3, model.lessNum);

            // Another 60 frames brings the total to 65 s: one pill finished and two remain.
            PlayerLoop.RunFrames(60, 0.25f); // 65 s
            Assert.Single(screen.made);
            Assert.Equal(2, model.lessNum);

            // A further 130 s takes the total to 195 s, past the 180 s that three pills need, so
            // the batch finishes and the all-done callback fires once.
            PlayerLoop.RunFrames(520, 0.25f); // 195 s
            Assert.Equal(3, screen.made.Count);
            Assert.Equal(1, screen.allDone);
            // Only pills reported as successful are added to the bag, so the expected count is the
            // start count plus the true entries in made.
            Assert.Equal(pills + screen.made.FindAll(m => m).Count, items.GetCountByItemId(301001));
            Assert.Equal(0, model.nowAlchemyId);
            alchemy.logout(screen);
        }

        [Fact]
        public void ATaskReceivedIsCompletedOnceAndANotReceivedOneIsNot()
        {
            TaskService tasks = _game.Service<TaskService>(TaskService.NAME);
            TaskModel model = _game.Model<TaskModel>(TaskModel.NAME);
            GameModel gameModel = _game.Model<GameModel>(GameModel.NAME);
            // Keys 990001 and 990002 are added only for this test, so neither overlaps a row of
            // the loaded task table.
            Task side = new Task { Key = 990001, name = "services-test", type = 2, childid = new int[0], recnpc = "", tonpc = "", MaxCompleteCount = 1 };
            Task other = new Task { Key = 990002, name = "services-test-2", type = 2, childid = new int[0], recnpc = "", tonpc = "", MaxCompleteCount = 1 };
            // the task table's states, as the login fills them
            Dictionary<int, TaskVo> loggedIn = model.TaskVoDic;
            model.TaskVoDic = new Dictionary<int, TaskVo>();
            foreach (Task row in model.TaskDic.Values)
                model.TaskVoDic[row.Key] = new TaskVo(row, -1, "", false, false, 0, 0, 0);
            model.TaskVoDic[side.Key] = new TaskVo(side, -1, "", false, false, 0, 0, 0);
            model.TaskVoDic[other.Key] = new TaskVo(other, -1, "", false, false, 0, 0, 0);
            // A fixed server time, so the completion time stored by CompleteTask can be compared
            // with CurrentServerTime.
            gameModel.serverTime = 1700000000;

            tasks.ReceiveTask(side.Key);
            Assert.True(tasks.IsTaskReceive(side.Key));
            tasks.CompleteTask(side.Key);
            Assert.True(tasks.IsTaskComplete(side.Key));
            Assert.Equal(gameModel.CurrentServerTime, tasks.GetTaskCompleteTime(side.Key));
            // A completed task with a limit of one completion must not be offered for receiving
            // again.
            Assert.False(tasks.IsTaskReadyReceive(side.Key));

            // This one was never received, so completing it must leave it not done.
            tasks.CompleteTask(other.Key);
            Assert.False(tasks.IsTaskOk(other.Key));
            model.TaskVoDic = loggedIn;
        }

        [Fact]
        public void TheClockRunsOnWhileAFightIsPaused()
        {
            TimeService time = _game.Service<TimeService>(TimeService.NAME);
            GameModel gameModel = _game.Model<GameModel>(GameModel.NAME);
            // The time service starts running only after login, so the test waits for that before
            // reading the clock.
            _game.RunUntil(() => time.isRun);
            double clientTime = gameModel.clientTime;

            // the fight screen's pause button stops game time
            Time.timeScale = 0;
            try
            {
                PlayerLoop.RunFrames(40, 0.25f); // 10 s
            }
            finally
            {
                // Restored in finally so a failed assertion cannot leave the shared game paused
                // for later tests.
                Time.timeScale = 1;
            }
            // 40 frames of 0.25 s add 10 s to clientTime despite the zero time scale, compared to
            // three decimal places.
            Assert.Equal(clientTime + 10, gameModel.clientTime, 3);
            Assert.False(double.IsNaN(gameModel.serverTime));
        }

        [Fact]
        public void AZizhiDrawPutsTheNewCandidateAtTheFreePlaceOfTheRecruitingHall()
        {
            GetRoleService getRole = _game.Service<GetRoleService>(GetRoleService.NAME);
            GetRoleModel model = _game.Model<GetRoleModel>(GetRoleModel.NAME);
            NewRoleModel roles = _game.Model<NewRoleModel>(NewRoleModel.NAME);
            // The timed refresh fills all three places, keys 0 to 2.
            getRole.refreshRole(1); // the timed refresh: a candidate at each of the three places
            RoleVO recruited = model.getRoleDic()[1];
            // Removing that candidate from the roles list makes place 1 the free one.
            roles.WXGRoles.Remove(recruited.DBId);

            getRole.RefreshOneRoleWithZizhi(1);

            Dictionary<int, RoleVO> places = model.getRoleDic();
            // After the draw all three places are filled again and the new candidate at place 1
            // has a zizhi of 2.
            Assert.Equal(new[] { 0, 1, 2 }, places.Keys.OrderBy(k => k));
            Assert.Equal(2, places[1].zizhi);
        }

        [Fact]
        public void AFriendTheServerRefusesDoesNotCount()
        {
            FriendSystemService friends = _game.Service<FriendSystemService>(FriendSystemService.NAME);
            int before = friends.FriendCount;

            AckAddFriendReply refused = new AckAddFriendReply();
            // A result with a nonzero code counts as refused, so the friend count must not change.
            refused.Results.Add(new FriendReplyResult { Uid = 10003, Code = 1, Desc = "申请不存在" });
            // The reply goes straight to the service's packet handler, the way a server message
            // arrives.
            friends.netDataHandler(new Packet { Command = Command.CmdAddFriendReply, Body = refused.ToByteString() });
            Assert.Equal(before, friends.FriendCount);
        }
    }
}
