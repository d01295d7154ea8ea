/*
 * Defines an attribute that holds one separator character in a public field.
 */
using System;
using UnityEngine;

namespace HotFix_XXGame.models
{
	public class ArrSplitAttribute : System.Attribute
	{
		public char split;
		public ArrSplitAttribute(char split)
		{
			this.split = split;
		}
	}
}
