using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 突破VO
    /// </summary>
    public class TupoVO
    {
        public int Key;
        /// <summary>
        /// 突破时间
        /// </summary>
        public int time;
        /// <summary>
        /// 进行突破的最大概率
        /// </summary>
        public int realGLUp;
        /// <summary>
        /// 妖魂品阶对应的基础概率
        /// </summary>
        public int[] baseGLArr;
        /// <summary>
        /// 妖宠品阶(0-普通/ 1-精英/ 2-逸品/ 3-稀世)
        /// </summary>
        public int yaoPJ;
        /// <summary>
        /// 进行突破的区间
        /// </summary>
        public int[] tpRangeArr;
        /// <summary>
        /// 突破后的能力变化
        /// </summary>
        public int[] yaoTsArr;
    }
}
