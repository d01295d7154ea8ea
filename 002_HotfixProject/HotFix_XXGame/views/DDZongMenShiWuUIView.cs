/*
 * A menu popup with three entries and a close mask, and every entry destroys the popup after
 * acting. The two ZhuchuFeichuSelectRoleUI entries hide the ZDMAIN panel and differ only in the
 * data value they pass (1 or 0). The third entry opens DDRenmingUI. A red-point marker shows while
 * any shown red-point entry has a path under "DD.ZD.ZMSW.RM". The marker is re-checked on each
 * REFRESH_RED_POINT event.
 */
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class DDZongMenShiWuUIView : MVCSView
    {
        public static new string NAME = "DDZongMenShiWuUIView";

        /// <summary>
        /// Fetched in init; ShowRedPoint scans its CurRedPointDatas.
        /// </summary>
        RedPointModel _redPointModel;
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DDZongMenShiWuUIView>();
        }

        public override void init()
        {
            _redPointModel = (RedPointModel)getModel(RedPointModel.NAME);        
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = onClose;
            UIEventListener.Get(objDic["obj_feichu"]).onClick = showFeiChuUI;
            UIEventListener.Get(objDic["obj_zhuchu"]).onClick = showZhuChuUI;
            UIEventListener.Get(objDic["obj_renming"]).onClick = RenMing;
            addEventListener(GlobalEvent.REFRESH_RED_POINT, RefreshRedPoint);
        }

       

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.REFRESH_RED_POINT, RefreshRedPoint);
        }

        public override int depth()
        {
            return 30;
        }

        private void onClose(GameObject btn)
        {
            UnityEngine.Object.Destroy(gameObject);
        }

        private void showFeiChuUI(GameObject btn)
        {
            // Same prefab as showZhuChuUI; here the view data is 1 instead of 0.
            dispatchEvent(GlobalEvent.SET_HIDE_PANEL, GlobalBuildIndex.ZDMAIN);
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/ZhuchuFeichuSelectRoleUI", uiCanvas.transform, ZhuchuFeichuSelectRoleUI.NAME, 1, false, 1, new Vector3(0f, 0, 0f)));
            UnityEngine.Object.Destroy(gameObject);
        }

        private void showZhuChuUI(GameObject btn)
        {
            dispatchEvent(GlobalEvent.SET_HIDE_PANEL, GlobalBuildIndex.ZDMAIN);
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/ZhuchuFeichuSelectRoleUI", uiCanvas.transform, ZhuchuFeichuSelectRoleUI.NAME, 0, false, 1, new Vector3(0f, 0, 0f)));
            UnityEngine.Object.Destroy(gameObject);
        }

        private void RenMing(GameObject btn)
        {
            Debug.Log("任命");
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/renming/DDRenmingUI", uiCanvas.transform, DDRenmingUI.NAME, null, false, 1, new Vector3(0f, 0, 0f)));
            UnityEngine.Object.Destroy(gameObject);
        }

        void initUI()
        {

        }

        protected override void ShowRedPoint()
        {          
            // This only ever turns the marker on, stopping at the first shown entry under the RM
            // path; turning it off is left to RefreshRedPoint.
            foreach (var items in _redPointModel.CurRedPointDatas)
            {
                if (items.Value.IsShow)
                {
                    if (items.Value.Path.StartsWith("DD.ZD.ZMSW.RM"))
                    {
                        objDic["obj_redPoint_RM"].SetActive(true);
                        return;
                    }
                }
            }  
        }

        void RefreshRedPoint(GEvent obj)
        {
            if (obj == null || obj.data == null)
            {
                return;
            }
            // Events with a null GEvent or null data are ignored by the early return above.
            RedPointUtil redPointUtil = obj.data as RedPointUtil;
            if (redPointUtil.RedPointData.Path.StartsWith("DD.ZD.ZMSW.RM"))
            {
                // Hidden first and then recomputed, so the marker stays on only if another
                // matching entry is still shown.
                objDic["obj_redPoint_RM"].SetActive(false);
                ShowRedPoint();
            }    
        }
    }
}
