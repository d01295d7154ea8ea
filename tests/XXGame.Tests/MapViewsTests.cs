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
    /// <summary>
    /// Setting out and the map: the screens opened as the program opens them (CREAT_GAME_OBJ with the prefab path and
    /// the view's name, or from the button of the screen before), on a logged-in guest with disciples made as the login makes them.
    /// </summary>
    public class MapViewsTests : IClassFixture<WorldGame>, IDisposable
    {
        private readonly WorldGame _game;
        // the screens standing before the test (the start's global ones); the test closes the rest
        private readonly HashSet<GameObject> _before = new HashSet<GameObject>();

        public MapViewsTests(WorldGame game)
        {
            _game = game;
            // the login's whole sequence done (its last answers would load the teams and the maps again)
            _game.RunUntil(() => _game.Service<WebSocketService>(WebSocketService.NAME).firsetConnectComplete);
            _game.Model<GameModel>(GameModel.NAME).nowYDIndex = -1;
            _before.UnionWith(Screens());
        }

        public void Dispose()
        {
            foreach (GameObject screen in Screens())
            {
                MVCSObjectData objectData = screen.GetComponent<MVCSObjectData>();
                if (!_before.Contains(screen) && (objectData == null || objectData.poolVO == null))
                {
                    GameObject.Destroy(screen);
                }
            }
            PlayerLoop.RunFrames(2);
        }

        /// <summary>The screens on the canvas and the scene's roots (the map stands beside the canvas).</summary>
        private static List<GameObject> Screens()
        {
            List<GameObject> screens = PlayerLoop.Roots.ToList();
            for (int i = 0; i < GameRun.Canvas.childCount; i++)
            {
                screens.Add(GameRun.Canvas.GetChild(i).gameObject);
            }
            return screens;
        }

        /// <summary>A disciple of the hall, as the login's disciple list makes one.</summary>
        private RoleVO Disciple(string id, int tili = 100)
        {
            RoleVO role = _game.Service<NewRoleService>(NewRoleService.NAME).CreatNewRoleVo(1, 1);
            role.DBId = id;
            role.name = "弟子" + id;
            role.tili = tili;
            _game.Model<NewRoleModel>(NewRoleModel.NAME).RoleClassify(role);
            return role;
        }

        [Fact]
        public void SetOutRefusesAnEmptyTeamThenTakesAPickedDiscipleToTheMap()
        {
            _game.Model<TeamModel>(TeamModel.NAME).LoadData(new BattleArray { ExInfo = "{}" });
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

            _game.Click(maps, "obj_btn_setOut");
            Assert.NotNull(GameRun.Started(GameRun.Canvas, "ui_4/mapui/mapUI"));
            Assert.Equal(100, _game.Model<MapModel>(MapModel.NAME).curMapId);
        }
    }
}
