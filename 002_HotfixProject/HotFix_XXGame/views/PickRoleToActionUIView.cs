/*
 * Runs a popup that lists roles and lets the player pick one for an action. init takes a
 * PickRoleToActionData, looks up models and services, clears the selection, and asks for one
 * PickRoleItemUI card per role in the grid. Card clicks arrive through PICKROLE_TO_ACTION_CHECK,
 * and this view toggles its selection with the same DBId rule the cards use, so its detail panel
 * matches the highlighted card. On confirm, the chosen role is checked by type and sent as
 * PICKROLE_TO_ACTION_SEND, after which the popup is destroyed. A failed check shows a toast and
 * leaves the popup open.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// The opener fills this in; init assigns it to the data field, and the list and type decide
    /// which cards are made and which checks run.
    /// </summary>
    public class PickRoleToActionData
    {
        public List<RoleVO> roleList;
        public PickRoleType _inType;
    }
    class PickRoleToActionUIView : MVCSView
    {
        public static string NAME = "PickRoleToActionUIView";
        private GameModel gameModel;
        private ExperienceService _experienceService;
        private ExperienceModel _experienceModel;
        private NewRoleService _newRoleService;
        private ConfigModel _configModel;
        private PickRoleToActionData actionData;
        public List<RoleVO> roleVOs = new List<RoleVO>();
        /// <summary>
        /// Holds the selected role, or null when nothing is selected; init resets it to null.
        /// </summary>
        public RoleVO roleVO;
 
        public override void addComponent(GameObject view)
        {
            view.AddComponent<PickRoleToActionUIView>();
        }
        #region 基本方法

        public override void init()
        {
            actionData = data as PickRoleToActionData;
            gameModel = getModel(GameModel.NAME) as GameModel;
            _configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _newRoleService = getService(NewRoleService.NAME) as NewRoleService;
            _experienceService = getService(ExperienceService.NAME) as ExperienceService;
            _experienceModel = getModel(ExperienceModel.NAME) as ExperienceModel;
            roleVOs = actionData.roleList;
            roleVO = null;
            updateUI();
        }
        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_bg"]).onClick = closeUI;
            UIEventListener.Get(objDic["obj_btn_sure"]).onClick = sureBtn;
            addEventListener(GlobalEvent.PICKROLE_TO_ACTION_CHECK, selectItemHandler);
        }
        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.PICKROLE_TO_ACTION_CHECK, selectItemHandler);
        }

        /// <summary>
        /// The first click selects a role. Clicking a role with the same DBId clears the selection,
        /// and clicking a different role replaces it.
        /// </summary>
        void selectItemHandler(GEvent gEvent)
        {
            RoleVO tmpRole = gEvent.data as RoleVO;
            if (roleVO == null)
            {
                roleVO = tmpRole;
            }else
            {
                if(roleVO.DBId == tmpRole.DBId)
                {
                    roleVO = null;
                }else
                {
                    roleVO = tmpRole;
                }
            }
            updateInfo();
        }

        /// <summary>
        /// The background click destroys the popup directly and sends nothing.
        /// </summary>
        void closeUI(GameObject go)
        {
            GameObject.Destroy(this.gameObject);
        }
        /** 玩家确定选定弟子 */
        public void sureBtn(GameObject btn)
        {
            // If nothing is selected, confirm simply closes the popup without sending.
            if (roleVO != null)
            {
                // roleOutBiliding runs for every type except CHUANGONG.
                if(actionData._inType != PickRoleType.CHUANGONG)
                {
                    /** 判断弟子现状 1.完成对应事件，2.从对应岗位移除 */
                    _newRoleService.roleOutBiliding(roleVO);
                }
              
                /** 判断当前界面类型 */
                if (actionData._inType == PickRoleType.LILIAN)
                {
                    // The allowed tier range is based on the Jj value of the current task, looked
                    // up by RenWuNum.
                    int curRenWuNum = _experienceModel.ExperienceDataDic[_experienceModel.RenWuNum].Jj;
                    // The lower bound is two below the task tier, clamped at 0. For example, Jj 4
                    // gives 2 and Jj 1 gives 0.
                    int minJj = curRenWuNum - 2 < 0 ? 0 : curRenWuNum - 2;
                    int renwuMinJj = _configModel.ExperienceVODic[_experienceModel.ExperienceDataDic[_experienceModel.RenWuNum].ExperienceId].minJj;

                    // The upper bound is three above the task tier, but becomes 10 once Jj + 2
                    // reaches 9. For example, Jj 4 gives 7 and Jj 7 gives 10.
                    int maxJj = curRenWuNum + 2 >= 9 ? 10 : curRenWuNum + 3;
                    string ptConditions = _configModel.ExperienceVODic[_experienceModel.ExperienceDataDic[_experienceModel.RenWuNum].ExperienceId].condition;
                    // A config minJj of 0 means no extra floor; otherwise it can only raise the
                    // bound, for example config 6 with task Jj 4 gives a lower bound of 6.
                    if (renwuMinJj != 0)
                    {
                        minJj = Mathf.Max(renwuMinJj, minJj);
                    }
                    if (ptConditions != "")
                    {
                        // The condition has the form "key_value", for example "DszPower_5000"
                        // rejects a role whose Zhanli is below 5000. Keys other than the three
                        // handled here impose no requirement.
                        string[] conditionArr =  ptConditions.Split('_');
                        if(conditionArr[0]=="DszPower")
                        {
                            if(roleVO.Zhanli < long.Parse(conditionArr[1]))
                            {
                                string msg = "弟子战力未满足任务要求";
                                this.dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, msg);
                                return;
                            }
                        }else if(conditionArr[0]== "DszLD")
                        {
                            if(roleVO.alchemyChenghao < int.Parse(conditionArr[1]))
                            {
                                string msg = "弟子未达到称号要求";
                                this.dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, msg);
                                return;
                            }
                        }else if (conditionArr[0] == "DszLQ")
                        {
                            if (roleVO.castChenghao < int.Parse(conditionArr[1]))
                            {
                                string msg = "弟子未达到称号要求";
                                this.dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, msg);
                                return;
                            }
                        }
                    }
                    
                    // The tier range check runs after the condition check, so a role that fails
                    // both only sees the condition toast.
                    if(roleVO.jj < minJj || roleVO.jj > maxJj)
                    {
                        string msg = "弟子境界未满足历练境界要求";
                        this.dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, msg);
                        return;
                    }
                }
                // The selected role is broadcast to whoever opened the picker.
                this.dispatchEvent(GlobalEvent.PICKROLE_TO_ACTION_SEND, roleVO);
            }
            DestroyService ds = getService(DestroyService.NAME) as DestroyService;
            ds.DestroyObj(this.gameObject);
        }

        public override int depth()
        {
            return 150;
        }

        #endregion

        /** 更新弟子列表 */
        public void updateUI()
        {
            // Each card gets its own PickRoleItemData carrying the role and the picker type, so
            // cards show the power row only for LILIAN.
            for (int i = 0; i < roleVOs.Count; i++)
            {
                PickRoleItemData itemData = new PickRoleItemData();
                itemData.RoleVo = roleVOs[i];
                itemData._PickRoleType = actionData._inType;
                this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/Selectdisciple/PickRoleItemUI", 
                    objDic["obj_roleItem_Grid"].transform, PickRoleItemUIView.NAME, itemData));
            }
            // Reposition lays out the grid after every card has been requested.
            objDic["obj_roleItem_Grid"].GetComponent<UIGrid>().Reposition();
            updateInfo();
        }

        private void updateInfo()
        {
            if(roleVO != null)
            {
                objDic["obj_lianzhi"].SetActive(true);
                /** 历练需要展示战力 */
                objDic["obj_zhanli_di"].GetComponent<UISprite>().alpha = 0;
                string menmberTitle = "弟子：";
                if(actionData._inType == PickRoleType.LILIAN)
                {
                    objDic["obj_zhanli_di"].GetComponent<UISprite>().alpha = 1;
                    objDic["obj_zhanlicount"].GetComponent<UILabel>().text = roleVO.Zhanli.ToString();
                    menmberTitle = "历练：";
                }
                objDic["obj_roleName"].GetComponent<UILabel>().text = menmberTitle + roleVO.name;
                ChangeAtlasAndSprite.ChangeRoleIconYuan(objDic["obj_role"], roleVO);
            }
            else
            {
                objDic["obj_lianzhi"].SetActive(false);
            }
        }
    }
}
