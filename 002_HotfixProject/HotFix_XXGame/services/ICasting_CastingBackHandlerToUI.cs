using System.Collections.Generic;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.services
{
    public interface ICasting_CastingBackHandlerToUI
    {
        /// <summary>
        /// 开始铸造
        /// </summary>
        /// <param name="castingMapId"></param> 
        /// <param name="castingNeedVO"></param>
        /// <param name="proDic"></param>
        void startCasting(int castingMapId, CastingNeedVO castingNeedVO, Dictionary<int, int> proDic);
        /// <summary>
        /// 图纸开始铸造
        /// </summary>
        /// <param name="castingVO"></param>
        /// <param name="proDic"></param>
        void startByPeifangCasting(CastVO castingVO, Dictionary<int, int> proDic);
        /// <summary>
        /// 工作完成
        /// </summary>
        /// <param name="isSucc"></param>
        /// <param name="itemVO"></param>
        void castingCompleteHandler(bool isSucc ,ItemVO itemVO);
        /// <summary>
        /// 工作时消耗属性
        /// </summary>
        /// <param name="firstRole"></param>
        /// <param name="add"></param>
        void castingRoleHandler(RoleVO firstRole, float add);
    }
}
