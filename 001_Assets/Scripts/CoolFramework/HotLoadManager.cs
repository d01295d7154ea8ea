/*
 * Holds hot-update settings as shared static state. These are the remote path, version and
 * manifest md5 in config, a local folder under persistentDataPath, the file and bundle names, and
 * one Manifest each for the local and remote copy. IsLoadHot decides whether an update is needed
 * by comparing two dotted version strings part by part.
 */
using UnityEngine;

namespace CoolFramework
{
    /// <summary>
    /// 热更配置：远程地址与版本、本地存放路径、清单与资源包名
    /// </summary>
    public static class HotLoadManager
    {
        public class HotLoadConfig
        {
            public string Path = "";
            public string Ver = "1.0.0";
            public string ManifestMd5 = "";
        }

        public static HotLoadConfig config = new HotLoadConfig();
        /// <summary>
        /// Ends with "/" so file names such as manifestName can be appended directly.
        /// </summary>
        public static string localPath = Application.persistentDataPath + "/";
        public static string manifestName = "manifest.json";
        public static string abResourcestName = "AssetBundles";
        public static string startBackPath = "startback";
        public static string loadingUIPath = "loadingui";

        public static Manifest localManifest = new Manifest();
        public static Manifest urlManifest = new Manifest();

        /// <summary>
        /// 远程版本是否高于本地版本
        /// </summary>
        public static bool IsLoadHot(string urlVer, string localVer)
        {
            // The strings are wrapped in temporary Manifest objects only to reuse their version
            // parsing, where a missing or non-numeric part counts as 0.
            Manifest url = new Manifest { Version = urlVer };
            Manifest local = new Manifest { Version = localVer };
            // The first part that differs decides the result. For example, "2.0" against "1.9.9"
            // gives 2 > 1, so true, and "1.2.10" against "1.2.9" reaches the third part, 10 > 9,
            // so true; equal versions return false.
            if (url.GetFirstVersion() != local.GetFirstVersion())
            {
                return url.GetFirstVersion() > local.GetFirstVersion();
            }
            if (url.GetSecondVersion() != local.GetSecondVersion())
            {
                return url.GetSecondVersion() > local.GetSecondVersion();
            }
            return url.GetThirdVersion() > local.GetThirdVersion();
        }
    }
}
