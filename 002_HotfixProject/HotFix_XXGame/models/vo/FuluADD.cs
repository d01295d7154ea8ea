/*
 * Plain row keyed by Key that holds three int values: pj, chenghao and add.
 */
using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    public class FuluADD
    {
        /// <summary>
        /// Key
        /// </summary>
        public int Key;
        public int pj;
        public int chenghao;
        public int add;
    }
}
