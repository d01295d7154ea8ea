using System;
using UnityEngine;

namespace HotFix_XXGame
{
    /// <summary>
    /// 创建完成后的回调：NewFightingPlayerView / RoleView 创建影子时传入，RoleYZView 建好后把自己的 gameObject 交回
    /// </summary>
    public class BackFunHandler
    {
        public Action<GameObject> action;
    }
}
