/*
 * Exposes the type buttons' red-point targets as one int-keyed RedObj map.
 */
using System.Collections.Generic;
using HotFix_XXGame.models.vo;
namespace HotFix_XXGame.services
{
    public interface IRedPointFudianUI
    {
        Dictionary<int, RedObj> getTypeBtnDic();
    }
}
