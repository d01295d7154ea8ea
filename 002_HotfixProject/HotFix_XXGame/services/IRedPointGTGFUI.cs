/*
 * Exposes GT and GF red-point targets as two-level maps: an outer int key, then an inner int key
 * for each RedObj.
 */
using System.Collections.Generic;
using HotFix_XXGame.models.vo;
namespace HotFix_XXGame.services
{
    public interface IRedPointGTGFUI
    {
        Dictionary<int, Dictionary<int, RedObj>> getGTDic();
        Dictionary<int, Dictionary<int, RedObj>> getGFDic();
    }
}
