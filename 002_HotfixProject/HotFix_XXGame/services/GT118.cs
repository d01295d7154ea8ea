/*
 * Raises bjHurt on each enemy death and, at nowChong 5 or more, sets at to 8 per living enemy.
 * initType picks the list that counts as enemies based on POS, and timeHandler reads that list on
 * every call, so initType must run before timeHandler.
 */
using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using UnityEngine;

namespace HotFix_XXGame.services
{
	public class GT118 : GTBase
	{
		public override void initType()
		{
			// POS below 4 takes enemyList as the opposing side; otherwise it takes myList.
			if (this.roleVO.roleFightVO.POS < 4)
			{
				this.enemyList = this.fightingRunService.enemyList;
			}
			else
			{
				this.enemyList = this.fightingRunService.myList;
			}
		}

		public override void enemyDeathHandler(RoleVO fRoleVO)
		{
			// Adds 30 per death with no cap. Starting from 0, three deaths give 90, and the
			// message shows 90%.
			this.roleVO.roleFightVO.gtData.bjHurt += 30f;
			this.sendSetMsg(string.Concat(new string[]
			{
				base.atGetName(this.roleVO),
				"发动",
				base.setColorYellow("功体"),
				base.setColorBlue(this.mybdjnList[0].name),
				"，增加",
				base.setColorGreen(this.roleVO.roleFightVO.gtData.bjHurt + "%"),
				base.setColorYellow("暴击伤害")
			}));
		}

		public override void timeHandler()
		{
			if (this.roleVO.roleFightVO.fygt)
			{
				return;
			}
			if (this.nowGT.nowChong >= 5)
			{
				int count = this.enemyList.Count;
				int num = 0;
				for (int i = 0; i < count; i++)
				{
					if (this.enemyList[i] != null && this.enemyList[i].roleFightVO.nowHp > 0)
					{
						num++;
					}
				}
				// Recomputed on every call, so at falls as enemies die: 4 alive gives 32, and 2
				// alive gives 16.
				this.roleVO.roleFightVO.gtData.at = 8 * num;
				// The message is sent only when the living count exceeds the highest count seen so
				// far, not on every call.
				if (this.maxNum < num)
				{
					this.maxNum = num;
					this.sendSetMsg(string.Concat(new string[]
					{
						base.atGetName(this.roleVO),
						"发动",
						base.setColorYellow("功体"),
						base.setColorBlue(this.mybdjnList[1].name),
						"，增加",
						base.setColorGreen(this.roleVO.roleFightVO.gtData.at + "%"),
						base.setColorYellow("攻击")
					}));
				}
			}
		}

		private List<RoleVO> enemyList;

		/// <summary>
		/// Highest living-enemy count seen so far. It starts at 0, so the first call that finds a
		/// living enemy logs.
		/// </summary>
		private int maxNum;
	}
}
