/*
 * Lists the running adventures as AdventureItem rows in one grid and closes when the background
 * mask is clicked. init fetches AdventureModel and builds the rows once; the rows refresh
 * themselves, so gameUpdate here stays empty. The mask also forwards press and release as
 * MAP_TOUCH events, and in the Windows editor a debug panel can force-start an adventure map
 * event.
 */
using System;
using System.Collections.Generic;
using ILRuntimeMVCS;
using HotFix_XXGame.models;
using HotFix_XXGame.services;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.views
{
    public class AdventureMainUIView : MVCSView
    {
        public new static string NAME = "AdventureMainUIView";

        private AdventureModel _adventureModel;

        public override void addComponent(UnityEngine.GameObject view)
        {
            view.AddComponent<AdventureMainUIView>();
        }
        public override int depth()
        {
            return 100;
        }

        public override void init()
        {
            _adventureModel = getModel(AdventureModel.NAME) as AdventureModel;
            InitUI();
        }

        public override void OnRegister()
        {
            // Closing resets MainUIView.doNotMove and turns map touch back on before destroying
            // the view.
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = (UnityEngine.GameObject go) => 
            {
                MainUIView.doNotMove = false;
                dispatchEvent(GlobalEvent.MAP_TOUCH, true);
                UnityEngine.Object.Destroy(base.gameObject);
            };

            // Added with += so it runs alongside any press handler already there; a press sends
            // MAP_TOUCH false and the release sends true.
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onPress += MapTouchHandler;

            // The debug panel is shown only when running in the Windows editor; on every other
            // platform it is hidden.
            if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsEditor)
            {
                objDic["obj_debug"].SetActive(true);
                UIEventListener.Get(objDic["obj_debug_1"]).onClick = (UnityEngine.GameObject go) =>
                {
                    _adventureModel.ForceStartAdventureMapEvent(700027);
                };
                UIEventListener.Get(objDic["obj_debug_2"]).onClick = null;
            }
            else
            {
                objDic["obj_debug"].SetActive(false);
            }
        }

        private void MapTouchHandler(UnityEngine.GameObject g, bool state = false) 
        { 
            if (state)
            {
                dispatchEvent(GlobalEvent.MAP_TOUCH, false);
            }
            else
            {
                dispatchEvent(GlobalEvent.MAP_TOUCH, true);
            }
        }

        private void InitUI()
        {
            foreach (KeyValuePair<string, AdventureInfo> item in _adventureModel.AdventureServerDataDic)
            {
                // The util is looked up for every key before the status check, so each server
                // entry needs a matching AdventureUtils entry even when it is skipped.
                int time = _adventureModel.AdventureUtils[item.Key].LeftTime;

                //已开始 且未结束
                if (item.Value != null && item.Value.Status == 1)
                {
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/Adventure/AdventureItem", objDic["obj_grid"].transform, AdventureItem.NAME, item.Value));
                }
            }
            // Repositions once, after all rows are dispatched, so the grid lays them out together.
            objDic["obj_grid"].GetComponent<UIGrid>().Reposition();
        }
        protected override void gameUpdate()
        {
        }

    }
}
