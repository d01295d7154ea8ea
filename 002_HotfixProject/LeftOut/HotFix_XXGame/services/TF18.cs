/*
 * Empty GTBase subclass; every member it has comes from GTBase.
 */
namespace HotFix_XXGame.services
{
    public class TF18 : GTBase
    {
    }
}
