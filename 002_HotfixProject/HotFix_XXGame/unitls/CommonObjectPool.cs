/*
 * Keeps hidden GameObjects in one stack per prefab path so small objects are reused instead of
 * recreated. Remove deactivates an object and pushes it onto its path's stack. Get pops the most
 * recently returned object, then reparents, positions and reactivates it. Only when that stack is
 * empty or missing does Get fall back to Main.instance.CreateGO. ClearAllPool destroys every
 * object still sitting in a stack and drops all stacks, but it leaves objects already handed out
 * alone.
 */
using System.Collections.Generic;
using UnityEngine;

namespace HotFix_XXGame.unitls
{
    /// <summary>
    /// 按预制体路径缓存的物体池（地图上的提示等反复出现的小物体）：Remove 收回隐藏，Get 先取收回的
    /// </summary>
    public static class CommonObjectPool
    {
        static readonly Dictionary<string, Stack<GameObject>> pools = new Dictionary<string, Stack<GameObject>>();

        public static GameObject Get(string url, Transform parent, Vector3 pos)
        {
            Stack<GameObject> pool;
            // An object destroyed elsewhere while it sat in the pool compares equal to null under
            // Unity's overload, so it is popped and skipped rather than returned.
            while (pools.TryGetValue(url, out pool) && pool.Count > 0)
            {
                GameObject go = pool.Pop();
                if (go == null)
                {
                    continue;
                }
                go.transform.parent = parent;
                go.transform.localPosition = pos;
                go.SetActive(true);
                return go;
            }
            return Main.instance.CreateGO(url, parent, pos);
        }

        public static void Remove(string url, GameObject go)
        {
            if (go == null)
            {
                return;
            }
            if (!pools.ContainsKey(url))
            {
                pools[url] = new Stack<GameObject>();
            }
            go.SetActive(false);
            pools[url].Push(go);
        }

        public static void ClearAllPool()
        {
            foreach (Stack<GameObject> pool in pools.Values)
            {
                foreach (GameObject go in pool)
                {
                    if (go != null)
                    {
                        Object.Destroy(go);
                    }
                }
            }
            pools.Clear();
        }
    }
}
