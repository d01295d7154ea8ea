/*
 * Data for one source row: its id, hint text and ItemFromType value.
 */
using System;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class ItemFromGetData
    {
        public int fromID;
        public string fromHint;
        public int Type;
    }
}
