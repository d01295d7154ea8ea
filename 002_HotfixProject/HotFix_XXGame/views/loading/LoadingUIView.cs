/*
 * Runs the hot-update loading screen. Init takes the local and remote manifests from
 * HotLoadManager, and each load calls LoadManifestEnd; the second call compares version
 * components. If the remote is newer, it collects the assets that are new or changed by MD5 and
 * downloads them one at a time by coroutine. Each success is recorded into the local manifest,
 * which is written to disk every ten downloads and at the end. A failure is retried after 3
 * seconds up to a limit. When the update finishes, or on the limit, SampleScene is reloaded.
 * Otherwise it spawns the game's base UI panels and destroys itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CoolFramework;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using HotFix_XXGame.unitls.TimerTask;
using LitJson;
using ILRuntimeMVCS;
using UnityEngine;
using UnityEngine.SceneManagement;
namespace  HotFix_XXGame.views.loading
{
    public class LoadingUIView :MVCSView
    {
        private TimerSystemService _timerSystemService;
        public static string NAME = "LoadingUIView";
        public GameObject verLabel;
        public GameObject desLabel;
        public GameObject progressLabel;
        public GameObject progressBar;
        private long _totalLoadSize;
        private long _loadSize;
        private Manifest _localManifest;
        private Manifest _urlManifest;
        private string _packageUrl;
        public string localPath;
        private string _manifestName;
        /// <summary>
        /// Counts finished manifest loads. The version comparison runs once both have reported.
        /// </summary>
        private int _loadCount;
    
        /// <summary>
        /// Downloads still pending. Each entry is removed only after it downloads successfully.
        /// </summary>
        private Dictionary<string,Manifest.ABData>_abDataDictionary;
        /// <summary>
        /// Successes since the local manifest was last written, checked against countMax.
        /// </summary>
        private int count;
        private int countMax = 10;
        private int _resetCountMax
        {
            get { return 10; }
        }

        /// <summary>
        /// Consecutive download failures, reset to 0 on each success.
        /// </summary>
        private int _resetCount;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<LoadingUIView>();
        }

        public override void init()
        {
            _timerSystemService = (TimerSystemService) getService(TimerSystemService.NAME);
            _totalLoadSize = 0;
            _loadSize = 0;
            _localManifest = new Manifest();
            _resetCount = 0;
            _urlManifest = new Manifest();
            // Drops the last character of each base path. The manifest keys start with "/", so
            // base + key joins with one separator.
            _packageUrl = HotLoadManager.config.Path.Substring(0,HotLoadManager.config.Path.Length-1);
            localPath = HotLoadManager.localPath.Substring(0,HotLoadManager.localPath.Length-1);
            _manifestName = "manifest.json";
            _loadCount = 0;
            verLabel = objDic["obj_verLabel"];
            desLabel = objDic["obj_desLabel"];
            progressLabel = objDic["obj_progressLabel"];
            progressBar = objDic["obj_progressBar"];
            // Local loads first so verLabel shows the installed version. Each call reports to
            // LoadManifestEnd.
            LoadLocalManifest();
            LoadUrlManifest();
        }
        
        /// <summary>
        /// Picks remote assets missing locally or whose MD5 differs. The three excluded keys are
        /// fetched only when missing locally. Assets found only locally are ignored. Sizes add to
        /// _totalLoadSize, which this method does not reset.
        /// </summary>
        private Dictionary<string, Manifest.ABData> GetDifferentABDataDictionary()
        {
            Dictionary<string, Manifest.ABData> temp = new Dictionary<string, Manifest.ABData>();
             
            foreach (var one in _urlManifest.Assets.Keys)
            {
                if (!_localManifest.Assets.ContainsKey(one)
                    ||
                    (
                      _localManifest.Assets[one].MD5!=_urlManifest.Assets[one].MD5 
                      && one!="/HotFix_XXGame.dll"
                      && one!="/HotFix_XXGame.pdb"
                      && one!="/ABResources"
                    )
                )
                {
                    temp.Add(one,_urlManifest.Assets[one]);
                    _totalLoadSize += _urlManifest.Assets[one].Size;
                }
            }
            return temp;
        }
        
        
        private  void LoadLocalManifest()
        {
            _localManifest= HotLoadManager.localManifest;
            verLabel.GetComponent<UILabel>().text = "Ver "+_localManifest.Version;
            LoadManifestEnd();
        }
        
        private  void LoadUrlManifest()
        {
            _urlManifest = HotLoadManager.urlManifest;
            LoadManifestEnd();
        }

        private  void LoadManifestEnd( bool error =false)
        {
            if (error)
            {
                return;
            }
            _loadCount++;
            if (_loadCount >= 2)
            {
                // The three components are compared separately, so any one remote component
                // greater than the local one starts the update.
                if (( _urlManifest.GetFirstVersion() > _localManifest.GetFirstVersion())||( _urlManifest.GetSecondVersion() > _localManifest.GetSecondVersion())|| ( _urlManifest.GetThirdVersion() > _localManifest.GetThirdVersion()))
                {
                    _abDataDictionary = GetDifferentABDataDictionary();
                    Debug.Log(JsonMapper.ToJson(_abDataDictionary));
                    
                    // Static start time of the download phase, stored alongside the static speed
                    // fields.
                    DownloadStartTime = Time.realtimeSinceStartup;
                    
                    DownloadNextABData();
                }
                else
                {
                    Debug.Log("与远程的版本相同"+_urlManifest.Version);
                  
                      loadComplete();
                   
                }
            }
        }

        private void DownloadNextABData()
        {
            
            // Example: 5 MB done of 20 MB gives slider 0.25, label "(25.00%)" and "5M/20M", with
            // megabytes floored.
            progressBar.GetComponent<UISlider>().value = _loadSize/(float) _totalLoadSize;
            double percent =  _loadSize*100d/_totalLoadSize;
            progressLabel.GetComponent<UILabel>().text = string.Format("({0:F}%)",percent);
            desLabel.GetComponent<UILabel>().text = ( Mathf.Floor(_loadSize/1024F/1024F)+"M/"+Mathf.Floor(_totalLoadSize/1024F/1024F)+"M");
            DownloadNextABDataUtil();
        }

        /// <summary>
        /// The object parameter fits the timer callback, so retries re-enter here directly and skip
        /// the progress refresh.
        /// </summary>
        private void DownloadNextABDataUtil(object obj=null)
        {
            string localFile = localPath+"/"+_manifestName;
            if (_abDataDictionary.Count > 0)
            {
                string key = _abDataDictionary.First().Key;
                DownloadOneABData(key, error =>
                {
                    if (!error)
                    {
                        count++;
                        _loadSize += _abDataDictionary[key].Size;
                        // An asset enters the local manifest only after its file is written, so an
                        // interrupted run later re-downloads just what is still missing or
                        // different.
                        _localManifest.Assets[key] = _abDataDictionary[key];
                        _abDataDictionary.Remove(key);
                        // Writes the manifest to disk every countMax successes and after the last
                        // one.
                        if (count >= countMax||_abDataDictionary.Count==0)
                        {
                            count = 0;
                            CoolTool.WriteFile(JsonMapper.ToJson(_localManifest),localFile);  
                        }

                        _resetCount = 0;
                        DownloadNextABData();


                    }
                    else
                    {
                        // With post-increment, failures while the count is 0–9 retry after 3
                        // seconds, giving ten retries. The eleventh consecutive failure reloads
                        // the scene instead.
                        if (_resetCount++ < _resetCountMax)
                        {
                            Debug.LogError("下载出错,重连中。。。");
                            _timerSystemService.AddTimeTask(TimerTaskKey.DownloadWait, DownloadNextABDataUtil, null, 3); 
                        }
                        else
                        {
                            Debug.LogError("下载出错,超过最大重连次数，重启中");
                            SceneManager.LoadScene("SampleScene");
                          
                        }
                    }
                });
            }
            else
            {
                Debug.Log("所有资源下载结束");
                // The version is copied only after every asset is in, so an interrupted update
                // still reads as older on the next launch.
                _localManifest.PackageUrl = _urlManifest.PackageUrl;
                _localManifest.Version = _urlManifest.Version;
                CoolTool.WriteFile(JsonMapper.ToJson(_localManifest),localFile);

                SceneManager.LoadScene("SampleScene");
            }
        }

        /**
         * 下载 一个指定key 概念上的ab包
         */
        private void DownloadOneABData(string key, Action<bool> action)
        {
            // The same key addresses both the remote URL and the local file.
            string prefixUrl = _packageUrl + key;
            string localFile = localPath +key;
            StartCoroutine(CoolTool.DownLoadFile(prefixUrl,localFile,action));
        }

        private void loadComplete( )
        {
            progressLabel.GetComponent<UILabel>().text = "(100%)";
            Debug.Log("下载完成");
            GameStart();
            
            // Destroys this view after GameStart has queued the base panels.
            UnityEngine.Object.Destroy(gameObject);
          
        }

        private void GameStart()
        { 
            
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,new CreatObjVO("ui/other/loadConfigUI", uiCanvas.transform, LoadConfigUIView.NAME)); 
            
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,new CreatObjVO("ui_4/dianji/dianjiPanel", uiCanvas.transform, DianjiUIview.NAME)); 
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,new CreatObjVO("ui/PromptMessage/ToastMessageUI", uiCanvas.transform, ToastMessageUIView.NAME));
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,new CreatObjVO("ui_4/chengjiujiesuo/UnlockPopupMainUI", uiCanvas.transform, UnlockPopupMainUIView.NAME));
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,new CreatObjVO("ui_4/mapEvent/MapEventMainUI", uiCanvas.transform, MapEventMainUIView.NAME));
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/destroyui/DestroyUI", uiCanvas.transform, DestroyUIView.NAME));
        }

        /// <summary>
        /// Shows the static progress and speed, which this class reads but never writes.
        /// </summary>
        protected override void gameUpdate()
        {
            objDic["obj_curProgressBar"].GetComponent<UISlider>().value = CurProgress;
            objDic["obj_speed"].GetComponent<UILabel>().text = string.Format(  "{0:F}MB/S",CurSpeed);
            
        }

        public static float CurProgress;
        public static float CurSpeed;
        public static float DownloadedBytes = 0;
        public static float DownloadStartTime = 0;

        public override int depth()
        {
            return 10;
        }
    }
}
