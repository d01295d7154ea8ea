using System.Collections.Generic;
using HotFix_XXGame.models.vo;
namespace HotFix_XXGame.services
{
    public interface IGJGBackHandlerToUI
    {
        /// <summary>
        /// 升级建筑
        /// </summary>
        /// <param name="lv"></param>
        void buildLvupHandler(int lv, int proPow, int proPowless, Dictionary<int, bool> openLineDic);
        /// <summary>
        /// 升级巫炼
        /// </summary>
        /// <param name="whLvDic"></param>
        /// <param name="proDic"></param>
        void whLvupHandler(Dictionary<int, int> whLvDic, Dictionary<int, int> proDic, Dictionary<int, int> proFullDic);
        /// <summary>
        /// 设置排水
        /// </summary>
        /// <param name="proPowLess"></param>
        /// <param name="proPow"></param>
        /// <param name="proPowDic"></param>
        void setProPowHandler(int proPow, int proPowLess, Dictionary<int, int> proPowDic);
        /// <summary>
        /// 排水时首位角色
        /// </summary>
        /// <param name="firstRole"></param>
        void firstRoleHandler(RoleVO firstRole, float add);
        /// <summary>
        /// 排水时角色数量
        /// </summary>
        /// <param name="inRoleDic"></param>
        void inRoleHandler(Dictionary<int, RoleVO> inRoleDic, float add);
        /// <summary>
        /// 剩余输出时间
        /// </summary>
        void nextProTimeHandler(int time);
        /// <summary>
        /// 排水完成
        /// </summary>
        /// <param name="proDic"></param>
        void proCompHandler(Dictionary<int, int> proDic, Dictionary<int, int> proFullDic);
    }
}
