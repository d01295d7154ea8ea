/*
 * Declares WodiMenpaiVO, a plain row with an action type, a relationValue array, a relationship
 * value and GLAdd.
 */
using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 历练VO
    /// </summary>
    public class WodiMenpaiVO
    {
        public int Key;
        public int actionType;
        public int[] relationValue;
        public int relationship;
        public int GLAdd;
    }
}
