/*
 * Lists sect (门派) choices for one role and shows that role's cooldown. `updateUI` rebuilds one
 * `DDWoDiMPItem` per `MenPaiVO` in `DaDianModel` and toggles the cooldown marker. `gameUpdate`
 * refreshes the countdown text every frame. The view registers with `DDWoDiService` for callbacks,
 * closes itself when `startWoDiHandler` reports success, and rebuilds when a `WODI_ROLE_CD_END`
 * event names the same role.
 */
using UnityEngine;

using ILRuntimeMVCS;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.globals;
using HotFix_XXGame.services;
using HotFix_XXGame.models;
using HotFix_XXGame.unitls;
using HotFix_XXGame.views.dadian;


namespace HotFix_XXGame.views
{
    public class DDWDMPSelectUIView : MVCSView, IWoDiBackHandlerToUI     //接收自动匹配事件返回
    {
        public static string NAME = "DDWDMPSelectUIView";

        private DaDianModel m_ddModel;
        private ConfigModel m_configModel;
        private GameModel m_gameModel;
        private DDWoDiService m_wodiService;
        private RoleVO m_roleVO;
        //游戏传过来的Role->m_roleVo

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DDWDMPSelectUIView>();
        }

        public override void init()
        {
            m_ddModel = getModel(DaDianModel.NAME) as DaDianModel;
            m_configModel = getModel(ConfigModel.NAME) as ConfigModel;
            m_gameModel = getModel(GameModel.NAME) as GameModel;
            m_wodiService = getService(DDWoDiService.NAME) as DDWoDiService;
            m_roleVO = data as RoleVO;
            updateUI();
        }

        public override void OnRegister()
        {
            m_wodiService.registerUI(this);
            UIEventListener.Get(objDic["obj_btn_close"]).onClick = onClose;
            // The listener is removed in `OnRemove`, which keeps the add and remove calls paired.
            addEventListener(GlobalEvent.WODI_ROLE_CD_END, wodiCDEnd);
        }

        public override void OnRemove()
        {
            m_wodiService.logoutUI(this);
            removeEventListener(GlobalEvent.WODI_ROLE_CD_END, wodiCDEnd);
        }

        public override int depth()
        {
            return 15;
        }

        /// <summary>
        /// Runs each frame, so the countdown label keeps pace with `serverTime`.
        /// </summary>
        protected override void gameUpdate()
        {
            showCountdown();
        }

        //接收各种事件返回回调
        public void wodiOperateHandler(WoDiEndData woDiEndData)
        {

        }
        //接收进入场景后返回回调
        public void zhaoHuiHandler()
        {
        }

        //回调处理进入场景
        public void startWoDiHandler(bool isSuccess, string msg = "")
        {
            // Only success closes the view; a failure leaves it open and ignores `msg`.
            if (isSuccess)
            {
                GameObject.Destroy(gameObject);
            }
        }

        private void wodiCDEnd(ILRuntimeMVCS.GEvent gEvent)
        {
            if (gEvent.data == null)
            {
                return;
            }
            // Compares `DBId` so that only the cooldown end of the role shown here triggers a
            // rebuild.
            if ((gEvent.data as RoleVO).DBId == m_roleVO.DBId)
            {
                updateUI();
            }
        }

        private void onClose(GameObject btn) 
        {
            GameObject.Destroy(gameObject);
        }

        private void updateUI()
        {
            updateMPInfo();
            // A positive `roleWodiEndTime` marks the role as cooling down; 0 or less hides the
            // marker.
            objDic["obj_sp_wdcd"].SetActive(m_roleVO.roleWodiEndTime > 0);
        }
        //更新门派基本信息
        private void updateMPInfo()
        {
            Transform mpGridTf = objDic["obj_grid"].transform;
            // Old items are destroyed first, so a rebuild never duplicates entries.
            NGUITools.DestroyChildren(mpGridTf);
            foreach (MenPaiVO menpaiVo in m_ddModel.MPVODic.Values)
            {
                DDWoDiMPData data = new DDWoDiMPData();
                data._roleVo = m_roleVO;
                data._menPaiVo = menpaiVo;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/dadian/DDWoDiMPItem", mpGridTf, DDWoDiMPItem.NAME, data, false, 1f));
            }
            // Lays out the grid after the create requests have been dispatched.
            mpGridTf.GetComponent<UIGrid>().Reposition();
        }

        private void showCountdown()
        {
            if (m_roleVO.roleWodiEndTime > 0)
            {
                // Remaining seconds equal the end time plus the configured cooldown minus server
                // time. For example, 1000 + 300 − 1200 gives 100. A negative result leaves the
                // label at its last value.
                int duration = m_roleVO.roleWodiEndTime + m_configModel.roleWodiCD - (int)m_gameModel.serverTime;
                if (duration >= 0)
                {
                    objDic["obj_label_wdcd"].GetComponent<UILabel>().text = TimeNumToStr.getTimeStr(duration, false);
                }
            }
        }
    }
}
