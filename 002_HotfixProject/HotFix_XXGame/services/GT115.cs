/*
 * At setup, sets gtData.rx to 11 when nowChong is at least 5. On each hit taken, it heals the
 * defender for a tenth of the damage; this part has no nowChong requirement. The heal is handed on
 * through defRoleDataVO.addHpNum and logged, but it is not applied to nowHp here.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using UnityEngine;

namespace HotFix_XXGame.services
{
	public class GT115 : GTBase
	{
		public override void initType()
		{
			if (this.nowGT.nowChong >= 5)
			{
				this.roleVO.roleFightVO.gtData.rx = 11f;
				this.sendSetMsg(base.atGetName(this.roleVO) + "发动" + base.setColorYellow("功体") + base.setColorBlue(this.mybdjnList[1].name) + "，增加" + base.setColorGreen("11%") + base.setColorYellow("韧性"));
			}
		}

		public override void defHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
		{
			if (this.roleVO.roleFightVO.fygt)
			{
				return;
			}
			// Skipped when the damage is zero, or when the hit would take nowHp to zero or below.
			if (hurtVO.hurtNum > 0 && defRoleDataVO.roleVO.roleFightVO.nowHp > hurtVO.hurtNum)
			{
				// Rounds 10% of the damage to the nearest integer, with a floor of 1. For example,
				// 25 damage gives (int)(2.5+0.5) = 3, and 3 damage gives (int)0.8 = 0, which is
				// raised to 1.
				int num = (int)(hurtVO.hurtNum * 0.1f + 0.5f);
				if (num < 1)
				{
					num = 1;
				}
				defRoleDataVO.addHpNum = num;
				this.sendSetMsg(string.Concat(new string[]
				{
					base.atGetName(this.roleVO),
					"发动",
					base.setColorYellow("功体"),
					base.setColorBlue(this.mybdjnList[1].name),
					"，对",
					base.defGetName(defRoleDataVO.roleVO),
					"造成",
					base.setColorGreen(num.ToString()),
					"生命回复"
				}));
			}
		}
	}
}
