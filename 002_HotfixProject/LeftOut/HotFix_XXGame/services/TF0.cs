/*
 * Empty GTBase subclass; every member it has comes from GTBase.
 */
namespace HotFix_XXGame.services
{
    public class TF0 : GTBase
    {
    }
}
