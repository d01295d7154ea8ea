/*
 * Declares a view type whose only member is its registration name string.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using ILRuntimeMVCS;
using Spine.Unity;
using UnityEngine;
using HotFix_XXGame.models.vo;
using unitls;

namespace HotFix_XXGame.views
{
    public class MapCloudItem : MVCSView
    {
        public static string NAME = "MapCloudItem";
    }
}
