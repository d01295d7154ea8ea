/*
 * Declares an empty subclass of GTBase that adds no members of its own.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.services
{
	public class GT96 : GTBase
	{
	}
}
