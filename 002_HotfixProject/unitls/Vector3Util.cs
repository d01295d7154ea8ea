/*
 * Vector3 is a struct; this class wrapper lets holders share one changeable value.
 */
using UnityEngine;

namespace unitls
{
    /// <summary>
    /// 以引用传递的位置（事件数据）
    /// </summary>
    public class Vector3Util
    {
        public Vector3 vector3;

        public Vector3Util(Vector3 vector3)
        {
            this.vector3 = vector3;
        }
    }
}
