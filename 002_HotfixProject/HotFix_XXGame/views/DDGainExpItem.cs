/*
 * Registers itself as a view at depth 12 and nothing more: init, OnRegister, OnRemove and updateUI
 * have empty bodies, so it reads no data and binds no widgets.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views {
    /// <summary>
    /// 奖励信息条目
    /// </summary>
    public class DDGainExpItem : MVCSView
    {
        public static string NAME = "DDGainExpItem";




        public override void addComponent(GameObject view)
        {
            view.AddComponent<DDGainExpItem>();
        }
        public override void init()
        {
        }
        public override void OnRegister()
        {
        }
        public override void OnRemove()
        {
        }
        public override int depth() {
            return 12;
        }
        private void updateUI() {

        }
    }
}
