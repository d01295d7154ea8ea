/*
 * Base for long-running services: Start calls init once and then launches a coroutine that, on
 * every fixed-update step, runs due delayed calls and then the subclass's gameUpdate, without end.
 * Delayed calls are queued with DoInvoke and counted down with Time.deltaTime inside invokeRun.
 * Services also look up models and other services by name in MVCSBaseData, show or hide the
 * loading overlay through TimerSystemService and global events, and raise a confirm popup that
 * reloads the scene on network errors.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;

namespace ILRuntimeMVCS
{
    /// <summary>
    /// Service模块 实现逻辑 Command不适合用于定时处理
    /// </summary>
    public class MVCSService : MVCSEvent, IService
    {
        /// <summary>
        /// 本服务唯一标示
        /// </summary>
        protected string guid
        {
            get { return HotFix_XXGame.unitls.Utils.GetGuid(); }
        }

        /// <summary>
        /// 获得一个Model类的实例
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        protected object getModel(string id)
        {
            if (MVCSBaseData.modelDic.ContainsKey(id))
            {
                return MVCSBaseData.modelDic[id];
            }
            return null;
        }

        /// <summary>
        /// 获得一个MVCSService类的实例
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        protected object getService(string id)
        {
            if (MVCSBaseData.serviceDic.ContainsKey(id))
            {
                return MVCSBaseData.serviceDic[id];
            }
            return null;
        }

        /// <summary>
        /// UI根目录
        /// </summary>
        protected GameObject uiCanvas
        {
            get { return MVCSBaseData.UICanvas; }
        }

        /// <summary>
        /// 延时执行方法集合
        /// </summary>
        protected List<InvokeClass> invokeArr = new List<InvokeClass>();

        /// <summary>
        /// 执行 InvokeClass方法
        /// </summary>
        protected virtual void invokeRun()
        {
            int len = invokeArr.Count;
            if (len == 0) return;
            // Walks backward so RemoveAt does not shift entries not yet visited; calls queued by a
            // callback land past the start index and are first counted down on the next step.
            for (int i = len - 1; i >= 0; i--)
            {
                if (invokeArr[i] != null)
                {
                    invokeArr[i].endTimer -= Time.deltaTime;
                    // Example: DoInvoke(f, 0.1f) with steps of 0.02 reaches zero after about five
                    // steps; the entry is removed whether or not fun is null.
                    if (invokeArr[i].endTimer <= 0)
                    {
                        if (invokeArr[i].fun != null)
                        {
                            invokeArr[i].fun(invokeArr[i].obj);
                        }
                        invokeArr.RemoveAt(i);//及时删除
                    }
                }
            }
        }

        /// <summary>
        /// One queued call: endTimer starts at times and counts down, and fun receives obj when it
        /// reaches zero.
        /// </summary>
        protected class InvokeClass
        {
            public System.Object obj;
            public System.Action<System.Object> fun;
            public float times;
            public long startTime;
            public float endTimer;
        }

        protected int invokeIndex = 0;

        /// <summary>
        /// 延时方法
        /// </summary>
        /// <param name="fun">方法名</param>
        /// <param name="times">延时时间</param>
        /// <param name="obj">方法回调参数</param>
        protected void DoInvoke(System.Action<System.Object> fun, float times, System.Object obj = null)
        {
            // An entry runs no earlier than the next invokeRun pass, even with times 0.
            InvokeClass invokePo = new InvokeClass();
            invokePo.obj = obj;
            invokePo.fun = fun;
            invokePo.times = times;
            invokePo.endTimer = invokePo.times;
            invokeArr.Add(invokePo);
        }


        /// <summary>
        /// 开启协程
        /// </summary>
        /// <param name="coroutine"></param>
        protected void DoStartCoroutine(IEnumerator coroutine)
        {
            // Hands the enumerator to Main.Instance.DoCoroutine, so the loop runs on that object's
            // coroutine runner.
            Main.Instance.DoCoroutine(coroutine);
        }
        /// <summary>
        /// 集中唯一处理Service方法，防止协程之间栈操作
        /// </summary>
        /// <returns></returns>
        IEnumerator run()
        {
            // Never exits; invokeRun comes before gameUpdate, so a delayed call due this step runs
            // before the same step's update. Waiting for the fixed update makes the body run once
            // per physics step, not once per rendered frame.
            while (true)
            {
                invokeRun();
                gameUpdate();
                yield return new WaitForFixedUpdate();
            }
        }

        protected string getLanguage(string key)
        {
            return MVCSBaseData.uiTextDic[key];
        }

        /// <summary>
        /// 业务逻辑代码
        /// </summary>
        protected virtual void gameUpdate()
        {

        }
        /// <summary>
        /// 这里开始执行服务
        /// </summary>
        public void Start()
        {
            // init finishes before the loop starts, since subclass gameUpdate code reads what init
            // sets; each Start call launches another loop.
            init();
            DoStartCoroutine(run());
        }
        /// <summary>
        /// 初始化处理
        /// </summary>
        protected virtual void init()
        {

        }
        private float deltaTime;
        private float nowTime;

        /// <summary>
        /// 打开服务端数据加载界面
        /// </summary>
        protected void OpenWaitLoading()
        {
            HotFix_XXGame.unitls.DebugTest.Print("打开加载界面");

            HotFix_XXGame.unitls.TimerTask.TimerSystemService time = (HotFix_XXGame.unitls.TimerTask.TimerSystemService)getService(HotFix_XXGame.unitls.TimerTask.TimerSystemService.NAME);
            // The overlay opens only when the WaitLoading timer task fires; CloseWaitLoading
            // deletes the task under that same key.
            time.AddTimeTask(HotFix_XXGame.unitls.TimerTask.TimerTaskKey.WaitLoading, (obj) =>
            {
                dispatchEvent(HotFix_XXGame.globals.GlobalEvent.OPEN_WAIT_LOADING);
            }, null, 1, 1, HotFix_XXGame.unitls.TimerTask.PeTimerUnit.Second);
        }
        /// <summary>
        /// 关闭服务端数据加载界面
        /// </summary>
        protected void CloseWaitLoading()
        {
            HotFix_XXGame.unitls.DebugTest.Print("关闭加载界面");

            HotFix_XXGame.unitls.TimerTask.TimerSystemService time = (HotFix_XXGame.unitls.TimerTask.TimerSystemService)getService(HotFix_XXGame.unitls.TimerTask.TimerSystemService.NAME);
            time.DeleteTimeTask(HotFix_XXGame.unitls.TimerTask.TimerTaskKey.WaitLoading);

            dispatchEvent(HotFix_XXGame.globals.GlobalEvent.CLOSE_WAIT_LOADING);

        }

        protected void TipNetError(string tip)
        {
            string des = tip;
            // Single-button popup whose confirm reloads SampleScene; it is created by dispatching
            // CREAT_GAME_OBJ with the prefab path and uiCanvas as parent.
            HotFix_XXGame.views.ConfirmPopupData data = new HotFix_XXGame.views.ConfirmPopupData()
            {
                popupDes = des,
                sureBtnDes = "确认",
                isSingle = true,
                sureCB = (o) =>
                {
                    UnityEngine.SceneManagement.SceneManager.LoadScene("SampleScene");
                }
            };

            dispatchEvent(HotFix_XXGame.globals.GlobalEvent.CREAT_GAME_OBJ, new HotFix_XXGame.models.vo.CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, HotFix_XXGame.views.ConfirmPopupView.NAME, data));
        }
    }
}
