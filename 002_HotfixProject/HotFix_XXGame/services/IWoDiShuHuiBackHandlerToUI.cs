/*
 * Callback that tells the UI only whether the shuhui operation succeeded.
 */
using System;
namespace HotFix_XXGame.services
{
    public interface IWoDiShuHuiBackHandlerToUI
    {
        void shuhuiHandler(Boolean isSuccess);
    }
}
