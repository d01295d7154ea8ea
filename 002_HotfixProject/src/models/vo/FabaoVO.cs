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
    /// <summary>
    /// 法宝VO
    /// </summary>
    public class FabaoVO
    {
        public int Key;
        public int build_lv;
        public int lv;
        public int[] itemIdArr;
        public int[] itemNumArr;
        public int item_id;
    }
}
