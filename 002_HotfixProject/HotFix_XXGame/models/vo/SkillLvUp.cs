using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 神通等级VO
    /// </summary>
    public class skillLvUp
    {
        /// <summary>
        /// KEY
        /// </summary>
        public int Key;
        /// <summary>
        /// 升级所须要经验
        /// </summary>
        public int[] exp;
    }
}
