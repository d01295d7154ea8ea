/*
 * A per-role popup that reads a RoleVO passed in as data and enables or disables its action
 * buttons from that role's isDeath, workType and jj fields. Clicks are wired in OnRegister. Most
 * handlers dispatch CREAT_GAME_OBJ with a CreatObjVO (prefab path, uiCanvas as parent, target view
 * name, payload) and then destroy this popup, so the next screen is requested before this one goes
 * away. init depends on data already holding a RoleVO: the cast yields null otherwise and initUI
 * would throw on its first field access.
 */
namespace HotFix_XXGame.views
{
    using ILRuntimeMVCS;
    using System;
    using UnityEngine;

    public class DDRoleOthersUIView : MVCSView
    {
        public static string NAME = "DDRoleOthersUIView";
        /// <summary>
        /// Fetched once in init and read only by showXiuXiUI.
        /// </summary>
        private HotFix_XXGame.models.GameModel _gameModel;
        /// <summary>
        /// Shared by all handlers: most pass this same instance on to the next view, and
        /// showZhuChuUI changes it in place.
        /// </summary>
        private HotFix_XXGame.models.vo.RoleVO m_roleVO;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DDRoleOthersUIView>();
        }

        public override int depth()
        {
            return 0x23;
        }

        public override void init()
        {
            this._gameModel = base.getModel(HotFix_XXGame.models.GameModel.NAME) as HotFix_XXGame.models.GameModel;
            this.m_roleVO = this.data as HotFix_XXGame.models.vo.RoleVO;
            this.initUI();
        }

        private void initUI()
        {
            // Each button rule below first requires isDeath == -1, so any other value disables
            // every button here except close. For example, isDeath -1, workType 2 and jj 3 enables
            // renming, while jj 2 or workType 300 disables it.
            if ((this.m_roleVO.isDeath == -1) && (((this.m_roleVO.workType != 100) && (this.m_roleVO.workType != 300)) && (this.m_roleVO.jj >= 3)))
            {
                this.objDic["obj_btn_renming"].GetComponent<UIButton>().isEnabled = true;
            }
            else
            {
                this.objDic["obj_btn_renming"].GetComponent<UIButton>().isEnabled = false;
            }
            // Both buttons share one rule: the role is alive and workType is in 0..4. For example,
            // workType 100 disables both.
            if ((this.m_roleVO.isDeath == -1) && ((((this.m_roleVO.workType == 0) || (this.m_roleVO.workType == 1)) || ((this.m_roleVO.workType == 2) || (this.m_roleVO.workType == 3))) || (this.m_roleVO.workType == 4)))
            {
                this.objDic["obj_btn_xiuxi"].GetComponent<UIButton>().isEnabled = true;
                this.objDic["obj_btn_danyao"].GetComponent<UIButton>().isEnabled = true;
            }
            else
            {
                this.objDic["obj_btn_xiuxi"].GetComponent<UIButton>().isEnabled = false;
                this.objDic["obj_btn_danyao"].GetComponent<UIButton>().isEnabled = false;
            }
            // These three are enabled only for a living role with workType 0.
            if ((this.m_roleVO.isDeath == -1) && (this.m_roleVO.workType == 0))
            {
                this.objDic["obj_btn_feichu"].GetComponent<UIButton>().isEnabled = true;
                this.objDic["obj_btn_zhuchu"].GetComponent<UIButton>().isEnabled = true;
                this.objDic["obj_btn_chuangong"].GetComponent<UIButton>().isEnabled = true;
            }
            else
            {
                this.objDic["obj_btn_feichu"].GetComponent<UIButton>().isEnabled = false;
                this.objDic["obj_btn_zhuchu"].GetComponent<UIButton>().isEnabled = false;
                this.objDic["obj_btn_chuangong"].GetComponent<UIButton>().isEnabled = false;
            }
            // Enabled for workType 300 or 0; other values, such as 100, disable it.
            if ((this.m_roleVO.isDeath == -1) && ((this.m_roleVO.workType == 300) || (this.m_roleVO.workType == 0)))
            {
                this.objDic["obj_btn_yunyou"].GetComponent<UIButton>().isEnabled = true;
            }
            else
            {
                this.objDic["obj_btn_yunyou"].GetComponent<UIButton>().isEnabled = false;
            }
            // Enabled for workType 0 or 100, the same values showWoDiUI branches on.
            if ((this.m_roleVO.isDeath == -1) && ((this.m_roleVO.workType == 0) || (this.m_roleVO.workType == 100)))
            {
                this.objDic["obj_btn_wodi"].GetComponent<UIButton>().isEnabled = true;
            }
            else
            {
                this.objDic["obj_btn_wodi"].GetComponent<UIButton>().isEnabled = false;
            }
        }

