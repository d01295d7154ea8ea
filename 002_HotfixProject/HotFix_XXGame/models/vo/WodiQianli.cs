/*
 * Plain row that maps Key to a randomArr int array and contains no logic.
 */
using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 侵略力VO
    /// </summary>
    public class WodiQianli
    {
        public int Key;
        public int[] randomArr;
    }
}
