/*
 * Lets the player pick one role from a list and reports the choice to the rest of the game through
 * events. init reads the DDSelectRoleData passed in as data and builds the list, and each list
 * item is created by dispatching CREAT_GAME_OBJ. The first role is selected automatically by a
 * DD_ROLE_SELECT event sent at the end of the frame. The view listens to that same event to track
 * the selection and fill the bottom labels. Confirming checks the role against the model, calls
 * roleOutBiliding when _inType is 1, announces DD_ROLE_SELECT_END and closes the view.
 */
using System.Collections;
using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views.dadian
{
    /// <summary>
    /// Input for the view: _inType selects the mode, and _roleVo is the role left out of the list
    /// when _inType is 0.
    /// </summary>
    public class DDSelectRoleData
    {
        public RoleVO _roleVo;
        public int _inType;
    }
    
    public class DDSelectRoleUIView : MVCSView
    {
        public static string NAME = "DDSelectRoleUIView";

        private GameModel m_gameModel;
        private RoleVO m_selectedRole;
        private DDSelectRoleData m_data;
        
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DDSelectRoleUIView>();
        }

        public override void init()
        {
            m_gameModel = getModel(GameModel.NAME) as GameModel;
            m_selectedRole = null;

            m_data = data as DDSelectRoleData;
            
            initUI();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn_close"]).onClick = onClose;
            UIEventListener.Get(objDic["obj_btn_sure"]).onClick = onSure;
            
            addEventListener(GlobalEvent.DD_ROLE_SELECT, selectRoleHandler);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.DD_ROLE_SELECT, selectRoleHandler);
        }

        public override int depth()
        {
            return 40;
        }

        /// <summary>
        /// Handles selections coming from the list items and from SelectFirst. Null data is
        /// ignored, while non-null data that is not a RoleVO clears the selection without
        /// refreshing the labels.
        /// </summary>
        private void selectRoleHandler(GEvent gEvent)
        {
            if (gEvent.data == null)
            {
                return;
            }

            m_selectedRole = gEvent.data as RoleVO;
            if (m_selectedRole == null)
            {
                return;
            }

            updataBottomUI();
        }

        private void onClose(GameObject btn)
        {
            Destroy(gameObject);
        }

        /// <summary>
        /// Does nothing until a role is selected. If the model check passes, the end event is sent
        /// and the view destroys itself. Otherwise the view stays open and shows a toast with the
        /// role's status.
        /// </summary>
        private void onSure(GameObject btn)
        {
            if (m_selectedRole == null)
            {
                return;
            }

            if (m_gameModel.judgeRoleCanDoOthers(m_selectedRole))
            {
                if (m_data._inType == 1)
                {
                
                    m_gameModel.roleOutBiliding(m_selectedRole);
                }
                
                dispatchEvent(GlobalEvent.DD_ROLE_SELECT_END, m_selectedRole);
                
                Destroy(gameObject);
            }
            else
            {
                string msg = "该弟子 " + m_gameModel.getRoleStatus(m_selectedRole) + " 无法进行其他操作。";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, msg);
            }
        }

        private void initUI()
        {
            updateListUI();
        }

        private void updateListUI()
        {
            var grid = objDic["obj_grid"].transform;
            // Clears the old items first so the grid holds only the roles found by this call.
            NGUITools.DestroyChildren(grid);

            List<RoleVO> roleList = getRoleList();

            // With no eligible roles, the confirm button is disabled and obj_shuxing is hidden. No
            // selection is made, so onSure returns at its null check.
            if (roleList == null || roleList.Count == 0)
            {
                objDic["obj_btn_sure"].GetComponent<UIButton>().isEnabled = false;
                
                objDic["obj_shuxing"].SetActive(false);
                
                return;
            }

            for (int i = 0; i < roleList.Count; i++)
            {
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("ui/dadian/DDSelectRoleItem", grid, DDSelectRoleItem.NAME, roleList[i]));
            }

            grid.GetComponent<UIGrid>().Reposition();

            // Selecting the first role is deferred to the end of the frame by the coroutine rather
            // than dispatched within this call.
            DoStartCoroutine(SelectFirst(roleList[0]));
        }

        private IEnumerator SelectFirst(RoleVO roleVo)
        {
            yield return new WaitForEndOfFrame();
            
            dispatchEvent(GlobalEvent.DD_ROLE_SELECT, roleVo);
        }

        /// <summary>
        /// Scans keys 0 through roleIndex-1 of roleVODic, skipping missing or null entries and
        /// roles whose inZMDZ is not 0. For _inType 0 the role with _roleVo's id is also left out,
        /// so _roleVo must be set in that mode; in any other mode the short-circuit means it is
        /// never read. Example: roleIndex 3, roles 0 and 2 eligible, _inType 0 and _roleVo matching
        /// role 2 give a list holding only role 0.
        /// </summary>
        private List<RoleVO> getRoleList()
        {
            List<RoleVO> roleList = new List<RoleVO>();

            for (int i = 0; i < m_gameModel.roleIndex; i++)
            {
                if (m_gameModel.roleVODic.ContainsKey(i) && m_gameModel.roleVODic[i] != null &&
                    m_gameModel.roleVODic[i].inZMDZ == 0)
                {
                    if (m_data._inType != 0 || m_gameModel.roleVODic[i].id != m_data._roleVo.id)
                    {
                        roleList.Add(m_gameModel.roleVODic[i]);
                    }
                }
            }

            return roleList;
        }

        /// <summary>
        /// Fills the four bottom labels from the selected role through model lookups, except
        /// obj_label_zl, which gets fixed text.
        /// </summary>
        private void updataBottomUI()
        {
            if (m_selectedRole == null)
            {
                return;
            }

            objDic["obj_label_jj"].GetComponent<UILabel>().text = m_gameModel.getJingJieName(m_selectedRole.jj);
            objDic["obj_label_zz"].GetComponent<UILabel>().text = m_gameModel.getZZChName(m_selectedRole.zizhi);
            objDic["obj_label_zl"].GetComponent<UILabel>().text = "99999";
            objDic["obj_label_zt"].GetComponent<UILabel>().text = m_gameModel.getRoleStatus(m_selectedRole);
        }
    }
}
