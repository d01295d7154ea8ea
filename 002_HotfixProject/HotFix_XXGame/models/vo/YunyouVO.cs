/*
 * Plain row keyed by Key with a time, a timeGL, a baseAward and a float range array.
 */
using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    public class YunyouVO
    {
        public int Key;
        public int time;
        public int timeGL;
        public int baseAward;
        public float[] range;
    }
}
