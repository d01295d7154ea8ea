using HotFix_XXGame.models.vo;
namespace HotFix_XXGame.services
{
    public interface IDaDianBackHandlerToUI
    {
        /// <summary>
        /// 升级建筑
        /// </summary>
        /// <param name="lv"></param>
        void buildLvupHandler(int lv);
    }
}
