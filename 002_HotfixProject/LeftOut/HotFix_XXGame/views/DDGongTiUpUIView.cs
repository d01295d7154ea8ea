/*
 * Shows one role's level, name and head icon for a selected item passed in as view data, then
 * closes on a button. OnRegister wires the gesture controller and close click, init fills the
 * labels, and closing destroys the view before dispatching a status-change event.
 */
using Framework;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class DDGongTiUpUIView : MVCSView
    {
        public static string NAME = "DDGongTiUpUIView";
        private GestureController _gestureController;
        private GtUpUiData _gtUpUiData;
        #region override
        public override void init()
        {
            // Data must be a GtUpUiData; otherwise the cast gives null and UpdateUi fails on its
            // first access.
            _gtUpUiData = data as GtUpUiData;

            UpdateUi();
        }
        public override void OnRegister()
        {
            _gestureController = new GestureController(objDic["obj_controll"].gameObject);
            UIEventListener.Get(this.objDic["btn_close"]).onClick = onCloseHandler;
        }
        public override void OnRemove()
        {
            
        }
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DDGongTiUpUIView>();
        }

        public override int depth()
        {
            return 90;
        }
        #endregion

        #region 处理UI
        /// <summary>
        /// Each learned entry whose Key equals the selected Key rewrites the labels, so with
        /// duplicates the last match wins and with none they are left untouched.
        /// </summary>
        private void UpdateUi()
        {
            foreach (var item in _gtUpUiData.roleVO.learnGtList)
            {
                if (_gtUpUiData.gt.Key == item.Key)
                {
                    objDic["lab_lv"].GetComponent<UILabel>().text = "LV" + item.roleLv;
                    objDic["lab_name"].GetComponent<UILabel>().text = _gtUpUiData.roleVO.RName;

                    RaperType raper = _gtUpUiData.roleVO.raper;
                    ChangeAtlasAndSprite.ChangeRoleHeadIcon(objDic["icon_mask"], raper);
                }
            }
        }
        #endregion
        private void onCloseHandler(GameObject btn)
        {
            // Unity defers Destroy to the end of the frame, so the event below still dispatches
            // from this view.
            Destroy(gameObject);
            dispatchEvent(GlobalEvent.NEWROLE_DETAIL_CHANGE_STATUS, null);
        }
    }
}
