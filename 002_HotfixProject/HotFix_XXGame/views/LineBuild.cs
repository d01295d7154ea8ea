/*
 * Two line buildings with explicit values: Gjg is 0 and Yaoyuan 1.
 */
namespace HotFix_XXGame.views
{
    public enum LineBuild
    {
        Gjg = 0,
        Yaoyuan = 1
    }
}
