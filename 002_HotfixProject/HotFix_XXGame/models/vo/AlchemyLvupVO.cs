/*
 * Plain level-up row holding id and count arrays plus integer values.
 */
using UnityEngine;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.models.vo
{
    public class AlchemyLvupVO
    {
        public int Key;
        public int succ;
        public int[] proIdArr;
        public int[] proNumArr;
        public int rmb;
    }
}
