/*
 * Holds one backpack row's object ID, row number, items and two flags.
 */
using System.Collections.Generic;

namespace HotFix_XXGame.views
{
    public class BackpackItemRowInfo
    {
        public int gameObjectID;
        public int rowNum;
        public IEnumerable<BaseItemData> generatedItems;
        public bool isRefreshed;
        /// <summary>
        /// Defaults to true, so new rows start shown.
        /// </summary>
        public bool isShown = true;
    }
}
