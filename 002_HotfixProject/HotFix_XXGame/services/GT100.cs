/*
 * Gives the role a speed bonus of 40 at setup, plus an hf value of 80 when nowChong is at least 5.
 * Both bonuses then wear down as the role is hit. initType writes the starting values into gtData
 * and logs each one with sendSetMsg. defHandler later subtracts from the same gtData fields, so it
 * relies on initType having run first.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using UnityEngine;

namespace HotFix_XXGame.services
{
	public class GT100 : GTBase
	{
		public override void initType()
		{
			this.roleVO.roleFightVO.gtData.speed = 40;
			this.sendSetMsg(base.atGetName(this.roleVO) + "发动" + base.setColorYellow("功体") + base.setColorBlue(this.mybdjnList[0].name) + "，增加" + base.setColorGreen("40%") + base.setColorYellow("速度"));
			if (this.nowGT.nowChong >= 5)
			{
				this.roleVO.roleFightVO.gtData.hf = 80f;
				this.sendSetMsg(base.atGetName(this.roleVO) + "发动" + base.setColorYellow("功体") + base.setColorBlue(this.mybdjnList[1].name) + "，增加" + base.setColorGreen("40%") + base.setColorYellow("回复增益"));
			}
		}

		public override void defHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
		{
			if (this.roleVO.roleFightVO.fygt)
			{
				return;
			}
			// Only hits with no skill, or from a skill whose useType is 1, reduce the bonuses.
			if (attRoleDataVO.skillVO == null || (attRoleDataVO.skillVO != null && attRoleDataVO.skillVO.useType == 1))
			{
				if (this.roleVO.roleFightVO.gtData.speed > 0)
				{
					// Each qualifying hit takes 5 off speed, clamped at 0. From 40 it reaches 0
					// after 8 hits; after that this block is skipped and mybdjnList[0] is no
					// longer added.
					this.roleVO.roleFightVO.gtData.speed -= 5;
					if (this.roleVO.roleFightVO.gtData.speed < 0)
					{
						this.roleVO.roleFightVO.gtData.speed = 0;
					}
					this.getDefbdjnList().Add(this.mybdjnList[0]);
				}
				if (this.nowGT.nowChong >= 5)
				{
					if (this.roleVO.roleFightVO.gtData.hf > 0f)
					{
						// hf drops by 10 per hit from 80, so it is gone after 8 hits.
						// mybdjnList[1] is added to the defender list only while some hf remains.
						this.roleVO.roleFightVO.gtData.hf -= 10f;
						if (this.roleVO.roleFightVO.gtData.hf < 0f)
						{
							this.roleVO.roleFightVO.gtData.hf = 0f;
						}
						this.getDefbdjnList().Add(this.mybdjnList[1]);
					}
				}
			}
		}
	}
}
