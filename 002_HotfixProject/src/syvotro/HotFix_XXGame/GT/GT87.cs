using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using UnityEngine;

namespace HotFix_XXGame.services
{
	public class GT87 : GTBase
	{
		public override void initType()
		{
			this.roleVO.roleFightVO.gtData.acc = 15;
			this.sendSetMsg(base.atGetName(this.roleVO) + "发动" + GTBase.setColorYellow("功体") + GTBase.setColorBlue(this.mybdjnList[0].name) + "，增加" + GTBase.setColorGreen("15%") + GTBase.setColorYellow("命中"));
		}
	}
}
