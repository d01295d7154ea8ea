/*
 * Sets gtData.js to 16 at setup. At nowChong 5 or more, it applies debuf 20 to each splash target
 * passed to jsHandler, with no random roll. The debuf is added to jsDataVO's list and to the
 * target's own debufList, and the target is then recomputed.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using UnityEngine;

namespace HotFix_XXGame.services
{
	public class GT99 : GTBase
	{
		public override void initType()
		{
			this.roleVO.roleFightVO.gtData.js = 16f;
			this.sendSetMsg(base.atGetName(this.roleVO) + "发动" + base.setColorYellow("功体") + base.setColorBlue(this.mybdjnList[0].name) + "，增加" + base.setColorGreen("16%") + base.setColorYellow("溅射"));
		}

		public override void jsHandler(DefRoleDataVO defRoleDataVO, JSDataVO jsDataVO)
		{
			if (this.roleVO.roleFightVO.fygt)
			{
				return;
			}
			if (this.nowGT.nowChong >= 5)
			{
				// A null from creatDebuf skips both the effect and the log.
				debuf debuf = this.fightingRunService.creatDebuf(20, jsDataVO.roleVO, this.roleVO);
				if (debuf != null)
				{
					jsDataVO.debufList.Add(debuf);
					jsDataVO.roleVO.roleFightVO.debufList.Add(debuf);
					jsDataVO.roleVO.roleFightVO.changeBufAndDebufData();
					this.sendSetMsg(string.Concat(new string[]
					{
						base.atGetName(this.roleVO),
						"发动",
						base.setColorYellow("功体"),
						base.setColorBlue(this.mybdjnList[1].name),
						"，对",
						base.defGetName(jsDataVO.roleVO),
						"造成",
						base.setColorRed(debuf.name),
						base.setColorYellow("负面效果")
					}));
				}
			}
		}
	}
}
