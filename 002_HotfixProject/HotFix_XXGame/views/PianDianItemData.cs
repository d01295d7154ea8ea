/*
 * Carries two values, mpid and hasWodi, with no logic of its own.
 */
using CoolFramework;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class PianDianItemData
    {
        public int mpid;
        public bool hasWodi;
    }
}
