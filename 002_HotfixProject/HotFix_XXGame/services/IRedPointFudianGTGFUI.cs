/*
 * Exposes red-point targets as single RedObj buttons for GT and GF, plus int-keyed RedObj maps for
 * type buttons, GT entries and GF entries.
 */
using System.Collections.Generic;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
namespace HotFix_XXGame.services
{
    public interface IRedPointFudianGTGFUI
    {
        RedObj getGTBtn();
        RedObj getGFBtn();
        Dictionary<int, RedObj> getTypeBtnDic();
        Dictionary<int, RedObj> getGTDic();
        Dictionary<int, RedObj> getGFDic();
    }
}
