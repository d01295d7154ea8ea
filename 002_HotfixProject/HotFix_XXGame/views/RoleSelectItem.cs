/*
 * Draws one selectable role card in the set-out team picker. init reads a RoleVO from data, and
 * updateUI shows name, head icon, aptitude tag and realm. It also shows a selected marker when the
 * role's DBId is in the current team. Clicking the head dispatches an unselect or, if the set-out
 * model allows it, a select event. The marker is redrawn only on REFRESH_SELECT_ROLEITEM_UI, which
 * every card receives but only the card with the matching DBId acts on.
 */
using System.Linq;
using HotFix_XXGame.commands;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class RoleSelectItem : MVCSView
    {
        public static string NAME = "RoleSelectItem";

        private RoleVO roleVO;
        private SetOutModel m_setOutModel;
        private GameModel gameModel;
        private NewRoleService _newRoleService;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<RoleSelectItem>();
        }

        public override void init()
        {
            m_setOutModel = getModel(SetOutModel.NAME) as SetOutModel;
            gameModel = getModel(GameModel.NAME) as GameModel;
            _newRoleService = getService(NewRoleService.NAME) as NewRoleService;
            roleVO = data as RoleVO;
            updateUI();
        }



        public override int depth()
        {
            return 5;
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_headBg"]).onClick = enterHandler;
            addEventListener(GlobalEvent.REFRESH_SELECT_ROLEITEM_UI, updateRoleHandler);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.REFRESH_SELECT_ROLEITEM_UI, updateRoleHandler);
        }

        void enterHandler(GameObject btn)
        {
            // Team membership is re-checked at click time, so the card toggles: members send an
            // unselect event, non-members a select event.
            if (IsInCurrentTeam())
            {

                Debug.Log("下人");
                dispatchEvent(GlobalEvent.SETOUT_TEAM_ROLE_UNSELECT, roleVO);
            }
            else
            {
                Debug.Log("上人");
                // A role the set-out model refuses gets a toast built from its status text instead
                // of being selected.
                if (m_setOutModel.judgeRoleCanDoOthersSetout(roleVO))
                {
                    dispatchEvent(GlobalEvent.SETOUT_TEAM_ROLE_SELECT, roleVO);
                }
                else
                {
                    string statusStr = _newRoleService.getRoleStatus(roleVO);
                    string text = "弟子" + statusStr + ",无法选中";
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, text);
                }
            }
        }

        void updateRoleHandler(GEvent gEvent)
        {
            // Event data is expected to be a RoleVO; only the card with the same DBId refreshes
            // its marker.
            RoleVO vo = gEvent.data as RoleVO;
            if (roleVO.DBId == vo.DBId)
            {
                if (IsInCurrentTeam())
                {
                    objDic["obj_xuanzhong"].SetActive(true);
                }
                else
                {
                    objDic["obj_xuanzhong"].SetActive(false);
                }
            }
        }

        void updateUI()
        {
            objDic["obj_label_name"].GetComponent<UILabel>().text = roleVO.name;
            ChangeAtlasAndSprite.ChangeHeadIcon(objDic["obj_sprite_role"], roleVO);

            if (IsInCurrentTeam())
            {
                objDic["obj_xuanzhong"].SetActive(true);
            }
            else
            {
                objDic["obj_xuanzhong"].SetActive(false);
            }

            // Sprite name comes from the aptitude value, e.g. zizhi 3 gives p_biaoqian_3.
            objDic["obj_zizhi"].GetComponent<UISprite>().spriteName = $"p_biaoqian_{roleVO.zizhi}";
            objDic["obj_jingjie"].GetComponent<UILabel>().text = Utils.GetShowJingJie(roleVO);

            // Only workType 0 together with isDeath -1 hides the work mask; any other combination
            // shows the status text and grays the head.
            if (roleVO.workType == 0 && roleVO.isDeath == -1)
            {
                objDic["obj_workMask"].SetActive(false);
            }
            else
            {
                objDic["obj_workMask"].SetActive(true);
                objDic["obj_work"].GetComponent<UILabel>().text = _newRoleService.getRoleStatus(roleVO);
                setGray(true);
            }

            // isDeath 2 also grays the background, work mask and aptitude tag, on top of the head
            // graying applied just above.
            if (roleVO.isDeath == 2)
            {
                DieGray(true);
            }
        }

        bool IsInCurrentTeam()
        {
            // Projects the team's role ids and checks for this role's DBId; cost grows with team
            // size.
            return m_setOutModel.CurrentTeamData.TeamRoleDatas.Select(q => q.RoleId).Contains(roleVO.DBId);
        }

        /// <summary>
        /// true gives the head sprite a new material built from the Custom/MaskGray2 shader and
        /// shows the gray overlay; false clears the material and hides the overlay.
        /// </summary>
        void setGray(bool isGray)
        {
            if (isGray)
            {
                //灰化
                Material gray = new Material(Shader.Find("Custom/MaskGray2"));
                objDic["obj_sprite_role"].GetComponent<UISprite>().material = gray;
                objDic["obj_gray"].SetActive(true);
            }
            else
            {
                objDic["obj_sprite_role"].GetComponent<UISprite>().material = null;
                objDic["obj_gray"].SetActive(false);
            }
        }

        /// <summary>
        /// Each true call creates one new Material and shares it across the four sprites.
        /// </summary>
        void DieGray(bool isGray)
        {
            if (isGray)
            {
                //灰化
                Material gray = new Material(Shader.Find("Custom/MaskGray2"));
                objDic["obj_sprite_role"].GetComponent<UISprite>().material = gray;
                objDic["obj_headBg"].GetComponent<UISprite>().material = gray;
                objDic["obj_workMask"].GetComponent<UISprite>().material = gray;
                objDic["obj_zizhi"].GetComponent<UISprite>().material = gray;
            }
            else
            {
                objDic["obj_sprite_role"].GetComponent<UISprite>().material = null;
                objDic["obj_headBg"].GetComponent<UISprite>().material = null;
                objDic["obj_workMask"].GetComponent<UISprite>().material = null;
                objDic["obj_zizhi"].GetComponent<UISprite>().material = null;
            }
        }
    }
}
