/*
 * Bundles a callback that takes one object with two ItemVO references, curItemVo and beforeItemVo,
 * as one data object.
 */
using System;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.views
{
    public class FumoConfirmPopupData
    {
        public Action<object> sureCB;

        public ItemVO curItemVo;
        public ItemVO beforeItemVo;
    }

}
