using UnityEngine;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 铸器品阶表
    /// </summary>
    public class TopCastingVO
    {

        public int id;
        /// <summary>
        /// 大殿建筑等级
        /// </summary>
        public int build_lv;
        public int pro;
        /// <summary>
        /// 材料id组
        /// </summary>
        public int[] itemIdArr;
        /// <summary>
        /// 材料数量组
        /// </summary>
        public int[] itemNumArr;
        public int time;
        public int[] item_id;
        public int[] loseItemId;
        public int[] succArr;
    }
}
