/*
 * Player states on the map: None 0, Idle 1, and Run 2 for walking.
 */
namespace HotFix_XXGame.views
{
    public enum MapPlayerState
    {
        None = 0,
        Idle = 1,
        Run = 2,//走路
    }
}
