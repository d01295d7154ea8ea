/*
 * Drives the hall screens through the shared game run. Each test first resets the model state it
 * reads, then opens a screen by its prefab path and clicks named nodes. It checks both the model
 * fields and the toasts or popups that follow. The two retreat tests share JLZModel's seat
 * dictionary, so each clears it and sets it up again at level 1.
 */
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.views;
using UnityEngine;
using Xiuxian.Zhangmen.Road;
using Xunit;

namespace XXGame.Tests
{
    /// <summary>The hall (DaDian) screens.</summary>
    public class DaDianViewsTests : ScreensSetup, IClassFixture<GameRun>
    {
        public DaDianViewsTests(GameRun game) : base(game)
        {
        }

        [Fact]
        public void HallOpensOnTheMainHallAndItsSideHallTabWaitsForAFirstGongfa()
        {
            // Both collected lists are emptied because the fixture is shared and earlier tests may
            // have filled them; empty lists are what make the first tab click refuse.
            DaDianModel hall = Model<DaDianModel>(DaDianModel.NAME);
            hall.gtGetList.Clear();
            hall.gfGetList.Clear();
            GameObject screen = _game.Open("ui_4/dadian/DDMainUI", DDMainUIView.NAME);
            Transform content = Node(screen, "obj_sp_contentBg").transform;
            // The main hall starts inside the content node as soon as the screen opens, before any
            // tab is clicked.
            Assert.NotNull(GameRun.Started(content, "ui_4/dadian/DDZhengDianUI"));

            _game.Click(screen, "obj_nbtn_tit_1");
            Assert.Contains("首次收集到功法解锁", Toasts);
            // The refused click must start nothing in the content node; a started prefab shows
            // there under its "(Clone)" name.
            Assert.Null(content.Find("DDFuDianSelectUI(Clone)"));

            // One entry in gtGetList is enough for the same click to open the side-hall selection.
            hall.gtGetList.Add(1);
            _game.Click(screen, "obj_nbtn_tit_1");
            Assert.NotNull(GameRun.Started(content, "ui_4/dadian/fudian/DDFuDianSelectUI"));
        }

        [Fact]
        public void RetreatTakesAFreeDiscipleIntoTheFirstFreeSeatAndRefusesABusyOne()
        {
            // The asserts below read seats 1 and 2 by key, so the level-1 setup must leave those
            // keys present and empty after the clear.
            JLZModel jlz = Model<JLZModel>(JLZModel.NAME);
            jlz.ClosedRoleDic.Clear();
            jlz.initFirstData(new BuildingCommonInfo { Lv = 1 });
            // workType 100 is the busy state; the disciple screens refuse pills and equipment for
            // the same value.
            RoleVO busy = new RoleVO { name = "甲", lv = 11, workType = 100 };
            GameObject screen = _game.Open("ui_4/dadian/DDBiGuanUI", DDBiGuanUIView.NAME, busy);

            _game.Click(screen, "obj_btn_tiaoxi");
            GameObject popup = GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup");
            // The refusal comes as a confirm popup, not a toast, so its labels are searched for
            // the text.
            Assert.Contains(popup.GetComponentsInChildren<UILabel>(true), l => l.text == "弟子 卧底 中,无法闭关。");
            Assert.Null(jlz.ClosedRoleDic[1]);
            // Unity destroys at the end of a frame, so one frame is run before the same prefab is
            // opened again.
            GameObject.Destroy(screen);
            PlayerLoop.RunFrames(1);

            RoleVO free = new RoleVO { name = "乙", lv = 11, workType = 0 };
            screen = _game.Open("ui_4/dadian/DDBiGuanUI", DDBiGuanUIView.NAME, free);
            _game.Click(screen, "obj_btn_tiaoxi");
            // The free disciple takes seat 1, and his workType becomes 5, the value the later test
            // gives its seat-1 occupant.
            Assert.Same(free, jlz.ClosedRoleDic[1]);
            Assert.Equal(5, free.workType);
            Assert.Contains("弟子已进入聚灵阵闭关调息中", Toasts);
        }

        [Fact]
        public void RetreatTakesAMinerOutOfTheMineFirstAndChargesAPaidSeatOnlyWhenHeGoes()
        {
            JLZModel jlz = Model<JLZModel>(JLZModel.NAME);
            jlz.ClosedRoleDic.Clear();
            jlz.initFirstData(new BuildingCommonInfo { Lv = 1 });
            RoleVO miner = Disciple("biguan-miner", "丙");
            miner.lv = 11;
            miner.workType = 1;
            miner.workChildType = 0;
            // The mine model must already see him as its first worker, or the mine question below
            // would not be asked.
            Assert.Same(miner, Model<GJGModel>(GJGModel.NAME).firstRole);

            // the first seat is free: he is asked out of the mine before he retreats
            GameObject screen = _game.Open("ui_4/dadian/DDBiGuanUI", DDBiGuanUIView.NAME, miner);
            _game.Click(screen, "obj_btn_tiaoxi");
            GameObject ask = GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup");
            Assert.Contains(ask.GetComponentsInChildren<UILabel>(true), l => l.text == "弟子采矿中，要将弟子调离庚金谷吗？");
            Assert.Null(jlz.ClosedRoleDic[1]);
            // Cancelling the mine question leaves seat 1 empty and him at the mine.
            _game.Click(ask, "obj_btn_cancel");
            GameObject.Destroy(screen);
            PlayerLoop.RunFrames(1);

            // the first seat taken, the second costs stones: no stones go while he stays at the mine
            jlz.ClosedRoleDic[1] = new RoleVO { name = "丁", lv = 11, workType = 5 };
            GameModel game = Model<GameModel>(GameModel.NAME);
            // The seat price is looked up by the miner's jj. Money is set 100 above it so the
            // outcomes differ: price + 100 while he stays, exactly 100 once he has paid.
            int price = Model<ConfigModel>(ConfigModel.NAME).jlzKengfweiMoney[miner.jj];
            game.money = price + 100;
            screen = _game.Open("ui_4/dadian/DDBiGuanUI", DDBiGuanUIView.NAME, miner);
            _game.Click(screen, "obj_btn_tiaoxi");
            // The first confirm accepts the paid seat; only then is the mine question asked, and
            // cancelling it must leave the money untouched and seat 2 empty.
            _game.Click(GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup"), "obj_btn_sure");
            ask = GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup");
            Assert.Contains(ask.GetComponentsInChildren<UILabel>(true), l => l.text == "弟子采矿中，要将弟子调离庚金谷吗？");
            _game.Click(ask, "obj_btn_cancel");
            Assert.Equal(price + 100, game.money);
            Assert.Null(jlz.ClosedRoleDic[2]);

            // Second try with both confirms accepted: only now is the price taken, so 100 remains.
            _game.Click(screen, "obj_btn_tiaoxi");
            _game.Click(GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup"), "obj_btn_sure");
            _game.Click(GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup"), "obj_btn_sure");
            Assert.Equal(100, game.money);
            Assert.Same(miner, jlz.ClosedRoleDic[2]);
            Assert.Equal(5, miner.workType);
            // Going into retreat also clears him as the mine's first worker.
            Assert.Null(Model<GJGModel>(GJGModel.NAME).firstRole);
        }
    }
}
