/// <summary>
/// 直播（云游戏）相关的全局数据，主工程的即构封装与热更层共用
/// </summary>
public static class DataManager
{
    // 即构测试环境
    public static bool IsZegoTest = false;
    // 是否云游戏（显示直播入口）
    public static bool IsYun = false;

    // 云游戏平台传入的用户
    public static string cloudUserId = "";
    /// <summary>
    /// Filled from the launch environment by Main.readCloudLaunch; empty when not started by the
    /// cloud platform.
    /// </summary>
    public static string cloudUserName = "";
    public static string cId = "";

    // 1 主播 2 观众
    public static int PlayerType = 0;
    /// <summary>
    /// Room and stream of the current live session; cleared by ResetLiveData.
    /// </summary>
    public static string roomId = "";
    public static string streamId = "";

    /// <summary>
    /// 退出直播后清除直播数据
    /// </summary>
    public static void ResetLiveData()
    {
        // Only role, room and stream are reset; IsYun and the cloud user fields stay as they were.
        PlayerType = 0;
        roomId = "";
        streamId = "";
    }
}
