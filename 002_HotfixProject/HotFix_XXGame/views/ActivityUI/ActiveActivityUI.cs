/*
 * Runs the active-award window. At init it copies each award entry from the config dictionary into
 * a list, requests one item view per entry under the grid, lays the grid out and asks the activity
 * service for current active data. A hint label counts down to the model's refresh time against
 * the server time and is rewritten about once a second from Update. When the award-update event
 * arrives, each held entry resets its state. Clicking the mask destroys the window.
 */
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views.ActivityUI
{
    public class ActiveActivityUI : MVCSView
    {
        public static string NAME = "ActiveActivityUI";
        ActivityModel activityModel;
        ConfigModel configModel;
        GameModel gameModel;
        ActivityService activitySevice;

        List<ActiveAward> items;
        /// <summary>
        /// Real time of the last countdown redraw. Because it starts at 0, the first redraw happens
        /// on the first frame after the app has run for a second.
        /// </summary>
        private float time;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<ActiveActivityUI>();
        }

        public override void init()
        {
            this.activityModel = this.getModel(ActivityModel.NAME) as ActivityModel;
            this.activitySevice = this.getService(ActivityService.NAME) as ActivityService;
            this.configModel = this.getModel(ConfigModel.NAME) as ConfigModel;
            this.gameModel = this.getModel(GameModel.NAME) as GameModel;

            this.items = new List<ActiveAward>();

            InitUI();
        }

        void InitUI()
        {
            // Entries are taken in the dictionary's enumeration order, which sets the order of the
            // item views in the grid.
            for (int i = 0;
                i < this.configModel.ActiveAwardDic.Count;
                i++)
            {
                KeyValuePair<int, ActiveAward> kvp = this.configModel.ActiveAwardDic.ElementAt(i);
                int key = kvp.Key;
                ActiveAward vo = kvp.Value;
                items.Add(vo);
            }

            for (int i = 0;
                i < this.items.Count;
                i++)
            {
                ActiveAward item = this.items[i];
                // Each item view is requested through the global create event with the prefab
                // path, the grid as parent, the item view's name and the award entry as its data.
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new models.vo.CreatObjVO("ui_4/Activity/activeItem",
                objDic["obj_grid"].transform,
                ActivityActiveAwardItem.NAME,
                item));
            }
            objDic["obj_grid"].GetComponent<UIGrid>().Reposition();
            // The label shows the remaining time to the model's refresh time, formatted and
            // followed by a fixed suffix; Update rewrites it the same way.
            objDic["obj_txt_hint"].GetComponent<UILabel>().text = unitls.TimeNumToStr.getTimeStr((long)(this.activityModel.activeRefreshTime - this.gameModel.CurrentServerTime)) + "后刷新";
            this.activitySevice.GetActiveData();
        }

        protected override void Update()
        {
            // Example: if time is 10.2 and now is 11.3, the gap is 1.1, so the label is redrawn
            // and time becomes 11.3; a frame at 11.9 then skips the redraw.
            if (Time.realtimeSinceStartup - time >= 1)
            {
                time = Time.realtimeSinceStartup;
                objDic["obj_txt_hint"].GetComponent<UILabel>().text = unitls.TimeNumToStr.getTimeStr((long)(this.activityModel.activeRefreshTime - this.gameModel.CurrentServerTime)) + "后刷新";
            }
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = (UIEventListener.VoidDelegate)OnClose;

            this.addEventListener(GlobalEvent.UPDATA_ACTIVEAWARD, UpdateUI);
        }

        private void UpdateUI(GEvent obj)
        {
            for (int i = 0;
                i < this.items.Count;
                i++)
            {
                this.items[i].ResetState();
            }
        }

        public override void OnRemove()
        {
            // Removes the listener added in OnRegister so that a removed window no longer receives
            // award updates.
            this.removeEventListener(GlobalEvent.UPDATA_ACTIVEAWARD, UpdateUI);
        }

        private void OnClose(GameObject go)
        {
            UnityEngine.GameObject.Destroy(this.gameObject);
        }

        public override int depth()
        {
            return 60;
        }
    }
}
