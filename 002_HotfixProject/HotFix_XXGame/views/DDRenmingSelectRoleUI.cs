/*
 * A popup that assigns roles to one position slot. In init it reads a RenmingData from the view
 * data: zhiweiIndex is the slot and role is its current holder, or null. It then spawns one
 * DDRenMingRoleItem per role into obj_grid. Each RENMING_SEND_ROLE event stores its RoleVO in
 * curRole and sets the confirm button's sprites. onSure compares curRole with the holder and the
 * slot and then does one of three things: clears the holder with XieRen, assigns curRole with
 * RenMing, or does both. It then refreshes the slot's red point and destroys the popup.
 */
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using UnityEngine;
using System.Collections.Generic;
using System;

namespace HotFix_XXGame.views
{
    public class DDRenmingSelectRoleUI : MVCSView
    {
        public static new string NAME = "DDRenmingSelectRoleUI";
        GameModel gameModel;
        public ConfigModel configModel;
        /// <summary>
        /// Set once in init; onSure, RenMing, XieRen and RedPoint read zhiweiIndex and role from
        /// it.
        /// </summary>
        RenmingData _renmingData;
        NewRoleModel _newRoleModel;
        /// <summary>
        /// Null until a RENMING_SEND_ROLE event arrives; onSure will not act while it is null.
        /// </summary>
        RoleVO curRole;
        DaDianService _daDianService;
        RedPointService _redPointService;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<DDRenmingSelectRoleUI>();
        }

