using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 声望兑换VO
    /// </summary>
    public class HuShanExpendVO
    {
        /// <summary>
        /// 兑换等级
        /// </summary>
        public int lv;

        /// <summary>
        /// 兑换类型
        /// </summary>
        public int[] expendIdArr;

        /// <summary>
        /// 兑换数量（个）
        /// </summary>
        public int[] expendNumArr;
    }
}
