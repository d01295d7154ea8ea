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
namespace HotFix_XXGame.models.vo
{
    public class HuShanLvupVO
    {
        public int Key;
        public int pro_pow;
        public int[] expendIdArr;
        public int[] expendNumArr;
        public int[] proIdArr;
        public int[] proNumArr;
        public int rmb;
        public int prob;
    }
}
