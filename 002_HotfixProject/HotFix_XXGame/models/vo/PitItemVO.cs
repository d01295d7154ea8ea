/*
 * Pairs a kind id with a float chance, with no logic.
 */
namespace HotFix_XXGame.models.vo
{
    public class PitItemVO
    {
        public int kindId;
        public float chance;
    }
}
