/*
 * Lets the user pick a role to learn a gt or a skill from an item. updateUI spawns one
 * XiuXiGtGfSelectRoleItem per role. Rows report clicks through GTGF_STUDY_SEND_ROLE.
 * ReceiveHandler checks the role, stores it and broadcasts GTGF_STUDY_RETURN_ROLE so that rows
 * update their highlight. The confirm button then runs StudyGt or StudySkill, which check level
 * and duplicates before changing the role and the item count.
 */
using System.Collections.Generic;
using ILRuntimeMVCS;
using UnityEngine;
using ILRuntimeMVCS;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using HotFix_XXGame.services;
using HotFix_XXGame.globals;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// Input for XiuXiGtGfSelectRoleUI. Either gt or skill is expected to be set. If both are,
    /// onSureClick teaches the gt.
    /// </summary>
    public class XiuXiGtGfSelectRoleData
    {
        public ItemVO itemVO;
        public gt gt;
        public skill skill;
    }

    /// <summary>
    /// 选择弟子修习功体处理
    /// </summary>
    public class XiuXiGtGfSelectRoleUI : MVCSView
    {
        /// <summary>
        /// View名称
        /// </summary>
        public static string NAME = "XiuXiGtGfSelectRoleUI";

        private ConfigModel m_configModel;
        private NewRoleModel _newRoleModel;
        private GameModel m_gameModel;

        private NewRoleService _newRoleService;

        //external data field
        private XiuXiGtGfSelectRoleData m_roleData;

        private gt m_gt;
        private skill m_skill;

        //自身的数据
        private RoleVO m_roleVO = null;

        public override void addComponent(UnityEngine.GameObject obj)
        {
            obj.AddComponent<XiuXiGtGfSelectRoleUI>();
        }

        public override void init()
        {
            m_configModel = getModel(ConfigModel.NAME) as ConfigModel;
            m_gameModel = getModel(GameModel.NAME) as GameModel;
            //角色数据组件
            _newRoleModel = getModel(NewRoleModel.NAME) as NewRoleModel;
            _newRoleService = getService(NewRoleService.NAME) as NewRoleService;
            //外部传的数据
            m_roleData = this.data as XiuXiGtGfSelectRoleData;
            m_gt = m_roleData.gt;
            m_skill = m_roleData.skill;

            updateUI();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(this.objDic["obj_zsy_bl_mask"]).onClick = this.onClose;
            UIEventListener.Get(this.objDic["obj_btn_sure"]).onClick = this.onSureClick;
            addEventListener(GlobalEvent.GTGF_STUDY_SEND_ROLE, ReceiveHandler);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.GTGF_STUDY_SEND_ROLE, ReceiveHandler);
        }

        public override int depth()
        {
            return 85;
        }

        /// <summary>
        /// 得到子消息，进行判断
        /// </summary>
        /// <param name="evt"></param>
        private void ReceiveHandler(GEvent evt)
        {
            // A role that fails judgeRoleCanDoOthers clears the selection. A toast then reports
            // the service's status text for it, and an empty return event un-highlights every row.
            RoleVO _tmpRoleVo = evt.data as RoleVO;
            if (_newRoleService.judgeRoleCanDoOthers(_tmpRoleVo))
            {
                m_roleVO = _tmpRoleVo;
                dispatchEvent(GlobalEvent.GTGF_STUDY_RETURN_ROLE, m_roleVO);
            }
            else
            {
                m_roleVO = null;
                string str = "弟子" + _newRoleService.getRoleStatus(_tmpRoleVo) + ",无法修习";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, str);
                dispatchEvent(GlobalEvent.GTGF_STUDY_RETURN_ROLE);
            }
        }
        /// <summary>
        /// 关闭界面
        /// </summary>
        /// <param name="btn"></param>
        private void onClose(GameObject btn)
        {
            GameObject.Destroy(base.gameObject);
        }

        private void onSureClick(GameObject btn)
        {
            // Confirming with no accepted role only shows a toast.
            if (m_roleVO == null)
            {
                this.dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "请选择弟子");
                return;
            }
            // gt is checked first, so a data object carrying both a gt and a skill learns the gt.
            if (m_roleData.gt != null)
            {
                StudyGt();
            }
            else if (m_roleData.skill != null)
            {
                StudySkill();
            }
            else
            {
                Debug.Log("逻辑错误了，正常不进入");
            }
        }

        private void updateUI()
        {
            // Rows are spawned with CREAT_GAME_OBJ under obj_grid, and Reposition then lays out
            // the grid's children.
            List<RoleVO> roleVos = _newRoleModel.GetAllRoleList();
            for (int i = 0; i < roleVos.Count; i++)
            {
                this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO(
          "ui_4/dadian/gtgfShu/XiuXiGtGfSelectRoleItem", objDic["obj_grid"].transform, XiuXiGtGfSelectRoleItem.NAME, roleVos[i]));
            }
            objDic["obj_grid"].GetComponent<UIGrid>().Reposition();
        }

        /// <summary>
        /// 判断该弟子是否已经学习过该功体
        /// </summary>
        /// <param name="roleVo"></param>
        /// <param name="gtId"></param>
        /// <returns></returns>
        public bool hasLearnedGt(RoleVO roleVo, int gtId)
        {
            for (int i = 0; i < roleVo.learnGtList.Count; i++)
            {
                if (roleVo.learnGtList[i].Key == gtId)
                {
                    return true;
                }
            }
            return false;
        }

        private void StudyGt()
        {

                // Same level check as for skills, using the gt's lv. It runs before the duplicate
                // check, so the level message wins when both fail.
                if (!_newRoleService.canLearnGt(m_roleVO, m_gt.lv))
                {
                    ConfirmPopupData _tmp102 = new ConfirmPopupData();
                    _tmp102.popupDes = "境界不足，无法学习，请先提升弟子境界。";
                    _tmp102.sureBtnDes = "确认";
                    _tmp102.isSingle = true;
                    this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO(
                        "ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, _tmp102));
                    return;
                }
            if (hasLearnedGt(m_roleVO, m_gt.Key))
            {
                ConfirmPopupData _tmp102 = new ConfirmPopupData();
                _tmp102.popupDes = "该弟子已经学习过该功体，无法重复学习。";
                _tmp102.sureBtnDes = "确认";
                _tmp102.isSingle = true;
                this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO(
                    "ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, _tmp102));
                return;
            }
            // The learned gt is a fresh config copy built by key. The item count drops by one and
            // DetailChange runs after the list update. _type 1 marks a gt in DD_LEARN_GTGF.
            m_roleVO.learnGtList.Add(m_configModel.creatNewGT(m_gt.Key));
            m_roleData.itemVO.num--;
            m_roleVO.DetailChange();
            this.dispatchEvent(GlobalEvent.DD_LEARN_GTGF, new DDMPResData() {_type=1,_id=m_gt.Key });
            dispatchEvent(GlobalEvent.BACKPACK_CHANGE_UPDATE_SCROLLVIEW);

            ConfirmPopupData _tmp = new ConfirmPopupData();
            _tmp.popupDes = "已修习完功体 【" + m_gt.name+"】";
            _tmp.sureBtnDes = "确认";
            _tmp.isSingle = true;
            // The picker stays open until the success popup is confirmed.
            _tmp.sureCB = (o) =>
            {
                GameObject.Destroy(base.gameObject);
            };
            this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO(
                "ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, _tmp));
            this.dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOGTGFSTUDY);

        }

        /// <summary>
        /// 判断该弟子是否已经学习过该功法
        /// </summary>
        /// <param name="roleVo"></param>
        /// <param name="gfId"></param>
        /// <returns></returns>
        public bool hasLearnedGf(RoleVO roleVo, int gfId)
        {
            for (int i = 0; i < roleVo.learnSkillList.Count; i++)
            {
                if (roleVo.learnSkillList[i].Key == gfId)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Mirrors StudyGt for a skill. It uses this class's hasLearnedGf, sends _type 2, and does
        /// not send the DD_LEARDED_GTGF_NOTICE event that FajueShuDetailUI's study path sends.
        /// </summary>
        private void StudySkill()
        {

                if (!_newRoleService.canLearnGt(m_roleVO, m_skill.lv))
                {
                    ConfirmPopupData _tmp101 = new ConfirmPopupData();
                    _tmp101.popupDes = "境界不足，无法学习，请先提升弟子境界。";
                    _tmp101.sureBtnDes = "确认";
                    _tmp101.isSingle = true;
                    this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO(
                        "ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, _tmp101));
                    return;
                }
            if (hasLearnedGf(m_roleVO, m_skill.Key))
            {
                ConfirmPopupData _tmp101 = new ConfirmPopupData();
                _tmp101.popupDes = "该弟子已经学习过该功法，无法重复学习。";
                _tmp101.sureBtnDes = "确认";
                _tmp101.isSingle = true;
                this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO(
                    "ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, _tmp101));
                return;
            }
            m_roleVO.learnSkillList.Add(m_configModel.creatNewSkill(m_skill.Key));
            m_roleData.itemVO.num--;
            m_roleVO.DetailChange();
            this.dispatchEvent(GlobalEvent.DD_LEARN_GTGF, new DDMPResData() { _type = 2, _id = m_skill.Key });
            dispatchEvent(GlobalEvent.BACKPACK_CHANGE_UPDATE_SCROLLVIEW);

            ConfirmPopupData _tmp = new ConfirmPopupData();
            _tmp.popupDes = "已修习完功法 【" + m_skill.name+"】";
            _tmp.sureBtnDes = "确认";
            _tmp.isSingle = true;
            _tmp.sureCB = (o) =>
            {
                GameObject.Destroy(base.gameObject);
            };
            this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO(
                "ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, _tmp));
            this.dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOGTGFSTUDY);
        }
    }
}
