/*
 * Hub window for the activities. Opening it resets the activity model, requests active and level
 * data and sets MainUIView.doNotMove. Each of its three entry buttons requests a sub-window on the
 * UI canvas through the global create event. Red dots on the three entries follow the service's
 * checks for active, level and days data. Closing the window re-enables map touch, signals the
 * activity red-point event, clears doNotMove and destroys the window.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views.ActivityUI
{
    public class ActivityMainUI : MVCSView
    {
        public static string NAME = "ActivityMainUI";

        ActivityModel model;
        ActivityService activitySevice;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<ActivityMainUI>();
        }

        public override void init()
        {
            this.model = this.getModel(ActivityModel.NAME) as ActivityModel;
            this.activitySevice = this.getService(ActivityService.NAME) as ActivityService;

            // The model is reset before the active and level data requests are sent.
            this.model.init();
            this.activitySevice.GetActiveData();
            this.activitySevice.GetLevelData();
            MainUIView.doNotMove = true;
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_back"]).onClick = (UIEventListener.VoidDelegate)Close;
            // The three entries open, in order, the level-target, active-award and sign-in
            // windows, all parented to the UI canvas.
            UIEventListener.Get(objDic["obj_ActivityItem1"]).onClick = (UIEventListener.VoidDelegate)OpenLevel;
            UIEventListener.Get(objDic["obj_ActivityItem2"]).onClick = (UIEventListener.VoidDelegate)OpenActive;
            UIEventListener.Get(objDic["obj_ActivityItem3"]).onClick = (UIEventListener.VoidDelegate)OpenSignIn;

        }

        public override void OnRemove()
        {
        }

        private void OpenLevel(GameObject go)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/Activity/TargetActivity",
            uiCanvas.transform,
            TargetActivityUI.NAME));

        }

        private void OpenActive(GameObject go)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/Activity/ActiveActivity",
                uiCanvas.transform,
                ActiveActivityUI.NAME));
        }

        private void OpenSignIn(GameObject go)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/Activity/XSSignin",
                uiCanvas.transform,
                XSSigninUI.NAME));
        }

        private void Close(GameObject go)
        {
            // Restores map touch and, below, clears the doNotMove flag that init set, before the
            // window is destroyed.
            dispatchEvent(GlobalEvent.MAP_TOUCH, true);
            this.dispatchEvent(GlobalEvent.MAIN_UI_RED_POINT_ACTIVITY);
            MainUIView.doNotMove = false;
            UnityEngine.GameObject.Destroy(this.gameObject);
        }

        public override int depth()
        {
            // The sub-windows opened from here return 60, so they sit above this hub.
            return 50;
        }

        protected override void ShowRedPoint()
        {
            // Each dot is shown only while the matching service check returns true.
            objDic["obj_redPoint_1"].SetActive(this.activitySevice.HasActiveDataRedPoint());
            objDic["obj_redPoint_2"].SetActive(this.activitySevice.HasLevelDataRedPoint());
            objDic["obj_redPoint_3"].SetActive(this.activitySevice.HasDaysDataRedPoint());
        }
    }

}
