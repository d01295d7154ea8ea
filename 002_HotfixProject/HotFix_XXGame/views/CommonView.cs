/*
 * Lets a caller run its own setup code on a newly created view object: the data handed to
 * CommonView may be a CommonBackFun, and init invokes its callback with the view's GameObject.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using ILRuntimeMVCS;
using System;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class CommonBackFun
    {
        public Action<GameObject> backFun;
        public CommonBackFun(Action<GameObject> backFun)
        {
            this.backFun = backFun;
        }
    }

    public class CommonView : MVCSView
    {
        public static string NAME = "CommonView";

        public override void addComponent(GameObject view)
        {
            view.AddComponent<CommonView>();
        }

        public override void init()
        {
            // The as cast yields null for any other data type, so the callback is skipped instead
            // of throwing.
            CommonBackFun commonBackFun =data as CommonBackFun;
            if (commonBackFun != null)
            {
                commonBackFun.backFun(this.gameObject);
            }
        }

        public override void OnRegister()
        {
        }

        public override void OnRemove()
        {
        }
    }
}
