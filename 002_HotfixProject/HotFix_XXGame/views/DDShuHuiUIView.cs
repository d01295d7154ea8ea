/*
 * Shows the cost of redeeming (赎回) one role and asks `DDWoDiService` to perform the redemption.
 * `init` reads the `RoleVO` and the service, and `updateUI` fills the role icon, the role name and
 * the 灵石 (spirit stone) amount the service reports. `OnRegister` registers this view with the
 * service so that `shuhuiHandler` receives the result, and `OnRemove` unregisters it. A successful
 * redemption shows a toast and closes the view; a failed one only shows a toast.
 */
using UnityEngine;

using HotFix_XXGame.models.vo;
using HotFix_XXGame.globals;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.services;
namespace HotFix_XXGame.views
{
    public class DDShuHuiUIView : MVCSView, IWoDiShuHuiBackHandlerToUI
    {
        public static string NAME = "DDShuHuiUIView";

        private RoleVO m_roleVO;
        private DDWoDiService m_wodiService;
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DDShuHuiUIView>();
        }

        public override void init()
        {
            m_roleVO = data as RoleVO;
            // Assigned in `init`, and `OnRegister` and `OnRemove` use it, so `init` must run
            // before registration.
            m_wodiService = getService(DDWoDiService.NAME) as DDWoDiService;
            updateUI();
        }

        public override void OnRegister()
        {
            m_wodiService.registerShuhuiUI(this);
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = onClose;
            UIEventListener.Get(objDic["obj_btn_shuhui"]).onClick = onShuHui;
        }

        public override void OnRemove()
        {
            m_wodiService.logoutShuhuiUI(this);
        }

        public override int depth()
        {
            return 15;
        }

        //处理赎回返回值
        public void shuhuiHandler(bool isSuccess)
        {
            // On success the popup closes after the toast. On failure it stays open, so the player
            // can retry.
            string toastStr;
            if (isSuccess)
            {
                toastStr = "已赎回";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, toastStr);
                GameObject.Destroy(gameObject);
            }
            else
            {
                toastStr = "资源不足,赎回失败";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, toastStr);
            }

        }

        private void onClose(GameObject btn)
        {
            GameObject.Destroy(gameObject);
        }

        private void onShuHui(GameObject btn)
        {
            // The result does not come back here; the service reports it through `shuhuiHandler`.
            m_wodiService.Shuhui(m_roleVO);
        }

        private void updateUI()
        {
            //显示人物相关信息
            objDic["obj_sp_roleIcon"].GetComponent<UISprite>().spriteName = m_roleVO.pic;
            objDic["obj_label_roleName"].GetComponent<UILabel>().text = m_roleVO.name;
            //显示灵石信息
            objDic["obj_itemIcon"].GetComponent<UISprite>().atlas = resLoader.Load<GameObject>("atlas/mainUInew/mainUI").GetComponent<UIAtlas>();
            objDic["obj_itemIcon"].GetComponent<UISprite>().spriteName = "lingshi_icon";
            objDic["obj_label_itemName"].GetComponent<UILabel>().text = "灵石";
            // The amount comes from the service as a string and is shown after a quantity prefix.
            string shuhuiMoney = m_wodiService.GetShuHuiMoneyCount(m_roleVO);
            objDic["obj_label_itemNum"].GetComponent<UILabel>().text = "数量:" + shuhuiMoney;
        }
    }
}
