/*
 * A confirmation dialog for removing one role. init gets the item and lot-draw models and two role
 * services, takes the RoleVO passed in as data, and shows the role's sprite and name. Confirming
 * releases each filled equipment slot by setting the item's owner to "-10000" and toasting it,
 * then deletes the role by DBId and broadcasts DELETE_ONE_ROLE. If the current lot entry for 7 has
 * type 80000, it then refreshes one role using the zizhi saved before the deletion. Clicking the
 * mask or confirming destroys the dialog.
 */
using System.Collections.Generic;
using UnityEngine;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using ILRuntimeMVCS;
using HotFix_XXGame.services;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.views
{
    public class DDMaiZangUIView : MVCSView
    {
        public static string NAME = "DDMaiZangUIView";
        /// <summary>
        /// Set in init from data with an "as" cast; a non-RoleVO payload leaves it null and onSure
        /// and initUI would then fail.
        /// </summary>
        private RoleVO _roleVo;
        private LotDrawModel _lotDrawModel;
        private GetRoleService _getRoleService;
        private NewRoleService _newRoleService;
        private NewItemModel _newItemModel;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DDMaiZangUIView>();
        }
        public override void init()
        {
            _newItemModel = getModel(NewItemModel.NAME) as NewItemModel;
            _lotDrawModel = (LotDrawModel)getModel(LotDrawModel.NAME);
            _getRoleService = (GetRoleService)getService(GetRoleService.NAME);
            _newRoleService = (NewRoleService)getService(NewRoleService.NAME);
            _roleVo = data as RoleVO;
            initUI();
        }
        public override void OnRegister()
        {
            // The mask only closes the dialog; the deletion steps run only from the confirm
            // button.
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = onClose;
            UIEventListener.Get(objDic["obj_btn_sure"]).onClick = onSure;
        }

        public override void OnRemove()
        {

        }

        public override int depth()
        {
            return UIDepth.INDEX_50;
        }

        private void onClose(GameObject btn)
        {
            GameObject.Destroy(gameObject);
        }

        private void onSure(GameObject btn)
        {
            //初试资质保存
            int tempZizhi = _roleVo.zizhi;
            //解除角色装备
            foreach (string item in _roleVo.ZbFbArr)
            {
                // Empty slot ids are skipped so that only filled slots reach the item lookup.
                if (string.IsNullOrEmpty(item))
                {
                    continue;
                }
                // A dictionary indexer, so an id missing from AllItemVos throws.
                ItemVO tempVO = _newItemModel.AllItemVos[item];
                tempVO.Owner = "-10000";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, tempVO.name+" x1");
            }
            //删除角色
            _newRoleService.DeleteRoles(new List<string>() { _roleVo.DBId }, 0);
            //改变按钮状态，去掉删除人物
            dispatchEvent(GlobalEvent.DELETE_ONE_ROLE, _roleVo);

            //抽资质扣除次数
            var curLot = _lotDrawModel.GetCurrentLotValue(7);

            // The lot lookup may return null, so the refresh runs only when an entry exists and
            // its type is 80000.
            if (curLot != null && curLot.type == 80000)
            {
                _getRoleService.RefreshOneRoleWithZizhi(tempZizhi);
            }

            GameObject.Destroy(gameObject);
        }

        private void initUI()
        {
            // A missing objDic key throws here before either field is set.
            UISprite sprite = objDic["obj_sp_roleIcon"].GetComponent<UISprite>();
            sprite.spriteName = _roleVo.pic;
            UILabel label = objDic["obj_label_roleName"].GetComponent<UILabel>();
            label.text = _roleVo.name;
        }


    }
}
