/*
 * Drives the journey panel of one disciple, whose RoleVO is passed in as the view's data. It shows
 * whether that role is travelling (workType 300), ticks a countdown while it is, and offers
 * starting, recalling and ending early. Ending early first spends the first owned item from a
 * fixed list. Without any of those items it falls back to a jade cost taken from a table indexed
 * by DaDianModel.YunyouCount, with at most 10 uses. Each action that leaves the panel goes through
 * colewYun, which plays the closing animation and destroys the object only when its "bihe" event
 * fires.
 */
using UnityEngine;
using HotFix_XXGame.unitls;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using HotFix_XXGame.models;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views {
    public class DDYunYouUIView : MVCSView, IYunYouBackHandlerToUI {
        public static string NAME = "DDYunYouUIView";

        private DDYunYouService m_yunYouService;
        private DaDianService _daDianService;
        private NewItemService _newItemService;

        //=================================================MODELS================================
        private ConfigModel m_configModel;
        private GameModel m_gameModel;
        private DaDianModel _daDianModel;

        //================================================================================
        private Spine.Unity.SkeletonAnimation animation;

        RoleVO m_roleVO;

        //----------------------------------------------------------------------
        public override void addComponent(UnityEngine.GameObject obj) {
            obj.AddComponent<DDYunYouUIView>();
        }
        //----------------------------------------------------------------------
        public override void init() {
            // The opening animation plays once on track 0; colewYun later replaces it on the same
            // track with the closing one.
            animation = objDic["obj_YunYouSpine"].GetComponent<Spine.Unity.SkeletonAnimation>();

            animation.state.SetAnimation(0, "yunzhaikai", false);
            // Every handler below reads this RoleVO, so the view must be opened with a RoleVO as
            // its data.
            m_roleVO = this.data as RoleVO;
            this.m_yunYouService = this.getService(DDYunYouService.NAME) as DDYunYouService;
            this._daDianService = getService(DaDianService.NAME) as DaDianService;
            this._newItemService = getService(NewItemService.NAME) as NewItemService;
            this.m_configModel = getModel(ConfigModel.NAME) as ConfigModel;
            this.m_gameModel = this.getModel(GameModel.NAME) as GameModel;
            this._daDianModel = this.getModel(DaDianModel.NAME) as DaDianModel;

            // Removes the XSYD prompt with id 10003 and attaches prompt 10004 to the start
            // button's transform.
            this.dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 10003);
            this.dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(10004, objDic["obj_btn_yunyou"].transform));

            this.initUI();
        }
        //----------------------------------------------------------------------
        public override void OnRegister() {
            // Registers this view as the service's IYunYouBackHandlerToUI. OnRemove logs it out
            // and drops the CD-end listener, so anything added here needs a matching removal
            // there.
            m_yunYouService.registerUI(this);

            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = onClose;
            UIEventListener.Get(objDic["obj_btn_yunyou"]).onClick = onStartYunYou;
            UIEventListener.Get(objDic["obj_btn_zhaohui"]).onClick = onZhaoHui;
            UIEventListener.Get(objDic["obj_btn_endEarly"]).onClick = UseFuzhou;
            UIEventListener.Get(objDic["obj_btn_help"]).onClick = onHelp;

            this.addEventListener(GlobalEvent.YUNYOU_CD_END, this.yunYouCDEnd);
        }
        //----------------------------------------------------------------------
        public override void OnRemove() {
            m_yunYouService.logoutUI(this);

            this.removeEventListener(GlobalEvent.YUNYOU_CD_END, this.yunYouCDEnd);
        }
        //----------------------------------------------------------------------
        public override int depth() {
            return 50;
        }
        //----------------------------------------------------------------------
        private void colewYun() {
            // The returned track entry is the one that carries the closing animation's events.
            Spine.TrackEntry trackIndex = animation.state.SetAnimation(0, "yunbihe", false);

            // The panel is not destroyed here but in closeYunEvent, so it stays on screen until
            // the animation reaches its "bihe" event.
            trackIndex.Event += closeYunEvent;
        }
        //----------------------------------------------------------------------
        public void closeYunEvent(Spine.TrackEntry trackIndex, Spine.Event e) {
            // Other Spine events on the track are ignored. The status-change event goes out before
            // the object is destroyed.
            if (e.Data.Name == "bihe") {
                this.dispatchEvent(GlobalEvent.DD_ROLEDETAIL_CHANGE_STATUS);
                GameObject.Destroy(this.gameObject);
            }
        }

        //----------------------------------------------------------------------
        public void startYunYouHandler(int needTime) {
            // Service callback after a start; it only redraws the state toggles.
            updateUI();
        }
        //----------------------------------------------------------------------
        public void yunYouEndHandler(YunYouEndData yunYouEndData) {
            updateUI();
        }
        //----------------------------------------------------------------------
        protected override void gameUpdate() {
            // The countdown is redrawn on every gameUpdate call.
            this.showCountdown();
        }

        private void yunYouCDEnd(GEvent gEvent) {
            if (gEvent.data == null)
                return;
            // Only CD-end events for a role with this panel's DBId redraw it; events without data
            // are dropped above.
            if ((gEvent.data as RoleVO).DBId == m_roleVO.DBId)
                updateUI();
        }
        //----------------------------------------------------------------------
        private void onClose(GameObject btn) {
            colewYun();
        }
        //----------------------------------------------------------------------
        private void onStartYunYou(GameObject btn) {
            // Moves the XSYD prompt from id 10004 to 10005. The new prompt is attached to the
            // close button of the role detail UI, looked up by its clone path.
            this.dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 10004);
            this.dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(10005, uiCanvas.transform.Find("DDRoleDetailUI(Clone)/obj_zsy_bottom_btnPanel/obj_btn_close").transform));
            // Type 0 is the plain start; UseFuzhou passes the item's type instead.
            m_yunYouService.startYunYou(m_roleVO, 0);
            this.dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOBEGINYUNYOU);
            colewYun();
        }
        //----------------------------------------------------------------------
        private void onHelp(GameObject btn) {
            this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/PromptMessage/PromptPopup", uiCanvas.transform, PromptPopup.NAME, TipStrConfig.DDYunYou));
        }

        //----------------------------------------------------------------------
        private void onZhaoHui(GameObject btn) {
            // The recall asks first: only the sure button reaches zhaoHui, and cancel has no
            // callback.
            this.dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 10004);
            this.dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(10005, uiCanvas.transform.Find("DDRoleDetailUI(Clone)/obj_zsy_bottom_btnPanel/obj_btn_close").transform));

            ConfirmPopupData data = new ConfirmPopupData();
            data.popupDes = "本次云游尚未结束，提前召回将无法获取后续奖励，是否仍要召回？";
            data.cancleBtnDes = "放弃";
            data.sureBtnDes = "召回";
            data.sureCB = zhaoHui;
            data.cancelCB = null;
            this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, data));
        }
        /// <summary>
        /// The item path costs one item, no jade, and leaves YunyouCount unchanged. Without any of
        /// the items it falls back to the paid path in onEndEary.
        /// </summary>
        public void UseFuzhou(GameObject obj)
        {
            // Parallel arrays: the first id in this order with a count above zero picks the type
            // at the same index. For example, owning only 800033 and 800034 gives type 3.
            int[] itemIds = { 800031, 800032, 800033,800034 };
            int[] Fuzhoutype = { 1, 2, 3,6 };
            int selectItemId = 0;
            int selectFuzhouType = 0;
            for (int i = 0; i < itemIds.Length; i++)
            {
                if (_newItemService.GetCountByItemId(itemIds[i]) > 0)
                {
                    selectItemId = itemIds[i];
                    selectFuzhouType = Fuzhoutype[i];
                    _newItemService.GetCountByItemId(itemIds[i]);
                    break;
                }
            }
            if (selectItemId != 0)
            {
                _daDianService.SendBuildMsg();
                _newItemService.ReduceItemByItemId(selectItemId, 1);
                // A role that is not yet travelling (workType other than 300) is started with the
                // item's type before the end screen opens. A role already travelling is not
                // restarted.
                if (m_roleVO.workType != 300) {
                    m_yunYouService.startYunYou(m_roleVO, selectFuzhouType);
                }


                // IsShrinkTime is true here, while the recall in zhaoHui passes false.
                YunYouEndJudge judge = new YunYouEndJudge()
                {
                    roleVo = m_roleVO,
                    IsShrinkTime = true,
                }; 
                colewYun(); 
                this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/dadian/DDYunYouEndUI", this.uiCanvas.transform, DDYunYouEndUIView.NAME, judge)); 
            }
            else
            {
                onEndEary();
            }
        }
        //----------------------------------------------------------------------
        private void onEndEary() {
            // The limit of 10 is checked before YunyouEndEarly is indexed by the count, so only
            // indexes 0 to 9 are read.
            if (_daDianModel.YunyouCount >= 10) {
                this.dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "达到每日使用上限");
                return;
            }
            // The cost is the table entry at the current count; after two paid uses it is
            // YunyouEndEarly[2]. The same entry is shown in the prompt and taken in
            // ShrinkYunyouTime.
            if (m_gameModel.rmb < m_configModel.YunyouEndEarly[_daDianModel.YunyouCount])
            {
                this.dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "仙玉不足");
                return;
            }
            // No jade is taken here; the popup's sure button hands off to ShrinkYunyouTime.
            ConfirmPopupData data = new ConfirmPopupData();
            data.popupDes = string.Format("是否使用[b]『[/b]缩地成寸[b]』[/b]，花费仙玉{0}", m_configModel.YunyouEndEarly[_daDianModel.YunyouCount]);
            data.cancleBtnDes = "放弃";
            data.sureBtnDes = "确定";
            data.sureCB = this.ShrinkYunyouTime;
            data.cancelCB = null;
            this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, data));
        }

        //----------------------------------------------------------------------
        private void initUI() {
            updateUI();
        }
        //----------------------------------------------------------------------
        private void updateUI() {
            // workType 300 selects the travelling view with its countdown; any other value shows
            // the idle one.
            objDic["obj_yunYou"].SetActive(m_roleVO.workType == 300);
            objDic["obj_noYunYou"].SetActive(!(m_roleVO.workType == 300));
            // The cost row hides only at exactly 10 uses. The label is filled only below 10,
            // matching the bounds that onEndEary reads.
            objDic["obj_xioahao_di"].SetActive(_daDianModel.YunyouCount != 10);
            if (_daDianModel.YunyouCount < 10) {
                objDic["obj_endearly_xiaohao"].GetComponent<UILabel>().text = string.Format("{0}",m_configModel.YunyouEndEarly[_daDianModel.YunyouCount])  ;
            }
        }
        /// <summary>
        /// Confirmed recall: it opens the end screen and closes this panel, spending no item and no
        /// jade.
        /// </summary>
        private void zhaoHui(object oj) {
            YunYouEndJudge judge = new YunYouEndJudge()
            {
                roleVo = m_roleVO,
                IsShrinkTime = false,
            };
            this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/dadian/DDYunYouEndUI", this.uiCanvas.transform, DDYunYouEndUIView.NAME, judge));
            colewYun();
        }

        /// <summary>
        /// 缩短云游时间
        /// </summary>
        /// <param name="obj"></param>
        private void ShrinkYunyouTime(object obj)
        {
            // The cost is taken at the current count before YunyouCount goes up, so the next early
            // end is priced from the next table entry.
            m_gameModel.rmb -= m_configModel.YunyouEndEarly[_daDianModel.YunyouCount];
            _daDianModel.YunyouCount++;
            _daDianService.SendBuildMsg();
            // As in UseFuzhou, only a role that is not already travelling is started, here with
            // type 0.
            if (m_roleVO.workType != 300)
            {
                m_yunYouService.startYunYou(m_roleVO, 0);
            }

            YunYouEndJudge judge = new YunYouEndJudge()
            {
                roleVo = m_roleVO,
                IsShrinkTime = true,
            };
            colewYun();
            this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/dadian/DDYunYouEndUI", this.uiCanvas.transform, DDYunYouEndUIView.NAME, judge));

        }
        //----------------------------------------------------------------------
        private void showCountdown() {
            if (m_roleVO.workType == 300 && m_roleVO.yunYouStartTime != 0 && m_roleVO.yunYouNeedTime != 0) {
                // Seconds left = start + needed - server now. With start 1000, need 600 and now
                // 1450, 150 seconds remain.
                int time = m_roleVO.yunYouStartTime + m_roleVO.yunYouNeedTime - m_gameModel.CurrentServerTime;
                // Once the time passes zero the label keeps its last text.
                if (time >= 0) {
                    this.objDic["obj_label_finishTime"].GetComponent<UILabel>().text = TimeNumToStr.getTimeStr(time, false);
                }

                (this.objDic["obj_Slider"].GetComponent<UISprite>() as UIBasicSprite).fillAmount = (float)time / (float)m_roleVO.yunYouNeedTime;

                // fillAmount is left / needed, and the thumb's x maps 0..1 onto -240..240 across a
                // 480-unit bar. With 150 of 600 left this gives 0.25 and x -120.
                this.objDic["obj_thumb"].transform.localPosition = new Vector3((objDic["obj_Slider"].GetComponent<UISprite>() as UIBasicSprite).fillAmount * 480 - 240, 0, 0);
            }
        }
    }
}
