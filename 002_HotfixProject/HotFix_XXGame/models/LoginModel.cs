/*
 * Supplies the fixed security-question prompts, keyed 1 to 5 and filled in init, plus a plain
 * holder for a user's id, name and password.
 */
using ILRuntimeMVCS;
using System.Collections.Generic;

namespace HotFix_XXGame.models
{
    class LoginModel : MVCSModel
    {
        public static string NAME = "LoginModel";

        /// <summary>
        /// 密保题列表
        /// </summary>
        public Dictionary<int, string> questionList = new Dictionary<int, string>();

        public override void init()
        {
            // Add throws on a duplicate key, so init runs once per instance.
            questionList.Add(1, "你父亲的名字是");
            questionList.Add(2, "你母亲的名字是");
            questionList.Add(3, "你就读的小学名字是");
            questionList.Add(4, "你最喜欢的明星是");
            questionList.Add(5, "你的家乡是");
            
        }
    }

    public class UserLoginData
    {
        public int id;
        public string user;
        public string pwd;
    }
}
