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
			this.sendSetMsg(base.atGetName(this.roleVO) + "发动" + GTBase.setColorYellow("功体") + GTBase.setColorBlue(this.mybdjnList[0].name) + "，增加" + GTBase.setColorGreen("20%") + GTBase.setColorYellow("反击"));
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
				buf.sfRoleVO = this.roleVO;
				this.roleVO.roleFightVO.bufList.Add(buf);
				fjDefRoleDataVO.bufList.Add(buf);
				this.roleVO.roleFightVO.changeBufAndDebufData();
				this.getDefbdjnList().Add(this.mybdjnList[1]);
				this.sendSetMsg(string.Concat(new string[]
				{
					base.atGetName(this.roleVO),
					"发动",
					GTBase.setColorYellow("功体"),
					GTBase.setColorBlue(this.mybdjnList[1].name),
					"，对",
					GTBase.defGetName(this.roleVO),
					"造成",
					GTBase.setColorGreen(buf.name),
					GTBase.setColorYellow("增益效果")
				}));
			}
		}
	}
}
