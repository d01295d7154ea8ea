/*
 * Shows one role card in a pick list and keeps its highlight in step with the other cards. init
 * reads the item data, looks up the game model and role service, and fills in the card. Clicking
 * the card's background either broadcasts PICKROLE_TO_ACTION_CHECK with this role or, if the
 * service says the role cannot act, shows a toast with its status. Every card listens to that same
 * event and toggles or clears its highlight by comparing role DBIds, so one click updates the
 * whole list.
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
    class PickRoleItemUIView : MVCSView
    {
        /// <summary>
        /// The picker view passes this name with each card it creates.
        /// </summary>
        public static string NAME = "PickRoleItemUIView";
        private GameModel gameModel;
        private NewRoleService _newRoleService;
        public RoleVO roleVO;
        /// <summary>
        /// Holds the role and the picker type; updateUI reads the type to decide whether to show
        /// the power row.
        /// </summary>
        PickRoleItemData _itemData;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<PickRoleItemUIView>();
        }
        #region 基本方法

        /// <summary>
        /// The steps must run in this order: updateUI and ShowRoleInformation read roleVO and
        /// _newRoleService, so both must be set before updateUI runs.
        /// </summary>
        public override void init()
        {
            _itemData = this.data as PickRoleItemData;
            gameModel = getModel(GameModel.NAME) as GameModel;
            _newRoleService = getService(NewRoleService.NAME) as NewRoleService;
            roleVO = _itemData.RoleVo;
            updateUI();
        }
        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_xinxiBg"]).onClick = pickHandler;
            // The parent picker subscribes to the same event, so one dispatch reaches every card
            // and the picker.
            addEventListener(GlobalEvent.PICKROLE_TO_ACTION_CHECK, selectItemHandler);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.PICKROLE_TO_ACTION_CHECK, selectItemHandler);
        }

        public override int depth()
        {
            return 155;
        }

        #endregion
        /// <summary>
        /// If the clicked role is this card's role (same DBId), the highlight flips, so a second
        /// click on the same card clears it. If it is another role, this card's highlight is
        /// cleared.
        /// </summary>
        void selectItemHandler(GEvent gEvent)
        {
            if (gEvent.data == null)
            {
                return;
            }
            RoleVO tmpRole = gEvent.data as RoleVO;
            if (roleVO.DBId == tmpRole.DBId)
            {
                if(!(objDic["obj_XuanZhong"].activeSelf))
                {
                    objDic["obj_XuanZhong"].SetActive(true);
                }else
                {
                    objDic["obj_XuanZhong"].SetActive(false);
                }
            }else
            {
                objDic["obj_XuanZhong"].SetActive(false);
            }
        }

        /// <summary>
        /// A role that judgeRoleCanDoOthers rejects never sends the selection event, so it can
        /// never be highlighted or selected.
        /// </summary>
        public void pickHandler(GameObject go)
        {

            /** 判断为休息1和无状态2 可操作 */
            if (_newRoleService.judgeRoleCanDoOthers(roleVO))
            {
                /** 可操作状态，点击选中，打开弟子设置页 */
                this.dispatchEvent(GlobalEvent.PICKROLE_TO_ACTION_CHECK, roleVO);
            }
            else
            {
                string statusTitle = _newRoleService.getRoleStatus(roleVO);
                // The toast text is the role prefix followed by the status title from the same
                // service used for the card's status badge.
                string msg = "弟子" + statusTitle;
                this.dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, msg);
            }
               
        }

        public void updateUI()
        {
            objDic["obj_roleName"].GetComponent<UILabel>().text = roleVO.name;
            objDic["obj_role_pic"].GetComponent<UISprite>().spriteName = roleVO.pic;
            // The background sprite is picked by aptitude, for example zizhi 3 gives "p_roleBg_3".
            objDic["obj_xinxiBg"].GetComponent<UISprite>().spriteName = string.Format("p_roleBg_{0}", roleVO.zizhi);
            string jj = Utils.GetJingJieName(roleVO.jj);
            objDic["obj_jjLab"].GetComponent<UILabel>().text = jj;
            string jjChong = "";
            // Only tier 10 combined with lvupType 2 shows the completed label; for example, tier
            // 10 with lvupType 1 still shows the NumToChinese value followed by the tier suffix.
            if (roleVO.jjChong == 10 && roleVO.lvupType == 2)
            {
                jjChong = "圆满";
            }
            else
            {
                jjChong = NumToChinese.GetChineseNum(roleVO.jjChong) + "阶";
            }
            objDic["obj_jj_chong"].GetComponent<UILabel>().text = jjChong;
            /** 判断弟子战力是否存在 */
            if (_itemData._PickRoleType == PickRoleType.LILIAN)
            {
                objDic["obj_zhanli_di"].SetActive(true);
                objDic["obj_zhanli_count"].GetComponent<UILabel>().text = roleVO.Zhanli.ToString();
            }
            else
            {
                objDic["obj_zhanli_di"].SetActive(false);
            }
            ShowRoleInformation();
        }

        /** 是否展示休息 */
        public void ShowRoleInformation()
        {
            /** 不能操作的置灰 */
            this.setGray(!_newRoleService.judgeRoleCanDoOthers(roleVO));
            // The status badge is hidden only when isDeath is -1 and workType is 0 or 200. Any
            // other combination, including any other isDeath value, shows the status text from
            // getRoleStatus.
            if (roleVO.isDeath == -1)
            {
                if (roleVO.workType == 0 || roleVO.workType == 200)
                {
                    objDic["obj_workType"].SetActive(false);
                    return;
                }
            }
            string curRoleState = _newRoleService.getRoleStatus(roleVO);
            objDic["obj_workType"].SetActive(true);
            objDic["obj_workType_lab"].GetComponent<UILabel>().text = curRoleState;
        }
        /// <summary>
        /// Greys the card when the role cannot act. The same seven sprites are set in both
        /// branches, so the two lists must be kept in sync.
        /// </summary>
        private void setGray(bool isGray)
        {
            if (isGray)
            {
                // A single material built from the gray shader is assigned to all seven sprites.
                Material grayMat = new Material(Shader.Find("Custom/MaskGray2"));
                objDic["obj_xinxiBg"].GetComponent<UISprite>().material = grayMat;
                objDic["obj_role_pic"].GetComponent<UISprite>().material = grayMat;
                objDic["obj_name_di"].GetComponent<UISprite>().material = grayMat;
                objDic["obj_workType"].GetComponent<UISprite>().material = grayMat;
                objDic["obj_jingjie_di"].GetComponent<UISprite>().material = grayMat;
                objDic["obj_zhanli_di"].GetComponent<UISprite>().material = grayMat;
                objDic["obj_roleMask"].GetComponent<UISprite>().material = grayMat;
            }
            else
            {
                // Assigning null returns each sprite to its default material.
                objDic["obj_xinxiBg"].GetComponent<UISprite>().material = null;
                objDic["obj_role_pic"].GetComponent<UISprite>().material = null;
                objDic["obj_name_di"].GetComponent<UISprite>().material = null;
                objDic["obj_workType"].GetComponent<UISprite>().material = null;
                objDic["obj_jingjie_di"].GetComponent<UISprite>().material = null;
                objDic["obj_zhanli_di"].GetComponent<UISprite>().material = null;
                objDic["obj_roleMask"].GetComponent<UISprite>().material = null;
            }
        }
    }
}
