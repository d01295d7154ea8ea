/*
 * Runs the main hub screen: it draws player stats, building buttons and badges, plays guide
 * prompts, animates two birds and scrolls a layered background under mouse or touch drags. init
 * pulls models and services from the MVCS framework, resets per-instance state, fills the UI and
 * pushes guide and red-point refreshes. OnRegister subscribes to global events and wires button
 * clicks, and OnRemove drops the same subscriptions and the pending timer. Each frame gameUpdate
 * moves the birds and, unless the static doNotMove flag or an active guide blocks it, feeds drag
 * input to setBgPos, which clamps the background and writes the result to the static POS so a
 * later instance starts there. Click handlers either open an overlay and set doNotMove, or open
 * another screen and return this view to the pool through DestroyMainUI.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using HotFix_XXGame.unitls.TimerTask;
using HotFix_XXGame.views.LotDraw;
using HotFix_XXGame.views.task;
using HotFix_XXGame.views.FriendSystem;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// 主界面
    /// </summary>
    public class MainUIView : MVCSView, IPool
    {
        /// <summary>
        /// Shared by every instance and read by gameUpdate: while true, drag input is ignored and
        /// the background stays put. init sets it from its data, several overlay-opening handlers
        /// and the scroll-view drag start set it to true, and the scroll-view drag finish clears
        /// it.
        /// </summary>
        public static bool doNotMove = false;

        public static string NAME = "MainUIView";
        /// <summary>
        /// Each bird has a flying flag and a countdown in seconds. birdFly receives them by ref, so
        /// one method drives both birds. Bird 1 starts at 0, so it takes off on the first frame,
        /// while bird 2 waits 20 seconds first.
        /// </summary>
        private bool isFei1 = false;
        private float startFeiTime1 = 0;
        private bool isFei2 = false;
        private float startFeiTime2 = 20;
        private bool moreIsOpen = false;

        private DaDianModel daDianModel;
        private DrawCardService _drawCardService;
        private GameModel _gameModel;
        private NewRoleModel _newRoleModel;
        private UserAttributeModel _userAttributeModel;
        private TaskService _taskService;
        private DaDianService _daDianService;
        private MapService _mapService;
        private FightingService _fightingService;
        private LotDrawService _lotDrawService;
        private RedPointService _redPointService;
        private ChatService _chatService;
        private TimerSystemService _timerSystemService;
        private FriendSystemService _friendSystemService;
        private MapEventModel _mapEventModel;
        private BuildUnlockModel _unlockModel;
        private AffairTaskService _affairTaskService;
        private AffairTaskModel _affairTaskModel;
        /// <summary>
        /// Gates drag input in gameUpdate. init and backMainUIHandler set it to true, and
        /// removeMainUIHandler clears it when the view is hidden but not destroyed.
        /// </summary>
        private bool isInMainUI = true;
        private RedPointModel _redPointModel;
        private ActivityService _activityService;
        private Dictionary<RedObjtype, RedObj> redDic;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<MainUIView>();
        }

        #region 使用IPool思想，不再需要在OnRemove方法中释放资源，以减少MainUIView代码量
        /// <summary>
        /// Pool hook that destroys only this component with Destroy(this) and leaves its GameObject
        /// in place.
        /// </summary>
        public void removeComponent()
        {
            Destroy(this);
        }

        /// <summary>
        /// Pool reset hook that does nothing. Per-instance fields are reset in init instead.
        /// </summary>
        public void clear()
        {

        }
        #endregion

        /// <summary>
        /// Runs on each (re)initialisation. Models and services must be fetched before anything
        /// else here, because every later step reads them. UI_STATUS_UPDATE is dispatched once
        /// before setup and once after it.
        /// </summary>
        public override void init()
        {
            dispatchEvent(GlobalEvent.UI_STATUS_UPDATE);

            // data must be null or a boxed bool: null gives false, while any other type makes the
            // unboxing cast throw InvalidCastException.
            doNotMove = data != null && (bool)data;

            _gameModel = getModel(GameModel.NAME) as GameModel;
            _activityService = getService(ActivityService.NAME) as ActivityService;
            _drawCardService = getService(DrawCardService.NAME) as DrawCardService;
            _mapEventModel = getModel(MapEventModel.NAME) as MapEventModel;
            _newRoleModel = getModel(NewRoleModel.NAME) as NewRoleModel;
            _userAttributeModel = getModel(UserAttributeModel.NAME) as UserAttributeModel;
            _affairTaskModel = getModel(AffairTaskModel.NAME) as AffairTaskModel;

            _mapService = getService(MapService.NAME) as MapService;
            _chatService = getService(ChatService.NAME) as ChatService;
            _fightingService = getService(FightingService.NAME) as FightingService;
            _lotDrawService = getService(LotDrawService.NAME) as LotDrawService;
            _taskService = getService(TaskService.NAME) as TaskService;
            _timerSystemService = getService(TimerSystemService.NAME) as TimerSystemService;
            _friendSystemService = getService(FriendSystemService.NAME) as FriendSystemService;
            _daDianService = getService(DaDianService.NAME) as DaDianService;
            _redPointService = getService(RedPointService.NAME) as RedPointService;
            _redPointModel = getModel(RedPointModel.NAME) as RedPointModel;
            daDianModel = getModel(DaDianModel.NAME) as DaDianModel;

            redDic = new Dictionary<RedObjtype, RedObj>();
            _unlockModel = getModel(BuildUnlockModel.NAME) as BuildUnlockModel;
            _affairTaskService = (AffairTaskService)getService(AffairTaskService.NAME);

            _mapService.MapModel.curMapId = -1;
            // The birds are parked at x = 1300 with their y kept. Flying at 100 units per second,
            // a bird needs (1300 - (-300)) / 100 = 16 seconds to reach the wrap point of -300 in
            // birdFly.
            objDic["obj_niao"].transform.localPosition = new Vector3(1300, objDic["obj_niao"].transform.localPosition.y, 0);
            objDic["obj_niao1"].transform.localPosition = new Vector3(1300, objDic["obj_niao1"].transform.localPosition.y, 0);
            // Resetting these here, instead of relying on field initialisers, makes a reused
            // instance start exactly like a new one: bird 1 flies at once and bird 2 after 20
            // seconds.
            isFei1 = false;
            startFeiTime1 = 0;
            isFei2 = false;
            startFeiTime2 = 20;
            moreIsOpen = false;
            // The email badge is hidden through alpha rather than SetActive, so the objects stay
            // active. notReadEmailNumHandler sets alpha back to 1 when there is unread mail.
            objDic["obj_not_read_num"].GetComponent<UILabel>().alpha = 0;
            objDic["obj_redPoint_email"].GetComponent<UISprite>().alpha = 0;
            //加上非游戏内打印条件，否则在PC上运行一直弹提示错误
            if (_gameModel.Insider != 1 && Application.platform != RuntimePlatform.WindowsEditor)
            {
                // The four test buttons are hidden unless the player is an insider (Insider == 1)
                // or the game runs in the Windows editor. registerBtnEvent still wires their
                // clicks, so only their visibility changes.
                objDic["obj_btn_testtool"].SetActive(false);
                objDic["obj_btn_testfighting"].SetActive(false);
                objDic["obj_btn_testGT"].SetActive(false);
                objDic["obj_btn_testDialog"].SetActive(false);
            }

            // initUI runs before the guide events below, so labels, avatar and background position
            // are in place when any guide anchors to a button.
            initUI();
            isInMainUI = true;
            // Each guide event carries the guide type as an int and the transform of the button it
            // should point at. Whether a guide actually appears is decided by the listener of
            // GlobalEvent.XSYD.
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO((int)XSYDType.XS_DIZI, objDic["obj_btn_getRole"].transform));
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO((int)XSYDType.XS_DADIAN, objDic["obj_btn_mpdd"].transform));
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO((int)XSYDType.XS_GJG, objDic["obj_btn_gjg"].transform));
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO((int)XSYDType.XS_DADIAN_JINJIE5, objDic["obj_btn_mpdd"].transform));
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO((int)XSYDType.XS_YY, objDic["obj_btn_yy"].transform));
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO((int)XSYDType.XS_DADIAN_LIANDAN_BTN, objDic["obj_btn_mpdd"].transform));
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO((int)XSYDType.XS_SETOUT, objDic["obj_btn_setOut"].transform));
            // These level checks are independent, not else-if, so higher levels fire more guides.
            // With lv 5, XSYHG and OLD_TASK are dispatched but XS_DL is not; with lv 6 all three
            // go out.
            if (daDianModel.lv >= 6)
            {
                dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO((int)XSYDType.XS_DL, objDic["obj_btn_Refining"].transform));
            }
            if (daDianModel.lv >= 5)
            {
                dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO((int)XSYDType.XSYHG, objDic["obj_btn_casting"].transform));
            }
            if (daDianModel.lv >= 4)
            {
                dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO((int)XSYDType.OLD_TASK, objDic["obj_oldRole"].transform));
            }
            // Asks the email service for the unread count. The badge itself is set by
            // notReadEmailNumHandler when NOT_READ_EMAIL_NUM arrives.
            EmailService es = (EmailService)getService(EmailService.NAME);
            es.sendNotReadEmailNumMsg();
            _gameModel.TimeAddType = 1;          
            // The event handlers are called directly with a null event to build the initial state:
            // module red-point data first, then the activity and draw-card badges, then drawing
            // the badges, then the old-role marker.
            MainUiInit(null);
            MainUiRedPointActivity();
            RefreshRedPoint(null);
            ShowOldRole(null);
            dispatchEvent(GlobalEvent.UI_STATUS_UPDATE);
        }

        /// <summary>
        /// Every addEventListener here has a matching removeEventListener in OnRemove. A new
        /// subscription needs both, or the handler keeps firing for a removed view.
        /// </summary>
        public override void OnRegister()
        {
            addEventListener(GlobalEvent.MONEY_CHANGE, moneyChangeHandler);
            addEventListener(GlobalEvent.MAP_SS_CHANGE, shenshiChangeHandler);                            //神识改变
            addEventListener(GlobalEvent.BACK_MAIN_UI, backMainUIHandler);
            addEventListener(GlobalEvent.MAIN_UI_MOVE, mainUIMoverHandler);
            addEventListener(GlobalEvent.NOT_READ_EMAIL_NUM, notReadEmailNumHandler);
            addEventListener(GlobalEvent.REFRESH_RED_POINT, RefreshRedPoint);
            addEventListener(GlobalEvent.CHAT_RED_MAIN_UI, ChatRedMainUI);
            addEventListener(GlobalEvent.CLOSE_MAIN_UI, CloseMainUI);
            addEventListener(GlobalEvent.MAIN_UI_INIT, MainUiInit);
            addEventListener(GlobalEvent.MAIN_UI_RED_POINT_ACTIVITY, MainUiRedPointActivity);
            addEventListener(GlobalEvent.REFRESH_OLD_ROLE_UI, ShowOldRole);
            registerBtnEvent();
            // Fired right after the listener above is registered, so ChatRedMainUI computes the
            // unread-chat badge immediately.
            dispatchEvent(GlobalEvent.CHAT_RED_MAIN_UI);
            // If the sign-in task has been received, a one-shot timer under key Task100029 fires
            // the sign-in map event after 10 seconds (count 1, unit seconds). OnRemove deletes
            // this key, so leaving the main UI sooner cancels it.
            if (_taskService.IsTaskReceive(TaskID.guidestory_main_sign_in_100029))
            {
                _timerSystemService.AddTimeTask(TimerTaskKey.Task100029, delegate (object arg)
                {
                    dispatchEvent(GlobalEvent.MAP_EVENT_NODE_ID, ((int)MapEventType.guidestory_main_sign_in).ToString());
                }, null, 10.0f, 1, PeTimerUnit.Second);
            }
        }

        /*
        * 通知UI删除事件
        */
        public override void OnRemove()
        {
            // Mirrors OnRegister one event at a time. Button callbacks are not removed here; they
            // belong to this view's own objects.
            removeEventListener(GlobalEvent.MONEY_CHANGE, moneyChangeHandler);
            removeEventListener(GlobalEvent.MAP_SS_CHANGE, shenshiChangeHandler);
            removeEventListener(GlobalEvent.BACK_MAIN_UI, backMainUIHandler);
            removeEventListener(GlobalEvent.MAIN_UI_MOVE, mainUIMoverHandler);
            removeEventListener(GlobalEvent.NOT_READ_EMAIL_NUM, notReadEmailNumHandler);
            removeEventListener(GlobalEvent.REFRESH_RED_POINT, RefreshRedPoint);
            removeEventListener(GlobalEvent.CHAT_RED_MAIN_UI, ChatRedMainUI);
            removeEventListener(GlobalEvent.CLOSE_MAIN_UI, CloseMainUI);
            removeEventListener(GlobalEvent.MAIN_UI_INIT, MainUiInit);
            removeEventListener(GlobalEvent.REFRESH_OLD_ROLE_UI, ShowOldRole);

            removeEventListener(GlobalEvent.MAIN_UI_RED_POINT_ACTIVITY, MainUiRedPointActivity);
            // Cancels the pending sign-in timer from OnRegister, whether or not it was ever added.
            _timerSystemService.DeleteTimeTask(TimerTaskKey.Task100029);
            Utils.CollectGc();
        }

        //ui红点的显示
        private void MainUiInit(GEvent gEvent) {
            //模块红点
            _redPointService.RefreshRedPointEquip();
            // Feeds the red-point data: equipment, GT and role checks come from the service, then
            // the shop, friend and RM checks in this class. RefreshRedPoint draws the result
            // afterwards; init calls it right after this method.
            _redPointService.RefreshRedPointGt();
            _redPointService.RefreshMainRolesGtEquipRedPoint();
            ShopRedPoint();
            FriendRedPoint();
            RmRedPoint();
            _redPointService.LianQiRedPoint();
        }

        private void MainUiRedPointActivity(GEvent gEvent = null)
        {
            // These two badges are set straight from their services, not from RedPointModel.
            // Because they are not listed in AllMainUiRedPoint, HideRedPoint never clears them.
            objDic["obj_redPoint_Activity"].SetActive(_activityService.HasRootRedPoint());
            objDic["obj_redPoint_DrawCard"].SetActive(_drawCardService.IsHasFree());
        }

        /// <summary>
        /// 商店红点
        /// </summary>       
        public void ShopRedPoint()
        {
            // The badge is hidden when the locally stored value "Shop_red" (default 0) falls
            // inside [next eight-o'clock time - 43200, next eight-o'clock time]. Example: with
            // tempp = 100000 the window is 56800..100000, so a stored 60000 hides the badge, while
            // a stored 0, meaning never set, shows it.
            UnityEngine.Debug.Log("给商店赋值*******************************************************************************");
            //当天8点之前红点，超过刷新时间无红点
            int l = LocalData.GetInt("Shop_red", 0);
            // Convert.ToInt32 throws OverflowException if serverTime is outside the int range.
            int tempp = TimeUtil.GetNextEightTime(Convert.ToInt32(_gameModel.serverTime));
            int a1 = tempp - 43200;
            int a2 = tempp;
            UnityEngine.Debug.Log(string.Format("a1:{0},a2:{1},l:{2}", a1, a2, l));
            //当前玩家的进入商店时间无红点
            if (a1 <= l && l <= a2)
            {
                UnityEngine.Debug.Log("商店无小红点");
                //隐藏红点
                _redPointService.RemoveRedPoint(RedPointType.Shop);
            }
            else
            {
                UnityEngine.Debug.Log("商店有小红点");
                //显示红点
                _redPointService.AddRedPoint(RedPointType.Shop, "-1");
            }
        }  

        public void FriendRedPoint()
        {
            // Does not set any badge itself; it asks the friend service to fetch friend info.
            _friendSystemService.GetFriendAboutInfo();
        }

        private void RmRedPoint()
        {
            // Checks ids 3 through 9, which is seven ids with 10 excluded. Each id is added with
            // its string form or removed by its int form, so a stale entry is cleared when the
            // check turns false.
            for(int i = 3; i < 10; i++)
            {
                if (_daDianService.IsRmRedPoint(i))
                {
                    _redPointService.AddRedPoint(RedPointType.RM, i.ToString());
                }
                else {
                    _redPointService.RemoveRedPoint(RedPointType.RM, i);
                }
            }
        }

        private void LianQiRedPoint()
        {
            _redPointService.LianQiRedPoint();
        }

        #region MainUIView红点
        /// <summary>
        /// Badge objects that HideRedPoint clears before each redraw. The names follow
        /// "obj_redPoint_" + top-level key, which is how ShowRedPoint finds them. A badge missing
        /// from this list is never hidden again once shown. A new array is built on every read.
        /// </summary>
        private string[] AllMainUiRedPoint
        {
            get
            {
                //当前默认passage的红点 规则显示 obj_redPoint_+主菜单键值
                return new string[]{"obj_redPoint_Shop", "obj_redPoint_GJG", "obj_redPoint_YY", "obj_redPoint_ChengJiu", 
                    "obj_redPoint_WXG", "obj_redPoint_DL", "obj_redPoint_Friend", "obj_redPoint_Slot", "obj_redPoint_DD",
                    "obj_redPoint_YHG"
                };
            }
        }

        //解锁的红点和没有的分开
        public bool CanShowRedPoint(string key)
        {
            // Looks for a BuildName member whose name equals key, comparing case-sensitively. On a
            // match, visibility follows the unlock state, so "GJG" shows only if BuildName.GJG is
            // unlocked. A key with no matching member returns true and is always allowed.
            foreach (BuildName bn in Enum.GetValues(typeof(BuildName)))
            {
                if (bn.ToString() == key)
                {
                    return _unlockModel.IsUnclock(bn);
                }
            }
            return true;

        }
        //隐藏红点
        void HideRedPoint()
        {
            // The ContainsKey check skips names with no object on this prefab instead of throwing.
            foreach (string key in AllMainUiRedPoint)
            {
                if (objDic.ContainsKey(key))
                {
                    objDic[key].SetActive(false);
                }
            }
        }



        /// <summary>
        /// Only turns badges on; turning them off is left to HideRedPoint. For every entry flagged
        /// IsShow, the first element returned by GetAllParent is used as the top-level key.
        /// Distinct then collapses repeats, so two shown GJG children light obj_redPoint_GJG once.
        /// Entries whose parent lookup returns null are skipped.
        /// </summary>
        protected override void ShowRedPoint()
        {
            List<string> keys = new List<string>();
            foreach (var item in _redPointModel.CurRedPointDatas)
            {
                if (item.Value.IsShow)
                {
                    string[] strs = _redPointModel.GetAllParent(item.Key);
                    if (strs != null)
                    {
                        keys.Add(strs[0]);
                    }
                }
            }
            foreach (string key in keys.Distinct())
            {
                if (objDic.ContainsKey("obj_redPoint_" + key) && CanShowRedPoint(key))
                {
                    objDic["obj_redPoint_" + key].SetActive(true);
                }
            }
        }

        /// <summary>
        /// Hide must come before show. Otherwise a badge whose data went away would stay lit,
        /// because ShowRedPoint never deactivates anything.
        /// </summary>
        private void RefreshRedPoint(GEvent obj)
        {
            DebugTest.Print("刷新主界面红点");
            HideRedPoint();
            ShowRedPoint();
        }

        #endregion

        /// <summary>
        /// EmailModel is fetched on each call rather than cached in init. For a count of 3 both
        /// badge parts get alpha 1 and the label reads "3"; for 0 or below both go back to alpha 0.
        /// </summary>
        private void notReadEmailNumHandler(GEvent gEvent)
        {
            EmailModel _emailModel = getModel(EmailModel.NAME) as EmailModel;
            Debug.Log("未读邮件数量:" + _emailModel.notReadEmailNum);
            if (_emailModel.notReadEmailNum > 0)
            {
                Debug.Log("创建邮件红点");
                objDic["obj_not_read_num"].GetComponent<UILabel>().alpha = 1;
                objDic["obj_redPoint_email"].GetComponent<UISprite>().alpha = 1;
                objDic["obj_not_read_num"].GetComponent<UILabel>().text = _emailModel.notReadEmailNum + "";
            }
            else 
            {
                objDic["obj_not_read_num"].GetComponent<UILabel>().alpha = 0;
                objDic["obj_redPoint_email"].GetComponent<UISprite>().alpha = 0;
            }
        }

        /// <summary>
        /// Re-shows the view hidden by removeMainUIHandler and re-enables drag input.
        /// </summary>
        private void backMainUIHandler(GEvent gEvent)
        {
            gameObject.SetActive(true);
            isInMainUI = true;
        }

        /// <summary>
        /// The event data must be a Vector3Util, or the cast throws. setBgPos then clamps the
        /// position and writes the clamped value back into POS, so POS may end up differing from
        /// what was sent.
        /// </summary>
        private void mainUIMoverHandler(GEvent gEvent)
        {
            POS = ((global::unitls.Vector3Util)gEvent.data).vector3;
            objDic["obj_zsy_bl_bg"].transform.localPosition = POS;
            setBgPos();
        }
        /*
        *  进入历练移除MainUI
        */
        private void removeMainUIHandler()
        {
            gameObject.SetActive(false);
            isInMainUI = false;

            _activeInput = false;
        }

        /// <summary>
        /// Per-frame work: both birds move every frame, while drag input is read only in the main
        /// UI, with no guide running and with doNotMove false. The guide service is looked up every
        /// frame rather than cached.
        /// </summary>
        protected override void gameUpdate()
        {
            birdFly(ref isFei1, ref startFeiTime1, objDic["obj_niao"]);
            birdFly(ref isFei2, ref startFeiTime2, objDic["obj_niao1"]);

            if (isInMainUI && !((XSYDService)getService(XSYDService.NAME)).isXSYD && !doNotMove)
            {
                GetInputDirection();
            }
        }

        /// <summary>拖拽</summary>
        /// <param name="delta">转化的增量值</param>
        /// <param name="data"></param>
        /// <returns></returns>
        public void OnDrag(Vector2 delta, System.Object data)
        {
            setBgPos();
        }

        /// <summary>
        /// Uses the plain number string, while initUI formats the same values through
        /// IntNumToStringNum.GetStringNum.
        /// </summary>
        private void moneyChangeHandler(GEvent gEvent)
        {
            objDic["obj_goldNum"].GetComponent<UILabel>().text = _gameModel.money.ToString();
            objDic["obj_yuNum"].GetComponent<UILabel>().text = _gameModel.rmb.ToString();
        }

        /// <summary>
        /// The (float) cast makes the division fractional: 30 and 120 give a fill of 0.25 and the
        /// label "30/120". A TopShenShi of 0 gives Infinity or NaN rather than an exception.
        /// </summary>
        private void shenshiChangeHandler(GEvent gEvent)
        {
            objDic["obj_shenshi_jindu"].GetComponent<UISprite>().fillAmount = (float)_userAttributeModel.FinalUserAttrib.ShenShi / _userAttributeModel.FinalUserAttrib.TopShenShi;
            objDic["obj_shenshi_num"].GetComponent<UILabel>().text = string.Format("{0}/{1}", _userAttributeModel.FinalUserAttrib.ShenShi, _userAttributeModel.FinalUserAttrib.TopShenShi);
        }

        /// <summary>
        /// onClick is assigned, not added, so running this again replaces the handlers rather than
        /// stacking them. Both avatar objects share onAvatar. UnlockBuild runs last to set the
        /// building button looks.
        /// </summary>
        private void registerBtnEvent()
        {
            UIEventListener.Get(objDic["obj_xianyuBg"]).onClick = onRecharge;
            UIEventListener.Get(objDic["obj_avatar1"]).onClick = onAvatar;
            UIEventListener.Get(objDic["obj_avatar2"]).onClick = onAvatar;
            UIEventListener.Get(objDic["obj_oldRole"]).onClick = OldRoleHandler;
            UIEventListener.Get(objDic["obj_welfare"]).onClick = welfareHandler;
            UIEventListener.Get(objDic["obj_activite"]).onClick = activiteHandler;
            UIEventListener.Get(objDic["obj_task"]).onClick = taskHandler;
            UIEventListener.Get(objDic["obj_qiyun"]).onClick = qiyunHandler;
            UIEventListener.Get(objDic["obj_chouka"]).onClick = choukaHandler;
            UIEventListener.Get(objDic["obj_lilian"]).onClick = lilianHandler;
            UIEventListener.Get(objDic["obj_chat"]).onClick = chatHandler;
            UIEventListener.Get(objDic["obj_btn_wft"]).onClick = wanfatangHandler;
            UIEventListener.Get(objDic["obj_live"]).onClick = liveHandler;
            UIEventListener.Get(objDic["obj_gonghui"]).onClick = gonghuiHandler;
            UIEventListener.Get(objDic["obj_chengjiu"]).onClick = chengjiuHandler;
            UIEventListener.Get(objDic["obj_shop"]).onClick = shopHandler;
            UIEventListener.Get(objDic["obj_friend"]).onClick = FriendHandler;
            UIEventListener.Get(objDic["obj_email"]).onClick = emailHandler;
            UIEventListener.Get(objDic["obj_paihang"]).onClick = paihangHandler;
            UIEventListener.Get(objDic["obj_btn_mpdd"]).onClick = mpddHandler;
            UIEventListener.Get(objDic["obj_btn_gjg"]).onClick = gjgHandler;
            UIEventListener.Get(objDic["obj_btn_Refining"]).onClick = RefiningHandler;
            UIEventListener.Get(objDic["obj_btn_yy"]).onClick = yyHandler;
            UIEventListener.Get(objDic["obj_btn_setOut"]).onClick = setOutHandler;
            UIEventListener.Get(objDic["obj_btn_casting"]).onClick = castingHandler;
            UIEventListener.Get(objDic["obj_btn_getRole"]).onClick = getRoleHandler;
            UIEventListener.Get(objDic["obj_btn_backpack"]).onClick = backpackHandler;
            UIEventListener.Get(objDic["obj_btn_Hushan"]).onClick = HushankHandler;
            UIEventListener.Get(objDic["obj_btn_jlz"]).onClick = JlzHandler;
            UIEventListener.Get(objDic["obj_btn_top"]).onClick = BtnTopClick;
            UIEventListener.Get(objDic["obj_btn_down"]).onClick = BtnDownClick;

            // The scroll bar callback toggles the top and down arrows. Drag start and drag finish
            // switch doNotMove, so scrolling the left list does not also drag the background.
            EventDelegate.Add(objDic["obj_scrollBar"].GetComponent<UIScrollBar>().onChange, OnScrollBarChange);
            //拖拽结束
            objDic["obj_left_scroll"].GetComponent<UIScrollView>().onDragFinished = OnScrollViewFinish;
            //拖拽开始
            objDic["obj_left_scroll"].GetComponent<UIScrollView>().onDragStarted = OnScrollViewChange;

            UIEventListener.Get(objDic["obj_btn_testtool"]).onClick = GMToolHandler;
            UIEventListener.Get(objDic["obj_btn_testfighting"]).onClick = FightingHandler;
            UIEventListener.Get(objDic["obj_btn_testDialog"]).onClick = TestDialog;
            UIEventListener.Get(objDic["obj_btn_testGT"]).onClick = TestGTDialog;

            //解锁
            UnlockBuild();
        }

        /// <summary>
        /// Hands this view back through Destroy_pool. The default null parameter lets it double as
        /// an event handler; CloseMainUI just forwards to it.
        /// </summary>
        private void DestroyMainUI(GEvent gEvent = null)
        {
            Destroy_pool(this);
        }
        private void CloseMainUI(GEvent gEvent)
        {
            DestroyMainUI();
        }

        /// <summary>
        /// GT测试界面
        /// </summary>
        /// <param name="btn"></param>
        private void TestGTDialog(GameObject btn)
        {
            // The new screen's creation event is dispatched before the main UI is returned to the
            // pool. The same order is used by every handler that leaves the main UI.
            dispatchEvent(GlobalEvent.CREAT_OPEN_UI, 
                new CreatObjVO("ui/other/GTTest", uiCanvas.transform, TestGTUIView.NAME));
            DestroyMainUI();
        }

        /// <summary>
        /// 根据等级解锁建筑
        /// </summary>
        private void UnlockBuild()
        {
            string unlock = "dibiao";
            string lock1 = "dibiao-";
            //万法堂
            objDic["obj_btn_wft"].GetComponent<UISprite>().spriteName = unlock;
            objDic["obj_btn_wft"].GetComponent<UISprite>().MakePixelPerfect();
            objDic["obj_btn_wft"].GetComponent<UIButton>().enabled = true;
            objDic["obj_btn_wft"].GetComponent<UIButton>().normalSprite = unlock;
            objDic["obj_btn_wft_lab"].GetComponent<UILabel>().text = "[371E0F]万法堂[-]";
            objDic["obj_btn_wft_lab"].transform.localPosition = new Vector3(-3, 15, 0);

            //庚金谷
            if (_unlockModel.IsUnclock(BuildName.GJG))
            {
                objDic["obj_btn_gjg"].GetComponent<UISprite>().spriteName = unlock;
                objDic["obj_btn_gjg"].GetComponent<UISprite>().MakePixelPerfect();
                objDic["obj_btn_gjg"].GetComponent<UIButton>().enabled = true;
                objDic["obj_btn_gjg"].GetComponent<UIButton>().normalSprite = unlock;
                objDic["obj_btn_gjg_lab"].GetComponent<UILabel>().text = "[371E0F]庚金谷[-]";
                objDic["obj_btn_gjg_lab"].transform.localPosition = new Vector3(-3, 15, 0);
            }
            else
            {
                objDic["obj_btn_gjg"].GetComponent<UISprite>().spriteName = lock1;
                objDic["obj_btn_gjg"].GetComponent<UISprite>().MakePixelPerfect();
                // The locked branch does not assign normalSprite, so it keeps whatever value it
                // had before.
                objDic["obj_btn_gjg"].GetComponent<UIButton>().enabled = false;
                objDic["obj_btn_gjg_lab"].GetComponent<UILabel>().text = "[ffebc6]庚金谷[-]";
                objDic["obj_btn_gjg_lab"].transform.localPosition = new Vector3(-3, -20, 0);
            }

            //药园
            if (_unlockModel.IsUnclock(BuildName.YY))
            {
                objDic["obj_btn_yy"].GetComponent<UISprite>().spriteName = unlock;
                objDic["obj_btn_yy"].GetComponent<UISprite>().MakePixelPerfect();
                objDic["obj_btn_yy"].GetComponent<UIButton>().enabled = true;
                objDic["obj_btn_yy"].GetComponent<UIButton>().normalSprite = unlock;
                objDic["obj_btn_yy_lab"].GetComponent<UILabel>().text = "[371E0F]药园[-]";
                objDic["obj_btn_yy_lab"].transform.localPosition = new Vector3(-3, 15, 0);
            }
            else 
            {
                objDic["obj_btn_yy"].GetComponent<UISprite>().spriteName = lock1;
                objDic["obj_btn_yy"].GetComponent<UISprite>().MakePixelPerfect();
                objDic["obj_btn_yy"].GetComponent<UIButton>().enabled = false;
                objDic["obj_btn_yy_lab"].GetComponent<UILabel>().text = "[ffebc6]药园[-]";
                objDic["obj_btn_yy_lab"].transform.localPosition = new Vector3(-3, -20, 0);
            }

            //传送门
            if (_unlockModel.IsUnclock(BuildName.SetOut))
            {
                objDic["obj_btn_setOut"].GetComponent<UISprite>().spriteName = unlock;
                objDic["obj_btn_setOut"].GetComponent<UISprite>().MakePixelPerfect();
                objDic["obj_btn_setOut"].GetComponent<UIButton>().enabled = true;
                objDic["obj_btn_setOut"].GetComponent<UIButton>().normalSprite = unlock;
                objDic["obj_btn_setOut_lab"].GetComponent<UILabel>().text = "[371E0F]传送门[-]";
                objDic["obj_btn_setOut_lab"].transform.localPosition = new Vector3(-3, 15, 0);
            }
            else
            {
                objDic["obj_btn_setOut"].GetComponent<UISprite>().spriteName = lock1;
                objDic["obj_btn_setOut"].GetComponent<UISprite>().MakePixelPerfect();
                objDic["obj_btn_setOut"].GetComponent<UIButton>().enabled = false;
                objDic["obj_btn_setOut_lab"].GetComponent<UILabel>().text = "[ffebc6]传送门[-]";
                objDic["obj_btn_setOut_lab"].transform.localPosition = new Vector3(-3, -20, 0);
            }

            //渊火阁
            if (_unlockModel.IsUnclock(BuildName.YHG))
            {
                objDic["obj_btn_casting"].GetComponent<UISprite>().spriteName = unlock;
                objDic["obj_btn_casting"].GetComponent<UISprite>().MakePixelPerfect();
                objDic["obj_btn_casting"].GetComponent<UIButton>().enabled = true;
                objDic["obj_btn_casting"].GetComponent<UIButton>().normalSprite = unlock;
                objDic["obj_btn_casting_lab"].GetComponent<UILabel>().text = "[371E0F]渊火阁[-]";
                objDic["obj_btn_casting_lab"].transform.localPosition = new Vector3(-3, 15, 0);
            }
            else
            {
                objDic["obj_btn_casting"].GetComponent<UISprite>().spriteName = lock1;
                objDic["obj_btn_casting"].GetComponent<UISprite>().MakePixelPerfect();
                objDic["obj_btn_casting"].GetComponent<UIButton>().enabled = false;
                objDic["obj_btn_casting_lab"].GetComponent<UILabel>().text = "[ffebc6]渊火阁[-]";
                objDic["obj_btn_casting_lab"].transform.localPosition = new Vector3(-3, -20, 0);
            }

            //丹炉
            if (_unlockModel.IsUnclock(BuildName.DL))
            {
                objDic["obj_btn_Refining"].GetComponent<UISprite>().spriteName = unlock;
                objDic["obj_btn_Refining"].GetComponent<UISprite>().MakePixelPerfect();
                objDic["obj_btn_Refining"].GetComponent<UIButton>().enabled = true;
                objDic["obj_btn_Refining"].GetComponent<UIButton>().normalSprite = unlock;
                objDic["obj_btn_Refining_lab"].GetComponent<UILabel>().text = "[371E0F]丹炉[-]";
                objDic["obj_btn_Refining_lab"].transform.localPosition = new Vector3(-3, 15, 0);
            }
            else
            {
                objDic["obj_btn_Refining"].GetComponent<UISprite>().spriteName = lock1;
                objDic["obj_btn_Refining"].GetComponent<UISprite>().MakePixelPerfect();
                objDic["obj_btn_Refining"].GetComponent<UIButton>().enabled = false;
                objDic["obj_btn_Refining_lab"].GetComponent<UILabel>().text = "[ffebc6]丹炉[-]";
                objDic["obj_btn_Refining_lab"].transform.localPosition = new Vector3(-3, -20, 0);
            }

            //护山大阵
            if (_unlockModel.IsUnclock(BuildName.HSDZ))
            {
                objDic["obj_btn_Hushan"].GetComponent<UISprite>().spriteName = unlock;
                objDic["obj_btn_Hushan"].GetComponent<UISprite>().MakePixelPerfect();
                objDic["obj_btn_Hushan"].GetComponent<UIButton>().enabled = true;
                objDic["obj_btn_Hushan"].GetComponent<UIButton>().normalSprite = unlock;
                objDic["obj_btn_Hushan_lab"].GetComponent<UILabel>().text = "[371E0F]护山大阵[-]";
                objDic["obj_btn_Hushan_lab"].transform.localPosition = new Vector3(-3, 15, 0);
            }
            else
            {
                objDic["obj_btn_Hushan"].GetComponent<UISprite>().spriteName = lock1;
                objDic["obj_btn_Hushan"].GetComponent<UISprite>().MakePixelPerfect();
                objDic["obj_btn_Hushan"].GetComponent<UIButton>().enabled = false;
                objDic["obj_btn_Hushan_lab"].GetComponent<UILabel>().text = "[ffebc6]护山大阵[-]";
                objDic["obj_btn_Hushan_lab"].transform.localPosition = new Vector3(-3, -20, 0);
            }

            //聊天
            _unlockModel.IsUnclock(BuildName.Chat);

            //好友
            _unlockModel.IsUnclock(BuildName.Friend);

            //排行榜
            _unlockModel.IsUnclock(BuildName.LeagueTables);

            //橙点
            _unlockModel.IsUnclock(BuildName.PVP);

            //公会
            _unlockModel.IsUnclock(BuildName.Guild);

            //拘灵阵
            if (_unlockModel.IsUnclock(BuildName.Jlz))
            {
                objDic["obj_btn_jlz"].GetComponent<UISprite>().spriteName = unlock;
                objDic["obj_btn_jlz"].GetComponent<UISprite>().MakePixelPerfect();
                objDic["obj_btn_jlz"].GetComponent<UIButton>().enabled = true;
                objDic["obj_btn_jlz"].GetComponent<UIButton>().normalSprite = unlock;
                objDic["obj_btn_jlz_lab"].GetComponent<UILabel>().text = "[371E0F]聚灵阵[-]";
                objDic["obj_btn_jlz_lab"].transform.localPosition = new Vector3(-3, 15, 0);
            }
            else
            {
                objDic["obj_btn_jlz"].GetComponent<UISprite>().spriteName = lock1;
                objDic["obj_btn_jlz"].GetComponent<UISprite>().MakePixelPerfect();
                objDic["obj_btn_jlz"].GetComponent<UIButton>().enabled = false;
                objDic["obj_btn_jlz_lab"].GetComponent<UILabel>().text = "[ffebc6]聚灵阵[-]";
                objDic["obj_btn_jlz_lab"].transform.localPosition = new Vector3(-3, -20, 0);
            }
        }

        /// <summary>
        /// Opens recharge as an overlay. The main UI stays alive, and doNotMove stops background
        /// drags underneath it. Not every overlay handler sets this flag: onAvatar,
        /// activiteHandler, chengjiuHandler and emailHandler leave it unchanged.
        /// </summary>
        private void onRecharge(GameObject btn)
        {
            MainUIView.doNotMove = true;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/recharge/RechargeUI", uiCanvas.transform, RechargeUIView.NAME));
        }

        private void onAvatar(GameObject btn)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/set/setbasUIPanel", uiCanvas.transform, GamesetUIView.NAME));
        }

        /// <summary>
        /// FirstTalk runs before the OLD_TASK guide is removed, so the click both acts on the task
        /// state and dismisses the guide.
        /// </summary>
        private void OldRoleHandler(GameObject btn)
        {
            FirstTalk();
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, (int)XSYDType.OLD_TASK);
        }

        /// <summary>掌门欠款事件判断</summary>
        /// <param name=""></param>
        /// <returns></returns>
        private void FirstTalk()
        {
            _affairTaskService.UpdateCount(TargetType.Other, "", -1, true);
            if (!_taskService.IsTaskOk(TaskID.guidestory_main_line_jxsl_100000))
            {
                //进入主界面指引
                if (_gameModel.nowRealYDIndex == 40 || _gameModel.nowRealYDIndex == 44)
                {
                    dispatchEvent(GlobalEvent.MAP_EVENT_NODE_ID, ((int)MapEventType.guidestory_main_line_jxsl).ToString());
                    return;
                }
            }

            if (_taskService.IsTaskReceive(TaskID.guidestory_main_chapter_1_stop_order_100023))
            {
                dispatchEvent(GlobalEvent.MAP_EVENT_NODE_ID, ((int)MapEventType.guidestory_main_chapter_1_stop_order).ToString());
                return;
            }

            DelegateTask();
        }


        /// <summary>委托任务事件判断</summary>
        /// <param name=""></param>
        /// <returns></returns>
        private void DelegateTask()
        {
            // IsNullOrWhiteSpace treats null, "" and blanks alike as no current affair task, and
            // in that case the next one is requested before showing. CurrentAffairTaskData itself
            // must not be null.
            if (string.IsNullOrWhiteSpace(_affairTaskModel.CurrentAffairTaskData.Id))
            {
                _affairTaskService.NextAffairTask();
            }
            MainUIView.doNotMove = true;
            dispatchEvent(GlobalEvent.AffAirTaskShow);
        }

        /// <summary>指引红点显示</summary>
        /// <param name=""></param>
        /// <returns></returns>
        private void ShowOldRole(GEvent gEvent)
        {
            objDic["obj_oldRole"].SetActive(true);
            if (!_taskService.IsTaskOk(TaskID.guidestory_main_line_jxsl_100000))
            {
                objDic["obj_sprite_mark"].GetComponent<UISprite>().spriteName = "tip_main1";
                return;
            }

            if (_taskService.IsTaskReceive(TaskID.guidestory_main_chapter_1_stop_order_100023))
            {
                objDic["obj_sprite_mark"].GetComponent<UISprite>().spriteName = "tip_main3";
                return;
            }
            if (_affairTaskService.IsCanComplete())
            {
                objDic["obj_sprite_mark"].GetComponent<UISprite>().spriteName = "tip_affair2";
                return;
            }
            objDic["obj_sprite_mark"].GetComponent<UISprite>().spriteName = "tip_main2";
        }

        private void welfareHandler(GameObject btn)
        {
            MainUIView.doNotMove = true;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/Adventure/AdventureMainUI", uiCanvas.transform, AdventureMainUIView.NAME));
            // Opening this screen clears the Adventure red point right away.
            _redPointService.RemoveRedPoint(RedPointType.Adventure);
            Debug.Log("随机事件");
        }

        private void activiteHandler(GameObject btn)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/Activity/ActivityUI", uiCanvas.transform, ActivityUI.ActivityMainUI.NAME));
            Debug.Log("活动");
        }

        private void taskHandler(GameObject btn)
        {
            MainUIView.doNotMove = true;
            Debug.Log("任务");
            // A MapToTask built with 0 is passed as the new view's data.
            MapToTask tTyoe = new MapToTask(0);
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/taskNew/Task", uiCanvas.transform, TaskMainUIView.NAME, tTyoe));
        }

        private void qiyunHandler(GameObject btn)
        {
            Debug.Log("气运转盘");
            // IsCanDrawLot picks which lot screen to open; either way the main UI is returned to
            // the pool.
            dispatchEvent(GlobalEvent.CREAT_OPEN_UI, _lotDrawService.IsCanDrawLot()
                                                     ? new CreatObjVO("ui/Lot/LotMainUI", uiCanvas.transform, LotMainUIView.NAME)
                                                     : new CreatObjVO("ui/Lot/LotEndUI", uiCanvas.transform, LotEndUIView.NAME));
            DestroyMainUI();
        }

        private void choukaHandler(GameObject btn)
        {
            // Passes 1 as data to the draw-card view and keeps the main UI alive under it.
            dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/drawCard/DrawCardUI", uiCanvas.transform, DrawCardUIView.NAME, 1));
            MainUIView.doNotMove = true;
        }

        private void lilianHandler(GameObject btn)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/renwu/renwu_list_MainUI", uiCanvas.transform, DingShiZhaiMainUIView.NAME));
            DestroyMainUI();
        }

        private void chatHandler(GameObject btn)
        {
            if (!_unlockModel.IsUnclock(BuildName.Chat))
            {
                // The toast joins a fixed prefix, the level converted by
                // NumToChinese.GetChineseNum, and a fixed suffix; an UnlockLv of 3 passes 3 to
                // GetChineseNum. UnclockDic must contain the key, or the indexer throws
                // KeyNotFoundException. The other locked-building handlers below follow the same
                // pattern.
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "大殿" + NumToChinese.GetChineseNum(_unlockModel.UnclockDic[BuildName.Chat].UnlockLv) + "级解锁");
                return;
            }
            dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui/chat/ChatMainUI", uiCanvas.transform, ChatMainUIView.NAME));
            MainUIView.doNotMove = true;
        }

        private void wanfatangHandler(GameObject btn)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/shengongmen/ShenGongMen", uiCanvas.transform, ShenGongMenUIView.NAME));
            DestroyMainUI();
        }

        private void liveHandler(GameObject btn)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/live/LiveListUI", uiCanvas.transform, LiveListUI.NAME));
            MainUIView.doNotMove = true;
        }

        private void gonghuiHandler(GameObject btn)
        {
            if (!_unlockModel.IsUnclock(BuildName.Guild))
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "大殿" + NumToChinese.GetChineseNum(_unlockModel.UnclockDic[BuildName.Guild].UnlockLv) + "级解锁");
                return;
            }
            // Once unlocked, this button still shows a fixed toast and opens no screen.
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "功能暂未开放");
            Debug.Log("公会");
        }

        private void chengjiuHandler(GameObject btn)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/chengjiu/ChengJiuUI", uiCanvas.transform, ChengJiuUI.NAME));
        }

        private void emailHandler(GameObject btn)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/email/EmailUI", uiCanvas.transform, EmailUIView.NAME));
        }

        private void paihangHandler(GameObject btn)
        {
            if (!_unlockModel.IsUnclock(BuildName.LeagueTables))
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "大殿" + NumToChinese.GetChineseNum(_unlockModel.UnclockDic[BuildName.LeagueTables].UnlockLv) + "级解锁");
                return;
            }
            // Same as gonghuiHandler: after the unlock check it only shows a fixed toast.
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "功能暂未开放");
            Debug.Log("排行");
        }

        private void shopHandler(GameObject btn)
        {
            dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/newShop/ShopUI", uiCanvas.transform, ShopUIView.NAME));
            DestroyMainUI();
        }

        private void getRoleHandler(GameObject btn)
        {
            Debug.Log("招募弟子");
            // The guide is removed before the screen changes, while this view still exists.
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, (int)XSYDType.XS_DIZI);
            dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/zmdz/GetRoleUI_1", uiCanvas.transform, GetRoleMainUIView.NAME));
            DestroyMainUI();
        }

        private void mpddHandler(GameObject btn)
        {
            //没有门派弟子
            if (_newRoleModel.DDRoles.Count == 0)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "请先到闻贤楼招募弟子!");
                return;
            }
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, (int)XSYDType.XS_DADIAN);
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, (int)XSYDType.XS_DADIAN_JINJIE5);
            dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/dadian/DDMainUI", uiCanvas.transform, DDMainUIView.NAME));
            DestroyMainUI();
        }

        private void gjgHandler(GameObject btn)
        {
            if (!_unlockModel.IsUnclock(BuildName.GJG))
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "大殿" + NumToChinese.GetChineseNum(_unlockModel.UnclockDic[BuildName.GJG].UnlockLv) + "级解锁");
                return;
            }
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, (int)XSYDType.XS_GJG);
            dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/gjg/GjgBuildUI", uiCanvas.transform, GjgUIView.NAME));
            DestroyMainUI();
        }

        private void RefiningHandler(GameObject btn)
        {
            if (!_unlockModel.IsUnclock(BuildName.DL))
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "大殿" + NumToChinese.GetChineseNum(_unlockModel.UnclockDic[BuildName.DL].UnlockLv) + "级解锁");
                return;
            }
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, (int)XSYDType.XS_DL);
            dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/Refining/RefiningUI", uiCanvas.transform, RefiningUIView.NAME));
            DestroyMainUI();
        }

        private void yyHandler(GameObject btn)
        {
            if (!_unlockModel.IsUnclock(BuildName.YY))
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "大殿" + NumToChinese.GetChineseNum(_unlockModel.UnclockDic[BuildName.YY].UnlockLv) + "级解锁");
                return;
            }
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, (int)XSYDType.XS_YY);
            // Loads the same prefab path as gjgHandler but binds it to YYUIView, so the two
            // buildings share one prefab with different view classes.
            dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/gjg/GjgBuildUI", uiCanvas.transform, YYUIView.NAME));
            DestroyMainUI();
        }

        private void setOutHandler(GameObject btn)
        {
            if (!_unlockModel.IsUnclock(BuildName.SetOut))
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "大殿" + NumToChinese.GetChineseNum(_unlockModel.UnclockDic[BuildName.SetOut].UnlockLv) + "级解锁");
                return;
            }
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, (int)XSYDType.XS_SETOUT);
            dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/chufa/SetOutUI", uiCanvas.transform, SetOutUIView.NAME));
            DestroyMainUI();
        }

        private void castingHandler(GameObject btn)
        {
            if (!_unlockModel.IsUnclock(BuildName.YHG))
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "大殿" + NumToChinese.GetChineseNum(_unlockModel.UnclockDic[BuildName.YHG].UnlockLv) + "级解锁");
                return;
            }
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, (int)XSYDType.XSYHG);
            dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/cast/CastingBuildUI", uiCanvas.transform, CastingBuildUIView.NAME));
            DestroyMainUI();
        }

        /// <summary>
        /// 背包ui
        /// </summary>
        private void backpackHandler(GameObject btn)
        {
            // Gated on BuildName.Slot, although UnlockBuild sets no button look for Slot.
            if (!_unlockModel.IsUnclock(BuildName.Slot))
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "大殿" + NumToChinese.GetChineseNum(_unlockModel.UnclockDic[BuildName.Slot].UnlockLv) + "级解锁");
                return;
            }
            dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/backpack/BackpackUI", uiCanvas.transform, BackpackUIView.NAME));
            DestroyMainUI();
        }

        private void HushankHandler(GameObject go)
        {
            if (!_unlockModel.IsUnclock(BuildName.HSDZ))
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "大殿" + NumToChinese.GetChineseNum(_unlockModel.UnclockDic[BuildName.HSDZ].UnlockLv) + "级解锁");
                return;
            }
            dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui/hushan/hushanUI", uiCanvas.transform, HushanUIView.NAME));
            DestroyMainUI();
        }

        //聚灵阵
        private void JlzHandler(GameObject btn)
        {
            // Uses a fixed toast text here, not the level-based message of the other locked
            // handlers.
            if (!_unlockModel.IsUnclock(BuildName.Jlz))
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "首位弟子闭关解锁");
                return;
            }
            dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/jlz/JuLingZhengUI", uiCanvas.transform, JlzUIView.NAME));
            DestroyMainUI();
        }

        private void BtnTopClick(GameObject go) 
        {
            // Scroll value 0 matches the state where OnScrollBarChange hides this button, and 1
            // matches the state where it hides the down button.
            objDic["obj_scrollBar"].GetComponent<UIScrollBar>().value = 0;
        }

        private void BtnDownClick(GameObject go) {
            objDic["obj_scrollBar"].GetComponent<UIScrollBar>().value = 1;
        }

        /// <summary>
        /// scrollView拖拽开始
        /// </summary>
        private void OnScrollViewChange() 
        {
            // Called when the left list starts being dragged.
            doNotMove = true;
        }
        /// <summary>
        /// scrollView拖拽结束
        /// </summary>
        private void OnScrollViewFinish()
        {
            // Releases the background lock, then springs the list to the nearest snap point with
            // strength 4 while keeping x and z.
            doNotMove = false;
            float y = objDic["obj_left_scroll"].transform.localPosition.y;
            float d = GetPerfectPos(y);
            UnityEngine.Debug.Log(string.Format("原来的值{0}，---现在的值{1}", y, d));
            Vector3 vec = new Vector3(objDic["obj_left_scroll"].transform.localPosition.x, d, objDic["obj_left_scroll"].transform.localPosition.z);
            SpringPanel.Begin(objDic["obj_left_scroll"], vec, 4);
        }
        /// <summary>
        /// 进度条改变回调
        /// </summary>
        private void OnScrollBarChange() 
        {
            // UIProgressBar.current is the bar raising this callback. The exact comparisons mean
            // only the ends, 0 and 1, hide an arrow; any value in between shows both.
            float value = UIProgressBar.current.value;
            if (value == 0) //到达底部
            {
                objDic["obj_btn_down"].SetActive(true);
                objDic["obj_btn_top"].SetActive(false);
            }
            else if (value == 1) //到达顶部
            {
                objDic["obj_btn_down"].SetActive(false);
                objDic["obj_btn_top"].SetActive(true);
            }
            else 
            {
                objDic["obj_btn_down"].SetActive(true);
                objDic["obj_btn_top"].SetActive(true);
            }
        }
        /// <summary>
        /// 取得最近的y坐标
        /// </summary>
        /// <returns></returns>
        private float GetPerfectPos(float y) 
        {
            // Snaps to whichever of 176 and 304 is closer. y = 250 gives distances 74 and 54, so
            // 304. On a tie the first point wins: y = 240 gives 64 and 64, so 176. The final
            // return 0 is a fallback for when no stored distance equals the minimum.
            float[] res = new float[] { 176, 304 };
            float[] tempFloat = new float[2];
            float tempMouth = float.MaxValue;
            for (int i = 0; i < res.Length; i++)
            {
                tempFloat[i] = Mathf.Abs(y - res[i]);
                tempMouth = Mathf.Min(tempMouth, Mathf.Abs(y - res[i]));
            }
            for (int i = 0; i < tempFloat.Length; i++)
            {
                if (tempMouth == tempFloat[i])
                {
                    return res[i];
                }
            }
            return 0;
        }


        /// <summary>
        /// 打开gm工具
        /// </summary>
        /// <param name="btn"></param>
        private void GMToolHandler(GameObject btn)
        {
            dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/tool/ToolUIView", uiCanvas.transform, ToolUIview.NAME));
            DestroyMainUI();
        }
        /// <summary>
        /// 打开战斗测试UI
        /// </summary>
        /// <param name="go"></param>
        private void FightingHandler(GameObject go)
        {
            // After returning this view to the pool, the pool entry for the main UI prefab path is
            // cleared and the view is hidden through removeMainUIHandler.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/testpanel_start", uiCanvas.transform, Fightingteststart.NAME));
            DestroyMainUI();
            MVCSPool.clearPool("ui_4/mainui/mainUI");
            this.removeMainUIHandler();
        }
        /// <summary>
        /// 测试界面
        /// </summary>
        /// <param name="go"></param>
        private void TestDialog(GameObject go)
        {
            // Hides the main UI without destroying it, so backMainUIHandler can show it again
            // later.
            dispatchEvent(GlobalEvent.START_DIALOG_NPC, 1);
            removeMainUIHandler();
        }

        /// <summary>
        /// 播放飞行
        /// </summary>
        /// <param name=""></param>
        /// <returns></returns>
        private void birdFly(ref bool isFei, ref float startFeiTime, GameObject naioObj)
        {
            // Two phases per bird. While waiting, the countdown drops by deltaTime; once it
            // reaches 0 or below it resets to 20 and the bird flies. While flying, the bird moves
            // left 100 units per second; at x <= -300 it jumps to x = 1400 and waits again. One
            // full cycle is 17 seconds of flight (1700 / 100) plus 20 seconds of waiting.
            if (!isFei)
            {
                startFeiTime -= Time.deltaTime;
                if (startFeiTime <= 0)
                {
                    startFeiTime = 20;
                    isFei = true;
                }
            }
            else
            {
                naioObj.transform.localPosition -= new Vector3(Time.deltaTime * 100, 0, 0);
                if (naioObj.transform.localPosition.x <= -300)
                {
                    naioObj.transform.localPosition = new Vector3(1400, naioObj.transform.localPosition.y, 0);
                    isFei = false;
                }
            }
        }

        /// <summary>
        /// Screen position of the pointer on the previous held frame, used as the start of the next
        /// frame's delta.
        /// </summary>
        private Vector3 _mousePos;
        /// <summary>
        /// Horizontal world-space offset that setBgPos adds to the background each time it runs. It
        /// is only written by GetInputDirection.
        /// </summary>
        private float moveX;
        /// <summary>
        /// True when the pointer was also held on the previous frame. The first frame of a press
        /// only records _mousePos and does not move anything.
        /// </summary>
        private bool _activeInput;

        /// <summary>初始化界面</summary>
        /// <param name=""></param>
        /// <returns></returns>
        private void initUI()
        {
            // The live button follows DataManager.IsYun. Any sex value other than 1 shows the
            // second avatar.
            objDic["obj_live"].SetActive(DataManager.IsYun);
            objDic["obj_Unread"].SetActive(false);
            if (_gameModel.sex == 1)
            {
                objDic["obj_avatar1"].SetActive(true);
                objDic["obj_avatar2"].SetActive(false);
            }
            else
            {
                objDic["obj_avatar1"].SetActive(false);
                objDic["obj_avatar2"].SetActive(true);
            }

            objDic["obj_nickName"].GetComponent<UILabel>().text = _gameModel.mpName;
            objDic["obj_goldNum"].GetComponent<UILabel>().text = IntNumToStringNum.GetStringNum(_gameModel.money);
            objDic["obj_yuNum"].GetComponent<UILabel>().text = IntNumToStringNum.GetStringNum(_gameModel.rmb);
            objDic["obj_shenshi_jindu"].GetComponent<UISprite>().fillAmount = (float)_userAttributeModel.FinalUserAttrib.ShenShi / _userAttributeModel.FinalUserAttrib.TopShenShi;
            objDic["obj_shenshi_num"].GetComponent<UILabel>().text = string.Format("{0}/{1}", _userAttributeModel.FinalUserAttrib.ShenShi, _userAttributeModel.FinalUserAttrib.TopShenShi);

            dispatchEvent(GlobalEvent.PLAY_BGM, "bgm_bigmap");

            // Restores the background from the static POS, so a newly created view keeps the last
            // scroll position. setBgPos then clamps it and updates the parallax layers.
            objDic["obj_zsy_bl_bg"].transform.localPosition = POS;
            setBgPos();

            // The world-chat widget is created under obj_chat, at a fixed local offset, only while
            // objDic has no obj_main_ui_world_chat entry.
            if (!objDic.ContainsKey("obj_main_ui_world_chat"))
            {
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/mainui/MainUIWorldChat", objDic["obj_chat"].transform, MainUIWorldChat.NAME, null, false, 1, new Vector3(290f, -110f, 0f)));
            }
        }


        //堆积玩家输入，以获取输入移动方向
        private void GetInputDirection()
        {

            // && binds tighter than ||, so this reads as mouse pressed, or at least one touch
            // whose first touch just began. It plays the click sound on the start of a press.
            if (Input.GetMouseButtonDown(0) || Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
            {
                dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIONULLCLICK);
            }

            // Converts the pointer movement since the last frame into world units and scales it by
            // deltaTime * 10. A 0.5 unit move at deltaTime 0.02 gives moveX = 0.1.
            if (Input.GetMouseButton(0) || Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                if (_activeInput)
                {
                    Vector3 p1 = UICamera.currentCamera.ScreenToWorldPoint(_mousePos);
                    Vector3 p2 = UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition);

                    moveX = (p2.x - p1.x) * Time.deltaTime * 10;
                    setBgPos();
                }

                _activeInput = true;
                _mousePos = Input.mousePosition;
            }
            else
            {
                // With no press, the next press starts fresh instead of jumping. moveX keeps its
                // last value here.
                _activeInput = false;
            }
        }

        /// <summary>
        /// Static, so it outlives instances and carries the clamped background x between them. The
        /// initial 658 is above the right border of 266, so the first setBgPos clamps it to 266.
        /// </summary>
        private static Vector3 POS = new Vector3(658, 0f, 0f);

        /// <summary>
        /// Adds moveX to the world position of both background layers, clamps their local x to
        /// [-290, 266] with y fixed at 0, and saves the result in POS. It then places each layer at
        /// x times its own factor, and times the background scale when that is above 1. With x =
        /// 100 and scale 1, obj_l1 lands at 280 and obj_l7 at 120.
        /// </summary>
        private void setBgPos()
        {

            //右边边界
            float rightBorder = 266f;

            //左边边界
            float leftBorder = -290f;
            float scale = 1;
            // Scales of 1 or below are ignored, so the layer spread never shrinks under its base
            // factors.
            if (objDic["obj_zsy_bl_bg"].transform.localScale.x > 1)
            {
                scale = objDic["obj_zsy_bl_bg"].transform.localScale.x;
            }
            // The move is applied in world space, but the clamp below works on local x.
            objDic["obj_zsy_bl_bg"].transform.position += new Vector3(moveX, 0f, 0f);
            objDic["obj_zsy_bl_bg1"].transform.position += new Vector3(moveX, 0f, 0f);

            float tempVecX = objDic["obj_zsy_bl_bg"].transform.localPosition.x;
            float tempVecY = 0.0F;

            if (tempVecX < leftBorder)
            {
                tempVecX = leftBorder;
            }

            if (tempVecX > rightBorder)
            {
                tempVecX = rightBorder;
            }

            objDic["obj_zsy_bl_bg"].transform.localPosition = new Vector3(tempVecX, tempVecY, 0f);

            objDic["obj_zsy_bl_bg1"].transform.localPosition = new Vector3(tempVecX, tempVecY, 0f);

            // POS receives the clamped value, so the next instance or mainUIMoverHandler starts
            // from a position inside the borders.
            POS = objDic["obj_zsy_bl_bg"].transform.localPosition;

            //设置其余层面的位置
            objDic["obj_l1"].transform.localPosition = new Vector3(tempVecX * 2.8f * scale, tempVecY, 0f);

            objDic["obj_l2"].transform.localPosition = new Vector3(tempVecX * 2.5f * scale, tempVecY, 0f);

            objDic["obj_l3"].transform.localPosition = new Vector3(tempVecX * 2.2f * scale, tempVecY, 0f);

            objDic["obj_l4"].transform.localPosition = new Vector3(tempVecX * 1.9f * scale, tempVecY, 0f);

            objDic["obj_l5"].transform.localPosition = new Vector3(tempVecX * 1.8f * scale, tempVecY, 0f);

            objDic["obj_l6"].transform.localPosition = new Vector3(tempVecX * 1.5f * scale, tempVecY, 0f);

            objDic["obj_l7"].transform.localPosition = new Vector3(tempVecX * 1.2f * scale, tempVecY, 0f);


            objDic["obj_l1_1"].transform.localPosition = new Vector3(tempVecX * 2.65f * scale, tempVecY, 0f);

            objDic["obj_l2_1"].transform.localPosition = new Vector3(tempVecX * 2.35f * scale, tempVecY, 0f);

            objDic["obj_l3_1"].transform.localPosition = new Vector3(tempVecX * 2.05f * scale, tempVecY, 0f);

            objDic["obj_l4_1"].transform.localPosition = new Vector3(tempVecX * 1.95f * scale, tempVecY, 0f);

            objDic["obj_l5_1"].transform.localPosition = new Vector3(tempVecX * 1.65f * scale, tempVecY, 0f);
        }

        private void FriendHandler(GameObject btn)
        {
            // Follows the same unlock-toast pattern as chatHandler, then opens the friend UI as an
            // overlay with doNotMove set.
            if (!_unlockModel.IsUnclock(BuildName.Friend))
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "大殿" + NumToChinese.GetChineseNum(_unlockModel.UnclockDic[BuildName.Friend].UnlockLv) + "级解锁");
                return;
            }
            MainUIView.doNotMove = true;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/FriendSystem/FriendMainUI", uiCanvas.transform, FriendMainUIView.NAME));
        }

        /// <summary>
        /// Adds the counts of both temporary chat lists. A total of 0 hides the badge and returns;
        /// 1 to 99 shows the number, and above 99 shows "99+", so 7 reads "7" and 120 reads "99+".
        /// </summary>
        private void ChatRedMainUI(GEvent gEvent) {
            //组队与联盟
            int groupChatMsgInfoRedCount = _chatService.ChatMsgInfosTemp.Count;          
            //世界聊天
            int worldChatMsgInfoRedCount = _chatService.GroupChatMsgInfosTemp.Count;       
            //总数
            int sumMsgInfoRedCount = groupChatMsgInfoRedCount + worldChatMsgInfoRedCount;
            if (sumMsgInfoRedCount <= 0)
            {
                objDic["obj_Unread"].SetActive(false);
                return;
            }
            objDic["obj_Unread"].SetActive(true);
            if (sumMsgInfoRedCount > 99) {
                objDic["obj_unreadLab"].GetComponent<UILabel>().text = "99+";
            } else {
                objDic["obj_unreadLab"].GetComponent<UILabel>().text = sumMsgInfoRedCount.ToString();
            }                       
        }
    }
}
