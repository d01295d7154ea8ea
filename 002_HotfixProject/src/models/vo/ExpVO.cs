using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using UnityEngine;
using DG.Tweening;
using ProtoBuf;
using HotFix_XXGame.unitls;
using HotFix_XXGame.globals;
using HotFix_XXGame.GenerateProtoc;
namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 招募魔化升级VO
    /// Talents_levelup.txt
    /// </summary>
    public class ExpVO
    {
        /// <summary>
        /// id
        /// </summary>
        public int Key;
        /// <summary>
        /// 当前总升级经验值
        /// </summary>
        public int all_exp;
        /// <summary>
        /// 当前等级升级经验值
        /// </summary>
        public int exp;
    }
}
