/*
 * Confirmation dialog for the role passed as data. Cancel only destroys it. Confirm resets the
 * role, releases certain items the role owns with a toast for each, broadcasts the role change and
 * then destroys the dialog.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.views
{
    public class DDFeiChuUIView : MVCSView
    {
        #region 变量

        public static string NAME = "DDFeiChuUIView";

        RoleVO m_roleVO;
        GameModel m_gameModel;

        #endregion
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DDFeiChuUIView>();
        }

        public override void init()
        {
            // model
            m_gameModel = getModel(GameModel.NAME) as GameModel;
            // vo
            m_roleVO = data as RoleVO;
            
            initUI();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn_cancel"]).onClick = onClose;
            UIEventListener.Get(objDic["obj_btn_sure"]).onClick = onSure;
        }
        public override void OnRemove()
        {
            
        }

        public override int depth()
        {
            return 30;
        }
        #region 事件处理
        // 关闭
        private void onClose(GameObject btn)
        {
            GameObject.Destroy(this.gameObject);
        }

        // 确定
        private void onSure(GameObject btn)
        {
            // The role is reset before the item scan, and the events below carry the reset object.
            m_roleVO.restRoleData();

            foreach (ItemVO aItemVO in m_gameModel.itemVODic.Values)
            {
                if (aItemVO != null && aItemVO.owner == m_roleVO.dbId)
                {
                    // Integer division picks types 200 to 299, since 215 / 100 == 2 while 300 /
                    // 100 == 3. The exact types 400 and 500 also qualify.
                    if (aItemVO.type / 100 == 2 || aItemVO.type == 400 || aItemVO.type == 500)
                    {
                        var str = "获得" + aItemVO.name;
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, str);
                        // After this the owner no longer equals the role's dbId, so the item drops
                        // out of this role's matches.
                        aItemVO.owner = -10000;
                    }
                }
            }
            // 发送弟子状态改变
            dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20087);

            // All of these broadcasts are sent before the dialog destroys itself.
            dispatchEvent(GlobalEvent.DD_ROLE_STATE_CHANGE, m_roleVO);
            dispatchEvent(GlobalEvent.REMOVE_ROLE_PROP, 0);
            dispatchEvent(GlobalEvent.DD_GTGF_FANGAN_CHANGE);
            GameObject.Destroy(this.gameObject);
        }

        #endregion
        private void initUI()
        {
            objDic["obj_sp_roleIcon"].GetComponent<UISprite>().spriteName = m_roleVO.pic;
            objDic["obj_label_roleName"].GetComponent<UILabel>().text = m_roleVO.name;
        }
    }
}
