/*
 * Plain table row of integer values for one action, including op, zhiwei, two cooldowns, an award
 * and several GL values. Nothing here computes or checks them.
 */
using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 历练结果VO
    /// </summary>
    public class WodiActionVO
    {
        public int Key;
        public int op;
        public int zhiwei;
        public int doubleValue;
        public int cd;
        public int extraCd;
        public int award;
        public int successGL;
        public int dingGL;
        public int kouyaGL;
        public int dieGL;
        public int panbianGL;
        public int dieForeverGL;
        public int guanxiFall;
    }
}
