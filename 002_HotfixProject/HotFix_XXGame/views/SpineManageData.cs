/*
 * Plain settings holder for a Spine display: size defaults to 100 by 100, position to zero,
 * animation name to "animation".
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using Spine;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class SpineManageData
    {
        public Vector3 Size = new Vector3(100, 100, 1);
        public Vector3 LocalPosition = Vector3.zero;
        public int Order;
        public string animationName = "animation";
        public bool isLoop;

        
    }
}
