using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using UnityEngine;

namespace HotFix_XXGame.services
{
	public class GT124 : GTBase
	{
		public override void initType()
		{
			this.roleVO.roleFightVO.gtData.acc = 20;
			this.sendSetMsg(base.atGetName(this.roleVO) + "发动" + GTBase.setColorYellow("功体") + GTBase.setColorBlue(this.mybdjnList[0].name) + "，增加" + GTBase.setColorGreen("20%") + GTBase.setColorYellow("命中"));
			if (this.nowGT.nowChong >= 5 && this.roleVO.getEquipByType(201) != null)
			{
				this.roleVO.roleFightVO.gtData.lj = 15f;
				this.sendSetMsg(base.atGetName(this.roleVO) + "发动" + GTBase.setColorYellow("功体") + GTBase.setColorBlue(this.mybdjnList[1].name) + "，增加" + GTBase.setColorGreen("15%") + GTBase.setColorYellow("连击"));
			}
		}
	}
}
