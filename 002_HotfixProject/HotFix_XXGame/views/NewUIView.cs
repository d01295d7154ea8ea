/*
 * Runs a two-step setup screen: the player first picks one of two sex options and confirms, then
 * types a name that is checked before being saved to GameModel. init hides the name step and
 * selects option 1. sexOKHandler swaps the visible step by changing panel alpha rather than
 * activating objects. okHandler validates the name, writes sex, head picture and name into
 * GameModel, asks XSYDService to send the creation message, requests the main UI and destroys this
 * view's GameObject.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using System;
using System.Text;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class NewUIView : MVCSView
    {
        public static string NAME = "NewUIView";
        /// <summary>
        /// Current choice, 1 or 2; okHandler copies it into GameModel and builds the head picture
        /// key from it.
        /// </summary>
        private int sex = 1;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<NewUIView>();
        }

        public override void init()
        {
            // The name step is hidden by alpha only; sexOKHandler makes it visible again.
            objDic["obj_mpname"].GetComponent<UIPanel>().alpha = 0;
            setSex(1);
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_man"]).onClick = manHandler;
            UIEventListener.Get(objDic["obj_woman"]).onClick = womanHandler;
            UIEventListener.Get(objDic["obj_sexOKBtn"]).onClick = sexOKHandler;
            UIEventListener.Get(objDic["obj_Input"]).onClick = inputHandler;
            UIEventListener.Get(objDic["obj_ok"]).onClick = okHandler;
        }

        public override void OnRemove()
        {
            
        }

        private void sexOKHandler(GameObject btn)
        {
            objDic["obj_sex"].GetComponent<UIPanel>().alpha = 0;
            objDic["obj_mpname"].GetComponent<UIPanel>().alpha = 1;
        }

        private void manHandler(GameObject btn)
        {
            setSex(1);
        }

        private void womanHandler(GameObject btn)
        {
            setSex(2);
        }

        private void setSex(int _sex)
        {
            sex = _sex;
            // Any value other than 1 shows the second marker; the shown callers pass only 1 or 2.
            if (sex == 1)
            {
                objDic["obj_choose1"].GetComponent<UISprite>().alpha = 1;
                objDic["obj_choose2"].GetComponent<UISprite>().alpha = 0;
            }
            else
            {
                objDic["obj_choose1"].GetComponent<UISprite>().alpha = 0;
                objDic["obj_choose2"].GetComponent<UISprite>().alpha = 1;
            }
        }

        private void inputHandler(GameObject btn)
        {
            // Clears the label only while it still shows the placeholder prompt, so text the
            // player has typed is kept.
            if (objDic["obj_name"].GetComponent<UILabel>().text == "请输入您的门派名")
            {
                objDic["obj_name"].GetComponent<UILabel>().text = "";
            }
        }

        private void okHandler(GameObject btn)
        {
            var t = objDic["obj_name"].GetComponent<UILabel>().text;
            // Both an empty label and the untouched placeholder count as no name.
            if (t == "" || t == "请输入您的门派名")
            {
                string e = "门派名称不能为空";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, e);
                return;
            }

            var buff = System.Text.Encoding.UTF8.GetBytes(t);
            // Limits use UTF-8 byte length, where each Chinese character is 3 bytes: 24 bytes is 8
            // such characters, and 3 bytes or fewer (one Chinese character, or up to three ASCII
            // letters) is too short; two Chinese characters give 6 bytes and pass.
            if (buff.Length > 24)
            {
                string e = "门派名称不可超过8个中文字";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, e);
                return;
            }
            if (buff.Length <= 3)
            {
                string e = "门派名称不可少于2个中文字";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, e);
                return;
            }
            var model = (ConfigModel)getModel(ConfigModel.NAME);
            if (model.IsHasCloseWord(t))
            {
                string w = "门派名称中包含非法关键字";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, w);
                return;
            }
            GameModel mo = (GameModel)getModel(GameModel.NAME);
            // The model is filled before sendCreatMenPaiMsg, which is passed no values of its own;
            // headPic becomes "head_1" or "head_2".
            mo.sex = sex;
            mo.headPic = "head_" + sex;
            mo.mpName = t;

            var service = (XSYDService)getService(XSYDService.NAME);
            service.sendCreatMenPaiMsg();

            dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/mainui/mainUI",
                uiCanvas.transform, MainUIView.NAME, null, true));

            // Removes this setup screen once the main UI has been requested.
            UnityEngine.Object.Destroy(gameObject);
        }

        protected override void gameUpdate()
        {
        }

        public override int depth()
        {
            return 100;
        }
    }
}
