/*
 * Shows a revival popup for a RoleVO: name, a gray-material portrait, aptitude, realm, and either
 * the revival time or a running countdown. OnRegister registers the view with FuHuoService through
 * IFuHuoBackHandlerToUI, and OnRemove unregisters it. A successful fuhuoHandler callback
 * dispatches DD_ROLE_START_REBORN. Confirming asks the service to revive the role and destroys the
 * popup. gameUpdate recomputes the countdown from serverTime and closes the popup once isDeath
 * becomes -1.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class DDFuHuoUIView : MVCSView, IFuHuoBackHandlerToUI
    {
        public static string NAME = "DDFuHuoUIView";


        RoleVO m_roleVO;


        private GameModel m_gameModel;

        private FuHuoService m_fuhuoService;

        private ConfigModel m_configModel;

        private FuHuoData m_fuhuoData;
        bool canFuHuo;

        /// <summary>
        /// Seconds left before revival, recomputed in gameUpdate; negative values are never shown.
        /// </summary>
        int counttime;


        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DDFuHuoUIView>();
        }
        public override void init()
        {

            // data must be the RoleVO itself, not a wrapper.
            m_roleVO = data as RoleVO;
            m_gameModel = getModel(GameModel.NAME) as GameModel;
            m_configModel = getModel(ConfigModel.NAME) as ConfigModel;
            m_fuhuoService = getService(FuHuoService.NAME) as FuHuoService;

            initUI();
        }



        public override void OnRegister()
        {
            // Registration pairs with logoutUI in OnRemove.
            m_fuhuoService.registerUI(this);

            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = onClose;
            UIEventListener.Get(objDic["obj_btn_fuhuo"]).onClick = onSure;
            UIEventListener.Get(objDic["obj_btn_quxiao"]).onClick = onClose;
            UIEventListener.Get(objDic["obj_itemBg"]).onClick = onClickYao;
        }
        public override void OnRemove()
        {
            m_fuhuoService.logoutUI(this);
        }
        public override int depth()
        {
            return 50;
        }

        /// <summary>
        /// Interface callback; a failed revive changes nothing in this view.
        /// </summary>
        public void fuhuoHandler(bool isSuccess)
        {
            if (isSuccess)
            {
                dispatchEvent(GlobalEvent.DD_ROLE_START_REBORN, m_roleVO);
            }
        }

        private void onClose(GameObject btn)
        {
            GameObject.Destroy(gameObject);
        }
        private void onSure(GameObject btn)
        {
            // The role is passed with 0 and the popup is destroyed right after the request.
            m_fuhuoService.fuhuo(m_roleVO, 0);
			Object.Destroy(gameObject);

			objDic["obj_btn_fuhuo"].SetActive(false);
			objDic["obj_btn_quxiao"].SetActive(true);
			objDic["obj_fuhuoneedtime"].SetActive(false);
			objDic["obj_fuhuotime"].SetActive(true);
		}

        public void onClickYao(GameObject btn)
        {
            ItemFromData item = new ItemFromData();
            // The item shown is the one whose id getFuHuoYaoId(1) returns, looked up directly in
            // ItemVODic; a fromIDs of null or a lone 0 opens nothing.
            item.m_itemVO = m_configModel.ItemVODic[m_fuhuoService.getFuHuoYaoId(1)];
            item.fromID = m_configModel.ItemFromCfgDic[item.m_itemVO.itemId].fromIDs;
            if (item.fromID == null || (item.fromID.Length == 1 && item.fromID[0] == 0))
            {
                return;
            }
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/other/ItemFormPopup", uiCanvas.transform, ItemFromView.NAME, item));
        }

        protected override void gameUpdate()
        {
            //倒计时

            if (m_roleVO.isDeath == 0)
            {
                // A reLifeTime of 0 leaves the countdown label untouched.
                if (m_roleVO.reLifeTime != 0)
                {
                    // Start plus needed minus server time, e.g. 1000 + 600 - 1300 = 300 seconds.
                    counttime = m_roleVO.reLifeTime + m_roleVO.reLifeNeedTime - (int)m_gameModel.serverTime;
                    if (counttime >= 0)
                    {
                        objDic["obj_fuhuotime"].GetComponent<UILabel>().text = TimeNumToStr.getTimeStr(counttime);
                    }
                }
            }
            if (m_roleVO.isDeath == -1)
            {
                GameObject.Destroy(gameObject);
            }
        }

        private void initUI()
        {
            objDic["obj_name"].GetComponent<UILabel>().text = m_roleVO.name;
            // A new Material with the Custom/MaskGray2 shader is built on each init.
            Material mat = new Material(Shader.Find("Custom/MaskGray2"));
            objDic["obj_rolevo"].GetComponent<UISprite>().material = mat;
            FuHuoData fuhuoData = m_fuhuoService.getFuHuoCondition(m_roleVO);
            objDic["obj_yaonum"].GetComponent<UILabel>().text = "0/0";
            objDic["obj_rolevo"].GetComponent<UISprite>().spriteName = m_roleVO.pic;
            objDic["obj_tianfu"].GetComponent<UISprite>().spriteName = "zizhi_" + m_roleVO.zizhi;
            objDic["obj_jj"].GetComponent<UILabel>().text = Utils.GetJingJieName(m_roleVO.jj);

            string jjChong = "";
            // jjChong 10 with lvupType 2 gets its own text; otherwise jjChong is turned into a
            // Chinese numeral with a suffix.
            if (m_roleVO.jjChong == 10 && m_roleVO.lvupType == 2)
            {
                jjChong = "圆满";
            }
            else
            {
                jjChong = NumToChinese.GetChineseNum(m_roleVO.jjChong) + "阶";
            }
            objDic["obj_jjchong"].GetComponent<UILabel>().text = jjChong;
            if (m_roleVO.isDeath == 1)
            {
                // fuhuoVo.time times 60 is both shown and stored as reLifeNeedTime, which
                // gameUpdate adds to reLifeTime; time 10 gives 600.
                objDic["obj_fuhuoneedtime"].GetComponent<UILabel>().text = TimeNumToStr.getTimeStr(fuhuoData.fuhuoVo.time * 60);
                m_roleVO.reLifeNeedTime = fuhuoData.fuhuoVo.time * 60;
            }
            // With isDeath 0 the confirm button and required time are hidden, and the countdown
            // label fed by gameUpdate is shown.
            if (m_roleVO.isDeath == 0)
            {
                objDic["obj_btn_fuhuo"].SetActive(false);
                objDic["obj_btn_quxiao"].SetActive(true);
                objDic["obj_fuhuoneedtime"].SetActive(false);
                objDic["obj_fuhuotime"].SetActive(true);
            }
        }
    }
}
