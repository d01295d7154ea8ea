/*
 * Sets gtData.hf to 50 at setup. At nowChong 5 or more, it heals one role each time jlOverHandler
 * runs. The target comes from fightingToLessHp on myList or enemyList, chosen by POS. The heal is
 * applied directly to nowHp here and then announced with FIGHT_BUF_ADDHP.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using UnityEngine;

namespace HotFix_XXGame.services
{
	public class GT98 : GTBase
	{
		public override void initType()
		{
			this.roleVO.roleFightVO.gtData.hf = 50f;
			this.sendSetMsg(base.atGetName(this.roleVO) + "发动" + base.setColorYellow("功体") + base.setColorBlue(this.mybdjnList[0].name) + "，增加" + base.setColorGreen("50%") + base.setColorYellow("回复增益"));
		}

		public override void jlOverHandler()
		{
			if (this.roleVO.roleFightVO.fygt)
			{
				return;
			}
			if (this.nowGT.nowChong >= 5)
			{
				RoleVO roleVO;
				if (this.roleVO.roleFightVO.POS < 4)
				{
					roleVO = this.fightingRunService.fightingToLessHp(this.fightingRunService.myList);
				}
				else
				{
					roleVO = this.fightingRunService.fightingToLessHp(this.fightingRunService.enemyList);
				}
				if (roleVO != null)
				{
					// The heal is 40% of the role's own at, rounded: at 253 gives (int)(101.2+0.5)
					// = 101.
					int num = (int)(this.roleVO.roleFightVO.at * 0.4f + 0.5f);
					roleVO.roleFightVO.nowHp += num;
					// nowHp is capped at hp, but addNum and the log still report the uncapped
					// amount.
					if (roleVO.roleFightVO.nowHp > roleVO.roleFightVO.hp)
					{
						roleVO.roleFightVO.nowHp = roleVO.roleFightVO.hp;
					}
					AddHpDataVO addHpDataVO = new AddHpDataVO();
					addHpDataVO.roleVO = roleVO;
					addHpDataVO.addNum = num;
					this.fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_BUF_ADDHP, addHpDataVO);
					this.sendSetMsg(string.Concat(new string[]
					{
						base.atGetName(this.roleVO),
						"发动",
						base.setColorYellow("功体"),
						base.setColorBlue(this.mybdjnList[1].name),
						"，对",
						base.defGetName(roleVO),
						"造成",
						base.setColorGreen(num + string.Empty),
						"生命回复"
					}));
				}
			}
		}
	}
}
