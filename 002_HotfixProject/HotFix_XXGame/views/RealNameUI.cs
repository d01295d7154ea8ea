/*
 * Shows a real-name form that reads a name and an ID number, rejects empty or unedited input with
 * a toast, and sends the rest through LoginService. The confirm button never closes the view; only
 * a REAL_NAME_SUCC event destroys it. The listener for that event is added in OnRegister and
 * removed in OnRemove.
 */
using HotFix_XXGame.models;
using HotFix_XXGame.globals;
using HotFix_XXGame.services;
using ILRuntimeMVCS; 
using HotFix_XXGame.unitls;
using UnityEngine; 

namespace HotFix_XXGame.views
{
    /// <summary>
    /// 实名提示UI
    ///
    /// 是否游客状态继续游戏。
    /// </summary>
    public class RealNameUI : MVCSView
    {
        public static string NAME = "RealNameUI";

        private LoginService loginService;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<RealNameUI>();
        }
        public override void init()
        {
            loginService      = getService(LoginService.NAME) as LoginService;
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_sure_btn"]).onClick = SubmitInfo;
            addEventListener(GlobalEvent.REAL_NAME_SUCC, CloseHandler);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.REAL_NAME_SUCC, CloseHandler);
        }
        
        /// <summary>
        /// This is the only place the view destroys itself, and it runs only after the success
        /// event.
        /// </summary>
        private void CloseHandler(GEvent evt)
        {
            Destroy(gameObject);
        }


        // 提交信息
        private void SubmitInfo(GameObject go)
        {
            string name = objDic["obj_input_name"].GetComponent<UIInput>().value;
            string id = objDic["obj_input_id"].GetComponent<UIInput>().value;
            if(string.IsNullOrEmpty(name) || string.IsNullOrEmpty(id) || name == "请输入真实姓名" || id == "请输入身份证号")
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "身份信息有误，请正确输入信息");
                return;
            }
            // The form stays open after sending, so each further tap sends another request.
            loginService.SendRealName(name, id);
        }

        /// <summary>
        /// Overrides the base depth with the fixed value 1001.
        /// </summary>
        public override int depth()
        {
            return 1001;
        }
    }
}
