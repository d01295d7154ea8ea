using System;

namespace HotFix_XXGame.unitls
{
    public static partial class Utils
    {
        /// <summary>
        /// value 在 arr 中的下标, 没有时为 -1
        /// </summary>
        public static int GetIndex(int[] arr, int value)
        {
            return arr == null ? -1 : Array.IndexOf(arr, value);
        }
    }
}
