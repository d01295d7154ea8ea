using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using UnityEngine;

namespace HotFix_XXGame.services
{
	public class GT120 : GTBase
	{
		public override void initType()
		{
			this.roleVO.roleFightVO.gtData.wf = 80;
			this.roleVO.roleFightVO.gtData.mf = -50;
			this.sendSetMsg(string.Concat(new string[]
			{
				base.atGetName(this.roleVO),
				"发动",
				GTBase.setColorYellow("功体"),
				GTBase.setColorBlue(this.mybdjnList[0].name),
				"，增加",
				GTBase.setColorGreen("80%"),
				GTBase.setColorYellow("物防"),
				"，减少",
				GTBase.setColorRed("50%"),
				GTBase.setColorYellow("魔防")
			}));
			if (this.nowGT.nowChong >= 5)
			{
				this.roleVO.roleFightVO.isRXJS = true;
				this.sendSetMsg(string.Concat(new string[]
				{
					base.atGetName(this.roleVO),
					"发动",
					GTBase.setColorYellow("功体"),
					GTBase.setColorBlue(this.mybdjnList[1].name)
				}));
			}
		}
	}
}
