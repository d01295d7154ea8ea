using SimpleJson;
using UnityEngine;
using DG.Tweening;
using ProtoBuf;
using HotFix_XXGame.globals;
using HotFix_XXGame.GenerateProtoc;

namespace HotFix_XXGame.models.vo
{
    public class AlchemyLvupVO
    {
        public int Key;
        public int succ;
        public int[] proIdArr;
        public int[] proNumArr;
        public int rmb;
    }
}
