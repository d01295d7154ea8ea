/*
 * Declares GT58, a GTBase subclass overriding initType with an empty body that never calls
 * base.initType.
 */
namespace HotFix_XXGame.services
{
	using UnityEngine;
	public class GT58 : GTBase
	{


		override public void initType()
		{
		}
	}
}
