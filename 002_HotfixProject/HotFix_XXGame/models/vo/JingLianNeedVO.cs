/*
 * Holds item ids with held and needed counts, stored as three separate int arrays.
 */
using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    public class JingLianNeedVO
    {
        public int[] id;
        public int[] haveNum;//传进来背包的值
        public int[] needNum;//Tips里面的值
    }
}
