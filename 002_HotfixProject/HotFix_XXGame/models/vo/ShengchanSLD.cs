using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 生产随辣蒸表 SanLaZhengSheng.txt
    /// </summary>
    public class shengchanSLD
    {

        /// <summary>
        /// Key
        /// </summary>
        public int Key;
        /// <summary>
        /// 生产一个随辣蒸所需经验
        /// </summary>
        public int neeExp;
        /// <summary>
        /// 生产随辣蒸所需对性身份等级
        /// </summary>
        public int djj;
    }
}
