/*
 * Holds two public fields: _attID, defaulting to -1, and gjType.
 */
namespace HotFix_XXGame.services
{
    public class HurtOrAddHpEventData
    {
        public int _attID = -1;

        public int gjType;
    }
}
