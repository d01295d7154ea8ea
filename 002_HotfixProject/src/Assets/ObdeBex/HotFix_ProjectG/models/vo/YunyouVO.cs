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
    public class YunyouVO
    {
        public int Key;
        public int time;
        public int timeGL;
        public int baseAward;
        public float[] range;
    }
}
