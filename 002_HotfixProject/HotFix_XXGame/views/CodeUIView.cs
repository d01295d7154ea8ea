/*
 * A code-entry panel: init sets the shared MainUIView.doNotMove flag, and OnRegister wires a close
 * button and a submit button. Both paths end in closeUI, which destroys the panel and clears the
 * flag again.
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
    class CodeUIView : MVCSView
    {
        public static string NAME = "CodeUIView";
        public override void addComponent(GameObject view)
        {
            view.AddComponent<CodeUIView>();
        }

        public override void init()
        {
            MainUIView.doNotMove = true;
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_xxx"]).onClick = closeUI;
            UIEventListener.Get(objDic["obj_sub_btn"]).onClick = subCode;
        }

        private void closeUI(GameObject go)
        {
            UnityEngine.Object.Destroy(gameObject);
            MainUIView.doNotMove = false;
        }

        private void subCode(GameObject go)
        {
            Debug.Log(objDic["obj_inputcode"].GetComponent<UIInput>().value);
            // Submitting only logs the typed value. It then reuses closeUI, so the doNotMove flag
            // is released the same way as on a plain close.
            closeUI(go);
        }

        public override int depth()
        {
            return 201;
        }
    }
}
