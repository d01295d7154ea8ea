/*
 * Plain row of three ints, Key, dj and money, with no methods or derived values.
 */
using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 赎回VO
    /// </summary>
    public class WodiShuhuiVO
    {
        public int Key;
        public int dj;
        public int money;
    }
}
