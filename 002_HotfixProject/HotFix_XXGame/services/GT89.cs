/*
 * Sets the role's isNotSYAndZM flag at setup and logs only the skill name, with no number.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using UnityEngine;

namespace HotFix_XXGame.services
{
	public class GT89 : GTBase
	{
		public override void initType()
		{
			this.roleVO.roleFightVO.isNotSYAndZM = true;
			this.sendSetMsg(base.atGetName(this.roleVO) + "发动" + base.setColorYellow("功体") + base.setColorBlue(this.mybdjnList[0].name));
		}
	}
}
