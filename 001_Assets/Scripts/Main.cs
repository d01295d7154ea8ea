/*
 * Boots the game scene and exposes main-project services to a separately loaded hot-fix assembly.
 * Awake records the instance, copies cloud-launch environment values into DataManager, takes the
 * child "Camera" as the UI root, and adds a GameWebSocket and DebugMessage when missing. Start
 * finds or loads the HotFix_XXGame assembly, binds HotFix_Main's static recMsgHandler as the
 * socket's receive callback, and invokes its static init with the UI root. Any failure along that
 * path is caught and logged with the stage it reached. The public methods are then called from the
 * hot-fix side, and callHotFix calls back into HotFix_Main by method name.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// 场景启动的主脚本：加载热更程序集 HotFix_XXGame.dll，调用 HotFix_Main.init(uiCanvas)，
/// 并提供热更层调用的主工程功能（协程、资源、网络、即构直播）
/// </summary>
public class Main : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; if several Main components exist, the last to wake wins.
    /// </summary>
    public static Main instance;

    public static Main Instance
    {
        get { return instance; }
    }

    /// <summary>
    /// 使用包内资源，不走热更下载
    /// </summary>
    public static bool UseLocalRes = true;

    /// <summary>
    /// 测试模式（测试按键）
    /// </summary>
    public static bool IsTest = false;

    /// <summary>
    /// 服务器地址的设置（环境变量），默认本机
    /// </summary>
    public const string SERVER_SETTING = "XXGAME_SERVER";
    /// <summary>
    /// Used only when XXGAME_SERVER is unset or empty.
    /// </summary>
    public const string DEFAULT_SERVER = "ws://127.0.0.1:7801";

    /// <summary>
    /// 云游戏平台启动时传入的用户 id、用户名和 cid 的设置（环境变量）；有用户 id 即为云游戏启动
    /// </summary>
    public const string CLOUD_USER_ID_SETTING = "XXGAME_CLOUD_USER_ID";
    public const string CLOUD_USER_NAME_SETTING = "XXGAME_CLOUD_USER_NAME";
    public const string CLOUD_CID_SETTING = "XXGAME_CLOUD_CID";

    public GameObject uiCanvas;
    public GameObject startBack;
    public GameWebSocket gameWebSocket;

    /// <summary>
    /// 前后台切换回调（热更层设置）
    /// </summary>
    public Action<bool> onApplicationPause;

    /// <summary>
    /// Stays null until startHotFix finds the type; callHotFix does nothing while it is null.
    /// </summary>
    private Type hotFixMain;

    void Awake()
    {
        instance = this;
        readCloudLaunch();
        // 界面都建在场景的 UI 相机 Camera 下（热更层按 "Camera/界面名" 查找）
        Transform uiCamera = transform.Find("Camera");
        // transform.Find looks for a direct child named "Camera"; without one, uiCanvas keeps its
        // inspector value.
        if (uiCamera != null)
        {
            uiCanvas = uiCamera.gameObject;
        }
        // The socket must exist before Start, because startHotFix assigns its receive handler.
        if (gameWebSocket == null)
        {
            gameWebSocket = gameObject.AddComponent<GameWebSocket>();
        }
        // 场景中的日志面板（心跳指示）
        if (DebugMessage.Instance == null)
        {
            // A component added here starts with no logBtn, so its Awake creates one.
            gameObject.AddComponent<DebugMessage>();
        }
    }

    /// <summary>
    /// 云游戏平台的启动参数：显示直播入口，直播用平台的用户
    /// </summary>
    private void readCloudLaunch()
    {
        string cloudUserId = Environment.GetEnvironmentVariable(CLOUD_USER_ID_SETTING);
        // An unset or empty user id means a normal launch, and DataManager is left untouched;
        // otherwise name and cid default to "" when unset.
        if (string.IsNullOrEmpty(cloudUserId))
        {
            return;
        }
        DataManager.IsYun = true;
        DataManager.cloudUserId = cloudUserId;
        DataManager.cloudUserName = Environment.GetEnvironmentVariable(CLOUD_USER_NAME_SETTING) ?? "";
        DataManager.cId = Environment.GetEnvironmentVariable(CLOUD_CID_SETTING) ?? "";
    }

    void Start()
    {
        startHotFix();
    }

    void OnApplicationPause(bool pause)
    {
        // Does nothing until the hot-fix layer assigns a callback.
        onApplicationPause?.Invoke(pause);
    }

    /// <summary>
    /// 加载热更程序集并调用 HotFix_Main.init
    /// </summary>
    private void startHotFix()
    {
        // step is updated before each stage so the log names the stage that threw.
        string step = "loading HotFix_XXGame.dll";
        try
        {
            Assembly hotFix = loadHotFixAssembly();
            step = "finding HotFix_XXGame.HotFix_Main";
            // With throwOnError true, a missing type raises an exception that the catch logs. The
            // next line needs a public static method named recMsgHandler that takes byte[] and
            // returns void; if it is missing or does not match, that call throws while step still
            // names this stage.
            hotFixMain = hotFix.GetType("HotFix_XXGame.HotFix_Main", true);
            // 网络收到的数据交给热更层
            gameWebSocket.recMsgHandler = (Action<byte[]>)Delegate.CreateDelegate(typeof(Action<byte[]>), hotFixMain.GetMethod("recMsgHandler"));
            Debug.Log("hotfix loaded");
            step = "HotFix_Main.init";
            MethodInfo init = hotFixMain.GetMethod("init");
            Debug.Log("HotFix_Main.init reached");
            // init must be public and static, since it is invoked with a null target and the UI
            // root as its single argument.
            init.Invoke(null, new object[] { uiCanvas });
        }
        catch (Exception e)
        {
            // Exceptions thrown inside init arrive wrapped in TargetInvocationException, so the
            // inner one is logged to show the real cause.
            Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
            Debug.Log("stopped at: " + step + ": " + inner);
        }
    }

    private Assembly loadHotFixAssembly()
    {
        // An assembly already loaded under the name HotFix_XXGame is reused; only otherwise is a
        // file loaded.
        foreach (Assembly loaded in AppDomain.CurrentDomain.GetAssemblies())
        {
            if (loaded.GetName().Name == "HotFix_XXGame")
            {
                return loaded;
            }
        }
        // Looks first next to the application's base directory, then in StreamingAssets. If
        // neither holds the file, LoadFrom throws and startHotFix logs it.
        string path = Path.Combine(AppContext.BaseDirectory, "HotFix_XXGame.dll");
        if (!File.Exists(path))
        {
            path = Path.Combine(Application.streamingAssetsPath, "HotFix_XXGame.dll");
        }
        return Assembly.LoadFrom(path);
    }

    private void callHotFix(string method)
    {
        if (hotFixMain != null)
        {
            // Invokes a public static parameterless method of HotFix_Main by name.
            hotFixMain.GetMethod(method).Invoke(null, null);
        }
    }

    #region 网络
    /// <summary>
    /// 连接服务器，地址取自设置 XXGAME_SERVER（默认本机），不用代码里写的地址
    /// </summary>
    public void initWebSocket(string surl, Action connectCompleteAction, Action cutupAction)
    {
        // surl is not used. The address always comes from XXGAME_SERVER, falling back to
        // DEFAULT_SERVER.
        string url = Environment.GetEnvironmentVariable(SERVER_SETTING);
        if (string.IsNullOrEmpty(url))
        {
            url = DEFAULT_SERVER;
        }
        gameWebSocket.WebSocketInit(url, connectCompleteAction, cutupAction);
    }

    public void sendMsg(byte[] databytes)
    {
        // The send runs as a coroutine owned by this component, so it stops if this GameObject is
        // deactivated or destroyed.
        StartCoroutine(gameWebSocket.sendMsgToServe(databytes));
    }
    #endregion

    #region 资源与协程
    public void DoCoroutine(IEnumerator coroutine)
    {
        StartCoroutine(coroutine);
    }

    public GameObject CreateGO(string url, Transform parent, Vector3 pos)
    {
        // Instantiated under the given parent; pos is applied as a local position relative to that
        // parent.
        GameObject obj = Instantiate(Resources.Load<GameObject>(url), parent);
        obj.transform.localPosition = pos;
        return obj;
    }

    public Sprite ResSpriteLoad(string url)
    {
        return Resources.Load<Sprite>(url);
    }

    public void DestroyGO(GameObject obj)
    {
        Destroy(obj);
    }
    #endregion

    #region 即构直播
    public void ShowLog(string msg)
    {
        Debug.Log(msg);
    }

    /// <summary>
    /// 主播登录房间成功
    /// </summary>
    public void ZegoZBLoginRoom()
    {
        // Forwards the event to HotFix_Main's handler; before the hot-fix type is found, it does
        // nothing.
        callHotFix("zegoZBLoginRoomHandler");
    }

    /// <summary>
    /// 观众登录房间成功
    /// </summary>
    public void ZegoGZLoginRoom()
    {
        callHotFix("zegoGZLoginRoomHandler");
    }
    #endregion
}
