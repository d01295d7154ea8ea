/*
 * When the role dies, unless fygt is set, damages every living role on one list through subHP, one
 * at a time. Each takes 20% of its own hp. POS below 4 selects myList; otherwise it selects
 * enemyList. Each target adds mybdjnList[0] to the defender list once.
 */
using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using UnityEngine;

namespace HotFix_XXGame.services
{
	public class GT91 : GTBase
	{
		public override void deathHandler()
		{
			if (this.roleVO.roleFightVO.fygt)
			{
				return;
			}
			List<RoleVO> list;
			if (this.roleVO.roleFightVO.POS < 4)
			{
				list = this.fightingRunService.getDonotDeathRoleVO(this.fightingRunService.myList);
			}
			else
			{
				list = this.fightingRunService.getDonotDeathRoleVO(this.fightingRunService.enemyList);
			}
			int count = list.Count;
			for (int i = 0; i < count; i++)
			{
				// Rounded to the nearest integer: hp 1003 gives (int)(200.6+0.5) = 201.
				int num = (int)(list[i].roleFightVO.hp * 0.2f + 0.5f);
				int num2 = this.fightingRunService.subHP(list[i], num, null);
				this.getDefbdjnList().Add(this.mybdjnList[0]);
				// A new SubHpDataVO replaces the previous one on each pass, so after the loop it
				// holds only the last target. subNum is the requested amount, and sjSubNum is what
				// subHP returned.
				this.roleVO.roleFightVO.subHpDataVO = new SubHpDataVO();
				this.roleVO.roleFightVO.subHpDataVO.roleVO = list[i];
				this.roleVO.roleFightVO.subHpDataVO.subNum = num;
				this.roleVO.roleFightVO.subHpDataVO.sjSubNum = num2;
				this.sendSetMsg(string.Concat(new string[]
				{
					base.atGetName(this.roleVO),
					"发动",
					base.setColorYellow("功体"),
					base.setColorBlue(this.mybdjnList[0].name),
					"，对",
					base.defGetName(list[i]),
					"造成",
					base.setColorRed("20%"),
					base.setColorYellow("最大生命值"),
					"伤害"
				}));
			}
		}
	}
}
