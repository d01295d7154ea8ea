/*
 * Sets fj to 20 at setup. At nowChong 5 or more, each counterattack through fjHandler also creates
 * buf 200 for the role. The same buf object goes into the role's own bufList and into
 * fjDefRoleDataVO.bufList, and then changeBufAndDebufData recomputes the role's figures.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using UnityEngine;

namespace HotFix_XXGame.services
{
	public class GT117 : GTBase
	{
		public override void initType()
		{
			this.roleVO.roleFightVO.gtData.fj = 20f;
			this.sendSetMsg(base.atGetName(this.roleVO) + "发动" + base.setColorYellow("功体") + base.setColorBlue(this.mybdjnList[0].name) + "，增加" + base.setColorGreen("20%") + base.setColorYellow("反击"));
		}

		public override void fjHandler(DefRoleDataVO fjDefRoleDataVO)
		{
			if (this.roleVO.roleFightVO.fygt)
			{
				return;
			}
			if (this.nowGT.nowChong >= 5)
			{
				buf buf = this.configModel.creatNewBuf(200, 0);
				// sfRoleVO is set to this role before the buf is stored in either list.
				buf.sfRoleVO = this.roleVO;
				this.roleVO.roleFightVO.bufList.Add(buf);
				fjDefRoleDataVO.bufList.Add(buf);
				this.roleVO.roleFightVO.changeBufAndDebufData();
				this.getDefbdjnList().Add(this.mybdjnList[1]);
				this.sendSetMsg(string.Concat(new string[]
				{
					base.atGetName(this.roleVO),
					"发动",
					base.setColorYellow("功体"),
					base.setColorBlue(this.mybdjnList[1].name),
					"，对",
					base.defGetName(this.roleVO),
					"造成",
					base.setColorGreen(buf.name),
					base.setColorYellow("增益效果")
				}));
			}
		}
	}
}
