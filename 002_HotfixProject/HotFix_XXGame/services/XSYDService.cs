/*
 * Runs the step-by-step beginner guide. It reacts to step triggers by building a per-step overlay
 * message and asking for the guide UI to be created, then moves the current step forward when that
 * UI reports closing. gameModel keeps two indices: nowYDIndex is the step the UI may show now, and
 * nowRealYDIndex is the step last reported to the server. After login, backTraceNodeParent walks
 * the config parent chain from the real step and stacks ancestors so they are replayed first.
 * removeXstdHandler pops that stack one entry per closed step and sends task message 99998 only
 * once the stack is empty. Some steps also grant items once per key, recorded in
 * gameModel.nowYDmaterialIndex and reported as task message 99997.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.models;
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.views;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.globals;
using HotFix_XXGame;
using System.Text.RegularExpressions;
using LitJson;
using Google.Protobuf;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// Looked up by NAME through getService. Its state is the fields below plus gameModel and
    /// configModel, both fetched by name in init.
    /// </summary>
    public class XSYDService : MVCSService
    {
        /// <summary>
        /// Key for getService lookups, including this service's own lookup in
        /// refreshYDIndexWhenLogin.
        /// </summary>
        public static string NAME = "XSYDService";
        GameModel gameModel;
        ConfigModel configModel;
        /// <summary>
        /// Used only by the three grant methods to add items to the player.
        /// </summary>
        NewItemService _newItemService;
        /// <summary>
        /// Holds config node ids still to replay after login. The top is the step currently shown,
        /// and the bottom is the direct parent of nowRealYDIndex. It is filled only by
        /// backTraceNodeParent and drained only by removeXstdHandler.
        /// </summary>
        Stack<int> recoverySteps;    //只存入符合条件的步骤

        /// <summary>
        /// Set true when a step matching nowYDIndex is shown, and false once its close is handled.
        /// removeXstdHandler ignores closes while it is false, so a close with no matching show
        /// cannot advance the guide.
        /// </summary>
        public bool isXSYD;
        /// <summary>
        /// Models and services are fetched before the listeners are registered, because every
        /// handler reads them. The stack is created only here, so its entries persist across events
        /// for the lifetime of the service.
        /// </summary>
        protected override void init()
        {
            gameModel = (GameModel)getModel(GameModel.NAME);
            configModel = (ConfigModel)getModel(ConfigModel.NAME);
            _newItemService = (NewItemService)getService(NewItemService.NAME);
            recoverySteps = new Stack<int>();
            addEventListener(GlobalEvent.XSYD, xsydHandler);    //条件任务直接触发的引导
            addEventListener(GlobalEvent.LOGIN_COMPLETE, refreshYDIndexWhenLogin);//登录入服之前，根据nowRealYDIndex，从回溯栈出栈，保存nowYDIndex
            addEventListener(GlobalEvent.REMOVE_XSYD_UI, removeXstdHandler);    //成就任务界面关闭后触发的引导
        }

        int recoveryStartingPoint = -1;    //回溯起始点
        /// <summary>
        /// Resolves the service through getService(NAME) rather than using this, and starts the
        /// walk from gameModel.nowRealYDIndex, which has to hold the server's step by the time
        /// LOGIN_COMPLETE fires.
        /// </summary>
        private void refreshYDIndexWhenLogin(GEvent g)
        {
            (getService(XSYDService.NAME) as XSYDService).backTraceNodeParent(gameModel.nowRealYDIndex);
        }

        /// <summary>
        /// Recursively climbs parent links from id until it reaches a node whose stepFromMain is
        /// zero or less, or whose building is "Map"; that node becomes nowYDIndex. Each parent is
        /// pushed before recursing, so the stop node ends on top. Example: real step 7 has parent
        /// 6, whose parent 5 has stepFromMain 0. The walk pushes 6, then 5, and sets nowYDIndex to
        /// 5, leaving 5 above 6. If id qualifies itself, nothing is pushed. Every chain must reach
        /// such a node, or the recursion never ends.
        /// </summary>
        public void backTraceNodeParent(int id)
        {
            Debug.LogError(string.Format("回溯 realIndex {0}", id));
            // Either condition ends the walk. The stop node is not pushed here, but it is already
            // on the stack as the previous call's parent, unless it was the starting id.
            if (configModel.XsydNodeVODic[id].stepFromMain <= 0 || configModel.XsydNodeVODic[id].building == "Map")
            {
                recoveryStartingPoint = id;
                gameModel.nowYDIndex = id;
                return;
            }
            // Only parents are pushed, so the real step never enters the stack. removeXstdHandler
            // falls back to nowRealYDIndex for it once the stack empties.
            recoverySteps.Push(configModel.XsydNodeVODic[id].parent);
            this.backTraceNodeParent(configModel.XsydNodeVODic[id].parent);
        }

        /// <summary>
        /// Advances the guide after the UI reports that step id closed. During a post-login replay,
        /// each close pops one entry and shows the next one down, ending at nowRealYDIndex. Only
        /// after that does a close move to the configured next step and notify the server.
        /// Continuing the example: closing 5 pops 5 and shows 6; closing 6 pops 6, empties the
        /// stack and shows 7; closing 7 finds the stack empty and moves to the first next entry of
        /// node 7.
        /// </summary>
        private void removeXstdHandler(GEvent evt)
        {
            // evt.data must be a boxed int; any other payload makes this unboxing cast throw.
            int id = (int)evt.data;
            if (id != gameModel.nowYDIndex || !isXSYD) //如果传过来的Index不是正在引导的则不触发下一引导
                return;
            TaskService taskService = (TaskService)getService(TaskService.NAME);
            // An empty stack means no replayed ancestors remain, so the closed step is the real
            // one and progress moves forward in the config.
            if (recoverySteps.Count == 0)
            {//节点出栈不为0时，nextIndex变更为栈头
                // Only the first entry of the node's next list is followed. Both indices are set
                // to the same value, so UI progress and real progress agree again.
                gameModel.nowYDIndex = configModel.XsydNodeVODic[id].next[0];
                gameModel.nowRealYDIndex = gameModel.nowYDIndex;
                // The payload is a JSON object holding the new real index, for example {"id":8}.
                // Regex.Unescape turns escape sequences in the serialised text back into
                // characters before it is sent as task message 99998.
                JsonData contentJson = new JsonData();
                contentJson["id"] = gameModel.nowRealYDIndex;
                string contentstr = Regex.Unescape(contentJson.ToJson());
                taskService.sendTaskMsg(99998, 0, contentstr);
            }
            else
            {
                // Removes the step just finished, which was on top as nowYDIndex. The next step
                // shown is the new top, or the real index when this pop emptied the stack.
                // nowRealYDIndex stays unchanged, and nothing is sent to the server on this
                // branch.
                recoverySteps.Pop();
                gameModel.nowYDIndex = recoverySteps.Count > 0 ? recoverySteps.Peek() : gameModel.nowRealYDIndex;
            }
            // Cleared on both branches, so further closes are ignored until xsydHandler shows
            // another matching step.
            isXSYD = false;
            Debug.Log(string.Format("UIindex {0} RealIndex {1}", gameModel.nowYDIndex, gameModel.nowRealYDIndex));
        }

        /// <summary>
        /// 新手引导处理
        /// </summary>
        /// <param name="evt"></param>
        private void xsydHandler(GEvent evt)
        {
            // evt.data must be an XSYDDataVO. The transform it carries may be null, in which case
            // createXSYD leaves the message without an anchor transform.
            XSYDDataVO xsydData = (XSYDDataVO)(evt.data);
            int curId = xsydData.id;   //当前新手引导的id
            Transform transform = xsydData.transform;

            // Triggers for any step other than nowYDIndex are dropped. This keeps the replay
            // order: during a post-login replay, only the stack top can be shown.
            if (curId != gameModel.nowYDIndex)
                return;

            // Set before the UI is created, so the matching close event is accepted by
            // removeXstdHandler.
            isXSYD = true;

            Debug.Log("xsyd_id:" + curId);
            createXSYD(curId, transform);
        }
        //创建小新手引导
        private void createXSYD(int id, Transform transform)
        {
            // Both branches only log; the anchor position is printed only when a transform exists.
            if (transform != null)
            {
                Debug.LogError(string.Format("新手引导id--{0},位置{1}", id, transform.position));
            }
            else
            {
                Debug.LogError(string.Format("新手引导id--{0}", id));
            }
            // A new message is built on every call. Fields a case does not set keep their
            // XsydMsgVO defaults. An id with no case below still reaches the dispatch at the end,
            // carrying an all-default message.
            XsydMsgVO xsydMsg = new XsydMsgVO();    //小新手引导消息
            // Each case fills in per-step overlay values, and the cases copy the trigger's
            // transform into centerPosTransform when one is given. Text comes from XsydVODic,
            // keyed by a text index rather than by the step id: for example, step 4 reads entry 2
            // and step 8 reads entry 4. Most texts pass through changeMenPaiNameWord.
            switch (id)
            {
                 case 0:
                    Debug.Log("招募弟子引导开始:" + id);
                    // dx here uses the two-argument Vector3 constructor, so its z is 0. Cases such
                    // as 6001, 8 and 38 pass 1 as the third component instead.
                    xsydMsg.dx = new Vector3(0.2f, 0.2f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -300, 0);  //支持对话框前位置
                    // Every case that sets isMainMove also sets mainPos. Steps 10, 42 and 43 set
                    // mainPos without isMainMove.
                    xsydMsg.isMainMove = true;
                    xsydMsg.mainPos = new Vector3(95f, 0f);//支持引导主角小头像位置
                    break;
                case 1:
                    // Unlike step 0, which sets no text, step 1 reads text entry 1 with the mpName
                    // placeholder replaced.
                    xsydMsg.msg = changeMenPaiNameWord(configModel.XsydVODic[1].msg);
                    xsydMsg.dx = new Vector3(0.2f, 0.5f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -325, 0);  //支持对话框前位置
                    break;

                case 1001:
                    xsydMsg.dx = new Vector3(0.2f, 0.2f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -300, 0);  //支持对话框前位置
                    // isShowMoreMask is set false for 1001, 2001, 3001, 5001 and 6001; 7001 leaves
                    // it at its default.
                    xsydMsg.isShowMoreMask = false;
                    break;

                case 2:     //弟子页面对话框
                    xsydMsg.dx = new Vector3(0.2f, 0.5f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -300f, 0);  //支持对话框前位置
                    break;
                case 2001:
                    xsydMsg.dx = new Vector3(0.2f, 0.2f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -300f, 0f);//支持对话框前位置
                    xsydMsg.isShowMoreMask =false;
                    break;
                case 3: //介绍战斗系统
                    xsydMsg.dx = new Vector3(0.2f, 0.5f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -300, 0);
                    break;
                case 3001:
                    xsydMsg.dx = new Vector3(0.2f, 0.2f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -300f, 0f);//支持对话框前位置
                    xsydMsg.isShowMoreMask =false;
                    break;
                case 4: //点击背包
                    xsydMsg.msg = changeMenPaiNameWord(configModel.XsydVODic[2].msg);
                    xsydMsg.dx = new Vector3(0.2f, 0.2f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -100, 0);
                    break;
                case 5:
                    xsydMsg.msg = changeMenPaiNameWord(configModel.XsydVODic[3].msg);
                    xsydMsg.dx = new Vector3(0.2f, 0.5f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -325, 0);
                    break;
                case 5001:
                    xsydMsg.dx = new Vector3(0.2f, 0.2f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -300f, 0f);//支持对话框前位置
                    xsydMsg.isShowMoreMask =false;
                    break;
                case 6:
                    xsydMsg.dx = new Vector3(0.2f, 0.5f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -300f, 0);
                    break;
                case 6001:
                    xsydMsg.dx = new Vector3(0.2f, 0.2f, 1);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -300f, 0f);//支持对话框前位置
                    xsydMsg.isShowMoreMask =false;
                    break;
                case 7:
                    xsydMsg.dx = new Vector3(0.2f, 0.5f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -300, 0);
                    // 招募
                    Debug.Log("招募弟子引导结束:" + id);
                    break;
                case 7001:
                    xsydMsg.dx = new Vector3(0.2f, 0.2f, 1);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -300f, 0f);//支持对话框前位置
                    break;
                //大殿引导
                case 8:     //大殿页面对话框
                    xsydMsg.msg = changeMenPaiNameWord(configModel.XsydVODic[4].msg);
                    xsydMsg.dx = new Vector3(0.2f, 0.2f, 1);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -100, 0);
                    break;
                case 9:     //大殿小头像
                    Debug.Log("升级大殿引导开始:" + id);
                    xsydMsg.msg = changeMenPaiNameWord(configModel.XsydVODic[5].msg);
                    xsydMsg.dx = new Vector3(0.2f, 0.2f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, 200, 0); //支持对话框前位置
                    xsydMsg.isMainMove = true;
                    xsydMsg.mainPos = new Vector3(200f, 0f);//支持引导主角小头像位置
                    break;
                case 10:
                    xsydMsg.msg = changeMenPaiNameWord(configModel.XsydVODic[6].msg);
                    // dx of (1, 1) combined with isOnlyTalk true; steps 42 and 43 use the same
                    // combination.
                    xsydMsg.dx = new Vector3(1f, 1f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -200, 0);
                    xsydMsg.mainPos = new Vector3(255, 0f);
                    xsydMsg.isOnlyTalk = true;
                    break;
                //云游
                case 10001:
                    Debug.Log("云游引导开始：" + id);
                    // Steps 10001 and 10005 use the config text as is, without
                    // changeMenPaiNameWord, so an @mpname@ placeholder in those entries would not
                    // be replaced.
                    xsydMsg.msg = configModel.XsydVODic[26].msg;
                    xsydMsg.dx = new Vector3(0.25f, 0.25f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, 300);
                    break;
                // Steps 10002 to 10004 set only dx and the anchor; text, wordsPanelPos and flags
                // keep their defaults.
                case 10002:
                    xsydMsg.dx = new Vector3(0.25f, 0.25f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    break;
                case 10003:
                    xsydMsg.dx = new Vector3(0.25f, 0.25f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    break;
                case 10004:
                    xsydMsg.dx = new Vector3(0.25f, 0.25f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    break;
                case 10005:
                    xsydMsg.msg = configModel.XsydVODic[27].msg;
                    xsydMsg.dx = new Vector3(0.25f, 0.25f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -100);
                    break;

                case 11:    //大殿对
                    xsydMsg.msg = changeMenPaiNameWord(configModel.XsydVODic[7].msg);
                    xsydMsg.dx = new Vector3(0.2f, 0.2f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -200, 0);   //支持对话框前位置
                    break;
                case 12:
                    xsydMsg.dx = new Vector3(0.2f, 0.2f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -300, 0);  //支持对话框前位置
                    Debug.Log("升级大殿引导结束:" + id);
                    break;
                //药圃引导
                case 13:     //药圃页面对话框
                    xsydMsg.msg = changeMenPaiNameWord(configModel.XsydVODic[8].msg);
                    xsydMsg.dx = new Vector3(0.2f, 0.2f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -200);
                    break;
                case 14:    //药圃小头像
                    Debug.Log("庚金谷引导开始:" + id);
                    xsydMsg.msg = changeMenPaiNameWord(configModel.XsydVODic[9].msg);
                    xsydMsg.dx = new Vector3(0.2f, 0.2f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -350, 0); //支持对话框前位置
                    xsydMsg.isMainMove = true;
                    xsydMsg.mainPos = new Vector3(350f, 0f);//支持引导主角小头像位置
                    break;
                case 15:
                    xsydMsg.msg = changeMenPaiNameWord(configModel.XsydVODic[10].msg);
                    xsydMsg.dx = new Vector3(0.2f, 0.2f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, 30);   //支持对话框前位置
                    break;
                case 16:
                    xsydMsg.dx = new Vector3(0.2f, 0.2f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -300, 0);  //支持对话框前位置
                    break;
                case 17:
                    xsydMsg.msg = changeMenPaiNameWord(configModel.XsydVODic[11].msg);
                    xsydMsg.dx = new Vector3(0.3f, 0.15f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -200, 0);  //支持对话框前位置
                    break;
                case 18:
                    xsydMsg.msg = changeMenPaiNameWord(configModel.XsydVODic[12].msg);
                    xsydMsg.dx = new Vector3(0.11f, 0.11f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -300, 0);  //支持对话框前位置
                    // Steps 18 and 28 are the only ones that set isShouMove true and isYuan false,
                    // and both use a dx of (0.11, 0.11).
                    xsydMsg.isShouMove = true;
                    xsydMsg.isYuan = false;
                    Debug.Log("庚金谷引导结束:" + id);
                    break;
                case 19:
                    xsydMsg.dx = new Vector3(0.2f, 0.2f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -300, 0);  //支持对话框前位置
                    break;
                //升级大殿二阶
                case 20:
                    Debug.Log("升级大殿2引导开始:" + id);
                    xsydMsg.msg = changeMenPaiNameWord(configModel.XsydVODic[13].msg);
                    xsydMsg.dx = new Vector3(0.15f, 0.15f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -300, 0); //支持对话框前位置
                    xsydMsg.isMainMove = true;
                    xsydMsg.mainPos = new Vector3(200f, 0);//支持引导主角小头像位置
                    break;
                case 21:
                    xsydMsg.dx = new Vector3(0.2f, 0.2f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -300);  //支持对话框前位置
                    break;
                case 22:
                    xsydMsg.dx = new Vector3(0.15f, 0.15f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -300, 0);  //支持对话框前位置
                    Debug.Log("升级大殿2引导结束:" + id);
                    break;
                case 23:
                    xsydMsg.msg = changeMenPaiNameWord(configModel.XsydVODic[14].msg);
                    xsydMsg.dx = new Vector3(0.3f, 0.3f,1);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, 0, 0);  //支持对话框前位置
                    break;


                //通天药园引导
                case 24:
                    Debug.Log("药园引导开始:" + id);
                    xsydMsg.msg = changeMenPaiNameWord(configModel.XsydVODic[15].msg);
                    xsydMsg.dx = new Vector3(0.15f, 0.15f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, 300, 0); //支持对话框前位置
                    xsydMsg.isMainMove = true;
                    xsydMsg.mainPos = new Vector3(50f, 0f);//支持引导主角小头像位置
                    break;
                case 25:
                    xsydMsg.msg = changeMenPaiNameWord(configModel.XsydVODic[16].msg);
                    xsydMsg.dx = new Vector3(0.15f, 0.15f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, 100, 0); //支持对话框前位置
                    break;
                case 26:
                    xsydMsg.dx = new Vector3(0.25f, 0.25f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -300, 0);  //支持对话框前位置
                    break;
                case 27:
                    xsydMsg.dx = new Vector3(0.3f, 0.15f, 1);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, 200, 0);  //支持对话框前位置
                    break;
                case 28:
                    xsydMsg.msg = changeMenPaiNameWord(configModel.XsydVODic[17].msg);
                    xsydMsg.dx = new Vector3(0.11f, 0.11f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -300f, 0);  //支持对话框前位置
                    xsydMsg.isShouMove = true;
                    xsydMsg.isYuan = false;
                    Debug.Log("药园引导引导结束:" + id);
                    break;
                case 29:
                    xsydMsg.msg = changeMenPaiNameWord(configModel.XsydVODic[18].msg);
                    xsydMsg.dx = new Vector3(0.2f, 0.2f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, 0, 0);  //支持对话框前位置
                    xsydMsg.isOnlyTalk = true;
                    break;
                    //功体功法引导
                case 29001:
                    Debug.Log("开始功体功法引导");
                    // The item grant runs before the message is built. sendGongtiGongfa grants
                    // only while key 29001 is unrecorded, so reaching this step again, for example
                    // during a replay, adds no items.
                    sendGongtiGongfa(false);   //发功体功法特殊道具
                    xsydMsg.msg = changeMenPaiNameWord(configModel.XsydVODic[28].msg);
                    xsydMsg.dx = new Vector3(0.2f, 0.2f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, 200, 0); //支持对话框前位置
                    xsydMsg.isMainMove = true;
                    xsydMsg.mainPos = new Vector3(200f, 0f);//支持引导主角小头像位置
                    break;
                case 29002:
                    xsydMsg.msg = changeMenPaiNameWord(configModel.XsydVODic[29].msg);
                    xsydMsg.dx = new Vector3(0.3f, 0.3f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -300f);  //支持对话框前位置
                    break;
                case 29003:
                    // Steps 29003 to 29007, 29009 to 29013, 29015 to 29020 and 29022 set only dx
                    // and the anchor.
                    xsydMsg.dx = new Vector3(0.25f, 0.25f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    break;
                case 29004:
                    xsydMsg.dx = new Vector3(0.25f, 0.25f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    break;
                case 29005:
                    xsydMsg.dx = new Vector3(0.25f, 0.25f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    break;
                case 29006:
                    xsydMsg.dx = new Vector3(0.25f, 0.25f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    break;
                case 29007:
                    xsydMsg.dx = new Vector3(0.25f, 0.25f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    break;
                case 29008:
                    xsydMsg.msg = changeMenPaiNameWord(configModel.XsydVODic[30].msg);
                    xsydMsg.dx = new Vector3(0.3f, 0.3f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.isOnlyTalk = true;
                    xsydMsg.wordsPanelPos = new Vector3(0, -200);  //支持对话框前位置
                    break;
                case 29009:
                    xsydMsg.dx = new Vector3(0.25f, 0.25f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    break;
                case 29010:
                    xsydMsg.dx = new Vector3(0.25f, 0.25f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    break;
                case 29011:
                    xsydMsg.dx = new Vector3(0.25f, 0.25f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    break;

                case 29012:
                    xsydMsg.dx = new Vector3(0.25f, 0.25f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    break;
                case 29013:
                    xsydMsg.dx = new Vector3(0.25f, 0.25f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                                        break;
                
                case 29014:
                    xsydMsg.msg = changeMenPaiNameWord(configModel.XsydVODic[31].msg);
                    xsydMsg.dx = new Vector3(0.25f, 0.25f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.isOnlyTalk = true;
                    break;
                    
              case 29015:
                    xsydMsg.dx = new Vector3(0.25f, 0.25f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                                        break;
              case 29016:
                    xsydMsg.dx = new Vector3(0.25f, 0.25f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                                        break;
              case 29017:
                    xsydMsg.dx = new Vector3(0.25f, 0.25f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    break;     
              case 29018:
                    xsydMsg.dx = new Vector3(0.25f, 0.25f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    break;
              case 29019:
                    xsydMsg.dx = new Vector3(0.25f, 0.25f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    break;
              case 29020:
                    xsydMsg.dx = new Vector3(0.25f, 0.25f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    break;
                                
              case 29021:
                    // Reads text entry 27, the same entry step 10005 uses, but this time through
                    // changeMenPaiNameWord; wordsPanelPos is set to the origin.
                    xsydMsg.msg = changeMenPaiNameWord(configModel.XsydVODic[27].msg);
                    xsydMsg.dx = new Vector3(0.25f, 0.25f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.isOnlyTalk = true;
                    xsydMsg.wordsPanelPos = Vector3.zero;
                    break;

                case 29022:
                    xsydMsg.dx = new Vector3(0.25f, 0.25f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    break;

                //炼丹炉引导
                case 30:
                    Debug.Log("丹炉引导开始:" + id);
                    // Same grant-before-message order as step 29001, here keyed 30.
                    sendDaluContent(false);   //发炼丹特殊道具
                    xsydMsg.msg = changeMenPaiNameWord(configModel.XsydVODic[19].msg);
                    xsydMsg.dx = new Vector3(0.2f, 0.2f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, 500, 0);  //支持对话框前位置
                    xsydMsg.isMainMove = true;
                    xsydMsg.mainPos = new Vector3(-75f, 0f);//支持引导主角小头像位置
                    break;
                case 31:
                    xsydMsg.msg = changeMenPaiNameWord(configModel.XsydVODic[20].msg);
                    xsydMsg.dx = new Vector3(0.2f, 0.2f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -300f, 0f);//支持对话框前位置
                    break;
                case 32:
                    xsydMsg.dx = new Vector3(0.25f, 0.25f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -300f, 0f);//支持对话框前位置
                    break;
                case 33:
                    xsydMsg.dx = new Vector3(0.3f, 0.15f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, 200, 0f);//支持对话框前位置
                    break;
                case 34:
                    xsydMsg.msg = changeMenPaiNameWord(configModel.XsydVODic[21].msg);
                    xsydMsg.dx = new Vector3(0.3f, 0.3f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -300f, 0f);//支持对话框前位置
                    break;
                case 35:
                    xsydMsg.dx = new Vector3(0.25f, 0.25f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -300f, 0f);//支持对话框前位置
                    break;
                case 36:
                    xsydMsg.dx = new Vector3(0.3f, 0.15f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -300f, 0f);//支持对话框前位置
                    break;
                case 37:
                    xsydMsg.dx = new Vector3(0.2f, 0.2f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -300f, 0f);//支持对话框前位置
                    break;
                case 38:
                    xsydMsg.dx = new Vector3(0.3f, 0.15f, 1f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -300f, 0f);//支持对话框前位置
                    Debug.Log("丹炉引导结束:" + id);
                    break;
                case 39:
                    xsydMsg.msg = changeMenPaiNameWord(configModel.XsydVODic[22].msg);
                    xsydMsg.dx = new Vector3(0.15f, 0.15f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, 000, 0f);//支持对话框前位置
                    break;
                case 391:
                    // Grants through sendCastContent, keyed 391, before the message is built.
                    sendCastContent(false);
                    xsydMsg.msg = changeMenPaiNameWord(configModel.XsydVODic[32].msg);
                    xsydMsg.dx = new Vector3(0.2f, 0.2f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -300f, 0f);//支持对话框前位置
                    xsydMsg.isMainMove = true;
                    xsydMsg.mainPos = new Vector3(-75f, 0f);//支持引导主角小头像位置
                    break;
                case 392:
                    xsydMsg.dx = new Vector3(0.2f, 0.2f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    break;
                case 393:
                    // Steps 393 and 394 both read text entry 33; only 394 also sets wordsPanelPos.
                    xsydMsg.msg = changeMenPaiNameWord(configModel.XsydVODic[33].msg);
                    xsydMsg.dx = new Vector3(0.2f, 0.2f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    break;
                case 394:
                    xsydMsg.msg = changeMenPaiNameWord(configModel.XsydVODic[33].msg);
                    xsydMsg.dx = new Vector3(0.2f, 0.2f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -300f, 0f);//支持对话框前位置
                    break;
                case 395:
                    xsydMsg.dx = new Vector3(0.3f, 0.15f, 1f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -300f, 0f);//支持对话框前位置
                    break;
                case 396:
                    xsydMsg.dx = new Vector3(0.3f, 0.15f, 1f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -300f, 0f);//支持对话框前位置
                    break;
                case 397:
                    xsydMsg.dx = new Vector3(0.3f, 0.15f, 1f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -300f, 0f);//支持对话框前位置
                    break;
                case 398:
                    xsydMsg.dx = new Vector3(0.3f, 0.15f, 1f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -300f, 0f);//支持对话框前位置
                    Debug.Log("渊火阁引导结束:" + id);
                    break;


                case 40:
                    Debug.Log("老爷爷引导:" + id);
                    xsydMsg.dx = new Vector3(0.2f, 0.2f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -300f, 0f);//支持对话框前位置
                    xsydMsg.isMainMove = true;
                    xsydMsg.mainPos = new Vector3(175f, 0);//支持引导主角小头像位置
                    break;
                case 41:
                    Debug.Log("传送门引导:" + id);
                    xsydMsg.msg = changeMenPaiNameWord(configModel.XsydVODic[23].msg);
                    xsydMsg.dx = new Vector3(0.2f, 0.2f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, -300f, 0f);//支持对话框前位置
                    xsydMsg.isMainMove = true;
                    xsydMsg.mainPos = new Vector3(175f, 0);//支持引导主角小头像位置
                    break;
                case 42:
                    Debug.Log("进入地图引导:" + id);
                    xsydMsg.msg = changeMenPaiNameWord(configModel.XsydVODic[24].msg);
                    xsydMsg.dx = new Vector3(1f, 1f, 1f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, 0, 0f);//支持对话框前位置
                    xsydMsg.mainPos = new Vector3(255, 0f);
                    xsydMsg.isOnlyTalk = true;
                    break;
                case 43:
                    Debug.Log("弟子死亡引导:" + id);
                    xsydMsg.msg = changeMenPaiNameWord(configModel.XsydVODic[25].msg);
                    xsydMsg.dx = new Vector3(1f, 1f, 1f);
                    if (transform != null)
                    {
                        xsydMsg.centerPosTransform = transform;
                    }
                    xsydMsg.wordsPanelPos = new Vector3(0, 0, 0f);//支持对话框前位置
                    xsydMsg.mainPos = new Vector3(255, 0f);
                    xsydMsg.isOnlyTalk = true;
                    break;

            }
            // Every id, matched or not, ends here. The event requests the prefab at
            // "ui_4/xsyd/xsydUI" under uiCanvas, bound to XsydUIView and carrying this message.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/xsyd/xsydUI", uiCanvas.transform, XsydUIView.NAME, xsydMsg, true));
        }

        //发特殊道具
        //一键发引导相关道具
        public void SendAllContent()
        {
            // Each grant checks its own key in nowYDmaterialIndex, so calling this after some
            // steps were reached adds only the missing sets. Each newly recorded key is reported
            // in its own 99997 message, up to three in total.
            sendGongtiGongfa(true);
            sendDaluContent(true);
            sendCastContent(true);
        }


        #region 功体功法---开启引导之前会新增道具，所以将此处代码单独抽出来
        /// <summary>
        /// Grants the listed items only while key 29001 is absent from nowYDmaterialIndex, then
        /// records that key through PostSendRecordToServer. A later call therefore does nothing.
        /// </summary>
        private void sendGongtiGongfa(bool isTg = false)
        {
            if (!gameModel.nowYDmaterialIndex.Contains(29001) )
            {
                Debug.Log("新手引导功体功法");
                _newItemService.AddItem(600085, 1);  //功体-伏羲本尊图
                _newItemService.AddItem(700005, 1);  //功法-峨眉上清心法诀
                _newItemService.AddItem(700014, 1);  //功法-血虹魔身决
                //发送引导已经开始的请求
                PostSendRecordToServer(29001);
            }
        }
        #endregion

        #region -- 炼丹
        /// <summary>
        /// Same once-only pattern, keyed 30. Quantities are per item: 5 of the first and 15 of each
        /// of the other three.
        /// </summary>
        private void sendDaluContent(bool isTg = false)
        {
            if (!gameModel.nowYDmaterialIndex.Contains(30) )
            {
                Debug.Log("新手引导炼丹");
                _newItemService.AddItem(106020, 5);  //玉阳炼丹鼎
                _newItemService.AddItem(301001, 15);  //一品散乱山葵 草药
                _newItemService.AddItem(301002, 15);  //一品雪地重楼 草药
                _newItemService.AddItem(301003, 15);  //一品忘忧黄连 草药
                //发送引导已经开始的请求
                PostSendRecordToServer(30);
            }
        }
        #endregion

         /// <summary>
         /// Same once-only pattern, keyed 391, granting a single item.
         /// </summary>
         private void sendCastContent(bool isTg = false)
        {
            if (!gameModel.nowYDmaterialIndex.Contains(391) )
            {
                Debug.Log("新手引导炼丹");
                _newItemService.AddItem(103006, 1);  //天正彩云炉
                //发送引导已经开始的请求
                PostSendRecordToServer(391);
            }
        }

        /// <summary>
        /// Records a granted key and reports the full recorded list, not just the new key. This
        /// duplicate check repeats the callers' own check, so a key is never added twice.
        /// </summary>
        private void PostSendRecordToServer(int index)
        {
            if (gameModel.nowYDmaterialIndex.Contains(index))
            {
                Debug.LogError("XSYDService::PostSendRecordToServer 参数重复！");
                return;
            }
            gameModel.nowYDmaterialIndex.Add(index);
            TaskService taskService = getService(TaskService.NAME) as TaskService;
            JsonData contentJson = new JsonData();

            // Joins every recorded key, in enumeration order, with underscores and trims the
            // trailing one. For example, keys 29001 and 30 give "29001_30". The list is never
            // empty here, because index was just added.
            string indexstr = "";
            foreach (int item in gameModel.nowYDmaterialIndex)
            {
                indexstr += item + "_";
            }
            contentJson["id"] = indexstr.TrimEnd('_');

            // The joined keys go out as the id field of task message 99997, after the same
            // unescape step used for message 99998.
            string contentstr = Regex.Unescape(contentJson.ToJson());
            taskService.sendTaskMsg(99997, 0, contentstr);
        }

        private string changeMenPaiNameWord(string str)
        {
            string oldstr = "@mpname@";
            string newstr = "[0dffff]" + gameModel.mpName + "[-]";
            return Regex.Replace(str, oldstr, newstr);
        }

        /// <summary>
        /// 发送创建门派
        /// </summary>
        public void sendCreatMenPaiMsg()
        {
            // Builds a packet with command CmdSaveBaseInfo whose body is the serialised
            // UserBaseInfo (head picture, sex and mpName from gameModel), then sends the
            // serialised packet as raw bytes over the WebSocket service.
            WebSocketService webSocketService = (WebSocketService)getService(WebSocketService.NAME);
            Xiuxian.Zhangmen.Road.Packet packet = new Xiuxian.Zhangmen.Road.Packet();
            packet.Command = Xiuxian.Zhangmen.Road.Command.CmdSaveBaseInfo;
            
            Xiuxian.Zhangmen.Road.UserBaseInfo userBaseInfo = new Xiuxian.Zhangmen.Road.UserBaseInfo();
            userBaseInfo.Avatar = gameModel.headPic;
            // gameModel.sex is cast straight to the Sex enum; a number with no matching member is
            // still serialised as that number.
            userBaseInfo.Sex = (Xiuxian.Zhangmen.Road.Sex)gameModel.sex;
            userBaseInfo.Menpai = gameModel.mpName;

            byte[] body = userBaseInfo.ToByteArray();
            // The body must be serialised before the packet. ByteString.CopyFrom copies the array,
            // so later changes to body do not reach the packet.
            packet.Body = Google.Protobuf.ByteString.CopyFrom(body);

            byte[] bytes = packet.ToByteArray();
            webSocketService.sendMsg(bytes);
        }
    }
}
