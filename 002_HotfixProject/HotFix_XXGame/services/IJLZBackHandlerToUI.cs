using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 聚灵阵返回处理
    /// </summary>
    public interface IJLZBackHandlerToUI
    {
        /// <summary>
        /// 升级建筑
        /// </summary>
        /// <param name="lv"></param>
        /// <param name="addVelocitybonus"></param>
        void buildLvupHandler(int lv, int addVelocitybonus);

        /// <summary>
        /// 通过试炼
        /// </summary>
        /// <param name="baseRoleDataVo"></param>
        void ThroughHandler(BaseRoleDataVO baseRoleDataVo);

        /// <summary>
        /// 通过试炼失败
        /// </summary>
        /// <param name="downLv"></param>
        /// <param name="baseRoleDataVo"></param>
        void Throughfailure(int downLv, BaseRoleDataVO baseRoleDataVo, bool isForcedOut);

        /// <summary>
        /// 本次跳吸结束
        /// </summary>
        /// <param name="roleVo"></param>
        void TiaoXiEnd(RoleVO roleVo);

        /// <summary>
        /// 开始跳吸
        /// </summary>
        /// <param name="roleVo"></param>
        /// <param name="index"></param>
        void StartTiaoxi(int index, RoleVO roleVo);
    }
}
