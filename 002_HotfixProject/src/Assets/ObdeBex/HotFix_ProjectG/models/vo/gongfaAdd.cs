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
    /// 功法加成
    /// </summary>
    public class gongfaAdd
    {
        /// <summary>
        /// 功法加成
        /// </summary>
        public int Key;
        /// <summary>
        /// 功法数量
        /// </summary>
        public int num;
        /// <summary>
        /// 能增加的hp
        /// </summary>
        public int add;
    }
}
