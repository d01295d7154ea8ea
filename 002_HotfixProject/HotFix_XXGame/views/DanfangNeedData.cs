/*
 * Carries an ItemVO together with two counts, hasNum and needNum, as one plain data object.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using HotFix_XXGame.globals;
using HotFix_XXGame.services;

namespace HotFix_XXGame.views
{
    public class DanfangNeedData {
        public ItemVO itemVO;
        public int hasNum;
        public int needNum;
    }
}
