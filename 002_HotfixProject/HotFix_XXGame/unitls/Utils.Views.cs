/*
 * Display helpers for realm names and attribute values. Realm indexes are clamped into the
 * ten-name table, and one set of flat attribute names decides which attributes count as
 * percentages or as higher attributes.
 */
using System;
using System.Collections.Generic;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.unitls
{
    /// <summary>
    /// 通用工具：境界名、属性显示（建筑与通用界面调用的成员）
    /// </summary>
    public static partial class Utils
    {
        static readonly string[] JingJieNames = { "炼气", "筑基", "开光", "金丹", "元婴", "分神", "合体", "洞虚", "大乘", "渡劫" };

        // 以数值显示的基础属性，其余属性（暴击、闪避、吸血……）以百分比显示
        static readonly HashSet<string> FlatAttrs = new HashSet<string> { "hp", "mp", "at", "atType", "wf", "mf" };

        /// <summary>
        /// 境界名：0炼气 1筑基 2开光 3金丹 4元婴 ……
        /// </summary>
        public static string GetJingJieName(int jj)
        {
            // Out-of-range indexes are clamped, so -1 gives the first name and 12 gives the last.
            if (jj < 0)
            {
                jj = 0;
            }
            if (jj >= JingJieNames.Length)
            {
                jj = JingJieNames.Length - 1;
            }
            return JingJieNames[jj];
        }

        /// <summary>
        /// 境界显示：境界名 + 阶（第十阶且可突破时为“圆满”）
        /// </summary>
        public static string GetShowJingJie(RoleVO roleVO)
        {
            // Only tier 10 together with lvupType 2 shows the 圆满 suffix. Any other tier is spelled
            // out, so tier 3 gives the realm name followed by 三阶.
            if (roleVO.jjChong == 10 && roleVO.lvupType == 2)
            {
                return GetJingJieName(roleVO.jj) + "圆满";
            }
            return GetJingJieName(roleVO.jj) + NumToChinese.GetChineseNum(roleVO.jjChong) + "阶";
        }

        /// <summary>
        /// 属性值是否以百分比（万分之一为单位的整数 /100）显示
        /// </summary>
        public static bool IsPercent(string attrName)
        {
            // Any name outside the flat set, including an unknown or misspelled one, is treated as
            // a percentage.
            return !FlatAttrs.Contains(attrName);
        }

        /// <summary>
        /// 属性是否为物品的高级属性（基础属性之外的属性）
        /// </summary>
        public static bool IsLevel(string attrName, int itemType)
        {
            return !FlatAttrs.Contains(attrName);
        }

        /// <summary>
        /// 回收内存
        /// </summary>
        public static void CollectGc()
        {
            // Forces an immediate collection of all generations, which blocks the calling thread
            // until it finishes.
            GC.Collect();
        }
    }
}
