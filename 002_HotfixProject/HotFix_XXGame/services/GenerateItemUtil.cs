/*
 * Holds a BaseItemData together with a parent string, both passed to the constructor and kept as
 * public, writable fields.
 */
using System;
using HotFix_XXGame.views;

namespace HotFix_XXGame.services
{
    public class GenerateItemUtil
    {
        public String Parent;
        public BaseItemData BaseItemData;

        public GenerateItemUtil(BaseItemData baseItemData, string parent)
        {
            BaseItemData = baseItemData;
            Parent = parent;
        }
    }
}
