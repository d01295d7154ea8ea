using UnityEngine;
using HotFix_XXGame.unitls;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 招募魔化升级VO
    /// Talents_levelup.txt
    /// </summary>
    public class ExpVO
    {
        /// <summary>
        /// id
        /// </summary>
        public int Key;
        /// <summary>
        /// 当前总升级经验值
        /// </summary>
        public int all_exp;
        /// <summary>
        /// 当前等级升级经验值
        /// </summary>
        public int exp;
    }
}
