/*
 * Holds only the NAME key for a dialog view and is marked Obsolete; it has no behaviour of its
 * own.
 */
using System;
using UnityEngine;
using ILRuntimeMVCS;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.models;
using HotFix_XXGame.globals;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.views
{
    [Obsolete]
    public class DialogUIView : MVCSView
    {
        //UI的名称
        public static string NAME = "DialogUIView";
    }
}
