/*
 * Declares a view type that holds only its NAME identifier and adds no behaviour of its own.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using UnityEngine;
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// 道具界面
    /// </summary>
    public class ShopBuyUIView : MVCSView
    {

        public static string NAME = "ShopBuyUIView";
      

    }
}
