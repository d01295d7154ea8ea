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
    public class BackpackLvupVO
    {
        /// <summary>
        /// 等级
        /// </summary>
        public int Key;

        /// <summary>
        /// 容量
        /// </summary>
        public int rongliang;

        /// <summary>
        /// id
        /// </summary>
        public int[] proIdArr;

        /// <summary>
        /// 数量
        /// </summary>
        public int[] proNumArr;

        /// <summary>
        /// 花费
        /// </summary>
        public int rmb;

    }
}
