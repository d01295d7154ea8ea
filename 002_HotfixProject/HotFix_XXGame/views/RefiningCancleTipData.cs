/*
 * Groups two alchemy records and two integer counts into one object with public fields and no
 * logic of its own.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.globals;
using HotFix_XXGame.services;

namespace HotFix_XXGame.views
{
    public class RefiningCancleTipData {
        public AlchemyNeedVO AlchemyNeedVo;//需求结构vo
        public AlchemysVO AlchemysVo;//需求配方vo
        public int SuccNum;//成功次数
        public int LessNumm;//剩余炼制次数
    }
}
