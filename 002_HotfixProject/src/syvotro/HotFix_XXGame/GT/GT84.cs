using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using UnityEngine;

namespace HotFix_XXGame.services
{
	public class GT84 : GTBase
	{
		public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
		{
			if (this.roleVO.roleFightVO.fygt)
			{
				return;
			}
			debuf debuf = this.fightingRunService.creatDebuf(5, defRoleDataVO.roleVO, this.roleVO);
			if (debuf != null)
			{
				defRoleDataVO.debufList.Add(debuf);
				defRoleDataVO.roleVO.roleFightVO.debufList.Add(debuf);
				defRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();
				defRoleDataVO.sjBDJN = this.mybdjnList[0];
				this.sendSetMsg(string.Concat(new string[]
				{
					base.atGetName(this.roleVO),
					"发动",
					GTBase.setColorYellow("功体"),
					GTBase.setColorBlue(this.mybdjnList[0].name),
					"，对",
					GTBase.defGetName(defRoleDataVO.roleVO),
					"造成",
					GTBase.setColorRed(debuf.name),
					GTBase.setColorYellow("负面效果")
				}));
			}
		}
	}
}
