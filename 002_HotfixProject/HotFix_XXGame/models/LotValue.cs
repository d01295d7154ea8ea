/*
 * Pairs an effect type with its bonus amount, in the form GetCurrentLotValue builds from a card's
 * config.
 */
namespace HotFix_XXGame.models
{
    public class LotValue
    {
        public LotValue(int type, float value)
        {
            this.type = type;
            this.value = value;
        }

        public int type;
        public float value;

    }
}
