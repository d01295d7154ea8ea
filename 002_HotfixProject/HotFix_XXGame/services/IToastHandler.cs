/*
 * Contract for any handler that builds a toast item from a ToastFontUtil.
 */
using HotFix_XXGame.unitls;
namespace HotFix_XXGame.services
{
    public interface IToastHandler
    {
        void CreateToastItem(ToastFontUtil toastFontUtil);
    }
}
