/*
 * Attribute carrying one integer, stored in Value when applied.
 */
namespace HotFix_XXGame
{
    public class DefaultIntValueAttribute : System.Attribute
    {
        public int Value;

        public DefaultIntValueAttribute(int value)
        {
            Value = value;
        }
    }
}
