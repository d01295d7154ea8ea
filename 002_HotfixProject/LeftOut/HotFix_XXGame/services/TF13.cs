/*
 * Declares TF13 on GTBase with no members of its own.
 */
namespace HotFix_XXGame.services
{
    public class TF13 : GTBase
    {
    }
}
