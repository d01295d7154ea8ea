using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    public class jinglian
    {
        /// <summary>
        /// id
        /// </summary>
        public int Key;
        /// <summary>
        /// itemid
        /// </summary>
        public int item_id;
        /// <summary>
        /// 属性集合
        /// </summary>
        public int[] pro_id;
        /// <summary>
        /// 属性个数
        /// </summary>
        public int[] pro_num;
        /// <summary>
        /// 1神秘的吞食者 2煎药神炉 3荒境谷仓
        /// </summary>
        public int type;
        /// <summary>
        /// 1 草药 2 药品
        /// </summary>
        public int classify;
    }
}
