/*
 * Plain data record with no methods; its arrays and object fields stay null until assigned, and
 * readers must cast the object fields back.
 */
using UnityEngine;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.models.vo
{
    public class LvupNeedVO
    {
        public int[] proIdArr;
        public int[] proNumArr;
        public int[] hasProNumArr;
        public int rmb;
        public int bq_rmb;
        public int has_rmb;
        public GlobalBuildIndex buildIndex;
        public object obj;
        public object obj2;
    }
}
