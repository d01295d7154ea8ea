/*
 * Shows a guide overlay made of a mask over a target, a speech box, and an animated hand and
 * arrow, all configured from the XsydMsgVO passed in as data. init lays out the overlay, and
 * gameUpdate then moves the hand and bobs the arrow on each update. Global events hide, re-show or
 * remove it, and the listeners added in OnRegister are removed in OnRemove. Removal goes through
 * Destroy_pool, while tgHandler ends the guide by writing fixed indices to GameModel, clearing
 * XSYDService.isXSYD and sending task messages before removing the view.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.services;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using System;
using unitls;
using UnityEngine;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// 示意手
    /// </summary>
    public class XsydUIView:MVCSView, IPool
    {
        public static string NAME = "XsydUIView";

        private XSYDService xSYDService;
        private GameModel gameModel;

        private Spine.Unity.SkeletonAnimation animation;
        private XsydMsgVO xsydMsgVO;

        /// <summary>
        /// Set by HideXSYD so repeated hide events are skipped; ReshowXSYD clears it.
        /// </summary>
        private bool isHidden = false;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<XsydUIView>();
        }

        public override void init()
        {
            isHidden = false;
            moveLong = 5;
            xSYDService = (XSYDService)getService(XSYDService.NAME);
            gameModel = (getModel(GameModel.NAME) as GameModel);
            // data must be an XsydMsgVO, since the cast throws otherwise and every later step
            // reads it.
            xsydMsgVO = (XsydMsgVO)data;

            animation = objDic["obj_shou"].GetComponent<Spine.Unity.SkeletonAnimation>();

            // The main UI is shifted to mainPos through a MAIN_UI_MOVE event only when the message
            // asks for it.
            if (xsydMsgVO.isMainMove)
            {
                dispatchEvent(GlobalEvent.MAIN_UI_MOVE, new Vector3Util(xsydMsgVO.mainPos));
            }

            //设置聊天框显示
            if (xsydMsgVO.msg == "")
            {
                objDic["obj_words"].GetComponent<UIPanel>().alpha = 0;
            }
            else
            {
                objDic["obj_words"].GetComponent<UIPanel>().alpha = 1;
            }

            //设置遮罩与点击手势
            if (xsydMsgVO.isOnlyTalk)
            {
                // In talk-only mode the mask and hand are made invisible and the talk sprite shows
                // instead; otherwise the reverse.
                objDic["obj_mask"].GetComponent<UISprite>().alpha = 0;
                objDic["obj_onlyTalk"].GetComponent<UISprite>().alpha = 1;
                animation.skeleton.A = 0;
            }
            else
            {
                objDic["obj_mask"].GetComponent<UISprite>().alpha = 1;
                objDic["obj_onlyTalk"].GetComponent<UISprite>().alpha = 0;
                animation.skeleton.A = 1;
            }

            objDic["obj_txt"].GetComponent<UILabel>().text = xsydMsgVO.msg;
            objDic["obj_words"].transform.localPosition = xsydMsgVO.wordsPanelPos;

            // The mask follows the target's world position only when a target transform is given;
            // otherwise it keeps its current position.
            if(xsydMsgVO.centerPosTransform != null)
            {
                objDic["obj_mask"].transform.position = xsydMsgVO.centerPosTransform.position;
            }

            //设置手
            if (xsydMsgVO.isShouMove)
            {
                // Moving hand starts at local x -60 and is then placed 0.1 world units below the
                // mask's world y, the same start point shouMove resets to.
                objDic["obj_shou"].transform.localPosition = new Vector3(-60, 0, 0);
                objDic["obj_shou"].transform.position = new Vector3(objDic["obj_shou"].transform.position.x, objDic["obj_mask"].transform.position.y - 0.1f);
                objDic["obj_right_jt"].SetActive(true);
            }
            else
            {
                // Static hand sits at an offset of (100, -100) from the mask's local position, so
                // a mask at (0, 0) puts it at (100, -100).
                objDic["obj_shou"].transform.localPosition = objDic["obj_mask"].transform.localPosition - new Vector3(-100, 100);
                objDic["obj_right_jt"].SetActive(false);
            }

            if (xsydMsgVO.isShowMoreMask)
            {
                objDic["obj_mask (1)"].SetActive(false);
            }
            else
            {
                objDic["obj_mask (1)"].SetActive(false);
            }

            //遮罩类型
            if (xsydMsgVO.isYuan)
            {
                objDic["obj_mask"].GetComponent<UISprite>().spriteName = "xsydmaskyuan";
                objDic["obj_mask (1)"].GetComponent<UISprite>().spriteName = "xsydmaskyuan";
                // obj_mask needs at least four BoxColliders; the third and fourth are centred left
                // and right of it, 5190 out for the round mask and 7000 out for the square one.
                objDic["obj_mask"].GetComponents<BoxCollider>()[2].center = new Vector3(-5190, 0);
                objDic["obj_mask"].GetComponents<BoxCollider>()[3].center = new Vector3(5190, 0);
            }
            else
            {
                objDic["obj_mask"].GetComponent<UISprite>().spriteName = "xsydmaskfang";
                objDic["obj_mask"].GetComponents<BoxCollider>()[2].center = new Vector3(-7000, 0);
                objDic["obj_mask"].GetComponents<BoxCollider>()[3].center = new Vector3(7000, 0);
                objDic["obj_mask (1)"].GetComponent<UISprite>().spriteName = "xsydmaskfang";
            }

            // dx scales the mask transform, so the colliders set above scale with it.
            objDic["obj_mask"].transform.localScale = xsydMsgVO.dx;

            // Arrow start point; jtMove moves it up and down from here.
            objDic["obj_jt"].transform.localPosition = new Vector3(264, -276, 0);
        }

        public override void OnRegister()
        {
            addEventListener(GlobalEvent.REMOVE_XSYD_UI, removeUI);
            addEventListener(GlobalEvent.CREATE_UNLOCK_POPUP, HideXSYD);
            addEventListener(GlobalEvent.NO_UNLOCK_POPUP, ReshowXSYD);
            UIEventListener.Get(objDic["obj_onlyTalk"]).onClick = onlyTalkHandler;
            UIEventListener.Get(objDic["obj_tg"]).onClick = tgHandler;
        }

        public override void OnRemove()
        { 
            removeEventListener(GlobalEvent.CREATE_UNLOCK_POPUP, HideXSYD);
            removeEventListener(GlobalEvent.NO_UNLOCK_POPUP, ReshowXSYD);
            removeEventListener(GlobalEvent.REMOVE_XSYD_UI, removeUI);
        }

        private void tgHandler(GameObject btn)
        {
            GameModel ml = (GameModel)getModel(GameModel.NAME);
            // Sets both guide indices to 44 and clears the guide flag before the task messages,
            // then sends all content and removes the view.
            ml.nowYDIndex = 44;
            ml.nowRealYDIndex = 44;
            xSYDService.isXSYD = false;
            var taskService = (TaskService)getService(TaskService.NAME);
            var data = new LitJson.JsonData();
            data["id"] = 44;
            var json = data.ToJson();
            // Regex.Unescape turns escape sequences produced by ToJson back into literal
            // characters; the same JSON goes with both task ids.
            json = System.Text.RegularExpressions.Regex.Unescape(json);
            taskService.sendTaskMsg(99999, 0, json);
            taskService.sendTaskMsg(99998, 0, json);
            xSYDService.SendAllContent();
            removeUI();
        }

        /// <summary>
        /// 点击 空白处
        /// </summary>
        /// <param name="btn"></param>
        private void onlyTalkHandler(GameObject btn)
        {
            // This view's own removeUI listener ignores the event payload, so any of these ids
            // removes it.
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 10);
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 29);
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 43);
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 42);
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 29001);
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 29008);
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 29014);
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 29021);
            // Each lookup is optional: a guide step is dispatched only for paths that exist, and
            // for the grid only when it has children, using its last child.
            var path = uiCanvas.transform.Find("DDMainUI(Clone)/obj_sp_contentBg/DDZhengDianUI(Clone)/obj_zsy_scroll_xxx/obj_zhengdian_grid");
            if (path != null && path.childCount > 0)
            {
                Transform tempG = path.GetChild(path.childCount - 1);
                if (tempG != null)
                {
                    dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(10001, tempG));
                }
            }
            var bt = uiCanvas.transform.Find("DDRoleDetailUI(Clone)/obj_gongfa_btn/obj_btn_xiuxiGf");
            if (bt != null)
            {
                dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(29009, bt));
            }
            var gt = uiCanvas.transform.Find("DDRoleDetailUI(Clone)/obj_gongfaPanel/obj_gongti/obj_btn_gt");
            if (gt != null)
            {
                dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(29015, gt));
            }
        }
        private void removeUI(GEvent evt = null)
        {
            // Resets the VO and hides the mask and hand before returning the view through
            // Destroy_pool.
            xsydMsgVO.isShouMove = false;
            objDic["obj_mask"].GetComponent<UISprite>().alpha = 0;
            objDic["obj_onlyTalk"].GetComponent<UISprite>().alpha = 1;
            animation.skeleton.A = 0;
            Destroy_pool(this);
        }

        protected override void gameUpdate()
        {
            jtMove();
            shouMove();
        }

        private int moveWaitNum = 0;

        private void shouMove()
        {
            if (xsydMsgVO.isShouMove)
            {
                // Waits 20 update calls before each pass, then moves right at 150 units per
                // second; going from -60 to 300 is 360 units, about 2.4 seconds, before it resets
                // to the start and waits again.
                if (moveWaitNum < 20)
                {
                    moveWaitNum += 1;
                    return;
                }
                objDic["obj_shou"].transform.localPosition += new Vector3(Time.deltaTime * 150, 0, 0);
                if (objDic["obj_shou"].transform.localPosition.x >= 300)
                {
                    objDic["obj_shou"].transform.localPosition = new Vector3(-60, 0, 0);
                    objDic["obj_shou"].transform.position = new Vector3(objDic["obj_shou"].transform.position.x, objDic["obj_mask"].transform.position.y - 0.1f);
                    moveWaitNum = 0;
                }
            }
        }

        private void ReshowXSYD(GEvent g)
        {
            // Not guarded by isHidden, so it restores full alpha and the deactivated objects even
            // if HideXSYD never ran.
            this.GetComponent<UIPanel>().alpha = 1;
            objDic["obj_onlyTalk"].SetActive(true);
            objDic["obj_tg"].SetActive(true);
            objDic["obj_shou"].SetActive(true);
            isHidden = false;
        }

        private void HideXSYD(GEvent g)
        {
            if (isHidden == true)
                return;

            // Fades the whole panel to 0.1 and deactivates the clickable parts and the hand, so
            // the overlay stays faintly visible while those parts take no clicks.
            this.GetComponent<UIPanel>().alpha = 0.10f;
            objDic["obj_onlyTalk"].SetActive(false);
            objDic["obj_tg"].SetActive(false);
            objDic["obj_shou"].SetActive(false);
            isHidden = true;
        }

        /// <summary>
        /// Height of one arrow bob; nowMoveLong tracks how far the arrow is from its start, and
        /// isDown tracks its direction.
        /// </summary>
        private float moveLong = 5;

        private float nowMoveLong = 0f;

        private bool isDown = false;
        private void jtMove()
        {
            // At 7 units per second a 5-unit rise takes about 0.7 seconds, and the fall back to 0
            // takes the same; position and nowMoveLong change by the same t, so the arrow returns
            // to its start each cycle within one frame's step.
            float t = Time.deltaTime * 7;
            if (isDown)
            {
                nowMoveLong -= t;
                objDic["obj_jt"].transform.localPosition -= new Vector3(0, t);
                if (nowMoveLong <= 0)
                {
                    isDown = false;
                }
            }
            else
            {
                nowMoveLong += t;
                objDic["obj_jt"].transform.localPosition += new Vector3(0, t);
                if (nowMoveLong >= moveLong)
                {
                    isDown = true;
                }
            }
        }

        /// <summary>
        /// Higher than NewUIView's 100.
        /// </summary>
        public override int depth()
        {
            return 500;
        }

        /// <summary>
        /// removeComponent and clear come from IPool; removeComponent destroys only this component,
        /// not its GameObject.
        /// </summary>
        public void removeComponent()
        {
            UnityEngine.Object.Destroy(this);
        }

        public void clear()
        {
            
        }
    }
}
