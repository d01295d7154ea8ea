/*
 * Declares a GTBase subclass with no members, so it behaves exactly as GTBase does.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.views;
using ILRuntimeMVCS;

using Spine.Unity;
using UnityEngine;

namespace HotFix_XXGame.services
{
    public class FB20 : GTBase
    {
    }
}
