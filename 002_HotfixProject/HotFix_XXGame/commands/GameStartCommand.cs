/*
 * Starts the client: with local resources it creates a fixed set of UI objects by dispatching
 * CREAT_GAME_OBJ events, otherwise it runs a hot-update check before the loading UI. The hot path
 * first decides whether the manifest must be fetched, which also fills the shared HotLoadManager
 * manifests. It then decides whether the asset-bundle index file must be downloaded. Finally it
 * gathers the loading UI bundle and all its dependencies, downloads them if any is missing
 * locally, and dispatches the event that creates the loading UI. Downloads run as coroutines and
 * report back through callbacks.
 */
using CoolFramework;
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.globals;
using System.Collections.Generic;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.views.loading;
using System.IO;
using System.Text;
using HotFix_XXGame.unitls;
using LitJson;

namespace HotFix_XXGame.commands
{
    /**
 * 客户端框架启动处理
 * */
    public class GameStartCommand : MVCSCommand
    {
        /**
         * 开始
         * */
        public override void execute(GEvent evt)
        {

            // Main.UseLocalRes skips all version checks and downloads, and creates the UI objects
            // below straight from local resources.
            if (!Main.UseLocalRes)
            {
                InitHotLoad();
            }
            else
            {
                // Each event carries the resource path, the UI canvas transform as parent, and the
                // view's NAME.
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/other/loadConfigUI", uiCanvas.transform, HotFix_XXGame.views.LoadConfigUIView.NAME));
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/other/fps", uiCanvas.transform, HotFix_XXGame.views.FPSUIView.NAME));
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dianji/dianjiPanel", uiCanvas.transform, HotFix_XXGame.views.DianjiUIview.NAME));//点击

                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/mapEvent/MapEventMainUI", uiCanvas.transform, HotFix_XXGame.views.MapEventMainUIView.NAME));
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/PromptMessage/ToastMessageUI", uiCanvas.transform, HotFix_XXGame.views.ToastMessageUIView.NAME));
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/chengjiujiesuo/UnlockPopupMainUI", uiCanvas.transform, HotFix_XXGame.views.UnlockPopupMainUIView.NAME));
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/destroyui/DestroyUI", uiCanvas.transform, HotFix_XXGame.views.DestroyUIView.NAME));
            }
            initCreat();



        }
        private void InitHotLoad()
        {

            // IsNeedloadManifest must run first, because when it returns false it has already
            // loaded localManifest and copied it into urlManifest.
            if (IsNeedloadManifest())
            {
                DoStartCoroutine(CoolTool.GetUrlFile(HotLoadManager.config.Path + HotLoadManager.manifestName, (bytes, error) =>
                {
                    //从下载中更新Manifest
                    if (error)
                    {
                        // A failed manifest download restarts the whole check from the top, and
                        // this repeats until a download succeeds.
                        DebugTest.Print("服务器的manifest下载失败");
                        InitHotLoad();
                        return;
                    }

                    // The downloaded manifest becomes urlManifest, the server-side version that
                    // later steps read.
                    HotLoadManager.urlManifest = LitJson.JsonMapper.ToObject<Manifest>(Encoding.UTF8.GetString(bytes));

                    if (IsNeedDownloadABResources())
                    {
                        // The index file is saved under localPath; only a successful save goes on
                        // to the loading UI, and an error stops the chain here.
                        DoStartCoroutine(CoolTool.DownLoadFile(HotLoadManager.config.Path + HotLoadManager.abResourcestName, HotLoadManager.localPath + HotLoadManager.abResourcestName,
                            error1 =>
                            {
                                //这里决定加载界面资源
                                if (!error1)
                                {
                                    GetABLoadingUI();
                                }
                            }));
                    }

                }));
            }
            else
            {
                if (IsNeedDownloadABResources())
                {
                    DoStartCoroutine(CoolTool.DownLoadFile(HotLoadManager.config.Path + HotLoadManager.abResourcestName, HotLoadManager.localPath + HotLoadManager.abResourcestName,
                        error1 =>
                        {
                            //这里决定加载界面资源
                            if (!error1)
                            {
                                GetABLoadingUI();
                            }
                        }));


                }
                else
                {
                    // Both files are current, so the code goes straight to gathering the loading
                    // UI bundles.
                    GetABLoadingUI();
                }
            }
        }



        void initCreat()
        {

        }



