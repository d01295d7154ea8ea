using System;
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using UnityEngine;
using Xunit;

namespace XXGame.Tests
{
    /// <summary>
    /// The hall's sect screens (appointments, undercover, travel, revive, expel, gifts, ransom, side halls), opened the
    /// way the program opens them (CREAT_GAME_OBJ with the prefab path and the view's name, or the button of the screen
    /// before) on disciples the test hands over as the login does, clicked through their buttons.
    /// </summary>
    public class HallSectViewsTests : IClassFixture<GameRun>, IDisposable
    {
        private readonly GameRun _game;
        private readonly int _toastsBefore;
        // the screens standing before the test (the start's global ones); the test closes the rest
        private readonly HashSet<GameObject> _before = new HashSet<GameObject>();

        public HallSectViewsTests(GameRun game)
        {
            _game = game;
            _toastsBefore = game.Toasts.Count;
            Model<GameModel>(GameModel.NAME).nowYDIndex = -1;
            for (int i = 0; i < GameRun.Canvas.childCount; i++)
            {
                _before.Add(GameRun.Canvas.GetChild(i).gameObject);
            }
        }

        public void Dispose()
        {
            for (int i = GameRun.Canvas.childCount - 1; i >= 0; i--)
            {
                GameObject screen = GameRun.Canvas.GetChild(i).gameObject;
                MVCSObjectData objectData = screen.GetComponent<MVCSObjectData>();
                if (!_before.Contains(screen) && (objectData == null || objectData.poolVO == null))
                {
                    GameObject.Destroy(screen);
                }
            }
            Model<NewRoleModel>(NewRoleModel.NAME).DDRoles.Clear();
            Model<NewRoleModel>(NewRoleModel.NAME).MPRoles.Clear();
            PlayerLoop.RunFrames(2);
        }

        private T Model<T>(string name) { return _game.Model<T>(name); }

        private List<string> Toasts { get { return _game.Toasts.Skip(_toastsBefore).ToList(); } }

        private static GameObject Node(GameObject screen, string name) { return screen.GetComponent<MVCSView>().objDic[name]; }

        /// <summary>A disciple of the hall as the login hands it over (free, alive, no post).</summary>
        private RoleVO Disciple(string id, string name, int jj)
        {
            RoleVO role = new RoleVO { DBId = id, name = name, lv = jj * 10 + 1, isDeath = -1, zhiwei = -1, workType = 0, inZMDZ = 0 };
            Model<NewRoleModel>(NewRoleModel.NAME).RoleClassify(role);
            return role;
        }

        /// <summary>The sects of the side hall as the login hands them over: the first unlocked, the second not yet.</summary>
        private void Sects()
        {
            DaDianModel hall = Model<DaDianModel>(DaDianModel.NAME);
            hall.MPVODic.Clear();
            foreach (int key in new[] { 1, 2 })
            {
                hall.MPVODic[key] = new MenPaiVO
                {
                    Key = key, mpName = key == 1 ? "摘星府" : "太初门", mpDes = "", curRs = 50, isUnlock = key == 1,
                    resArr = new int[0], resXSArr = new int[0], gtArr = new int[0], gfArr = new int[0]
                };
            }
            // the first sect's own disciples, whom an undercover disciple may win over
            for (int i = 0; i < 4; i++)
            {
                Model<NewRoleModel>(NewRoleModel.NAME).RoleClassify(new RoleVO { DBId = "mp" + i, name = "门人" + i, lv = 11, menPaiId = 1, inZMDZ = 2, isDeath = -1 });
            }
        }

        [Fact]
        public void AppointmentPutsADiscipleOfTheRightRealmOnAnEmptyPost()
        {
            RoleVO low = Disciple("r1", "甲", 3);
            RoleVO high = Disciple("r2", "乙", 4);
            GameObject affairs = _game.Open("ui_4/dadian/DDZongMenShiWuUI", DDZongMenShiWuUIView.NAME);
            _game.Click(affairs, "obj_renming");
            GameObject posts = GameRun.Started(GameRun.Canvas, "ui_4/dadian/renming/DDRenmingUI");
            Assert.NotNull(posts);
            GameObject seat = GameRun.Started(Node(posts, "obj_grid_4").transform, "ui_4/dadian/renming/DDRenMingItem");
            _game.Click(seat, "obj_headBg");
            GameObject select = GameRun.Started(GameRun.Canvas, "ui_4/dadian/renming/DDRenmingSelectRoleUI");
            Assert.NotNull(select);

            _game.Click(select, "obj_btn_sure");
            Assert.Contains("请选择任命弟子", Toasts);
            Transform grid = Node(select, "obj_grid").transform;
            Assert.Equal(2, grid.childCount);
            GameObject lowItem = grid.GetComponentsInChildren<DDRenMingRoleItem>().First(v => v.objDic["obj_name"].GetComponent<UILabel>().text == "甲").gameObject;
            _game.Click(lowItem, "obj_headBg");
            Assert.Contains("境界不符合该职位", Toasts);

            GameObject highItem = grid.GetComponentsInChildren<DDRenMingRoleItem>().First(v => v.objDic["obj_name"].GetComponent<UILabel>().text == "乙").gameObject;
            _game.Click(highItem, "obj_headBg");
            _game.Click(select, "obj_btn_sure");
            Assert.Equal(4, high.zhiwei);
            Assert.Equal(-1, low.zhiwei);
            Assert.True(high.renmingNeedTime > 0);
            Assert.True(_game.Shown("乙"));
        }

