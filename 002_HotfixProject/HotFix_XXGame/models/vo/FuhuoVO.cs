using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 孵化VO
    /// </summary>
    public class FuhuoVO
    {
        /// <summary>
        /// Key
        /// </summary>
        public int Key;
        /// <summary>
        /// 战力加成
        /// </summary>
        public int jj;
        /// <summary>
        /// 孵化药的等级
        /// </summary>
        public int yaoLv;
        /// <summary>
        /// 孵化120时间除以1为120次
        /// </summary>
        public int time;
        /// <summary>
        /// 孵化药成功概率
        /// </summary>
        public int jy;
        /// <summary>
        /// 对应逸品宠物的概率
        /// </summary>
        public int tpGL;
    }
}
