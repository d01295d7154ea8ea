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
			this.sendSetMsg(base.atGetName(this.roleVO) + "发动" + GTBase.setColorYellow("功体") + GTBase.setColorBlue(this.mybdjnList[0].name) + "，增加" + GTBase.setColorGreen("30%") + GTBase.setColorYellow("速度") + "，减少" + GTBase.setColorRed("30%") + GTBase.setColorYellow("防御"));
		}
	}
}
