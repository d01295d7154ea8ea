using SimpleJson;
using UnityEngine;
using DG.Tweening;
using ProtoBuf;
using HotFix_XXGame.globals;
using HotFix_XXGame.GenerateProtoc;

namespace HotFix_XXGame.models.vo
{
    public class CastingNeedVO
    {
        public int[] itemIdArr;
        public int[] itemNumArr;
        public int[] hasItemNumArr;
    }
}