        public override void OnRegister()
        {
            // Assigning onClick replaces any handler already on that listener, so calling this
            // more than once does not stack callbacks.
            UIEventListener.Get(this.objDic["obj_btn_close"]).onClick = new UIEventListener.VoidDelegate(this.onClose);
            UIEventListener.Get(this.objDic["obj_btn_yunyou"]).onClick = new UIEventListener.VoidDelegate(this.showYunYouUI);
            UIEventListener.Get(this.objDic["obj_btn_feichu"]).onClick = new UIEventListener.VoidDelegate(this.showFeiChuUI);
            UIEventListener.Get(this.objDic["obj_btn_wodi"]).onClick = new UIEventListener.VoidDelegate(this.showWoDiUI);
            UIEventListener.Get(this.objDic["obj_btn_chuangong"]).onClick = new UIEventListener.VoidDelegate(this.showChuanGongUI);
            UIEventListener.Get(this.objDic["obj_btn_zhuchu"]).onClick = new UIEventListener.VoidDelegate(this.showZhuChuUI);
            UIEventListener.Get(this.objDic["obj_btn_renming"]).onClick = new UIEventListener.VoidDelegate(this.RenMing);
        }

        public override void OnRemove()
        {
        }

        private void onClose(GameObject btn)
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }

        private void RenMing(GameObject btn)
        {
            // Unlike the other open handlers, this one passes null as the payload instead of the
            // role.
            base.dispatchEvent(globals.GlobalEvent.CREAT_GAME_OBJ, new HotFix_XXGame.models.vo.CreatObjVO("ui_4/dadian/renming/DDRenmingUI", base.uiCanvas.transform, HotFix_XXGame.views.DDRenmingUI.NAME, null, false, 1f, new Vector3()));
            UnityEngine.Object.Destroy(base.gameObject);
        }

        private void showChuanGongUI(GameObject btn)
        {
            base.dispatchEvent(globals.GlobalEvent.CREAT_GAME_OBJ, new HotFix_XXGame.models.vo.CreatObjVO("ui/dadian/DDChuanGongUI", base.uiCanvas.transform, HotFix_XXGame.views.DDChuanGongUIView.NAME, this.m_roleVO, false, 1f, new Vector3()));
            UnityEngine.Object.Destroy(base.gameObject);
        }

        private void showFeiChuUI(GameObject btn)
        {
            base.dispatchEvent(globals.GlobalEvent.CREAT_GAME_OBJ, new HotFix_XXGame.models.vo.CreatObjVO("ui/dadian/DDFeiChuUI", base.uiCanvas.transform, HotFix_XXGame.views.DDFeiChuUIView.NAME, this.m_roleVO, false, 1f, new Vector3()));
            UnityEngine.Object.Destroy(base.gameObject);
        }

        private void showWoDiUI(GameObject btn)
        {
            // For a role with workType 100 and wodiMenPaiId above 0, nothing is opened and the
            // popup just closes. For example, workType 100 with wodiMenPaiId 5 skips the dispatch,
            // but wodiMenPaiId 0 opens the selection UI.
            if ((this.m_roleVO.workType != 100) || (this.m_roleVO.wodiMenPaiId <= 0))
            {
                base.dispatchEvent(globals.GlobalEvent.CREAT_GAME_OBJ, new HotFix_XXGame.models.vo.CreatObjVO("ui/dadian/DDWDMPSelectUI", base.uiCanvas.transform, HotFix_XXGame.views.DDWDMPSelectUIView.NAME, this.m_roleVO, false, 1f, new Vector3()));
            }
            UnityEngine.Object.Destroy(base.gameObject);
        }

        private void showXiuXiUI(GameObject btn)
        {
            // If the model rejects the role, a toast is shown and the popup stays open. Otherwise
            // the popup closes without opening another view.
            if (!this._gameModel.judgeRoleCanDoOthers(this.m_roleVO))
            {
                base.dispatchEvent(globals.GlobalEvent.SHOW_TOAST_MSG, "弟子状态无法修习功法");
            }
            else
            {
                UnityEngine.Object.Destroy(base.gameObject);
            }
        }

        private void showYunYouUI(GameObject btn)
        {
            base.dispatchEvent(globals.GlobalEvent.CREAT_GAME_OBJ, new HotFix_XXGame.models.vo.CreatObjVO("ui/dadian/DDYunYouUI", base.uiCanvas.transform, HotFix_XXGame.views.DDYunYouUIView.NAME, this.m_roleVO, false, 1f, new Vector3()));
            UnityEngine.Object.Destroy(base.gameObject);
        }

        private void showZhuChuUI(GameObject btn)
        {
            // Marks the role dead in place on the shared RoleVO, stamping serverTime truncated to
            // int. The popup is not destroyed, and button states are computed only in init, so
            // they keep their old enabled state until the popup is rebuilt.
            HotFix_XXGame.models.GameModel model = base.getModel(HotFix_XXGame.models.GameModel.NAME) as HotFix_XXGame.models.GameModel;
            this.m_roleVO.isDeath = 1;
            this.m_roleVO.deathTime = (int) model.serverTime;
        }
    }
}
