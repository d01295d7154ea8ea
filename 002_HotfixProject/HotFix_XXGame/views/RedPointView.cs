/*
 * Attaches a red-dot marker to a RedObj. init stores this GameObject and its own removal method on
 * the RedObj and moves the marker to RedObj.pos, so code holding the RedObj can remove the marker
 * later through removeFun.
 */
using UnityEngine;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
using HotFix_XXGame.unitls;
using UnityEngine.UI;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using UnityEngine.Video;

namespace HotFix_XXGame.views
{
    public class RedPointView : MVCSView
    {
        public static string NAME = "RedPointView";

        RedObj redObj;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<RedPointView>();
        }

        public override void init()
        {
            // A direct cast: any other payload type throws InvalidCastException, and a null one
            // fails on the next line.
            redObj = (RedObj)data;
            redObj.redPoint = base.gameObject;
            redObj.removeFun = removeComponent;
            // The position is local, relative to the parent the marker was created under.
            this.transform.localPosition = redObj.pos;
        }

        public override void OnRegister()
        {
        }

        public override void OnRemove()
        {
        }

        public override int depth()
        {
            return 100 ;
        }

        public void removeComponent()
        {
            Debug.Log("删除自己");
            UnityEngine.GameObject.Destroy(this.gameObject);
        }

        public void clear()
        {

        }
    }
}
