/*
 * Exposes this UI's red-point targets as int-keyed RedObj maps, one for item icons and one for
 * item-type buttons.
 */
using System.Collections.Generic;
using HotFix_XXGame.models.vo;
namespace HotFix_XXGame.services
{
    public interface IRedPointCangkuUI
    {
        Dictionary<int, RedObj> getItemIconDic();
        Dictionary<int, RedObj> getItemTypeBtnDic();
    }
}
