using System;
using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using UnityEngine;
using Xiuxian.Zhangmen.Road;
using Xunit;

namespace XXGame.Tests
{
    /// <summary>
    /// The hall (DaDian) screens, opened the way the program opens them (CREAT_GAME_OBJ with the prefab path and the
    /// view's name) in the game the scene starts (GameRun), clicked through their buttons.
    /// </summary>
    public class DaDianViewsTests : IClassFixture<GameRun>, IDisposable
    {
        private readonly GameEvents _events = new GameEvents();
        private readonly List<string> _toasts = new List<string>();
        private readonly List<GameObject> _opened = new List<GameObject>();
        private readonly Action<GEvent> _toast;

        public DaDianViewsTests(GameRun game)
        {
            _toast = evt => _toasts.Add(evt.data as string);
            _events.On(GlobalEvent.SHOW_TOAST_MSG, _toast);
        }

        public void Dispose()
        {
            _events.Off(GlobalEvent.SHOW_TOAST_MSG, _toast);
            _opened.ForEach(o => { if (o != null) GameObject.Destroy(o); });
            PlayerLoop.RunFrames(2);
        }

        private static Transform Canvas { get { return MVCSBaseData.UICanvas.transform; } }

        private static T Model<T>(string name) { return (T)MVCSBaseData.modelDic[name]; }

        private GameObject Open(string path, string viewName, object data = null)
        {
            _events.Dispatch(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO(path, Canvas, viewName, data));
            GameObject screen = Started(Canvas, path);
            _opened.Add(screen);
            return screen;
        }

        /// <summary>The screen of this prefab path under parent once its view has started (init, OnRegister), else null.</summary>
        private static GameObject Started(Transform parent, string path)
        {
            Func<GameObject> find = () =>
            {
                Transform t = parent.Find(path.Substring(path.LastIndexOf('/') + 1) + "(Clone)");
                return t == null ? null : t.gameObject;
            };
            PlayerLoop.RunUntil(() => find() != null && find().GetComponent<MVCSView>()?.objDic != null, 120);
            return find();
        }

        private static void Click(GameObject screen, string name)
        {
            UICamera.Click(screen.GetComponent<MVCSView>().objDic[name]);
            PlayerLoop.RunFrames(3);
        }

        [Fact]
        public void HallOpensOnTheMainHallAndItsSideHallTabWaitsForAFirstGongfa()
        {
            DaDianModel hall = Model<DaDianModel>(DaDianModel.NAME);
            hall.gtGetList.Clear();
            hall.gfGetList.Clear();
            GameObject screen = Open("ui_4/dadian/DDMainUI", DDMainUIView.NAME);
            Assert.NotNull(screen);
            Transform content = screen.GetComponent<MVCSView>().objDic["obj_sp_contentBg"].transform;
            Assert.NotNull(Started(content, "ui_4/dadian/DDZhengDianUI"));

            Click(screen, "obj_nbtn_tit_1");
            Assert.Contains("首次收集到功法解锁", _toasts);
            Assert.Null(content.Find("DDFuDianSelectUI(Clone)"));

            hall.gtGetList.Add(1);
            Click(screen, "obj_nbtn_tit_1");
            Assert.NotNull(Started(content, "ui_4/dadian/fudian/DDFuDianSelectUI"));
        }

        [Fact]
        public void RetreatTakesAFreeDiscipleIntoTheFirstFreeSeatAndRefusesABusyOne()
        {
            // the retreat hall as the login sets it up: level 1, its seats empty
            JLZModel jlz = Model<JLZModel>(JLZModel.NAME);
            Model<ConfigModel>(ConfigModel.NAME).JlzLvupVODic.TryAdd(1, new JlzLvupVO { Key = 1, expadd = 1 });
            jlz.ClosedRoleDic.Clear();
            jlz.initFirstData(new BuildingCommonInfo { Lv = 1 });
            RoleVO busy = new RoleVO { name = "甲", lv = 11, workType = 100 };
            GameObject screen = Open("ui_4/dadian/DDBiGuanUI", DDBiGuanUIView.NAME, busy);
            Assert.NotNull(screen);

            Click(screen, "obj_btn_tiaoxi");
            GameObject popup = Started(Canvas, "ui_4/compop/ConfirmPopup");
            _opened.Add(popup);
            Assert.Contains(popup.GetComponentsInChildren<UILabel>(true), l => l.text == "弟子 卧底 中,无法闭关。");
            Assert.Null(jlz.ClosedRoleDic[1]);
            GameObject.Destroy(screen);
            PlayerLoop.RunFrames(1);

            RoleVO free = new RoleVO { name = "乙", lv = 11, workType = 0 };
            screen = Open("ui_4/dadian/DDBiGuanUI", DDBiGuanUIView.NAME, free);
            Click(screen, "obj_btn_tiaoxi");
            Assert.Same(free, jlz.ClosedRoleDic[1]);
            Assert.Equal(5, free.workType);
            Assert.Contains("弟子已进入聚灵阵闭关调息中", _toasts);
        }
    }
}
