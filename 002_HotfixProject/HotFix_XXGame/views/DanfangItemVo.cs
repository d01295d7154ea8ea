/*
 * Carries a recipe, its list index and a callback that DanfangItem invokes after setup.
 */
using System;
using HotFix_XXGame.models.vo;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class DanfangItemVo
    {
        public AlchemysVO alchemysVO;
        public int index;
        public Action<GameObject, int> action;

        public DanfangItemVo()
        {
        }
    }
}
