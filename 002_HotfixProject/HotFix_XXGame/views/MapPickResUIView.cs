/*
 * Popup for picking up a map resource. init looks up the resource for the GridData passed in and
 * shows its icon, name, prompt and ShenShi cost. The pick button asks PickUpService to judge the
 * pick, and because the view registers itself with the service in OnRegister, the result comes
 * back through pickHandler. On success the panel turns transparent and START_PICKUP is sent; the
 * later FINISH_PICKUP event shows the gained amount, removes the item from the map and destroys
 * the view. On removal the view unregisters from the service, clears HasPickUpUI and calls
 * GotoPickUpUI.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using HotFix_XXGame.unitls.map;
using ILRuntimeMVCS;
using UnityEngine;
using Map;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// 地图采集资源界面
    /// 已经作为通用界面
    /// </summary>
    public class MapPickResUIView : MVCSView,IMapPickBackHandlerToUI
    {
        public static string NAME = "MapPickResUIView";

        private PickUpService _pickUpService;
        private UserAttributeService _userAttributeService;
        private GameModel _gameModel;
        private ConfigModel _configModel;
        private MapService _mapService;

        private GridData _gridData;
        private MapRes _mapRes;

        private int _PickTime;
        [Range(0, 1)]
        private float _curProgress;
        private bool _showAni;
        /// <summary>
        /// Count reported by pickHandler, kept for the toast in onFinishPick.
        /// </summary>
        private int _pickNum;

        private GameObject pb;


        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<MapPickResUIView>();
        }

        public override void init()
        {
            _PickTime = 2;
            _curProgress = 0;
            _showAni = false;
            _pickNum = 0;


            _pickUpService = getService(PickUpService.NAME) as PickUpService;
            _userAttributeService = getService(UserAttributeService.NAME) as UserAttributeService;
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _mapService = getService(MapService.NAME) as MapService;


            pb = objDic["obj_progressBar"];

            // data must be the GridData of the chosen cell; its element id selects the MapRes.
            _gridData = data as GridData;

            int elementId = _gridData.GetElementID();
            _mapRes = _mapService.GetMapResById(elementId);
            // Without a MapRes the labels stay unfilled and no sound plays, but the view is not
            // closed here.
            if (_mapRes == null)
            {
                Debug.Log("ERROR! mapRes 为 NULL---");
                return;
            }
            initUI();

            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOMAPRES);
        }

        public override void OnRegister()
        {
            // Registering makes this view the target of the service's pickHandler callback;
            // OnRemove undoes it.
            _pickUpService.registerUI(this);

            UIEventListener.Get(objDic["obj_btn_run"]).onClick = OnBtnCloseClick;
            UIEventListener.Get(objDic["obj_btn_pick"]).onClick = OnBtnPickClick;
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = OnBtnCloseClick;

            addEventListener(GlobalEvent.MAP_CLOSE, closeHandler);
            addEventListener(GlobalEvent.FINISH_PICKUP, onFinishPick);
        }

        public override void OnRemove()
        {
            _pickUpService.logoutUI(this);

            removeEventListener(GlobalEvent.MAP_CLOSE, closeHandler);
            removeEventListener(GlobalEvent.FINISH_PICKUP, onFinishPick);

            // Clears the flag before GotoPickUpUI so the map service sees no pick-up popup open.
            _mapService.HasPickUpUI = false;
            _mapService.GotoPickUpUI();
        }

        public override int depth()
        {

            return 15;//弹框深度
        }

        /// <summary>
        /// Called back by PickUpService after PickJudge. On failure the service's message is shown
        /// as a toast and the buttons stay usable.
        /// </summary>
        public void pickHandler(int picNum, bool succ, string msg)
        {
            if (succ)
            {
                //succ--采集 ui 消失
                objDic["obj_btnParent"].SetActive(false);
                _pickNum = picNum;
                CreateProgressBar();
            }
            else
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, msg);
            }
        }

        private void CreateProgressBar()
        {
            // The panel is only faded to alpha 0, not destroyed, because the view must stay alive
            // to handle FINISH_PICKUP.
            gameObject.GetComponent<UIPanel>().alpha = 0; //隐藏采集UI 然后打开进度条
            dispatchEvent(GlobalEvent.START_PICKUP);
        }


        #region 事件交互
        private void closeHandler(GEvent gEvent)
        {
            Destroy(gameObject);

        }

        private void onFinishPick(GEvent gEvent)
        {
            ItemVO vo = _configModel.ItemVODic[_mapRes.propId];
            // For example, an item named Herb with _pickNum 3 produces the toast "Herbx3".
            string msg = string.Format("{0}x{1}", vo.name, _pickNum);

            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, msg);   //创建提示信息

            // Map touch comes back only when no further pick-ups are queued; the close button
            // applies the same check.
            if (_mapService.PickUpQueue.Count <= 0)
            {
                dispatchEvent(GlobalEvent.MAP_TOUCH, true);
            }
            bool isPickAll = _gridData.Touch == 6;

            // isPickAll is true only when the cell's Touch value is 6.
            _mapService.DeleteItem(_gridData.GetKey(),isPickAll);
            
            Destroy(gameObject);
        }

        private void OnBtnCloseClick(GameObject btn)
        {
            if (_mapService.PickUpQueue.Count <= 0)
            {
                dispatchEvent(GlobalEvent.MAP_TOUCH, true);
            }
            Destroy(gameObject);
        }

        private void OnBtnPickClick(GameObject btn)
        {
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOMAPGET);
            _pickUpService.PickJudge(_mapRes);
        }
        #endregion


        private void initUI()
        {
            ItemVO vo = _configModel.ItemVODic[_mapRes.propId];
            ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_sprite_icon"], vo);
            objDic["obj_label_name"].GetComponent<UILabel>().text = vo.name;
            objDic["obj_tip"].GetComponent<UILabel>().text = "发现" + vo.name + "，是否采集？";
            // 采集消耗神识
            objDic["obj_powerReduce"].GetComponent<UILabel>().text = _userAttributeService.GetNeedShenShi(2).ToString();

        }
    }
}
