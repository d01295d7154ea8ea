using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using UnityEngine;
using XXGame.Server;
using Xunit;

// The engine stand-in keeps one scene and one clock for the process, as Unity does: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace XXGame.Tests
{
    public static class NewRun
    {
        /// <summary>
        /// Before a test starts the game again in this process: no scene and no event listeners left from the game
        /// before, as in a new run of the player.
        /// </summary>
        public static void Begin()
        {
            PlayerLoop.Reset();
            typeof(Dispatcher).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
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

    /// <summary>
    /// The game as the scene starts it (Main loads the hotfix, MainContext binds every model, service and view),
    /// its server on loopback, the config tables of the start screen loaded. Screens open on it the way the
    /// program opens them (CREAT_GAME_OBJ with the prefab path and the view's name).
    /// </summary>
    public class GameRun : IDisposable
    {
        public readonly GameServer Server = new GameServer();
        public readonly Main Main;
        public readonly GameEvents Events = new GameEvents();
        /// <summary>The toast messages shown since the game started.</summary>
        public readonly System.Collections.Generic.List<string> Toasts = new System.Collections.Generic.List<string>();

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
            Func<GameObject> find = () =>
            {
                Transform t = parent.Find(path.Substring(path.LastIndexOf('/') + 1) + "(Clone)");
                return t == null ? null : t.gameObject;
            };
            PlayerLoop.RunUntil(() => find() != null && find().GetComponent<MVCSView>()?.objDic != null, 120);
            return find();
        }

        /// <summary>Clicks a node of the screen: one its view looked up by name, else the child at that path.</summary>
        public void Click(GameObject screen, string node)
        {
            MVCSView view = screen.GetComponent<MVCSView>();
            GameObject go = view != null && view.objDic != null && view.objDic.TryGetValue(node, out GameObject found) ? found : screen.transform.Find(node).gameObject;
            UICamera.Click(go);
            PlayerLoop.RunFrames(3);
        }

        /// <summary>Whether some label of the scene shows the text.</summary>
        public bool Shown(string text)
        {
            return PlayerLoop.Roots.SelectMany(r => r.GetComponentsInChildren<UILabel>(true)).Any(l => l.text != null && l.text.Contains(text));
        }

        public void Dispose()
        {
            Server.Stop();
        }
    }
}
