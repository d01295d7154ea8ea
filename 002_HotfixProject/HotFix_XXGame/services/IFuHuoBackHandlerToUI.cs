/*
 * Callback that tells the UI only whether the fuhuo operation succeeded.
 */
using System;
namespace HotFix_XXGame.services
{
    public interface IFuHuoBackHandlerToUI
    {
        void fuhuoHandler(Boolean isSuccess);
    }
}
