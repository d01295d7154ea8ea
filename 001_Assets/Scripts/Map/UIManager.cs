/*
 * Opens editor UIs by type and loads local image files into textures. OpenUI keeps one instance
 * per type. On the first open it loads the prefab mapEditor/<type name> from Resources, or makes
 * an empty object if there is none, adds the component if it is missing, and parents it under the
 * layer root that GetLayer creates on demand. Every call then activates the UI and calls OnOpen
 * with the data. Instance creates a host object on first use, and Awake registers an instance
 * already placed in a scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Map
{
    /// <summary>
    /// 地图编辑器的界面管理：按类型打开界面（预制体 mapEditor/类名），读取本地图片
    /// </summary>
    public class UIManager : MonoBehaviour
    {
        private static UIManager instance;

        public static UIManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GameObject("UIManager").AddComponent<UIManager>();
                }
                return instance;
            }
        }

        private readonly Dictionary<Type, UIBase> uiDic = new Dictionary<Type, UIBase>();
        private readonly Dictionary<UILayer, Transform> layerDic = new Dictionary<UILayer, Transform>();

        void Awake()
        {
            instance = this;
        }

        public T OpenUI<T>(object data) where T : UIBase
        {
            UIBase ui;
            // A cached entry whose object was destroyed compares equal to null under Unity, so it
            // is built again.
            if (!uiDic.TryGetValue(typeof(T), out ui) || ui == null)
            {
                GameObject prefab = Resources.Load<GameObject>("mapEditor/" + typeof(T).Name);
                GameObject obj = prefab != null ? Instantiate(prefab) : new GameObject(typeof(T).Name);
                // The object stays inactive while it is set up and parented, and is activated only
                // at the end.
                obj.SetActive(false);
                ui = obj.GetComponent<T>() ?? obj.AddComponent<T>();
                obj.transform.SetParent(GetLayer(ui.UILayer), false);
                uiDic[typeof(T)] = ui;
            }
            ui.gameObject.SetActive(true);
            ui.OnOpen(data);
            return (T)ui;
        }

        private Transform GetLayer(UILayer layer)
        {
            Transform root;
            if (!layerDic.TryGetValue(layer, out root))
            {
                root = new GameObject(layer.ToString()).transform;
                root.SetParent(transform, false);
                layerDic[layer] = root;
            }
            return root;
        }

        /// <summary>
        /// 读取本地图片，完成后回调
        /// </summary>
        public void DownloadTexture(string path, Action<Texture2D> callback)
        {
            StartCoroutine(LoadTexture(path, callback));
        }

        private IEnumerator LoadTexture(string path, Action<Texture2D> callback)
        {
            // Waits one frame before reading, so the callback never runs inside the
            // DownloadTexture call itself.
            yield return null;
            // The 2x2 size is only a start, because LoadImage resizes the texture to the decoded
            // image.
            Texture2D texture = new Texture2D(2, 2);
            texture.LoadImage(File.ReadAllBytes(path));
            callback(texture);
        }
    }
}
