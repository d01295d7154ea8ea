/*
 * Named integer indices, with ZDMAIN through HSDZ counting 1 to 8.
 */
namespace HotFix_XXGame.globals
{
    public enum GlobalBuildIndex
	{
		NULL = 0,
        ZDMAIN = 1,
        GJG,
        YAOYUAN,
        ALCHEMY,
        CASTING,
        GETROLE,
        JLZ,
        HSDZ,
        /// <summary>
        /// Explicit 10 skips 9; SETTEAM and SETOUT become 11 and 12.
        /// </summary>
        BACKPACK=10,
        SETTEAM, 
        SETOUT     ,
    }

}
