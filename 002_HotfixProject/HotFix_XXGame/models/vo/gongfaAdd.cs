using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 功法加成
    /// </summary>
    public class gongfaAdd
    {
        /// <summary>
        /// 功法加成
        /// </summary>
        public int Key;
        /// <summary>
        /// 功法数量
        /// </summary>
        public int num;
        /// <summary>
        /// 能增加的hp
        /// </summary>
        public int add;
    }
}
