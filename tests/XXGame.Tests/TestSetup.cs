using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using UnityEngine;
using Xiuxian.Zhangmen.Road;
using XXGame.Server;
using Xunit;

// The engine stand-in keeps one scene and one clock for the process, as Unity does: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace XXGame.Tests
{
    public static class NewRun
    {
        /// <summary>No scene, event listeners or pooled screens left from a game before, as in a new run of the player.</summary>
        public static void Begin()
        {
            PlayerLoop.Reset();
            typeof(Dispatcher).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            ((System.Collections.IDictionary)typeof(MVCSPool).GetField("poolDic", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        }
    }

    /// <summary>Hears and sends the game's events, as a view does.</summary>
    public class GameEvents : MVCSEvent
    {
        public void On(object type, Action<GEvent> listener)
        {
            addEventListener(type, listener);
        }

        public void Off(object type, Action<GEvent> listener)
        {
            removeEventListener(type, listener);
        }

        public void Dispatch(object type, object data = null)
        {
            dispatchEvent(type, data);
        }
    }

    /// <summary>The game as the scene starts it, its server on loopback, the start screen's config tables loaded.</summary>
    public class GameRun : IDisposable
    {
        public readonly GameServer Server = new GameServer();
        public readonly Main Main;
        public readonly GameEvents Events = new GameEvents();
        public readonly List<string> Toasts = new List<string>();

        public GameRun()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server.Start(port);
            Environment.SetEnvironmentVariable(Main.SERVER_SETTING, "ws://127.0.0.1:" + port);

            // a scene started before keeps its bindings until this Main binds its own
            MVCSBaseData.modelDic.TryGetValue(ConfigModel.NAME, out object before);
            NewRun.Begin();
            PlayerHost player = new PlayerHost();
            player.Start("Main");
            Main = (Main)player.Script;
            Assert.True(PlayerLoop.RunUntil(() => MVCSBaseData.modelDic.TryGetValue(ConfigModel.NAME, out object now) && now != before
                && ((ConfigModel)now).ItemVODic.Count > 0 && ((ConfigModel)now).surnameArr != null && ((ConfigModel)now).teamMaxRole > 0
                && ((ConfigModel)now).GJGLvupVODic.Count > 1, 3000));
            Events.On(GlobalEvent.SHOW_TOAST_MSG, evt => Toasts.Add(evt.data as string));
        }

        public T Model<T>(string name)
        {
            return (T)MVCSBaseData.modelDic[name];
        }

        public T Service<T>(string name)
        {
            return (T)MVCSBaseData.serviceDic[name];
        }

        /// <summary>Lets frames pass in real time (the server answers on its own thread) until the condition holds.</summary>
        public void RunUntil(Func<bool> condition)
        {
            Assert.True(PlayerLoop.RunUntil(condition, 1200, true));
        }

        public static Transform Canvas
        {
            get { return MVCSBaseData.UICanvas.transform; }
        }

        /// <summary>Opens a screen as the program does; the screen once its view has started (init, OnRegister).</summary>
        public GameObject Open(string path, string viewName, object data = null, Transform parent = null)
        {
            Events.Dispatch(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO(path, parent ?? Canvas, viewName, data));
            GameObject screen = Started(parent ?? Canvas, path);
            Assert.NotNull(screen);
            return screen;
        }

        /// <summary>The screen of this prefab path under parent once its view has started, else null.</summary>
        public static GameObject Started(Transform parent, string path)
        {
            PlayerLoop.RunUntil(() => Find(parent, path)?.GetComponent<MVCSView>()?.objDic != null, 120);
            return Find(parent, path);
        }

        public static GameObject Find(Transform parent, string path)
        {
            return parent.Find(path.Substring(path.LastIndexOf('/') + 1) + "(Clone)")?.gameObject;
        }

        /// <summary>Clicks a node of the screen: one its view looked up by name, else the child at that path.</summary>
        public void Click(GameObject screen, string node)
        {
            MVCSView view = screen.GetComponent<MVCSView>();
            GameObject go = view != null && view.objDic != null && view.objDic.TryGetValue(node, out GameObject found) ? found : screen.transform.Find(node).gameObject;
            UICamera.Click(go);
            PlayerLoop.RunFrames(3);
        }

        public bool Shown(string text)
        {
            return PlayerLoop.Roots.SelectMany(r => r.GetComponentsInChildren<UILabel>(true)).Any(l => l.text != null && l.text.Contains(text));
        }

        public void Dispose()
        {
            Server.Stop();
        }
    }

    /// <summary>The screen test classes: toasts counted from the test's start; the screens a test opened and its disciples go after it.</summary>
    public abstract class ScreensSetup : IDisposable
    {
        protected readonly GameRun _game;
        private readonly HashSet<GameObject> _before = new HashSet<GameObject>();
        private readonly List<string> _disciples = new List<string>();

        protected ScreensSetup(GameRun game, bool logIn = false, bool pastGuide = false)
        {
            _game = game;
            if (logIn && Model<GameModel>(GameModel.NAME).UID == 0)
            {
                game.RunUntil(() => game.Main.gameWebSocket != null && game.Main.gameWebSocket.isConnect);
                bool done = false;
                Action<GEvent> complete = evt => done = true;
                game.Events.On(GlobalEvent.LOGIN_COMPLETE, complete);
                game.Events.Dispatch(GlobalEvent.LOGIN_TEMP);
                game.RunUntil(() => done);
                game.Events.Off(GlobalEvent.LOGIN_COMPLETE, complete);
            }
            if (pastGuide)
            {
                Model<GameModel>(GameModel.NAME).nowYDIndex = -1;
                CloseGuide();
            }
            game.Toasts.Clear();
            _before.UnionWith(GameRun.Canvas.Cast<Transform>().Select(t => t.gameObject));
        }

        public virtual void Dispose()
        {
            foreach (Transform t in GameRun.Canvas.Cast<Transform>().ToList())
            {
                MVCSObjectData objectData = t.GetComponent<MVCSObjectData>();
                if (!_before.Contains(t.gameObject) && (objectData == null || objectData.poolVO == null))
                {
                    GameObject.Destroy(t.gameObject);
                }
            }
            NewRoleModel roles = Model<NewRoleModel>(NewRoleModel.NAME);
            _disciples.ForEach(id => { roles.DDRoles.Remove(id); roles.WXGRoles.Remove(id); });
            PlayerLoop.RunFrames(2);
        }

        protected List<string> Toasts { get { return _game.Toasts; } }

        protected T Model<T>(string name) { return _game.Model<T>(name); }

        protected T Service<T>(string name) { return _game.Service<T>(name); }

        protected static GameObject Node(GameObject screen, string name) { return screen.GetComponent<MVCSView>().objDic[name]; }

        protected static string Text(GameObject screen, string name) { return Node(screen, name).GetComponent<UILabel>().text; }

        /// <summary>Closes the beginner's guide screen a step of the start may have put up.</summary>
        protected static void CloseGuide()
        {
            foreach (XsydUIView guide in UnityEngine.Object.FindObjectsOfType<XsydUIView>())
            {
                GameObject.Destroy(guide.gameObject);
            }
            PlayerLoop.RunFrames(1);
        }

        /// <summary>A disciple as the login's disciple list makes one (free, of talent tfid), in the hall or where inZMDZ puts him.</summary>
        protected RoleVO Disciple(string id, string name = null, int tfid = 1, int inZMDZ = 0)
        {
            RoleVO role = Service<NewRoleService>(NewRoleService.NAME).CreatNewRoleVo(1, 1, tfid);
            role.DBId = id;
            role.name = name ?? role.name;
            role.inZMDZ = inZMDZ;
            Model<NewRoleModel>(NewRoleModel.NAME).RoleClassify(role);
            _disciples.Add(id);
            return role;
        }

        /// <summary>The main screen as the login opens it for a new guest (no teams, no tasks listed by the server).</summary>
        protected GameObject OpenMainScreen()
        {
            Model<TeamModel>(TeamModel.NAME).LoadData(new BattleArray { ExInfo = "{}" });
            TaskModel tasks = Model<TaskModel>(TaskModel.NAME);
            if (tasks.TaskVoDic.Count == 0)
            {
                tasks.initData(new Google.Protobuf.Collections.RepeatedField<TaskInfo>());
            }
            _game.Events.Dispatch(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/mainui/mainUI", GameRun.Canvas, MainUIView.NAME, null, true));
            GameObject main = GameRun.Started(GameRun.Canvas, "ui_4/mainui/mainUI");
            Assert.NotNull(main);
            if (Model<GameModel>(GameModel.NAME).nowYDIndex == -1)
            {
                CloseGuide();
            }
            return main;
        }
    }

    /// <summary>The map's test classes: a logged-in guest past the guide, no disciples and no teams until a test makes them.</summary>
    public abstract class MapScreensSetup : ScreensSetup
    {
        private readonly HashSet<GameObject> _roots = new HashSet<GameObject>();

        protected MapScreensSetup(WorldGame game) : base(game)
        {
            // the login's whole sequence done (its last answers would load the teams and the maps again)
            _game.RunUntil(() => Service<WebSocketService>(WebSocketService.NAME).firsetConnectComplete);
            Model<GameModel>(GameModel.NAME).nowYDIndex = -1;
            Model<NewRoleModel>(NewRoleModel.NAME).DDRoles.Clear();
            Model<TeamModel>(TeamModel.NAME).LoadData(new BattleArray { ExInfo = "{}" });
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

        /// <summary>A disciple of the hall, as the login's disciple list makes one, in the first team.</summary>
        protected RoleVO Member(string id)
        {
            RoleVO role = Disciple(id, "弟子" + id, -1);
            role.tili = 100;
            SetOutModel setOut = Model<SetOutModel>(SetOutModel.NAME);
            setOut.teamIndex = 1;
            setOut.CurrentTeamData.TeamRoleDatas.Add(new TeamRoleData(role.DBId, 0, 0));
            return role;
        }

        protected static Dictionary<string, GameObject> MapNodes()
        {
            return PlayerHost.Find("mapMain(Clone)").GetComponent<MVCSView>().objDic;
        }

        /// <summary>The elements placed on the map, by their cells.</summary>
        protected static Transform Items()
        {
            return MapNodes()["obj_itemContent"].transform;
        }

        /// <summary>A tap on the map's ground at the centre of the cell x_y (the Player's press).</summary>
        protected void Tap(int x, int y)
        {
            Vector2 centre = Model<SingleMapModel>(SingleMapModel.NAME).getCenterPointByWordPoint(new Vector2(x, y));
            Assert.Equal("", new PlayerHost().Press("mapMain(Clone)/obj_mapBg", centre));
        }

        /// <summary>A team of one disciple taken into map 100 (or mapId) the way the map choice sends it (the loading screen, fromID 1).</summary>
        protected GameObject EnterMap(int mapId = 100)
        {
            Member("m1");
            MapModel mapModel = Model<MapModel>(MapModel.NAME);
            mapModel.curMapId = mapId;
            mapModel.CurPos = "";
            mapModel.SaveMapCloudFog("");
            _game.Events.Dispatch(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/mapui/MapLoadingUI", GameRun.Canvas, MapLoadingUIView.NAME, new MapLoadData { mapID = mapId, fromID = 1 }));
            GameObject player = null;
            _game.RunUntil(() => (player = PlayerHost.Find("MapPlayer(Clone)")) != null && player.GetComponent<MapPlayer>().objDic != null
                && PlayerHost.Find("MapLoadingUI(Clone)") == null);
            return player;
        }
    }
}
