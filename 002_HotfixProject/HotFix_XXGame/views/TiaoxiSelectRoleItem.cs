/*
 * Shows one role in a selection list and acts as a single-choice item. A click on an available
 * role broadcasts JLZ_TIAOXI_SELECT_ROLE with that role. Every listening item, this one included,
 * then shows its highlight only when the broadcast DBId equals its own. Unavailable roles are
 * drawn gray with a status line and answer clicks with a toast. The role comes from data in init,
 * which fills the labels at once.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class TiaoxiSelectRoleItem : ILRuntimeMVCS.MVCSView
    {
        public static string NAME = "TiaoxiSelectRoleItem";
        RoleVO roleVO;

        private NewRoleService _newRoleService;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<TiaoxiSelectRoleItem>();
        }

        public override void init()
        {
            roleVO = data as RoleVO;
            _newRoleService = getService(NewRoleService.NAME) as NewRoleService;
            Updateui();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_xinxiBg"]).onClick = pickHandler;
            addEventListener(GlobalEvent.JLZ_TIAOXI_SELECT_ROLE, selectItemHandler);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.JLZ_TIAOXI_SELECT_ROLE, selectItemHandler);
        }

        public override int depth()
        {
            return 60;
        }

        private void selectItemHandler(ILRuntimeMVCS.GEvent gEvent)
        {
            // A null payload leaves the highlight unchanged.
            if (gEvent.data == null)
            {
                return;
            }
            RoleVO roleVO_ = gEvent.data as RoleVO;
            // Matching by DBId leaves at most one item highlighted, as long as DBIds differ across
            // items.
            if (roleVO.DBId == roleVO_.DBId)
            {
                objDic["obj_XuanZhong"].SetActive(true);
            }
            else
            {
                objDic["obj_XuanZhong"].SetActive(false);
            }
        }

        public void pickHandler(GameObject go)
        {
            // The same check drives setGray, so a gray item is one whose click ends in the toast,
            // as long as the role's state has not changed since drawing.
            if (_newRoleService.judgeRoleCanDoOthers(roleVO))
            {
                dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOSTUJOIN);
                dispatchEvent(GlobalEvent.JLZ_TIAOXI_SELECT_ROLE, roleVO);
            }
            else
            {
                string roleStatus = _newRoleService.getRoleStatus(roleVO);
                string msg = "弟子" + roleStatus;
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, msg);
            }
        }

        private void Updateui()
        {
            objDic["obj_roleName"].GetComponent<UILabel>().text = roleVO.name;
            objDic["obj_role_pic"].GetComponent<UISprite>().spriteName = roleVO.pic;
            // The background sprite is picked by zizhi; for example, zizhi 3 gives p_roleBg_3.
            objDic["obj_xinxiBg"].GetComponent<UISprite>().spriteName = string.Format("p_roleBg_{0}", roleVO.zizhi);

            string pName = Utils.GetJingJieName(roleVO.jj);
            objDic["obj_jjLab"].GetComponent<UILabel>().text = pName;

            string janChengStr = "";
            // A jjChong of 10 together with a lvupType of 2 shows the fixed text 圆满; any other
            // pair shows the Chinese numeral for jjChong followed by 阶.
            if (roleVO.jjChong == 10 && roleVO.lvupType == 2)
            {
                janChengStr = "圆满";
            }
            else
            {
                janChengStr = NumToChinese.GetChineseNum(roleVO.jjChong) + "阶";
            }
            objDic["obj_jj_chong"].GetComponent<UILabel>().text = janChengStr;

            ShowRoleInformation();
        }

        public void ShowRoleInformation()
        {

            setGray(!_newRoleService.judgeRoleCanDoOthers(roleVO));

            // Only a role with isDeath -1 and workType 0 or 200 hides the status line; every other
            // role shows the text from getRoleStatus.
            if (roleVO.isDeath == -1)
            {
                if (roleVO.workType == 0 || roleVO.workType == 200)
                {
                    objDic["obj_workType"].SetActive(false);
                    return;
                }
            }

            string str = _newRoleService.getRoleStatus(roleVO);
            objDic["obj_workType"].SetActive(true);
            objDic["obj_workType_lab"].GetComponent<UILabel>().text = str;

        }

        private void setGray(bool isGray)
        {
            Material materia = null;
            if (isGray)
            {
                // A new Material is made on each gray call and all five sprites share it; when not
                // gray, they all receive null.
                materia = new Material(Shader.Find("Custom/MaskGray2"));
            }
            objDic["obj_xinxiBg"].GetComponent<UISprite>().material = materia;
            objDic["obj_role_pic"].GetComponent<UISprite>().material = materia;
            objDic["obj_name_di"].GetComponent<UISprite>().material = materia;
            objDic["obj_workType"].GetComponent<UISprite>().material = materia;
            objDic["obj_jingjie_di"].GetComponent<UISprite>().material = materia;
        }
    }
}
