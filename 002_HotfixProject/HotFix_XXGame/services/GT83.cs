/*
 * Sets gtData.speed to 12 at setup and logs it as a 12% gain under the first skill entry's name.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using UnityEngine;

namespace HotFix_XXGame.services
{
	public class GT83 : GTBase
	{
		public override void initType()
		{
			this.roleVO.roleFightVO.gtData.speed = 12;
			this.sendSetMsg(base.atGetName(this.roleVO) + "发动" + base.setColorYellow("功体") + base.setColorBlue(this.mybdjnList[0].name) + "，增加" + base.setColorGreen("12%") + base.setColorYellow("速度"));
		}
	}
}
