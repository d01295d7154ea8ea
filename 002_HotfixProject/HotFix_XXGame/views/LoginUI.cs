/*
 * Runs a login screen that holds three panels in one object: login, forgotten password and
 * registration. SetShowUI switches between them and records in BacktrackingIndex where Back should
 * lead. Inputs are checked before anything leaves the view; a check that fails raises a toast
 * event and stops. Valid logins are saved to LocalData and GameModel and then signalled by event,
 * while registration and password changes go through LoginService. The register and forget panels
 * share one selected question id, and the view destroys itself when a USER_LOGIN event arrives.
 */
using HotFix_XXGame.models;
using HotFix_XXGame.globals;
using HotFix_XXGame.services;
using ILRuntimeMVCS; 
using HotFix_XXGame.unitls;
using UnityEngine; 

namespace HotFix_XXGame.views
{
    public class LoginUI : MVCSView
    {
        public static string NAME = "LoginUI";
        
        /// <summary>
        /// Inputs that still equal these prompt strings are treated as empty, because the field was
        /// never edited.
        /// </summary>
        private readonly string startValue1 = "请输入您的账号";
        private readonly string startValue2 = "请输入您的密码";

        private LoginService loginService;
        private LoginModel   loginModel;
        
        /// <summary>
        /// Holds the security question chosen in either panel, read from the last character of the
        /// clicked button's name. A value of 0 means nothing has been chosen yet. The value is not
        /// cleared when the panel changes, so a choice made on one panel carries over to the other.
        /// </summary>
        private int _questionID; 
        private int BacktrackingIndex;//返回索引  0回到非停服状态  1回到登录界面
        public override void addComponent(GameObject view)
        {
            view.AddComponent<LoginUI>();    
        }

        /// <summary>
        /// Services and models are looked up before any handler can run, and the view always opens
        /// on the login panel.
        /// </summary>
        public override void init()
        {
            loginService = getService(LoginService.NAME) as LoginService;
            loginModel   = getModel(LoginModel.NAME)     as LoginModel;

            SetShowUI(1);
        }

        /// <summary>
        /// Each key must exist in objDic, or the lookup throws. Both the question field and its
        /// arrow button toggle the same dropdown list.
        /// </summary>
        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_close"]).onClick       = Close;
            UIEventListener.Get(objDic["obj_back"]).onClick        = Back;
            UIEventListener.Get(objDic["obj_login_btn"]).onClick   = ReqLogin;
            UIEventListener.Get(objDic["obj_login_regBtn"]).onClick= ShowRegister;
            UIEventListener.Get(objDic["obj_register_question"]).onClick= ShowRegisterQuesList;
            UIEventListener.Get(objDic["obj_register_btn"]).onClick = SendRegisterUser;
            UIEventListener.Get(objDic["obj_Rquestion1"]).onClick      = SelecetRegisterQues;
            UIEventListener.Get(objDic["obj_Rquestion2"]).onClick      = SelecetRegisterQues;
            UIEventListener.Get(objDic["obj_Rquestion3"]).onClick      = SelecetRegisterQues;
            UIEventListener.Get(objDic["obj_Rquestion4"]).onClick      = SelecetRegisterQues;
            UIEventListener.Get(objDic["obj_Rquestion5"]).onClick      = SelecetRegisterQues;

            UIEventListener.Get(objDic["obj_Rquestion_btn"]).onClick   = ShowRegisterQuesList;
            
            
            UIEventListener.Get(objDic["obj_login_forgetPwdBtn"]).onClick=ShowForget;
            UIEventListener.Get(objDic["obj_fquestion1"]).onClick        = SelecetForgetQues;
            UIEventListener.Get(objDic["obj_fquestion2"]).onClick        = SelecetForgetQues;
            UIEventListener.Get(objDic["obj_fquestion3"]).onClick        = SelecetForgetQues;
            UIEventListener.Get(objDic["obj_fquestion4"]).onClick        = SelecetForgetQues;
            UIEventListener.Get(objDic["obj_fquestion5"]).onClick        = SelecetForgetQues;
            UIEventListener.Get(objDic["obj_fquestion_btn"]).onClick     = ShowForgetQuesList; 
            
            UIEventListener.Get(objDic["obj_forget_question"]).onClick   = ShowForgetQuesList;
            UIEventListener.Get(objDic["obj_forget_btn"]).onClick        = ReqChangePwd;

            UIEventListener.Get(objDic["obj_login"]).onClick        = LoginTemp;
            
            
            // This subscription is removed in OnRemove, so the two calls must stay paired.
            addEventListener(GlobalEvent.USER_LOGIN, DestoryThis);
        }
        
        /// <summary>
        /// Index 0 means the login panel is showing, so Back behaves like Close. From the register
        /// or forget panel it returns to login.
        /// </summary>
        public void Back(GameObject btn)
        {
            if(BacktrackingIndex == 0)
            {
                dispatchEvent(GlobalEvent.SHOW_AGAIN_LOGIN);
                Destroy(gameObject);
            }
            else
            {
                SetShowUI(1);
            }
        }
        
