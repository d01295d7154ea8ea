/*
 * At setup, sets wf to 80 and mf to -50 in gtData and logs both changes in one message. At
 * nowChong 5 or more it also sets isRXJS on the role; the log for that names only the skill.
 */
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
				base.setColorYellow("功体"),
				base.setColorBlue(this.mybdjnList[0].name),
				"，增加",
				base.setColorGreen("80%"),
				base.setColorYellow("物防"),
				"，减少",
				base.setColorRed("50%"),
				base.setColorYellow("魔防")
			}));
			if (this.nowGT.nowChong >= 5)
			{
				this.roleVO.roleFightVO.isRXJS = true;
				this.sendSetMsg(string.Concat(new string[]
				{
					base.atGetName(this.roleVO),
					"发动",
					base.setColorYellow("功体"),
					base.setColorBlue(this.mybdjnList[1].name)
				}));
			}
		}
	}
}
