/*
 * Level-up table row whose AnalyzeData turns the loaded probability from a percentage into a
 * fraction.
 */
using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    public class DaDianLvupVO : IAnalyzeData
    {
        public int Key;
        public int maxPersonNum;
        public int fate;
        public int fame;
        public int[] proIdArr;
        public int[] proNumArr;
        public int rmb;
        public float probability;
        public string[] constructionName;

        public IAnalyzeData AnalyzeData()
        {
            // Divides in place, so 35 becomes 0.35; each further call divides the value by 100
            // again.
            probability /= 100;
            return this;
        }
    }
}
