/*
 * Wraps Resources.Load and keeps each non-null asset it returns in a list. ReleaseAll empties that
 * list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CoolFramework
{
    /// <summary>
    /// 资源加载器：按路径从资源目录加载，记下加载过的资源，界面销毁时统一释放
    /// </summary>
    public class ResLoader
    {
        private readonly List<Object> loadedList = new List<Object>();

        public T Load<T>(string url) where T : Object
        {
            T res = Resources.Load<T>(url);
            if (res != null)
            {
                loadedList.Add(res);
            }
            return res;
        }

        public void ReleaseAll()
        {
            // Only drops the references this loader holds; no unload call is made here.
            loadedList.Clear();
        }
    }
}
