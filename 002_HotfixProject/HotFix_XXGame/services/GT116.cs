/*
 * Adds godSeeds to the role from three kinds of event: a critical hit (bjHandler), a combo
 * (ljHandler) and an incoming debuf. Each path increments the shared godSeedsNum and adds nothing
 * once the count reaches 3. The critical and combo paths also set their own flag in godSeeds, so
 * each adds a seed only while its flag is still false. Debuf seeds can fill whatever slots remain.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using UnityEngine;

namespace HotFix_XXGame.services
{
	public class GT116 : GTBase
	{
		public override void bjHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
		{
			if (this.roleVO.roleFightVO.fygt)
			{
				return;
			}
			// isBJ blocks further seeds from critical hits for as long as it stays true.
			if (this.roleVO.roleFightVO.godSeedsNum < 3 && !this.roleVO.roleFightVO.godSeeds.isBJ)
			{
				this.roleVO.roleFightVO.godSeeds.isBJ = true;
				this.roleVO.roleFightVO.godSeedsNum++;
				this.sendSetMsg(base.atGetName(this.roleVO) + "发动" + base.setColorYellow("功体") + base.setColorBlue(this.mybdjnList[0].name) + "，" + base.setColorYellow("增加一个神之种"));
			}
		}

		public override void ljHandler(AttRoleDataVO attRoleDataVO)
		{
			if (this.roleVO.roleFightVO.fygt)
			{
				return;
			}
			if (this.roleVO.roleFightVO.godSeedsNum < 3 && !this.roleVO.roleFightVO.godSeeds.isLJ)
			{
				this.roleVO.roleFightVO.godSeeds.isLJ = true;
				this.roleVO.roleFightVO.godSeedsNum++;
				this.sendSetMsg(base.atGetName(this.roleVO) + "发动" + base.setColorYellow("功体") + base.setColorBlue(this.mybdjnList[0].name) + "，" + base.setColorYellow("增加一个神之种"));
			}
		}

		public override void debufHandler(debuf _debuf)
		{
			if (this.roleVO.roleFightVO.fygt)
			{
				return;
			}
			if (this.roleVO.roleFightVO.godSeedsNum < 3)
			{
				// Stores a copy from configModel.copyDebuf, not the incoming object. This path has
				// no per-kind flag, so several debufs can each add a seed until the count reaches
				// 3.
				this.roleVO.roleFightVO.godSeeds.debufList.Add(this.configModel.copyDebuf(_debuf));
				this.roleVO.roleFightVO.godSeedsNum++;
				this.sendSetMsg(base.atGetName(this.roleVO) + "发动" + base.setColorYellow("功体") + base.setColorBlue(this.mybdjnList[0].name) + "，" + base.setColorYellow("增加一个神之种"));
			}
		}
	}
}
