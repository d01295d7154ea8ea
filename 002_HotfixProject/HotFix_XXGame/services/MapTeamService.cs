/*
 * Defines an MVCSService subclass with no behaviour of its own, declaring only a static NAME
 * string.
 */
using ILRuntimeMVCS;

namespace HotFix_XXGame.services
{
    public class MapTeamService : MVCSService
    {
        public static string NAME = "MapTeamService";
    }
}
