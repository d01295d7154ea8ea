/*
 * Parameterless callback that signals the shop UI to update itself.
 */
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
namespace HotFix_XXGame.services
{
    public interface IShopBackHandlerToUI
    {
        void updateShopUIHandler();
    }
}
