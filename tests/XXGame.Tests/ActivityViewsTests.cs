/*
 * Checks the activity screen's daily activeness awards and level awards by opening the main
 * activity UI through the shared WorldGame, clicking into a sub-screen and running frames until
 * answers show in the models and in the list items' nodes. Each test edits config and model
 * objects in place (award rewards, a daily task's status and activeness, award states) to set up
 * its case. It then asserts on both the award objects' states and which child nodes of the items
 * are active. Award states are often forced to a wrong value first, so a following RunUntil passes
 * only once a fresh answer overwrites them.
 */
using System.Linq;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.services;
using HotFix_XXGame.views.ActivityUI;
using ILRuntimeMVCS;
using UnityEngine;
using Xunit;

namespace XXGame.Tests
{
    /// <summary>The activity screen's daily activeness awards and level awards.</summary>
    public class ActivityViewsTests : ScreensSetup, IClassFixture<WorldGame>
    {
        private readonly GameModel _gameModel;
        private readonly ConfigModel _config;

        public ActivityViewsTests(WorldGame game) : base(game)
        {
            _gameModel = Model<GameModel>(GameModel.NAME);
            _config = Model<ConfigModel>(ConfigModel.NAME);
        }

        /// <summary>The list's items once each has started (its view looked its nodes up).</summary>
        private Transform[] StartedItems(GameObject screen, int count)
        {
            Transform grid = screen.transform.Find("obj_grid");
            // Waits until the grid holds count children and each has an MVCSView whose objDic is
            // set; an item whose view has not started yet has no looked-up nodes to check or
            // click.
            _game.RunUntil(() => grid.childCount == count && grid.Cast<Transform>().All(t => t.GetComponent<MVCSView>()?.objDic != null));
            return grid.Cast<Transform>().ToArray();
        }

        [Fact]
        public void ActiveAwardIsClaimedOnceTheDaysActivenessReachesIt()
        {
            ActivityModel activity = Model<ActivityModel>(ActivityModel.NAME);
            DailyTaskModel tasks = Model<DailyTaskModel>(DailyTaskModel.NAME);
            // The daily task list arrives by request, so the test waits for it before editing its
            // first task.
            _game.RunUntil(() => tasks.dailyTaskVos.Count > 0);
            // a finished daily task worth 50 activeness, as the server's task list gives it
            tasks.dailyTaskVos[0].m_status = 1;
            tasks.dailyTaskVos[0].m_livenessNum = 50;
            ActiveAward first = _config.ActiveAwardDic.Values.First(a => a.activeNum == 50);
            ActiveAward second = _config.ActiveAwardDic.Values.First(a => a.activeNum == 100);
            first.SetItemData(301001, 304001, 2);

            GameObject main = _game.Open("ui_4/Activity/ActivityUI", ActivityMainUI.NAME);
            // The main screen's request sums the edited task into activeSum (50) and marks the
            // award of 50 claimable.
            _game.RunUntil(() => activity.activeSum == 50 && first.xs == XSDayGetState.canGet);
            // Set back to locked so the wait after opening ActiveActivity passes only once that
            // screen's own request sets canGet again.
            first.xs = XSDayGetState.locked;
            _game.Click(main, "obj_ActivityItem2");
            GameObject screen = GameRun.Started(GameRun.Canvas, "ui_4/Activity/ActiveActivity");
            Transform[] items = StartedItems(screen, _config.ActiveAwardDic.Count);
            // the screen's own request answered (its items started): the award offered
            _game.RunUntil(() => first.xs == XSDayGetState.canGet && first.get.activeSelf);
            // Items are matched to awards by position in ActiveAwardDic.Values, so this relies on
            // the grid listing awards in the dictionary's order.
            Transform firstItem = items[_config.ActiveAwardDic.Values.ToList().IndexOf(first)];
            Transform secondItem = items[_config.ActiveAwardDic.Values.ToList().IndexOf(second)];
            Assert.Equal("活跃度：50/50", firstItem.Find("obj_jindu").GetComponent<UILabel>().text);
            // The award of 100 is above the day's 50, so it shows as not reached and offers no
            // claim button.
            Assert.True(secondItem.Find("obj_nolive").gameObject.activeSelf);
            Assert.False(secondItem.Find("obj_btn_get").gameObject.activeSelf);

            int money = _gameModel.money;
            _game.Click(firstItem.gameObject, "obj_btn_get");
            // No frames run between the click and these asserts, so claiming credits first.num3 to
            // money and switches the nodes at once.
            Assert.Equal(money + first.num3, _gameModel.money);
            Assert.Contains("成功领取", Toasts);
            Assert.True(firstItem.Find("obj_had").gameObject.activeSelf);
            Assert.False(firstItem.Find("obj_btn_get").gameObject.activeSelf);

            // opened again: the server keeps the award as claimed
            UnityEngine.Object.Destroy(screen);
            // Destroy only takes effect at the end of a frame, so frames are run before the screen
            // is opened again.
            PlayerLoop.RunFrames(2);
            // Forced to canGet so the wait below passes only when the reopened screen's answer
            // reports the award as had.
            first.xs = XSDayGetState.canGet;
            _game.Click(main, "obj_ActivityItem2");
            screen = GameRun.Started(GameRun.Canvas, "ui_4/Activity/ActiveActivity");
            items = StartedItems(screen, _config.ActiveAwardDic.Count);
            _game.RunUntil(() => first.xs == XSDayGetState.had);
            Assert.True(first.had.activeSelf);
        }

