/*
 * Renders one role row in the role-picker list: the role's head icon and name. A click sends this
 * row's RoleVO upward as GTGF_STUDY_SEND_ROLE. The row then waits for GTGF_STUDY_RETURN_ROLE to
 * learn whether it is the selected role.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.models;
using HotFix_XXGame.services;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.views
{
    public class XiuXiGtGfSelectRoleItem : MVCSView
    {
        public static string NAME = "XiuXiGtGfSelectRoleItem";

        private ConfigModel m_configModel;
        private GameModel m_gameModel;

        private RoleVO m_roleVo;

        public override void addComponent(UnityEngine.GameObject obj)
        {
            obj.AddComponent<XiuXiGtGfSelectRoleItem>();
        }

        public override void init()
        {
            m_configModel = getModel(ConfigModel.NAME) as ConfigModel;
            m_gameModel = getModel(GameModel.NAME) as GameModel;
            m_roleVo = data as RoleVO;
            updateUI();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_roleBg"]).onClick = this.OnBgClick;
            addEventListener(GlobalEvent.GTGF_STUDY_RETURN_ROLE, PickResultHandler);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.GTGF_STUDY_RETURN_ROLE, PickResultHandler);
        }

        public override int depth()
        {
            return 90;
        }

        /// <summary>
        /// 得到弟子选择消息
        /// </summary>
        /// <param name="evt"></param>
        private void PickResultHandler(GEvent evt)
        {
            objDic["obj_nameBg"].SetActive(false);
            objDic["obj_text_name"].GetComponent<UILabel>().color = new Color(1, 235f / 255f, 198f / 255f);
            if (evt != null && evt.data != null && m_roleVo.DBId == (evt.data as RoleVO).DBId)
            {
                objDic["obj_nameBg"].SetActive(true);
                objDic["obj_text_name"].GetComponent<UILabel>().color = new Color(104f / 255f, 77f / 255f, 46f / 255f);
            }
        }

        private void OnBgClick(GameObject btn)
        {
            dispatchEvent(GlobalEvent.GTGF_STUDY_SEND_ROLE, m_roleVo);
        }

        private void updateUI()
        {
            ChangeAtlasAndSprite.ChangeHeadIcon(objDic["obj_sp_roleIcon"], m_roleVo); ;
            objDic["obj_text_name"].GetComponent<UILabel>().text = m_roleVo.name;
            // Starts in the same unselected state that PickResultHandler resets to.
            objDic["obj_nameBg"].SetActive(false);
            objDic["obj_text_name"].GetComponent<UILabel>().color = new Color(1, 235f / 255f, 198f / 255f);
        }
    }
}
