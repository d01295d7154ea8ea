/*
 * Callback a UI implements for a building level-up: it receives the new level plus the
 * openCastingDic, openFabaoDic and openFuluDic maps of int to bool.
 */
using System.Collections.Generic;
using UnityEngine;

namespace HotFix_XXGame.services
{
    public interface ICasting_BuildBackHandlerToUI
    {
        void buildLvupHandler(int lv, Dictionary<int, bool> openCastingDic, Dictionary<int, bool> openFabaoDic, Dictionary<int, bool> openFuluDic);
    }
}
