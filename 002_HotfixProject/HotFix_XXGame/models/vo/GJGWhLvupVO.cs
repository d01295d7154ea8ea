/*
 * Plain data record of public int fields and two int arrays, with no methods; both arrays default
 * to null.
 */
using UnityEngine;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.models.vo
{
    public class GJGWhLvupVO
    {
        public int Key;
        public int lineId;
        public int pro_lv;
        public int res;
        public int[] proIdArr;
        public int[] proNumArr;
        public int rmb;
    }
}
