/*
 * Map kinds with fixed values, Normal 1 and Dungeon 2; zero has no name.
 */
namespace HotFix_XXGame.models
{
    public enum MapType
    {
        Normal = 1,
        Dungeon = 2,//副本
    }
}
