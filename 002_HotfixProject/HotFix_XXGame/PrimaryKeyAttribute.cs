/*
 * Marker attribute with no members; only its presence carries meaning.
 */
using UnityEngine;
namespace HotFix_XXGame
{
	public class PrimaryKeyAttribute : System.Attribute
	{
	}
}
