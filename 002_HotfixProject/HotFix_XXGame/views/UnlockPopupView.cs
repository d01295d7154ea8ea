/*
 * Plays one unlock popup for a building, function, achievement or map. addComponent turns on the
 * framework's change animation, init registers the four panels for it, and initUI shows and fills
 * only the panel that matches infoType. Clicks on the mask close the popup only after the opening
 * animation ends, and types other than Building also close themselves after a delay. Destruction
 * calls UnlockService.RemoveUnlockPopup.
 */
using UnityEngine;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
using HotFix_XXGame.unitls;
using System.Collections.Generic;
using UnityEngine.UI;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views
{
    public class UnlockPopupView : MVCSView
    {
        // 弹窗动画结束后延迟销毁时间
        public static readonly float DESTROY_DELAY = 2.0f;
        
        public static string NAME = "UnlockPopupView";

        private UnlockPopupInfo m_data;
        private bool isAnimationFinished = false;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<UnlockPopupView>();
            // These fields are set right after AddComponent and before init, so ChangedObjs
            // already exists when init adds to it.
            obj.GetComponent<UnlockPopupView>().isChange = true;
            obj.GetComponent<UnlockPopupView>().changeSpeed = 2f;
            obj.GetComponent<UnlockPopupView>().ChangeType = 2;
            obj.GetComponent<UnlockPopupView>().ChangedObjs = new List<GameObject>();
        }

        public override void init()
        {
            m_data = data as UnlockPopupInfo;
            isAnimationFinished = false;
            // All four panels go into ChangedObjs, though initUI activates only one.
            ChangedObjs.AddRange(new List<GameObject>
            {
                objDic["obj_building_unlock"],
                objDic["obj_function_unlock"],
                objDic["obj_chengjiu"],
                objDic["obj_map"]
            });
            initUI();
        }

        public override void OnRegister()
        {
            // Press and click share the mask: a press forwards the touch state and a click closes
            // the popup.
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onPress = MapPressHandler;
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = CloseHandler;
        }

        public override void OnRemove()
        {
            
        }

        /// <summary>
        /// This runs on each destruction path, whether by click or by the delayed destroy, so the
        /// service is called once per popup.
        /// </summary>
        public override void OnDestroy()
        {
            (getService(UnlockService.NAME) as UnlockService).RemoveUnlockPopup();
        }

        public override int depth()
        {
            return 9999;
        }

        // 动画播放完后，类型不为建筑时延迟销毁此view
        public override void OnInitialAnimationFinished()
        {
            // The flag is set before the type check so a Building popup, which has no timed close,
            // can then be closed by a click.
            isAnimationFinished = true;
            if (m_data.infoType != UnlockPopupType.Building)
            {
                UnityEngine.GameObject.Destroy(base.gameObject, DESTROY_DELAY);
            }
        }

        private void MapPressHandler(GameObject gameObject, bool state)
        {
            // The flag is inverted: pressing sends false and releasing sends true.
            dispatchEvent(GlobalEvent.MAP_TOUCH, !state);
        }
        private void CloseHandler(GameObject gameObject)
        {
            // Clicks that arrive during the opening animation are ignored.
            if (!isAnimationFinished)
            {
                return;
            }
            GameObject.Destroy(base.gameObject);
        }

        #region UI setup

        private void initUI()
        {
            // Each case sets its panel's scale to zero before activating it, so the panel appears
            // at zero size until it is scaled up. An infoType with no case leaves every panel
            // inactive.
            switch (m_data.infoType)
            {
                case UnlockPopupType.Building:
                    objDic["obj_building_unlock"].transform.localScale = Vector3.zero;
                    objDic["obj_building_unlock"].SetActive(true);
                    objDic["obj_building_name"].GetComponent<UILabel>().text = m_data.name;
                    objDic["obj_building_des"].GetComponent<UILabel>().text = m_data.description;
                    break;
                case UnlockPopupType.Function:
                    objDic["obj_function_unlock"].transform.localScale = Vector3.zero;
                    objDic["obj_function_unlock"].SetActive(true);
                    objDic["obj_function_name"].GetComponent<UILabel>().text = m_data.name;
                    objDic["obj_function_des"].GetComponent<UILabel>().text = m_data.description;
                    break;
                case UnlockPopupType.Chengjiu:
                    objDic["obj_chengjiu"].transform.localScale = Vector3.zero;
                    objDic["obj_chengjiu"].SetActive(true);
                    // The achievement panel shows the name followed by an exclamation mark.
                    objDic["obj_content"].GetComponent<UILabel>().text = m_data.name + "!";
                    break;
                case UnlockPopupType.Map:
                    objDic["obj_map"].transform.localScale = Vector3.zero;
                    objDic["obj_map"].SetActive(true);
                    objDic["obj_mapName"].GetComponent<UILabel>().text = m_data.name;
                    break;
            }
        }

        #endregion
    }
}
