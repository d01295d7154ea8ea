/*
 * Defines plain holders for floating text messages, one of them pairing an id with its message
 * text; ToolModel has no members.
 */
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;

namespace HotFix_XXGame.models
{
    #region 飘字

    /// <summary>
    /// 飘字信息
    /// </summary>
    public class ledMsg
    {
        public int Key;
        public string msg;
        public int sw;
        public string desc;
    }

    /// <summary>
    /// 飘字信息从表格中读取
    /// </summary>
    public class LEDHintData
    {
        public int id;
        public string msg;

        public LEDHintData(int id, string msg)
        {
            this.id = id;
            this.msg = msg;
        }
    }

    #endregion

    internal class ToolModel
    {
    }
}
