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
    /// 神通等级VO
    /// </summary>
    public class skillLvUp
    {
        /// <summary>
        /// KEY
        /// </summary>
        public int Key;
        /// <summary>
        /// 升级所须要经验
        /// </summary>
        public int[] exp;
    }
}
