using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using UnityEngine;
using SimpleJson;
using DG.Tweening;
using ProtoBuf;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
using HotFix_XXGame.GenerateProtoc;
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
            probability /= 100;
            return this;
        }
    }
}
