/*
 * CastSpine kinds numbered from 1: castBuild 1, cast 2, chongzhu 3, fumo 4.
 */
namespace HotFix_XXGame.views
{
    public enum CastSpineType
    {
        castBuild = 1,
        cast,
        chongzhu,
        fumo
    }
}
