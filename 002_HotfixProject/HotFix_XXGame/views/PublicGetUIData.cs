/*
 * Holds a list of ItemGt entries together with the deth and SortOrder integers.
 */
using UnityEngine;
using System.Collections.Generic;
using HotFix_XXGame.services;

namespace HotFix_XXGame.views
{
    public class PublicGetUIData
    {
        public List<ItemGt> GetItems;
        public int deth;
        public int SortOrder;
    }
}
