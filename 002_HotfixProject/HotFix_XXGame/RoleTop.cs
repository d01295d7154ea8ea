/*
 * Plain data holder with public fields for an id, a type, text content, a move flag, a GameObject
 * and a RoleVO.
 */
using HotFix_XXGame.models.vo;
using UnityEngine;

namespace HotFix_XXGame
{
    /// <summary>
    /// 角色头顶飘字数据：FightingRunTypeService / RoleView 填写，RoleTopUIView / PiaoziUIView 读取
    /// </summary>
    public class RoleTop
    {
        public int id;
        public int type;
        public string content;
        public bool Ismove;
        public GameObject obj;
        public RoleVO roleVO;
    }
}
