/*
 * One selectable role cell in a team-setup list, built from the RoleVO passed as view data.
 * updateUI draws the name, head icon, grade tag, realm text and a work/death mask. Clicking the
 * head flips the highlight at once and then asks for a select or unselect through events. A
 * REFRESH_SELECT_ROLEITEM_UI event carrying a RoleVO makes the matching cell reset its highlight
 * from SetOutModel's current team. The highlight therefore ends up tied to team membership rather
 * than to the click.
 */
using System.Linq;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class RenWuRoleSelectItem : MVCSView
    {
        public static string NAME = "RenWuRoleSelectItem";
        private RoleVO roleVO;
        private SetOutModel m_setOutModel;
        private GameModel gameModel;
        private NewRoleService _newRoleService;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<RenWuRoleSelectItem>();
        }

        public override void init()
        {
            m_setOutModel = this.getModel(SetOutModel.NAME)as SetOutModel;
            this.gameModel = this.getModel(GameModel.NAME) as GameModel;
            this._newRoleService = this.getService(NewRoleService.NAME) as NewRoleService;

            roleVO = this.data as RoleVO;
            updateUI();
        }

        public override int depth()
        {
            return 5;
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_headBg"]).onClick = enterHandler;

            this.addEventListener(GlobalEvent.REFRESH_SELECT_ROLEITEM_UI, updateRoleHandler);
        }
        public override void OnRemove()
        {
            this.removeEventListener(GlobalEvent.REFRESH_SELECT_ROLEITEM_UI, updateRoleHandler);
        }

        private void enterHandler(GameObject btn)
        {
            // The highlight is flipped before the team check; updateRoleHandler resets it when the
            // refresh event for this role arrives.
            if (objDic["obj_xuanzhong"].activeInHierarchy)
            {
                objDic["obj_xuanzhong"].SetActive(false);
            }
            else
            {
                objDic["obj_xuanzhong"].SetActive(true);
            }
            // A role already in the current team is always offered for removal; only additions are
            // gated by judgeRoleCanDoOthersSetout.
            if (IsInCurrentTeam())
            {
                UnityEngine.Debug.Log("下人");
                this.dispatchEvent(GlobalEvent.SETOUT_TEAM_ROLE_UNSELECT, roleVO);
            }
            else
            {
                UnityEngine.Debug.Log("上人");
                if (m_setOutModel.judgeRoleCanDoOthersSetout(roleVO))
                {
                    this.dispatchEvent(GlobalEvent.SETOUT_TEAM_ROLE_SELECT, roleVO);
                }
                else {
                    // When the role is blocked, its status text from getRoleStatus is embedded in
                    // a toast and nothing is dispatched to the team.
                    var resUlt =  _newRoleService.getRoleStatus(roleVO);
                    string toast = "弟子" + resUlt + ",无法选中";
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, toast);
                }
            }
        }

        private void updateRoleHandler(ILRuntimeMVCS.GEvent gEvent)
        {
            RoleVO roleids = gEvent.data as RoleVO;
            // The event reaches every cell, but only the one whose DBId matches acts on it.
            if (this.roleVO.DBId == roleids.DBId)
            {
                if (this.IsInCurrentTeam())
                {
                    this.objDic["obj_xuanzhong"].SetActive(true);
                }
                else
                {
                    this.objDic["obj_xuanzhong"].SetActive(false);
                }
            }
        }

        private void updateUI()
        {
            objDic["obj_label_name"].GetComponent<UILabel>().text = roleVO.name;

            ChangeAtlasAndSprite.ChangeHeadIcon(objDic["obj_sprite_role"], roleVO);

            // Like enterHandler, this flips whatever active state the highlight object has at that
            // moment.
            if (objDic["obj_xuanzhong"].activeInHierarchy)
            {
                objDic["obj_xuanzhong"].SetActive(false);
            }
            else
            {
                objDic["obj_xuanzhong"].SetActive(true);
            }
            string _spriteName = "";
            // Grades 1 to 5 map to tags p_biaoqian_0 to p_biaoqian_4, so zizhi 3 gives
            // p_biaoqian_2. Any other value leaves the sprite name empty.
            switch (roleVO.zizhi)
            {
                case 1:
                    _spriteName = "p_biaoqian_0";
                    break;
                case 2:
                    _spriteName = "p_biaoqian_1";
                    break;
                case 3:
                    _spriteName = "p_biaoqian_2";
                    break;
                case 4:
                    _spriteName = "p_biaoqian_3";
                    break;
                case 5:
                    _spriteName = "p_biaoqian_4";
                    break;
            }
            objDic["obj_zizhi"].GetComponent<UISprite>().spriteName = _spriteName;
            string _jjDesc = "";
            // Stage 10 with lvupType 2 shows a fixed completion label. Any other case spells
            // jjChong as a Chinese numeral followed by a stage suffix, placed after the realm name
            // from Utils.GetJingJieName.
            if(roleVO.jjChong == 10 && roleVO.lvupType ==2)
            {
                _jjDesc = "圆满";
            }
            else
            {
                _jjDesc = NumToChinese.GetChineseNum(roleVO.jjChong) + "阶";
            }
            objDic["obj_jingjie"].GetComponent<UILabel>().text = Utils.GetJingJieName(roleVO.jj) + _jjDesc;

            // Only a role with workType 0 and isDeath -1 counts as free. Anything else shows the
            // mask with getRoleStatus text and grays the portrait.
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

            // isDeath 2 extends the gray to the background, mask and grade tag as well as the
            // portrait.
            if(roleVO.isDeath == 2)
            {
                DieGray(true);
            }
        }

        private bool IsInCurrentTeam()
        {
            // Membership is checked by this role's DBId against the RoleId of each entry in
            // CurrentTeamData.
            return this.m_setOutModel.CurrentTeamData.TeamRoleDatas.Select(q => q.RoleId).Contains(this.roleVO.DBId);
        }

        private void setGray(bool isGray)
        {
            if(isGray)
            {
                // A new Material is created from the Custom/MaskGray2 shader on each call. Passing
                // false clears the sprite material back to null.
                Material gray = new Material(Shader.Find("Custom/MaskGray2"));
                objDic["obj_sprite_role"].GetComponent<UISprite>().material = gray;
            }
            else
            {
                objDic["obj_sprite_role"].GetComponent<UISprite>().material = null;
            }
        }

        private void DieGray(bool isGray)
        {
            if (isGray)
            {
                // One gray material instance is shared by all four sprites.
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
