/*
 * Derives FB0 from GTBase without adding any members of its own.
 */
namespace HotFix_XXGame.services
{
    public class FB0: GTBase
    {
    }
}