        public override void init()
        {
            // Cleared before updateBtnStatus runs so the button starts with the btn_1_qd sprites.
            this.curRole=null;
            _renmingData = data as RenmingData;
            gameModel = getModel(GameModel.NAME) as GameModel;
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _newRoleModel = getModel(NewRoleModel.NAME) as NewRoleModel;
            _daDianService = (DaDianService)getService(DaDianService.NAME);
            _redPointService = (RedPointService)getService(RedPointService.NAME);
            InitRole();
            updateBtnStatus();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = onClose;
            UIEventListener.Get(objDic["obj_btn_sure"]).onClick = onSure;
            // Removed again in OnRemove so a destroyed popup no longer gets selections.
            addEventListener(GlobalEvent.RENMING_SEND_ROLE, roleEndHandler);
        }


        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.RENMING_SEND_ROLE, roleEndHandler);
        }

        public override int depth()
        {
            return 45;
        }

        /// <summary>
        /// With a holder, the button gets the btn_1_xr sprites if the pick is the holder or already
        /// sits in this slot; otherwise it gets btn_1_qd. With no holder, a pick from elsewhere
        /// gets btn_1_qd, and a pick already in this slot leaves the sprites unchanged.
        /// </summary>
        private void roleEndHandler(GEvent gEvent)
        {
            this.curRole = gEvent.data as RoleVO;
            if (_renmingData.role != null)
            {
                if (this.curRole.DBId == _renmingData.role.DBId)
                {
                    objDic["obj_btn_sure"].GetComponent<UISprite>().spriteName = "btn_1_xr";
                    objDic["obj_btn_sure"].GetComponent<UIButton>().normalSprite = "btn_1_xr";
                    objDic["obj_btn_sure"].GetComponent<UIButton>().pressedSprite="btn_1_xr_a";
                }
                else if (this.curRole.zhiwei == _renmingData.zhiweiIndex)
                {
                    objDic["obj_btn_sure"].GetComponent<UISprite>().spriteName = "btn_1_xr";
                    objDic["obj_btn_sure"].GetComponent<UIButton>().normalSprite = "btn_1_xr";
                    objDic["obj_btn_sure"].GetComponent<UIButton>().pressedSprite="btn_1_xr_a";
                }
                else
                {
                    objDic["obj_btn_sure"].GetComponent<UISprite>().spriteName = "btn_1_qd";
                    objDic["obj_btn_sure"].GetComponent<UIButton>().normalSprite = "btn_1_qd";
                    objDic["obj_btn_sure"].GetComponent<UIButton>().pressedSprite="btn_1_qd_a";
                }

            }
            else if (this.curRole.zhiwei != _renmingData.zhiweiIndex)
            {
                objDic["obj_btn_sure"].GetComponent<UISprite>().spriteName = "btn_1_qd";
                objDic["obj_btn_sure"].GetComponent<UIButton>().normalSprite = "btn_1_qd";
                objDic["obj_btn_sure"].GetComponent<UIButton>().pressedSprite="btn_1_qd_a";
            }
            updateBtnStatus();
        }

        private void onClose(GameObject btn)
        {
            UnityEngine.Object.Destroy(gameObject);
        }

        /// <summary>
        /// Trace with holder H and pick P. If P is H, H is cleared. If P holds another position or
        /// none, H is cleared and P is assigned. If P already sits in this slot, only H is cleared.
        /// With no holder, P is assigned unless it is already in this slot, which shows a toast.
        /// </summary>
        private void onSure(GameObject btn)
        {
            if (this.curRole == null)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "请选择任命弟子");
                // Returning here skips the Destroy call, so the popup stays open until a role is
                // picked.
                return;
            }
            if (_renmingData.role != null)
            {
                if (curRole.DBId == _renmingData.role.DBId)
                {
                    XieRen(_renmingData.role);
                }
                else if (curRole.zhiwei != _renmingData.zhiweiIndex)
                {
                    XieRen(_renmingData.role);
                    RenMing(curRole);
                }
                else
                {
                    XieRen(_renmingData.role);
                }
            }
            else if (curRole.zhiwei != _renmingData.zhiweiIndex)
            {
                RenMing(curRole);
            }
            else
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "已是该职位");
            }
            // Runs after zhiwei has changed, so the red-point check sees the new assignment.
            RedPoint();
            UnityEngine.Object.Destroy(gameObject);
        }

        /// <summary>
        /// Stamps the start time and cooldown length on the role, then moves it into the slot. The
        /// cooldown is renmingCDTime[jj - 3] hours. For example, jj 5 reads entry 2, and an entry
        /// of 2 gives 2 * HOUR_TO_SECONDS.
        /// </summary>
        void RenMing(RoleVO role)
        {
            role.renmingTime = (int)gameModel.serverTime;
            role.renmingNeedTime = configModel.renmingCDTime[role.jj - 3] * SystemConst.HOUR_TO_SECONDS;
            // Reads the old zhiwei before it is overwritten; the extra 20044 event fires only when
            // the role held another position.
            if (role.zhiwei != -1)
            {
                dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20044);
            }
            role.zhiwei = _renmingData.zhiweiIndex;
            UnityEngine.Debug.Log("任命成功");
            dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20043);
            dispatchEvent(GlobalEvent.RENMING_END_UPDATEUI, _renmingData.zhiweiIndex);
        }

        /// <summary>
        /// -1 marks "no position", the same value RenMing tests.
        /// </summary>
        void XieRen(RoleVO role)
        {
            role.zhiwei = -1;
            dispatchEvent(GlobalEvent.RENMING_END_UPDATEUI, _renmingData.zhiweiIndex);
        }

        void InitRole()
        {
            List<RoleVO> allRoleArr = _newRoleModel.GetAllRoleList();
            for (int i = 0; i < allRoleArr.Count; i++)
            {
                // A new RenmingData per item, so each item carries the slot index together with
                // its own role.
                RenmingData renmingData = new RenmingData();
                renmingData.zhiweiIndex = _renmingData.zhiweiIndex;
                renmingData.role = allRoleArr[i];
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/renming/DDRenMingRoleItem", objDic["obj_grid"].transform, DDRenMingRoleItem.NAME, renmingData, false, 1, new Vector3(0f, 0, 0f)));
            }
            // Called once after the loop rather than once per dispatch.
            objDic["obj_grid"].GetComponent<UIGrid>().Reposition();
        }

        void updateBtnStatus()
        {
            // Only resets when nothing is picked; otherwise it keeps the sprites set by
            // roleEndHandler.
            if (this.curRole == null)
            {
                objDic["obj_btn_sure"].GetComponent<UISprite>().spriteName = "btn_1_qd";
                objDic["obj_btn_sure"].GetComponent<UIButton>().normalSprite = "btn_1_qd";
                objDic["obj_btn_sure"].GetComponent<UIButton>().pressedSprite="btn_1_qd_a";
            }
        }

        void RedPoint()
        {
            int tempZhiWeiIndex = _renmingData.zhiweiIndex;
            // Adds or removes the RM red point for this slot; the add call takes the index as a
            // string and the remove call takes it as an int.
            if (_daDianService.IsRmRedPoint(tempZhiWeiIndex))
            {
                _redPointService.AddRedPoint(RedPointType.RM, tempZhiWeiIndex.ToString());
            }
            else
            {
                _redPointService.RemoveRedPointFirstDelete(RedPointType.RM, tempZhiWeiIndex);
            }
        }
    }
}
