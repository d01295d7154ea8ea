/*
 * Returns a fresh identifier string: a new random Guid formatted as 32 hex digits, with no hyphens
 * or braces.
 */
using System;

namespace HotFix_XXGame.unitls
{
    /// <summary>
    /// 通用工具（其余成员见同名的分部类文件）
    /// </summary>
    public static partial class Utils
    {
        /// <summary>
        /// 新的唯一标识
        /// </summary>
        public static string GetGuid()
        {
            return Guid.NewGuid().ToString("N");
        }
    }
}
