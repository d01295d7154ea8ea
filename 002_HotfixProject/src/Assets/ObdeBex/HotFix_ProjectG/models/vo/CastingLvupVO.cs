using SimpleJson;
using UnityEngine;
using DG.Tweening;
using ProtoBuf;
using HotFix_XXGame.globals;
using HotFix_XXGame.GenerateProtoc;

namespace HotFix_XXGame.models.vo
{
    public class CastingLvupVO
    {
        public int Key;
        public int[] proIdArr;
        public int[] proNumArr;
        public int rmb;
        public string UnlockFunction;
        public int[] fuluNum;

    }
}
