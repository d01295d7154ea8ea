/*
 * Base for event commands: execute is an empty virtual that subclasses override. The protected
 * helpers give them the shared UI root, name-based model and service lookups in MVCSBaseData, and
 * coroutine start through Main.Instance.
 */
using System.Collections;
using UnityEngine;

namespace ILRuntimeMVCS
{
    /// <summary>
    /// Command模块 事件绑定的命令，每次事件派发时新建一个实例执行
    /// </summary>
    public class MVCSCommand : MVCSEvent, ICommand
    {
        public virtual void execute(GEvent evt)
        {
        }

        /// <summary>
        /// UI根目录
        /// </summary>
        protected GameObject uiCanvas
        {
            get { return MVCSBaseData.UICanvas; }
        }

        /// <summary>
        /// 获得一个Model类的实例
        /// </summary>
        protected object getModel(string id)
        {
            // An unknown id gives null rather than throwing, so callers casting with as must check
            // the result.
            if (MVCSBaseData.modelDic.ContainsKey(id))
            {
                return MVCSBaseData.modelDic[id];
            }
            return null;
        }

        /// <summary>
        /// 获得一个MVCSService类的实例
        /// </summary>
        protected object getService(string id)
        {
            if (MVCSBaseData.serviceDic.ContainsKey(id))
            {
                return MVCSBaseData.serviceDic[id];
            }
            return null;
        }

        /// <summary>
        /// 开启协程
        /// </summary>
        protected void DoStartCoroutine(IEnumerator coroutine)
        {
            Main.Instance.DoCoroutine(coroutine);
        }
    }
}
