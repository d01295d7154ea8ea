using UnityEngine;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 铸器map表
    /// </summary>
    public class CastingMapVO
    {
        public int Key;
        /// <summary>
        /// 大殿建筑等级
        /// </summary>
        public int build_lv;
        /// <summary>
        /// 等级
        /// </summary>
        public int lv;
        /// <summary>
        /// 材料id组
        /// </summary>
        public int[] itemIdArr;
        /// <summary>
        /// 材料数量组
        /// </summary>
        public int[] itemNumArr;
        public int[] item_id;
        /// <summary>
        /// 失败材料id组
        /// </summary>
        public int[] lose_item_id;
        /// <summary>
        /// 1武器map 2铠甲 3饰品
        /// </summary>
        public int type;
    }
}
