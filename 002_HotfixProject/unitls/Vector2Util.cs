/*
 * Vector2 is a struct; this class wrapper lets all holders share and change one value.
 */
using UnityEngine;

namespace unitls
{
    /// <summary>
    /// 以引用传递的位置（事件数据）：藏宝谷玩家的起始格子、引导用的玩家位置
    /// </summary>
    public class Vector2Util
    {
        public Vector2 vector2;

        public Vector2Util(Vector2 vector2)
        {
            this.vector2 = vector2;
        }
    }
}
