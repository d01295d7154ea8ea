/*
 * At setup, sets speed to 30 and sets both wf and mf to -30. A single log line reports the 30%
 * gain and the 30% loss together.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using UnityEngine;

namespace HotFix_XXGame.services
{
	public class GT88 : GTBase
	{
		public override void initType()
		{
			this.roleVO.roleFightVO.gtData.speed = 30;
			this.roleVO.roleFightVO.gtData.wf = -30;
			this.roleVO.roleFightVO.gtData.mf = -30;
			this.sendSetMsg(base.atGetName(this.roleVO) + "发动" + base.setColorYellow("功体") + base.setColorBlue(this.mybdjnList[0].name) + "，增加" + base.setColorGreen("30%") + base.setColorYellow("速度") + "，减少" + base.setColorRed("30%") + base.setColorYellow("防御"));
		}
	}
}
