/*
 * Spawns pooled dianjiobj effects at the pointer while the mouse button is held or the first touch
 * moves, requesting each one through a CREAT_GAME_OBJ event and throttling the requests with a
 * frame counter.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using unitls;

namespace HotFix_XXGame.views
{
    class DianjiUIview : MVCSView
    {
        /// <summary>
        /// 点击空白处出现点击背景 散开
        /// </summary>
        public static string NAME = "DianjiUIview";
        private int clickTime = 0;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<DianjiUIview>();
        }

        public override void init()
        {
            MVCSPool.creatPool("ui_4/dianji/dianjiobj", 10);
        }

        public override void OnRegister()
        {
        }

        public override void OnRemove()
        {
        }
        protected override void gameUpdate()
        {
            // Returning before the decrement freezes the cooldown while the game is paused.
            if(Time.timeScale == 0)
            {
                return;
            }
            if (clickTime <= 0)
            {

                if (Input.GetMouseButton(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved))
                {
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dianji/dianjiobj", transform, DianjiClipview.NAME, new Vector3Util(Input.mousePosition),true));
                    // The decrement below brings this to 9 on the same frame, and it reaches 0 ten
                    // frames later, so spawns come at most once per ten unpaused frames.
                    clickTime = 10;
                }
            }
            clickTime--;
        }

        public override int depth()
        {
            return 5000;
        }
    }
}
