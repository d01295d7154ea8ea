using UnityEngine;
namespace HotFix_XXGame.services
{
    public interface ICasting_FuMoBackHandlerToUI
    {
        /// <summary>
        /// 开始操作
        /// </summary>
        /// <param name="id"></param>
        /// <param name="kongIndex"></param>
        void startFuMo(int id, int kongIndex);
        /// <summary>
        /// 操作完成
        /// </summary>
        /// <param name="id"></param>
        /// <param name="kongIndex"></param>
        void fumoCompleteHandler(int id, int kongIndex);

    }
}