        [Fact]
        public void AnActiveAwardClaimedLeavesTheOtherReachedOnesToClaim()
        {
            ActivityModel activity = Model<ActivityModel>(ActivityModel.NAME);
            DailyTaskModel tasks = Model<DailyTaskModel>(DailyTaskModel.NAME);
            ActivityService service = Service<ActivityService>(ActivityService.NAME);
            _game.RunUntil(() => tasks.dailyTaskVos.Count > 0);
            DailyTaskVo task = tasks.dailyTaskVos[0];
            int status = task.m_status, liveness = task.m_livenessNum;
            // a finished daily task worth 150 activeness: the awards of 100 and 150 reached
            task.m_status = 1;
            task.m_livenessNum = 150;
            ActiveAward claimed = _config.ActiveAwardDic.Values.First(a => a.activeNum == 100);
            ActiveAward next = _config.ActiveAwardDic.Values.First(a => a.activeNum == 150);
            // -1 lets the wait below pass only once the main screen's request has written
            // activeSum.
            activity.activeSum = -1;
            _game.Open("ui_4/Activity/ActivityUI", ActivityMainUI.NAME);
            _game.RunUntil(() => activity.activeSum != -1);

            // the award of 100 claimed, as its button sends it; then the list asked again
            claimed.xs = XSDayGetState.canGet;
            next.xs = XSDayGetState.canGet;
            service.GetActiveAward(claimed.activeNum);
            // Forced to locked after the claim is sent, so the wait passes only when
            // GetActiveData's answer marks it had; next keeps canGet because claiming one reached
            // award leaves the others claimable.
            claimed.xs = XSDayGetState.locked;
            service.GetActiveData();
            _game.RunUntil(() => claimed.xs == XSDayGetState.had);
            Assert.Equal(XSDayGetState.canGet, next.xs);

            // the day's activeness as it was, saved as a task's change saves it
            task.m_status = status;
            task.m_livenessNum = liveness;
            // Dispatching the restored count puts the day's activeness back, so later tests
            // sharing the WorldGame fixture start from the original value.
            _game.Events.Dispatch(GlobalEvent.DAYTASK_CHANGE_VITALITY, tasks.GetDayActivityCount());
            PlayerLoop.RunFrames(2);
        }

        [Fact]
        public void LevelAwardIsClaimedForAReachedRealmAndLockedAboveIt()
        {
            ActivityModel activity = Model<ActivityModel>(ActivityModel.NAME);
            LevelAward first = _config.LevelAwardDic[1];
            LevelAward second = _config.LevelAwardDic[2];
            first.item1 = 301001;
            first.num1 = 2;

            GameObject main = _game.Open("ui_4/Activity/ActivityUI", ActivityMainUI.NAME);
            _game.Click(main, "obj_ActivityItem1");
            GameObject screen = GameRun.Started(GameRun.Canvas, "ui_4/Activity/TargetActivity");
            Transform[] items = StartedItems(screen, _config.LevelAwardDic.Count);
            // The first two items are taken as the awards under keys 1 and 2 of LevelAwardDic.
            Transform firstItem = items[0], secondItem = items[1];
            // The realm of key 1 is reached, so its first claim button shows; key 2 is above it
            // and shows its lock instead.
            Assert.True(firstItem.Find("obj_btn_get1").gameObject.activeSelf);
            Assert.True(secondItem.Find("obj_item_lock1").gameObject.activeSelf);
            Assert.False(secondItem.Find("obj_btn_get1").gameObject.activeSelf);

            _game.Click(firstItem.gameObject, "obj_btn_get1");
            // The claim sets xs1 to had without running any frames.
            Assert.Equal(XSDayGetState.had, first.xs1);
            Assert.True(firstItem.Find("obj_item_had1").gameObject.activeSelf);
            Assert.False(firstItem.Find("obj_btn_get1").gameObject.activeSelf);
            Assert.True(firstItem.Find("obj_btn_get2").gameObject.activeSelf);

            // opened again: the server keeps the award as claimed
            UnityEngine.Object.Destroy(screen);
            UnityEngine.Object.Destroy(main);
            PlayerLoop.RunFrames(2);
            // Forced to locked so the wait passes only when reopening the main screen alone,
            // without the level sub-screen, brings back the had state; second must stay locked.
            first.xs1 = XSDayGetState.locked;
            main = _game.Open("ui_4/Activity/ActivityUI", ActivityMainUI.NAME);
            _game.RunUntil(() => first.xs1 == XSDayGetState.had);
            Assert.Equal(XSDayGetState.locked, second.xs1);
        }
    }
}
