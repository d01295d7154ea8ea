/*
 * Bundles the inputs needed to create an object: a path, a parent Transform, an optional class
 * name, data, a pool flag, a float and a local position, all set through one constructor.
 */
using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    public class CreatObjVO
    {
        /// <summary>
        /// Only url and parent are required. The other arguments default to an empty class name,
        /// null data, no pooling, a skeletonA of 1 and a localPos of Vector3.zero.
        /// </summary>
        public CreatObjVO(string url, Transform parent, string viewClassName = "", object data = null, bool isPool = false, float skeletonA = 1, Vector3 localPos = default)
        {
            this.url = url;
            this.parent = parent;
            this.viewClassName = viewClassName;
            this.data = data;
            this.isPool = isPool;
            this.skeletonA = skeletonA;
            this.localPos = localPos;
        }
        //路径
        public string url;
        //父类
        public Transform parent;
        //类名（用来获取逻辑对象）
        public string viewClassName = "";
        //数据
        public object data;
        //是否使用对象池
        public bool isPool;
        public float skeletonA;

        /// <summary>
        /// 本地坐标
        /// </summary>
        public Vector3 localPos;
    }
}
