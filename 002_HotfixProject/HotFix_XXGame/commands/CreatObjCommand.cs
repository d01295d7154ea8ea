/*
 * Builds a GameObject from the request in the event, either taken from an MVCSPool or freshly
 * instantiated from a loaded prefab, then parents, scales and positions it. The request's data and
 * the loader are attached through an MVCSObjectData component. The view class registered under the
 * request's view name is instantiated and bound to the object. Finally the floating message toasts
 * on the UI canvas are restacked.
 */
using CoolFramework;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using Spine.Unity;
using System;
using System.Collections.Generic;
using UnityEngine;
namespace HotFix_XXGame.commands
{
    /// <summary>
    /// 弹出UI
    /// </summary>
    public class CreatObjCommand : MVCSCommand
    {
        public override void execute(GEvent evt)
        {
            CreatObjVO creatObjVO = (CreatObjVO)evt.data;
            ResLoader resLoader = new ResLoader();
            GameObject go;
            MVCSPoolVO mVCSPoolVO = null;
            // A pooled request reuses the pool's object. For an unknown url, creatPool is called
            // with 1 first and the pool is then read back.
            if (creatObjVO.isPool)
            {
                mVCSPoolVO = MVCSPool.getPool(creatObjVO.url);
                if (mVCSPoolVO == null)
                {
                    MVCSPool.creatPool(creatObjVO.url, 1);
                    mVCSPoolVO = MVCSPool.getPool(creatObjVO.url);
                    go = mVCSPoolVO.obj;
                }
                else
                {
                    go = mVCSPoolVO.obj;
                }
            }
            else
            {
                go = UnityEngine.Object.Instantiate(resLoader.Load<GameObject>(creatObjVO.url), new Vector3(0, 0, 0), Quaternion.identity);
            }
            // Setting parent keeps the world position, so scale and local position are reset right
            // after.
            go.transform.parent = creatObjVO.parent;
            go.transform.localScale = new Vector3(1, 1, 1);
            // A zero localPos and an explicit origin both put the object at the parent's origin.
            if (creatObjVO.localPos == Vector3.zero)
            {
                go.transform.localPosition = new Vector3(0, 0, 0);
            }
            else
            {
                go.transform.localPosition = creatObjVO.localPos;
            }

            if (go.GetComponent<SkeletonAnimation>())
            {
                // Sets the Spine skeleton's alpha channel from the request.
                go.GetComponent<SkeletonAnimation>().Skeleton.A = creatObjVO.skeletonA;
            }

            // Pooled objects are expected to already carry MVCSObjectData, so it is fetched,
            // linked to its pool, and the pool's use count goes up. New instances get the
            // component added and have no pool link.
            if (mVCSPoolVO != null)
            {
                mVCSPoolVO.useNum++;
                MVCSObjectData objectData = go.GetComponent<MVCSObjectData>();
                objectData.data = creatObjVO.data;
                objectData.resLoader = resLoader;
                objectData.poolVO = mVCSPoolVO;
            }
            else
            {
                MVCSObjectData objectData = go.AddComponent<MVCSObjectData>();
                objectData.data = creatObjVO.data;
                objectData.resLoader = resLoader;
            }
            // The view is created by reflection from the type registered in MVCSBaseData.viewDic.
            // An empty or unregistered name leaves the object without a view.
            if (creatObjVO.viewClassName != "" && MVCSBaseData.viewDic.ContainsKey(creatObjVO.viewClassName))
            {
                IView iview = (IView)Activator.CreateInstance(MVCSBaseData.viewDic[creatObjVO.viewClassName]);
                iview.addComponent(go);
                if (go.GetComponent<UIPanel>())
                {

                    int depth = iview.depth();
                    // A depth of -1 from the view keeps the UIPanel's own depth.
                    if (depth != -1)
                    {
                         go.GetComponent<UIPanel>().depth = depth;
                    }
                }
            }
            moveToast();
        }
        // 收集提示消息 有样式的提示
        private void moveToast()
        {
            // Collects the direct canvas children named MoveMessageUI(Clone). Reversing puts the
            // last siblings first; each toast is raised by 50, and any past the fifth in that
            // order is destroyed. For example, with 7 toasts the last five siblings stay and the
            // first two are destroyed.
            List<GameObject> looks = new List<GameObject>();
            for (int i = 0; i < uiCanvas.transform.childCount; i++)
            {
                if (uiCanvas.transform.GetChild(i).gameObject.name == "MoveMessageUI(Clone)")
                {
                    looks.Add(uiCanvas.transform.GetChild(i).gameObject);
                }
            }
            if (looks.Count > 0)
            {
                int num = 0;


                looks.Reverse();
                for (int i = 0; i < looks.Count; i++)
                {
                    num++;
                    if (num > 5)
                    {
                        UnityEngine.Object.Destroy(looks[i]);
                    }
                    Vector3 temp = looks[i].transform.localPosition;
                    temp.y = temp.y + 50;
                    looks[i].transform.localPosition = temp;
                }
            }
        }

        private void creatObj(CreatObjVO objVO)
        {


        }
    }
}
