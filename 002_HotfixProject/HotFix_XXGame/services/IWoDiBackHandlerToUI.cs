/*
 * Callbacks for wodi operate, zhaohui and start; startWoDiHandler's msg is optional and defaults
 * to empty.
 */
using HotFix_XXGame.models.vo;
namespace HotFix_XXGame.services
{
    public interface IWoDiBackHandlerToUI
    {
        void wodiOperateHandler(  WoDiEndData data );

        void zhaoHuiHandler();

        void startWoDiHandler( bool isSuccess , string msg = "");
    }
}