        /// <summary>
        /// 1 shows login, 2 shows forget, and any other value shows register. Each branch also sets
        /// BacktrackingIndex and changes the hint sprite.
        /// </summary>
        private void SetShowUI(int index)
        {
            if (index == 1)
            {
                BacktrackingIndex = 0;
                objDic["obj_login_bg"].SetActive(true);
                objDic["obj_forget_bg"].SetActive(false);
                objDic["obj_register_bg"].SetActive(false);
                objDic["obj_hint"].GetComponent<UISprite>().spriteName = "biao_1";
            }
            else if (index == 2)
            {
                BacktrackingIndex = 1;
                objDic["obj_forget_bg"].SetActive(true);
                objDic["obj_login_bg"].SetActive(false);
                objDic["obj_register_bg"].SetActive(false);
                objDic["obj_hint"].GetComponent<UISprite>().spriteName = "biao_5";
            }
            else
            {
                BacktrackingIndex = 1;
                objDic["obj_register_bg"].SetActive(true);
                objDic["obj_forget_bg"].SetActive(false);
                objDic["obj_login_bg"].SetActive(false);
                objDic["obj_hint"].GetComponent<UISprite>().spriteName = "biao_2";
            }
        }
        
        /// <summary>
        /// The checks run in order. An empty or unedited field is rejected first, then any length
        /// outside 6 to 12 inclusive; for example, a five-character name fails the second check.
        /// </summary>
        private void ReqLogin(GameObject go)
        {
            string userName = objDic["obj_login_user"].GetComponent<UIInput>().value;
            string pwd      = objDic["obj_login_pwd"].GetComponent<UIInput>().value;
            bool cando = true;
            string tips = "";
            if(string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(pwd) || userName == startValue1 || pwd == startValue2)
            {
                tips = "账号密码输入有误，请重新输入";
                cando = false;
            }
            else if (userName.Length < 6 || userName.Length > 12 || pwd.Length > 12 || pwd.Length < 6)
            {
                tips = "用户名/密码仅限字符、英文字母、阿拉伯数字，限6-12个字符";
                cando = false;
            }
            if(!cando)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, tips);
                
