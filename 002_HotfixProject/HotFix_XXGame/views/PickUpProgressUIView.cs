/*
 * Fills a pick-up progress bar over about one second of frame time, then dispatches FINISH_PICKUP
 * and destroys itself. init must run first: it caches the bar and turns on the per-frame fill that
 * gameUpdate performs.
 */
using System;
using HotFix_XXGame.globals;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class PickUpProgressUIView : MVCSView
    {
        public static string NAME = "PickUpProgressUIView";
        private bool _showAni;
        private float _curProgress;
        private GameObject pb;
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<PickUpProgressUIView>();
        }

        public override void init()
        {
            _showAni = false;
            _curProgress = 0;
            pb = objDic["obj_pick_pb"];
            // The offset is added to the current position, so the view is raised 80 units above
            // where it was placed.
            transform.localPosition += new Vector3(0, 80, 0);
            transform.localScale = new Vector3(0.75f, 0.75f, 1f);
            _showAni = true;
        }
        
        protected override void gameUpdate()
        {
            if (!_showAni)
                return;
            if (_curProgress < 1) {
                // At 60 fps, a deltaTime of about 0.0167 brings the value to 1 in roughly 60
                // frames.
                _curProgress += Time.deltaTime;
                pb.GetComponent<UIProgressBar>().value = _curProgress;
            }
            else {
                dispatchEvent(GlobalEvent.FINISH_PICKUP);
                UnityEngine.Object .Destroy(gameObject);
            }
        }
    }
}
