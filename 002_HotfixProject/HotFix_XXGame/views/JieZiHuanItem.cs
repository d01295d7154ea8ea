/*
 * A view that only supplies addComponent to attach itself to a GameObject, plus fields for a
 * parent marker, an item and a selected count.
 */
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class JieZiHuanItem : MVCSView
    {
        public static string NAME = "JieZiHuanItem";
        private int inParentTag;//父界面标识

        //道具Vo
        private ItemVO itemVO;
        //已选择的数目
        private int selectCount;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<JieZiHuanItem>();
        }
    }
}
