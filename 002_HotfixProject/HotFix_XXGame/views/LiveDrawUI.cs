/*
 * Provides a popup whose only wired behaviour is the close button, which destroys the popup's
 * GameObject.
 */
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// LiveDrawUI
    /// </summary>
    public class LiveDrawUI : MVCSView
    {
        public static string NAME = "LiveDrawUI";

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<LiveDrawUI>();
        }

        public override void init()
        {
            initUI();
        }

        public override void OnRegister()
        {
            // The close button is the only listener this view registers, so OnRemove has nothing
            // to remove.
            UIEventListener.Get(objDic["obj_closeBtn"]).onClick = onClose;
        }

        public override void OnRemove()
        {
            
        }

        public override int depth()
        {
            return 55;
        }

        /// <summary>
        /// 关闭抽卡界面
        /// </summary>
        /// <param name="btn"></param>
        private void onClose(GameObject btn)
        {
            GameObject.Destroy(gameObject);
        }

        /// <summary>
        /// 初始化UI
        /// </summary>
        private void initUI()
        {
        }
    }
}
