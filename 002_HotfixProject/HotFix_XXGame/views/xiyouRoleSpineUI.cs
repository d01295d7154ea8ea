/*
 * Shows a role's Spine model: init reads the view data as a RoleVO, and updateUI asks, through a
 * CREAT_GAME_OBJ event, for the object at "roleClip/obj/" plus the role id to be created under
 * obj_man_0. When creatRoleHandler receives that object, it places, scales and layers it and tints
 * the skeleton black.
 */
using System;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.unitls;
using Spine.Unity;

namespace HotFix_XXGame.views
{
    class xiyouRoleSpineUI : MVCSView
    {
        public RoleVO m_Role;
        public static string NAME = "xiyouRoleSpineUI";
        private float speed = 1;
        private float moSp;
        private float anispeed;
        //实例化组件
        public override void addComponent(GameObject view)
        {
            view.AddComponent<xiyouRoleSpineUI>();
        }

        public override void init()
        {
            // If data is not a RoleVO, m_Role becomes null and updateUI then throws on
            // m_Role.roleId.
            m_Role = data as RoleVO;
            speed = 1;
            anispeed = 0;
            updateUI();
        }

        public override void OnRegister()
        {
        }

        public override void OnRemove()
        {
        }

        public override int depth()
        {
            return 20;
        }

        private void closeHandler(GameObject btn)
        {
            //拉伸调动画时不响应点击
            if (objDic["obj_man_0"].transform.GetChild(0).localScale.x > 150)
            {
                return;
            }
            UnityEngine.Object.Destroy(gameObject);
        }
        private void updateUI()
        {
            // Placement is left to creatRoleHandler, which is passed in as the callback for the
            // created object.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("roleClip/obj/" + m_Role.roleId, objDic["obj_man_0"].transform, CommonView.NAME, new CommonBackFun(creatRoleHandler), false));
        }
        private void creatRoleHandler(GameObject obj)
        {
            obj.transform.localPosition = new Vector3(0, -530, 0);
            obj.transform.localScale = new Vector3(200, 200, 1);
            obj.GetComponent<MeshRenderer>().sortingOrder = 23;

            // All three channels are 0/255 with alpha 1, so the color is opaque black.
            Color JJColor = new Color(0 / (float)(255f), 0 / (float)(255f), 0 / (float)(255f), 1);
            obj.GetComponent<SkeletonAnimation>().skeleton.SetColor(JJColor);
        }
        protected override void gameUpdate()
        {
        }
    }
}
