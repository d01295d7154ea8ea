/*
 * Shows one candidate role in an appointment list, built from the RenmingData passed in as data.
 * init reads the role and the required zhiwei index, fetches models and services, then InitRole
 * fills in the head, name, realm, stage, status overlays and cooldown panel. A head click
 * dispatches RENMING_SEND_ROLE once the role passes the state, realm and cooldown checks. Every
 * item listens for that event and toggles its pick marker by DBId. gameUpdate counts the cooldown
 * down against server time, and ShowRedPoint lights a marker for eligible roles.
 */
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class DDRenMingRoleItem : MVCSView
    {
        /// <summary>
        /// Hides the base class's static NAME with new.
        /// </summary>
        public static new string NAME = "DDRenMingRoleItem";
        GameModel gameModel;
        public ConfigModel configModel;
        RenmingData _renmingData;
        HotFix_XXGame.models.vo.RoleVO m_roleVO;
        int m_zhiwei;
        DaDianService _daDianService;
        RedPointModel _redPointModel;
        NewRoleService _newRoleService;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<DDRenMingRoleItem>();
        }

        public override void init()
        {
            // data must be a RenmingData; otherwise the cast gives null and the next line throws.
            _renmingData = data as RenmingData;
            m_roleVO = _renmingData.role;
            // zhiweiIndex is compared directly with the role's jj value in OnHeadClick and
            // ShowRedPoint.
            m_zhiwei = _renmingData.zhiweiIndex;
            gameModel = getModel(GameModel.NAME) as GameModel;
            _redPointModel = getModel(RedPointModel.NAME) as RedPointModel;
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _daDianService = (DaDianService)getService(DaDianService.NAME);
            _newRoleService = getService(NewRoleService.NAME) as NewRoleService;
            // Runs last because InitRole uses both services fetched above.
            InitRole();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_headBg"]).onClick = OnHeadClick;
            // Every item in the list subscribes, so a selection made in one item reaches all of
            // them.
            addEventListener(GlobalEvent.RENMING_SEND_ROLE, pickHandler);
        }



        public override void OnRemove()
        {
            // Pairs with the subscription in OnRegister so a removed item stops reacting to
            // selections.
            removeEventListener(GlobalEvent.RENMING_SEND_ROLE, pickHandler);
        }

        private void pickHandler(GEvent obj)
        {
            // Shows the marker only where the role's DBId equals the dispatched role's DBId and
            // hides it elsewhere. For example, picking role 7 lights item 7 and clears the earlier
            // pick.
            objDic["obj_pick"].SetActive(m_roleVO.DBId == (obj.data as RoleVO).DBId);
        }

        public override int depth()
        {
            return 47;
        }

        private void OnHeadClick(GameObject go)
        {          
            // Checks run in this order: role state, then realm, then cooldown. The first failure
            // shows its own toast and nothing is dispatched.
            if (_newRoleService.judgeRoleCanDoOthers(m_roleVO))
            {
                // With m_zhiwei 3, a role with jj 2 is rejected, while jj 3 or higher goes on to
                // the cooldown check.
                if (this.m_roleVO.jj < (this.m_zhiwei))
                {
                    UnityEngine.Debug.Log(string.Format("选中弟子得境界为{0}************当前值为所需求境界为{1}", m_roleVO.jj, m_zhiwei));
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "境界不符合该职位");
                    return;
                }
                if (_daDianService.isCanRenMing(m_roleVO))
                {
                    dispatchEvent(GlobalEvent.RENMING_SEND_ROLE, m_roleVO);
                }
                else
                {
                    UnityEngine.Debug.Log("时间还没冷却");
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "任命CD冷却中");
                }
            }
            else
            {
                UnityEngine.Debug.Log("状态不支持");
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "弟子状态不能任命");
            }
        }

        void InitRole()
        {
            ChangeAtlasAndSprite.ChangeHeadIcon(objDic["obj_head"], m_roleVO);
            objDic["obj_name"].GetComponent<UILabel>().text = m_roleVO.name;
            // A nonzero renmingTime shows the interval panel, and gameUpdate hides it once the
            // time has run out.
            if (m_roleVO.renmingTime != 0)
            {
                objDic["obj_jiange"].SetActive(true);
            }
            else
            {
                objDic["obj_jiange"].SetActive(false);
            }

            objDic["obj_jj"].GetComponent<UILabel>().text = Utils.GetJingJieName(m_roleVO.jj);
            string chongStr = "";
            // Only stage 10 combined with lvupType 2 gets the fixed label. Any other stage shows
            // its number converted by NumToChinese plus a suffix.
            if (m_roleVO.jjChong == 10 && m_roleVO.lvupType == 2)
            {
                chongStr = "圆满";
            }
            else
            {
                chongStr = NumToChinese.GetChineseNum(m_roleVO.jjChong) + "阶";
            }
            objDic["obj_chong"].GetComponent<UILabel>().text = chongStr;

            if (_newRoleService.judgeRoleCanDoOthers(m_roleVO))
            {
                // Any zhiwei other than -1 shows the obj_yirenming marker. A value of -1 hides it
                // and shows the realm background instead.
                if (m_roleVO.zhiwei != -1)
                {
                    objDic["obj_yirenming"].SetActive(true);
                }
                else
                {
                    objDic["obj_yirenming"].SetActive(false);
                    objDic["obj_jj_di"].SetActive(true);
                }
                objDic["obj_huidi"].SetActive(false);
                objDic["obj_satus_sp"].SetActive(false);

                // This only logs; the cooldown display is driven by renmingTime in gameUpdate.
                if (!_daDianService.isCanRenMing(m_roleVO))
                {
                    UnityEngine.Debug.Log("时间还没冷却");
                }
            }
            else
            {
                // Roles that fail the state check get a grey overlay and a status icon chosen by
                // setWorkIcon.
                UnityEngine.Debug.Log("状态不支持");
                objDic["obj_jj_di"].SetActive(false);
                objDic["obj_huidi"].SetActive(true);
                objDic["obj_satus_sp"].SetActive(true);
                setWorkIcon();
            }
        }

        void setWorkIcon()
        {

            string icon = "";
            // isDeath values 1 and 2 override workType. Otherwise workType 3, 100 or 400 picks an
            // icon, and any other value leaves the sprite name empty.
            if (m_roleVO.isDeath == 1)
            {
                icon = "siwang-icon";
            }
            else if (m_roleVO.isDeath == 2)
            {
                icon = "yongjiusiwang-icon";
            }
            else
            {
                switch (m_roleVO.workType)
                {
                    case 3:
                        icon = "liandan-icon";
                        break;
                    case 100:
                        icon = "wodi-icon";
                        break;
                    case 400:
                        icon = "kouya-icon";
                        break;
                }
            }

            objDic["obj_satus_sp"].GetComponent<UISprite>().spriteName = icon;
        }

        protected override void gameUpdate()
        {
            if (m_roleVO.renmingTime != 0)
            {
                // Remaining time is start plus needed minus server time. For example, start 1000,
                // need 600 and server 1300 give 300, which is shown; at 1600 or later the panel
                // hides.
                int t = m_roleVO.renmingTime + m_roleVO.renmingNeedTime - (int)gameModel.serverTime;
                if (t > 0)
                {
                    objDic["obj_jiange_time"].GetComponent<UILabel>().text = TimeNumToStr.getTimeStr(t, false);
                }
                else
                {
                    objDic["obj_jiange"].SetActive(false);
                }
            }
        }

        protected override void ShowRedPoint()
        {
            // All conditions must hold: inZMDZ 0, isDeath -1, zhiwei -1, jj exactly equal to
            // zhiweiIndex, and the cooldown over. This method only ever turns the marker on.
            if (m_roleVO != null && m_roleVO.inZMDZ == 0 &&
                m_roleVO.isDeath == -1 &&
                m_roleVO.zhiwei == -1 &&
                m_roleVO.jj == _renmingData.zhiweiIndex &&
                _daDianService.isCanRenMing(m_roleVO))
            {
                objDic["obj_redPoint"].SetActive(true);
            }
        }

    }
}
