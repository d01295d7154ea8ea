/*
 * Plain row with a key, two levels, material id and count arrays, and an item id.
 */
using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 法宝VO
    /// </summary>
    public class FabaoVO
    {
        public int Key;
        public int build_lv;
        public int lv;
        public int[] itemIdArr;
        public int[] itemNumArr;
        public int item_id;
    }
}