        [Fact]
        public void ExpelAsksFirstThenSendsThePickedFreeDiscipleAwayAndRefusesABusyOne()
        {
            RoleVO free = Disciple("r1", "丙", 3);
            RoleVO busy = Disciple("r2", "丁", 3);
            busy.workType = 100;
            GameObject affairs = _game.Open("ui_4/dadian/DDZongMenShiWuUI", DDZongMenShiWuUIView.NAME);
            _game.Click(affairs, "obj_zhuchu");
            GameObject select = GameRun.Started(GameRun.Canvas, "ui_4/dadian/ZhuchuFeichuSelectRoleUI");
            Assert.NotNull(select);
            _game.Click(select, "obj_btn_sure");
            Assert.Contains("请选择要逐出师门的弟子", Toasts);

            _game.RunUntil(() => Node(select, "obj_zhengdian_grid").transform.childCount == 2);
            ZhuchuFeichuSelectRoleItem[] items = Node(select, "obj_zhengdian_grid").GetComponentsInChildren<ZhuchuFeichuSelectRoleItem>();
            _game.Click(items.First(v => v.objDic["obj_role_name"].GetComponent<UILabel>().text == "丁").gameObject, "obj_roleBg");
            Assert.Contains("弟子状态不允许操作", Toasts);
            _game.Click(items.First(v => v.objDic["obj_role_name"].GetComponent<UILabel>().text == "丙").gameObject, "obj_roleBg");
            _game.Click(select, "obj_btn_sure");
            GameObject confirm = GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup");
            Assert.NotNull(confirm);
            Assert.True(Model<NewRoleModel>(NewRoleModel.NAME).DDRoles.ContainsKey("r1"));

            _game.Click(confirm, "obj_btn_sure");
            Assert.False(Model<NewRoleModel>(NewRoleModel.NAME).DDRoles.ContainsKey("r1"));
            Assert.True(Model<NewRoleModel>(NewRoleModel.NAME).DDRoles.ContainsKey("r2"));
            Assert.Contains("已将 丙 逐出师门", Toasts);
        }

        [Fact]
        public void SideHallSendsADiscipleUndercoverToAnUnlockedSectAndTheActionEndsInItsResult()
        {
            Sects();
            RoleVO elder = Disciple("r1", "戊", 4);
            RoleVO young = Disciple("r2", "己", 2);
            GameObject hall = _game.Open("ui_4/dadian/DDMainUI", DDMainUIView.NAME);
            _game.Click(hall, "obj_nbtn_tit_2");
            GameObject side = GameRun.Started(Node(hall, "obj_sp_contentBg").transform, "ui_4/dadian/piandian/DDPianDianUI");
            Assert.NotNull(side);
            _game.RunUntil(() => Node(side, "obj_sp_menpai").GetComponentsInChildren<DDPianDianItem>().Length == 2);
            DDPianDianItem[] sects = Node(side, "obj_sp_menpai").GetComponentsInChildren<DDPianDianItem>();
            _game.Click(sects.First(v => !v.objDic["obj_label_mpName"].activeInHierarchy || v.objDic["obj_label_mpName"].GetComponent<UILabel>().text != "摘星府").gameObject, "obj_sp_icon");
            Assert.Contains("该门派暂未解锁", Toasts);
            _game.Click(sects.First(v => v.objDic["obj_label_mpName"].GetComponent<UILabel>().text == "摘星府").gameObject, "obj_sp_icon");
            GameObject detail = GameRun.Started(GameRun.Canvas, "ui_4/dadian/piandian/DDMenPaiDetailUI");
            Assert.NotNull(detail);

            Func<RoleVO, bool> send = role =>
            {
                _game.Click(detail, "obj_btn_wodi");
                GameObject pick = GameRun.Started(GameRun.Canvas, "ui_4/Selectdisciple/PickRoleToActionUI");
                GameObject item = Node(pick, "obj_roleItem_Grid").GetComponentsInChildren<PickRoleItemUIView>().First(v => v.roleVO == role).gameObject;
                _game.Click(item, "obj_xinxiBg");
                _game.Click(pick, "obj_btn_sure");
                return role.workType == 100;
            };
            Assert.False(send(elder));
            Assert.Contains("卧底失败，派出卧底的弟子境界最大为金丹境界。", Toasts);
            Assert.True(send(young));
            Assert.Contains("卧底成功", Toasts);
            Assert.Equal(1, young.wodiMenPaiId);
            Assert.Equal("己", Node(detail, "obj_roleLab").GetComponent<UILabel>().text);

            // the sect's button now opens the undercover disciple's screen; a theft without charm fails and ends in its result
            _game.Click(detail, "obj_btn_wodi");
            GameObject wodi = GameRun.Started(GameRun.Canvas, "ui_4/dadian/piandian/DDWoDiUI");
            Assert.NotNull(wodi);
            _game.Click(wodi, "obj_btn_gt");
            GameObject confirm = GameRun.Started(GameRun.Canvas, "ui_4/dadian/piandian/WodiActionConfirmationUI");
            _game.Click(confirm, "obj_btn_sure");
            GameObject end = null;
            _game.RunUntil(() => (end = GameRun.Started(GameRun.Canvas, "ui/dadian/DDWoDiEndUI")) != null);
            Assert.Contains("行动失败，卧底弟子", Node(end, "obj_label_failDes").GetComponent<UILabel>().text + Node(end, "obj_label_cfFailDes").GetComponent<UILabel>().text);
            _game.Click(end, "obj_zsy_bl_mask");
            Assert.Null(GameRun.Canvas.Find("DDWoDiEndUI(Clone)"));
        }
    }
}
