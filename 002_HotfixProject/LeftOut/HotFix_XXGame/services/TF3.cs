/*
 * Empty GTBase subclass; all its behaviour is inherited from GTBase.
 */
namespace HotFix_XXGame.services
{
    public class TF3 : GTBase
    {
    }
}
