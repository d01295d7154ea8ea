using System;
using System.Collections.Generic;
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
    /// <summary>
    /// The building screens and the common popups, opened the way the program opens them (CREAT_GAME_OBJ / CREAT_OPEN_UI
    /// with the prefab path and the view's name), clicked through their buttons.
    /// </summary>
    public class BuildingViewsTests : IClassFixture<GameRun>, IDisposable
    {
        private readonly GameEvents _events = new GameEvents();
        private readonly List<string> _toasts = new List<string>();
        // the screens standing before the test (the start's global ones); the test closes the rest
        private readonly HashSet<GameObject> _before = new HashSet<GameObject>();

        public BuildingViewsTests(GameRun game)
        {
            // the production building as the login hands it over (once the tables are read): the level-up costs are its goods
            ConfigModel config = Model<ConfigModel>(ConfigModel.NAME);
            Assert.True(PlayerLoop.RunUntil(() => config.GJGLvupVODic.Count > 1 && config.GJGProductsVODic.Count > 0, 600));
            Model<GJGModel>(GJGModel.NAME).initFirstData(new BuildingProductInfo { Lv = 1 });
            // a player past the beginner's guide: no guide step waits on these screens
            Model<GameModel>(GameModel.NAME).nowYDIndex = -1;
            CloseGuide();
            _events.On(GlobalEvent.SHOW_TOAST_MSG, Toast);
            for (int i = 0; i < Canvas.childCount; i++)
            {
                _before.Add(Canvas.GetChild(i).gameObject);
            }
        }

        public void Dispose()
        {
            _events.Off(GlobalEvent.SHOW_TOAST_MSG, Toast);
            for (int i = Canvas.childCount - 1; i >= 0; i--)
            {
                GameObject screen = Canvas.GetChild(i).gameObject;
                MVCSObjectData objectData = screen.GetComponent<MVCSObjectData>();
                // pooled screens (the main screen, the opening curtain) stay for the pool to hand out again
                if (!_before.Contains(screen) && (objectData == null || objectData.poolVO == null))
                {
                    GameObject.Destroy(screen);
                }
            }
            PlayerLoop.RunFrames(2);
        }

        /// <summary>Closes the beginner's guide screen a step of the start may have put up.</summary>
        private static void CloseGuide()
        {
            foreach (XsydUIView guide in UnityEngine.Object.FindObjectsOfType<XsydUIView>())
            {
                GameObject.Destroy(guide.gameObject);
            }
            PlayerLoop.RunFrames(1);
        }

        private void Toast(GEvent evt)
        {
            _toasts.Add(evt.data as string);
        }

        private static Transform Canvas
        {
            get { return MVCSBaseData.UICanvas.transform; }
        }

        private static T Model<T>(string name)
        {
            return (T)MVCSBaseData.modelDic[name];
        }

        /// <summary>Opens a screen as the program does and lets it start (init, OnRegister).</summary>
        private GameObject Open(string path, string viewName, object data = null)
        {
            _events.Dispatch(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO(path, Canvas, viewName, data));
            return Started(Canvas, path);
        }

        /// <summary>The screen of this prefab path under parent once its view has started, else null.</summary>
        private static GameObject Started(Transform parent, string path)
        {
            PlayerLoop.RunUntil(() => Find(parent, path) != null && Find(parent, path).GetComponent<MVCSView>()?.objDic != null, 120);
            return Find(parent, path);
        }

        private static GameObject Find(Transform parent, string path)
        {
            Transform found = parent.Find(path.Substring(path.LastIndexOf('/') + 1) + "(Clone)");
            return found == null ? null : found.gameObject;
        }

        private static GameObject Node(GameObject screen, string name)
        {
            return screen.GetComponent<MVCSView>().objDic[name];
        }

        private static void Click(GameObject screen, string name)
        {
            UICamera.Click(Node(screen, name));
            PlayerLoop.RunFrames(3);
        }

        [Fact]
        public void MainScreenOpensAnUnlockedBuildingAndNamesTheHallLevelOfALockedOne()
        {
            DaDianModel hall = Model<DaDianModel>(DaDianModel.NAME);
            hall.lv = 1;
            // what the login hands over: the teams, and the guide story tasks the main screen asks after (done)
            Model<TeamModel>(TeamModel.NAME).LoadData(new BattleArray { ExInfo = "{}" });
            TaskModel tasks = Model<TaskModel>(TaskModel.NAME);
            foreach (int id in new[] { 100000, 100023, 100029 })
            {
                tasks.TaskVoDic[id] = new TaskVo(new HotFix_XXGame.models.vo.Task { Key = id }, 2, "", false, false, 0, 0, 0);
            }
            _events.Dispatch(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/mainui/mainUI", Canvas, MainUIView.NAME, null, true));
            GameObject main = Started(Canvas, "ui_4/mainui/mainUI");
            Assert.NotNull(main);
            CloseGuide();

            Click(main, "obj_btn_gjg");
            Assert.Contains("大殿二级解锁", _toasts);
            Assert.Null(Find(Canvas, "ui_4/gjg/GjgBuildUI"));

            hall.lv = 2;
            Click(main, "obj_btn_gjg");
            Assert.NotNull(Started(Canvas, "ui_4/gjg/GjgBuildUI"));
        }

        [Fact]
        public void GjgLevelUpOpensTheUpgradeScreenUntilTheHallCapsIt()
        {
            DaDianModel hall = Model<DaDianModel>(DaDianModel.NAME);
            GJGModel gjg = Model<GJGModel>(GJGModel.NAME);
            hall.lv = 3;
            gjg.lv = 1;
            GameObject screen = Open("ui_4/gjg/GjgBuildUI", "GjgUIView");
            Assert.NotNull(screen);
            Assert.Equal("一级", Node(screen, "obj_text_lv2").GetComponent<UILabel>().text);

            Click(screen, "obj_lvup");
            GameObject upgrade = Started(Canvas, "ui_4/BuildLvUp/BuildLvUpUI");
            Assert.NotNull(upgrade);
            GameObject.Destroy(upgrade);
            PlayerLoop.RunFrames(1);

            gjg.lv = 3;
            Click(screen, "obj_lvup");
            Assert.Contains("建筑等级已达上限，请先提升大殿等级", _toasts);
            Assert.Null(Find(Canvas, "ui_4/BuildLvUp/BuildLvUpUI"));
        }

        [Fact]
        public void RefiningOffersNoStartBeforeARecipeAndThePickButtonListsTheRecipes()
        {
            GameObject screen = Open("ui_4/Refining/RefiningUI", "RefiningUIView");
            Assert.NotNull(screen);
            Assert.False(Node(screen, "obj_btn_immediate").activeSelf);

            Click(screen, "obj_btn_pick");
            Assert.NotNull(Started(Canvas, "ui_4/Refining/SelectDanfangUI"));
        }

        [Fact]
        public void CastingRecastTabOpensAtLevelElevenAndNamesTheLevelBefore()
        {
            CastingModel casting = Model<CastingModel>(CastingModel.NAME);
            casting.lv = 1;
            GameObject screen = Open("ui_4/cast/CastingBuildUI", CastingBuildUIView.NAME);
            Assert.NotNull(screen);
            Transform content = Node(screen, "obj_sp_contentBg").transform;

            Click(screen, "obj_nbtn_tit_1");
            Assert.Contains("请提升渊火阁等级至十一级解锁重铸", _toasts);
            Assert.Null(Find(content, "ui_4/cast/ReCastingUI"));

            casting.lv = 11;
            Click(screen, "obj_nbtn_tit_1");
            Assert.NotNull(Started(content, "ui_4/cast/ReCastingUI"));
        }

        [Fact]
        public void ConfirmPopupRunsTheChosenAnswerAndCloses()
        {
            int sure = 0;
            int cancel = 0;
            ConfirmPopupData data = new ConfirmPopupData
            {
                popupDes = "确定分解？",
                sureCB = o => sure++,
                cancelCB = o => cancel++
            };
            GameObject popup = Open("ui_4/compop/ConfirmPopup", ConfirmPopupView.NAME, data);
            Assert.NotNull(popup);

            Click(popup, "obj_btn_sure");

            Assert.Equal(1, sure);
            Assert.Equal(0, cancel);
            Assert.Null(Find(Canvas, "ui_4/compop/ConfirmPopup"));
        }

        [Fact]
        public void PromptPopupShowsItsTextAndTheMaskClosesIt()
        {
            GameObject popup = Open("ui/PromptMessage/PromptPopup", PromptPopup.NAME, "庚金谷为门派内生产材料的建筑。");
            Assert.NotNull(popup);
            Assert.Contains(popup.GetComponentsInChildren<UILabel>(true), l => l.text.Contains("庚金谷为门派内生产材料的建筑。"));

            Click(popup, "obj_zsy_bl_mask");

            Assert.Null(Find(Canvas, "ui/PromptMessage/PromptPopup"));
        }
    }
}
