/*
 * Fight-details popup. Clicking the background closes it with a pop-close sound, while clicking
 * the details panel only logs. The click handlers are attached in OnRegister, and init and
 * OnRemove do nothing.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.views
{
    class Finghtingdetails : MVCSView
    {
        public static new string NAME = "Finghtingdetails";
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<Finghtingdetails>();
        }

        public override void init()
        {
           
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_bg"]).onClick = OnClose;
            UIEventListener.Get(objDic["obj_finghting_details_bg"]).onClick = OnTest;
        }

        private void OnTest(GameObject go)
        {
            Debug.Log("点击了战斗详情界面");
        }

        private void OnClose(GameObject go)
        {
           
            Debug.Log("关闭了战斗详情");
            this.dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOPOPCLOSE);
            // Destroys the whole popup GameObject, not just this component.
            GameObject.Destroy(this.gameObject);
        }

        public override void OnRemove()
        {
        }

        public override int depth()
        {
            return 51;
        }
    }
}
