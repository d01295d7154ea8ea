/*
 * Sets mf to 28 at setup. At nowChong 5 or more, each damaging hit taken has a 30% chance to be
 * cancelled. A cancelled hit also removes 30% of the defender's current nowCDTime, and the amount
 * removed is recorded in jlzNum.
 */
using System;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using UnityEngine;

namespace HotFix_XXGame.services
{
	public class GT119 : GTBase
	{
		public override void initType()
		{
			this.roleVO.roleFightVO.gtData.mf = 28;
			this.sendSetMsg(base.atGetName(this.roleVO) + "发动" + base.setColorYellow("功体") + base.setColorBlue(this.mybdjnList[0].name) + "，增加" + base.setColorGreen("28%") + base.setColorYellow("魔防"));
		}

		public override void defHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
		{
			if (this.roleVO.roleFightVO.fygt)
			{
				return;
			}
			if (this.nowGT.nowChong >= 5)
			{
				if (hurtVO.hurtNum > 0)
				{
					// Random.Range with int bounds excludes 100, so it returns 0 to 99, and values
					// 0 to 29 give a 30% chance.
					int num = UnityEngine.Random.Range(0, 100);
					if (num < 30)
					{
						hurtVO.hurtNum = 0;
						// The cut is 30% of the current value, not the maximum: nowCDTime 50 loses
						// 15 and ends at 35.
						float num2 = defRoleDataVO.roleVO.roleFightVO.nowCDTime * 0.3f;
						defRoleDataVO.roleVO.roleFightVO.nowCDTime -= num2;
						if (defRoleDataVO.roleVO.roleFightVO.nowCDTime < 0f)
						{
							defRoleDataVO.roleVO.roleFightVO.nowCDTime = 0f;
						}
						defRoleDataVO.jlzNum = num2;
						this.getDefbdjnList().Add(this.mybdjnList[1]);
						this.sendSetMsg(string.Concat(new string[]
						{
							base.atGetName(this.roleVO),
							"发动",
							base.setColorYellow("功体"),
							base.setColorBlue(this.mybdjnList[1].name),
							"，减少",
							base.defGetName(defRoleDataVO.roleVO),
							base.setColorRed("30%"),
							base.setColorYellow("聚灵值")
						}));
					}
				}
			}
		}
	}
}
