namespace HotFix_XXGame.services
{
    public interface IHushanBackHandlerToUI
    {
        /// <summary>
        /// 升级建筑
        /// </summary>
        /// <param name="lv"></param>
        /// <param name="power"></param>
        void buildLvupHandler(int lv, int power, int[] expend);

        /// <summary>
        /// 开启护山·镇
        /// </summary>
        void OpenHuShanHandler(int openTime, int hours);

        /// <summary>
        /// 关闭护山·镇
        /// </summary>
        void CloseHuShanHandler(float lesstAllTime);

        /// <summary>
        /// 护山中
        /// </summary>
        /// <param name="lessAllTime"></param>
        void OpeningHandler(float lessAllTime);
    }
}
