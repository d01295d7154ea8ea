/*
 * Exposes red-point targets: change, GT and GTic buttons as single RedObj, and equipment and GFic
 * entries as int-keyed RedObj maps.
 */
using System.Collections.Generic;
using HotFix_XXGame.models.vo;
namespace HotFix_XXGame.services
{
    public interface IRedPointRoleXQUI
    {
        RedObj getChangeBtn();
        Dictionary<int, RedObj> getEquipDic();
        RedObj getGTBtn();
        Dictionary<int, RedObj> getGFicDic();
        RedObj getGTicBtn();
    }
}
