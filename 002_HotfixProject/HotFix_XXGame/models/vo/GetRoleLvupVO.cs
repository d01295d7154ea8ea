using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 数据表变动：GetRoleLvupVO
    /// </summary>
    public class GetRoleLvupVO
    {
        /// <summary>
        /// 主公等级
        /// </summary>
        public int Key;

        /// <summary>
        /// 根据招募点id生成的技能随机数
        /// </summary>
        public int[] randomArr;

        /// <summary>
        /// 根据技能随机数生成的reward_1~13
        /// </summary>
        public int[] proIdArr;

        /// <summary>
        /// 根据技能随机数生成的num_1~13
        /// </summary>
        public int[] proNumArr;

        /// <summary>
        /// 招募单价
        /// </summary>
        public int rmb;
    }
}
