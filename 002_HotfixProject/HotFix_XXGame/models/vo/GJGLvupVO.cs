/*
 * Plain data record of public int fields and two int arrays, with no methods; the arrays stay null
 * until assigned.
 */
using UnityEngine;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.models.vo
{
    public class GJGLvupVO
    {
        public int Key;
        public int pro_pow;
        public int[] proIdArr;
        public int[] proNumArr;
        public int rmb;
    }
}
