/*
 * A dialog container. init requests the NPC, player and button dialog views as children of its own
 * transform and starts with a fully transparent background. START_DIALOG_NPC darkens the
 * background to alpha 0.8, and CLOSE_DIALOG_UI clears it and dispatches MAP_TOUCH with true. A
 * DIALOG_PROGRESS event carrying a TaskJQ shows a labelled bar that gameUpdate fills each frame.
 * When the bar reaches 1, it is reset and the dialog service is told to move on.
 */
namespace HotFix_XXGame.views
{
    using HotFix_XXGame.globals;
    using HotFix_XXGame.models.vo;
    using HotFix_XXGame.services;
    using ILRuntimeMVCS;
    using System;
    using UnityEngine;

    public class DialogAllUIView : MVCSView
    {
        public static string NAME = "DialogAllUIView";
        private DialogService _dialogService;
        private bool _isProgress;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DialogAllUIView>();
        }

        private void CloseUI(GEvent gEvent)
        {
            this.objDic["obj_zsy_bl_bg"].GetComponent<UISprite>().color = new Color(0f, 0f, 0f, 0f);
            base.dispatchEvent(GlobalEvent.MAP_TOUCH, true);
        }

        public override int depth()
        {
            return 20;
        }

        public override void init()
        {
            this._dialogService = base.getService(DialogService.NAME) as DialogService;
            // Resets the progress state before the children are requested, so the bar starts
            // hidden at 0 with an empty label.
            this.InitProgressBar();
            base.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/mapui/Dialog/DialogUINpc", base.transform, DialogUINpcView.NAME, null, false, 1f, new Vector3()));
            base.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/mapui/Dialog/DialogUIMe", base.transform, DialogUIMeView.NAME, null, false, 1f, new Vector3()));
            base.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/mapui/Dialog/DialogUIBtn", base.transform, DialogUIBtnView.NAME, null, false, 1f, new Vector3()));
            this.objDic["obj_zsy_bl_bg"].GetComponent<UISprite>().color = new Color(0f, 0f, 0f, 0f);
        }

        private void ActiveUI(GEvent gEvent)
        {
            this.objDic["obj_zsy_bl_bg"].GetComponent<UISprite>().color = new Color(0f, 0f, 0f, 0.8f);
        }

        private void InitProgressBar()
        {
            this._isProgress = false;
            this.objDic["obj_progress"].SetActive(false);
            this.objDic["obj_progressBar"].GetComponent<UISlider>().value = 0f;
            this.objDic["obj_progressLabel"].GetComponent<UILabel>().text = "";
        }

        private void MapItemActProgress(GEvent gEvent)
        {
            // Events whose data is not a TaskJQ are ignored, leaving the bar hidden and idle.
            TaskJQ data = gEvent.data as TaskJQ;
            if (data != null)
            {
                this.objDic["obj_progressLabel"].GetComponent<UILabel>().text = data.word;
                this.objDic["obj_progress"].SetActive(true);
                this._isProgress = true;
            }
        }

        public override void OnRegister()
        {
            base.addEventListener(GlobalEvent.CLOSE_DIALOG_UI, new Action<GEvent>(this.CloseUI));
            base.addEventListener(GlobalEvent.START_DIALOG_NPC, new Action<GEvent>(this.ActiveUI));
            base.addEventListener(GlobalEvent.DIALOG_PROGRESS, new Action<GEvent>(this.MapItemActProgress));
        }

        public override void OnRemove()
        {
            base.removeEventListener(GlobalEvent.CLOSE_DIALOG_UI, new Action<GEvent>(this.CloseUI));
            base.removeEventListener(GlobalEvent.START_DIALOG_NPC, new Action<GEvent>(this.ActiveUI));
            base.removeEventListener(GlobalEvent.DIALOG_PROGRESS, new Action<GEvent>(this.MapItemActProgress));
        }

        private void ProgressOver()
        {
            // Sets IsTalking to true before calling ToNext, which advances the dialog once the bar
            // is full.
            this._dialogService.IsTalking = true;
            this._dialogService.ToNext();
        }

        protected override void gameUpdate()
        {
            if (this._isProgress)
            {
                if (this.objDic["obj_progressBar"].GetComponent<UISlider>().value < 1f)
                {
                    // Adds deltaTime each frame, so a full bar takes about one second of game
                    // time. For example, at 60 frames per second, roughly 60 steps of about 0.0167
                    // each.
                    this.objDic["obj_progressBar"].GetComponent<UISlider>().value += Time.deltaTime;
                }
                else
                {
                    // Resetting first clears _isProgress, so the bar stops filling. A later
                    // DIALOG_PROGRESS event restarts it from 0.
                    this.InitProgressBar();
                    this.ProgressOver();
                }
            }
        }
    }
}