                return;
            }

            Debug.Log("用户登录信息："+userName);
            // Credentials are stored first, then the event is raised, then the view closes through
            // Close.
            SaveLogin(userName, pwd);
            dispatchEvent(GlobalEvent.WEBSOCKET_CONNECT_COMPLETE);
            Close(null);
        }
        
        
        /// <summary>
        /// Writes the pair to LocalData under fixed keys and mirrors it into GameModel. The direct
        /// cast throws if the model under that name has another type.
        /// </summary>
        private void SaveLogin(string user,string pwd)
        {
            LocalData.SetString("PlayerUserID", user);
            LocalData.SetString("PlayerPassword", pwd);

            GameModel gm = (GameModel) getModel(GameModel.NAME);
            gm.PlayerUserID = user;
            gm.PlayerPassword = pwd;
        }


        private void LoginTemp(GameObject obj)
        {
            dispatchEvent(GlobalEvent.LOGIN_TEMP);
        }
        
        
        /// <summary>
        /// For example, "obj_Rquestion3" yields id 3, which indexes loginModel.questionList[3]. The
        /// list therefore needs entries at 1 to 5, and 0 stays free to mean "none". Picking a
        /// question also collapses the list and resets the arrow.
        /// </summary>
        private void SelecetRegisterQues(GameObject go)
        {
            int id = int.Parse(go.name.Substring(go.name.Length - 1, 1));
            objDic["obj_register_question"].GetComponent<UIInput>().value = loginModel.questionList[id]; 
            objDic["obj_Rquestion_btn"].GetComponent<UISprite>().spriteName = "jiantou";
            objDic["obj_Rquestion_btn"].transform.rotation = Quaternion.Euler(new Vector3(0,0,0));
            objDic["obj_Rquestion_list"].SetActive(false);
            _questionID = id;
        }
        
        /// <summary>
        /// Fields are checked one by one, and only the first failure shows a toast. The answer is
        /// sent without being checked.
        /// </summary>
        private void SendRegisterUser(GameObject go)
        {
            string userName = objDic["obj_register_user"].GetComponent<UIInput>().value;
            string pwd = objDic["obj_register_pwd"].GetComponent<UIInput>().value;
            string pwd2 = objDic["obj_register_pwd2"].GetComponent<UIInput>().value;
            string answer = objDic["obj_register_answer"].GetComponent<UIInput>().value;
            
            if(string.IsNullOrEmpty(userName) || userName == startValue1)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "请输入账号");
                return;
            }
            if (userName.Length < 6 || userName.Length > 12)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "用户名限6-12个字符");
                return;
            }
            
            if(string.IsNullOrEmpty(pwd) || pwd == startValue2)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "请输入密码");
                return;
            }
            if (pwd.Length < 6 || pwd.Length > 12)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "密码限6-12个字符");
                return;
            }
            
            if(string.IsNullOrEmpty(pwd2) || pwd2 == "再次输入密码")
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "请再次输入密码");
                return;
            }
            if(pwd != pwd2)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "两次密码不一致，请重新输入");
                return;
            }

            if (_questionID == 0)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG,"请选择安全问题");
                return;
            }
         
            loginService.SendRegisterUser(userName, pwd, _questionID, answer);
            // The register panel has BacktrackingIndex 1, so this call returns to the login panel
            // rather than closing the view.
            Back(null);
        }
        
        /// <summary>
        /// Opening the list rotates the arrow by 180 degrees and swaps its sprite. Closing it
        /// restores both.
        /// </summary>
        private void ShowRegisterQuesList(GameObject go)
        {
            if(objDic["obj_Rquestion_list"].activeSelf)
            {
                objDic["obj_Rquestion_btn"].GetComponent<UISprite>().spriteName = "jiantou";
                objDic["obj_Rquestion_btn"].transform.rotation = Quaternion.Euler(new Vector3(0,0,0));
                objDic["obj_Rquestion_list"].SetActive(false);
            }
            else
            {
                objDic["obj_Rquestion_btn"].transform.rotation = Quaternion.Euler(new Vector3(0,0,180));
                objDic["obj_Rquestion_btn"].GetComponent<UISprite>().spriteName = "jiantou1";
                objDic["obj_Rquestion_list"].SetActive(true);
            }
        }
        
        private void ShowRegister(GameObject go)
        {
            // SetShowUI sets the same value again, so the result does not depend on this line.
            BacktrackingIndex = 1;
            SetShowUI(3);
        }
        
        private void ShowForget(GameObject go)
        {
            BacktrackingIndex = 1;
            SetShowUI(2); 
        }
        
        private void SelecetForgetQues(GameObject go)
        {
            // The id is parsed from the button name in the same way as in SelecetRegisterQues, and
            // it overwrites the shared _questionID.
            int id = int.Parse(go.name.Substring(go.name.Length - 1, 1));
            objDic["obj_fquestion_list"].SetActive(false);
            objDic["obj_forget_question"].GetComponent<UIInput>().value = loginModel.questionList[id];
            objDic["obj_fquestion_btn"].GetComponent<UISprite>().spriteName = "b";
            _questionID = id;
        }
        
        
        private void ShowForgetQuesList(GameObject go)
        {
             if(objDic["obj_fquestion_list"].activeSelf)
            {
                objDic["obj_fquestion_btn"].GetComponent<UISprite>().spriteName = "jiantou";
                objDic["obj_fquestion_btn"].transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
                objDic["obj_fquestion_list"].SetActive(false);
            }
            else
            {
                objDic["obj_fquestion_btn"].GetComponent<UISprite>().spriteName = "jiantou1";
                objDic["obj_fquestion_btn"].transform.rotation  = Quaternion.Euler(new Vector3(0, 0, 180));
                objDic["obj_fquestion_list"].SetActive(true);
            }
        }
        
        /// <summary>
        /// The question is checked first, then empty or unedited fields, then whether the passwords
        /// match. No length check is made here.
        /// </summary>
        private void ReqChangePwd(GameObject go)
        {
            string userName = objDic["obj_forget_user"].GetComponent<UIInput>().value;
            string pwd = objDic["obj_forget_pwd"].GetComponent<UIInput>().value;
            string pwd2 = objDic["obj_forget_pwd2"].GetComponent<UIInput>().value;
            string question = objDic["obj_forget_question"].GetComponent<UIInput>().value;
            string answer = objDic["obj_forget_answer"].GetComponent<UIInput>().value;

            if (_questionID == 0)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG,"请选择安全问题");
                return;    
            }
            if(string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(pwd) 
                                              || string.IsNullOrEmpty(pwd2) 
                                              || string.IsNullOrEmpty(answer) 
                                              || question == "请选择安全问题" 
                                              || userName == startValue1 || pwd == startValue2 || pwd2 == "再次输入密码")
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG,"用户名/密码仅限字符、英文字母、阿拉伯数字，限6-12个字符。");
                return;
            }
            if(pwd != pwd2)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG,"两次密码不一致，请重新输入");
                return;
            }
            loginService.SendChangePwd(userName, pwd, _questionID, answer);
            // Unlike registration, a successful request closes the whole view instead of returning
            // to the login panel.
            Close(null);
        }
        
        /// <summary>
        /// Handler for USER_LOGIN that removes the view without raising SHOW_AGAIN_LOGIN.
        /// </summary>
        private void DestoryThis(GEvent obj)
        {
            Destroy(gameObject);    
        }
        
        /// <summary>
        /// Shared by the close button, a valid login and a sent password change. It raises
        /// SHOW_AGAIN_LOGIN before destroying the object.
        /// </summary>
        private void Close(GameObject go)
        {
            dispatchEvent(GlobalEvent.SHOW_AGAIN_LOGIN);
            Destroy(gameObject);    
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.USER_LOGIN, DestoryThis);
            
        }
    }
}
