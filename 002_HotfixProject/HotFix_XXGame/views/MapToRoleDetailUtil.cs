/*
 * Holds a `RoleVO` together with an integer code, called source->destination in the comments, and
 * sets both through its constructor.
 */
using UnityEngine;

using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views
{
    public class MapToRoleDetailUtil
    {
        //--角色数据
        public RoleVO m_roleVo;
        //来源->去向
        public int m_fromTo;

        public MapToRoleDetailUtil(RoleVO mRoleVo, int mFromTo)
        {
            m_roleVo = mRoleVo;
            m_fromTo = mFromTo;
        }
    }
}
