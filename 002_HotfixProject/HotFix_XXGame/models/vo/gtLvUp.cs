using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 自己血统等级表
    /// </summary>
    public class gtLvUp
    {
        /// <summary>
        /// key
        /// </summary>
        public int Key;
        /// <summary>
        /// 计算概率值
        /// </summary>
        public int[] mijiNum;
    }
}
