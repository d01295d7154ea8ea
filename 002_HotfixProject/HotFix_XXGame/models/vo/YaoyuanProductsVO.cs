/*
 * Plain data record of public int and string fields, with no methods or checks.
 */
using UnityEngine;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.models.vo
{
    public class YaoyuanProductsVO
    {
        public int Key;
        public string name;
        public string pic;
        public int build_lv;
        public int item_id;
    }
}
