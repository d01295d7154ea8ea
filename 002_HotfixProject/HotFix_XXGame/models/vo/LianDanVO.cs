/*
 * Plain data pairing an int Key with a count.
 */
namespace HotFix_XXGame.models.vo
{
	public class alchemySLDzhi
	{
		public int Key;
		public int num;
	}
}
