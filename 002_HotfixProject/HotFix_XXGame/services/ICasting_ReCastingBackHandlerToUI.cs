using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.services
{
    public interface ICasting_ReCastingBackHandlerToUI
    {
        /// <summary>
        /// 开始重铸
        /// </summary>
        /// <param name="castingNeedVO"></param>
        void startReCasting(string id, CastingNeedVO castingNeedVO);
        /// <summary>
        /// 重铸完成
        /// </summary>
        void reCastingCompleteHandler(string id);
        /// <summary>
        /// 工作时消耗属性
        /// </summary>
        /// <param name="firstRole"></param>
        /// <param name="add"></param>
        void castingRoleHandler(RoleVO firstRole, float add);
    }
}
