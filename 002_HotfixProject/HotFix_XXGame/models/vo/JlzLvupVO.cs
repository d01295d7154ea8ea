/*
 * Plain level-up row with a key, an id array and a count array, a cost and an expadd value.
 */
using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 数据表JlzLvupVO
    /// </summary>
    public class JlzLvupVO
    {
        public int Key;
        public int[] proIdArr;
        public int[] proNumArr;
        public int rmb;
        public int expadd;
    }
}
