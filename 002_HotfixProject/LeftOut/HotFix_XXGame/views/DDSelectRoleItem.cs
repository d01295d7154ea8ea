/*
 * A selectable list entry that shows one role's head icon. Clicking its background broadcasts
 * DD_ROLE_SELECT with that RoleVO. Every item registered for the event then compares ids and shows
 * its own selection marker only on a match, which clears the marker on all other items.
 */
namespace HotFix_XXGame.views
{
    using HotFix_XXGame;
    using HotFix_XXGame.globals;
    using HotFix_XXGame.models.vo;
    using HotFix_XXGame.unitls;
    using ILRuntimeMVCS;
    using System;
    using UnityEngine;

    public class DDSelectRoleItem : MVCSView
    {
        public static string NAME = "DDSelectRoleItem";
        private RoleVO m_roleVo;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DDSelectRoleItem>();
        }

        public override int depth()
        {
            return 50;
        }

        public override void init()
        {
            this.m_roleVo = this.data as RoleVO;
            this.initUI();
        }

        private void initUI()
        {
            ChangeAtlasAndSprite.ChangeHeadIcon(this.objDic["obj_sp_roleIcon"], this.m_roleVo);
        }

        public override void OnRegister()
        {
            UIEventListener.Get(this.objDic["obj_sp_bg"]).onClick = new UIEventListener.VoidDelegate(this.selectHandler);
            base.addEventListener(GlobalEvent.DD_ROLE_SELECT, new Action<GEvent>(this.selectRoleHandler));
        }

        public override void OnRemove()
        {
            base.removeEventListener(GlobalEvent.DD_ROLE_SELECT, new Action<GEvent>(this.selectRoleHandler));
        }

        private void selectHandler(GameObject btn)
        {
            Debug.Log("===========:" + this.m_roleVo.id);
            // The item does not mark itself directly; its own selectRoleHandler receives this
            // event like every other item and sets the marker there.
            base.dispatchEvent(GlobalEvent.DD_ROLE_SELECT, this.m_roleVo);
        }

        private void selectRoleHandler(GEvent gEvent)
        {
            if (gEvent.data != null)
            {
                RoleVO data = gEvent.data as RoleVO;
                if (data != null)
                {
                    Debug.Log(data.id + " :===========: " + this.m_roleVo.id);
                    // SetActive(false) on non-matching ids is what clears an earlier selection.
                    this.objDic["obj_sp_select"].SetActive(this.m_roleVo.id == data.id);
                }
            }
        }
    }
}
