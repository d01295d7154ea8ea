/*
 * Shows a menu of six crafting buttons with red-dot badges. Four of the buttons open
 * CastingEquipUIView on the UI canvas, after broadcasting a spine-order change and a sound, and
 * each passes a different number from 1 to 4 as view data. The other two buttons only show a
 * toast. Red dots are rebuilt whenever REFRESH_RED_POINT arrives, using the RedPointModel fetched
 * in init. The listener is added in OnRegister and removed in OnRemove.
 */
using System;
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using HotFix_XXGame.models;
using HotFix_XXGame.services;

namespace HotFix_XXGame.views
{

	public class CastingSelectUiView : MVCSView
	{
		public static string NAME = "CastingSelectUiView";

	    RedPointModel _redPointModel;

		public override void addComponent(GameObject view)
		{
			view.AddComponent<CastingSelectUiView>();
		}

		public override void init()
		{
            _redPointModel = getModel(RedPointModel.NAME) as RedPointModel;
            // Dispatches XSYD with id 392, anchored to the weapon button's transform.
            // onCastingWuqi later sends REMOVE_XSYD_UI with the same id, so the two ids must stay
            // in step.
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(392, objDic["obj_btn_wuqi"].transform));
        }

		public override void OnRegister()
		{
			UIEventListener.Get(objDic["obj_btn_fabao"]).onClick = onCastingFabao;
			UIEventListener.Get(objDic["obj_btn_fuzhou"]).onClick = onCastingFulu;
			UIEventListener.Get(objDic["obj_btn_wuqi"]).onClick = onCastingWuqi;
			UIEventListener.Get(objDic["obj_btn_yifu"]).onClick = onCastingYifu;
			UIEventListener.Get(objDic["obj_btn_xiezi"]).onClick = onCastingXiezi;
			UIEventListener.Get(objDic["obj_btn_peishi"]).onClick = onCastingPeishi;

		    addEventListener(GlobalEvent.REFRESH_RED_POINT, RefreshRedPoint);
        }

		public override void OnRemove()
		{
		    removeEventListener(GlobalEvent.REFRESH_RED_POINT, RefreshRedPoint);
        }

        //调整界面层级
        public override int depth() { return 15; }

        #region private function start 按钮响应

        //调整界面层级
        void ChangeSpineOrder()
        {
            // Called first in each of the four handlers that open CastingEquipUIView, before the
            // sound and the view creation.
            dispatchEvent(GlobalEvent.CAST_SPINE_ORDER_CHANGE, CastSpineType.cast);
        }

        void onCastingFabao(GameObject btn)
        {
            Debug.Log("炼制法宝");

            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "暂未开放");
        }

        void onCastingFulu(GameObject btn)
        {
            Debug.Log("炼制符箓");

            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "暂未开放");
        }

        void onCastingWuqi(GameObject btn)
        {
            ChangeSpineOrder();
            Debug.Log("炼制武器");
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 392);
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOPOPOPEN);
            // Only this handler clears the XSYD element. The other three equipment handlers differ
            // from it only in the number they pass: 4, 3 and 2.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/cast/CastingEquipUI", uiCanvas.transform, CastingEquipUIView.NAME, 1));
        }

        void onCastingPeishi(GameObject go)
        {
            ChangeSpineOrder();
            Debug.Log("炼制配饰");
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOPOPOPEN);
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/cast/CastingEquipUI", uiCanvas.transform, CastingEquipUIView.NAME, 4));
        }

        void onCastingXiezi(GameObject go)
        {
            ChangeSpineOrder();
            Debug.Log("炼制鞋子");
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOPOPOPEN);
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/cast/CastingEquipUI", uiCanvas.transform, CastingEquipUIView.NAME, 3));
        }

        void onCastingYifu(GameObject go)
        {
            ChangeSpineOrder();
            Debug.Log("炼制衣服");
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOPOPOPEN);
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/cast/CastingEquipUI", uiCanvas.transform, CastingEquipUIView.NAME, 2));
        }

        #endregion private function end..........................

        /// <summary>
        /// 刷新按钮小红点
        /// </summary>
        protected override void ShowRedPoint()
        {
            // Only entries that are shown and whose VoId is "LianQi_@id" count. The badge is
            // picked by the first character of the key's second '_'-separated part, so a key
            // "a_2b" turns on "obj_redPoint_2". Keys without an underscore are skipped. This
            // method only turns badges on, and RefreshRedPoint handles turning them off.
            foreach (var keyValuePair in _redPointModel.CurRedPointDatas)
            {
                if ((keyValuePair.Value.IsShow == false) || (keyValuePair.Value.VoId != "LianQi_@id"))
                    continue;
                string[] newStr = keyValuePair.Key.Split('_');
                if (newStr.Length >= 2)
                {
                    var splitType = newStr[1][0].ToString();
                    objDic["obj_redPoint_" + splitType].SetActive(true);
                }
            }
        }

        #region 红点显示

        private void RefreshRedPoint(GEvent obj)
        {
            // All four badges are hidden first, so any badge whose data is no longer shown goes
            // dark. ShowRedPoint then turns the current ones back on.
            for (int i = 0; i < 4; i++)
            {
                objDic[string.Format("obj_redPoint_{0}", i)].SetActive(false);
            }
            ShowRedPoint();
        }
        #endregion
    }

}
