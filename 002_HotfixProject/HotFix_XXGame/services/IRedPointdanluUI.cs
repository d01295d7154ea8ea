/*
 * Exposes the one RedObj attached to the DanLu button.
 */
using HotFix_XXGame.models.vo;
namespace HotFix_XXGame.services
{
    public interface IRedPointdanluUI
    {
        RedObj getDanLuBtn();
    }
}
