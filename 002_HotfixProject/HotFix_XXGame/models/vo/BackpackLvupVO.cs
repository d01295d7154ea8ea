using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    public class BackpackLvupVO
    {
        /// <summary>
        /// 等级
        /// </summary>
        public int Key;

        /// <summary>
        /// 容量
        /// </summary>
        public int rongliang;

        /// <summary>
        /// id
        /// </summary>
        public int[] proIdArr;

        /// <summary>
        /// 数量
        /// </summary>
        public int[] proNumArr;

        /// <summary>
        /// 花费
        /// </summary>
        public int rmb;

    }
}
