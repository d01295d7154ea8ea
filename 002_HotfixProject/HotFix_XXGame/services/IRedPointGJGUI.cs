/*
 * Exposes the kuorong buttons' red-point targets as one int-keyed RedObj map.
 */
using HotFix_XXGame.models.vo;
using System.Collections.Generic;
namespace HotFix_XXGame.services
{
    public interface IRedPointGJGUI
    {
        Dictionary<int, RedObj> getKuorongBtnDic();
    }
}
