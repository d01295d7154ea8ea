/*
 * Level-target activity window. At init it sets MainUIView.doNotMove, requests one level item view
 * for each entry in the config's level-award dictionary under the grid, then lays the grid out.
 * Clicking the mask re-enables map touch, clears doNotMove and destroys the window. The
 * level-award update event is routed to RefreshUI.
 */
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views.ActivityUI
{
    public class TargetActivityUI : MVCSView
    {
        public static string NAME = "TargetActivityUI";

        ActivityService activityService;
        ActivityModel activityModel;
        ConfigModel configModel;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<TargetActivityUI>();
        }

        public override void init()
        {
            this.activityModel = this.getModel(ActivityModel.NAME) as ActivityModel;
            this.configModel = this.getModel(ConfigModel.NAME) as ConfigModel;
            this.activityService = this.getService(ActivityService.NAME) as ActivityService;
            MainUIView.doNotMove = true;

            // Items follow the dictionary's enumeration order, and each receives its level-award
            // entry as data.
            for (int i = 0;
                i < this.configModel.LevelAwardDic.Count;
                i++)
            {
                KeyValuePair<int , LevelAward> kvp = this.configModel.LevelAwardDic.ElementAt(i);
                LevelAward vo = kvp.Value;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/Activity/levelActItem",
                    objDic["obj_grid"].transform,
                    LevelActItem.NAME,
                    vo));
            }

            // Reposition runs after all create requests have been dispatched, so the grid lays out
            // the items added to it.
            objDic["obj_grid"].GetComponent<UIGrid>().Reposition();
            
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = (UIEventListener.VoidDelegate)OnClose;

            this.addEventListener(GlobalEvent.UPDATA_LEVELAWARD, RefreshUI);
        }

        private void RefreshUI(GEvent obj)
        {
            
        }

        public override void OnRemove()
        {
        }

        private void OnClose(GameObject go)
        {
            dispatchEvent(GlobalEvent.MAP_TOUCH, true);
            // Clearing doNotMove undoes the setting made in init.
            MainUIView.doNotMove = false;
            UnityEngine.GameObject.Destroy(this.gameObject);
        }

        public override int depth()
        {
            // Depth 60 places this window above the activity hub, which uses 50.
            return 60;
        }
    }
}
