/*
 * Collects toast messages from global events and hands them one at a time to ToastHandler, with at
 * most five toasts on screen. Each event becomes a ToastFontUtil in _allToastMsg. On each tick,
 * gameUpdate first scrolls every shown toast upward and fades and removes the oldest one. Then, if
 * a handler is set and fewer than five toasts are shown, it pushes the shown toasts apart and
 * passes the next pending message to the handler. This class only reads CurToastGo and dequeues
 * from it; it never adds to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.globals;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame
{
    public class ToastMessageService : MVCSService
    {
        public static string NAME = "ToastMessageService";
        public IToastHandler ToastHandler;

        private Queue<ToastFontUtil> _allToastMsg; //所有要提示的内容
        public Queue<GameObject> CurToastGo;  //当前的toast

        protected override void init()
        {
            _allToastMsg = new Queue<ToastFontUtil>();
            CurToastGo = new Queue<GameObject>();
            addEventListener(GlobalEvent.SHOW_TOAST_MSG,EnqueueToastMsg);
            addEventListener(GlobalEvent.SHOW_TOAST_MSG_WITH_INFO,EnqueueToastMsgWithInfo);
            addEventListener(GlobalEvent.DELETE_TOAST_MSG, CloseToastMsg);
        }
        private void CloseToastMsg(GEvent gEvent)
        {
            // Destroys every current toast but leaves the entries in the queue. MoveToClose later
            // finds them null at the head and dequeues one per tick.
            foreach (GameObject go in CurToastGo)
            {
                UnityEngine.Object.Destroy(go);
            }
        }
        //加入 ToastMsg的队列
        private void EnqueueToastMsg(GEvent gEvent)
        {
            string msg = (string) gEvent.data;
            ToastFontUtil toastFontUtil = new ToastFontUtil(msg, 40);
            // Duplicates are checked only against the oldest pending message. With pending
            // ["A","B"], a new "B" is still queued because the head is "A".
            if (_allToastMsg.Count == 0 || toastFontUtil.Msg!= _allToastMsg.Peek().Msg)
            {
                _allToastMsg.Enqueue(toastFontUtil);
            }
            
        }
        
        // 加入ToastMsg quque
        private void EnqueueToastMsgWithInfo(GEvent gEvent)
        {
            ToastFontUtil toastFontUtil = (ToastFontUtil)gEvent.data;
            if (_allToastMsg.Count == 0 || toastFontUtil.Msg != _allToastMsg.Peek().Msg)
            {
                _allToastMsg.Enqueue(toastFontUtil);
            }
        }

        protected override void gameUpdate()
        {
            // Scrolling and fading run even without a handler, so toasts already shown still leave
            // the screen.
            MoveToClose();
            if (ToastHandler == null)
            {
                return;
            }
            //够5条先放着，小于五条进队里面的出
            if (_allToastMsg.Count > 0)  //有东西
            {
                // At most one message is dequeued per tick, and only while fewer than five toasts
                // are showing.
                if (CurToastGo.Count < 5)
                {
                    // Index 1 is the oldest toast. Each toast is raised to at least (count − index
                    // + 1)·100. With three shown, the oldest goes to 300, the next to 200 and the
                    // newest to 100, which leaves room near y 0 for the new item.
                    for (int i = 1; i <= CurToastGo.Count; i++)
                    {
                        MoveNoOverlap(i, CurToastGo.Count);
                    }
                    ToastHandler.CreateToastItem(_allToastMsg.Dequeue());
                }
 
            }
        }

        private void MoveNoOverlap(int index, int count)
        {
            // Walks the queue to the position. It returns null past the end or for a destroyed
            // entry.
            GameObject go = CurToastGo.ElementAtOrDefault(index - 1);
            if (go == null) return;
            if (go.transform.localPosition.y < ((count - index + 1)) * 100)
            {
                go.transform.localPosition = Vector3.up * (count - index + 1) * 100;
            }
        }

        private void MoveToClose()
        {
            if (CurToastGo.Count > 0)
            {
                foreach (var go in CurToastGo)
                {

                    if (go==null)
                    {
                        DebugTest.Print("toast提示，移动物体被删除1");
                    }
                    else
                    {
                        // 10·20 gives 200 units per second upward, scaled by frame time.
                        go.transform.localPosition += Vector3.up * 10 * Time.deltaTime * 20;
                    }
                   
                }

                // Only the head is tested for fading, so toasts always leave oldest first.
                var toastMessageItem = CurToastGo.Peek();
                if (toastMessageItem == null)
                {
                    DebugTest.Print("toast提示，移动物体被删除2");
                    CurToastGo.Dequeue();
                    return;
                } 
                // Above y 300 the background alpha drops by 0.1 per tick. Starting from alpha 1,
                // the toast is destroyed after about ten ticks.
                if (toastMessageItem.transform.localPosition.y > 300)
                {
                    var addGo = toastMessageItem.GetComponent<ToastMessageItem>().objDic["obj_sp_bg"];
                    // If the background has no UISprite, the toast is destroyed at once without
                    // fading.
                    if (addGo.GetComponent<UISprite>()==null)
                    {
                        UnityEngine.Object.Destroy(CurToastGo.Dequeue());
                        return;
                    }
                    var tweenAlpha = addGo.GetComponent<UISprite>(); ;
                    tweenAlpha.alpha -= 0.1f;
                    if (toastMessageItem.GetComponent<ToastMessageItem>().objDic["obj_sp_bg"].GetComponent<UISprite>().alpha<= 0)
                    {
                        UnityEngine.Object.Destroy(CurToastGo.Dequeue());
                    }
                }
            }
        }
    } 
}
