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
    /// <summary>
    /// 侵略力VO
    /// </summary>
    public class WodiQianli
    {
        public int Key;
        public int[] randomArr;
    }
}
