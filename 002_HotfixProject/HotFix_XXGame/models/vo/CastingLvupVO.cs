/*
 * Plain level-up row that pairs id and count arrays with a cost, an unlock string and an int
 * array.
 */
using UnityEngine;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.models.vo
{
    public class CastingLvupVO
    {
        public int Key;
        public int[] proIdArr;
        public int[] proNumArr;
        public int rmb;
        public string UnlockFunction;
        public int[] fuluNum;

    }
}
