using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// Key	dj 称号等级	sldlv 生辣蒸等级	sldname 生辣蒸名	needexp 生辣蒸消耗经验值	wgdj 生辣蒸等级对应称号等级	pro_num 属性加成	citizennum 可拥有的国民上限
    /// </summary>
    public class fuluSLD
    {
        /// <summary>
        /// Key
        /// </summary>
        public int Key;
        /// <summary>
        /// 称号等级
        /// </summary>
        public int djj;
        public int chenghao;//称号id
        /// <summary>
        /// 生辣蒸等级
        /// </summary>
        public int sldLV;
        /// <summary>
        /// 生辣蒸消耗经验值
        /// </summary>
        public int needExp;
    }
}
