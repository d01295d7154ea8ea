/*
 * Plain row keyed by Key with four arrays: glArr, IdArr, minimum counts and maximum counts.
 */
using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    public class YunyouJLVO
    {
        public int Key;
        public int[] glArr;
        public int[] IdArr;
        public int[] minCountArr;
        public int[] maxCountArr;
    }
}
