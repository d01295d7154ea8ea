/*
 * Sets at to 16 at setup. At nowChong 5 or more, each hit adds 18% of allCDTime to the attacker's
 * nowCDTime, provided an item of equipment type 201 was found. initType caches that item, so
 * mzHandler depends on initType running first and uses only the lookup made at setup.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using UnityEngine;

namespace HotFix_XXGame.services
{
	public class GT121 : GTBase
	{
		public override void initType()
		{
			this.itemVO = this.roleVO.getEquipByType(201);
			this.roleVO.roleFightVO.gtData.at = 16;
			this.sendSetMsg(base.atGetName(this.roleVO) + "发动" + base.setColorYellow("功体") + base.setColorBlue(this.mybdjnList[0].name) + "，增加" + base.setColorGreen("16%") + base.setColorYellow("攻击"));
		}

		public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
		{
			if (this.roleVO.roleFightVO.fygt)
			{
				return;
			}
			if (this.nowGT.nowChong >= 5)
			{
				if (this.itemVO != null)
				{
					// Based on the full allCDTime and capped at it. With allCDTime 100 and
					// nowCDTime 90, 18 is added and the result is clamped to 100.
					float num = attRoleDataVO.roleVO.roleFightVO.allCDTime * 0.18f;
					attRoleDataVO.roleVO.roleFightVO.nowCDTime += num;
					if (attRoleDataVO.roleVO.roleFightVO.nowCDTime > attRoleDataVO.roleVO.roleFightVO.allCDTime)
					{
						attRoleDataVO.roleVO.roleFightVO.nowCDTime = attRoleDataVO.roleVO.roleFightVO.allCDTime;
					}
					// xlNum receives the full 18% even when the clamp applied less.
					defRoleDataVO.xlNum = num;
					this.getAtbdjnList().Add(this.mybdjnList[1]);
					this.sendSetMsg(string.Concat(new string[]
					{
						base.atGetName(this.roleVO),
						"发动",
						base.setColorYellow("功体"),
						base.setColorBlue(this.mybdjnList[1].name),
						"，增加",
						base.setColorGreen("18%"),
						base.setColorYellow("聚灵值")
					}));
				}
			}
		}

		private ItemVO itemVO;
	}
}
