using HotFix_XXGame.models.vo;
using HotFix_XXGame.wordwide.woditoufang;
namespace HotFix_XXGame.services
{
    public interface IWoDiBackHandlerToUI
    {
        void wodiOperateHandler(  WoDiEndData data );

        void zhaoHuiHandler();

        void startWoDiHandler( bool isSuccess , string msg = "");
    }
}
