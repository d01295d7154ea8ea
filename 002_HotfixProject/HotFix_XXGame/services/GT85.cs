/*
 * On each hit, unless fygt is set, applies debuf 36 to the target. Ordinary hits always apply it;
 * skills with useType 2 or 6 apply it 40% of the time. No nowChong level is required.
 */
using System;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using UnityEngine;

namespace HotFix_XXGame.services
{
	public class GT85 : GTBase
	{
		public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
		{
			if (this.roleVO.roleFightVO.fygt)
			{
				return;
			}
			int num = 100;
			if (attRoleDataVO.skillVO != null)
			{
				if (attRoleDataVO.skillVO.useType == 2 || attRoleDataVO.skillVO.useType == 6)
				{
					num = 40;
				}
			}
			// Range(0, 100) returns 0 to 99, so num 100 always passes and num 40 passes only on 0
			// to 39.
			int num2 = UnityEngine.Random.Range(0, 100);
			if (num2 < num)
			{
				debuf debuf = this.fightingRunService.creatDebuf(36, defRoleDataVO.roleVO, this.roleVO);
				if (debuf != null)
				{
					defRoleDataVO.debufList.Add(debuf);
					defRoleDataVO.roleVO.roleFightVO.debufList.Add(debuf);
					defRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();
					// sjBDJN records the first skill entry, the only one this type uses.
					defRoleDataVO.sjBDJN = this.mybdjnList[0];
					this.sendSetMsg(string.Concat(new string[]
					{
						base.atGetName(this.roleVO),
						"发动",
						base.setColorYellow("功体"),
						base.setColorBlue(this.mybdjnList[0].name),
						"，对",
						base.defGetName(defRoleDataVO.roleVO),
						"造成",
						base.setColorRed(debuf.name),
						base.setColorYellow("负面效果")
					}));
				}
			}
		}
	}
}
