/*
 * Declares TF2 on GTBase with no members of its own.
 */
namespace HotFix_XXGame.services
{
    public class TF2 : GTBase
    {
    }
}
