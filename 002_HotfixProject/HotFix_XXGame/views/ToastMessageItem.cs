/*
 * Renders one toast message from a ToastFontUtil passed as data and adds its own GameObject to
 * ToastMessageService.CurToastGo. The font size is scaled by four, e.g. FontSize 6 becomes 24, and
 * the background sprite is hidden when the toast has a Parent.
 */
using UnityEngine;
using ILRuntimeMVCS;
using HotFix_XXGame.services;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views
{
    public class ToastMessageItem : MVCSView
    {
        public static string NAME = "ToastMessageItem";

        private ToastMessageService _toastMessageService;
   

        public override void addComponent(GameObject view)
        {
            view.AddComponent<ToastMessageItem>();
        }

        public override void OnRegister()
        {
           
        }

        public override void OnRemove()
        {

        }

        public override int depth()
        {
            return 2001;
        }

        public override void init()
        {
            ToastFontUtil toastFontUtil =(ToastFontUtil) data;

            _toastMessageService = getService(ToastMessageService.NAME) as ToastMessageService;

            // The null-conditional skips the queue when no service is registered; the label is
            // still filled.
            _toastMessageService?.CurToastGo.Enqueue(gameObject);

            objDic["obj_lab_MarkedWords"].GetComponent<UILabel>().text = toastFontUtil.Msg;
            objDic["obj_lab_MarkedWords"].GetComponent<UILabel>().fontSize = toastFontUtil.FontSize * 4;
            if (toastFontUtil.Parent != null)
            {
                objDic["obj_sp_bg"].SetActive(false);
            }
        }
    }
}
