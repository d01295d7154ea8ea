using UnityEngine;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 重铸表
    /// </summary>
    public class ReCastingVO
    {
        public int Key;
      
        /// <summary>
        /// 材料id组
        /// </summary>
        public int[] ItemIdArr;
        /// <summary>
        /// 材料数量组
        /// </summary>
        public int[] itemNumArr;
        /// <summary>
        /// 灵石Shiwu_ling
        /// </summary>
        public int[] lingshiNumArr;
    }
}