        /// <summary>
        /// Follows the same flow as GetABLoadingUI for the start-background bundle, but calls
        /// endAction once the files are present instead of creating a view.
        /// </summary>
        private void GetStartBack(System.Action endAction)
        {
            string backPath = HotLoadManager.startBackPath;
            List<string> names = new List<string>();
            GetAllDependeAB(backPath, ref names);
            // If even one bundle in the set is missing, the whole set is downloaded, not just the
            // missing files; the return keeps the code below from also running.
            foreach (string name in names)
            {
                if (!File.Exists(HotLoadManager.localPath + name))
                {
                    DownloadFile(names,

                        () =>
                        {
                            endAction?.Invoke();
                        });
                    return;
                }
            }
            Debug.Log("没有下载初始动画背景，直接加载");
            endAction?.Invoke();
        }
        /**
         * 获取loading界面资源包中的资源
         * */
        private void GetABLoadingUI()
        {

            string loadingUIPath = HotLoadManager.loadingUIPath;
            List<string> names = new List<string>();
            GetAllDependeAB(loadingUIPath, ref names);
            foreach (string name in names)
            {
                if (!File.Exists(HotLoadManager.localPath + name))
                {
                    DownloadFile(names,

                        () =>
                        {
                            Debug.Log("下载loadingUI完成");

                            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/loading/loading_ui", uiCanvas.transform, LoadingUIView.NAME));
                        });
                    return;
                }
            }
            Debug.Log("没有下载热更界面，直接加载");
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/loading/loading_ui", uiCanvas.transform, LoadingUIView.NAME));
        }


        /// <summary>
        /// Walks AssetBundleRes.Manifest depth-first, collecting fileName and every bundle it
        /// depends on directly or indirectly. The Contains check skips names already seen, so
        /// shared or circular dependencies are listed once and the recursion ends. For example, if
        /// A needs B and C and B needs C, the list is [A, B, C].
        /// </summary>
        private void GetAllDependeAB(string fileName, ref List<string> names)
        {
            if (!names.Contains(fileName))
            {
                Debug.Log("获取依赖文件:" + fileName);
                names.Add(fileName);
                var directDependencies = AssetBundleRes.Manifest.GetDirectDependencies(fileName);
                for (int i = 0; i < directDependencies.Length; i++)
                {
                    GetAllDependeAB(directDependencies[i], ref names);
                }
            }
        }

        /// <summary>
        /// Starts every download at once and calls endAction a single time, after the last one
        /// finishes, using downloadedCount shared by all the callbacks. With three names, the third
        /// completion brings the count to 3 and fires endAction. Here names always holds at least
        /// the root bundle.
        /// </summary>
        private void DownloadFile(List<string> names, System.Action endAction)
        {
            int downloadedCount = 0;
            string urlPath = HotLoadManager.config.Path;
            string path = HotLoadManager.localPath;
            for (int i = 0; i < names.Count; i++)
            {

                DownloadWithRetry(urlPath + names[i], path + names[i], () =>
                {
                    if (++downloadedCount == names.Count)
                    {
                        endAction?.Invoke();
                    }

                });

            }
        }



        /// <summary>
        /// Calls itself again with the same arguments on every error, so doneAction runs only after
        /// a successful download.
        /// </summary>
        private void DownloadWithRetry(string url, string localFile, System.Action doneAction)
        {
            DoStartCoroutine(CoolTool.DownLoadFile(url, localFile, (error) =>
            {
                if (error)
                {
                    DownloadWithRetry(url, localFile, doneAction);
                    return;
                }
                doneAction?.Invoke();
            }));
        }

        /// <summary>
        /// True when the local index file is absent, or when IsLoadHot reports config.Ver as newer
        /// than localManifest.Version.
        /// </summary>
        private bool IsNeedDownloadABResources()
        {

            if (!File.Exists(HotLoadManager.localPath + HotLoadManager.abResourcestName))
            {
                return true;
            }
            else
            {

                //服务器端配置文件版本更高
                if (HotLoadManager.IsLoadHot(HotLoadManager.config.Ver, HotLoadManager.localManifest.Version))
                {
                    return true;
                }

            }


            return false;
        }

        /// <summary>
        /// True when the local manifest file is missing, or when IsLoadHot finds a newer server
        /// version and the local file's MD5 differs from config.ManifestMd5. Otherwise the local
        /// manifest is loaded into localManifest along the way.
        /// </summary>
        private bool IsNeedloadManifest() //检测Manifest是否需要更新
        {
            if (!File.Exists(HotLoadManager.localPath + HotLoadManager.manifestName))
            {
                return true;
            }
            else
            {
                //拿到本地Manifest
                HotLoadManager.localManifest = JsonMapper.ToObject<CoolFramework.Manifest>(CoolTool.ReadFileUTF8(HotLoadManager.localPath + HotLoadManager.manifestName, Encoding.UTF8));

                if (HotLoadManager.IsLoadHot(HotLoadManager.config.Ver, HotLoadManager.localManifest.Version))
                {
                    //本地md5和远程不一样
                    if (!string.Equals(CoolTool.GetLocalFileMD5(HotLoadManager.localPath + HotLoadManager.manifestName), HotLoadManager.config.ManifestMd5))
                    {
                        return true;
                    }
                }

                // When no download is needed, later code still reads urlManifest, so it is pointed
                // at the local copy.
                HotLoadManager.urlManifest = HotLoadManager.localManifest; //不需要更新的情况下远程Manifest=本地Manifest
            }

            return false;
        }
    }
}
