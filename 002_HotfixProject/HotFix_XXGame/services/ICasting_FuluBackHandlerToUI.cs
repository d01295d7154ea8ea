using System.Collections.Generic;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.services
{
    public interface ICasting_FuluBackHandlerToUI
    {
        /// <summary>
        /// 开始铸造
        /// </summary>
        /// <param name="fuluMapId"></param>
        /// <param name="castingNeedVO"></param>
        /// <param name="proDic"></param>
        void startFulu(int fuluMapId, CastingNeedVO castingNeedVO, Dictionary<int, int> proDic);

        void fuluCompleteHandler(bool isSucc, int fuluMapId, ItemVO itemVO);
        /// <summary>
        /// 铸造消耗
        /// </summary>
        /// <param name="firstRole"></param>
        /// <param name="add"></param>
        void FuLuRoleHandler(RoleVO firstRole, float add);
    }
}
