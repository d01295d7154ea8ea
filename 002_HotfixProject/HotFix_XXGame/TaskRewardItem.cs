/*
 * Reuses the backpack item view as a display-only task reward entry: after the base initialisation
 * it disables the small background's collider, and its registration hooks do nothing.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using HotFix_XXGame.views;


namespace HotFix_XXGame
{
    public class TaskRewardItem : BackpackItem
    {
        public new static string NAME = "TaskRewardItem";
        ConfigModel _configModel;
        GameModel _gameModel;
        int _itemId;
        int _itemCount;
        public override void addComponent(GameObject view)
        {
            // Attaches this subclass rather than the base backpack item, so the overrides below
            // run on the created view.
            view.AddComponent<TaskRewardItem>();
        }
        public override void init()
        {
            base.init();
            // Turning the collider off stops NGUI input on the background.
            objDic["obj_itemBg_small"].GetComponent<BoxCollider>().enabled = false;
            objDic["obj_label_count"].GetComponent<UILabel>().text = objDic["obj_label_count"].GetComponent<UILabel>().text;
        }
        public override void OnRegister()
        {

        }
        public override void OnRemove()
        {

        }
        public override int depth()
        {
            return 120;
        }
    }
}
