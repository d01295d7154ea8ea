using System.Collections.Generic;
using HotFix_XXGame.models.vo;
namespace HotFix_XXGame.services
{
    public interface IAlchemyBackHandlerToUI
    {
        /// <summary>
        /// 升级制造设备
        /// </summary>
        /// <param name="lv"></param>
          /// <param name="openAlchemyDic">保存开启灵矿id</param>
        void buildLvupHandler(int lv, float succ , Dictionary<int, bool> openAlchemyDic);
 
        /// <summary>
        /// 开始工作
        /// </summary>
        /// <param name="nowAlchemyId"></param>
        /// <param name="nowAlchemyNum"></param>
        /// <param name="alchemyNeedVO"></param>
        void startAlchemyHandler(int nowAlchemyId, int nowAlchemyNum, AlchemyNeedVO alchemyNeedVO , Dictionary<int,int> proDic ,float allTime);
        /// <summary>
        /// 工作完成
        /// </summary>
        /// <param name="nowAlchemyId"></param>
        /// <param name="lessNum"></param>
        void alchemyCompleteHandler(bool isSucc, int lessNum, int nowAlchemyId);
        /// <summary>
        /// 全部工作完成
        /// </summary>
        /// <param name="nowAlchemyId"></param>
        void alchemyAllCompleteHandler(int nowAlchemyId);
        /// <summary>
        /// 工作时消耗属性
        /// </summary>
        /// <param name="firstRole"></param>
        /// <param name="succ"></param>
        void firstRoleHandler(RoleVO firstRole, float succ);
        /// <summary>
        /// 剩余时间
        /// </summary>
        /// <param name="lessTime"></param>
        /// <param name="lessAllTime"></param>
        void lessTimeHandler(float lessTime, float lessAllTime);
        /// <summary>
        /// 取消工作
        /// </summary>
        /// <param name="alchemyNeedVO"></param>
        /// <param name="proDic"></param>
        void cancelAlchemyHandler(AlchemyNeedVO alchemyNeedVO, Dictionary<int, int> proDic);
    }
}
