/*
 * Holds the email state shared as a model: an unread count and a list of EmailVO entries, both
 * public and written by outside code.
 */
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using System.Collections.Generic;

namespace HotFix_XXGame.models
{
    public class EmailModel : MVCSModel
    {
        public static string NAME = "EmailModel";

        /// <summary>
        /// 未读邮件数量
        /// </summary>
        public int notReadEmailNum = 0;		//修改未读的数量

        /// <summary>
        /// Starts empty, not null, and nothing here keeps notReadEmailNum in step with it.
        /// </summary>
        public List<EmailVO> emailVOList = new List<EmailVO>();			//邮件信息
    }
}
