/*
 * Exposes the int-keyed RedObj map of CJ type buttons for red-point updates.
 */
using System.Collections.Generic;
using HotFix_XXGame.models.vo;
namespace HotFix_XXGame.services
{
    public interface IRedPointChengjiuUI
    {
        Dictionary<int, RedObj> getCJTypeBtnDic();
    }
}
