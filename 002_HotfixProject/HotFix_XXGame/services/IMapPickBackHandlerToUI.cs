/*
 * Callback for a map pick, carrying a count, a success flag and a failure tip string.
 */
using HotFix_XXGame.models;

namespace HotFix_XXGame.services
{
	public interface IMapPickBackHandlerToUI
	{
		void pickHandler(int picNum , bool succ,string failTip);
	}
}
