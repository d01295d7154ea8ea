/*
 * Unlock popup kinds with explicit values: Function 0, Building 1, Map 2, Chengjiu 3.
 */
namespace HotFix_XXGame.views
{
    public enum UnlockPopupType
    {
        Function = 0,
        Building = 1,
        Map = 2,
        Chengjiu = 3
    }
}
