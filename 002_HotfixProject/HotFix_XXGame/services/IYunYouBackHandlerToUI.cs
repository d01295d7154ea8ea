/*
 * Callbacks for a yunyou run: start with the needed time, end with YunYouEndData.
 */
using HotFix_XXGame.views;
namespace HotFix_XXGame.services
{
    public interface IYunYouBackHandlerToUI
    {
        void startYunYouHandler(int needTime);

        void yunYouEndHandler(YunYouEndData yunYouEndData);
    }
}
