/*
 * Pools instances per resource path. creatPool loads the prefab, creates inactive copies and tags
 * each with an MVCSObjectData pointing back to its MVCSPoolVO. getPool hands out the first entry
 * not in use, marking it used and activating it. clearPool and clearAllPool destroy the objects
 * and forget the path.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 对象池中的一个物体
/// </summary>
public class MVCSPoolVO
{
    public string url;
    public GameObject obj;
    // 是否正在使用
    public bool isUse;
    // 被取用的次数
    public int useNum;
}

/// <summary>
/// 按预制体路径缓存的对象池：预先生成隐藏的物体，取用时激活，界面回收时再放回
/// </summary>
public static class MVCSPool
{
    /// <summary>
    /// Keyed by the path passed to Resources.Load; each list holds every instance created for that
    /// path.
    /// </summary>
    private static readonly Dictionary<string, List<MVCSPoolVO>> poolDic = new Dictionary<string, List<MVCSPoolVO>>();

    /// <summary>
    /// 为路径生成 num 个物体放入池中
    /// </summary>
    public static void creatPool(string url, int num)
    {
        List<MVCSPoolVO> list;
        // The list is registered before the prefab is loaded, so a path whose prefab is missing
        // still ends up with an empty list.
        if (!poolDic.TryGetValue(url, out list))
        {
            list = new List<MVCSPoolVO>();
            poolDic[url] = list;
        }
        GameObject prefab = Resources.Load<GameObject>(url);
        if (prefab == null)
        {
            Debug.Log("MVCSPool 没有资源:" + url);
            return;
        }
        for (int i = 0; i < num; i++)
        {
            // Copies are created at the scene root and start inactive until getPool hands them
            // out.
            GameObject obj = Object.Instantiate(prefab);
            obj.SetActive(false);
            MVCSPoolVO vo = new MVCSPoolVO { url = url, obj = obj };
            // Lets code that has only the GameObject find its pool entry.
            obj.AddComponent<MVCSObjectData>().poolVO = vo;
            list.Add(vo);
        }
    }

    /// <summary>
    /// 取出一个未使用的物体，没有时返回null
    /// </summary>
    public static MVCSPoolVO getPool(string url)
    {
        List<MVCSPoolVO> list;
        if (!poolDic.TryGetValue(url, out list))
        {
            return null;
        }
        // 回收时被销毁的物体不再留在池中
        list.RemoveAll(vo => vo.obj == null);
        // Returns the first unused entry in creation order and marks it used; when all are in use
        // or the list is empty, it returns null and does not create more.
        foreach (MVCSPoolVO vo in list)
        {
            if (!vo.isUse)
            {
                vo.isUse = true;
                vo.obj.SetActive(true);
                return vo;
            }
        }
        return null;
    }

    public static void clearPool(string url)
    {
        List<MVCSPoolVO> list;
        if (!poolDic.TryGetValue(url, out list))
        {
            return;
        }
        // Entries already destroyed elsewhere are skipped; the path's list is then removed whole.
        foreach (MVCSPoolVO vo in list)
        {
            if (vo.obj != null)
            {
                Object.Destroy(vo.obj);
            }
        }
        poolDic.Remove(url);
    }

    public static void clearAllPool()
    {
        // Iterates over a copy of the keys because clearPool removes entries from poolDic during
        // the loop.
        foreach (string url in new List<string>(poolDic.Keys))
        {
            clearPool(url);
        }
    }
}
