using System.Collections.Generic;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.services
{
    public interface ICasting_FabaoBackHandlerToUI
    {
        /// <summary>
        /// 开始铸造
        /// </summary>
        /// <param name="fabaoMapId"></param>
        /// <param name="castingNeedVO"></param>
        /// <param name="proDic"></param>
        void startFabao(int fabaoMapId, CastingNeedVO castingNeedVO, Dictionary<int, int> proDic);

        /// <summary>
        /// 铸造完成
        /// </summary>
        /// <param name="isSucc"></param>
        /// <param name="fabaoMapId"></param>
        /// <param name="itemVO"></param>
        void fabaoCompleteHandler(bool isSucc, int fabaoMapId, ItemVO itemVO);
        /// <summary>
        /// 铸造消耗
        /// </summary>
        /// <param name="firstRole"></param>
        /// <param name="add"></param>
        void FaBaoRoleHandler(RoleVO firstRole, float add);
    }
}
