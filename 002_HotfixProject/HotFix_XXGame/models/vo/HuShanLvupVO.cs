/*
 * Plain level-up row with two id and count array pairs, a cost, and two further int values.
 */
using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    public class HuShanLvupVO
    {
        public int Key;
        public int pro_pow;
        public int[] expendIdArr;
        public int[] expendNumArr;
        public int[] proIdArr;
        public int[] proNumArr;
        public int rmb;
        public int prob;
    }
}
