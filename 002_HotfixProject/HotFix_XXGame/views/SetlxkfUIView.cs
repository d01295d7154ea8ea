/*
 * A fixed panel opened from settings: init sets MainUIView.doNotMove, and its only button destroys
 * the panel and clears the flag again.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using Spine.Unity;
using System;
using UnityEngine;

namespace HotFix_XXGame.views
{
    class SetlxkfUIView : MVCSView
    {
        public static string NAME = "SetlxkfUIView";
        public override void addComponent(GameObject view)
        {
            view.AddComponent<SetlxkfUIView>();
        }

        public override void init()
        {
            MainUIView.doNotMove = true;
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_xxx"]).onClick = closeUI;
        }

        private void closeUI(GameObject go)
        {
            UnityEngine.Object.Destroy(gameObject);
            MainUIView.doNotMove = false;
        }
        public override int depth()
        {
            // Returns 201, above the settings panel's 200 and the same value CodeUIView uses.
            return 201;
        }
    }
}
