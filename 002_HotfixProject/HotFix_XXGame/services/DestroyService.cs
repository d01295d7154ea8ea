/*
 * Spreads GameObject teardown over frames. Once register has supplied a holder object, DestroyObj
 * moves the object under it, strips its components, hides it and queues it. Without a holder the
 * object is destroyed at once. While FpsService reports at least 20, each gameUpdate destroys one
 * leaf of the first queued tree through the holder's DestroyUIView.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.views;
using System.Collections.Generic;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.services
{
    public class DestroyService:MVCSService
    {

        public static string NAME = "DestroyService";
        /// <summary>
        /// Queued hidden objects wait here for teardown, and only the first entry is worked on.
        /// </summary>
        public List<GameObject> objList = new List<GameObject>();
        private FpsService fpsService;
        private GameObject destroyUI;

        protected override void init()
        {
            // The FpsService fetched here must exist before gameUpdate runs, because its fps value
            // gates every deferred step.
            fpsService = (FpsService)getService(FpsService.NAME);
        }

        public void register(GameObject obj)
        {
            destroyUI = obj;
        }

        /// <summary>
        /// 销毁对象
        /// </summary>
        public void DestroyObj(GameObject obj)
        {
            if (destroyUI != null)
            {
                obj.transform.parent = destroyUI.transform;
                removeScripts(obj);
                obj.SetActive(false);
                objList.Add(obj);
            }
            else if (obj != null)
            {
                GameObject.Destroy(obj);
            }
        }

        /// <summary>
        /// Returns true only when a component is both IPool and IView. That object goes to its
        /// pool, and its other components and children are left alone. Otherwise every component
        /// not named UIPanel gets OnRemove if it is a view and is then removed, and children are
        /// handled the same way.
        /// </summary>
        private bool removeScripts(GameObject obj)
        {

            foreach (var item in obj.GetComponents<Component>())
            {
                if (item is IPool && item is IView)
                {
                    (item as IView).Destroy_pool(item as IPool);
                    return true;
                }
            }
            foreach (var item in obj.GetComponents<Component>())
            {
                string key = item.GetType().ToString();
                if (key!="UIPanel")
                {  
                    if (item is IView)
                    {
                        (item as IView).OnRemove();

                    }
                    destroyComponent(obj.GetComponent(key));
                }
            }

            for (int i = 0; i < obj.transform.childCount; i++)
            {
                // When a child was pooled, the same index is checked again.
                if (removeScripts(obj.transform.GetChild(i).gameObject))
                {
                    i--;
                }
            }
            return false;
        }

        protected override void gameUpdate()
        {
            if(destroyUI == null)
                return;
            if (fpsService.fps < 20)
            {
                return;
            }
            destroyRun();
        }

        private void destroyRun()
        {
            if (objList.Count > 0)
            {
                GameObject destroyObj = objList[0];
                if (destroyChild(destroyObj))
                {
                    objList.RemoveAt(0);
                }

            }
        }

        /// <summary>
        /// Follows first children down to a leaf and destroys it. It returns true only if obj
        /// itself was the leaf or null, so a root, child and grandchild chain needs three calls
        /// before it leaves the queue.
        /// </summary>
        private bool destroyChild(GameObject obj)
        {
            if (obj == null)
            {
                return true;
            }
            if (obj.transform.childCount == 0)
            {
                destroyObj(obj);
                return true;
            }
            else
            {
                destroyChild(obj.transform.GetChild(0).gameObject);
            }
            return false;
        }

        private void destroyObj(GameObject obj)
        {
            if (obj != null)
            {
                destroyUI.GetComponent<DestroyUIView>().destroyObj(obj);
            }
        }

        private void destroyComponent(Component comp)
        {
            if (comp != null)
            {
                destroyUI.GetComponent<DestroyUIView>().destroyComponent(comp);
            }
        }
    }
}
