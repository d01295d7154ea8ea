/*
 * Declares TF16 on GTBase, adding and overriding no members at all.
 */
namespace HotFix_XXGame.services
{
    public class TF16 : GTBase
    {
    }
}
