/*
 * Holds item ids together with needed and held counts, as three separate arrays.
 */
using UnityEngine;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.models.vo
{
    public class CastingNeedVO
    {
        public int[] itemIdArr;
        public int[] itemNumArr;
        public int[] hasItemNumArr;
    }
}
