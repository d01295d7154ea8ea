using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 符咒VO
    /// </summary>
    public class FuluVO
    {
        /// <summary>
        /// key
        /// </summary>
        public int Key;

        /// <summary>
        /// 主公堂等级
        /// </summary>
        public int build_lv;

        /// <summary>
        /// 符咒等级
        /// </summary>
        public int lv;

        /// <summary>
        /// 材料id数组
        /// </summary>
        public int[] itemIdArr;

        /// <summary>
        /// 加成材料数量数组
        /// </summary>
        public int[] itemNumArr;
        /// <summary>
        /// 符咒id
        /// </summary>
        public int item_id;
    }
}
